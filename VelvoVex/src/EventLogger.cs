using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace VelvoVex
{
	/// <summary>
	/// A log of events: kept in memory (the last CacheSize entries), written to the console and,
	/// when LogToFile is set, appended to a log file beside the program.
	/// </summary>
	public class EventLogger
	{
		private readonly List<string> cache = new List<string>();
		private readonly object sync = new object();
		private string fileName;

		public bool LogToFile;
		public bool ConsoleLog = true;
		public string ConsolePrefix = string.Empty;
		public int CacheSize = 100;
		public string LogName = "VelvoVex";
		public bool LogNameDate = true;
		/// <summary>Nothing is written to the console, whatever ConsoleLog says.</summary>
		public bool Silent;

		public EventLogger(bool logToFile)
		{
			LogToFile = logToFile;
		}

		public EventLogger(bool logToFile, string logName) : this(logToFile)
		{
			LogName = logName;
		}

		public EventLogger(string file, string logName) : this(true, logName)
		{
			fileName = file;
		}

		public void LogEvent(string text)
		{
			string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text;
			lock (sync)
			{
				cache.Add(line);
				if (cache.Count > CacheSize)
					cache.RemoveRange(0, cache.Count - CacheSize);
				if (ConsoleLog && !Silent)
					Console.WriteLine(ConsolePrefix + line);
				if (LogToFile)
				{
					try
					{
						File.AppendAllText(LogFile(), line + Environment.NewLine);
					}
					catch (Exception)
					{
						// A log that cannot be written must not stop the program.
					}
				}
			}
		}

		public void LogEvent(string text, string detail)
		{
			LogEvent(text + " : " + detail);
		}

		public void LogError(string text)
		{
			LogEvent("ERROR: " + text);
		}

		public void LogError(string location, string text, Exception ex)
		{
			LogError(location + " : " + text + (ex == null ? string.Empty : Environment.NewLine + CommonFunctions.ExceptionToString(ex)));
		}

		public string GetCachedLog()
		{
			lock (sync)
			{
				StringBuilder sb = new StringBuilder();
				foreach (string line in cache)
					sb.AppendLine(line);
				return sb.ToString();
			}
		}

		private string LogFile()
		{
			if (fileName != null)
				return fileName;
			string name = LogNameDate ? LogName + "_" + DateTime.Now.ToString("yyyyMMdd") : LogName;
			return Path.Combine(Application.StartupPath, name + ".log");
		}
	}
}
