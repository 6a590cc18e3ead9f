namespace MitaZaCF.Web.UI
{
    /// <summary>
    /// A control that shows a text.
    /// </summary>
    public interface ITextControl
    {
        /// <summary>
        /// Gets or sets the text of the control.
        /// </summary>
        string Text { get; set; }
    }
}
