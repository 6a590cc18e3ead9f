namespace MitaZaCF.Web.Configuration
{
    /// <summary>
    /// Base of the configuration section handlers
    /// </summary>
    public abstract class ConfigSectionHandler
    {
    }
}
