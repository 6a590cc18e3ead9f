namespace MitaZaCF.Web
{
	/// <summary>
	/// The caching policy of a response.
	/// </summary>
	public abstract class HttpCachePolicyBase
	{
	}
}
