using System;
using System.Data;
using VelvoVex.SQL;

namespace TM.Settings
{
	/// <summary>
	/// Lookups of members and vehicles in the local database: the local key (lk_mem_code) to the
	/// server's member code and name, a vehicle's registration.
	/// </summary>
	public partial class tmCache
	{
		/// <summary>The server's member code of a local member; 0 when it has none yet.</summary>
		public static int GetMemberCode(int lkMemCode, SqlConnection sqlCon)
		{
			object o = tmSql.Value(sqlCon, "SELECT mem_code FROM member WHERE lk_mem_code = @p0", lkMemCode);
			return o == null ? 0 : Convert.ToInt32(o);
		}

		public static string GetMemberNameLocal(int lkMemCode, SqlConnection sqlCon)
		{
			return memberName(sqlCon, "lk_mem_code", lkMemCode);
		}

		/// <summary>The name of a member by the server's member code.</summary>
		public static string GetMemberNameServer(int memCode, SqlConnection sqlCon)
		{
			return memberName(sqlCon, "mem_code", memCode);
		}

		public static string GetRegNo(string vehCode, SqlConnection sqlCon)
		{
			object o = tmSql.Value(sqlCon, "SELECT reg_no FROM tg_vehicle WHERE veh_code = @p0", vehCode);
			return o == null ? string.Empty : o.ToString();
		}

		/// <summary>Whether the company runs a vehicle of that registration on the day.</summary>
		public static bool VehicleExists(string regNo, SqlConnection sqlCon, DateTime day)
		{
			return tmSql.Value(sqlCon, "SELECT 1 FROM tg_vehicle WHERE reg_no = @p0 AND comp_code = @p1 " +
				"AND (date_started IS NULL OR date_started <= @p2) AND (date_left IS NULL OR date_left >= @p3)",
				regNo, tmCompany.CompanyCode, day.Date.AddDays(1), day.Date) != null;
		}

		private static string memberName(SqlConnection sqlCon, string keyColumn, int key)
		{
			DataTable t = tmSql.Read(sqlCon, "SELECT c_name, s_name FROM member WHERE " + keyColumn + " = @p0", key);
			if (t.Rows.Count == 0)
				return string.Empty;
			return (t.Rows[0][0].ToString() + " " + t.Rows[0][1].ToString()).Trim();
		}
	}
}
