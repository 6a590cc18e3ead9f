using System;
using System.Linq;
using System.Xml;

namespace MitaZaCF.Web.UI.WebControls
{
    public class Label : WebControl, ITextControl
    {
      string text;

        public Label()
            : base()
        { 
        }
    
        public string Text
        {
          get 
          {
            return text; 
          }
          set
          {
            text = value;
          }
        }
            
        /// <summary>
        /// Writes one label element: the class attribute only when a class parameter is set, then
        /// Content if it is non-empty, otherwise Text when set in code, otherwise the Text parameter,
        /// otherwise nothing, so an empty element is still closed.
        /// </summary>
        protected internal override void Render(XmlWriter writer)
        {
            writer.WriteStartElement("label");

            if (Parameters.Contains("class"))
            {
                writer.WriteAttributeString("class", Parameters["class"].ToString());
            }

            if (!string.IsNullOrEmpty(this.Content))
            {
                writer.WriteValue(Content);
            }
            else if (text != null || Parameters.Contains("Text"))
            {
                writer.WriteValue(text ?? Parameters["Text"].ToString());
            }

            writer.WriteEndElement();
        }
    }
}
