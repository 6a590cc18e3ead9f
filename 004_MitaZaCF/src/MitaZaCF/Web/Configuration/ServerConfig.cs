using System.Collections.Generic;
using System.Net;
using System.Xml;

using MitaZaCF.Web.Logging;

namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// The server's settings, as read from the server element of its .config file
    /// </summary>
    public sealed class ServerConfig
    {
        private static ServerConfig config;

        /// <summary>
        /// Creates settings with their defaults: port 80 on all local addresses
        /// </summary>
        public ServerConfig()
        {
            Port = 80;
            LocalIP = IPAddress.Any;
            DefaultDocuments = new List<string>();
            HttpHandlers = new List<HttpHandler>();
            AssembliesToLoad = new List<string>();
        }

        /// <summary>
        /// Reads the server element of the program's .config file on the first call; later calls return the same settings
        /// </summary>
        public static ServerConfig GetConfig()
        {
            if (config == null)
            {
                XmlDocument document = new XmlDocument();
                using (XmlReader reader = XmlReader.Create(typeof(ServerConfig).Assembly.Location + ".config", new XmlReaderSettings { IgnoreComments = true }))
                {
                    document.Load(reader);
                }
                config = (ServerConfig)new ServerConfigurationHandler().Create(null, null, document.SelectSingleNode("//server"));
            }

            return config;
        }

        /// <summary>Address the server listens on</summary>
        public IPAddress LocalIP { get; internal set; }
        /// <summary>Port the server listens on</summary>
        public int Port { get; internal set; }
        /// <summary>Folder the served files come from, ending in a backslash</summary>
        public string DocumentRoot { get; internal set; }
        /// <summary>Folder for temporary files</summary>
        public string TempRoot { get; internal set; }
        /// <summary>Most connections served at once</summary>
        public int MaxConnections { get; internal set; }
        /// <summary>Whether errors go to the log provider</summary>
        public bool LoggingEnabled { get; internal set; }
        /// <summary>How much is logged</summary>
        public LogLevel LoggingLevel { get; internal set; }
        /// <summary>Days of logs to keep</summary>
        public int LoggingDays { get; internal set; }
        /// <summary>Folder of the log files</summary>
        public string LogFileFolder { get; internal set; }
        /// <summary>Whether a log file is kept per day</summary>
        public bool LogIsCircular { get; internal set; }
        /// <summary>Type name of the <see cref="ILogProvider"/> used when logging is enabled</summary>
        public string LogProvider { get; internal set; }
        /// <summary>Browser definitions file</summary>
        public string BrowserDefinitions { get; internal set; }
        /// <summary>Whether authentication is enabled</summary>
        public bool AuthenticationEnabled { get; internal set; }
        /// <summary>Name of the server certificate</summary>
        public string CertificateName { get; internal set; }
        /// <summary>Password of the server certificate</summary>
        public string CertificatePassword { get; internal set; }
        /// <summary>Whether connections use SSL</summary>
        public bool UseSsl { get; internal set; }
        /// <summary>Licence key of the SSL library</summary>
        public string SSLLicenseKey { get; internal set; }
        /// <summary>Folder of custom error pages</summary>
        public string CustomErrorFolder { get; internal set; }
        /// <summary>Path of the licence file</summary>
        public string LicensePath { get; internal set; }
        /// <summary>Test mode</summary>
        public int TestMode { get; internal set; }
        /// <summary>Test flags</summary>
        public int TestFlags { get; internal set; }
        /// <summary>Time a request may take</summary>
        public int ProcessTimeout { get; internal set; }
        /// <summary>Documents served for a directory, in order</summary>
        public List<string> DefaultDocuments { get; private set; }
        /// <summary>Authentication settings</summary>
        public AuthenticationConfiguration Authentication { get; internal set; }
        /// <summary>Virtual directories; null when none are configured</summary>
        public VirtualDirectoryList VirtualDirectories { get; internal set; }
        /// <summary>Cookie settings</summary>
        public CookiesConfiguration Cookies { get; internal set; }
        /// <summary>Caching profiles</summary>
        public CachingConfig Caching { get; internal set; }
        /// <summary>Virtual path providers</summary>
        public VirtualPathProviders VirtualPathProviders { get; internal set; }
        /// <summary>Handlers of the webControlHandlers element</summary>
        public List<HttpHandler> HttpHandlers { get; private set; }
        /// <summary>Assemblies the handlers come from</summary>
        public List<string> AssembliesToLoad { get; private set; }
        /// <summary>Session settings</summary>
        public SessionConfiguration Session { get; internal set; }
        /// <summary>SSL protocol settings</summary>
        public SecurityConfig Security { get; internal set; }

        internal void SetLogIsCircular(string value)
        {
            LogIsCircular = bool.Parse(value);
        }
    }
}
