namespace MitaZaCF.Desktop.Communication
{
	/// <summary>
	/// Used to respond to exception events
	/// </summary>
	public delegate void ExceptionEventHandler(RAPIException e); 
}
