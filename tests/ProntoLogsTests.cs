using System.IO;
using MitaZaCF.Net;
using Xunit;

namespace MitaZaCF.Tests
{
	// ProntoLogs keeps static state, so every test here sets the state it needs; the tests of one
	// class run one after another.
	public class ProntoLogsTests
	{
		const string LowMarker = @"\Flashdisk\User\ProntoMitaZaCFLog_Low.xml";
		const string LogFile = @"\Storage Card\ProntoMitaZaCF_NET_LOG.txt";

		static void Reset(bool lowMarker)
		{
			ProntoLogs.m_StreamWriterLog?.Close();
			ProntoLogs.m_StreamWriterLog = null;
			ProntoLogs.m_boInit = false;
			Directory.CreateDirectory(@"\Flashdisk\User");
			Directory.CreateDirectory(@"\Storage Card");
			File.Delete(LogFile);
			if (lowMarker)
				File.WriteAllText(LowMarker, "");
			else
				File.Delete(LowMarker);
		}

		[Theory]
		[InlineData(3, 3, true)]
		[InlineData(3, 1, true)]
		[InlineData(3, 5, false)]
		[InlineData(1024, 8, false)]
		public void IsLogLevelActiveNeedsEveryBit(int mask, int level, bool active)
		{
			ProntoLogs.m_boInit = true;
			ProntoLogs.m_ProntoLogLevelBits = mask;
			Assert.Equal(active, ProntoLogs.IsLogLevelActive(level));
		}

		[Theory]
		[InlineData(1024, 8, true)]
		[InlineData(2, 2, true)]
		[InlineData(2, 4, false)]
		public void IsLogLevelOrHigherComparesTheWholeMask(int mask, int level, bool active)
		{
			ProntoLogs.m_boInit = true;
			ProntoLogs.m_ProntoLogLevelBits = mask;
			Assert.Equal(active, ProntoLogs.IsLogLevelOrHigherLogLevelActive(level));
		}

		[Fact]
		public void WithoutMarkerNothingIsWritten()
		{
			Reset(false);
			Assert.False(ProntoLogs.IsLogLevelActive((int)ProntoLogs.LogLevelBits.Low));
			ProntoLogs.ProntoLogWriteLine("dropped");
			Assert.False(File.Exists(LogFile));
		}

		[Fact]
		public void WithLowMarkerALineReachesTheLog()
		{
			Reset(true);
			Assert.True(ProntoLogs.IsLogLevelActive((int)ProntoLogs.LogLevelBits.Low));
			ProntoLogs.ProntoLogWriteLine("hello log");
			ProntoLogs.m_StreamWriterLog.Close();
			Assert.Contains("hello log", File.ReadAllText(LogFile));
			Reset(false);
		}
	}
}
