namespace MitaZaCF.Web.Hosting
{
	/// <summary>
	/// A directory of the virtual file system
	/// </summary>
	public abstract class VirtualDirectory : VirtualFileBase
	{
	}
}
