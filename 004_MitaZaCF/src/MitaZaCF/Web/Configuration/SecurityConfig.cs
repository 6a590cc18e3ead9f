using System.Collections.Generic;

namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// SSL protocols and ciphers of the security element
    /// </summary>
    public sealed class SecurityConfig
    {
        /// <summary>Creates settings with an empty cipher list</summary>
        public SecurityConfig()
        {
            CipherList = new List<short>();
        }

        /// <summary>Whether TLS 1.0 is allowed</summary>
        public bool Tls10 { get; internal set; }
        /// <summary>Whether TLS 1.1 is allowed</summary>
        public bool Tls11 { get; internal set; }
        /// <summary>Whether TLS 1.2 is allowed</summary>
        public bool Tls12 { get; internal set; }
        /// <summary>Whether sessions may be resumed</summary>
        public bool ResumeSession { get; internal set; }
        /// <summary>Allowed cipher IDs</summary>
        public List<short> CipherList { get; private set; }
    }
}
