namespace MitaZaCF.Net
{
	public static class ProntoLogs
	{

    /// <summary>
    /// Flag values are distinct powers of two, so each marker file found during initialisation adds
    /// its own bit and the bits can be tested independently.
    /// </summary>
    public enum LogLevelBits
    {
      No_Log = 0,
      Low = 1,
      Medium = 2,
      High = 4,
      Wifi = 8,
      Max = 1024,
    }

		const string ProntoUserDirectory	= @"\Flashdisk\User";
    const string ProntoLogFileAndPath = @"\Storage Card\ProntoMitaZaCF_NET_LOG.txt";

    /// <summary>
    /// Stays null until initialisation finds at least one marker file; until then both write
    /// methods do nothing.
    /// </summary>
    public static System.IO.StreamWriter m_StreamWriterLog;
    public static int m_ProntoLogLevelBits = 0;
    public static bool m_boInit = false;
    /// <summary>
    /// True only when every bit in LevelPara is set; e.g. bits 5 (Low plus High) with LevelPara 4
    /// gives 5 &amp; 4 = 4, so true, and LevelPara 0 is always true.
    /// </summary>
    public static bool IsLogLevelActive(int LevelPara)
    {
      if (m_boInit == false)
        ProntoLogsInit();
      if ((m_ProntoLogLevelBits & LevelPara) == LevelPara)
        return true;
      return false;
    }
    /// <summary>
    /// Compares the whole bit sum as a number, not bit by bit; e.g. Wifi alone (8) counts as at
    /// least High (4).
    /// </summary>
    public static bool IsLogLevelOrHigherLogLevelActive(int LevelPara)
    {
      if (m_boInit == false)
        ProntoLogsInit();
      if (m_ProntoLogLevelBits >= LevelPara/*No_Log = 0, Low = 1, Medium = 2, High = 4, Wifi = 8,  */)
        return true;
      return false;
    }

    private static void ProntoLogsInit()
    {
      // Set before the checks so initialisation runs once even if every check fails.
      m_boInit = true;
      m_ProntoLogLevelBits = 0;
      // Each check has its own try, so a failing check drops only that level.
      try
      {
        if (System.IO.File.Exists(ProntoUserDirectory + @"\ProntoMitaZaCFLog_Low.xml"))
          m_ProntoLogLevelBits += (int)LogLevelBits.Low;
      }
      catch { }
      try
      {
        if (System.IO.File.Exists(ProntoUserDirectory + @"\ProntoMitaZaCFLog_Medium.xml"))
          m_ProntoLogLevelBits += (int)LogLevelBits.Medium;
      }
      catch { }
      try
      {
        if (System.IO.File.Exists(ProntoUserDirectory + @"\ProntoMitaZaCFLog_High.xml"))
          m_ProntoLogLevelBits += (int)LogLevelBits.High;
      }
      catch { }
      try
      {
        if (System.IO.File.Exists(ProntoUserDirectory + @"\ProntoMitaZaCFLog_Wifi.xml"))
          m_ProntoLogLevelBits += (int)LogLevelBits.Wifi;
      }
      catch { }
      try
      {
        if (System.IO.File.Exists(ProntoUserDirectory + @"\ProntoMitaZaCFLog_Max.xml"))
          m_ProntoLogLevelBits += (int)LogLevelBits.Max;
      }
      catch { }
      if (m_ProntoLogLevelBits != 0)
      {
        if (m_StreamWriterLog != null)
        {
          m_StreamWriterLog.Flush();
          m_StreamWriterLog.Close();
        }
        // Appends to any existing log; with AutoFlush each write reaches the card at once.
        m_StreamWriterLog = System.IO.File.AppendText(ProntoLogFileAndPath);
        m_StreamWriterLog.AutoFlush = true;
        m_StreamWriterLog.WriteLine("************************** Log Start **************************");
      }
    }
    /// <summary>
    /// Does not trigger initialisation itself, so lines are written only after a level check has
    /// opened the writer.
    /// </summary>
    public static void ProntoLogWriteLine(string strInfo)
    {
      if (m_StreamWriterLog != null)
      {
        m_StreamWriterLog.WriteLine(strInfo);
        m_StreamWriterLog.Flush();
      }
    }
    public static void ProntoLogWrite(string strInfo)
    {
      if (m_StreamWriterLog != null)
      {
        m_StreamWriterLog.Write(strInfo);
        m_StreamWriterLog.Flush();
      }
    }
  }
}
