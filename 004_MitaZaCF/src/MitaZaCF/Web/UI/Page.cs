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

        /// <summary>
        /// Raises the PreInit event.
        /// </summary>
        internal void OnPreInit(EventArgs e)
        {
            PreInit?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the InitComplete event.
        /// </summary>
        internal void OnInitComplete(EventArgs e)
        {
            InitComplete?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the PreLoad event.
        /// </summary>
        internal void OnPreLoad(EventArgs e)
        {
            PreLoad?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the LoadComplete event.
        /// </summary>
        internal void OnLoadComplete(EventArgs e)
        {
            LoadComplete?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the PreRenderComplete event.
        /// </summary>
        internal void OnPreRenderComplete(EventArgs e)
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

        /// <summary>
        /// Raises the postback event of the control that posted the page, if any.
        /// </summary>
        internal void RaisePostBackEvent(IPostBackEventHandler handler, string arg)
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
        internal void RenderPage()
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
