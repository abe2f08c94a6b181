/*
 * Reads and writes named settings under HKEY_LOCAL_MACHINE\SOFTWARE\VelvoVex, in the subkey named
 * by ClientSettings.RegKeyProductName and then Settings. GetValue and SetValue do the registry
 * work, catch any failure there, log it and return an empty string or false instead. Each typed
 * property maps to one value name held in the private fields.
 */
using Microsoft.Win32;

namespace VelvoVex
{
	/// <summary>
	/// Summary description for RegistrySettings.
	/// </summary>
	public class RegistrySettings
	{
		private static string rkSoftware = "SOFTWARE";
		private static string rkCompany = "VelvoVex";
		private static string rkSettings = "Settings";

		/// <summary>
		/// Registry value names; renaming one leaves values already stored under the old name
		/// unread.
		/// </summary>
		private static string nServer = "Server";
		private static string nConfigPassword = "EditConfig";
		private static string nLogToFile = "LogToFile";
		private static string nDatabase = "Database";
		private static string nDatabaseTimeOut = "Database Time Out";

		/// <summary>The start of the select that reads the last sync time (SyncLeave, SyncLogin).</summary>
		public const string GetLastSync = "SELECT ";

		public static string GetValue(string Name)
		{
			string sValue = string.Empty;
			try
			{
				RegistryKey rkLocalMachine = Microsoft.Win32.Registry.LocalMachine;
				// OpenSubKey returns null for a missing key, so a missing level leads to an
				// exception on the next call, which the catch turns into an empty result.
				RegistryKey rkSoftware = rkLocalMachine.OpenSubKey(RegistrySettings.rkSoftware);
				RegistryKey rkCompany = rkSoftware.OpenSubKey(RegistrySettings.rkCompany);
				RegistryKey rkProduct = rkCompany.OpenSubKey(ClientSettings.RegKeyProductName);
				RegistryKey rkSettings = rkProduct.OpenSubKey(RegistrySettings.rkSettings);

				// A missing value gives null here, and ToString on it throws into the same catch.
				sValue = rkSettings.GetValue(Name).ToString();
				rkSettings.Close();

				return sValue;
			}
			catch
			{
				ClientSettings.Log.LogEvent("Failed to read Registry setting: " + Name);
				return sValue;
			}
		}

		public static bool GetBoolean(string Name)
		{
			string sValue = GetValue(Name);
			// Case-insensitive, so "True", "true" and "TRUE" all read as true; any other text,
			// including the empty result of a failed read, is false.
			if ("TRUE" == sValue.ToUpper())
			{
				return true;
			}
			return false;
		}

		public static bool SetValue(string Name, object NewValue)
		{
			try
			{
				RegistryKey rkLocalMachine = Microsoft.Win32.Registry.LocalMachine;
				// Created where the Windows install has not made them (a new Mono registry).
				RegistryKey rkSoftware = rkLocalMachine.CreateSubKey(RegistrySettings.rkSoftware);
				RegistryKey rkCompany = rkSoftware.CreateSubKey(RegistrySettings.rkCompany);
				RegistryKey rkProduct = rkCompany.CreateSubKey(ClientSettings.RegKeyProductName);
				RegistryKey rkSettings = rkProduct.CreateSubKey(RegistrySettings.rkSettings);
				rkSettings.SetValue(Name,NewValue);
				rkSettings.Close();
				return true;
			}
			catch
			{
				ClientSettings.Log.LogEvent("Failed to set Registry setting: " + Name + " to : " + NewValue.ToString());
				return false;
			}
		}

		public static string Server
		{
			get
			{
				return RegistrySettings.GetValue(RegistrySettings.nServer);
			}
			set
			{
				RegistrySettings.SetValue(RegistrySettings.nServer,value);
			}
		}

		public static string ConfigPassword
		{
			get
			{
				return RegistrySettings.GetValue(RegistrySettings.nConfigPassword);
			}
			set
			{
				RegistrySettings.SetValue(RegistrySettings.nConfigPassword,value);
			}
		}

		public static bool LogToFile
		{
			get
			{
				string bValue = RegistrySettings.GetValue(RegistrySettings.nLogToFile);
				if ("TRUE" == bValue.ToUpper())
				{
					return true;
				}
				return false;
			}
			set
			{
				// Stored as bool.ToString(), "True" or "False", which the getter reads back
				// through ToUpper.
				RegistrySettings.SetValue(RegistrySettings.nLogToFile,value.ToString());
			}
		}

		public static string Database
		{
			get
			{
				return RegistrySettings.GetValue(RegistrySettings.nDatabase);
			}
			set
			{
				RegistrySettings.SetValue(RegistrySettings.nDatabase,value);
			}
		}

		/// <summary>
		/// Returned as the raw text; no number is parsed here.
		/// </summary>
		public static string DatabaseTimeOut
		{
			get
			{
				return RegistrySettings.GetValue(RegistrySettings.nDatabaseTimeOut);
			}
			set
			{
				RegistrySettings.SetValue(RegistrySettings.nDatabaseTimeOut,value);
			}
		}
	}
}
