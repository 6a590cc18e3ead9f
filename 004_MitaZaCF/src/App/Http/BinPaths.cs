namespace App.Http
{
    /// <summary>
    /// Folder names under the document root.
    /// </summary>
    internal static class BinPaths
    {
        /// <summary>
        /// The folder that holds the code-behind assemblies.
        /// </summary>
        internal const string BinFolderName = "bin";
    }
}
