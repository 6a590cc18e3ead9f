using System;
using MitaZaCF.Web.UI;
using MitaZaCF.Web.UI.WebControls;

namespace WebPage
{
    /// <summary>
    /// The code-behind of Default.aspx: shows its label (controls start hidden) with the time.
    /// </summary>
    public class Default : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Label label = (Label)Controls[0];
            label.Visible = true;
            label.Text = "Served at " + DateTime.Now.ToString("T");
        }
    }
}
