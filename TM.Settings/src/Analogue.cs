using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Settings
{
	/// <summary>The light colours of the activities, for the chart's event rows.</summary>
	public static partial class tmColours
	{
		public static Color ActivityLightNull = Color.WhiteSmoke;
		public static Color ActivityLightWork = Color.LightBlue;
		public static Color ActivityLightRest = Color.LightGreen;
		public static Color ActivityLightDrive = Color.LightPink;
		public static Color ActivityLightAvailable = Color.LightYellow;
	}

	public partial class tmCompany
	{
		/// <summary>Whether a chart whose events show mode misuse gets the mode-misuse infringement.</summary>
		public static bool SetChartModeMisuesInfringe = true;
	}

	/// <summary>Lookups of a member's and a vehicle's details in the local database.</summary>
	public partial class tmFunctions
	{
		/// <summary>Whether this machine's time zone adjusts for daylight saving (chart times depend on it).</summary>
		public static bool IsTimeZoneDaylightSavingsOn()
		{
			return TimeZoneInfo.Local.SupportsDaylightSavingTime;
		}

		public static string FormatTimeSpan(TimeSpan span, bool longFormat)
		{
			return FormatTimeSpanMin((int)span.TotalMinutes, longFormat);
		}

		public static int GetMemberLkSiteNo(int lkMemCode, SqlConnection sqlCon)
		{
			object o = tmSql.Value(sqlCon, "SELECT lk_site_no FROM member WHERE lk_mem_code = @p0", lkMemCode);
			return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
		}

		/// <summary>The member's default agency (local key); 0 when none.</summary>
		public static int GetMemberAgency(int lkMemCode, SqlConnection sqlCon)
		{
			object o = tmSql.Value(sqlCon, "SELECT lk_agency_default FROM wtd_worker WHERE lk_mem_code = @p0", lkMemCode);
			int agency;
			return o != null && int.TryParse(o.ToString(), out agency) ? agency : 0;
		}

		/// <summary>The name of the member's site, by the member's local key as the driver lists hold it.</summary>
		public static string GetMemberDepotName(string lkMemCode, Linkage L)
		{
			int key;
			int.TryParse(lkMemCode, out key);
			object o = tmSql.Value(L.SqlCon, "SELECT s.name FROM member m JOIN site s ON s.lk_site_no = m.lk_site_no WHERE m.lk_mem_code = @p0", key);
			return o == null ? string.Empty : o.ToString();
		}

		public static string GetMemberPreferredVehCode(string lkMemCode, Linkage L)
		{
			int key;
			int.TryParse(lkMemCode, out key);
			object o = tmSql.Value(L.SqlCon, "SELECT preferred_veh_rtid FROM wtd_worker WHERE lk_mem_code = @p0", key);
			return o == null ? string.Empty : o.ToString();
		}

		public static string GetVehicleDepotName(string vehCode, Linkage L)
		{
			object o = tmSql.Value(L.SqlCon, "SELECT s.name FROM tg_vehicle v JOIN site s ON s.lk_site_no = v.lk_site_no WHERE v.veh_code = @p0", vehCode);
			return o == null ? string.Empty : o.ToString();
		}
	}

	public partial class TMComboLists
	{
		/// <summary>The company's members (value: local key) who are workers, by name.</summary>
		public static RTComboBoxItem[] ChartWorkerList(SqlConnection con, bool addAll, string textAll, DateTime date)
		{
			List<RTComboBoxItem> items = StartList(addAll, textAll);
			foreach (DataRow r in tmSql.Read(con, "SELECT m.lk_mem_code, m.c_name, m.s_name FROM member m JOIN wtd_worker w ON w.lk_mem_code = m.lk_mem_code " +
				"WHERE m.comp_code = @p0 ORDER BY m.s_name, m.c_name", tmCompany.CompanyCode).Rows)
				items.Add(new RTComboBoxItem(r[0].ToString(), (r[1] + " " + r[2]).Trim()));
			return items.ToArray();
		}

		/// <summary>The company's vehicles (value: vehicle code) in use on the day, by registration.</summary>
		public static RTComboBoxItem[] ChartVehicleList(SqlConnection con, bool addAll, string textAll, DateTime date)
		{
			List<RTComboBoxItem> items = StartList(addAll, textAll);
			foreach (DataRow r in tmSql.Read(con, "SELECT veh_code, reg_no FROM tg_vehicle WHERE comp_code = @p0 " +
				"AND (date_started IS NULL OR date_started <= @p1) AND (date_left IS NULL OR date_left >= @p2) ORDER BY reg_no",
				tmCompany.CompanyCode, date.Date.AddDays(1), date.Date).Rows)
				items.Add(new RTComboBoxItem(r[0].ToString(), r[1].ToString()));
			return items.ToArray();
		}
	}
}
