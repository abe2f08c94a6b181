/*
 * Holds the web-service connection settings in static fields, which LoadProxyConfiguration fills
 * from ict_* flags and Save writes back. The setters change only the fields, so a change is stored
 * only once Save runs. The Proxy property builds a new web proxy from the fields on each read.
 */
using System;
using System.Net;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Settings
{
	/// <summary>
	/// The internet connection settings of the web-service proxies (proxy, its sign-in, timeout,
	/// keep-alive, compression), kept in the local flags table as ict_* rows.
	/// </summary>
	public class TMProxy
	{
		public static bool IctUseInternetExplorer = true;
		public static bool IctNoProxy;
		public static string IctProxyServer = string.Empty;
		public static bool IctProxyBypass;
		public static string IctProxyBypassList = string.Empty;
		public static bool IctProxySecure;
		public static string IctProxyUser = string.Empty;
		public static string IctProxyPassword = string.Empty;
		public static string IctProxyDomain = string.Empty;
		public static bool IctProxyNTLM;
		public static int IctWebServiceTimeOut = 100000;
		public static bool IctForceKeepAlive10;
		public static bool IctCompression;
		public static bool IctExpect100Changed;

		public static int WebServiceTimeOutSecs
		{
			// Integer division truncates: the default 100000 ms gives 100, and 1500 ms would give
			// 1.
			get { return IctWebServiceTimeOut / 1000; }
		}

		/// <summary>The proxy the web-service calls go through: the system's, none, or the one set.</summary>
		public static IWebProxy Proxy
		{
			get
			{
				IWebProxy proxy;
				// No proxy returns before any credentials are set, so the sign-in settings then
				// have no effect.
				if (IctNoProxy)
					return null;
				if (IctUseInternetExplorer || IctProxyServer == string.Empty)
					proxy = WebRequest.GetSystemWebProxy();
				else
					proxy = new WebProxy("http://" + IctProxyServer, IctProxyBypass,
						IctProxyBypassList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
				// NTLM takes precedence: with it set, the user, password and domain are ignored.
				if (IctProxyNTLM)
					proxy.Credentials = CredentialCache.DefaultCredentials;
				else if (IctProxySecure)
					proxy.Credentials = new NetworkCredential(IctProxyUser, IctProxyPassword, IctProxyDomain);
				return proxy;
			}
		}

		public static void SetProxy(bool useIE, bool noProxy, string server, int port, bool bypassLocal, string bypassList, int timeOut, bool keepAlive10)
		{
			IctUseInternetExplorer = useIE;
			IctNoProxy = noProxy;
			// The port is added only to a non-empty server: "proxy" and 8080 become "proxy:8080";
			// an empty server stays empty and the port is dropped.
			IctProxyServer = server == string.Empty ? string.Empty : server + ":" + port;
			IctProxyBypass = bypassLocal;
			IctProxyBypassList = bypassList;
			IctWebServiceTimeOut = timeOut;
			IctForceKeepAlive10 = keepAlive10;
		}

		public static void SetProxyAuthentification(bool secure, string user, string password, string domain, bool ntlm)
		{
			IctProxySecure = secure;
			IctProxyUser = user;
			IctProxyPassword = password;
			IctProxyDomain = domain;
			IctProxyNTLM = ntlm;
		}

		public static void SetIctKeepAlive(bool keepAlive)
		{
			// The flag means forced HTTP/1.0, so it is the inverse of keep-alive.
			IctForceKeepAlive10 = !keepAlive;
		}

		/// <summary>Forces HTTP/1.0 without keep-alive after the server dropped a kept-alive connection.</summary>
		public static void SetForceKeepAlive()
		{
			IctForceKeepAlive10 = true;
		}

		public static void LoadProxyConfiguration(SqlConnection sqlCon)
		{
			Flags f = new Flags(sqlCon);
			// ict_use_ie is on unless the flag is exactly "false"; every other boolean here is on
			// only when it is exactly "true".
			IctUseInternetExplorer = f.GetFlag("ict_use_ie") != "false";
			IctNoProxy = f.GetFlag("ict_no_proxy") == "true";
			IctProxyServer = f.GetFlag("ict_proxy_server");
			IctProxyBypass = f.GetFlag("ict_proxy_bypass") == "true";
			IctProxyBypassList = f.GetFlag("ict_proxy_bypass_list");
			IctProxySecure = f.GetFlag("ict_proxy_secure") == "true";
			IctProxyUser = f.GetFlag("ict_proxy_user");
			IctProxyPassword = f.GetFlag("ict_proxy_password");
			IctProxyDomain = f.GetFlag("ict_proxy_domain");
			IctProxyNTLM = f.GetFlag("ict_proxy_ntlm") == "true";
			IctForceKeepAlive10 = f.GetFlag("ict_keep_alive10") == "true";
			IctCompression = f.GetFlag("ict_compression") == "true";
			int timeOut;
			// A missing, unparsable or non-positive timeout keeps the value the field already
			// holds.
			if (int.TryParse(f.GetFlag("ict_timeout"), out timeOut) && timeOut > 0)
				IctWebServiceTimeOut = timeOut;
			// This changes the process-wide ServicePointManager setting and only ever turns it
			// off; Save does not store it and nothing here sets it back.
			if (f.GetFlag("USEEXPECT100") == "false")
				ServicePointManager.Expect100Continue = false;
		}

		public static void Save(SqlConnection sqlCon)
		{
			Flags f = new Flags(sqlCon);
			f.SaveFlag("ict_use_ie", IctUseInternetExplorer ? "true" : "false");
			f.SaveFlag("ict_no_proxy", IctNoProxy ? "true" : "false");
			f.SaveFlag("ict_proxy_server", IctProxyServer);
			f.SaveFlag("ict_proxy_bypass", IctProxyBypass ? "true" : "false");
			f.SaveFlag("ict_proxy_bypass_list", IctProxyBypassList);
			f.SaveFlag("ict_proxy_secure", IctProxySecure ? "true" : "false");
			f.SaveFlag("ict_proxy_user", IctProxyUser);
			f.SaveFlag("ict_proxy_password", IctProxyPassword);
			f.SaveFlag("ict_proxy_domain", IctProxyDomain);
			f.SaveFlag("ict_proxy_ntlm", IctProxyNTLM ? "true" : "false");
			f.SaveFlag("ict_keep_alive10", IctForceKeepAlive10 ? "true" : "false");
			f.SaveFlag("ict_compression", IctCompression ? "true" : "false");
			f.SaveFlag("ict_timeout", IctWebServiceTimeOut.ToString());
		}
	}
}
