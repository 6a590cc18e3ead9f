using System.Collections.Generic;
using System.Xml;

namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// The caching profiles of the caching element
    /// </summary>
    public sealed class CachingConfig : List<CachingProfile>
    {
    }

    /// <summary>
    /// A caching profile: how long files of one extension may be cached, and where
    /// </summary>
    public sealed class CachingProfile
    {
        /// <summary>
        /// Reads the extension, location and duration attributes of a profile element
        /// </summary>
        public CachingProfile(XmlNode profile)
        {
            XmlAttribute att = profile.Attributes["extension"];
            Extension = att == null ? null : att.Value;
            att = profile.Attributes["location"];
            Location = att == null ? null : att.Value;
            att = profile.Attributes["duration"];
            if (att != null)
                Duration = int.Parse(att.Value);
        }

        /// <summary>File extension the profile is for</summary>
        public string Extension { get; private set; }
        /// <summary>Where the file may be cached</summary>
        public string Location { get; private set; }
        /// <summary>Seconds the file may be cached</summary>
        public int Duration { get; private set; }
    }
}
