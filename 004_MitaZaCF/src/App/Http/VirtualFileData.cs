namespace App.Http
{
    /// <summary>
    /// Name (atm) and virtual path (ati) of a virtual file or directory
    /// </summary>
    internal sealed class VirtualFileData
    {
        internal string atm;
        internal string ati;
    }
}
