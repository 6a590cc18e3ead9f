using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;



namespace MitaZaCF.Web.Server.Ssl
{
    ///<summary>
    /// Provides an SSL stream class for the MitaZaCF Mobile Web Server
    /// Built against the Eldos.NET.SecureBlackbox library
    /// </summary>
    public class SslStream : MemoryStream
    {
        private SecureBlackbox.SSLSocket.Server.ElServerSSLSocket Socket;
        private object Lock = new object();

        /// <summary>
        /// Initializes a new instance of SslStream
        /// </summary>
        public SslStream(SecureBlackbox.SSLSocket.Server.ElServerSSLSocket socket)
        {
            this.Socket = socket;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // The number of bytes the socket reports as sent is not checked, so a partial send is
            // not retried.
            int length = Socket.Send(buffer, offset, count);
        }
    }
}
