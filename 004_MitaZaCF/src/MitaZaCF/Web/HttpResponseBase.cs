using System;
using System.IO;

namespace MitaZaCF.Web
{
    /// <summary>
    /// Provides an abstract base class used for HTTP response data
    /// </summary>
    /// <remarks>
    /// This class is abstracted to allow System.Web (ASP.NET) to provide a wrapper for HTTP response data
    /// </remarks>
    public abstract class HttpResponseBase
    {
        /// <summary>
        /// Instantiates a new instance of HttpResponseBase
        /// </summary>
        protected HttpResponseBase()
        {
        }

        /// <summary>
        /// Gets or sets System.IO.TextWriter objects that enables custom HTTP response output to be written to the HTTP response output stream.
        /// </summary>
        /// <returns>An System.IO.TextWriter object that contains the current HTTP response.</returns>
        public virtual TextWriter Output { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        /// <summary>Gets or sets the HTTP status code of the output returned to the client.</summary>
        /// <returns>The HTTP status code of the output returned to the client.</returns>
        public virtual int StatusCode { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        /// <summary>Redirects a client to a new URL.</summary>
        /// <param name="url">The target location.</param>
        public virtual void Redirect(string url) { throw new NotSupportedException(); }
        /// <summary>Redirects a client to a new URL. The System.Web.HttpRequestBase.ApplicationPath property is used to convert the relative URL to an absolute URL before it is sent to the client in the Location header.</summary>
        /// <param name="url">The target location.</param>
        /// <param name="endResponse">true to terminate execution of the current page; otherwise, false.</param>
        public virtual void Redirect(string url, Boolean endResponse) { throw new NotSupportedException(); }

        /// <summary>Gets the caching policy (such as expiration time, privacy settings, and vary clauses) of a Web page.</summary>
        /// <returns>An System.Web.HttpCachePolicyBase object.</returns>
        public virtual HttpCachePolicyBase Cache { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Appends an application root modifier to the beginning of a virtual path so that the resulting path can be used for client-side redirects.
        /// </summary>
        /// <param name="virtualPath">The virtual path that is passed to the redirection request.</param>
        /// <returns>A string that contains an application root modifier and the path specified as the virtualPath parameter.</returns>
        public virtual String ApplyAppPathModifier(String virtualPath) { throw new NotSupportedException(); }
    }
}
