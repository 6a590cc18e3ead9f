namespace MitaZaCF.Web.Logging
{
    /// <summary>
    /// How much the server logs
    /// </summary>
    public enum LogLevel
    {
        /// <summary>Nothing</summary>
        None,
        /// <summary>The usual entries</summary>
        Normal,
        /// <summary>Everything</summary>
        Verbose
    }
}
