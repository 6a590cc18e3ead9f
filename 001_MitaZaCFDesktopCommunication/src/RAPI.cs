using System;
using System.IO;
using System.Runtime.InteropServices;

namespace MitaZaCF.Desktop.Communication
{
    /// <summary>
    /// A connection to a Windows CE device through the Remote API (rapi.dll).
    /// </summary>
    public class RAPI : IDisposable
    {
        private const uint GENERIC_READ = 0x80000000, GENERIC_WRITE = 0x40000000, INVALID_FILE_ATTRIBUTES = 0xFFFFFFFF;
        private const int CREATE_NEW = 1, CREATE_ALWAYS = 2, OPEN_EXISTING = 3;
        private bool m_connected;

        /// <summary>
        /// True when a device answers; Connect() is still needed to use it.
        /// </summary>
        public bool DevicePresent
        {
            get
            {
                if (CeRapiInit() != 0)
                    return false;
                CeRapiUninit();
                return true;
            }
        }

        /// <summary>
        /// True from a successful Connect() until Disconnect().
        /// </summary>
        public bool Connected
        {
            get { return m_connected; }
        }

        /// <summary>
        /// Connects to the device; Connected tells whether it worked.
        /// </summary>
        public void Connect()
        {
            if (!m_connected)
                m_connected = CeRapiInit() == 0;
        }

        /// <summary>
        /// Ends the connection, if any.
        /// </summary>
        public void Disconnect()
        {
            if (m_connected)
                CeRapiUninit();
            m_connected = false;
        }

        /// <summary>
        /// True when the device has a file or folder of that name.
        /// </summary>
        public bool DeviceFileExists(string remoteFile)
        {
            return CeGetFileAttributes(remoteFile) != INVALID_FILE_ATTRIBUTES;
        }

        /// <summary>
        /// Copies a device file to the desktop; an existing local file is replaced only when
        /// overwrite is true.
        /// </summary>
        public void CopyFileFromDevice(string localFile, string remoteFile, bool overwrite)
        {
            IntPtr handle = OpenDeviceFile(remoteFile, GENERIC_READ, OPEN_EXISTING);
            try
            {
                using (FileStream local = new FileStream(localFile, overwrite ? FileMode.Create : FileMode.CreateNew))
                {
                    byte[] buffer = new byte[0x10000];
                    int read;
                    do
                    {
                        if (!CeReadFile(handle, buffer, buffer.Length, out read, IntPtr.Zero))
                            throw new RAPIException("Could not read device file " + remoteFile);
                        local.Write(buffer, 0, read);
                    }
                    while (read > 0);
                }
            }
            finally
            {
                CeCloseHandle(handle);
            }
        }

        /// <summary>
        /// Copies a desktop file to the device; an existing device file is replaced only when
        /// overwrite is true.
        /// </summary>
        public void CopyFileToDevice(string localFile, string remoteFile, bool overwrite)
        {
            using (FileStream local = File.OpenRead(localFile))
            {
                IntPtr handle = OpenDeviceFile(remoteFile, GENERIC_WRITE, overwrite ? CREATE_ALWAYS : CREATE_NEW);
                try
                {
                    byte[] buffer = new byte[0x10000];
                    int read, written;
                    while ((read = local.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (!CeWriteFile(handle, buffer, read, out written, IntPtr.Zero) || written != read)
                            throw new RAPIException("Could not write device file " + remoteFile);
                    }
                }
                finally
                {
                    CeCloseHandle(handle);
                }
            }
        }

        /// <summary>
        /// Ends the connection, if any.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
        }

        private static IntPtr OpenDeviceFile(string remoteFile, uint access, int creation)
        {
            IntPtr handle = CeCreateFile(remoteFile, access, 0, IntPtr.Zero, creation, 0, IntPtr.Zero);
            if (handle == new IntPtr(-1))
                throw new RAPIException("Could not open device file " + remoteFile);
            return handle;
        }

        [DllImport("rapi.dll")]
        private static extern int CeRapiInit();

        [DllImport("rapi.dll")]
        private static extern int CeRapiUninit();

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        private static extern uint CeGetFileAttributes(string fileName);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr CeCreateFile(string fileName, uint desiredAccess, int shareMode, IntPtr securityAttributes, int creationDisposition, int flagsAndAttributes, IntPtr templateFile);

        [DllImport("rapi.dll")]
        private static extern bool CeReadFile(IntPtr file, byte[] buffer, int bytesToRead, out int bytesRead, IntPtr overlapped);

        [DllImport("rapi.dll")]
        private static extern bool CeWriteFile(IntPtr file, byte[] buffer, int bytesToWrite, out int bytesWritten, IntPtr overlapped);

        [DllImport("rapi.dll")]
        private static extern bool CeCloseHandle(IntPtr handle);
    }
}
