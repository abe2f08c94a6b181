using System;
using System.Data;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Settings
{
	/// <summary>
	/// The company the program works for: read from the local company and company_flags tables.
	/// Its membership state is the subscription gate (tmSettings.CheckCompanyOnStop).
	/// </summary>
	public partial class tmCompany
	{
		public static string CompanyCode = string.Empty;
		public static string CompanyName = string.Empty;
		public static string SoapUser = string.Empty;
		public static string SoapPassword = string.Empty;
		public static string MembershipState = string.Empty;
		public static DateTime MembershipExpiry = DateTime.MinValue;
		public static bool MembershipOnStop;
		public static bool UpdateOptOut;
		public static bool LoadedCompanyInfo;
		// The company's working-time settings (wtdcompany): the letter of its workforce, the
		// reference period and its fixed date, the default vehicle rule, and which days a new card's
		// employment map marks employed ("all", "none" or "last_day"). A company without them gives
		// the fields no default: DBNull, as the data dictionary gives a column without one.
		public static string CompanyLetter = string.Empty;
		public static object DefaultRp = DBNull.Value;
		public static object DefaultRpFixedDate = DBNull.Value;
		public static object DefaultVehicleRule = DBNull.Value;
		public static string DefaultEmploymentMap = string.Empty;

		public static string ServiceCountry
		{
			get { return tmSettings.ServiceCountry; }
		}

		/// <summary>The local key of the company's head-office site; the given default when it has none.</summary>
		public static object CompanyDefaultSite(SqlConnection sqlCon, object defaultValue)
		{
			return tmSql.Value(sqlCon, "SELECT s.lk_site_no FROM site s JOIN company c ON c.comp_code = s.comp_code AND c.hq_site_no = s.site_no " +
				"WHERE c.comp_code = @p0", CompanyCode) ?? defaultValue;
		}

		/// <summary>The company's top department (the root of its tree); the given default when it has none.</summary>
		public static object CompanyDefaultDepartment(SqlConnection sqlCon, object defaultValue)
		{
			return tmSql.Value(sqlCon, "SELECT lk_id FROM wtd_departments WHERE online_code = @p0 AND comp_letter = @p1 AND lft = 1",
				CompanyCode, CompanyLetter) ?? defaultValue;
		}

		public static string ServiceProductName
		{
			get { return tmSettings.ServiceProductName; }
		}

		/// <summary>Loads the company that is set up (single-company installs).</summary>
		public static void Load(SqlConnection sqlCon)
		{
			DataTable t = Read(sqlCon, "SELECT comp_code FROM company_flags WHERE company_setup = true ORDER BY comp_code LIMIT 1", null);
			if (t.Rows.Count > 0)
				Load(sqlCon, t.Rows[0][0].ToString());
		}

		public static void Load(SqlConnection sqlCon, string compCode)
		{
			Clear();
			CompanyCode = compCode;
			DataTable t = Read(sqlCon, "SELECT name, service_country, on_stop, tm_update_opt_out FROM company WHERE comp_code = @code", compCode);
			if (t.Rows.Count > 0)
			{
				DataRow r = t.Rows[0];
				CompanyName = Text(r[0]);
				tmSettings.ServiceCountry = Text(r[1]);
				MembershipOnStop = r[2] != DBNull.Value && (bool)r[2];
				UpdateOptOut = Text(r[3]) == "true";
			}
			t = Read(sqlCon, "SELECT membership_state, service_code, demo_expiry, soap_user, soap_password FROM company_flags WHERE comp_code = @code", compCode);
			if (t.Rows.Count > 0)
			{
				DataRow r = t.Rows[0];
				MembershipState = Text(r[0]);
				tmSettings.ServiceCode = Text(r[1]);
				if (r[2] != DBNull.Value)
					MembershipExpiry = (DateTime)r[2];
				SoapUser = Text(r[3]);
				SoapPassword = Text(r[4]);
				LoadedCompanyInfo = true;
			}
		}

		public static void Clear()
		{
			CompanyCode = CompanyName = SoapUser = SoapPassword = MembershipState = string.Empty;
			MembershipExpiry = DateTime.MinValue;
			MembershipOnStop = UpdateOptOut = LoadedCompanyInfo = false;
			DefaultRp = DefaultRpFixedDate = DefaultVehicleRule = DBNull.Value;
		}

		/// <summary>The company code kept in the registry, for errors sent before a company is loaded.</summary>
		public static string GetRegCompanyCode()
		{
			return CompanyCode != string.Empty ? CompanyCode : RegistrySettings.GetValue("CompanyCode");
		}

		private static string Text(object o)
		{
			return o == DBNull.Value ? string.Empty : o.ToString();
		}

		private static DataTable Read(SqlConnection sqlCon, string sql, string code)
		{
			DataTable t = new DataTable();
			using (IDbCommand cmd = sqlCon.DbConnection.CreateCommand())
			{
				cmd.CommandText = sql;
				if (code != null)
				{
					IDbDataParameter p = cmd.CreateParameter();
					p.ParameterName = "code";
					p.Value = code;
					cmd.Parameters.Add(p);
				}
				using (IDataReader r = cmd.ExecuteReader())
					t.Load(r);
			}
			return t;
		}
	}
}
