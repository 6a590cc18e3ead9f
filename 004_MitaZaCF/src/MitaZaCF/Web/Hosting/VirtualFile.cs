namespace MitaZaCF.Web.Hosting
{
	/// <summary>
	/// A file of the virtual file system
	/// </summary>
	public abstract class VirtualFile : VirtualFileBase
	{
	}
}
