/*
 * Reads and writes string settings stored as rows of a flags table, keyed by a user column and a
 * name, with "*" as the user for settings that apply to everyone. Each typed getter calls GetFlag
 * and converts its text, and falls back to a fixed default when GetFlag returns an empty string.
 * SaveFlag counts the matching rows first and then picks UpdateFlag or AddFlag, so it works
 * whether or not the row exists yet.
 */
using System;
using System.Data.Common;
using System.Data.SqlTypes;

namespace VelvoVex
{
	public class Flags
	{
		public const string defaultUser = "*";

		private SQL.SqlConnection sqlCon = null;

		public Flags(Linkage L)
		{
			// Build from the sqlCon of the Linkage
			sqlCon = L.SqlCon;
		}

		public Flags(SQL.SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
		}

		public string GetFlag(string name)
		{
			return GetFlag("*",name);
		}

		/// <summary>
		/// Only the first returned row is read. No row gives String.Empty, and a database null also
		/// becomes an empty string through DBNull.ToString, so callers cannot tell the two apart.
		/// </summary>
		public string GetFlag(string user, string name)
		{
			string SqlStr;
			string rtnValue = String.Empty;

			SqlStr = "SELECT value FROM flags ";
			SqlStr += "WHERE users = " + SQL.SqlFunc.SqlValue(user);
			SqlStr += "AND name = " + SQL.SqlFunc.SqlValue(name);

			SQL.rrDbDataReader sqlRec = sqlCon.Query(SqlStr);
			if (sqlRec.Read())
				rtnValue = sqlRec[0].ToString();

			sqlRec.Close();

			return rtnValue;
		}

		public DateTime GetFlagDateTime(string name)
		{
			return GetFlagDateTime("*",name);
		}

		public DateTime GetFlagDateTime(string user, string name)
		{
			string tempValue = GetFlag(user, name);
			// An empty value yields DateTime.MinValue. Other text is parsed with the current
			// culture and throws FormatException if it is not a date.
			if (tempValue != String.Empty)
				return Convert.ToDateTime(tempValue);

			return DateTime.MinValue;
		}


		public bool GetFlagBool(string name)
		{
			return GetFlagBool("*",name);
		}

		public bool GetFlagBool(string user, string name)
		{
			return GetFlagBool(user, name, false);
		}

		public bool GetFlagBool(string user, string name, bool defaultValue)
		{
			string tempValue = GetFlag(user,name);
			// Convert.ToBoolean accepts only "true" or "false", in any case, so a stored "1"
			// throws FormatException instead of returning defaultValue.
			if (tempValue != String.Empty)
				return Convert.ToBoolean(tempValue);

			return defaultValue;
		}

		public Int16 GetFlagInt16(string name)
		{
			return GetFlagInt16("*",name);
		}

		public Int16 GetFlagInt16(string user, string name)
		{
			string tempValue = GetFlag(user,name);
			// Text outside the Int16 range, such as "40000", throws OverflowException, and
			// non-numeric text throws FormatException.
			if (tempValue != String.Empty)
				return Convert.ToInt16(tempValue);

			return 0;
		}

		public Int32 GetFlagInt32(string name)
		{
			return GetFlagInt32("*", name);
		}

		public Int32 GetFlagInt32(string user, string name)
		{
			string tempValue = GetFlag(user,name);
			if (tempValue != String.Empty)
				return Convert.ToInt32(tempValue);

			return 0;
		}

		public Int64 GetFlagInt64(string name)
		{
			return GetFlagInt64("*", name);
		}

		public Int64 GetFlagInt64(string user, string name)
		{
			string tempValue = GetFlag(user,name);
			if (tempValue != String.Empty)
				return Convert.ToInt64(tempValue);

			return 0;
		}

		public void UpdateFlag(string name, string newvalue)
		{
			UpdateFlag("*",name,newvalue);
		}

		public void UpdateFlag(string user, string name, string newvalue)
		{
			// Updates every row that matches user and name. When no row matches, nothing is
			// written, which is why SaveFlag checks first.
			string QryStr = "UPDATE flags SET value = '" + SQL.SqlFunc.Escape(newvalue) + "' WHERE users = '" + SQL.SqlFunc.Escape(user) + "' AND name = '" + SQL.SqlFunc.Escape(name) + "'";
			sqlCon.ExecuteNoReturn(QryStr);
		}

		public void AddFlag(string user, string name, string newvalue)
		{
			string QryStr = "INSERT INTO flags (users, name, value) VALUES ('" + SQL.SqlFunc.Escape(user) + "', '" + SQL.SqlFunc.Escape(name) + "', '" + SQL.SqlFunc.Escape(newvalue) + "')";
			sqlCon.ExecuteNoReturn(QryStr);
		}

		public void SaveFlag(string name, string newvalue)
		{
			SaveFlag("*",name, newvalue);
		}

		public void SaveFlag(string user, string name, string newvalue)
		{	
			// The count is cast to integer because PostgreSQL returns count(*) as bigint, so
			// QueryInt32 receives a 32-bit value.
			string QryStr = "SELECT count(*)::integer FROM flags ";
			QryStr += "WHERE users = " + SQL.SqlFunc.SqlValue(user);
			QryStr += "AND name = " + SQL.SqlFunc.SqlValue(name);

			if ( sqlCon.QueryInt32(QryStr) > 0 )
				UpdateFlag(user, name, newvalue);
			else
				AddFlag(user, name, newvalue);
		}
	}
}
