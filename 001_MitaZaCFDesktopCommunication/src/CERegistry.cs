using System;

namespace MitaZaCF.Desktop.Communication
{
    /// <summary>
    /// The root keys of the registry of the device RAPI is connected to.
    /// </summary>
    public static class CERegistry
    {
        /// <summary>
        /// The device's HKEY_LOCAL_MACHINE.
        /// </summary>
        public static readonly CERegistryKey LocalMachine = new CERegistryKey(new IntPtr(unchecked((int)0x80000002)));
    }
}
