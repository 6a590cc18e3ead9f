namespace MitaZaCF.MTConnect
{
	/// <summary>
	/// A Sample data item
	/// </summary>
	public interface ISample
	{
		/// <summary>
		/// The sample's type
		/// </summary>
		string Type { get; }

		/// <summary>
		/// The sample's value, null when unavailable
		/// </summary>
		double? Value { get; }
	}
}
