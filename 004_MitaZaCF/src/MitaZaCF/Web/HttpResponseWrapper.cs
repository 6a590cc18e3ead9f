namespace MitaZaCF.Web
{
    /// <summary>
    /// Provides a wrapper for HTTP response data
    /// </summary>
    /// <remarks>
    /// This class Wraps the ASP.NET (System.Web) HttpResponse in a class that is available
    /// to MitaZaCF.Web
    /// </remarks>
    public class HttpResponseWrapper : HttpResponseBase
    {
        HttpResponse privateResponse;

        /// <summary>
        /// Instantiates an HttpResponseWrapper
        /// </summary>
        /// <param name="httpResponse">An ASP.NET (System.Web) HttpResponse object</param>
        public HttpResponseWrapper(HttpResponse httpResponse)
        {
            // The response is stored as given with no null check, so a null argument only fails
            // when Redirect is called.
            privateResponse = httpResponse;
        }

        /// <summary>
        /// Redirects a client to a new URL. The ApplicationPath property is used to convert the relative URL to an absolute URL before it is sent to the client in the Location header.
        /// </summary>
        /// <param name="url"></param>
        public override void Redirect(string url)
        {
            privateResponse.Redirect(url);
        }

        /// <summary>
        /// Redirects a client to a new URL. The ApplicationPath property is used to convert the relative URL to an absolute URL before it is sent to the client in the Location header.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="endResponse"></param>
        public override void Redirect(string url, bool endResponse)
        {
            this.privateResponse.Redirect(url, endResponse);
        }
    }
}
