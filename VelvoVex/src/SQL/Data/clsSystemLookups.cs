/*
 * Builds DataTables for selection lists: fields and tables with their friendly labels, report type
 * tables with display names, users, profiles and carrier equipment. GetSystemLookup maps a lookup
 * name to one of these methods and passes ConditionValue on. Depending on the lookup, that value
 * is a table name, a report type code or a "TRUE" flag. Friendly labels come from clsDbSetup, and
 * report table names come from clsSetup's language and schema fallback. The user, profile and
 * equipment lists start with a wildcard row placed ahead of the rows read from the database.
 */
using System;
using System.Data;

namespace VelvoVex.SQL.Data
{
	public class clsSystemLookups
	{
        private SqlConnection sqlCon;
		public clsSystemLookups(SqlConnection sqlCon)
		{
            this.sqlCon = sqlCon;
		}

        /// <summary>
        /// Get a SystemLookup datatable (given a lookupname as per 3rd Normal Form)
        /// </summary>
        /// <param name="SystemLookup"></param>
        /// <returns>Datatable of type SystemLookup</returns>
        public DataTable GetSystemLookup(string SystemLookup)
        {
            return GetSystemLookup(SystemLookup, String.Empty);
        }

        /// <summary>
        /// Get a SystemLookup datatable (given a lookupname, and condition value as per 3rd Normal Form)
        /// </summary>
        /// <param name="SystemLookup">Lookup name</param>
        /// <param name="ConditionValue">Any condition value that the lookup requries</param>
        /// <returns>Datatable of type SystemLookup</returns>
        public DataTable GetSystemLookup(string SystemLookup, string ConditionValue)
        {
            // Names are matched exactly and case-sensitively. USERS_ALL, PROFILES_ALL and
            // CARRIER_EQUIP ignore ConditionValue, and any name not listed throws.
            switch (SystemLookup)
            {
                case "FIELD_LIST" :
                    return GetFieldList(ConditionValue);
                case "TABLE_LIST" :
                    return GetTableList(ConditionValue);
                case "USERS_ALL":
                    return GetUserList();
                case "PROFILES_ALL":
                    return GetProfileList();
                case "REPORT_TABLE":
                    return GetReportTypeTableList(ConditionValue);
                case "CARRIER_EQUIP":
                    return GetCarrierEquipmentList();
                default :
                    throw new Exception(SystemLookup + " is not recognized as a valid system lookup. ");
            }

        }

        /// <summary>
        /// without tablename return a list of fields in all tables (not very useful)
        /// Better to return TABLE list, then scroll through it.
        /// </summary>
        /// <param name="tablename">table to get list for.</param>
        /// <returns>datatable of fieldname, labelname</returns>
        public DataTable GetFieldList(string tablename)
		{
			// The result has two string columns, and each field's label is the FriendlyName of
			// that field's column setup for this table.
			DataTable dt = new DataTable(tablename);
			dt.Columns.Add("fieldname");
			dt.Columns.Add("labelname");
			clsDbSetup dbs = new clsDbSetup(sqlCon, tablename);
			string mSQL = "SELECT fieldname from sys_field where tablename = '" 
                + SqlFunc.Escape(tablename) 
                + "' ORDER BY fieldname ";

            // Debug.WriteLine calls are compiled only into builds that define DEBUG.
            System.Diagnostics.Debug.WriteLine(mSQL);
			DataTable d = sqlCon.QueryAsDataTable(mSQL);
			foreach(DataRow r in d.Rows)
			{
				DataRow ndr = dt.NewRow();
				ndr["fieldname"] = r["fieldname"].ToString();
				ndr["labelname"] = dbs.GetRRColumnSetup(r["fieldname"].ToString()).FriendlyName;
				dt.Rows.Add(ndr);
			}
			// Rows are re-sorted by label through a DataView and returned as a new table. The
			// query's ORDER BY fieldname therefore only sets the order before this sort.
			DataView dv = new DataView(dt);
			dv.Sort = "labelname";
			return dv.ToTable();
        }

        /// <summary>
        /// Gets the list of tables without the system tables.
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableList()
        {
            return GetTableList(false);
        }

        /// <summary>
        /// Gets the Datatable given a condition that only expects TRUE or FALSE as the string value.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable GetTableList(string condition)
        {
            // Only the exact string "TRUE" includes system tables. "true", "1" or an empty string
            // all give the list without them.
            if(condition == "TRUE")
                return GetTableList(true);

            return GetTableList(false);
        }

        /// <summary>
        /// It will get a list of tables and their friendly / labelname
        /// Good to populate Data Dictionary, clsDbSetup, Language File dropdowns
        /// </summary>
        /// <param name="ShowSystem">Will show all system tables. Default as FALSE.</param>
        /// <returns>Datatable of tablename, labelname</returns>
        public DataTable GetTableList(bool ShowSystem)
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("tablename");
			dt.Columns.Add("labelname");
			string mSQL = "SELECT tablename from sys_table ";          
            
            if(!ShowSystem)
            {
                // SqlConnection.DbFalse supplies the false literal compared against the system
                // column.
                mSQL += "where system = " + SqlConnection.DbFalse;
            }
            
            mSQL += " ORDER BY tablename ";

			DataTable d = sqlCon.QueryAsDataTable(mSQL);

			// A single clsDbSetup is reused, and SetTableName switches it to each table before
			// that table's label is read.
			clsDbSetup dbs = new clsDbSetup(sqlCon);

			foreach(DataRow r in d.Rows)
			{
                dbs.SetTableName(r["tablename"].ToString());
				DataRow ndr = dt.NewRow();
				ndr["tablename"] = r["tablename"].ToString();
				ndr["labelname"] = dbs.GetRRTableSetup().FriendlyName;
				dt.Rows.Add(ndr);
			}
			return dt;
		}

		/// <summary>
		/// Returns the same non-system tables and labels as GetTableList(false), but creates a new
		/// clsDbSetup for every table.
		/// </summary>
		public DataTable GetLanguageList()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("tablename");
			dt.Columns.Add("labelname");
			string mSQL = "SELECT tablename from sys_table "
				+ "where system = "  + SqlConnection.DbFalse + " ORDER BY tablename ";

			DataTable d = sqlCon.QueryAsDataTable(mSQL);
			foreach(DataRow r in d.Rows)
			{
				clsDbSetup dbs = new clsDbSetup(sqlCon, r["tablename"].ToString());
				DataRow ndr = dt.NewRow();
				ndr["tablename"] = r["tablename"].ToString();
				ndr["labelname"] = dbs.GetRRTableSetup().FriendlyName;
				dt.Rows.Add(ndr);
			}
			return dt;
		}

        public DataTable GetReportTypeTableList(string ReportTypeCode)
        {

            DataTable dt = new DataTable();
            dt.Columns.Add("tablecode");
            dt.Columns.Add("displayname");

            rrDbDataReader rsReportTypeTable;
            clsSetup setup = new clsSetup(sqlCon);

            string rSQL;

            // ReportTypeCode must parse as a long. long.Parse throws FormatException for empty or
            // non-numeric text and OverflowException beyond the long range, and formatting the
            // result again puts only the number into the SQL.
            rSQL = "SELECT code FROM report_type_tables WHERE type = "
                + long.Parse(ReportTypeCode).ToString();

            rsReportTypeTable = sqlCon.Query(rSQL);

            // All codes are collected and the reader is closed before the display-name queries run
            // on the same connection.
            while (rsReportTypeTable.Read())
            {
                DataRow dr = dt.NewRow();
                dr["tablecode"] = rsReportTypeTable.GetInt64(0);
                dr["displayname"] = String.Empty;
                dt.Rows.Add(dr);
            }

            rsReportTypeTable.Close();

            foreach (DataRow dr in dt.Rows)
            {
                rSQL = "SELECT displayname FROM report_type_tables_setup WHERE code = "
                    + dr["tablecode"].ToString();

                // A table with no setup row in any language/schema fallback keeps an empty display
                // name.
                rsReportTypeTable = setup.GetFromSchemaLanguage(rSQL, "report_type_tables_setup");

                if (rsReportTypeTable != null)
                {
                    if (rsReportTypeTable.Read()) dr["displayname"] = rsReportTypeTable.GetString(0);
                    rsReportTypeTable.Close();
                }
            }

            return dt;
        }

        public DataTable GetUserList()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("username");
            dt.Columns.Add("name");

            rrDbDataReader rsUsers;

            // A "*" row labelled All comes first, followed by the users in name order.
            DataRow dr = dt.NewRow();
            dr["username"] = "*";
            dr["name"] = "All";
            dt.Rows.Add(dr);
                        
            string rSQL = "SELECT username, name from users "
                + "ORDER BY name";

            rsUsers = sqlCon.Query(rSQL);
            while (rsUsers.Read())
            {
                dr = dt.NewRow();
                dr["username"] = rsUsers.GetString(0);
                dr["name"] = rsUsers.GetString(1);
                dt.Rows.Add(dr);
            }

            rsUsers.Close();
      
            return dt;
        }

        public DataTable GetProfileList()
        {

            DataTable dt = new DataTable();
            dt.Columns.Add("profile");
            dt.Columns.Add("name");

            rrDbDataReader rsProfiles;

            // The "*" row labelled All comes first. "*" is also the profile value that
            // clsSetup.GetFromUserProfile falls back to.
            DataRow dr = dt.NewRow();
            dr["profile"] = "*";
            dr["name"] = "All";
            dt.Rows.Add(dr);

            string rSQL = "SELECT profile, name from profiles "
                + "ORDER BY name";

            rsProfiles = sqlCon.Query(rSQL);
            while (rsProfiles.Read())
            {
                dr = dt.NewRow();
                dr["profile"] = rsProfiles.GetString(0);
                dr["name"] = rsProfiles.GetString(1);
                dt.Rows.Add(dr);
            }

            rsProfiles.Close();

            return dt;
        }

        public DataTable GetCarrierEquipmentList()
        {

            DataTable dt = new DataTable();
            dt.Columns.Add("id");
            dt.Columns.Add("code");
            dt.Columns.Add("descript");

            // The wildcard row has id "0" and code "*". Equipment rows follow in whatever order
            // the query returns, since it has no ORDER BY.
            DataRow dr = dt.NewRow();
            dr["id"] = "0";
            dr["code"] = "*";
            dr["descript"] = "Many";
            dt.Rows.Add(dr);

            string mSQL = "SELECT id, code, descript "
                + "FROM carrier_equip_lookup";

            // Each value is copied into the string columns added above, which were created without
            // an explicit type.
            DataTable dtEquipment = sqlCon.QueryAsDataTable(mSQL);

            foreach (DataRow equipmentRow in dtEquipment.Rows)
            {
                dr = dt.NewRow();
                dr["id"] = equipmentRow["id"];
                dr["code"] = equipmentRow["code"];
                dr["descript"] = equipmentRow["descript"];
                dt.Rows.Add(dr);
            }

            return dt;
        }



    }
}
