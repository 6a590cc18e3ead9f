using System.Xml;

namespace MitaZaCF.Web.Configuration
{
    public sealed partial class ServerConfigurationHandler
    {
        private static void ProcessVirtualDirs(ServerConfig config, XmlNode virtualDirectories)
        {
            foreach (XmlNode directory in virtualDirectories.ChildNodes)
            {
                if (directory.Name == "directory")
                {
                    var mapping = new VirtualDirectoryMapping();
                    mapping.VirtualPath = directory.Attributes["virtualPath"].Value;
                    mapping.PhysicalPath = directory.Attributes["physicalPath"].Value;
                    config.VirtualDirectories.Add(mapping);
                }
            }
        }
    }
}
