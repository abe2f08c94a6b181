using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;

// The members of TM.Settings that the synchroniser (022) and its setup use.
namespace TM.Settings
{
	public partial class tmSettings
	{
		// The local PostgreSQL server's folders (ClientCommands' vacuum and reindex).
		public static string PostgreSqlFolder = string.Empty;
		public static string PostgreSqlLogFolder = string.Empty;
		public static string PostgreSqlTempFolder = string.Empty;
		public static bool IsAlphaSever;
		public static bool IsBetaSever;
		public static ApplicationSkins Skin = ApplicationSkins.ZalroVia;

		/// <summary>The client is set up once the server has given it a client id.</summary>
		public static bool IsClientSetup(Linkage L)
		{
			return IsClientSetup(L.SqlCon);
		}

		public static bool IsClientSetup(SqlConnection con)
		{
			int id;
			return int.TryParse(new Flags(con).GetFlag(FlagClientId), out id) && id > 0;
		}

		public static void SetSkin(ApplicationSkins skin)
		{
			Skin = skin;
		}
	}

	public partial class tmCompany
	{
		public static bool MustSynchronise;

		/// <summary>Loads the company with its sync details (must-sync flag, letter, vehicle rule).</summary>
		public static void GetCompanyInfo(SqlConnection con, string compCode)
		{
			Load(con, compCode);
			DataTable t = Read(con, "SELECT must_sync, comp_letter FROM company_flags WHERE comp_code = @code", compCode);
			if (t.Rows.Count > 0)
			{
				MustSynchronise = t.Rows[0][0] != DBNull.Value && (bool)t.Rows[0][0];
				CompanyLetter = Text(t.Rows[0][1]);
			}
			GetWtdCompanyInfo(con, compCode);
		}

		public static void GetWtdCompanyInfo(SqlConnection con, string compCode)
		{
			DataTable t = Read(con, "SELECT defaultvehrule, referenceperiod, referenceperioddate FROM wtdcompany WHERE onlinecode = @code", compCode);
			if (t.Rows.Count > 0)
			{
				DefaultVehicleRule = t.Rows[0][0];
				DefaultRp = t.Rows[0][1];
				DefaultRpFixedDate = t.Rows[0][2];
			}
		}

		/// <summary>The company's top department, or 0.</summary>
		public static int CompanyDefaultDepartment(SqlConnection con)
		{
			return Convert.ToInt32(CompanyDefaultDepartment(con, 0));
		}

		public static void UpdateMustSync(SqlConnection con, string compCode, bool mustSync)
		{
			tmSql.Execute(con, "UPDATE company_flags SET must_sync = @p0 WHERE comp_code = @p1", mustSync, compCode);
			if (compCode == CompanyCode)
				MustSynchronise = mustSync;
		}

		/// <summary>The company's row, as first-run setup fills it from the server (SetupClient).</summary>
		public static void AddCompany(SqlConnection con, string compCode, string name)
		{
			tmSql.Execute(con, "INSERT INTO company (comp_code, name) SELECT @p0, @p1 WHERE NOT EXISTS (SELECT 1 FROM company WHERE comp_code = @p0)", compCode, name);
		}

		public static void UpdateMembership(SqlConnection con, string compCode, string state, DateTime? from, DateTime? to, bool onStop, int demoLength, DateTime? demoExpiry, DateTime lastUpdate)
		{
			tmSql.Execute(con, "UPDATE company_flags SET membership_state = @p0, membership_from = @p1, membership_to = @p2, demo_length = @p3, demo_expiry = @p4 WHERE comp_code = @p5",
				state, from, to, demoLength, demoExpiry, compCode);
			tmSql.Execute(con, "UPDATE company SET on_stop = @p0 WHERE comp_code = @p1", onStop, compCode);
		}

		public static void UpdateServiceDetails(SqlConnection con, string compCode, string serviceCode, string countryCode, string serviceName, string productName)
		{
			tmSql.Execute(con, "UPDATE company_flags SET service_code = @p0, service_name = @p1, service_product_name = @p2 WHERE comp_code = @p3", serviceCode, serviceName, productName, compCode);
			tmSql.Execute(con, "UPDATE company SET service_country = @p0 WHERE comp_code = @p1", countryCode, compCode);
		}

		public static void UpdateSupportDetails(SqlConnection con, string compCode, string tel, string email, string url)
		{
			tmSql.Execute(con, "UPDATE company_flags SET support_tel = @p0, support_email = @p1, site_url = @p2 WHERE comp_code = @p3", tel, email, url, compCode);
		}
	}

	public partial class tmSession
	{
		public static string UserFirstName = string.Empty;
		public static string UserSurname = string.Empty;
		public static string UserDomain = string.Empty;

		/// <summary>The user's rights start afresh; the login's answer sets the chart rights. The login's domain is kept.</summary>
		public static void GetAccessRights(string user, string domain)
		{
			AccessRights = new tmAccessRights();
			UserDomain = domain;
		}
	}

	public enum tmPartnerType
	{
		RTD
	}

	public enum ApplicationSkins
	{
		ZalroVia, AA, Abbey, Bradeto, Braritia, Fellows_Dorvolix, Fenbedor, Jalberex, Man, NORTERO, Norrolia, NorteRa,
		PeldaTor, RHACS, Recovery, SYMERIO, Seldezo, Selmedor, Veltalix, WELTAVIK, Zalrivex
	}

	public partial class tmFunctions
	{
		/// <summary>The skin named like the service code (case aside), else the default one.</summary>
		public static ApplicationSkins GetSkinFromServiceCode(string serviceCode, string country)
		{
			foreach (ApplicationSkins skin in Enum.GetValues(typeof(ApplicationSkins)))
			{
				if (string.Equals(skin.ToString(), serviceCode, StringComparison.OrdinalIgnoreCase))
					return skin;
			}
			return ApplicationSkins.ZalroVia;
		}

		public static void SetSkinInRegistry(ApplicationSkins skin)
		{
			RegistrySettings.SetValue("Skin", skin.ToString());
		}

		public static bool MemberExists(int lkMemCode, SqlConnection con)
		{
			return con.QueryInt32("SELECT count(*)::integer FROM member WHERE lk_mem_code = " + lkMemCode) > 0;
		}

		/// <summary>Opens a help file beside the program: the one the start names for the default language and skin unless another is given.</summary>
		public static void LoadHelp(string helpFile = "tm.help.eng.tm.chm")
		{
			string path = System.IO.Path.Combine(Application.StartupPath, helpFile);
			// Mono on Linux tries to run a document and fails ("Access denied") instead of handing it to
			// the desktop's opener, so the opener is called there.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open", "\"" + path + "\"");
			else
				System.Diagnostics.Process.Start(path);
		}
	}

	/// <summary>
	/// Local and server keys of the synced records: each record keeps the server's key beside
	/// its local one, and these look one up from the other (0 when there is none).
	/// </summary>
	public partial class tmCache
	{
		static int Lookup(SqlConnection con, string table, string want, string key, long value)
		{
			object o = tmSql.Value(con, "SELECT " + want + " FROM " + table + " WHERE " + key + " = @p0 LIMIT 1", value);
			return o == null ? 0 : Convert.ToInt32(o);
		}

		public static int GetMemberLkCode(int memCode, SqlConnection con) { return Lookup(con, "member", "lk_mem_code", "mem_code", memCode); }
		public static int GetSiteNo(int lkSiteNo, SqlConnection con) { return Lookup(con, "site", "site_no", "lk_site_no", lkSiteNo); }
		public static int GetSiteLkNo(int siteNo, SqlConnection con) { return Lookup(con, "site", "lk_site_no", "site_no", siteNo); }
		public static int GetSiteRegionRecId(int lkRecId, SqlConnection con) { return Lookup(con, "site_region", "rec_id", "lk_rec_id", lkRecId); }
		public static int GetSiteRegionLkRecId(int recId, SqlConnection con) { return Lookup(con, "site_region", "lk_rec_id", "rec_id", recId); }
		public static int GetSiteAreaRecId(int lkRecId, SqlConnection con) { return Lookup(con, "site_area", "rec_id", "lk_rec_id", lkRecId); }
		public static int GetSiteAreaLkRecId(int recId, SqlConnection con) { return Lookup(con, "site_area", "lk_rec_id", "rec_id", recId); }
		public static int GetMarketSectorRecId(int lkRecId, SqlConnection con) { return Lookup(con, "tg_market_sector", "rec_id", "lk_rec_id", lkRecId); }
		public static int GetMarketSectorLkRecId(int recId, SqlConnection con) { return Lookup(con, "tg_market_sector", "lk_rec_id", "rec_id", recId); }
		public static int GetCustomerContractRecId(int lkRecId, SqlConnection con) { return Lookup(con, "tg_customer_contract", "rec_id", "lk_rec_id", lkRecId); }
		public static int GetCustomerContractLkRecId(int recId, SqlConnection con) { return Lookup(con, "tg_customer_contract", "lk_rec_id", "rec_id", recId); }
		public static int GetAgencyRecId(int lkRecId, SqlConnection con) { return Lookup(con, "tg_agency", "rec_id", "lk_rec_id", lkRecId); }
		public static int GetAgencyLkRecId(int recId, SqlConnection con) { return Lookup(con, "tg_agency", "lk_rec_id", "rec_id", recId); }
		public static int GetDepartmentId(long lkId, SqlConnection con) { return Lookup(con, "wtd_departments", "id", "lk_id", lkId); }
		public static int GetDepartmentLkId(long id, SqlConnection con) { return Lookup(con, "wtd_departments", "lk_id", "id", id); }
		public static int GetVisitCompanyId(SqlConnection con, int lkId) { return Lookup(con, "wtd_visitors_comps", "id", "lk_id", lkId); }
		public static int GetVisitCompanyLkId(SqlConnection con, int id) { return Lookup(con, "wtd_visitors_comps", "lk_id", "id", id); }
		public static int GetVisitPeopleId(SqlConnection con, int lkId) { return Lookup(con, "wtd_visitors_people", "id", "lk_id", lkId); }
		public static int GetVisitPeopleLkId(SqlConnection con, int id) { return Lookup(con, "wtd_visitors_people", "lk_id", "id", id); }
		public static int GetCardIssueLkRRID(SqlConnection con, int rrid) { return Lookup(con, "tg_card_issue", "lk_rrid", "rrid", rrid); }

		// The lookups above read the database each time, so there is nothing kept to clean.
		public static void CleanMemberCache(int lkMemCode, int memCode) { }
		public static void CleanSiteCache(int lkSiteNo, int siteNo) { }
		public static void CleanSiteRegionCache() { }
		public static void CleanSiteAreaCache() { }
		public static void CleanMarketSectorCache() { }
		public static void CleanCustomerContractCache() { }
		public static void CleanDepartmentCache(long lkId, long id) { }
	}

	/// <summary>Lets the user pick the language the program shows its texts in.</summary>
	public class frmLanguageOptions : Form
	{
		private ListBox lstLanguages = new ListBox();
		public bool LanguageChanged;

		public frmLanguageOptions()
		{
			Text = VelvoVex.Language.GetText("LanguageOptions", "Language Options");
			Button ok = new Button();
			ok.Text = VelvoVex.Language.GetText("OK", "OK");
			ok.Dock = DockStyle.Bottom;
			ok.Click += new EventHandler(ok_Click);
			lstLanguages.Dock = DockStyle.Fill;
			foreach (string lang in new string[] { "ENG", "DEU" })
				lstLanguages.Items.Add(lang);
			lstLanguages.SelectedItem = VelvoVex.Language.CurrentLangauge;
			Controls.Add(lstLanguages);
			Controls.Add(ok);
		}

		private void ok_Click(object sender, EventArgs e)
		{
			string lang = lstLanguages.SelectedItem as string;
			if (lang != null && lang != VelvoVex.Language.CurrentLangauge)
			{
				VelvoVex.Language.SetLanguage(lang);
				RegistrySettings.SetValue("Language", lang);
				LanguageChanged = true;
			}
			Close();
		}
	}
}
