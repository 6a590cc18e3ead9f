using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Microsoft.Win32;

namespace MitaZaCF.Desktop.Communication
{
    /// <summary>
    /// Copies files between the desktop and a Windows CE device, and reads versions and the device name.
    /// </summary>
    static public class ITreeDevTools
    {
        /// <summary>
        /// Copies a file from a CE device to the desktop
        /// </summary>
        /// <param name="CEFileName">The file to be copied from the device</param>
        /// <param name="LocalFileName">The file name to create on the Desktop</param>
        /// <param name="OverWrite">Overwrite the desktop file if it exists</param>
        /// <returns>True on success</returns>
        static public bool DeviceToDesktop(string CEFileName, string LocalFileName, bool OverWrite)
        {
            using (RAPI rapi = new RAPI())
            {
                if (!rapi.DevicePresent)
                    return false;

                rapi.Connect();

                if (!rapi.Connected)
                    return false;

                if (!rapi.DeviceFileExists(CEFileName))
                {
                    rapi.Disconnect();
                    return false;
                }
                // Both refusals happen before the window thread starts, so no progress window is
                // shown when nothing is copied.
                if (System.IO.File.Exists(LocalFileName) && !OverWrite)
                {
                    rapi.Disconnect();
                    return false;
                }

                // The progress window runs on its own thread because ShowDialog blocks until the
                // form closes; the copy below runs on the calling thread meanwhile.
                Thread thd = new Thread(new ThreadStart(showTransferWindow));
                thd.Start();

                try
                {
                    rapi.CopyFileFromDevice(LocalFileName, CEFileName, OverWrite);
                }
                finally
                {
                    // The progress window is ended here, after the copy call returns or throws.
                    thd.Abort();
                }
                rapi.Disconnect();
            }

            return true;
        }

        static private void showTransferWindow()
        {
            DisplayTransfer frmTransfer = new DisplayTransfer();
            frmTransfer.ShowDialog();
        }

        /// <summary>
        /// Copies a file from the desktop to a CE device
        /// </summary>
        /// <param name="LocalFileName">The file on the Desktop</param>
        /// <param name="CEFileName">The file to be copied to the device</param>
        /// <param name="OverWrite">Overwrite the device file if it exists</param>
        /// <returns>True on success</returns>
        static public bool DesktopToDevice(string LocalFileName, string CEFileName, bool OverWrite)
        {
            if (!System.IO.File.Exists(LocalFileName))
            {
                return false;
            }

            using (RAPI rapi = new RAPI())
            {
                if (!rapi.DevicePresent)
                    return false;

                rapi.Connect();

                if (!rapi.Connected)
                    return false;

                if ((rapi.DeviceFileExists(CEFileName)) && (!OverWrite))
                {
                    rapi.Disconnect();
                    return false;
                }

                Thread thd = new Thread(new ThreadStart(showTransferWindow));
                thd.Start();

                try
                {
                    rapi.CopyFileToDevice(LocalFileName, CEFileName, OverWrite);
                }
                finally
                {
                    thd.Abort();
                }
                rapi.Disconnect();
            }
            return true;
        }

        /// <summary>
        /// Reads the first line of a device file, trimmed, into versionOut. Returns false when
        /// there is no device or connection, the file is missing, or the line cannot be read.
        /// </summary>
        static public bool GetVersion(string CEFileName, ref string versionOut)
        {
            using (RAPI rapi = new RAPI())
            {

                // check for a device attached
                if (!rapi.DevicePresent)
                    return false;

                // connect to the device
                rapi.Connect();

                // fail if couldn't connect 
                if (!rapi.Connected)
                    return false;

                // confirm that the files exist
                if (!rapi.DeviceFileExists(CEFileName))
                {
                    rapi.Disconnect();
                    return false;
                }

                // get a local copy of the file
                string localPath = System.IO.Path.GetTempFileName();
                // GetTempFileName has already created the file, so the copy must be allowed to
                // overwrite it.
                try
                {
                    rapi.CopyFileFromDevice(localPath, CEFileName, true);
                }
                catch
                {
                    System.IO.File.Delete(localPath);
                    throw;
                }

                // read version from disk
                TextReader tr = new StreamReader(localPath);
                try
                {
                    // read and trim the line - if it's blank an exception will thrown
                    versionOut = tr.ReadLine().Trim();
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    // cleanup

                    tr.Close();
                    // The finally block runs on both the success and failure paths, so the
                    // temporary copy is always deleted and the device disconnected.
                    System.IO.File.Delete(localPath);
                    rapi.Disconnect();
                }
            }

            // return to signal success
            return true;
        }

        /// <summary>
        /// Reports the greatest value name under the device's .NETCompactFramework key. Any
        /// exception in the try block returns false.
        /// </summary>
        static public bool GetDotNetVersion(ref string dotNetVersion)
        {
            using (RAPI rapi = new RAPI())
            {
                try
                {
                    // check for a device attached
                    if (!rapi.DevicePresent)
                        return false;

                    // connect to the device
                    rapi.Connect();

                    // fail if couldn't connect 
                    if (!rapi.Connected)
                        return false;

                    CERegistryKey oKey = CERegistry.LocalMachine.OpenSubKey("Software\\Microsoft\\.NETCompactFramework");

                    // we'll get the highest version string
                    string[] valueNames = oKey.GetValueNames();

                    string highestVersion = "";

                    if (valueNames.GetLength(0) > 0)
                    {
                        for (int i = valueNames.GetLowerBound(0); i <= valueNames.GetUpperBound(0); i++)
                        {
                            // if this one is greater than or equal to the highest version, make it the highest version
                            if (string.Compare(valueNames[i], highestVersion) >= 0)
                                highestVersion = valueNames[i];
                        }
                    }

                    oKey.Close();
                    rapi.Disconnect();
                    // With no value names, dotNetVersion receives the starting value of
                    // highestVersion.
                    dotNetVersion = highestVersion;
                    return true;
                }
                catch
                {
                    if (rapi.Connected)
                        rapi.Disconnect();
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads the device name from the device's Ident key. devName is cleared only when no
        /// device is present.
        /// </summary>
        public static bool GetDeviceName(ref string devName)
        {
            using (RAPI rapi = new RAPI())
            {
                if (!rapi.DevicePresent)
                {
                    devName = string.Empty;
                    return false;
                }

                try
                {
                    rapi.Connect();

                    using (CERegistryKey key = CERegistry.LocalMachine.OpenSubKey("Ident", false))
                    {
                        // A missing Name value yields string.Empty rather than null.
                        devName = (string)key.GetValue("Name", string.Empty);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    rapi.Disconnect();
                }
            }
        }

        /// <summary>
        /// Returns null when the desktop key is missing or MajorVersion is absent or zero.
        /// </summary>
        public static Version GetActiveSyncVersion()
        {
            Version result = null;

            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows CE Services", false);

            if (key != null)
            {
                int major = (int)key.GetValue("MajorVersion", 0);

                if (major > 0)
                {
                    int minor = (int)key.GetValue("MinorVersion", 0);
                    int build = (int)key.GetValue("BuildNumber", 0);

                    // For example, MajorVersion 4, MinorVersion 5 and BuildNumber 5096 give
                    // 4.5.5096. Missing minor or build values become 0.
                    result = new Version(major, minor, build);
                }

                key.Close();
            }

            return result;
        }
    }
}
