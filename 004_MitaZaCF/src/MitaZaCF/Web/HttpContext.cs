namespace MitaZaCF.Web
{
	/// <summary>
	/// The request and response of one worker request.
	/// </summary>
	public sealed class HttpContext
	{
		[System.ThreadStatic]
		private static HttpContext _current;

		internal readonly HttpWorkerRequest WorkerRequest;

		/// <summary>
		/// Creates the context of a worker request.
		/// </summary>
		/// <param name="wr">The worker request.</param>
		/// <param name="makeCurrent">true to make it the <see cref="Current"/> context of this thread.</param>
		public HttpContext(HttpWorkerRequest wr, bool makeCurrent)
		{
			WorkerRequest = wr;
			Request = new HttpRequest(wr);
			Response = new HttpResponse(wr);
			if (makeCurrent)
			{
				_current = this;
			}
		}

		/// <summary>
		/// Gets the context of the request this thread serves.
		/// </summary>
		public static HttpContext Current
		{
			get { return _current; }
		}

		/// <summary>
		/// Gets the request.
		/// </summary>
		public HttpRequest Request { get; private set; }

		/// <summary>
		/// Gets the response.
		/// </summary>
		public HttpResponse Response { get; private set; }
	}
}
