using System;
using System.Collections.Generic;
using System.Drawing;
using VelvoVex;
using VelvoVex.SQL;

// The members of TM.Settings that the tacho part (023) and the parts on it use.
namespace TM.Settings
{
	public partial class tmSettings
	{
		public static bool CardReaderDebug;
		public static bool LogAllCardReaderErrors;

		/// <summary>Keeps the reader the card reader found, for the screens that show it.</summary>
		public static void SetCardReaderName(string name)
		{
			CardReaderName = name;
		}
	}

	public partial class tmCompany
	{
		/// <summary>Whether the driver-hours parser corrects night-out runs, and the run length (minutes) it corrects.</summary>
		public static bool AutoCorrectNightOut;
		public static int AutoCorrectActLength = 540;
		/// <summary>Whether a card read asks before saving a new employment map.</summary>
		public static bool PromptEmploymentMap;
	}

	public partial class tmFunctions
	{
		/// <summary>True while the company is not a paying member: screens that change data then stay closed.</summary>
		public static bool CheckMembershipReadOnly()
		{
			return tmSettings.CheckCompanyOnStop() != OnStopStates.None;
		}

		/// <summary>The first length characters of s (all of it when shorter; empty for null).</summary>
		public static string SafeSubString(string s, int length)
		{
			if (s == null) return string.Empty;
			return s.Length <= length ? s : s.Substring(0, length);
		}

		public static int GetVehicleLkSiteNo(string vehCode, SqlConnection sqlCon)
		{
			object o = tmSql.Value(sqlCon, "SELECT lk_site_no FROM tg_vehicle WHERE veh_code = @p0", vehCode);
			return o == null ? 0 : Convert.ToInt32(o);
		}

		/// <summary>The worker's employment type (wtd_worker.employee_type by name); None when the member is no worker.</summary>
		public static EmploymentTypes GetMemberEmploymentType(int lkMemCode, SqlConnection sqlCon)
		{
			object o = tmSql.Value(sqlCon, "SELECT employee_type FROM wtd_worker WHERE lk_mem_code = @p0", lkMemCode);
			EmploymentTypes type;
			if (o == null || !Enum.TryParse(o.ToString().Trim(), true, out type))
				return EmploymentTypes.None;
			return type;
		}
	}

	public partial class tmCache
	{
		public static string GetInfringeDesc(int code, SqlConnection sqlCon)
		{
			return text(tmSql.Value(sqlCon, "SELECT descript FROM tm_infringe_ml WHERE code = @p0 LIMIT 1", code));
		}

		public static string GetChartInfringeDesc(int recId, SqlConnection sqlCon)
		{
			return text(tmSql.Value(sqlCon, "SELECT short_desc FROM tg_chart_infringe_ml WHERE rec_id = @p0 LIMIT 1", recId));
		}

		/// <summary>The working-time infringement texts held in memory by code; empty when none is held.</summary>
		public static string GetWTDInfringeDesc(string code)
		{
			string desc;
			return code != null && WTDInfringeDescs.TryGetValue(code, out desc) ? desc : string.Empty;
		}

		public static Dictionary<string, string> WTDInfringeDescs = new Dictionary<string, string>();

		public static string GetVehicleRule(string vehCode, SqlConnection sqlCon)
		{
			return text(tmSql.Value(sqlCon, "SELECT veh_rule FROM tg_vehicle WHERE veh_code = @p0", vehCode));
		}

		public static string GetVehicleCode(string regNo, int regNation, SqlConnection sqlCon)
		{
			return text(tmSql.Value(sqlCon, "SELECT veh_code FROM tg_vehicle WHERE reg_no = @p0 AND reg_nation = @p1 AND comp_code = @p2", regNo, regNation, tmCompany.CompanyCode));
		}

		public static string GetSiteNameLocal(int lkSiteNo, SqlConnection sqlCon)
		{
			return text(tmSql.Value(sqlCon, "SELECT name FROM site WHERE lk_site_no = @p0", lkSiteNo));
		}

		private static string text(object o)
		{
			return o == null ? string.Empty : o.ToString();
		}
	}

	public partial class TMComboLists
	{
		public static RTComboBoxItem[] SiteList(SqlConnection con, bool addAll)
		{
			return SiteList(con, false, addAll, string.Empty);
		}

		public static RTComboBoxItem[] DepartmentList(SqlConnection con, bool addAll)
		{
			return DepartmentList(con, false, addAll, string.Empty);
		}

		/// <summary>The working-time events a user may enter, by the codes the story rows store.</summary>
		public static RTComboBoxItem[] WTDEventList()
		{
			return new RTComboBoxItem[]
			{
				new RTComboBoxItem("begin-duty", Language.GetText("wtd.event.beginduty", "Begin duty")),
				new RTComboBoxItem("work", Language.GetText("wtd.event.work", "Work")),
				new RTComboBoxItem("break", Language.GetText("wtd.event.break", "Break")),
				new RTComboBoxItem("poa", Language.GetText("wtd.event.poa", "Period of availability")),
				new RTComboBoxItem("end-duty", Language.GetText("wtd.event.endduty", "End duty"))
			};
		}
	}

	/// <summary>A check the card listener makes when it starts: whether an Aegis card conflict is flagged.</summary>
	public class CardReaderFix
	{
		public bool AegisCardConflictActive;
	}

	public enum UserTypes
	{
		User,
		Admin,
		SuperAdmin
	}

	public enum Months
	{
		January = 1, February, March, April, May, June, July, August, September, October, November, December
	}

	public static class tmEnumerations
	{
		public static string GetMonthText(Months month)
		{
			return Language.GetText("month." + month.ToString().ToLower(), month.ToString());
		}
	}

	/// <summary>The colours of the activities on charts and calendars.</summary>
	public static partial class tmColours
	{
		public static Color ActivityDrive = Color.FromArgb(220, 50, 50);
		public static Color ActivityWork = Color.FromArgb(50, 110, 220);
		public static Color ActivityRest = Color.FromArgb(60, 170, 60);
		public static Color ActivityAvailable = Color.FromArgb(240, 180, 40);
	}
}
