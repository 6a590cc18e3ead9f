namespace MitaZaCF.Web
{
	/// <summary>
	/// Answers the requests given to it.
	/// </summary>
	public interface IHttpHandler
	{
		/// <summary>
		/// Gets whether one instance can serve several requests.
		/// </summary>
		bool IsReusable { get; }

		/// <summary>
		/// Answers a request.
		/// </summary>
		void ProcessRequest(HttpContext context);
	}
}
