/*
 * Sends errors, warnings and info messages from the server to a web service that records client
 * exceptions. The static constructor subscribes handlers to exception events from tmSettings and
 * RTException, so those events are reported once the class is first touched; calling the empty
 * Initialise is enough to run it. All three public levels share lockException and end in the
 * private six-argument LogError, which HTML-encodes the text and makes the web call. Failures at
 * any stage are written to the console instead of being thrown.
 */
using System;
using TM.Settings;

namespace TM.Server
{
	public class tmMessage
	{
		/// <summary>
		/// The last logged timestamp text and message are read and written under lockException so
		/// that repeats of the same error are suppressed.
		/// </summary>
		private static string LastLogDate = string.Empty;
		private static string LastLogMessage = string.Empty;
		/// <summary>
		/// Counters are incremented on every call, before any filtering or server check, so they
		/// count attempts rather than messages actually sent.
		/// </summary>
		private static int intErrs = 0;
		private static int intWarns = 0;
		private static int intInfos = 0;
		private static object lockException = new object();

		static tmMessage()
		{
			LastLogDate = string.Empty;
			LastLogMessage = string.Empty;

			Settings.tmSettings.ExceptionFired += new Settings.ExceptionEventHandler(tmMessage_ExceptionFired);
			VelvoVex.RTException.ExceptionFired += new VelvoVex.RTException.RTExceptionEventHandler(RTException_ExceptionFired);
			VelvoVex.RTException.WarningFired += new VelvoVex.RTException.RTExceptionEventHandler(RTException_WarningFired);
		}

		private static void RTException_ExceptionFired(EventArgs e, Exception x, string location)
		{
			LogError(x, location);
		}

		private static void RTException_WarningFired(EventArgs e, Exception x, string location)
		{
			LogWarning(x.Message, x.StackTrace, x.GetType().Name, location);
		}

		private static void tmMessage_ExceptionFired(EventArgs e, Exception x, string location)
		{ LogError(x, location); }

		public static void Initialise()
		{ }

		public static int ErrorCount { get { return intErrs; } }

		/// <summary>
		/// Uses tmCompany.CompanyCode as the company code. LogWarning and LogInfo have the same
		/// shorthand overload.
		/// </summary>
		public static void LogError(Exception x, string location)
		{ LogError(x, location, tmCompany.CompanyCode); }

		public static void LogError(Exception x, string location, string compCode)
		{
			intErrs++;
			try
			{
				lock (lockException)
				{
					// The timestamp text acts as the repeat key. Two errors with the same message
					// whose DateTime.Now.ToString() text matches are sent only once. An empty
					// message is dropped when another error was already logged under the same
					// timestamp text.
					string logDate = DateTime.Now.ToString();
					if (x == null)
						return;
					else if (x is System.Threading.ThreadAbortException)
						return;
					else if (logDate == LastLogDate && x.Message == LastLogMessage)
						return;
					else if (logDate == LastLogDate && x.Message == string.Empty)
						return;
					else
					{
						string detailedTrace = string.Empty;
						// For rrSQLException, the SQL text is placed ahead of the stack trace.
						if (x is VelvoVex.SQL.rrSQLException)
						{
							VelvoVex.SQL.rrSQLException sqlException = (VelvoVex.SQL.rrSQLException)x;
							detailedTrace += "SQL:";
							detailedTrace += Environment.NewLine;
							detailedTrace += sqlException.SQL;
							detailedTrace += Environment.NewLine;
						}
						detailedTrace += x.StackTrace;
						// Walks the inner-exception chain. An inner exception's message and stack
						// trace are appended only when it has its own inner exception and its
						// message differs from the outer one, so the innermost exception is never
						// appended.
						Exception temp = x.InnerException;
						while (temp != null)
						{
							if (temp.InnerException != null)
							{
								if (x.Message != temp.Message)
								{
									detailedTrace += Environment.NewLine;
									detailedTrace += Environment.NewLine;
									detailedTrace += "---------------------" + Environment.NewLine;
									detailedTrace += temp.Message + Environment.NewLine;
									detailedTrace += temp.StackTrace;
								}
							}
							temp = temp.InnerException;
						}

						string strError = x.Message;
						// Messages over 10000 characters are cut to 10000 plus a truncated marker.
						// The repeat key stored below keeps the full message.
						if (strError.Length > 10000)
						{
							strError = strError.Substring(0, 10000);
							strError += "... (truncated)";
						}

						LogError(strError, detailedTrace, x.GetType().Name, location, compCode, WebService4.EExceptLevel.error);

						LastLogDate = logDate;
						LastLogMessage = x.Message;
					}
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(VelvoVex.CommonFunctions.ExceptionToString(e));
			}
		}

		public static void LogWarning(string message, string detailedTrace, string type, string location)
		{ LogWarning(message, detailedTrace, type, location, tmCompany.CompanyCode); }

		public static void LogWarning(string message, string detailedTrace, string type, string location, string compCode)
		{
			intWarns++;
			try
			{
				lock (lockException)
				{
					// Warnings and info are dropped while WebServerInfo.CheckServerIsUp reports
					// false; errors skip this check.
					if (!WebServerInfo.CheckServerIsUp())
						return;

					LogError(message, detailedTrace, type, location, compCode, WebService4.EExceptLevel.warning);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(VelvoVex.CommonFunctions.ExceptionToString(e));
			}
		}

		public static void LogInfo(string message, string detailedTrace, string type, string location)
		{ LogInfo(message, detailedTrace, type, location, tmCompany.CompanyCode); }

		public static void LogInfo(string message, string detailedTrace, string type, string location, string compCode)
		{
			intInfos++;
			try
			{
				lock (lockException)
				{
					if (!WebServerInfo.CheckServerIsUp())
						return;

					LogError(message, detailedTrace, type, location, compCode, WebService4.EExceptLevel.info);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(VelvoVex.CommonFunctions.ExceptionToString(e));
			}
		}

		/// <summary>
		/// When called from the public methods, this runs inside lockException. A slow web call
		/// therefore blocks every other logging thread until it returns or reaches the Timeout of
		/// 5000.
		/// </summary>
		private static void LogError(string message, string detailedTrace, string type, string location, string compCode, WebService4.EExceptLevel excLevel)
		{
			try
			{
				WebService4.TGAccess_S oTGWSService = new WebService4.TGAccess_S();
				oTGWSService.Timeout = 5000;

				int iTZIndex = tmSettings.ClientID;

				// The message and trace are HTML-encoded before sending, and the third argument is
				// always 0.
				oTGWSService.AddClientExceptions(
					"TM Server",
					compCode,
					0,
					System.Web.HttpUtility.HtmlEncode(message),
					System.Web.HttpUtility.HtmlEncode(detailedTrace),
					VelvoVex.ClientSettings.AppVersion.ToString(),
					VelvoVex.ClientSettings.ClientIpAddress,
					type,
					location,
					iTZIndex,
					excLevel);
			}
			catch (Exception e)
			{
				Console.WriteLine(VelvoVex.CommonFunctions.ExceptionToString(e));
			}
		}
	}
}
