namespace App.Http
{
    /// <summary>
    /// What a page's Page directive says about its code-behind.
    /// </summary>
    internal sealed class CodeBehindInfo
    {
        /// <summary>
        /// The file name of the code-behind assembly (CodeBehind).
        /// </summary>
        public string CodeBehindAssemblyName { get; set; }

        /// <summary>
        /// The full name of the page class (Inherits).
        /// </summary>
        public string CodeBehindTypeName { get; set; }

        /// <summary>
        /// Whether Page_Load is bound to the Load event (AutoEventWireup).
        /// </summary>
        public bool AutoEventWireup { get; set; }
    }
}
