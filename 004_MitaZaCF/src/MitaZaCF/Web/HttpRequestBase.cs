using System;
using System.Collections.Specialized;

namespace MitaZaCF.Web
{
    /// <summary>
    /// Provides an abstract request class which wraps HTTP Requests
    /// </summary>
    /// <remarks>
    /// This class is used to allow HTTP Requests to be passed between System.Web (ASP.NET) and MitaZaCF.Web (Mobile Web Server)
    /// </remarks>
    public abstract class HttpRequestBase
    {
        /// <summary>
        /// Constructs a new instance of HttpRequestBase
        /// </summary>
        protected HttpRequestBase()
        {
        }

        /// <summary>
        /// Gets the HTTP header collection.
        /// </summary>
        /// <returns>A System.Collections.Specialized.NameValueCollection object that contains the HTTP headers for the current request.</returns>
        public virtual NameValueCollection Headers { get { throw new NotSupportedException(); } }

        /// <summary>Gets the query string variables collection.</summary>
        /// <returns>A <see cref="NameValueCollection"/>System.Collections.Specialized.NameValueCollection object that contains the HTTP query string variables.</returns>
        public virtual NameValueCollection QueryString { get { throw new NotSupportedException(); } }

        /// <summary>Gets the HTTP data transfer method (such as GET, POST, or HEAD) that is used by the client.</summary>
        /// <returns>The HTTP data transfer method used by the client.</returns>
        public virtual String HttpMethod { get { throw new NotSupportedException(); } }

        /// <summary>Gets a collection of form variables.</summary>
        /// <returns>A System.Collections.Specialized.NameValueCollection object that contains the form variables.</returns>
        public virtual NameValueCollection Form { get { throw new NotSupportedException(); } }

        /// <summary>Gets information about the URL of the current request.</summary>
        /// <returns>The request path.</returns>
        public virtual String Path { get { throw new NotSupportedException(); } }

        /// <summary>Gets the ASP.NET application's virtual application root path on the server.</summary>
        /// <returns>The virtual path of the current application.</returns>
        public virtual String ApplicationPath { get { throw new NotSupportedException(); } }

        /// <summary>Gets a collection of Web server variables.</summary>
        /// <returns>A System.Collections.Specialized.NameValueCollection object that contains the Web server variables.</returns>
        public virtual NameValueCollection ServerVariables { get { throw new NotSupportedException(); } }

        /// <summary>Gets the raw URL of the current request.</summary>
        /// <returns>The raw URL of the current request.</returns>
        public virtual String RawUrl { get { throw new NotSupportedException(); } }
    }
}
