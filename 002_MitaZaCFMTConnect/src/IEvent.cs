namespace MitaZaCF.MTConnect
{
	/// <summary>
	/// An Event data item
	/// </summary>
	public interface IEvent
	{
		/// <summary>
		/// The event's type
		/// </summary>
		string Type { get; }
	}
}
