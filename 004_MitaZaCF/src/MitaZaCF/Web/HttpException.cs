using System;

namespace MitaZaCF.Web
{
	/// <summary>
	/// An error that carries an HTTP status code.
	/// </summary>
	public class HttpException : Exception
	{
		/// <summary>
		/// Creates the exception with its status code and message.
		/// </summary>
		public HttpException(HttpErrorCode code, string message)
			: base(message)
		{
			ErrorCode = code;
		}

		/// <summary>
		/// Gets the status code.
		/// </summary>
		public HttpErrorCode ErrorCode { get; private set; }
	}
}
