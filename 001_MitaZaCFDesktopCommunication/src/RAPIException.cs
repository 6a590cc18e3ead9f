using System;

namespace MitaZaCF.Desktop.Communication
{
    /// <summary>
    /// Thrown when a Remote API call fails where no return value can tell it.
    /// </summary>
    public class RAPIException : Exception
    {
        /// <summary>
        /// Creates the exception with a message that names what failed.
        /// </summary>
        public RAPIException(string message)
            : base(message)
        {
        }
    }
}
