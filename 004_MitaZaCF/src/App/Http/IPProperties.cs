using System;
using System.Net;

namespace App.Http
{
    /// <summary>
    /// Looks up the address details for an index once, on first use, and reuses them for later
    /// reads.
    /// </summary>
    internal sealed class IPProperties : ServerEndpointBase
    {
        private ImageHeaderReader properties;

        internal IPProperties(int index, string name)
        {
            this.Index = index;
            this.Name = name;
            this.properties = null;
        }

        internal int Index { get; private set; }

        public string Name { get; private set; }

        public string Host
        {
            get
            {
                if (this.properties == null)
                {
                    // Both Host and IpAddress share one lookup, so the first one read also fills
                    // in the other; this caching has no locking.
                    this.properties = GetIPProperties(this.Index);
                }

                return this.properties.ImportName;
            }
        }

        public string IndexString { get { return this.Index.ToString(); } }

        public IPAddress IpAddress
        {
            get
            {
                if (this.properties == null)
                {
                    this.properties = GetIPProperties(this.Index);
                }

                return this.properties.HostAddress;
            }
        }
    }
}
