using System;
using System.IO;
using System.Linq;
using MitaZaCF.Web;
using MitaZaCF.Web.Configuration;

namespace App.Http
{
    /// <summary>
    /// Finds the handler of a request.
    /// </summary>
    internal static class HandlerFactory
    {
        /// <summary>
        /// Gives the configured handler whose verb and path match, else the handler of the file the
        /// path names (a folder: its first existing default document), or null when there is none.
        /// </summary>
        internal static IHttpHandler GetHandler(HttpWorkerRequest wr)
        {
            ServerConfig config = ServerConfig.GetConfig();
            string path = wr.GetUriPath();
            foreach (HttpHandler handler in config.HttpHandlers)
            {
                if (string.Equals(handler.Path, path, StringComparison.OrdinalIgnoreCase)
                    && (handler.Verb == "*" || string.Equals(handler.Verb, wr.GetHttpVerbName(), StringComparison.OrdinalIgnoreCase)))
                {
                    return (IHttpHandler)Activator.CreateInstance(Type.GetType(handler.Type, true));
                }
            }

            string root = wr.GetAppPathTranslated();
            foreach (VirtualDirectoryMapping directory in config.VirtualDirectories ?? new VirtualDirectoryList())
            {
                if ((path + "/").StartsWith(directory.VirtualPath + "/", StringComparison.OrdinalIgnoreCase))
                {
                    root = directory.PhysicalPath + @"\";
                    path = path.Substring(directory.VirtualPath.Length);
                    break;
                }
            }

            string file = Path.GetFullPath(root + path.TrimStart('/').Replace('/', '\\'));
            if (Directory.Exists(file))
            {
                file = config.DefaultDocuments.Select(d => Path.Combine(file, d)).FirstOrDefault(File.Exists);
            }
            if (file == null || !File.Exists(file))
            {
                return null;
            }

            string extension = Path.GetExtension(file).ToLowerInvariant();
            if (extension == ".aspx")
            {
                return new PageHandler(file, ContentTypeMap.GetContentType(extension));
            }
            return new StaticFileHandler(file, ContentTypeMap.GetContentType(extension));
        }
    }
}
