/*
 * Exception carrying a message and a settable remaining-space value.
 */
using System;

namespace MitaZaCF.Desktop.Communication
{
	public class OutOfRemoteStorageSpaceException : Exception
	{
		/// <summary>
		/// Remains -1 unless set, as the constructor takes only the message.
		/// </summary>
		long m_AvaialbleSpaceLeft = -1;

		public OutOfRemoteStorageSpaceException(string message)
			: base(message)
		{
		}

		public long AvaialbleSpaceLeft {
			get {return m_AvaialbleSpaceLeft;}
			set {m_AvaialbleSpaceLeft = value;}
		}
	}

}
