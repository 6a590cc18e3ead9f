using System;
using System.IO;
using MitaZaCF.Net;

namespace ProntoLogsExample
{
	/// <summary>
	/// Turns on the Low log level with its marker file, checks it and writes one line to the log.
	/// </summary>
	static class Program
	{
		static void Main()
		{
			Directory.CreateDirectory(@"\Flashdisk\User");
			Directory.CreateDirectory(@"\Storage Card");
			File.WriteAllText(@"\Flashdisk\User\ProntoMitaZaCFLog_Low.xml", "");

			bool low = ProntoLogs.IsLogLevelActive((int)ProntoLogs.LogLevelBits.Low);
			bool high = ProntoLogs.IsLogLevelActive((int)ProntoLogs.LogLevelBits.High);
			Console.WriteLine("Low active: {0}, High active: {1}", low, high);
			if (low)
				ProntoLogs.ProntoLogWriteLine("Example line written at " + DateTime.Now);
			ProntoLogs.m_StreamWriterLog?.Close();
			Console.Write(File.ReadAllText(@"\Storage Card\ProntoMitaZaCF_NET_LOG.txt"));
		}
	}
}
