using System.Collections.Specialized;

namespace MitaZaCF.Web
{
    /// <summary>
    /// Provides an HTTP Request wrapper class that is used to pass HTTP Requests between
    /// System.Web (ASP.NET) and MitaZaCF.Web (Mobile Web Server)
    /// </summary>
    public class HttpRequestWrapper : HttpRequestBase
    {
        HttpRequest _httpRequest;
        /// <summary>
        /// Instantiates a new HttpRequestWrapper
        /// </summary>
        /// <param name="httpRequest"></param>
        public HttpRequestWrapper(HttpRequest httpRequest)
        {
            // The request is stored without a null check; a null request only fails when one of
            // the properties is first read.
            _httpRequest = httpRequest;
        }

        /// <summary>
        /// Gets the HTTP header collection.
        /// </summary>
        /// <returns>A System.Collections.Specialized.NameValueCollection object that contains the HTTP headers for the current request.</returns>
        public override NameValueCollection Headers
        {
            get
            {
                // Returns the wrapped request's own collection, so changes made through it are
                // seen by both objects.
                return _httpRequest.Headers;
            }
        }

        /// <summary>
        /// Gets the query string variables collection.
        /// </summary>
        public override NameValueCollection QueryString
        {
            get
            {
                return _httpRequest.QueryString;
            }
        }

        /// <summary>Gets a collection of form variables.</summary>
        /// <returns>A System.Collections.Specialized.NameValueCollection object that contains the form variables.</returns>
        public override NameValueCollection Form
        {
            get
            {
                return _httpRequest.Form;
            }
        }

        /// <summary>Gets the HTTP data transfer method (such as GET, POST, or HEAD) that is used by the client.</summary>
        /// <returns>The HTTP data transfer method used by the client.</returns>
        public override string HttpMethod
        {
            get
            {
                return _httpRequest.HttpMethod;
            }
        }
    }
}
