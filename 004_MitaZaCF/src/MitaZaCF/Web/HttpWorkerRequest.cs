using System.Collections.Specialized;

namespace MitaZaCF.Web
{
	/// <summary>
	/// One request as the server received it, and the channel its response goes back through.
	/// </summary>
	public abstract class HttpWorkerRequest
	{
		/// <summary>
		/// Gets the physical folder the request paths are relative to (the document root).
		/// </summary>
		public abstract string GetAppPathTranslated();

		/// <summary>
		/// Gets the HTTP method of the request, such as GET or POST.
		/// </summary>
		public abstract string GetHttpVerbName();

		/// <summary>
		/// Gets the decoded path of the request URL, without the query string.
		/// </summary>
		public abstract string GetUriPath();

		/// <summary>
		/// Gets the query string of the request URL, without the '?'.
		/// </summary>
		public abstract string GetQueryString();

		/// <summary>
		/// Gets the request headers.
		/// </summary>
		public abstract NameValueCollection GetRequestHeaders();

		/// <summary>
		/// Gets the request body.
		/// </summary>
		public abstract byte[] GetPreloadedEntityBody();

		/// <summary>
		/// Sets the status line of the response.
		/// </summary>
		public abstract void SendStatus(int statusCode, string statusDescription);

		/// <summary>
		/// Adds a header to the response.
		/// </summary>
		public abstract void SendUnknownResponseHeader(string name, string value);

		/// <summary>
		/// Sends body bytes; the first call sends the status line and headers before them.
		/// </summary>
		public abstract void SendResponseFromMemory(byte[] data, int length);
	}
}
