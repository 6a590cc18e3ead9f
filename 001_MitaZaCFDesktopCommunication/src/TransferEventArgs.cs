/*
 * Holds read-only data for one file transfer event: a file name, a direction flag and a size in
 * bytes, each set once by the constructor.
 */
using System;

namespace MitaZaCF.Desktop.Communication
{
    public class TransferEventArgs : EventArgs
    {
        private string _fileName;
        private bool _fromPDA;
        private long _fileSize;

        /// <summary>
        /// Values are stored unchecked, so a null name or negative size reaches readers unchanged.
        /// </summary>
        public TransferEventArgs(string filename, bool isFromPDA, long fileSize)
        {
            _fileName = filename;
            _fromPDA = isFromPDA;
            _fileSize = fileSize;
        }

        public string FileName
        {
            get { return _fileName; }
        }

        public bool FromPDA
        {
            get { return _fromPDA; }
        }

        public long FileSize
        {
            get { return _fileSize; }
        }
    }
}
