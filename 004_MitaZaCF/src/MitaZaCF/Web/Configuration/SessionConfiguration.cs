using System.Xml;

namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// Settings of the session element
    /// </summary>
    public sealed class SessionConfiguration
    {
        /// <summary>Minutes a session lasts</summary>
        public int Timeout { get; private set; }
        /// <summary>Name of the session cookie</summary>
        public string CookieName { get; private set; }

        /// <summary>
        /// Reads the timeout and cookieName attributes of a session element
        /// </summary>
        public static SessionConfiguration FromXmlNode(XmlNode node)
        {
            var result = new SessionConfiguration();
            XmlAttribute att = node.Attributes["timeout"];
            if (att != null)
                result.Timeout = int.Parse(att.Value);
            att = node.Attributes["cookieName"];
            if (att != null)
                result.CookieName = att.Value;
            return result;
        }
    }
}
