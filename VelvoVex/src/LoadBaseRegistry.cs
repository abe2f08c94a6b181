/*
 * Fills ClientSettings with connection and logging settings read from RegistrySettings, replacing
 * empty or unreadable values with defaults.
 */
using System;
using System.Data.SqlTypes;
using Npgsql;

namespace VelvoVex
{
	public class LoadBaseRegistry
	{
		private const int defaultDatabaseTimeOut = 30;
		private const bool defaultLogToFile = false;
		private const string defaultServer = "127.0.0.1";
		private const string defaultConfigPassword = "CONFIG_PASSWORD";

		#region "Load Registry Methods"

		public static void LoadAllBaseRegistryInfo()
		{
			ClientSettings.Log.LogToFile = GetLogToFile();
			ClientSettings.Database = GetDatabase();
			ClientSettings.DatabaseTimeout = GetDatabaseTimeOut();
			ClientSettings.Server = GetServer();
		}

		public static string GetServer()
		{	
			string registryValue = RegistrySettings.Server;
			if ( registryValue == String.Empty )
				return defaultServer;
            else
    			return registryValue;
		}

		public static string GetDatabase()
		{	
			string registryValue = RegistrySettings.Database;
			// An empty registry value returns the value ClientSettings already holds, so the
			// database name stays as it was.
			if ( registryValue == String.Empty )
				return ClientSettings.Database;
			else
				return registryValue;
		}

		public static int  GetDatabaseTimeOut()
		{
			string registryValue = RegistrySettings.DatabaseTimeOut;
			// Non-numeric text such as "abc" throws inside the try block and falls back to 30.
			try
			{
				if ( registryValue == String.Empty )
					return defaultDatabaseTimeOut;
				else
					return Convert.ToInt32(registryValue);
			}
			catch
			{
			}

			return defaultDatabaseTimeOut;
		}

		public static bool GetLogToFile()
		{
			// Any exception raised while reading the registry value gives false.
			try
			{		
				return RegistrySettings.LogToFile;
			}
			catch
			{
				return defaultLogToFile;
			}
		}

		#endregion

	}
}
