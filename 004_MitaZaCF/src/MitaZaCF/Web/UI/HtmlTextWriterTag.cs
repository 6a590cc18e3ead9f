namespace MitaZaCF.Web.UI
{
    /// <summary>
    /// The tags a web control can be created with.
    /// </summary>
    public enum HtmlTextWriterTag
    {
    }
}
