namespace App.Http
{
    /// <summary>
    /// Name and virtual path of a virtual file or directory
    /// </summary>
    internal sealed class VirtualFileData
    {
        internal string name;
        internal string virtualPath;
    }
}
