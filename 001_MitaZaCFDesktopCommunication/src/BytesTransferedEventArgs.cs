using System;

namespace MitaZaCF.Desktop.Communication
{
    /// <summary>
    /// Provides information about the progress of a file transfer between a Windows CE device and
    /// a desktop computer.
    /// </summary>
    /// <remarks>
    /// A <b>BytesTransferedEventArgs</b> object is passed as a parameter to the <see cref="RAPIBytesTransferedEventHandler"/>
    /// event handler when a file transfer is in progress.
    /// </remarks>
    public class BytesTransferedEventArgs : EventArgs
    {
        /// <summary>
        /// Fields are set only in the constructor, so each instance is a fixed snapshot of one
        /// progress report. Every update needs a new object.
        /// </summary>
        private long _bytesTransfered;
        private long _fileSize;
        private string _remoteFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="BytesTransferedEventArgs"/> class.
        /// </summary>
        /// <param name="remoteFile">The name of the file being transferred.</param>
        /// <param name="bytesTransfered">The number of bytes transferred.</param>
        /// <param name="filesize">The size of the file being transferred.</param>
        public BytesTransferedEventArgs(string remoteFile, long bytesTransfered, long filesize)
        {
            // Values are stored as passed, with no checks. bytesTransfered is not bounded by
            // filesize, and either may be zero or negative. Both counts are long, so swapped
            // arguments still compile.
            _bytesTransfered = bytesTransfered;
            _remoteFile = remoteFile;
            _fileSize = filesize;
        }

        /// <summary>
        /// A <b>long</b> that specifies the number of bytes that have been transferred in the
        /// current file transfer.
        /// </summary>
        public long BytesTransfered
        {
            get { return _bytesTransfered; }
        }

        /// <summary>
        /// A <b>long</b> that specifies the total size, in bytes, of the file being transferred.
        /// </summary>
        public long FileSize
        {
            // Guard a zero size before computing a percentage. For example, 2048 of 8192 bytes
            // gives 2048 * 100 / 8192 = 25.
            get { return _fileSize; }
        }

        /// <summary>
        /// A <b>string</b> that specifies the name of the file being transferred.
        /// </summary>
        /// <remarks>
        /// <b>RemoteFile</b> contains the name of the remote file. For file transfers from a
        /// mobile device to a desktop computer, the name of the source file on the mobile device
        /// is contained in <b>RemoteFile</b>. For file transfers from a desktop computer to a
        /// mobile device, the name of the destination file on the mobile device is contained in
        /// <b>RemoteFile</b>.
        /// </remarks>
        public string RemoteFile
        {
            get { return _remoteFile; }
        }
    }
}
