namespace MitaZaCF.Web
{
	/// <summary>
	/// HTTP status codes of server errors.
	/// </summary>
	public enum HttpErrorCode
	{
		/// <summary>403 Forbidden</summary>
		ExAccessViolation = 403,
		/// <summary>404 Not Found</summary>
		NotFound = 404,
		/// <summary>500 Internal Server Error</summary>
		ExUnknown = 500
	}
}
