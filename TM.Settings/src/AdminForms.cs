using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;

// The members of TM.Settings that the admin screens (018) use.
namespace TM.Settings
{
	public partial class tmSettings
	{
		// The vehicle search (018 clsVehicle): the table and its default search column, the key
		// the search hands back, and the columns it shows and filters on.
		public static string VehicleFormName = "tg_vehicle";
		public static string VehicleTableName = "reg_no";
		public static string VehicleReferenceField = "veh_code";
		public static string VehicleDescriptionField = "descript";
		public static string VehicleSiteIDField = "lk_site_no";
		public static string VehicleHaulierIDField = "owner_type";
		public static string VehicleCompanyCodeField = "comp_code";
		public static string VehicleLastTransDateField = "last_update";
	}

	public partial class tmCompany
	{
		/// <summary>The screens only show data, and save nothing, while the company is not a paying member.</summary>
		public static bool MembershipReadOnly
		{
			get { return tmSettings.CheckCompanyOnStop() != OnStopStates.None; }
		}

		public static void GetWtdCompanyInfo(SqlConnection con)
		{
			GetWtdCompanyInfo(con, CompanyCode);
		}
	}

	/// <summary>The program's look on each of its forms: its icon.</summary>
	public partial class tmStyle
	{
		public static void SetFormStyle(Form form)
		{
			if (ClientSettings.AppIcon != null)
				form.Icon = ClientSettings.AppIcon;
		}
	}

	/// <summary>The lists of the filter drop-downs: the value is the local key, an empty value the "all" item.</summary>
	public partial class TMComboLists
	{
		public static RTComboBoxItem[] SiteList(SqlConnection con, bool chartMode, bool addAll, string textAll)
		{
			bool limited = tmSession.AccessRights.LimitedSiteAccess && !(chartMode && tmSession.AccessRights.ChartAnyWorker);
			List<RTComboBoxItem> items = StartList(addAll, textAll);
			foreach (DataRow r in tmSql.Read(con, "SELECT lk_site_no, name FROM site WHERE comp_code = @p0 ORDER BY name", tmCompany.CompanyCode).Rows)
				if (!limited || tmSession.AccessRights.HasAccessToLkSite(System.Convert.ToInt32(r[0])))
					items.Add(new RTComboBoxItem(r[0].ToString(), r[1].ToString()));
			return items.ToArray();
		}

		public static RTComboBoxItem[] DepartmentList(SqlConnection con, bool chartMode, bool addAll, string textAll)
		{
			bool limited = tmSession.AccessRights.LimitedDepartmentAccess && !(chartMode && tmSession.AccessRights.ChartAnyWorker);
			List<RTComboBoxItem> items = StartList(addAll, textAll);
			foreach (DataRow r in tmSql.Read(con, "SELECT lk_id, dept FROM wtd_departments WHERE online_code = @p0 ORDER BY lft", tmCompany.CompanyCode).Rows)
				if (!limited || tmSession.AccessRights.HasAccessToLkDept(System.Convert.ToInt64(r[0])))
					items.Add(new RTComboBoxItem(r[0].ToString(), r[1].ToString()));
			return items.ToArray();
		}

		private static List<RTComboBoxItem> StartList(bool addAll, string textAll)
		{
			List<RTComboBoxItem> items = new List<RTComboBoxItem>();
			if (addAll)
				items.Add(new RTComboBoxItem(string.Empty, textAll));
			return items;
		}
	}
}
