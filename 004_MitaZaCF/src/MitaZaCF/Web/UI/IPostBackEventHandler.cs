namespace MitaZaCF.Web.UI
{
    /// <summary>
    /// A control that handles the event of a postback.
    /// </summary>
    public interface IPostBackEventHandler
    {
        /// <summary>
        /// Handles the postback event with the posted argument.
        /// </summary>
        void RaisePostBackEvent(string eventArgument);
    }
}
