using System;
using System.Text;
using System.Xml;
using App.Http;

namespace MitaZaCF.Web.UI
{
    /// <summary>
    /// An .aspx page: the base of every code-behind page class.
    /// </summary>
    public class Page : Control
    {
        /// <summary>Occurs before the page is initialized.</summary>
        public event EventHandler PreInit;
        /// <summary>Occurs when the page is initialized.</summary>
        public event EventHandler InitComplete;
        /// <summary>Occurs before the page is loaded.</summary>
        public event EventHandler PreLoad;
        /// <summary>Occurs when the page and its postback events are loaded.</summary>
        public event EventHandler LoadComplete;
        /// <summary>Occurs before the page is rendered.</summary>
        public event EventHandler PreRender;
        /// <summary>Occurs when the page is ready to render.</summary>
        public event EventHandler PreRenderComplete;

        /// <summary>
        /// Gets the request of the current context.
        /// </summary>
        public HttpRequest Request
        {
            get { return HttpContext.Current.Request; }
        }

        /// <summary>
        /// Gets the response of the current context.
        /// </summary>
        public HttpResponse Response
        {
            get { return HttpContext.Current.Response; }
        }

        /// <summary>
        /// Gets whether the page is answering a post of its own form.
        /// </summary>
        public bool IsPostBack { get; internal set; }

        internal string DTDHeader { get; set; }

        internal CodeBehindInfo AspxInfo { get; set; }

        internal string Content { get; set; }

        internal void aei(EventArgs e)
        {
            PreInit?.Invoke(this, e);
        }

        internal void aej(EventArgs e)
        {
            InitComplete?.Invoke(this, e);
        }

        internal void aeg(EventArgs e)
        {
            PreLoad?.Invoke(this, e);
        }

        internal void aeh(EventArgs e)
        {
            LoadComplete?.Invoke(this, e);
        }

        internal void aek(EventArgs e)
        {
            PreRenderComplete?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the PreRender event.
        /// </summary>
        protected internal virtual void OnPreRender(EventArgs e)
        {
            PreRender?.Invoke(this, e);
        }

        internal void __n4bf5122f344554c53bde2ebb(IPostBackEventHandler handler, string arg)
        {
            if (handler != null)
            {
                handler.RaisePostBackEvent(arg);
            }
        }

        /// <summary>
        /// Writes the DTD, then Content with the mark of each control (the comment holding its index,
        /// left by DirectiveParser) replaced by the control's markup, or by nothing when it is hidden.
        /// </summary>
        internal void aeg()
        {
            string content = Content;
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment };
            for (int i = 0; i < Controls.Count; i++)
            {
                StringBuilder markup = new StringBuilder();
                if (Controls[i].Visible)
                {
                    using (XmlWriter writer = XmlWriter.Create(markup, settings))
                    {
                        Controls[i].Render(writer);
                    }
                }
                content = content.Replace("<!--" + i + "-->", markup.ToString());
            }
            Response.Write(DTDHeader + content);
        }
    }
}
