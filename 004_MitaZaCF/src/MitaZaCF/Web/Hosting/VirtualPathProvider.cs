using System.Collections;

namespace MitaZaCF.Web.Hosting
{
    /// <summary>
    /// Provides an abstract base implemenation for dealing with virtual paths
    /// </summary>
    /// <remarks>
    /// This class is a port of System.Web.Hosting.VirtualPathProvider.
    /// The purpose of the class is to abstract a local virtual directory as a series of VirtualFiles and VirtualDirectories
    /// </remarks>
	public abstract class VirtualPathProvider
    {
        /// <summary>
        /// Providers form a chain in which each one holds the provider registered before it; the
        /// first provider has no previous one.
        /// </summary>
        private VirtualPathProvider previous;

        /// <summary>
        /// Implements the default constructor for VirtualPathProvider
        /// </summary>
        protected VirtualPathProvider()
        {
        }

        /// <summary>
        /// Gets the next virtual path provider in the virtual path provider chain of responsibility
        /// </summary>
        protected internal VirtualPathProvider Previous {
			get {
				return this.previous;
			}
		}


        /// <summary>
        /// Initializes the current virtual path provider instance
        /// </summary>
        protected virtual void Initialize(){}

        /// <summary>
        /// Initialize runs only after the link to the previous provider is set, so an override can
        /// already call Previous inside Initialize.
        /// </summary>
        internal virtual void SetPrevious(VirtualPathProvider prev)
        {
            this.previous = prev;
            // Calling this again re-links the provider and runs Initialize a second time.
            this.Initialize();
        }

        /// <summary>
        /// Determines whether a directory exists in the virtual file system
        /// </summary>
        /// <param name="virtualDir"></param>
        /// <returns></returns>
		public virtual bool DirectoryExists(string virtualDir)
		{
			// By default a provider defers to the rest of the chain; at the end of the chain a
			// directory is reported as missing.
			if (this.previous == null)
			{
				return false;
			}
			else
			{
				return this.previous.DirectoryExists(virtualDir);
			}
		}

        /// <summary>
        /// Determines whether a file exists in the virtual file system
        /// </summary>
        /// <param name="virtualPath"></param>
        /// <returns></returns>
		public virtual bool FileExists(string virtualPath)
		{
			// A provider that does not override this reports a file only if some earlier provider
			// in the chain does.
			if (this.previous == null)
			{
				return false;
			}
			else
			{
				return this.previous.FileExists(virtualPath);
			}
		}

        /// <summary>
        /// When overridden in a derived class, gets a virtual directory from the virtual file system
        /// </summary>
        /// <param name="virtualDir"></param>
        /// <returns></returns>
		public virtual VirtualDirectory GetDirectory(string virtualDir)
		{
			// Returns null, not an exception, when no provider in the chain can supply the
			// directory.
			if (this.previous == null)
			{
				return null;
			}
			else
			{
				return this.previous.GetDirectory(virtualDir);
			}
		}

        /// <summary>
        /// When overriden in a derived class, gets a virtual file from the virtual file system
        /// </summary>
        /// <param name="virtualPath"></param>
        /// <returns></returns>
		public virtual VirtualFile GetFile(string virtualPath)
		{
			// Returns null, not an exception, when no provider in the chain can supply the file.
			if (this.previous == null)
			{
				return null;
			}
			else
			{
				return this.previous.GetFile(virtualPath);
			}
		}

        /// <summary>
        /// Creates a cryptographic hash from a list of virtual files
        /// </summary>
        /// <param name="virtualPath"></param>
        /// <param name="virtualPathDependencies"></param>
        /// <returns></returns>
		public virtual string GetFileHash(string virtualPath, IEnumerable virtualPathDependencies)
		{
			// At the end of the chain there is no hash, so callers must be ready for null.
			if (this.previous == null)
			{
                return null;
			}
			else
			{
				return this.previous.GetFileHash(virtualPath, virtualPathDependencies);
			}
		}
    }
}
