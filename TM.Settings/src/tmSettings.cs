using System;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Settings
{
	/// <summary>
	/// The program's settings: read from the local flags table (user "*") by LoadFlags, and set
	/// by tmCompany.Load for the company's service details.
	/// </summary>
	public partial class tmSettings
	{
		public const string FlagClientId = "client_id";
		public const string FlagMultiCompany = "multi_company";
		public const string FlagWebServiceUrl = "tacho_webservice_url";
		public const string FlagWtdWebServiceUrl = "wtd_webservice_url";

		private static SqlConnection sqlCon;

		public static int ClientID;
		public static bool MultiCompany;
		public static string Tacho_WebService_URL = string.Empty;
		public static string WTD_WebService_URL = string.Empty;
		public static string ServiceCode = string.Empty;
		public static string ServiceCountry = string.Empty;
		/// <summary>The service a new member is linked to (member_type_lnk.service_type).</summary>
		public static string DefaultServiceType = "WTD";
		public static string ServiceProductName = "Zenvavia.NET";
		public static string SupportEmail = string.Empty;
		public static string SupportTel = string.Empty;
		public static string SiteUrl = string.Empty;
		/// <summary>The company's own web address that the sign-in menus show; empty when it has none.</summary>
		public static string WebURL = string.Empty;
		public static string CardReaderName = string.Empty;
		public static bool SoapLogOn = RegistrySettings.GetBoolean("SoapLog");
		public static EventLogger SoapLog = new EventLogger(SoapLogOn, "soap");
		public static Version ServerLatestAppVersion;
		public static Version ServerAppVersionRecommended;
		public static Version ServerAppVersionRequired;
		public static ScannerSource ScannerSource = new ScannerSource();

		/// <summary>The TM errors 020's tmMessage logs (it subscribes; nothing in the parts raises it).</summary>
		public static event ExceptionEventHandler ExceptionFired;

		/// <summary>The skin the program shows, from the registry's "Skin" (GetSkin).</summary>
		public static ApplicationSkins AppSkin = ApplicationSkins.ZalroVia;

		public static ApplicationSkins GetSkin()
		{
			AppSkin = tmFunctions.GetSkinFromServiceCode(RegistrySettings.GetValue("Skin"), null);
			return AppSkin;
		}

		public static string CurrentTimeZone
		{
			get { return TimeZone.CurrentTimeZone.StandardName; }
		}

		public static void LoadFlags(Linkage L)
		{
			sqlCon = L.SqlCon;
			Flags flags = new Flags(sqlCon);
			int.TryParse(flags.GetFlag(FlagClientId), out ClientID);
			MultiCompany = flags.GetFlag(FlagMultiCompany) == "true";
			Tacho_WebService_URL = flags.GetFlag(FlagWebServiceUrl);
			WTD_WebService_URL = flags.GetFlag(FlagWtdWebServiceUrl);
			LoadInternetConnectionFlags(sqlCon);
		}

		public static void LoadInternetConnectionFlags(SqlConnection con)
		{
			TMProxy.LoadProxyConfiguration(con);
		}

		public static bool IsMultiCompany(Linkage L)
		{
			// The system menu saves the flag as bool.ToString() ("True").
			return string.Equals(new Flags(L.SqlCon).GetFlag(FlagMultiCompany), "true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The client id the server gave this install; kept in the flags.</summary>
		public static void SetClientID(int clientId)
		{
			ClientID = clientId;
			if (sqlCon != null)
				new Flags(sqlCon).SaveFlag(FlagClientId, clientId.ToString());
		}

		/// <summary>
		/// None for a member company; OnMembershipStop when its membership is on stop; Non_Member
		/// when it is not a member (no live or demo membership, or the demo has expired).
		/// </summary>
		public static OnStopStates CheckCompanyOnStop()
		{
			switch (tmCompany.MembershipState)
			{
				case "live":
				case "live_foc":
				case "demo_reset_on_next_login":
					break;
				case "demo":
					if (tmCompany.MembershipExpiry < DateTime.Now)
						return OnStopStates.Non_Member;
					break;
				default:
					return OnStopStates.Non_Member;
			}
			return tmCompany.MembershipOnStop ? OnStopStates.OnMembershipStop : OnStopStates.None;
		}

		public static string CreateUserAgent()
		{
			return ClientSettings.AppName + "/" + ClientSettings.AppVersion + " (" + Environment.OSVersion + ")";
		}
	}

	/// <summary>The scanner the analogue-chart scanning uses, as the session details report it.</summary>
	public partial class ScannerSource
	{
		public string ScannerName = string.Empty;
		public int ThresholdOffset;
		public string DriverVersion = string.Empty;
		public string TwainProtocol = string.Empty;
		public ScannerAPIOptions ScannerAPI;
	}
}
