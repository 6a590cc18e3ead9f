using System.Collections.Generic;
using System.Xml;

namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// The handlers of a webControlHandlers element
    /// </summary>
    public sealed class HttpHandlerList : List<HttpHandler>
    {
        /// <summary>
        /// Reads each add element's verb, path and type
        /// </summary>
        public HttpHandlerList(XmlNode handlers)
        {
            foreach (XmlNode node in handlers.ChildNodes)
            {
                if (node.Name == "add")
                {
                    var handler = new HttpHandler();
                    handler.Verb = node.Attributes["verb"].Value;
                    handler.Path = node.Attributes["path"].Value;
                    handler.Type = node.Attributes["type"].Value;
                    Add(handler);
                }
            }
        }

        /// <summary>
        /// The assembly names of the handler types ("Ns.Type, Assembly"), each once
        /// </summary>
        public List<string> AssemblyNames
        {
            get
            {
                var names = new List<string>();
                foreach (HttpHandler handler in this)
                {
                    int comma = handler.Type.IndexOf(',');
                    string name = comma < 0 ? null : handler.Type.Substring(comma + 1).Trim();
                    if (!string.IsNullOrEmpty(name) && !names.Contains(name))
                        names.Add(name);
                }

                return names;
            }
        }
    }

    /// <summary>
    /// A handler for requests of a verb and path
    /// </summary>
    public sealed class HttpHandler
    {
        /// <summary>HTTP verb, or * for any</summary>
        public string Verb { get; internal set; }
        /// <summary>Request path</summary>
        public string Path { get; internal set; }
        /// <summary>Handler type, as written: "Ns.Type, Assembly"</summary>
        public string Type { get; internal set; }
    }
}
