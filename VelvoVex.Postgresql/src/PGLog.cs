using System;
using System.IO;

namespace VelvoVex.Postgresql
{
	/// <summary>
	/// Static setup log. Each event goes to the console and to the in-memory Log text. Once a file
	/// has been started, it is also appended to that file. LogUpdated fires after every change.
	/// </summary>
	public class PGLog
	{
		#region Private Members
		private static string logFileName="";
		private static bool logToFile=false;
		private static StreamWriter swLogFile;
		private static string slog = string.Empty;
		#endregion

		#region Public Events
		public static event EventHandler LogUpdated;
		#endregion

		#region Public Static Methods
		
		/// <summary>
		/// Start a new log file
		/// <param name="logType">eg setup</param>
		/// <param name="logDir">file directory</param>
		/// </summary>
		public static void StartNewLogFile(string logType, string logDir)
		{
			StartNewLogFile(logType, logDir, null);
		}

		/// <summary>
		/// Start a new log file
		/// <param name="logType">eg setup</param>
		/// <param name="logDir">file directory</param>
		/// </summary>
		public static void StartNewLogFile(string logType, string logDir, Version pgVersion)
		{
			try
			{
				//close any previous log file that was open
				if(logToFile)
				{
					CloseLog();
				}
				slog = string.Empty;
				logToFile = false;
				// For example, logType "setup" with version 9.3 gives
				// "pg-setup-<yyyyMMddHHmmss>-9-3.log".
				string filename = "pg-" + logType +"-" + DateTime.Now.ToString("yyyyMMddHHmmss");
				if(pgVersion != null) filename += "-" + pgVersion.Major + "-" + pgVersion.Minor;
				filename += ".log";
				filename = Path.Combine(logDir, filename);
				if (filename != string.Empty)
				{
					// Opened in append mode, so a file with the same name, started within the same
					// second, gets extended rather than overwritten.
					swLogFile = new StreamWriter(filename, true);
					logToFile = true;
					logFileName = filename;
				}
				// Written after the file is opened so that the start line appears in the file as
				// well.
				LogEvent("Log Started: " + DateTime.Now.ToString());
			}
			catch (Exception x)
			{
				// When opening fails, logging goes on to the console and memory only, and the
				// exception is recorded there.
				logToFile = false;
				LogException(x);
			}
		}

		/// <summary>
		/// close the log file
		/// </summary>
		public static void CloseLog()
		{
			if (logToFile) 
			{
				swLogFile.Close();
				logToFile = false;
			}
		}

		/// <summary>
		/// Make shortcut for empty LogEvent()
		/// </summary>
		public static void LogEvent()
		{
			LogEvent(string.Empty);
		}
		
		/// <summary>
		/// write a log message
		/// </summary>
		/// <param name="Event">the message to log</param>
		public static void LogEvent(string Event)
		{
			System.Console.WriteLine(Event);

			slog += Event;
			slog += Environment.NewLine;

			if (logToFile) 
			{
				swLogFile.WriteLine(Event);
				// Flushed after each line so the file keeps everything logged up to an abrupt
				// exit.
				swLogFile.Flush();
			}

			OnLogUpdated();
		}

		/// <summary>
		/// Log a full exception
		/// </summary>
		public static void LogException(Exception x)
		{
			PGLog.LogEvent();
			PGLog.LogEvent("EXCEPTION");
			PGLog.LogEvent("-------------------");
			PGLog.LogEvent(x.Message);
			PGLog.LogEvent(x.StackTrace);
			// The inner exception is logged only when its message differs from the outer one.
			if(x.InnerException!=null && x.Message != x.InnerException.Message)
			{
				PGLog.LogEvent();
				PGLog.LogEvent("INNER EXCEPTION");
				PGLog.LogEvent("-------------------");
				PGLog.LogEvent(x.InnerException.Message);
				PGLog.LogEvent(x.InnerException.StackTrace);
			}
		}

		public static void Clear()
		{
			// Empties only the in-memory text. The log file is left as it is.
			slog = string.Empty;
			OnLogUpdated();
		}
		
		protected static void OnLogUpdated()
		{
			if(LogUpdated != null)
			{
				LogUpdated(null, new EventArgs());
			}
		}

		public static string Log
		{
			get {return slog;}
		}

		#endregion

		#region Constructor
		public PGLog()
		{
		}
		#endregion
	}
}
