using System;
using System.Resources;
using System.Windows.Forms;

using VelvoVex.Zenvavia.TachoUtilities;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Controls;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Data;



namespace TM.Tacho.Card
{
	/// <summary>
	/// Log
	/// </summary>
	public class CardReaderLog
	{
		private static VelvoVex.EventLogger cardReaderLog;

		static CardReaderLog()
		{
			try
			{
				// Memory only, with no console output by default. The last 1000 entries are kept
				// for the log form.
				cardReaderLog = new VelvoVex.EventLogger(false);
				cardReaderLog.ConsolePrefix = "CR:";
				cardReaderLog.CacheSize = 1000;
				cardReaderLog.ConsoleLog = false;
				cardReaderLog.LogName = "CardReader";
				cardReaderLog.LogNameDate = false;
				cardReaderLog.Silent = true;
				cardReaderLog.LogToFile = false;
			}
			catch (Exception e)
			{
				if (cardReaderLog != null)
				{
					cardReaderLog.LogEvent("Exception");
					cardReaderLog.LogEvent(e.Message);
					cardReaderLog.LogEvent(e.StackTrace);
				}
				// If setup fails, the field may stay null, and later calls through this class
				// would throw.
				VelvoVex.RTException.OnExceptionFired(e, "Unable to connect to socket");
			}
		}

		/// <summary>
		/// Turn the Console logging on/off
		/// </summary>
		public static bool ConsoleLog
		{
			get
			{
				return cardReaderLog.ConsoleLog;
			}
			set
			{
				cardReaderLog.ConsoleLog = value;
			}
		}

		/// <summary>
		/// Log a message.
		/// </summary>
		/// <param name="s">an information message</param>
		public static void Log(string s)
		{
			// Every level method writes the same way. No level is recorded.
			cardReaderLog.LogEvent(s);
		}

		/// <summary>
		/// Log empty message
		/// </summary>
		public static void Log()
		{
			cardReaderLog.LogEvent(string.Empty);
		}

		/// <summary>
		/// Get cache
		/// </summary>
		/// <returns></returns>
		public static string GetCachedLog()
		{
			return cardReaderLog.GetCachedLog();
		}

		/// <summary>
		/// Log a message for debug level.
		/// </summary>
		/// <param name="s"></param>
		public static void Debug(string s)
		{
			cardReaderLog.LogEvent(s);
		}

		/// <summary>
		/// Log a message for warning level.
		/// </summary>
		/// <param name="s"></param>
		public static void Warn(string s)
		{
			cardReaderLog.LogEvent(s);
		}


		/// <summary>
		/// Log a message for error level.
		/// </summary>
		/// <param name="s"></param>
		public static void Error(string s)
		{
			cardReaderLog.LogEvent(s);
		}
	}
}
