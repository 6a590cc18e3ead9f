using System;
using System.IO;
using MitaZaCF.Desktop.Communication;

// Copies a file to the device named by RAPI_STUB_DEVICE_DIR and back, then reads the device's
// version file, .NET Compact Framework version and name, and the desktop's ActiveSync version.
class Program
{
    static void Main()
    {
        string local = Path.GetTempFileName(), back = local + ".back";
        File.WriteAllText(local, "Hello, device");
        bool copied = ITreeDevTools.DesktopToDevice(local, @"\Temp\hello.txt", true);
        File.Delete(local);
        if (!copied || !ITreeDevTools.DeviceToDesktop(@"\Temp\hello.txt", back, true))
        {
            Console.WriteLine(@"No device, or it has no folder \Temp: see RAPI_STUB_DEVICE_DIR in the README");
            return;
        }
        Console.WriteLine("copied to the device and back: " + File.ReadAllText(back));
        File.Delete(back);
        string version = null, dotNet = null, name = null;
        Console.WriteLine("version: " + ITreeDevTools.GetVersion(@"\version.txt", ref version) + ", " + version);
        Console.WriteLine(".NET CF: " + ITreeDevTools.GetDotNetVersion(ref dotNet) + ", " + dotNet);
        Console.WriteLine("device name: " + ITreeDevTools.GetDeviceName(ref name) + ", " + name);
        Console.WriteLine("ActiveSync: " + (ITreeDevTools.GetActiveSyncVersion()?.ToString() ?? "none"));
    }
}
