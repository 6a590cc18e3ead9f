namespace MitaZaCF.Web.Security
{
    /// <summary>
    /// Process-wide forms authentication settings
    /// </summary>
    public static class FormsAuthentication
    {
        /// <summary>Whether forms authentication is configured</summary>
        public static bool IsEnabled { get; internal set; }
        /// <summary>Page that signs users in</summary>
        public static string LoginUrl { get; internal set; }
    }
}
