using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace MitaZaCF.Desktop.Communication
{
    /// <summary>
    /// A key in the registry of the device RAPI is connected to.
    /// </summary>
    public class CERegistryKey : IDisposable
    {
        private const int REG_SZ = 1, REG_DWORD = 4, ERROR_NO_MORE_ITEMS = 259;
        private IntPtr m_handle;

        internal CERegistryKey(IntPtr handle)
        {
            m_handle = handle;
        }

        /// <summary>
        /// Opens a subkey; null when it is missing.
        /// </summary>
        public CERegistryKey OpenSubKey(string name)
        {
            return OpenSubKey(name, false);
        }

        /// <summary>
        /// Opens a subkey; null when it is missing. CE opens every key alike and this class
        /// writes nothing, so writable changes nothing.
        /// </summary>
        public CERegistryKey OpenSubKey(string name, bool writable)
        {
            IntPtr sub;
            return CeRegOpenKeyEx(m_handle, name, 0, 0, out sub) == 0 ? new CERegistryKey(sub) : null;
        }

        /// <summary>
        /// The names of the key's values.
        /// </summary>
        public string[] GetValueNames()
        {
            List<string> names = new List<string>();
            StringBuilder name = new StringBuilder(256);
            int i = 0, size = name.Capacity, result;
            while ((result = CeRegEnumValue(m_handle, i++, name, ref size, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero)) == 0)
            {
                names.Add(name.ToString());
                size = name.Capacity;
            }
            if (result != ERROR_NO_MORE_ITEMS)
                throw new RAPIException("Could not list the values of a device registry key");
            return names.ToArray();
        }

        /// <summary>
        /// A string value as string, a DWORD as int, other values as bytes; defaultValue when
        /// the value is missing.
        /// </summary>
        public object GetValue(string name, object defaultValue)
        {
            int type, size = 0;
            if (CeRegQueryValueEx(m_handle, name, IntPtr.Zero, out type, null, ref size) != 0)
                return defaultValue;
            byte[] data = new byte[size];
            if (CeRegQueryValueEx(m_handle, name, IntPtr.Zero, out type, data, ref size) != 0)
                throw new RAPIException("Could not read device registry value " + name);
            return type == REG_SZ ? Encoding.Unicode.GetString(data, 0, size).TrimEnd('\0')
                : type == REG_DWORD ? BitConverter.ToInt32(data, 0) : (object)data;
        }

        /// <summary>
        /// Closes the key.
        /// </summary>
        public void Close()
        {
            if (m_handle != IntPtr.Zero)
                CeRegCloseKey(m_handle);
            m_handle = IntPtr.Zero;
        }

        /// <summary>
        /// Closes the key.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        private static extern int CeRegOpenKeyEx(IntPtr hKey, string subKey, int options, int samDesired, out IntPtr result);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        private static extern int CeRegEnumValue(IntPtr hKey, int index, StringBuilder valueName, ref int valueNameSize, IntPtr reserved, IntPtr type, IntPtr data, IntPtr dataSize);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        private static extern int CeRegQueryValueEx(IntPtr hKey, string valueName, IntPtr reserved, out int type, byte[] data, ref int dataSize);

        [DllImport("rapi.dll")]
        private static extern int CeRegCloseKey(IntPtr hKey);
    }
}
