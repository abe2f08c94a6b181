/*
 * Copies global settings from the flags table into ClientSettings, along with the DBMS details of
 * the linked connection, and builds the current user's profile list. LoadAllBaseFlagsInfo runs its
 * getters in an order that matters: GetUserSchema falls back to ClientSettings.DefaultSchema, so
 * the default schema is stored first. ClientSettings.UserName must already hold the user, because
 * the user schema and the profiles are looked up by it.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlTypes;
using VelvoVex.SQL;

namespace VelvoVex
{
	public class LoadBaseFlags
	{
		Linkage L = null;
		Flags Flag = null;

		public const string FlagDatabaseVersion = "db_structure_version";
		public const string FlagLanguage = "language";
		public const string FlagSchema = "schema";
		public const string FlagCompanyName = "comp_name";
		public const string FlagApplicationUrl = "app_url";

		public LoadBaseFlags(Linkage link)
		{
			L = link;
			Flag = new Flags( L );

			ClientSettings.DBMS = L.SqlCon.DBMS;
			ClientSettings.DBMS_version = L.SqlCon.DBMS_Version;
		}

		#region "Load Flags Base Methods"

		public void LoadAllBaseFlagsInfo()
		{
			ClientSettings.DefaultLanguage = GetDefaultLanguage();
			ClientSettings.DefaultSchema = GetDefaultSchema();
			ClientSettings.UserSchema = GetUserSchema();
			ClientSettings.DatabaseVersion = GetDataBaseVersion();
			ClientSettings.CompName = GetCompanyName();
			ClientSettings.AppURL = GetAppURL();

			LoadUserProfiles();
		}

		public string GetDefaultLanguage()
		{
			return Flag.GetFlag(LoadBaseFlags.FlagLanguage);
		}

		public string GetDefaultSchema()
		{
			return Flag.GetFlag(LoadBaseFlags.FlagSchema);
		}

		public string GetUserSchema()
		{
			// A schema flag for this user overrides the global one. An empty result means the user
			// has none.
			string schema = Flag.GetFlag(ClientSettings.UserName, LoadBaseFlags.FlagSchema);
			if (schema != String.Empty)
				return schema;

			return ClientSettings.DefaultSchema;
		}

		public string GetCompanyName()
		{
			return Flag.GetFlag(LoadBaseFlags.FlagCompanyName);
		}

		public Version GetDataBaseVersion()
		{
			return CommonFunctions.GetVersion( Flag.GetFlag(LoadBaseFlags.FlagDatabaseVersion) );
		}

		public void LoadUserProfiles()
		{
			rrDbDataReader Rec;
			string strSQL;
			string currentProfile = String.Empty;
			bool searchAgain = true;

			strSQL = "SELECT profile FROM users WHERE (username = '" + SqlFunc.Escape(ClientSettings.UserName) + "')";

			Rec = L.SqlCon.Query(strSQL);

			ClientSettings.UserProfiles = new ArrayList();

			// With no matching user row, currentProfile stays empty and the list starts with no
			// entry.
			if (Rec.Read())
			{
				currentProfile = Rec.GetString(0);
				ClientSettings.UserProfiles.Add(currentProfile);
			}
			Rec.Close();

			while (searchAgain)
			{
				strSQL = "SELECT base FROM profiles WHERE profile = '" + SqlFunc.Escape(currentProfile) + "'";

				Rec = L.SqlCon.Query(strSQL);

				if (Rec.Read())
				{
					if (!Rec.IsDBNull(0))
						currentProfile = Rec.GetString(0);

					// The profile's base is appended after the user's own profile, so the list
					// reads from the user's profile toward its base.
					ClientSettings.UserProfiles.Add(currentProfile);
				}
				Rec.Close();

				searchAgain = false;
			}
		}

		public string GetAppURL()
		{
			return Flag.GetFlag(LoadBaseFlags.FlagApplicationUrl);
		}
		#endregion

	}
}
