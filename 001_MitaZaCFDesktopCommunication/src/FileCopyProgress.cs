/*
 * Declares a callback type that receives one integer progress value.
 */
using System.Windows.Forms;

namespace MitaZaCF.Desktop.Communication
{
	public delegate void FileCopyProgress(int nPercent);
}
