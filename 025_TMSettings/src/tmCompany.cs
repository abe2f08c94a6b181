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
