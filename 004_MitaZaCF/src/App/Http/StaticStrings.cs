namespace App.Http
{
    /// <summary>
    /// Names of the form fields a page posts back.
    /// </summary>
    internal static class StaticStrings
    {
        /// <summary>
        /// The view-state field; its presence makes a request a postback.
        /// </summary>
        internal const string FORMVIEWSTATE = "__VIEWSTATE";

        /// <summary>
        /// The argument of the postback event.
        /// </summary>
        internal const string POSTBACKARGUMENT = "__EVENTARGUMENT";
    }
}
