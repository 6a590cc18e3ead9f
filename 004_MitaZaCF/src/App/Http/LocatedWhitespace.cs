using System.Xml;
using App.Http;


namespace App.Http
{
    #region Helper classes

    #region XmlSignificantWhitespace
    /// <summary>
    /// Whitespace node that remembers its source file and line so configuration errors can point at
    /// it.
    /// </summary>
    sealed internal class LocatedWhitespace : System.Xml.XmlSignificantWhitespace, ILocatedNode

    {
        private int _lineNumber;
        private string _fileName;

        public LocatedWhitespace(string fName, int lineNumber, string strData, System.Xml.XmlDocument doc)
            : base(strData, doc)
        {
            _lineNumber = lineNumber;
            _fileName = fName;
        }

        int ILocatedNode.LineNumber
        {
            get { return _lineNumber; }
        }

        string ILocatedNode.FileName
        {
            get { return _fileName; }
        }

        #region Public Methods and Properties

        /// <summary>
        /// Cloning through the base does not copy the location fields, so they are set on the copy
        /// here when it is a LocatedWhitespace.
        /// </summary>
        public override System.Xml.XmlNode CloneNode(bool deep)
        {
            System.Xml.XmlNode c = base.CloneNode(deep);


            LocatedWhitespace swsc = c as LocatedWhitespace;
            if (swsc != null)
            {
                swsc._lineNumber = _lineNumber;
                swsc._fileName = _fileName;
            }

            return c;
        }

        #endregion
    }
    #endregion
    #endregion
}
