using System.IO;
using System.Text;

namespace MitaZaCF.Web
{
	/// <summary>
	/// The response to a request, buffered until it is flushed.
	/// </summary>
	public sealed class HttpResponse
	{
		private readonly HttpWorkerRequest _wr;
		private readonly MemoryStream _body = new MemoryStream();
		private bool _headersSent;
		private string _location;

		internal HttpResponse(HttpWorkerRequest wr)
		{
			_wr = wr;
			StatusCode = 200;
			StatusDescription = "OK";
			ContentType = "text/html";
		}

		/// <summary>
		/// Gets or sets the HTTP status code.
		/// </summary>
		public int StatusCode { get; set; }

		/// <summary>
		/// Gets or sets the text of the status line.
		/// </summary>
		public string StatusDescription { get; set; }

		/// <summary>
		/// Gets or sets the Content-Type header.
		/// </summary>
		public string ContentType { get; set; }

		/// <summary>
		/// Gets whether <see cref="Redirect(string)"/> was called.
		/// </summary>
		public bool IsRequestBeingRedirected
		{
			get { return _location != null; }
		}

		/// <summary>
		/// Adds text to the body.
		/// </summary>
		public void Write(string s)
		{
			BinaryWrite(Encoding.UTF8.GetBytes(s));
		}

		/// <summary>
		/// Adds bytes to the body.
		/// </summary>
		public void BinaryWrite(byte[] buffer)
		{
			_body.Write(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Sends the body written so far; the first call sends the status line and headers first.
		/// </summary>
		public void Flush()
		{
			if (!_headersSent)
			{
				_wr.SendStatus(StatusCode, StatusDescription);
				_wr.SendUnknownResponseHeader("Content-Type", ContentType);
				if (_location != null)
				{
					_wr.SendUnknownResponseHeader("Location", _location);
				}
				_wr.SendUnknownResponseHeader("Connection", "close");
				_headersSent = true;
			}
			_wr.SendResponseFromMemory(_body.GetBuffer(), (int)_body.Length);
			_body.SetLength(0);
		}

		/// <summary>
		/// Redirects the client to a URL (302 Found) and sends the response.
		/// </summary>
		public void Redirect(string url)
		{
			Redirect(url, true);
		}

		/// <summary>
		/// Redirects the client to a URL (302 Found).
		/// </summary>
		/// <param name="url">The target location.</param>
		/// <param name="endResponse">true to send the response now.</param>
		public void Redirect(string url, bool endResponse)
		{
			StatusCode = 302;
			StatusDescription = "Found";
			_location = url;
			if (endResponse)
			{
				Flush();
			}
		}
	}
}
