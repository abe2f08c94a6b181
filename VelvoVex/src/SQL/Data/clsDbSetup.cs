/*
 * Loads table, column, field-group and layout metadata from the sys_* tables through one
 * connection, and the access mode for each field. Results are stored in the shared rrCache
 * dictionaries, which every lookup checks before querying. When the connection reports PostgreSQL,
 * server-side functions are tried first, and the generic queries run only if those return nothing.
 * Text settings are then searched from the most specific (user language and user schema) to the
 * most general (default language and default schema). The overloads without a table argument need
 * the table name set first, through the constructor or SetTableName.
 */
using System;
using System.Data;

namespace VelvoVex.SQL.Data
{
	public class clsDbSetup
	{
		/// <summary>
		/// Compared with sqlCon.DBMS to decide whether the PostgreSQL function path is tried before
		/// the generic sys_* queries.
		/// </summary>
		private const string PostgreSQL = "PostgreSQL";

		/// <summary>
		/// Supplied by the caller. Every query in this class runs through it, and each reader is
		/// closed before the next query starts.
		/// </summary>
		private SqlConnection sqlCon;

		public string TableName
		{
			get
			{
				return dbTableName;
			}
		}

		#region DbSetupVariables
		/// <summary>
		/// Empty means unset. The overloads that take no table argument throw while it stays empty.
		/// </summary>
		string dbTableName = string.Empty;

		string UserTableUAL = string.Empty;
		string UserDbUAL = string.Empty;
		string DefaultTableUAL = string.Empty;
		string DefaultDbUAL = string.Empty;
		#endregion

		public clsDbSetup(SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
		}

		public clsDbSetup(SqlConnection sqlCon, string tableName)
		{
			this.sqlCon = sqlCon;
			this.dbTableName = tableName;
		}

		public void SetTableName(string tablename)
		{
			dbTableName = tablename;
		}

		/// <summary>
		/// Uses the table name stored on this instance. It throws instead of querying when none has
		/// been set.
		/// </summary>
		public RRTableDetails GetRRTableSetup()
		{
			if (TableName != string.Empty)
			{
				return GetRRTableSetup(TableName);
			}
			else
			{
				throw new System.Exception("DbSetup Error: Table Name not set.");
			}
		}

		/// <summary>
		/// Order of lookup: cache, then the PostgreSQL function, then sys_table for the physical
		/// name, then the layout, then sys_table_setup with three language/schema combinations. The
		/// first setup row found is cached and returned. The log entry is written on every call,
		/// including cache hits.
		/// </summary>
		public RRTableDetails GetRRTableSetup(string dbTableName)
		{
			ClientSettings.Log.LogEvent("Get VelvoVex Table Setup", dbTableName);

			RRTableDetails rrDet = new RRTableDetails();
			rrDbDataReader DbReader;
			string sql;

			// A cache hit returns at once, so none of the queries below run again for this table
			// name.
			if (rrCache.TableSetup.ContainsKey(dbTableName))
			{
				rrDet = (RRTableDetails)rrCache.TableSetup[dbTableName];

				return rrDet;
			}

			// pgGetRRTableSetup returns null when the table is unknown to sys_get_table_info. In
			// that case control falls through to the generic queries.
			if (sqlCon.DBMS == PostgreSQL)
			{
				RRTableDetails xtable = pgGetRRTableSetup(dbTableName);

				if (xtable != null)
				{
					// Entries are added only after a ContainsKey miss, which keeps a table name
					// from being added twice in a single call sequence.
					AddToTableSetupCache(xtable, dbTableName);

					return xtable;
				}
			}

			sql = "SELECT dbname, allow_delete FROM sys_table WHERE tablename = '" + SqlFunc.Escape(dbTableName) + "'";

			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				rrDet.DbName = DbReader.GetString(0);
				rrDet.AllowDelete = DbReader.GetBoolean(1);
			}

			DbReader.Close();

			// Covers both a missing sys_table row and a row with an empty dbname. The layout and
			// setup queries are never reached in that case.
			if (rrDet.DbName == null || rrDet.DbName == string.Empty)
			{
				throw new System.Exception("Table Details for :" + dbTableName + " could not be found!");
			}

			// The layout is loaded before the setup text, so it is part of the object that gets
			// cached.
			rrDet.Layout = GetTableLayout(dbTableName);

			// Set Local DD to DD information, and exit if DDS is found.
			sql = "SELECT * FROM sys_table_setup WHERE sys_table_setup.tablename = '" + SqlFunc.Escape(dbTableName) + "' AND sys_table_setup.language = '" + SqlFunc.Escape(ClientSettings.UserLanguage) + "' AND sys_table_setup.schema = '" + SqlFunc.Escape(ClientSettings.UserSchema) + "'";
			DbReader = sqlCon.Query(sql);

			// Set to the requested name before any setup row is found, so every return path
			// carries it.
			rrDet.Name = dbTableName;

			if (DbReader.Read())
			{
				// The first setup row wins. The user-language and user-schema row therefore
				// overrides both default combinations.
				rrDet = SetTableSetup(DbReader, rrDet);
				AddToTableSetupCache(rrDet, dbTableName);
				DbReader.Close();

				return rrDet;
			}

			DbReader.Close();

			// Not found in themed design database
			// Get version from Language Design Database.
			sql = "SELECT * FROM sys_table_setup WHERE sys_table_setup.tablename = '" + SqlFunc.Escape(dbTableName) + "' AND sys_table_setup.language = '" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "' AND sys_table_setup.schema = '" + SqlFunc.Escape(ClientSettings.UserSchema) + "'";
			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				rrDet = SetTableSetup(DbReader, rrDet);
				AddToTableSetupCache(rrDet, dbTableName);
				DbReader.Close();

				return rrDet;
			}

			DbReader.Close();

			// Not found in themed Language Design Database
			// Get version from Base Design Database.
			sql = "SELECT * FROM sys_table_setup WHERE sys_table_setup.tablename = '" + SqlFunc.Escape(dbTableName) + "' AND sys_table_setup.language = '" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "' AND sys_table_setup.schema = '" + SqlFunc.Escape(ClientSettings.DefaultSchema) + "'";
			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				rrDet = SetTableSetup(DbReader, rrDet);
				AddToTableSetupCache(rrDet, dbTableName);
				DbReader.Close();

				return rrDet;
			}

			DbReader.Close();

			throw new System.Exception("Table Setup Details for :" + dbTableName + " could not be found!");
		}

		/// <summary>
		/// Reads columns 3 to 7 by position, so the column order of sys_table_setup must match
		/// these indexes.
		/// </summary>
		private RRTableDetails SetTableSetup(rrDbDataReader DbReader, RRTableDetails rrTabDet)
		{
			rrTabDet.FriendlyName = DbReader.GetString(3);
			rrTabDet.Label = DbReader.GetString(4);
			rrTabDet.LocksOn = DbReader.GetBoolean(5);
			rrTabDet.Description = DbReader.GetString(6);
			rrTabDet.DefaultOrder = DbReader.GetString(7);

			return rrTabDet;
		}

		/// <summary>
		/// The key is the bare table name. Field and group caches use "table.name" keys in
		/// dictionaries of their own.
		/// </summary>
		private void AddToTableSetupCache(RRTableDetails rrTabDet, string dbTableName)
		{
			string CacheReference;

			CacheReference = dbTableName;

			rrCache.TableSetup.Add(CacheReference, rrTabDet);
		}

		/// <summary>
		/// Delegates with the stored table name, and throws when none is set.
		/// </summary>
		public RRColumnDetails GetRRColumnSetup(string dbFieldName)
		{
			if (TableName != string.Empty)
			{
				return GetRRColumnSetup(dbFieldName, TableName);
			}
			else
			{
				throw new System.Exception("DbSetup Error: Table Name not set.");
			}
		}

		/// <summary>
		/// Order of lookup: cache, the PostgreSQL function, sys_field, access level, lookup
		/// details, then sys_field_setup. The fallbacks are skipped when the settings match.
		/// Example: with user language fr, default en and one schema, it tries fr/user, then
		/// en/user, skips default/default and throws.
		/// </summary>
		public RRColumnDetails GetRRColumnSetup(string dbFieldName, string dbTableName)
		{
			ClientSettings.Log.LogEvent("Get VelvoVex Column Setup", dbTableName + " " + dbFieldName);

			bool FieldFound = false;
			RRColumnDetails rrDet = new RRColumnDetails();
			string sql;
			rrDbDataReader DbReader;

			string CacheReference;

			// Same "table.field" format that AddToFieldSetupCache and pgGetRRFieldSetup use, so
			// entries from either path are found here.
			CacheReference = dbTableName + "." + dbFieldName;

			if (rrCache.FieldSetup.ContainsKey(CacheReference))
			{
				rrDet = (RRColumnDetails)rrCache.FieldSetup[CacheReference];
				return rrDet;
			}

			if (sqlCon.DBMS == PostgreSQL)
			{
				// The result may come from the cache or be built from the first row of
				// sys_get_field_info. Either way it is already cached, so it is returned without
				// caching it again.
				rrDet = pgGetRRFieldSetup(dbTableName, dbFieldName);

				if (rrDet.DbName != string.Empty)
				{
					return rrDet;
				}
			}

			// Set database information, and exit if no database information is found
			sql = "SELECT type, allow_null, allow_nothing, auto_increment, decimal_places, db_data_type, app_data_type, data_length, isunique, lookup, derived, default_control FROM sys_field WHERE (fieldname = '" + SqlFunc.Escape(dbFieldName) + "') AND (tablename = '" + SqlFunc.Escape(dbTableName) + "')";
			DbReader = sqlCon.Query(sql);
			// Set before the read, so the object carries the requested field name whatever the row
			// contains.
			rrDet.DbName = dbFieldName;

			if (DbReader.Read())
			{
				rrDet.RRColumnType = EnumConvertor.GetRRColumnTypeFromString(DbReader.GetString(0));

				rrDet.AllowNull = DbReader.GetBoolean(1);
				rrDet.AllowNothing = DbReader.GetBoolean(2);
				rrDet.AutoIncrement = DbReader.GetBoolean(3);
				rrDet.DecimalPlaces = DbReader.GetInt16(4);
				rrDet.DbDataType = DbReader.GetString(5);

				// Type.GetType returns null when the stored type name cannot be resolved, and
				// AppDataType is then null.
				rrDet.AppDataType = Type.GetType(DbReader.GetString(6));
				rrDet.DataLength = DbReader.GetInt16(7);
				rrDet.IsUnique = DbReader.GetBoolean(8);

				// DBNull.ToString gives an empty string, so a null lookup column becomes empty and
				// the lookup load below is skipped.
				rrDet.Lookup = DbReader.GetValue(9).ToString();
				rrDet.Derived = DbReader.GetBoolean(10);
				rrDet.DefaultControl = DbReader.GetValue(11).ToString();

				// Closed here, before GetUserAccessLevel runs its own query on the same
				// connection.
				DbReader.Close();

				// Uses the separate access cache and query. The mode is not part of sys_field.
				rrDet.UserAccessLevel = GetUserAccessLevel(dbFieldName, dbTableName);

				FieldFound = true;
			}

			DbReader.Close();

			if (!FieldFound)
			{
				throw new System.Exception("Field Details for :" + dbTableName + "." + dbFieldName + " could not be found!");
			}

			// If lookup has been set then get lookup data.
			if (rrDet.Lookup != null && rrDet.Lookup != string.Empty)
			{
				rrDet.LookupDetails = GetLookupDetails(dbFieldName, dbTableName);
			}

			// Set Local User DD information
			sql = "SELECT * FROM sys_field_setup WHERE sys_field_setup.fieldname = '" + SqlFunc.Escape(dbFieldName) + "' AND sys_field_setup.tablename = '" + SqlFunc.Escape(dbTableName) + "' AND sys_field_setup.language = '" + SqlFunc.Escape(ClientSettings.UserLanguage) + "' AND sys_field_setup.schema = '" + SqlFunc.Escape(ClientSettings.UserSchema) + "'";
			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				// If found, exit returning full details.
				rrDet = SetFieldSetup(DbReader, rrDet);
				AddToFieldSetupCache(rrDet, dbFieldName, dbTableName);
				DbReader.Close();

				return rrDet;
			}

			DbReader.Close();

			// Skipped when the user language is the default, because that query would match the
			// same rows as the one above.
			if (ClientSettings.UserLanguage != ClientSettings.DefaultLanguage)
			{
				// Get DD from Language DD Database
				sql = "SELECT * FROM sys_field_setup WHERE sys_field_setup.fieldname = '" + SqlFunc.Escape(dbFieldName) + "' AND sys_field_setup.tablename = '" + SqlFunc.Escape(dbTableName) + "' AND sys_field_setup.language = '" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "' AND sys_field_setup.schema = '" + SqlFunc.Escape(ClientSettings.UserSchema) + "'";
				DbReader = sqlCon.Query(sql);

				if (DbReader.Read())
				{
					// If found, exit returning full details.
					rrDet = SetFieldSetup(DbReader, rrDet);
					AddToFieldSetupCache(rrDet, dbFieldName, dbTableName);
					DbReader.Close();

					return rrDet;
				}

				DbReader.Close();
			}

			// Skipped when the schemas match. With the languages also equal, all three queries
			// would be the same.
			if (ClientSettings.UserSchema != ClientSettings.DefaultSchema)
			{
				// Get DD from Design Database
				sql = "SELECT * FROM sys_field_setup WHERE sys_field_setup.fieldname = '" + SqlFunc.Escape(dbFieldName) + "' AND sys_field_setup.tablename = '" + SqlFunc.Escape(dbTableName) + "' AND sys_field_setup.language = '" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "' AND sys_field_setup.schema = '" + SqlFunc.Escape(ClientSettings.DefaultSchema) + "'";
				DbReader = sqlCon.Query(sql);

				if (DbReader.Read())
				{
					// If found, exit returning full details.
					rrDet = SetFieldSetup(DbReader, rrDet);
					AddToFieldSetupCache(rrDet, dbFieldName, dbTableName);
					DbReader.Close();

					return rrDet;
				}

				DbReader.Close();
			}

			rrDet.DetailsLoadedOk = false;

			throw new System.Exception("Field Setup Details for :" + dbTableName + "." + dbFieldName + " could not be found!");
		}

		/// <summary>
		/// Reads columns 4 to 11 of sys_field_setup by position. It sets DetailsLoadedOk to true,
		/// the only place in this class that does so.
		/// </summary>
		private RRColumnDetails SetFieldSetup(rrDbDataReader DbReader, RRColumnDetails rrColDet)
		{
			rrColDet.FriendlyName = DbReader.GetString(4);
			rrColDet.Label = DbReader.GetString(5);
			rrColDet.Tooltip = DbReader.GetValue(6).ToString();
			rrColDet.HelpReference = DbReader.GetValue(7).ToString();

			// A null default stays DBNull.Value instead of an empty string. The PostgreSQL path
			// stores row[23].ToString() instead.
			if (DbReader.IsDBNull(8))
			{
				rrColDet.DefaultValue = DBNull.Value;
			}
			else
			{
				rrColDet.DefaultValue = DbReader.GetValue(8);
			}

			rrColDet.Description = DbReader.GetValue(9).ToString();
			rrColDet.ColumnWidth = DbReader.GetInt16(10);

			// A null input mask becomes an empty string, so callers can test for empty without a
			// null check.
			if (DbReader.IsDBNull(11))
			{
				rrColDet.InputMask = string.Empty;
			}
			else
			{
				rrColDet.InputMask = DbReader.GetValue(11).ToString();
			}

			rrColDet.DetailsLoadedOk = true;
			return rrColDet;
		}

		/// <summary>
		/// Builds the same "table.field" key that the readers check. A different format here would
		/// make every lookup miss.
		/// </summary>
		private void AddToFieldSetupCache(RRColumnDetails rrColDet, string dbFieldName, string dbTableName)
		{
			string CacheReference;

			CacheReference = dbTableName + "." + dbFieldName;

			rrCache.FieldSetup.Add(CacheReference, rrColDet);
		}

		#region Lookup Functions
		/// <summary>
		/// Returns an empty rrLookup when sys_field_lookup has no row for the field. The conditions
		/// query runs only after a row is found.
		/// </summary>
		private rrLookup GetLookupDetails(string fieldname, string dbTableName)
		{
			string sql;
			rrDbDataReader DbReader;
			rrLookup rrLooku = new rrLookup();

			sql = "SELECT * FROM sys_field_lookup WHERE fieldname = '" + SqlFunc.Escape(fieldname) + "' AND tablename = '" + SqlFunc.Escape(dbTableName) + "'";

			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				rrLooku.LookupName = DbReader.GetString(2);
				rrLooku.ValueCode = DbReader.GetString(3);
				rrLooku.DisplayCode = DbReader.GetString(4);
				rrLooku.DisplayText = DbReader.GetString(5);
				rrLooku.OrderAsc = DbReader.GetBoolean(6);
				rrLooku.OrderByCode = DbReader.GetBoolean(7);

				// These four columns go through ToString, so database nulls become empty strings
				// rather than failing like GetString.
				rrLooku.H_Left = DbReader.GetValue(8).ToString();
				rrLooku.H_Right = DbReader.GetValue(9).ToString();
				rrLooku.H_PrimaryKey = DbReader.GetValue(10).ToString();
				rrLooku.H_Parent = DbReader.GetValue(11).ToString();

				DbReader.Close();
			}
			else
			{
				DbReader.Close();

				return rrLooku;
			}

			// Now get conditions
			sql = "SELECT * FROM sys_field_lookup_conditions WHERE fieldname = '" + SqlFunc.Escape(fieldname) + "' AND tablename = '" + SqlFunc.Escape(dbTableName) + "'";

			DbReader = sqlCon.Query(sql);

			while (DbReader.Read())
			{
				// Conditions stays null when there are no condition rows. It is created on the
				// first row only.
				if (rrLooku.Conditions == null)
				{
					rrLooku.Conditions = new rrLookupConditionCollection();
				}

				// Columns 2 to 4 of each condition row are passed with an empty first argument.
				rrLooku.Conditions.Add(string.Empty, DbReader.GetString(2), DbReader.GetString(3), DbReader.GetString(4));
			}

			DbReader.Close();

			return rrLooku;
		}
		#endregion

		/// <summary>
		/// Returns the mode of the highest-ranked matching row in sys_user_access_control, caching
		/// hits under "table.field". A miss falls back to a cached "*.*" entry, which no code in
		/// this class adds, and then to an empty string. Misses are not cached, so they query
		/// again.
		/// </summary>
		public string GetUserAccessLevel(string dbFieldName, string dbTableName)
		{
			ClientSettings.Log.LogEvent("Get User Access Level", dbTableName + " " + dbFieldName);

			string sql;
			rrDbDataReader DbReader;
			string CacheReference;

			CacheReference = dbTableName + "." + dbFieldName;

			if (rrCache.FieldAccess.ContainsKey(CacheReference))
			{
				VelvoVex.DataCache.FieldAccess FieldAccess = (VelvoVex.DataCache.FieldAccess)rrCache.FieldAccess[CacheReference];
				return FieldAccess.mode;
			}

			// The WHERE clause ORs a user term (U), one term per group profile (G) and the default
			// '*' term (D). It is then limited to this table and to either this field or '*'.
			sql = "SELECT mode FROM sys_user_access_control WHERE "
				+ "\t(((profile_name = '" + SqlFunc.Escape(ClientSettings.UserName) + "') AND (profile_type = 'U')) OR ";
			// With no group profiles the loop adds nothing, and the clause is still well formed,
			// because each term ends in OR and the default term closes it.
			foreach (string UserProfile in ClientSettings.UserProfiles)
			{
				sql = sql + "((profile_name = '" + SqlFunc.Escape(UserProfile) + "') AND (profile_type = 'G')) OR ";
			}
			sql = sql + "((profile_name = '*') AND (profile_type = 'D'))) AND ";
			sql = sql + "(tablename = '" + SqlFunc.Escape(dbTableName) + "') AND ((fieldname = '" + SqlFunc.Escape(dbFieldName) + "') OR (fieldname = '*')) "
			+ "ORDER BY profile_type desc, fieldname desc, mode desc";

			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				String mode = DbReader.GetString(0);
				DataCache.FieldAccess FieldAccess = new DataCache.FieldAccess();
				FieldAccess.tablename = dbTableName;
				FieldAccess.fieldname = dbFieldName;
				FieldAccess.mode = mode;

				CacheReference = dbTableName + "." + dbFieldName;

				rrCache.FieldAccess.Add(CacheReference, FieldAccess);

				DbReader.Close();
				return mode;
			}

			DbReader.Close();

			CacheReference = "*.*";

			if (rrCache.FieldAccess.ContainsKey(CacheReference))
			{
				DataCache.FieldAccess FieldAccess = (DataCache.FieldAccess)rrCache.FieldAccess[CacheReference];
				return FieldAccess.mode;
			}

			return string.Empty;
		}

		/// <summary>
		/// Delegates with the stored table name, and throws when none is set.
		/// </summary>
		public string GetFieldGroupName(string sysGroupName)
		{
			if (TableName != string.Empty)
			{
				return GetFieldGroupName(sysGroupName, TableName);
			}
			else
			{
				throw new System.Exception("DbSetup Error: Table Name not set.");
			}
		}

		/// <summary>
		/// Same three-step language/schema search as the table setup, for a group's friendly name.
		/// Unlike tables and fields it returns an empty string instead of throwing when nothing
		/// matches, and the miss is not cached.
		/// </summary>
		public string GetFieldGroupName(string GroupName, string dbTableName)
		{
			rrDbDataReader DbReader;
			rrFieldGroup FieldGroup = new rrFieldGroup();
			string sql;

			string CacheReference;

			CacheReference = dbTableName + "." + GroupName;

			// The cache stores the whole rrFieldGroup, but only its FriendlyName is returned.
			if (rrCache.FieldGroup.ContainsKey(CacheReference))
			{
				FieldGroup = (rrFieldGroup)rrCache.FieldGroup[CacheReference];
				return FieldGroup.FriendlyName;
			}

			FieldGroup.TableName = dbTableName;
			FieldGroup.GroupName = GroupName;

			// Set Local User FG information
			sql = "SELECT friendlyname FROM sys_field_group_setup WHERE sys_field_group_setup.groupname = '" + SqlFunc.Escape(GroupName) + "' AND sys_field_group_setup.tablename = '" + SqlFunc.Escape(dbTableName) + "' AND sys_field_group_setup.language = '" + SqlFunc.Escape(ClientSettings.UserLanguage) + "' AND sys_field_group_setup.schema = '" + SqlFunc.Escape(ClientSettings.UserSchema) + "'";
			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				// If found, exit returning full details.
				FieldGroup = SetFieldGroup(DbReader, FieldGroup);
				AddToFieldGroupCache(FieldGroup, GroupName, dbTableName);
				DbReader.Close();

				return FieldGroup.FriendlyName;
			}

			DbReader.Close();

			// Get FG from Language FG Database
			sql = "SELECT friendlyname FROM sys_field_group_setup WHERE sys_field_group_setup.groupname = '" + SqlFunc.Escape(GroupName) + "' AND sys_field_group_setup.tablename = '" + SqlFunc.Escape(dbTableName) + "' AND sys_field_group_setup.language = '" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "' AND sys_field_group_setup.schema = '" + SqlFunc.Escape(ClientSettings.UserSchema) + "'";
			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				// If found, exit returning full details.
				FieldGroup = SetFieldGroup(DbReader, FieldGroup);
				AddToFieldGroupCache(FieldGroup, GroupName, dbTableName);
				DbReader.Close();

				return FieldGroup.FriendlyName;
			}

			DbReader.Close();

			// Get FG from Design Database
			sql = "SELECT friendlyname FROM sys_field_group_setup WHERE sys_field_group_setup.groupname = '" + SqlFunc.Escape(GroupName) + "' AND sys_field_group_setup.tablename = '" + SqlFunc.Escape(dbTableName) + "' AND sys_field_group_setup.language = '" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "' AND sys_field_group_setup.schema = '" + SqlFunc.Escape(ClientSettings.DefaultSchema) + "'";
			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				// If found, exit returning full details.
				FieldGroup = SetFieldGroup(DbReader, FieldGroup);
				AddToFieldGroupCache(FieldGroup, GroupName, dbTableName);
				DbReader.Close();

				return FieldGroup.FriendlyName;
			}

			DbReader.Close();

			return string.Empty;
		}

		/// <summary>
		/// The queries select only friendlyname, so index 0 is the only column available.
		/// </summary>
		private rrFieldGroup SetFieldGroup(rrDbDataReader DbReader, rrFieldGroup FieldGroup)
		{
			FieldGroup.FriendlyName = DbReader.GetString(0);

			return FieldGroup;
		}

		/// <summary>
		/// Kept in the FieldGroup dictionary, so a group and a field with the same name in one
		/// table do not collide.
		/// </summary>
		private void AddToFieldGroupCache(rrFieldGroup FieldGroup, string GroupName, string dbTableName)
		{
			string CacheReference;

			CacheReference = dbTableName + "." + GroupName;

			rrCache.FieldGroup.Add(CacheReference, FieldGroup);
		}

		/// <summary>
		/// Returns the first non-empty layout found. The order is: PostgreSQL function, then the
		/// user's own rows, then each group profile in list order, then the '*' rows. Example:
		/// profiles Sales and Admin, no user rows, none for Sales and three for Admin gives Admin's
		/// three rows.
		/// </summary>
		private rrTableLayoutCollection GetTableLayout(string dbTableName)
		{
			rrTableLayoutCollection rrTl;

			if (sqlCon.DBMS == PostgreSQL)
			{
				rrTl = pgGetTableLayout(dbTableName);

				// pgGetTableLayout returns null rather than an empty collection, so an empty
				// result there leads to the generic queries below.
				if (rrTl != null)
				{
					return rrTl;
				}
			}

			rrTl = new rrTableLayoutCollection();
			string sql = "SELECT * FROM sys_table_layout WHERE tablename = '" + SqlFunc.Escape(dbTableName) + "' AND profile_name = '" + SqlFunc.Escape(ClientSettings.UserName) + "'";
			rrDbDataReader DbReader = sqlCon.Query(sql);
			while (DbReader.Read())
			{
				rrTableLayout rrT = new rrTableLayout();
				rrT.TableName = DbReader.GetString(0);
				rrT.FieldName = DbReader.GetString(1);
				rrT.ProfileName = DbReader.GetString(2);
				rrT.Sequence = DbReader.GetInt32(3);
				rrT.Width = DbReader.GetInt32(4);

				rrTl.Add(rrT);
			}
			DbReader.Close();

			// The collection is still empty at each check that fails, so layouts from different
			// profiles are never mixed.
			if (rrTl.Count > 0)
			{
				return rrTl;
			}

			foreach (string UserProfile in ClientSettings.UserProfiles)
			{
				sql = "SELECT * FROM sys_table_layout WHERE tablename = '" + SqlFunc.Escape(dbTableName) + "' AND profile_name = '" + SqlFunc.Escape(UserProfile) + "'";
				DbReader = sqlCon.Query(sql);
				while (DbReader.Read())
				{
					rrTableLayout rrT = new rrTableLayout();
					rrT.TableName = DbReader.GetString(0);
					rrT.FieldName = DbReader.GetString(1);
					rrT.ProfileName = DbReader.GetString(2);
					rrT.Sequence = DbReader.GetInt32(3);
					rrT.Width = DbReader.GetInt32(4);

					rrTl.Add(rrT);
				}
				DbReader.Close();

				if (rrTl.Count > 0)
				{
					return rrTl;
				}
			}

			sql = "SELECT * FROM sys_table_layout WHERE tablename = '" + SqlFunc.Escape(dbTableName) + "' AND profile_name = '*'";
			DbReader = sqlCon.Query(sql);

			while (DbReader.Read())
			{
				rrTableLayout rrT = new rrTableLayout();
				rrT.TableName = DbReader.GetString(0);
				rrT.FieldName = DbReader.GetString(1);
				rrT.ProfileName = DbReader.GetString(2);
				rrT.Sequence = DbReader.GetInt32(3);
				rrT.Width = DbReader.GetInt32(4);

				rrTl.Add(rrT);
			}
			DbReader.Close();

			// May be empty. Unlike the PostgreSQL helper, this method never returns null.
			return rrTl;
		}

		/// <summary>
		/// Returns null when the connection is not PostgreSQL or when sys_get_table_info returns no
		/// row, which sends the caller to the generic queries. A found table is returned with its
		/// layout, and its fields are placed in the field cache.
		/// </summary>
		private RRTableDetails pgGetRRTableSetup(string dbTableName)
		{
			if (sqlCon.DBMS != PostgreSQL)
			{
				return null;
			}

			string sql;
			bool tableFound = false;
			rrDbDataReader DbReader;

			RRTableDetails rrTab = new RRTableDetails();

			sql = "SELECT * FROM sys_get_table_info('" + SqlFunc.Escape(dbTableName) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.UserSchema) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.UserLanguage) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.DefaultSchema) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "')";
			DbReader = sqlCon.Query(sql);

			if (DbReader.Read())
			{
				rrTab.Name = DbReader.GetString(0);
				rrTab.DbName = DbReader.GetString(1);
				rrTab.System = DbReader.GetBoolean(2);
				rrTab.AllowDelete = DbReader.GetBoolean(3);

				// The text columns use the indexer and ToString, so nulls become empty strings.
				// Columns 4 and 5 are not read.
				rrTab.FriendlyName = DbReader[6].ToString();
				rrTab.Label = DbReader[7].ToString();
				rrTab.LocksOn = DbReader.GetBoolean(8);
				rrTab.Description = DbReader[9].ToString();
				rrTab.DefaultOrder = DbReader[10].ToString();

				tableFound = true;
			}

			DbReader.Close();

			if (!tableFound)
			{
				return null;
			}

			// Filled straight from sys_get_table_layout. An empty result stays an empty collection
			// here, with none of GetTableLayout's profile fallbacks.
			rrTab.Layout = new rrTableLayoutCollection();
			sql = "SELECT * FROM sys_get_table_layout('" + SqlFunc.Escape(dbTableName) + "', '" + SqlFunc.Escape(ClientSettings.UserName) + "')";
			DbReader = sqlCon.Query(sql);
			while (DbReader.Read())
			{
				rrTableLayout rrT = new rrTableLayout();
				rrT.TableName = DbReader.GetString(0);
				rrT.FieldName = DbReader.GetString(1);
				rrT.ProfileName = DbReader.GetString(2);
				rrT.Sequence = DbReader.GetInt32(3);
				rrT.Width = DbReader.GetInt32(4);

				rrTab.Layout.Add(rrT);
			}
			DbReader.Close();

			sql = "SELECT * FROM sys_get_table_fields_info('" + SqlFunc.Escape(dbTableName) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.UserName) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.UserSchema) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.UserLanguage) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.DefaultSchema) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "')";
			DataTable FieldInfo = sqlCon.QueryAsDataTable(sql);

			// Builds and caches details for every returned field, so later GetRRColumnSetup calls
			// for this table are answered from the cache. The return values are discarded.
			pgGetRRFieldSetupFromList(FieldInfo);

			return rrTab;
		}

		private RRColumnDetails pgGetRRFieldSetup(string dbTableName, string dbFieldName)
		{
			string sql = "SELECT * FROM sys_get_field_info('" + SqlFunc.Escape(dbTableName) + "', '" + SqlFunc.Escape(dbFieldName) + "', '" + SqlFunc.Escape(ClientSettings.UserName) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.UserSchema) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.UserLanguage) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.DefaultSchema) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.DefaultLanguage) + "')";

			DataTable FieldSetup = sqlCon.QueryAsDataTable(sql);

			// Only the first row of the function's result is used.
			return pgGetRRFieldSetup(FieldSetup.Rows[0]);
		}

		private void pgGetRRFieldSetupFromList(DataTable dtResults)
		{
			if (dtResults == null)
			{
				return;
			}

			foreach (DataRow row in dtResults.Rows)
			{
				pgGetRRFieldSetup(row);
			}
		}

		/// <summary>
		/// Maps one row of the field functions to RRColumnDetails by column position: name at 0,
		/// table at 1, then attributes up to 27. A key already cached returns the existing entry
		/// and the row is not read again.
		/// </summary>
		private RRColumnDetails pgGetRRFieldSetup(DataRow row)
		{
			RRColumnDetails returnValue;
			string fieldname;
			string tablename;

			fieldname = row[0].ToString();
			tablename = row[1].ToString();

			string CacheReference = tablename + "." + fieldname;

			if (!rrCache.FieldSetup.ContainsKey(CacheReference))
			{
				returnValue = new RRColumnDetails();

				returnValue.DbName = fieldname;
				returnValue.RRColumnType = EnumConvertor.GetRRColumnTypeFromString(row[2].ToString());
				returnValue.AllowNull = Convert.ToBoolean(row[3]);
				returnValue.AllowNothing = Convert.ToBoolean(row[4]);
				returnValue.AutoIncrement = Convert.ToBoolean(row[5]);
				returnValue.DecimalPlaces = Convert.ToInt16(row[6]);
				returnValue.DbDataType = row[7].ToString();

				returnValue.AppDataType = Type.GetType(row[8].ToString());
				returnValue.DataLength = Convert.ToInt16(row[9]);
				returnValue.IsUnique = Convert.ToBoolean(row[10]);
				// Column 14 carries the lookup name. When it is set, the lookup details are still
				// loaded with the generic sys_field_lookup queries.
				returnValue.Lookup = row[14].ToString();
				returnValue.Derived = Convert.ToBoolean(row[15]);
				returnValue.DefaultControl = row[16].ToString();
				returnValue.FriendlyName = row[19].ToString();
				returnValue.Label = row[20].ToString();
				returnValue.Tooltip = row[21].ToString();
				returnValue.HelpReference = row[22].ToString();
				// Stored as a string, so a null default becomes an empty string here and not
				// DBNull.Value as in SetFieldSetup.
				returnValue.DefaultValue = row[23].ToString();
				returnValue.Description = row[24].ToString();
				returnValue.ColumnWidth = Convert.ToInt16(row[25]);
				// The access level comes from the row. On this path GetUserAccessLevel is not
				// called and the FieldAccess cache is not filled.
				returnValue.UserAccessLevel = row[26].ToString();
				returnValue.InputMask = row[27].ToString();

				// If lookup has been set then get lookup data.
				if (returnValue.Lookup != null && returnValue.Lookup != string.Empty)
				{
					returnValue.LookupDetails = GetLookupDetails(fieldname, tablename);
				}

				AddToFieldSetupCache(returnValue, fieldname, tablename);

				return returnValue;
			}
			else
			{
				returnValue = (RRColumnDetails)rrCache.FieldSetup[CacheReference];
				return returnValue;
			}
		}

		/// <summary>
		/// Returns null when sys_get_table_layout yields no rows, so that GetTableLayout moves on
		/// to the profile-by-profile queries.
		/// </summary>
		private rrTableLayoutCollection pgGetTableLayout(string dbTableName)
		{
			string sql;
			rrDbDataReader DbReader;
			rrTableLayoutCollection rrTl = new rrTableLayoutCollection();

			sql = "SELECT * FROM sys_get_table_layout('" + SqlFunc.Escape(dbTableName) + "', "
				+ "'" + SqlFunc.Escape(ClientSettings.UserName) + "')";

			DbReader = sqlCon.Query(sql);
			while (DbReader.Read())
			{
				rrTableLayout rrT = new rrTableLayout();
				rrT.TableName = DbReader.GetString(0);
				rrT.FieldName = DbReader.GetString(1);
				rrT.ProfileName = DbReader.GetString(2);
				rrT.Sequence = DbReader.GetInt32(3);
				rrT.Width = DbReader.GetInt32(4);

				rrTl.Add(rrT);
			}
			DbReader.Close();

			if (rrTl.Count > 0)
			{
				return rrTl;
			}
			else
			{
				return null;
			}
		}
	}
}
