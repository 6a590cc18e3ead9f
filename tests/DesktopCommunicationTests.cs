using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MitaZaCF.Desktop.Communication;
using Xunit;

namespace MitaZaCF.Tests
{
	// The variable that names the device folder is process-wide, so all device tests are in this
	// one class: they run one after another, each over a device folder of its own.
	public class DesktopCommunicationTests : IDisposable
	{
		readonly string dev = Path.Combine(Path.GetTempPath(), "ce-" + Guid.NewGuid().ToString("N"));
		readonly string local;

		public DesktopCommunicationTests()
		{
			Directory.CreateDirectory(dev);
			Environment.SetEnvironmentVariable("RAPI_STUB_DEVICE_DIR", dev);
			local = dev + "-local.txt";
		}

		public void Dispose()
		{
			Directory.Delete(dev, true);
			File.Delete(local);
		}

		string Put(string path, string text)
		{
			string file = Path.Combine(dev, path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, text);
			return file;
		}

		[Fact]
		public void DeviceToDesktopCopiesTheDeviceFile()
		{
			Put("Temp/a.txt", "from device");
			Assert.True(ITreeDevTools.DeviceToDesktop(@"\Temp\a.txt", local, false));
			Assert.Equal("from device", File.ReadAllText(local));
		}

		[Fact]
		public void DesktopToDeviceReplacesTheDeviceFileWhenAsked()
		{
			string file = Put("Temp/a.txt", "old");
			File.WriteAllText(local, "from desktop");
			Assert.True(ITreeDevTools.DesktopToDevice(local, @"\Temp\a.txt", true));
			Assert.Equal("from desktop", File.ReadAllText(file));
		}

		[Fact]
		public void CopiesKeepAnExistingTargetWithoutOverWrite()
		{
			string file = Put("a.txt", "device");
			File.WriteAllText(local, "desktop");
			Assert.False(ITreeDevTools.DeviceToDesktop(@"\a.txt", local, false));
			Assert.False(ITreeDevTools.DesktopToDevice(local, @"\a.txt", false));
			Assert.Equal("desktop", File.ReadAllText(local));
			Assert.Equal("device", File.ReadAllText(file));
		}

		// A copy that throws still ends the transfer window's thread, which would otherwise keep
		// its dialog open.
		[Fact]
		public void FailedCopiesCloseTheTransferWindow()
		{
			Put("a.txt", "device");
			File.WriteAllText(local, "desktop");
			Assert.Throws<DirectoryNotFoundException>(() => ITreeDevTools.DeviceToDesktop(@"\a.txt", dev + "-none/a.txt", true));
			Assert.Throws<RAPIException>(() => ITreeDevTools.DesktopToDevice(local, @"\none\a.txt", true));
			Thread.Sleep(2000);
			Assert.Empty(Application.OpenForms);
		}

		[Fact]
		public void MissingFilesAreRefused()
		{
			string version = "kept";
			Assert.False(ITreeDevTools.DeviceToDesktop(@"\none.txt", local, true));
			Assert.False(ITreeDevTools.GetVersion(@"\none.txt", ref version));
			Assert.False(ITreeDevTools.DesktopToDevice(local, @"\a.txt", true));
			Assert.Equal("kept", version);
			Assert.False(File.Exists(local));
			Assert.Empty(Directory.GetFileSystemEntries(dev));
		}

		[Fact]
		public void NoDeviceRefusesEveryDeviceJob()
		{
			Environment.SetEnvironmentVariable("RAPI_STUB_DEVICE_DIR", null);
			File.WriteAllText(local, "desktop");
			string text = "kept";
			Assert.False(ITreeDevTools.DeviceToDesktop(@"\a.txt", local + "2", true));
			Assert.False(ITreeDevTools.DesktopToDevice(local, @"\a.txt", true));
			Assert.False(ITreeDevTools.GetVersion(@"\a.txt", ref text));
			Assert.False(ITreeDevTools.GetDotNetVersion(ref text));
			Assert.Equal("kept", text);
			Assert.False(ITreeDevTools.GetDeviceName(ref text));
			Assert.Equal("", text);
		}

		[Theory]
		[InlineData("  4.2.1 build 7 \nsecond line", true, "4.2.1 build 7")]
		[InlineData("", false, "kept")]
		public void GetVersionReadsTheTrimmedFirstLine(string content, bool ok, string expected)
		{
			Put("version.txt", content);
			string version = "kept";
			Assert.Equal(ok, ITreeDevTools.GetVersion(@"\version.txt", ref version));
			Assert.Equal(expected, version);
		}

		[Fact]
		public void GetDotNetVersionGivesTheGreatestValueName()
		{
			foreach (string v in new[] { "2.0.7045.00", "3.5.7283.00", "1.0.4292.00" })
				Put("registry/HKEY_LOCAL_MACHINE/Software/Microsoft/.NETCompactFramework/" + v, "dword:00000001");
			string version = null;
			Assert.True(ITreeDevTools.GetDotNetVersion(ref version));
			Assert.Equal("3.5.7283.00", version);
		}

		[Fact]
		public void GetDeviceNameReadsIdentName()
		{
			Put("registry/HKEY_LOCAL_MACHINE/Ident/Name", "Gerät 7\n");
			string name = null;
			Assert.True(ITreeDevTools.GetDeviceName(ref name));
			Assert.Equal("Gerät 7", name);
		}

		[Fact]
		public void MissingRegistryKeysAreRefused()
		{
			string text = "kept";
			Assert.False(ITreeDevTools.GetDotNetVersion(ref text));
			Assert.False(ITreeDevTools.GetDeviceName(ref text));
			Assert.Equal("kept", text);
		}

		// Under Mono the desktop registry is Mono's own, kept in files.
		[Theory]
		[InlineData(false, null)]
		[InlineData(true, "4.5.5096")]
		public void GetActiveSyncVersionNeedsMajorVersion(bool major, string expected)
		{
			const string Sync = @"Software\Microsoft\Windows CE Services";
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Sync))
			{
				key.SetValue("MinorVersion", 5);
				key.SetValue("BuildNumber", 5096);
				if (major)
					key.SetValue("MajorVersion", 4);
			}
			try
			{
				Assert.Equal(expected, ITreeDevTools.GetActiveSyncVersion()?.ToString());
			}
			finally
			{
				Registry.LocalMachine.DeleteSubKeyTree(Sync);
			}
		}
	}
}
