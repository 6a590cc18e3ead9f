/*
 * Carries a transfer's total and transferred byte counts to event handlers, along with a settable
 * Cancel flag that starts false.
 */
using System;

namespace MitaZaCF.Desktop.Communication
{
	public class TransferProgressEventArgs : EventArgs
	{
		private int totalBytes;
		private int bytesTransferred;
		private bool cancel;

		/// <summary>
		/// Internal, so only code in this assembly can create these arguments.
		/// </summary>
		internal TransferProgressEventArgs(int totalBytes, int bytesTransferred)
		{
			this.totalBytes = totalBytes;
			this.bytesTransferred = bytesTransferred;
		}

		public int TotalBytes => totalBytes;
		public int BytesTransferred => bytesTransferred;
		public bool Cancel { get => cancel; set => cancel = value; }
	}
}
