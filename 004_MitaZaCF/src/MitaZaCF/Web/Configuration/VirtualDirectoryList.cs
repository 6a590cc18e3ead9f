using System.Collections.Generic;

namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// The virtual directories of the server
    /// </summary>
    public sealed class VirtualDirectoryList : List<VirtualDirectoryMapping>
    {
    }

    /// <summary>
    /// A virtual path served from a physical folder
    /// </summary>
    public sealed class VirtualDirectoryMapping
    {
        /// <summary>Virtual path, such as /v</summary>
        public string VirtualPath { get; internal set; }
        /// <summary>Folder the virtual path maps to</summary>
        public string PhysicalPath { get; internal set; }
    }
}
