/*
 * Builds links into the service website and opens them in the default browser. GetWebUrl turns a
 * page value into a path with PageName. Sign-up and password reset get a direct link. Every other
 * page first asks a remote endpoint for an access token through GetAccessToken, which posts the
 * stored credentials and hands the last response line to ExtractToken. With a token the link goes
 * through LinkWeb; without one it goes through InitialLogin, carrying the user name, a hashed
 * password and the company, service, country and language codes. OpenWebPage checks that the web
 * server is up before launching the link.
 */
using VelvoVex;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;

using TM.Settings;

using Newtonsoft.Json;

namespace TM.Server {
    public class tmWebsite {

        public enum WebPage {
            Menu,
            TachoReports,
            RtdReports,
            DirectDebit,
            Download,
            TermsConditions,
            Supplies,
            Faq,
            Forum,
            VisitorList,
            VisitorAdd,
            WorkerList,
            WorkerAdd,
            VehicleList,
            VehicleAdd,
            UserList,
            UserAdd,
            AgencyList,
            AgencyAdd,
            SiteList,
            SiteAdd,
            WorkerCalendar,
            DepartmentList,
            DepartmentAdd,
            MarketSectorList,
            MarketSectorAdd,
            SiteRegionList,
            SiteRegionAdd,
            PasswordReset,
            SignUp,
            WebPage,
            _SignInUpdates,
            SoftwareVersions
        };

        /// <summary>
        /// Maps each page to its lowercase path segment. Values with no case (WebPage,
        /// _SignInUpdates, SoftwareVersions) fall to the default, so GetWebUrl(SoftwareVersions)
        /// links to "menu".
        /// </summary>
        private static string PageName(WebPage backSite) {
            switch (backSite) {
                case tmWebsite.WebPage.DirectDebit: return "directdebit";
                case tmWebsite.WebPage.Download: return "download";
                case tmWebsite.WebPage.Faq: return "faq";
                case tmWebsite.WebPage.Menu: return "menu";
                case tmWebsite.WebPage.RtdReports: return "rtdreports";
                case tmWebsite.WebPage.Supplies: return "supplies";
                case tmWebsite.WebPage.TachoReports: return "tachoreports";
                case tmWebsite.WebPage.TermsConditions: return "termsconditions";
                case tmWebsite.WebPage.Forum: return "forum";
                case tmWebsite.WebPage.VisitorList: return "visitorlist";
                case tmWebsite.WebPage.VisitorAdd: return "visitoradd";
                case tmWebsite.WebPage.WorkerList: return "workerlist";
                case tmWebsite.WebPage.WorkerAdd: return "workeradd";
                case tmWebsite.WebPage.VehicleList: return "vehiclelist";
                case tmWebsite.WebPage.VehicleAdd: return "vehicleadd";
                case tmWebsite.WebPage.UserList: return "userlist";
                case tmWebsite.WebPage.UserAdd: return "useradd";
                case tmWebsite.WebPage.AgencyList: return "agencylist";
                case tmWebsite.WebPage.AgencyAdd: return "agencyadd";
                case tmWebsite.WebPage.SiteList: return "sitelist";
                case tmWebsite.WebPage.SiteAdd: return "siteadd";
                case tmWebsite.WebPage.WorkerCalendar: return "workercalendar";
                case tmWebsite.WebPage.DepartmentList: return "departmentlist";
                case tmWebsite.WebPage.DepartmentAdd: return "departmentadd";
                case tmWebsite.WebPage.MarketSectorList: return "marketsectorlist";
                case tmWebsite.WebPage.MarketSectorAdd: return "marketsectoradd";
                case tmWebsite.WebPage.SiteRegionList: return "siteregionlist";
                case tmWebsite.WebPage.SiteRegionAdd: return "siteregionadd";
                case tmWebsite.WebPage.PasswordReset: return "passwordreset";
                case tmWebsite.WebPage.SignUp: return "signup";
                default: return "menu";
            }
        }

        /// <summary>
        /// To get website URL
        /// </summary>
        /// <param name="wPage">
        /// the page to link to.
        /// tmWebsite.WebPage
        /// </param>
        /// <returns>
        /// url
        /// </returns>
        public static string GetWebUrl(WebPage wPage) {
            const string webtoken = "!tmw!";
            // These two pages return before any token request, so they need no stored credentials
            // and make no network call.
            if (wPage == WebPage.SignUp) {
                return tmSettings.SiteUrl + "/signup";
            } else if (wPage == WebPage.PasswordReset) {
                return tmSettings.SiteUrl + "/passwordreset";
            }

            // This call can block for up to the 5-second request timeout. An empty result covers
            // both a failed request and a reply whose status is not 1.
            string token = GetAccessToken(ClientSettings.UserName, ClientSettings.Password);
            string strUrl = string.Empty;

            // Fallback when no token was obtained: the site receives the credentials and the
            // target page name together with redirect=1.
            if (token == string.Empty) {
                strUrl = tmSettings.SiteUrl + "/InitialLogin?username=" + ClientSettings.UserName;
                strUrl += "&password=" + CommonFunctions.MD5hash(ClientSettings.Password + webtoken);
                strUrl += "&keyCode=" + tmCompany.CompanyCode;
                strUrl += "&redirect=1";
                strUrl += "&webPage=" + PageName(wPage);
                strUrl += "&serviceCode=" + tmSettings.ServiceCode;
                strUrl += "&countryCode=" + tmSettings.ServiceCountry;
                strUrl += "&langCode=" + Language.CurrentLangauge;
            } else {
                strUrl = tmSettings.SiteUrl;
                // With a token, only the page name and the token (as twx) travel in the link, and
                // no credentials are included.
                strUrl += "/LinkWeb?webPage=" + PageName(wPage) + "&twx=" + token;
            }
            return strUrl;
        }

        /// <summary>
        /// To open a web page
        /// </summary>
        /// <param name="wPage">
        /// the page to open.
        /// </param>
        /// <returns>
        /// none
        /// </returns>
        public static void OpenWebPage(WebPage wPage) {
            try {
                DateTime lastStatus;
                // lastStatus is filled by the check and is used only to build the server-down
                // message. The method returns without opening anything.
                if (!WebServerInfo.CheckServerIsUp(out lastStatus)) {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(WebServerInfo.GetServerDownMessage(lastStatus));
                    return;
                }
                // Process.Start on a URL string opens it with the system's default handler,
                // normally the browser.
                System.Diagnostics.Process.Start(GetWebUrl(wPage));
            } catch (Exception e) {
                tmMessage.LogError(e, "tmwebsite -> OpenWebPage");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(Language.GetText("msg_404_准备好了吗_new", "This page is not avaliable right now!"), tmSettings.ServiceProductName, e, tmSettings.ClientID);
            }
        }

        /// <summary>
        /// Shape that Json.NET fills from the token reply. ExtractToken treats Status 1 as success
        /// and then reads Token.
        /// </summary>
        private sealed class _Client {
            public int Status { get; set; }
            public string Result { get; set; }
            public string Token { get; set; }
        }

        /// <summary>
        /// To get extrac access token
        /// </summary>
        /// <param name="user">
        /// the username
        /// </param>
        /// <param name="pass">
        /// the validation password
        /// </param>
        /// <returns>
        /// the token from Remote server
        /// </returns>
        public static string GetAccessToken(string user, string pass) {
            // Stays empty whenever anything in the try block throws, so callers get "" instead of
            // an exception.
            string token = string.Empty;
            try {
                //Create web request to post the access API to remote server.
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri("https://token.service.example/RTDApi.aspx"));

                // Routes the request through a proxy object that authenticates with the current
                // user's default credentials.
                WebProxy proxy = new System.Net.WebProxy();
                proxy.UseDefaultCredentials = true;
                proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                httpWebRequest.Proxy = proxy;

                // The timeout is in milliseconds, so a slow server gives up after 5 seconds and
                // yields an empty token.
                httpWebRequest.Timeout = 5000;
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Host = "token.service.example";

                // The request is sent as HTTP/1.0 with KeepAlive set.
                httpWebRequest.ProtocolVersion = HttpVersion.Version10;
                httpWebRequest.KeepAlive = true;

                //Data posted to the remote server (username & password).
                var streamWriter = httpWebRequest.GetRequestStream();
                // The body is assembled by string concatenation from the raw user and pass values.
                string json = "{\"username\" : \"" + user + "\", \"password\" : \"" + pass;

                byte[] jsonBytesarray = Encoding.UTF8.GetBytes(json);
                streamWriter.Write(jsonBytesarray, 0, jsonBytesarray.Length);

                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                string jsonResponse = "";
                // Only a 200 reply is read. Otherwise jsonResponse stays "", ExtractToken builds
                // "[]", and clients[0] throws; that exception is caught below, leaving the token
                // empty.
                if (httpResponse.StatusCode == HttpStatusCode.OK) {
                    StreamReader rd = new StreamReader(httpResponse.GetResponseStream());
                    String line;
                    // Each line overwrites the previous one, so only the last line is parsed. For
                    // a two-line reply, the first line is discarded.
                    while ((line = rd.ReadLine()) != null) {
                        jsonResponse = line;
                    }
                    rd.Close();
                }
                token = ExtractToken(jsonResponse);
            } catch (Exception e) {
                Console.WriteLine("Error Message: " + e.Message);
            }
            return token;
        }

        /// <summary>
        /// Deserialize the JSON format of token back to string of it.
        /// </summary>
        /// <param name="jsonResponse">
        /// the original json typed text
        /// </param>
        /// <returns>
        /// string of token
        /// </returns>
        public static string ExtractToken(string jsonResponse) {
            string token = string.Empty;

            // Double quotes become single quotes, which Json.NET accepts as string delimiters.
            // Wrapping the text in brackets lets a single object deserialize as a one-element
            // list.
            jsonResponse = jsonResponse.Replace('"', '\'');
            List<_Client> clients = JsonConvert.DeserializeObject<List<_Client>>("[" + jsonResponse + "]");

            // Writes the reply's status and result to the console for diagnostics.
            Console.WriteLine(string.Format("Status : {0} \nResult : {1}", clients[0].Status, clients[0].Result));
            // Only status 1 yields the token. Any other status, for example 0, returns "", which
            // sends GetWebUrl down the InitialLogin path.
            if (clients[0].Status == 1) {
                token = clients[0].Token;
            }
            return token;
        }
    }
}
