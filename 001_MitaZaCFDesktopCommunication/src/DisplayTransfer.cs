using System.Drawing;
using System.Windows.Forms;

namespace MitaZaCF.Desktop.Communication
{
    /// <summary>
    /// The window shown while a file is copied to or from the device.
    /// </summary>
    public class DisplayTransfer : Form
    {
        /// <summary>
        /// Builds the window with its one line of text.
        /// </summary>
        public DisplayTransfer()
        {
            Text = "File transfer";
            ClientSize = new Size(300, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "Copying file, please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
