namespace MitaZaCF.Web
{
	/// <summary>
	/// A module that takes part in serving requests.
	/// </summary>
	public interface IHttpModule
	{
		/// <summary>
		/// Prepares the module for a request.
		/// </summary>
		void Init(HttpContext context);

		/// <summary>
		/// Releases the module's resources.
		/// </summary>
		void Dispose();
	}
}
