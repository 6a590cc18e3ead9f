using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Net;

using MitaZaCF.Configuration;
using MitaZaCF.Web.Logging;
using MitaZaCF.Web.Server;
using App.Http;

namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// Configuration Handler for xml based configuration
    /// </summary>
    public sealed partial class ServerConfigurationHandler : ConfigSectionHandler
    {
        /// <summary>
        /// Configures a <see cref="ServerConfig"/> class from Xml
        /// </summary>
        /// <param name="parent">n/a</param>
        /// <param name="configContext">n/a</param>
        /// <param name="section">xml mode to process</param>
        /// <returns><see cref="ServerConfig"/></returns>
        public object Create(object parent, object configContext, System.Xml.XmlNode section)
        {
            bool backupLogDays = false;

            // Built up attribute by attribute; any setting not present in the section keeps
            // whatever default ServerConfig gives it.
            ServerConfig oResult = new ServerConfig();

            // process settings in <server>
            XmlAttribute att;
            // Attribute names are matched case-sensitively, so "Port" instead of "port" falls
            // through to the default branch and is ignored.
            foreach (XmlAttribute attribute in section.Attributes)
            {
                if (attribute.NodeType == XmlNodeType.Attribute)
                {
                    switch (attribute.Name)
                    {
                        case "localip":
                            try
                            {
                                // An address that fails to parse does not stop startup; the server
                                // falls back to listening on all local addresses.
                                oResult.LocalIP = IPAddress.Parse(attribute.Value);
                            }
                            catch
                            {
                                oResult.LocalIP = IPAddress.Any;
                            }
                            break;
                        case "port":
                            // Unlike localip, a bad port or other numeric value throws
                            // FormatException here and is not wrapped in a ConfigurationException.
                            oResult.Port = int.Parse(attribute.Value);
                            break;
                        case "docroot":
                            string localRoot = attribute.Value;
                            // The document root always ends in a backslash, so later code can
                            // append relative paths to it directly.
                            if (!localRoot.EndsWith(@"\"))
                                localRoot += @"\";
                            oResult.DocumentRoot = localRoot;
                            break;
                        case "temproot":
                            oResult.TempRoot = attribute.Value;
                            break;
                        case "maxconnections":
                            oResult.MaxConnections = int.Parse(attribute.Value);
                            break;
                        case "loggingenabled":
                            oResult.LoggingEnabled = bool.Parse(attribute.Value);
                            break;
                        case "logginglevel":
                            int level = int.Parse(attribute.Value);
                            // Any level above 1, and any negative level, is treated as Verbose.
                            switch (level)
                            {
                                case 0:
                                    oResult.LoggingLevel = LogLevel.None;
                                    break;
                                case 1:
                                    oResult.LoggingLevel = LogLevel.Normal;
                                    break;
                                default:
                                    oResult.LoggingLevel = LogLevel.Verbose;
                                    break;
                            }
                            break;
                        case "loggingdaystokeep":
                            oResult.LoggingDays = int.Parse(attribute.Value);
                            backupLogDays = true;
                            break;
                        case "logfilefolder":
                            oResult.LogFileFolder = attribute.Value;
                            break;
                        case "loggingbyday":
                            oResult.SetLogIsCircular(attribute.Value);
                            break;
                        case "logprovider":
                            oResult.LogProvider = attribute.Value;
                            break;
                        case "browserdefinitions":
                            oResult.BrowserDefinitions = attribute.Value;
                            break;
                        case "authenticationenabled":
                            oResult.AuthenticationEnabled = Boolean.Parse(attribute.Value);
                            break;
                        case "certificatename":
                            oResult.CertificateName = attribute.Value;
                            break;
                        case "certificatepassword":
                            oResult.CertificatePassword = attribute.Value;
                            break;
                        case "usessl":
                            oResult.UseSsl = Boolean.Parse(attribute.Value);
                            break;
                        case "ssllicensekey":
                            oResult.SSLLicenseKey = attribute.Value;
                            break;
                        case "errorfolder":
                            oResult.CustomErrorFolder = attribute.Value;
                            break;
                        case "licensepath":
                            oResult.LicensePath = attribute.Value;
                            break;
                        case "testmode":
                            oResult.TestMode = Int32.Parse(attribute.Value);
                            break;
                        case "testflags":
                            oResult.TestFlags = Int32.Parse(attribute.Value);
                            break;
                        case "processtimeout":
                            oResult.ProcessTimeout = Int32.Parse(attribute.Value);
                            break;
                        default:
                            LogNonNode();
                            break;
                    }
                }
            }

            // Log retention is only adjusted when logging is on; a value of 50 becomes 37, and a
            // missing value becomes 7.
            if (oResult.LoggingLevel > LogLevel.None)
            {
                if (backupLogDays)
                {
                    if (oResult.LoggingDays > 37)
                        oResult.LoggingDays = 37;
                }
                else
                    oResult.LoggingDays = 7;
            }

            // process child nodes
            foreach (XmlNode child in section.ChildNodes)
            {
                // Any failure inside a child element is rethrown as a ConfigurationException that
                // names both that element and the section.
                try
                {
                    // default documents
                    switch (child.Name)
                    {
                        case "defaultdocuments":
                            foreach (XmlNode documentNode in child.ChildNodes)
                            {
                                oResult.DefaultDocuments.Add(documentNode.InnerText);
                            }
                            break;
                        case "authentication":
                            oResult.Authentication = ProcessAuthentication(child);
                            break;
                        case "httpHandlers":
                            ProcessHandlers(child);
                            break;
                        case "virtualDirectories":
                            // Several virtualDirectories elements add to the same list rather than
                            // replacing it.
                            if (oResult.VirtualDirectories == null)
                                oResult.VirtualDirectories = new VirtualDirectoryList();
                            ProcessVirtualDirs(oResult, child);
                            break;
                        case "cookies":
                            var cookies = new CookiesConfiguration();
                            // Without a domain attribute the cookie settings are dropped, and
                            // requireSSL and httpOnlyCookies are never read.
                            if ((att = child.Attributes["domain"]) != null)
                            {
                                cookies.Domain = att.Value;
                                if (child.Attributes["requireSSL"] != null)
                                    cookies.RequireSSL = Convert.ToBoolean(child.Attributes["requireSSL"].Value);

                                if (child.Attributes["httpOnlyCookies"] != null)
                                    cookies.HttpOnlyCookies = Convert.ToBoolean(child.Attributes["httpOnlyCookies"].Value);

                                oResult.Cookies = cookies;
                            }

                            break;
                        case "caching":
                            {
                                var cachingConfiguration = new CachingConfig();
                                foreach (XmlNode node in child.ChildNodes)
                                {
                                    // Element names are compared case-insensitively here, unlike
                                    // the case-sensitive names used in the rest of the method.
                                    if (node.Name.ToLower() == "profiles")
                                    {
                                        foreach (XmlNode profile in node.ChildNodes)
                                        {
                                            if (profile.Name.ToLower() == "profile")
                                            {
                                                var cachingProfile = new CachingProfile(profile);
                                                cachingConfiguration.Add(cachingProfile);
                                            }
                                        }
                                    }
                                }

                                oResult.Caching = cachingConfiguration;
                                break;
                            }
                        case "virtualpathproviders":
                            {
                                var virtualPathProviders = new VirtualPathProviders();
                                if (child.Attributes.Count > 0)
                                {
                                    if ((att = child.Attributes["provider"]) != null)
                                    {
                                        var providerPath = att.Value;
                                        // An empty provider attribute is treated as if it were
                                        // absent, so ProviderPath keeps its default.
                                        if (String.IsNullOrEmpty(providerPath))
                                            providerPath = null;

                                        if (providerPath != null)
                                            virtualPathProviders.ProviderPath = providerPath;
                                    }
                                }

                                foreach (XmlNode node in child.ChildNodes)
                                {
                                    if (node.Name.Equals("add"))
                                    {
                                        if (node.Attributes.Count > 0)
                                        {
                                            if ((att = node.Attributes["assemblyName"]) != null)
                                            {
                                                var assemblyName = att.Value;
                                                virtualPathProviders.Add(assemblyName);
                                            }
                                        }
                                    }
                                }

                                oResult.VirtualPathProviders = virtualPathProviders;

                                break;
                            }

                        case "webControlHandlers":
                            var webControlHandlers = new HttpHandlerList(child);
                            var assemblyNames = webControlHandlers.AssemblyNames;
                            foreach (var assemblyName in assemblyNames)
                            {
                                oResult.AssembliesToLoad.Add(assemblyName);
                            }

                            // Handler assemblies are queued for loading before the handlers
                            // themselves are registered.
                            oResult.HttpHandlers.AddRange(webControlHandlers);
                            break;

                        case "session":
                            oResult.Session = SessionConfiguration.FromXmlNode(child);
                            break;

                        case "security":
                            {
                                // Each security element starts from a fresh SecurityConfig, so
                                // only the last one in the file takes effect.
                                oResult.Security = new SecurityConfig();
                                foreach (XmlNode node in child.ChildNodes)
                                {
                                    // A protocol element with no enabled attribute switches that
                                    // protocol off.
                                    var enabled = false;
                                    if (node.Attributes.Count > 0)
                                    {
                                        if ((att = node.Attributes["enabled"]) != null)
                                            enabled = bool.Parse(att.Value);
                                    }

                                    switch (node.Name)
                                    {
                                        case "tls10":
                                            oResult.Security.Tls10 = enabled;
                                            break;
                                        case "tls11":
                                            oResult.Security.Tls11 = enabled;
                                            break;
                                        case "tls12":
                                            oResult.Security.Tls12 = enabled;
                                            break;
                                        case "sessionResume":
                                            oResult.Security.ResumeSession = enabled;
                                            break;
                                        case "cipherList":
                                            try
                                            {
                                                var cipherList = node.InnerText;
                                                if (!string.IsNullOrEmpty(cipherList))
                                                {
                                                    // Cipher IDs are separated by spaces; for example
                                                    // "47 53" adds 47 and 53, while empty or non-numeric
                                                    // tokens are skipped without error.
                                                    var ciphers = cipherList.Split(' ');
                                                    foreach (var cipher in ciphers)
                                                    {
                                                        if (!string.IsNullOrEmpty(cipher))
                                                        {
                                                            try
                                                            {
                                                                var value = short.Parse(cipher.Trim());
                                                                oResult.Security.CipherList.Add(value);
                                                            }
                                                            catch
                                                            { }
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            { }
                                            break;
                                    }
                                }

                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    throw new ConfigurationException(String.Format("Could not configure '{0}' in '{1}'", child.Name, section.Name), ex);
                }
            }

            // When no default documents are configured, default.htm is used.
            if (oResult.DefaultDocuments.Count == 0)
            {
                oResult.DefaultDocuments.Add("default.htm");
            }

            return oResult;
        }

        static void ProcessHandlers(XmlNode httpHandlers)
        {
            if (httpHandlers.HasChildNodes)
            {
                foreach (XmlNode child in httpHandlers.ChildNodes)
                {
                    // The comparison results are computed but never used, so httpHandlers elements
                    // have no effect on the configuration.
                    int addRemove = String.Compare(child.Name, "add", false);
                    int removeHandler = String.Compare(child.Name, "remove", false);
                }
            }
        }

        private static AuthenticationConfiguration ProcessAuthentication(XmlNode section)
        {
            var result = new AuthenticationConfiguration();

            // The mode attribute is required; if it is missing, this throws, and the caller
            // reports it as a ConfigurationException.
            result.Mode = section.Attributes["mode"].Value;
            if (String.Compare(result.Mode, "Forms", false) == 0)
            {
                // This sets process-wide forms state, which persists even if the enabled attribute
                // later turns authentication off.
                MitaZaCF.Web.Security.FormsAuthentication.IsEnabled = true;
            }

            XmlAttribute enabled = section.Attributes["enabled"];
            // Authentication stays on when the enabled attribute is missing or cannot be parsed.
            result.Enabled = true; // default if not there
            if (enabled != null)
            {
                try
                {
                    result.Enabled = Boolean.Parse(enabled.Value);
                }
                catch { }
            }
            
            XmlAttribute realm = section.Attributes["realm"];
            result.Realm = "MitaZaCF Mobile Web Server";
            if (realm != null)
            {
                try
                {
                    result.Realm = realm.Value;
                }
                catch { }
            }

            if (section.HasChildNodes)
            {
                foreach (XmlNode child in section.ChildNodes)
                {
                    if (String.Compare(child.Name, "users", false) == 0)
                    {
                        foreach (XmlNode user in child.ChildNodes)
                        {
                            var oUser = new User();
                            XmlAttribute att = user.Attributes["name"];
                            // A missing name or password becomes an empty string rather than null.
                            oUser.Name = att == null ? string.Empty : att.Value;
                            att = user.Attributes["password"];
                            oUser.Password = att == null ? string.Empty : att.Value;

                            if (user.HasChildNodes)
                            {
                                foreach (XmlNode role in user.ChildNodes)
                                {
                                    var oRole = new RoleEntry();
                                    att = role.Attributes["name"];
                                    oRole.Name = att == null ? string.Empty : att.Value;
                                    oUser.Roles.Add(oRole);
                                }
                            }
                            
                            result.Users.Add(oUser);
                        }
                    }
                    // Matched case-sensitively, so the element must be written as "Forms".
                    if (String.Compare(child.Name, "Forms", false) == 0)
                    {
                        realm = child.Attributes["loginUrl"];
                        if (realm != null)
                        {
                            MitaZaCF.Web.Security.FormsAuthentication.LoginUrl = realm.Value;
                        }
                        realm = child.Attributes["loginUrl"];
                        if (realm != null)
                        {
                            MitaZaCF.Web.Security.FormsAuthentication.LoginUrl = realm.Value;
                        }
                    }
                }
            }

            return result;
        }

        private static void LogNonNode()
        {
        }
    }
}
