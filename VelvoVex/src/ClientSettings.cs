using System;
using System.Collections;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace VelvoVex
{
	/// <summary>
	/// The settings of the running client, set by the start (StartUp), the registry (LoadBaseRegistry)
	/// and the flags table (LoadBaseFlags), and read by every part.
	/// </summary>
	public class ClientSettings
	{
		public static EventLogger Log = new EventLogger(false);
		public static Icon AppIcon;
		public static Form MainForm;

		public static string AppName = string.Empty;
		public static Version AppVersion = new Version(0, 0);
		public static string AppRelease = string.Empty;
		public static string AppURL = string.Empty;
		public static string RegKeyProductName = string.Empty;

		public static string Server = string.Empty;
		public static string Database = string.Empty;
		public static int DatabaseTimeout = 30;
		public static Version DatabaseVersion;
		public static string DBMS = string.Empty;
		public static string DBMS_version = string.Empty;
		public static string sDBAUser = string.Empty;
		public static string sDBAPass = string.Empty;
		public static bool LogSQL;

		public static string UserName = string.Empty;
		public static string Password = string.Empty;
		public static string UserSchema = string.Empty;
		public static string DefaultSchema = string.Empty;
		public static string UserLanguage = string.Empty;
		public static string DefaultLanguage = string.Empty;
		public static ArrayList UserProfiles = new ArrayList();
		public static string CompName = string.Empty;

		public static string ClientName = Environment.MachineName;
		public static string ClientIpAddress = GetClientIpAddress();

		public static bool AttemptLogin;
		public static bool FormsHaveNotes = true;
		public static bool DevelopmentMode;

		// Reconnection after a lost database connection (SqlConnection.AttemptReconnect), in milliseconds.
		public static int ReconnectWait = 1000;
		public static int ReconnectMaxWait = 10000;
		public static int ReconnectAttempts = 5;
		public static bool ReconnectStaggered = true;
		public static bool ReconnectDaemonMode;

		/// <summary>
		/// A development copy of the database (its name ends in "_dev") puts the client in development mode.
		/// </summary>
		public static void CheckDevMode(string database)
		{
			DevelopmentMode = database != null && database.ToLower().EndsWith("_dev");
		}

		private static string GetClientIpAddress()
		{
			try
			{
				foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
				{
					if (address.AddressFamily == AddressFamily.InterNetwork)
						return address.ToString();
				}
			}
			catch (Exception)
			{
			}
			return "127.0.0.1";
		}
	}
}
