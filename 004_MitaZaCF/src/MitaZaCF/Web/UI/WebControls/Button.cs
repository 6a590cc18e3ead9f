namespace MitaZaCF.Web.UI.WebControls
{
    /// <summary>
    /// A push button; the page handler looks its ID up among the posted form fields.
    /// </summary>
    public class Button : WebControl
    {
    }
}
