namespace MitaZaCF.Web.UI
{
    /// <summary>
    /// Base of the filters of the page parser.
    /// </summary>
    public abstract class PageParserFilter
    {
    }
}
