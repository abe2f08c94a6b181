using System;
using Microsoft.Win32;

namespace VelvoVex.Postgresql
{
	/// <summary>
	/// Static accessors for the values under HKLM\SOFTWARE\VelvoVex\PostgreSQL. Each call opens its
	/// own key and closes it. Getters return an empty string or false when the key is absent, and
	/// setters then write nothing.
	/// </summary>
	public class PgRegistry
	{
		/// <summary>
		/// Returns null when either the VelvoVex or the PostgreSQL key is missing. Only the
		/// PostgreSQL key is opened writable, which lets the setters write through it.
		/// </summary>
		private static RegistryKey PostgresqlKey
		{
			get
			{
				RegistryKey hkEvdafen = Registry.LocalMachine.OpenSubKey("SOFTWARE");
				hkEvdafen = hkEvdafen.OpenSubKey("VelvoVex");
				if (hkEvdafen != null)
					hkEvdafen = hkEvdafen.OpenSubKey("PostgreSQL", true);
				return hkEvdafen;
			}
		}

		public static string PgDirectory
		{
			get
			{
				string registryValue = string.Empty;
				RegistryKey hkPgDataDir = PostgresqlKey;

				if (hkPgDataDir != null)
				{
					registryValue = hkPgDataDir.GetValue("pg_directory", string.Empty).ToString();
					hkPgDataDir.Close();
				}
				return registryValue;
			}
			set
			{
				RegistryKey hkPgDataDir  = PostgresqlKey;
				if (hkPgDataDir != null)
				{
					hkPgDataDir.SetValue("pg_directory", value);
					hkPgDataDir.Close();
				}
			}
		}

		public static string PgVersion
		{
			get
			{
				string registryValue = string.Empty;
				RegistryKey hkPgDataDir = PostgresqlKey;
				

				if (hkPgDataDir != null)
				{
					registryValue = hkPgDataDir.GetValue("pg_version", string.Empty).ToString();
					hkPgDataDir.Close();
				}
				
				return registryValue;
			}
			set
			{
				RegistryKey hkPgDataDir = PostgresqlKey;
				
				if (hkPgDataDir != null)
				{
					hkPgDataDir.SetValue("pg_version", value);
					hkPgDataDir.Close();
				}
			}

		}

		public static string PgUser
		{
			get
			{
				string registryValue = string.Empty;
				RegistryKey hkPgDataDir = PostgresqlKey;
				if (hkPgDataDir != null)
				{
					registryValue = hkPgDataDir.GetValue("pg_user", string.Empty).ToString();
					hkPgDataDir.Close();
				}
				return registryValue;
			}
			set
			{
				RegistryKey hkPgDataDir = PostgresqlKey;
				if (hkPgDataDir != null)
				{
					hkPgDataDir.SetValue("pg_user", value);
					hkPgDataDir.Close();
				}
			}
		}

		public static bool PgOwnUser
		{
			get
			{
				string registryValue = string.Empty;
				RegistryKey hkPgDataDir = PostgresqlKey;
				if (hkPgDataDir != null) 
				{
					registryValue = hkPgDataDir.GetValue("own_pg_user", string.Empty).ToString();
					hkPgDataDir.Close();
				}
				// The setter stores a bool as the text "True" or "False", which Convert.ToBoolean
				// reads back. Any other non-empty text throws FormatException.
				if (registryValue != string.Empty) return Convert.ToBoolean(registryValue);
				return false;
			}
			set
			{
				RegistryKey hkPgDataDir = PostgresqlKey;
				if (hkPgDataDir != null)
				{
					hkPgDataDir.SetValue("own_pg_user", value);
					hkPgDataDir.Close();
				}
			}
		}

		public static void RemovePgRegistry()
		{
			RegistryKey hkEvdafen = Registry.LocalMachine.OpenSubKey("SOFTWARE");
			// Opened writable because DeleteSubKeyTree below changes this key.
			hkEvdafen = hkEvdafen.OpenSubKey("VelvoVex", true);
			
			if (hkEvdafen != null)
			{
				RegistryKey hkPostgreSQL = PostgresqlKey;
				if (hkPostgreSQL != null)
				{
					// This handle only serves to check that the key exists. It is closed before
					// the tree is deleted.
					hkPostgreSQL.Close();
					PGLog.LogEvent("Registry: Removing " + hkEvdafen.Name + "\\PostgreSQL");
					hkEvdafen.DeleteSubKeyTree("PostgreSQL");
				}
				hkEvdafen.Close();
			}
		}

       
	}
}
