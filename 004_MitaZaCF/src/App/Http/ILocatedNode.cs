namespace App.Http
{
    /// <summary>
    /// An XML node that knows the file and line it was read from
    /// </summary>
    internal interface ILocatedNode
    {
        int LineNumber { get; }

        string FileName { get; }
    }
}
