using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace MitaZaCF.Web
{
	/// <summary>
	/// The values a client sent with a request.
	/// </summary>
	public sealed class HttpRequest
	{
		internal HttpRequest(HttpWorkerRequest wr)
		{
			HttpMethod = wr.GetHttpVerbName();
			Headers = wr.GetRequestHeaders();
			QueryString = Parse(wr.GetQueryString());
			bool isForm = (Headers["Content-Type"] ?? string.Empty).StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase);
			Form = Parse(isForm ? Encoding.UTF8.GetString(wr.GetPreloadedEntityBody()) : string.Empty);
		}

		/// <summary>
		/// Gets the HTTP method, such as GET or POST.
		/// </summary>
		public string HttpMethod { get; private set; }

		/// <summary>
		/// Gets the request headers.
		/// </summary>
		public NameValueCollection Headers { get; private set; }

		/// <summary>
		/// Gets the query string variables.
		/// </summary>
		public NameValueCollection QueryString { get; private set; }

		/// <summary>
		/// Gets the form variables of an application/x-www-form-urlencoded body.
		/// </summary>
		public NameValueCollection Form { get; private set; }

		private static NameValueCollection Parse(string text)
		{
			NameValueCollection values = new NameValueCollection();
			foreach (string pair in text.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] nameValue = pair.Split(new char[] { '=' }, 2);
				values.Add(WebUtility.UrlDecode(nameValue[0]), nameValue.Length > 1 ? WebUtility.UrlDecode(nameValue[1]) : string.Empty);
			}
			return values;
		}
	}
}
