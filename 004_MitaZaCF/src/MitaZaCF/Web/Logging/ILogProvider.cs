namespace MitaZaCF.Web.Logging
{
    /// <summary>
    /// Receives the server's error messages
    /// </summary>
    public interface ILogProvider
    {
        /// <summary>
        /// Logs an error message with optional data
        /// </summary>
        void LogPadarnError(string message, object data);
    }
}
