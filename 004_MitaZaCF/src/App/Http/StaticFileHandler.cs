using System.IO;
using MitaZaCF.Web;

namespace App.Http
{
    /// <summary>
    /// Sends a file as it is, with its content type.
    /// </summary>
    internal sealed class StaticFileHandler : IHttpHandler
    {
        private readonly string _path;
        private readonly string _contentType;

        internal StaticFileHandler(string path, string contentType)
        {
            _path = path;
            _contentType = contentType;
        }

        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = _contentType;
            context.Response.BinaryWrite(File.ReadAllBytes(_path));
            context.Response.Flush();
        }
    }
}
