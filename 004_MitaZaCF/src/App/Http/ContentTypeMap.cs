using System.Collections.Generic;

namespace App.Http
{
    /// <summary>
    /// Content types of file extensions.
    /// </summary>
    internal static class ContentTypeMap
    {
        private static readonly Dictionary<string, string> types = new Dictionary<string, string>
        {
            { ".htm", "text/html" }, { ".html", "text/html" }, { ".aspx", "text/html" }, { ".txt", "text/plain" },
            { ".css", "text/css" }, { ".js", "application/javascript" }, { ".xml", "text/xml" },
            { ".gif", "image/gif" }, { ".jpg", "image/jpeg" }, { ".png", "image/png" }, { ".ico", "image/x-icon" }
        };

        /// <summary>
        /// Gives the content type of a lower-case extension such as ".htm"; application/octet-stream
        /// for an unknown or empty one.
        /// </summary>
        internal static string GetContentType(string extension)
        {
            string type;
            return types.TryGetValue(extension, out type) ? type : "application/octet-stream";
        }
    }
}
