using App.Http;

namespace MitaZaCF.Web.Hosting
{
	/// <summary>
	/// Base for served items; Name and VirtualPath both read from fileData, so it must be assigned
	/// before either property is read or they throw.
	/// </summary>
	public abstract class VirtualFileBase
	{
		internal VirtualFileData fileData;

		#region Abstracts & Virtuals

		/// <summary>
		/// Returns whether or not the current VirtualFile represents a directory
		/// </summary>
		public abstract bool IsDirectory { get; }

		/// <summary>
		/// Returns the name of the current virtual item
		/// </summary>
		public virtual string Name
		{
			get { return fileData.name; }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the virtual path of the current item
		/// </summary>
		public string VirtualPath
		{
			get { return fileData.virtualPath; }
		}

		#endregion

		/// <summary>
		/// Creates a new instance of a VirtualFileBase class
		/// </summary>
		protected VirtualFileBase()
		{
			
		}


	}
}
