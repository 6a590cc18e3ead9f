using System.Collections.Generic;

namespace MitaZaCF.Web.UI
{
    /// <summary>
    /// The child controls of a control, in the order they were added.
    /// </summary>
    public class ControlCollection : List<Control>
    {
    }
}
