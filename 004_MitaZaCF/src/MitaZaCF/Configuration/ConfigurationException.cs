using System;
using System.Xml;
using App.Http;

namespace MitaZaCF.Configuration
{
	public class ConfigurationException : SystemException
	{
		private string _fileName;
		private int _line;

		public ConfigurationException()
		{
		}

		public ConfigurationException(string message) : base(message)
		{
		}

		public ConfigurationException(string message, Exception inner)
			: base(message, inner)
		{
		}

        /// <summary>
        /// File and line come from the node when it tracks them; otherwise an empty name and line 0
        /// are used.
        /// </summary>
        public ConfigurationException(string message, Exception inner, XmlNode node)
            : this(message, inner, GetXmlNodeFilename(node), GetXmlNodeLineNumber(node))
        {
        }

		public ConfigurationException(string message, string filename, int line) : base(message)
		{
			FileName = filename;
			LineNumber = line;
		}

		public ConfigurationException(string message, Exception inner, string filename, int line)
			: base(message, inner)
		{
			FileName = filename;
			LineNumber = line;
		}

		public ConfigurationException(string message, XmlNode node)
			: this(message, GetXmlNodeFilename(node), GetXmlNodeLineNumber(node))
		{
		}

		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}

		public int LineNumber
		{
			get { return _line; }
			set { _line = value; }
		}

		/// <summary>
		/// Nodes without location tracking give 0, which stands for an unknown line.
		/// </summary>
		public static int GetXmlNodeLineNumber(XmlNode node)
		{
            ILocatedNode lni = node as ILocatedNode;
			if (lni != null)
			{
				return lni.LineNumber;
			}

			return 0;
		}

		/// <summary>
		/// Returns the empty string instead of null for nodes without location tracking.
		/// </summary>
		public static string GetXmlNodeFilename(XmlNode node)
		{
            ILocatedNode lni = node as ILocatedNode;
			if (lni != null)
			{
				return lni.FileName;
			}

			return string.Empty;
		}
	}
}
