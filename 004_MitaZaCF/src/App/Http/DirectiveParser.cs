using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using MitaZaCF.Web.UI;
using MitaZaCF.Web.UI.WebControls;

namespace App.Http
{
    /// <summary>
    /// Parses an .aspx page: its directives first, then its markup into server controls.
    /// </summary>
    internal sealed class DirectiveParser
    {
        /// <summary>
        /// Makes a parser.
        /// </summary>
        internal static DirectiveParser Create()
        {
            return new DirectiveParser();
        }

        /// <summary>
        /// Reads the Page directive into info and the DOCTYPE (with the line end after it) into dtd,
        /// and returns the content without them and without any other directive.
        /// </summary>
        internal string ParseDirectives(string content, out string dtd, out CodeBehindInfo info)
        {
            info = new CodeBehindInfo();
            string page = Regex.Match(content, @"<%@\s*Page\s(.*?)%>", RegexOptions.Singleline).Groups[1].Value;
            foreach (Match attribute in Regex.Matches(page, @"(\w+)\s*=\s*""([^""]*)"""))
            {
                string value = attribute.Groups[2].Value;
                switch (attribute.Groups[1].Value)
                {
                    case "CodeBehind":
                        info.CodeBehindAssemblyName = value;
                        break;
                    case "Inherits":
                        info.CodeBehindTypeName = value;
                        break;
                    case "AutoEventWireup":
                        info.AutoEventWireup = bool.Parse(value);
                        break;
                }
            }
            dtd = Regex.Match(content, @"<!DOCTYPE[^>]*>\s*", RegexOptions.IgnoreCase).Value;
            return Regex.Replace(content, @"<%@.*?%>|<!DOCTYPE[^>]*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Parses content as XML (the asp prefix needs no declaration) and makes each element marked
        /// runat="server" a control of page.Controls: the WebControls class of the element's name, with
        /// its attributes as parameters and its text as Content. Returns the content with each such
        /// element replaced by a comment holding its control's index, which Page.RenderPage() renders.
        /// </summary>
        internal string ParseControls(Page page, string content)
        {
            XmlNamespaceManager namespaces = new XmlNamespaceManager(new NameTable());
            namespaces.AddNamespace("asp", "asp");
            XmlDocument document = new XmlDocument();
            document.PreserveWhitespace = true;
            document.Load(XmlReader.Create(new StringReader(content), null, new XmlParserContext(null, namespaces, null, XmlSpace.None)));

            foreach (XmlElement element in document.SelectNodes("//*[@runat='server']").Cast<XmlElement>().ToList())
            {
                Type type = Type.GetType(typeof(WebControl).Namespace + "." + element.LocalName, true);
                WebControl control = (WebControl)Activator.CreateInstance(type);
                Hashtable parameters = new Hashtable();
                foreach (XmlAttribute attribute in element.Attributes)
                {
                    parameters[attribute.Name] = attribute.Value;
                }
                control.SetParameters(parameters);
                control.Content = element.InnerText;
                element.ParentNode.ReplaceChild(document.CreateComment(page.Controls.Count.ToString()), element);
                page.Controls.Add(control);
            }
            return document.OuterXml;
        }
    }
}
