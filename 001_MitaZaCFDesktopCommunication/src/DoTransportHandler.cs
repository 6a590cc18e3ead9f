namespace MitaZaCF.Desktop.Communication
{
	/// <summary>
	/// Standard handler.  No params
	/// </summary>
	public delegate void DoTransportHandler();
}
