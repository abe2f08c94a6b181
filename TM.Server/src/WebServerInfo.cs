/*
 * Static helpers that test and use the client's connection to its web servers. They build service
 * URLs from settings and run reachability tests that return a readable report plus an HTTP status.
 * They fetch version, status, name and clock data through the TGAccess_S SOAP client, and turn
 * failed web calls into retry decisions. The static constructor hooks certificate checking into
 * ServicePointManager the first time the class is used. The tests and HandleException share
 * process-wide state: TM.Settings.TMProxy, ServicePointManager.Expect100Continue, and a static
 * list of recent errors that HttpErrorCheck reads to cap repeated retries.
 */
using System;
using System.Windows.Forms;
using System.Net;
using VelvoVex;
using VelvoVex.SQL;

using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using TM.Server.WebService4;


namespace TM.Server
{
    public class WebServerInfo
    {
        /// <summary>
        /// Connection handed in through SetSqlConnection. HandleException passes it to TMProxy.Save
        /// and wraps it in a new SqlConnection to persist a flag, so it should be set before
        /// HandleException runs.
        /// </summary>
        private static SqlConnection s_sqlCon = null;
        /// <summary>
        /// Name parts and version suffixes joined by LoginUrl and SignUpUrl. LoginVersion and
        /// SignUpVersion expose the suffixes on their own.
        /// </summary>
        private static string m_ulsLogin = "login";
        private static string m_ulsLoginVersion = "v405";
        private static string m_ulsSignUp = "usersignup";
        private static string m_ulsSignUpVersion = "v302";

        /// <summary>
        /// Fragments placed between a configured base URL and an endpoint name. No separator is
        /// added on either side of them.
        /// </summary>
        private static string m_ulsLoginPath = "Data/";
        private static string m_soapPath = "/webservice/";

        /// <summary>
        /// Shared by every caller in the process. Entries are only appended, in call order, and
        /// removed only by HttpErrorClear. HttpErrorCheck relies on that order when it scans
        /// backwards.
        /// </summary>
        private static List<HttpErrorLog> m_httpErrorLog = new List<HttpErrorLog>();

        static WebServerInfo()
        {
            // Registered with += on the process-wide ServicePointManager, so it joins any other
            // handlers. It applies to every HTTPS request made through ServicePointManager once
            // this class has been touched.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(CheckValidationResult);
        }

        public WebServerInfo()
        {
        }

        /// <summary>
        /// Stores the reference only; nothing is opened or checked here.
        /// </summary>
        public static void SetSqlConnection(SqlConnection sqlCon)
        {
            s_sqlCon = sqlCon;
        }

        /// <summary>
        /// Probes LoginUrl and throws away the report and status code. The overload below returns
        /// them.
        /// </summary>
        public static bool TestPhpWebConnection()
        {
            string message;
            int httpResponseCode;
            return CheckConnection(LoginUrl, out message, out httpResponseCode);
        }

        public static bool TestPhpWebConnection(out string message, out int httpResponseCode)
        {
            return CheckConnection(LoginUrl, out message, out httpResponseCode);
        }

        /// <summary>
        /// Probes TachoAccessUrlTest, which is TgAccess3Url plus a fixed query string. The report
        /// and status code are discarded.
        /// </summary>
        public static bool TestMonoWebConnection()
        {
            string message;
            int httpResponseCode;
            return CheckConnection(TachoAccessUrlTest , out message, out httpResponseCode);
        }

        public static bool TestMonoWebConnection(out string message, out int httpResponseCode)
        {
            return CheckConnection(TachoAccessUrlTest, out message, out httpResponseCode);
        }



        /// <summary>
        /// Sends a plain GET to url and builds a multi-line report in message. Returns true only
        /// when a response arrives without an exception. httpResponseCode stays 0 when no HTTP
        /// response was received at all, for example on a timeout or a name lookup failure.
        /// </summary>
        private static bool CheckConnection(string url, out string message, out int httpResponseCode)
        {
            httpResponseCode = 0;
            string Newline = System.Environment.NewLine;
            message = string.Empty;

            try
            {
                // This header is written before any request is made, so it appears at the top of
                // the report on success as well as on failure.
                message += "Server: ";
                message += Newline;
                message += "Connection Failed!";
                message += Newline;
                message += Newline;
                
                // A malformed url throws here. That is not a WebException, so the generic catch
                // handles it.
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);

                webRequest.Proxy = TM.Settings.TMProxy.Proxy;
                // 5000 ms; a server that answers more slowly is reported as a failure.
                webRequest.Timeout = 5000;
                // With the NTLM option set, the current Windows credentials are sent, and the
                // authenticated connection may be reused by later requests.
                if (TM.Settings.TMProxy.IctProxyNTLM)
                {
                    webRequest.UseDefaultCredentials = true;
                    webRequest.UnsafeAuthenticatedConnectionSharing = true;
                }
                // This option turns off keep-alive and falls back to HTTP/1.0 for this probe only.
                if (TM.Settings.TMProxy.IctForceKeepAlive10)
                {
                    webRequest.KeepAlive = false;
                    webRequest.ProtocolVersion = HttpVersion.Version10;
                }

                string server = webRequest.RequestUri.ToString();
                // When the URL contains "/Data/", only the part before it is shown. Otherwise the
                // whole URL is shown.
                int dataIndex = server.IndexOf("/Data/");
                if (dataIndex >= 0)
                    server = server.Substring(0, dataIndex);

                message += "Test non-SSL connection to server: ";
                message += Newline;
                message += server;
                message += Newline;
                message += Newline;

                // HttpWebRequest throws a WebException for error statuses such as 404 or 407.
                // Reaching the next line therefore means the server returned a success status.
                HttpWebResponse httpResponse =  (HttpWebResponse)webRequest.GetResponse();

                message += "Connection OK";
                message += Newline;
                message += ((int)httpResponse.StatusCode).ToString() + " " + httpResponse.StatusDescription;
                message += Newline;
                message += Newline;
                message += "End Status Message";
                message += Newline;
                message += Newline;

                // Captured before Close so the code is still available to the caller after the
                // response is released.
                httpResponseCode = (int)httpResponse.StatusCode;
                httpResponse.Close();

                return true;
            }
            catch (WebException e)
            {
                message += "Connection Failed!";
                message += Newline;
                message += "==================";
                message += Newline;
                message += Newline;

                // Response is an HttpWebResponse only when the server actually answered with an
                // error status. Timeouts and connection failures leave it null and fall to the
                // else branch.
                if (e.Response is HttpWebResponse)
                {
                    HttpWebResponse httpResponse = (HttpWebResponse)e.Response;
                    httpResponseCode = (int)httpResponse.StatusCode;

                    message += "Status: " + httpResponse.StatusDescription;
                    message += Newline;

                    // 407 means the proxy in TM.Settings.TMProxy rejected the credentials, so the
                    // report points the user at those settings.
                    if (httpResponse.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        message += Newline;
                        message += "Please Re-Enter and verify TachoManager proxy settings";
                        message += Newline;
                    }
                }
                else
                {
                    message += "No Connection!";
                    message += Newline;
                    message += e.Message;
                }

                return false;
            }
            catch (Exception e)
            {
                // Any non-web failure, including a bad URL, ends here with only the exception text
                // added.
                message += "Connection Failed!";
                message += Newline;
                message += "==================";
                message += Newline;
                message += Newline;

                message += "Generic Error";
                message += Newline;
                message += e.Message;

                return false;
            }
            finally
            {
                // Runs on every path, so each probe's full report is written to the console and to
                // SoapLog whether it passed or failed.
                Console.WriteLine(message);
                TM.Settings.tmSettings.SoapLog.LogEvent(message);
            }

        }

        #region Web Service

        /// <summary>
        /// Tests the SOAP endpoint by calling GetServerStatus through a TGAccess_S client with the
        /// configured proxy and a 10000 ms timeout. Success depends only on the call not throwing;
        /// the returned status is not inspected.
        /// </summary>
        public static bool TestSoapWebService(out string message, out int httpResponseCode)
        {
            httpResponseCode = 0;
            string Newline = System.Environment.NewLine;
            message = string.Empty;

            //handle soap web service error
            System.Net.HttpWebResponse httpResponse;

            try
            {
                message += "SOAP";
                message += Newline;
                message += "====";
                message += Newline;
                message += Newline;

                TGAccess_S TachoAccess = new TGAccess_S();
                TachoAccess.Proxy = TM.Settings.TMProxy.Proxy;
                TachoAccess.Timeout = 10000;

                // Reads the URL the client will call so the report names the actual endpoint.
                string url = TachoAccess.Url;

                message += "Server: ";
                message += Newline;
                message += url;
                message += Newline;
                message += Newline;

                TachoAccess.GetServerStatus();

                // Set to 200 by hand, because the SOAP client does not expose the HTTP response on
                // success.
                httpResponseCode = (int)HttpStatusCode.OK;

                message += "End Status Message";
                message += Newline;

                return true;
            }
            catch (System.Net.WebException e)
            {
                // Same failure formatting as CheckConnection. A 407 from the proxy is called out,
                // and httpResponseCode carries the server's status when one was sent.
                message += "Connection Failed!";
                message += Newline;
                message += "==================";
                message += Newline;
                message += Newline;

                if (e.Response is System.Net.HttpWebResponse)
                {
                    httpResponse = (System.Net.HttpWebResponse)e.Response;
                    httpResponseCode = (int)httpResponse.StatusCode;

                    message +=  "Status: " + httpResponse.StatusDescription;
                    message += Newline;

                    if (httpResponse.StatusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        message += Newline;
                        message += "Please Re-Enter and verify TachoManager proxy settings";
                        message += Newline;
                    }
                }
                else
                {
                    message += "No Connection!";
                    message += Newline;
                    message += e.Message;
                }

                return false;
            }
            catch (System.Exception e)
            {
                message += "Connection Failed!";
                message += Newline;
                message += "==================";
                message += Newline;
                message += Newline;

                message += "Generic Error";
                message += Newline;
                message += e.Message;

                return false;
            }
            finally
            {
                Console.WriteLine(message);
                TM.Settings.tmSettings.SoapLog.LogEvent(message);
            }
        }

        #endregion

        //current validation routine
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts a certificate only when the platform found no policy errors. Any chain, name
            // or availability error rejects the connection after logging the error flags.
            if (errors == SslPolicyErrors.None)
                return true;

            Console.WriteLine("Certificate Error: {0}", errors);
            return false;
        }


        public static string LoginVersion
        {
            get { return m_ulsLoginVersion; }
        }

        public static string SignUpVersion
        {
            get { return m_ulsSignUpVersion; }
        }

        /// <summary>
        /// No separators are inserted, so the configured base must end with a slash. For a base
        /// ending in "/", the result is base + "Data/loginv405".
        /// </summary>
        public static string LoginUrl
        {
            get { return TM.Settings.tmSettings.WTD_WebService_URL + m_ulsLoginPath + m_ulsLogin + LoginVersion; }
        }

        public static string SignUpUrl
        {
            // Joins the configured base, the sign-up name, the login name and the sign-up version,
            // with no separators.
            get { return TM.Settings.tmSettings.WTD_WebService_URL + m_ulsSignUp + m_ulsLogin + SignUpVersion; }
        }

        public static string TgAccess3Url
        {
            // Each endpoint URL is Tacho_WebService_URL + "/webservice/" + a fixed file name,
            // rebuilt from the current settings on every read.
            get { return TM.Settings.tmSettings.Tacho_WebService_URL + m_soapPath + "webService3.exe"; }
        }

        public static string TgAccess4Url
        {
            get { return TM.Settings.tmSettings.Tacho_WebService_URL + m_soapPath + "webService4.exe"; }
        }

        public static string TgAccessSUrl
        {
            get { return TM.Settings.tmSettings.Tacho_WebService_URL + m_soapPath + "webServiceS.exe"; }
        }

        public static string TgAccess4anUrl
        {
            get { return TM.Settings.tmSettings.Tacho_WebService_URL + m_soapPath + "webService4.aspx"; }
        }

        public static string TgAccess4RemoteDownloadUrl
        {
            get { return TM.Settings.tmSettings.Tacho_WebService_URL + m_soapPath + "TGAccess4MobileDownload.aspx"; }
        }

        public static string TgAccess4sdiUrl
        {
            get { return TM.Settings.tmSettings.Tacho_WebService_URL + m_soapPath + "wtdAccess4Sdi.aspx"; }
        }

        public static string TachoAccessUrlTest
        {
            // Appends a fixed query string to the webService3 URL. It is used only as a
            // reachability target by TestMonoWebConnection.
            get { return TgAccess3Url + "?input=hello,2,true,false,4,true"; }
        }



        /// <summary>
        /// Asks the server for the newest client version and parses it with
        /// CommonFunctions.GetVersion. The result is stored in tmSettings.ServerLatestAppVersion
        /// and also returned.
        /// </summary>
        public static Version GetLatestAvailableAppVersion()
        {
            Version version = null;
            string versionName = string.Empty;

            try
            {
                TGAccess_S TachoAccess = new TGAccess_S();
                TachoAccess.Timeout = 5000;
                versionName = TachoAccess.GetLatestTMClientVersion("ORG", TM.Settings.tmSettings.ServiceCode, TM.Settings.tmSettings.ServiceCountry);

                // An empty reply skips parsing, so null is returned and stored.
                if (versionName != string.Empty)
                {
                    version = CommonFunctions.GetVersion(versionName);
                }

                // On success this overwrites the stored value, even with null. On an exception the
                // stored value is left as it was, null is returned, and the failure is only
                // logged.
                TM.Settings.tmSettings.ServerLatestAppVersion = version;
            }
            catch (Exception e)
            {
                VelvoVex.ClientSettings.Log.LogEvent("Info: GetLatestAvailableAppVersion Request Failed");
                VelvoVex.ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(e));
            }

            return version;
        }

        /// <summary>
        /// Same flow as GetLatestAvailableAppVersion, but it also sends the company code, the
        /// running version and the client ID. The parsed result is stored in
        /// ServerAppVersionRecommended.
        /// </summary>
        public static Version GetMinimumAppVersion()
        {
            Version version = null;
            string versionName = string.Empty;

            try
            {
                TGAccess_S TachoAccess = new TGAccess_S();
                TachoAccess.Timeout = 5000;
                versionName = TachoAccess.GetMinimumTMClientVersion("ORG", TM.Settings.tmSettings.ServiceCode, TM.Settings.tmSettings.ServiceCountry, TM.Settings.tmCompany.CompanyCode, ClientSettings.AppVersion.ToString(), TM.Settings.tmSettings.ClientID);

                if (versionName != string.Empty)
                {
                    version = CommonFunctions.GetVersion(versionName);
                }

                TM.Settings.tmSettings.ServerAppVersionRecommended = version;
            }
            catch (Exception e)
            {
                VelvoVex.ClientSettings.Log.LogEvent("Info: GetMinimumAppVersion Request Failed");
                VelvoVex.ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(e));
            }


            return version;
        }

        /// <summary>
        /// Same flow again, with the same extra arguments. The parsed result is stored in
        /// ServerAppVersionRequired.
        /// </summary>
        public static Version GetRequiredAppVersion()
        {
            Version version = null;
            string versionName = string.Empty;

            try
            {
                TGAccess_S TachoAccess = new TGAccess_S();
                TachoAccess.Timeout = 5000;

                versionName = TachoAccess.GetRequiredTMClientVersion("ORG", TM.Settings.tmSettings.ServiceCode, TM.Settings.tmSettings.ServiceCountry, TM.Settings.tmCompany.CompanyCode, ClientSettings.AppVersion.ToString(), TM.Settings.tmSettings.ClientID);

                if (versionName != string.Empty)
                {
                    version = CommonFunctions.GetVersion(versionName);
                }

                TM.Settings.tmSettings.ServerAppVersionRequired = version;
            }
            catch (Exception e)
            {
                VelvoVex.ClientSettings.Log.LogEvent("Info: GetMinimumAppVersion Request Failed");
                VelvoVex.ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(e));
            }


            return version;
        }


        /// <summary>
        /// Makes a fresh server call each time; it does not read the value stored by an earlier
        /// call. Returns true only when the server's minimum version is greater than the running
        /// version.
        /// </summary>
        public static bool IsOlderThanMinimumVersion()
        {
            try
            {
                Version minVersion = WebServerInfo.GetMinimumAppVersion();
                Version currentVersion = VelvoVex.ClientSettings.AppVersion;

                // If the request failed or the server sent nothing, minVersion is null and the
                // result is false, either from the comparison or from the catch. An unreachable
                // server therefore never forces this check.
                if (minVersion > currentVersion)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                VelvoVex.ClientSettings.Log.LogEvent("Info: Error in SoftwareUpdateAvailable");
                VelvoVex.ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(e));
                return false;
            }
        }

        /// <summary>
        /// Same comparison against the required version from GetRequiredAppVersion, with the same
        /// false result when no version can be obtained.
        /// </summary>
        public static bool IsOlderThanRequiredVersion()
        {
            try
            {
                Version minVersion = WebServerInfo.GetRequiredAppVersion();
                Version currentVersion = VelvoVex.ClientSettings.AppVersion;

                if (minVersion > currentVersion)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                VelvoVex.ClientSettings.Log.LogEvent("Info: Error in SoftwareUpdateAvailable");
                VelvoVex.ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(e));
                return false;
            }
        }

        /// <summary>
        /// Any failure, including a timeout, becomes null. Callers cannot tell an unreachable
        /// server from one that sent no status.
        /// </summary>
        public static ServerStatus GetServerStatus()
        {
            try
            {
                TGAccess_S TachoAccess = new TGAccess_S();
                return TachoAccess.GetServerStatus();
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// A null status, meaning the server could not be queried, counts as up. Only an explicit
        /// serverUp of false reports the server as down.
        /// </summary>
        public static bool CheckServerIsUp()
        {
            ServerStatus ss = GetServerStatus();

            if (ss != null && !ss.serverUp)//down
            {
                return false;
            }

            return true;
        }

        public static bool CheckServerIsUp(out DateTime dtDownTill)
        {
            // This placeholder is returned whenever the server is up or its status is unknown; it
            // is replaced only in the down case.
            dtDownTill = new DateTime(1, 1, 1);
            ServerStatus ss = GetServerStatus();

            if (ss != null && !ss.serverUp)//down
            {
                dtDownTill = ss.downTill.ToLocalTime();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the localized "down until" text. ToLocalTime leaves a value that is already local
        /// unchanged, so passing the result of CheckServerIsUp does not shift it twice.
        /// </summary>
        public static string GetServerDownMessage(DateTime dtDownTill)
        {
            dtDownTill = dtDownTill.ToLocalTime();

            string sDowntill;
            // A time later today shows only the short time (format "t"). Any other day shows the
            // short date and time (format "g").
            if (dtDownTill.Date == DateTime.Now.Date)
            {
                sDowntill = dtDownTill.ToString("t");
            }
            else
            {
                sDowntill = dtDownTill.ToString("g");
            }


            return Language.GetText("OFKSA00030", "WebServerInfo", sDowntill) + Environment.NewLine +
                Language.GetText("OMSGB00120", "WebServerInfo");
        }

        /// <summary>
        /// Describes only the first entry in downTimes. It needs a non-null ss and returns an empty
        /// string when count is zero or less.
        /// </summary>
        public static string GetServerMaintenanceMessage(ServerStatus ss)
        {
            string msg = string.Empty;
            if (ss.count > 0)
            {
                // downTime is read as minutes. For example, 1570 gives 1 day, 2 hours and 10
                // minutes, so all three parts below are appended; 45 gives only the minutes part.
                TimeSpan ts = new TimeSpan(0, ss.downTimes[0].downTime, 0);

                string sAtTime = "LKCSIDANI147";
                string sPleaseNoteServerMaintainance = "LKCSIDANI146";
                DateTime atTimeDate = ss.downTimes[0].atTimeDate;
                atTimeDate = atTimeDate.ToLocalTime();
                msg = Language.GetText(sAtTime, sPleaseNoteServerMaintainance, atTimeDate.ToString("g"));

                if (ts.Days > 0)
                {
                    msg += Language.GetText("OMSGB00163", "WebServerInfo", ts.Days.ToString());
                }
                if (ts.Hours > 0)
                {
                    msg += Language.GetText("OMSGB00164", "WebServerInfo", ts.Hours.ToString());
                }
                if (ts.Minutes > 0)
                {
                    msg += Language.GetText("OMSGB00165", "WebServerInfo", ts.Minutes.ToString());
                }
            }

            return msg;
        }




        /// <summary>
        /// Classifies a failed web call. A return of true means a recovery path handled it, and the
        /// caller should repeat the call only when tryAgain is true. A return of false means no
        /// recovery applied; msg then holds text for display and the exception has been logged. A
        /// null x returns false with an empty msg.
        /// </summary>
        public static bool HandleException(Exception x, string parameters, bool silentMode, out string msg, out bool tryAgain)
        {
            msg = string.Empty;
            tryAgain = false;


            // A SOAP header fault is logged here in a detailed form. Execution then continues, so
            // the generic handling at the end logs it a second time and sets msg.
            if (x is System.Web.Services.Protocols.SoapHeaderException)
            {
                System.Web.Services.Protocols.SoapHeaderException sx = (System.Web.Services.Protocols.SoapHeaderException)x;

                string message = "Web Service Error";
                message += Environment.NewLine;
                message += Environment.NewLine;
                message += "Error Code: ";
                message += Environment.NewLine;
                message += sx.Code.ToString();
                message += Environment.NewLine;
                message += Environment.NewLine;
                if (sx.Actor != null && sx.Actor != string.Empty)
                {
                    message += "Actor: ";
                    message += Environment.NewLine;
                    message += sx.Actor;
                    message += Environment.NewLine;
                    message += Environment.NewLine;
                }
                if (sx.Detail != null)
                {
                    message += "Details: ";
                    message += Environment.NewLine;
                    message += sx.Detail.OuterXml;
                }

                tmMessage.LogError(new Exception(message), x.Source);
            }

            if (x is System.Net.WebException)
            {
                System.Net.WebException we = (System.Net.WebException)x;

                // Only HTTP-level failures that carry a response reach the status-specific
                // recovery below. Other WebExceptions go straight to the generic checks.
                if (we.Response is System.Net.HttpWebResponse || we.Response is HttpWebResponseDecompressed)
                {
                    HttpWebResponse hr = (HttpWebResponse)we.Response;

                    msg = Language.GetText("OKATB00120", "GlobalFunctions", TM.Settings.tmSettings.ServiceProductName);
                    msg += Environment.NewLine;
                    msg += Environment.NewLine;
                    msg += "Error: " + hr.StatusDescription;
                    msg += Environment.NewLine;
                    msg += Environment.NewLine;

                    switch (hr.StatusCode)
                    {
                        // For 407 the first attempt, when NTLM is not already on, is to clear the
                        // stored credentials with the last flag set (logged as switching to NTLM)
                        // and retest the service.
                        case HttpStatusCode.ProxyAuthenticationRequired:
                            msg += Language.GetText("OKATB00130", "Please Re-Enter and verify TachoManager proxy settings");
                            if (!TM.Settings.TMProxy.IctProxyNTLM)
                            {
                                // The current credentials are copied first so they can be restored
                                // if the trial fails.
                                bool bSecure = TM.Settings.TMProxy.IctProxySecure;
                                string sUser = TM.Settings.TMProxy.IctProxyUser;
                                string sPass = TM.Settings.TMProxy.IctProxyPassword;
                                string sDomain = TM.Settings.TMProxy.IctProxyDomain;

                                TM.Settings.TMProxy.SetProxyAuthentification(false, string.Empty, string.Empty, string.Empty, true);

                                string message; int httpcode;
                                // A successful SOAP test persists the new proxy settings and asks
                                // for a retry. A failed test puts back the saved user, password,
                                // domain and secure flag.
                                if (TestSoapWebService(out message, out httpcode))
                                {
                                    tmMessage.LogInfo(string.Empty, string.Empty, string.Empty, "Switching to NTLM succeeded");

                                    TM.Settings.TMProxy.Save(s_sqlCon);
                                    tryAgain = true;

                                    if (tryAgain)
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    TM.Settings.TMProxy.SetProxyAuthentification(bSecure, sUser, sPass, sDomain, false);
                                }
                            }

                            // Silent mode skips the form. Otherwise the ProxyAuthentificationForm
                            // constructor sets tryAgain, and a true value returns at once.
                            if (!silentMode)
                            {
                                ProxyAuthentificationForm frm = new ProxyAuthentificationForm(s_sqlCon, out tryAgain);
                                if (tryAgain)
                                {
                                    return true;
                                }
                            }


                            break;


                        //The server can also return a status of Service Unavailable or Internal Server Error on occasion, 
                        //and you may want to add these to the list of status codes you retry against.
                        case HttpStatusCode.ServiceUnavailable:
                        // 503 and 500 share a retry path. The first and second occurrences of a
                        // code within a minute return a retry after a 2-second pause; the third
                        // falls through to the generic handling.
                        case HttpStatusCode.InternalServerError:
                            msg += Language.GetText("OKATB00140", "GlobalFunctions");
                            if (HttpErrorCheck(hr.StatusCode, System.DateTime.Now) == true)
                            {
                                //wait two seconds between retries
                                System.Threading.Thread.Sleep(2000);
                                tryAgain = true;
                                return true;
                            }
                            break;

                        // Handles HTTP 417. While Expect100Continue is on and the same error has
                        // not repeated too often, or once the expect flag has been changed, this
                        // branch turns off the Expect: 100-continue header.
                        case HttpStatusCode.ExpectationFailed:
                            if ((System.Net.ServicePointManager.Expect100Continue
                                  && HttpErrorCheck(hr.StatusCode, System.DateTime.Now))
                                || TM.Settings.TMProxy.IctExpect100Changed) 
                            {   //prevent loop
                                if (System.Net.ServicePointManager.Expect100Continue)
                                {
                                    // This change affects every later request in the process.
                                    // IctExpect100Changed marks that it was switched, so a second
                                    // 417 reports failure instead of looping.
                                    System.Net.ServicePointManager.Expect100Continue = false;
                                    TM.Settings.TMProxy.IctExpect100Changed = true;
                                    SqlConnection sqlCon = null;
                                    // The USEEXPECT100 flag is saved on a best-effort basis. Any
                                    // database error is swallowed so the retry still happens, and
                                    // the wrapper connection is always disconnected.
                                    try
                                    {
                                        sqlCon = new SqlConnection(s_sqlCon, "WebServerInfo");
                                        Flags flags = new Flags(sqlCon);
                                        flags.SaveFlag("USEEXPECT100", "false");
                                    }
                                    catch { }
                                    finally
                                    {
                                        SqlConnection.EnsureDisconnected(sqlCon);
                                    }
                                    tryAgain = true;
                                    return true;
                                }
                                // Reached when Expect100Continue is already off. It returns true
                                // with tryAgain false so the caller stops retrying and shows this
                                // text.
                                msg = "HTTP Error 417 Expectation Failed";
                                msg += Environment.NewLine;
                                msg += "Recovery tried twice without success, please check your proxy configuration!";
                                tryAgain = false;
                                return true;
                            }

                            break;
                    }

                    // Matched by the exact framework message text. The proxy is switched to forced
                    // keep-alive handling and true is returned with tryAgain left false.
                    if (we.Message.Contains("The underlying connection was closed: A connection that was expected to be kept alive was closed by the server"))
                    {
                        TM.Settings.TMProxy.SetForceKeepAlive();
                        return true;
                    }

                    // When compression is on and the server rejects gzip content, compression is
                    // turned off and the setting is saved.
                    if (TM.Settings.TMProxy.IctCompression && we.Message.Contains("The remote server returned an error: (415) Cannot process the message because the content type 'application/x-gzip' was not the expected type 'text/xml; charset=utf-8'."))
                    {
                        TM.Settings.TMProxy.IctCompression = false;
                        TM.Settings.TMProxy.Save(s_sqlCon);
                        if (tryAgain)
                        {
                            return true;
                        }
                    }

                    if (we.Message.Contains("Error: SSL/TLS secure channel"))
                    {
                        msg += Language.GetText("OKATB00140", "GlobalFunctions");
                        // Uses "RETRYSSLERROR" as its own key in the error log, so its count of 3
                        // per minute is kept apart from the HTTP status codes.
                        if (HttpErrorCheck("RETRYSSLERROR", System.DateTime.Now) == true)
                        {
                            //wait two seconds between retries
                            System.Threading.Thread.Sleep(2000);
                            tryAgain = true;
                            return true;
                        }
                    }
                }
            }

            if (x != null)
            {
                // Reached by any exception type, not only web ones. HttpErrorCheck(HttpStatusCode)
                // keys on the enum name, so this shares its count with the 500 case in the switch
                // above.
                if (x.Message.Contains("(500) Internal Server Error") && HttpErrorCheck(HttpStatusCode.InternalServerError, System.DateTime.Now) == true)
                {
                    msg += Language.GetText("OKATB00140", "GlobalFunctions");
                    //wait two seconds between retries
                    System.Threading.Thread.Sleep(2000);
                    tryAgain = true;
                    return true;
                }

                // Matched by the full message text, which is also used as the log key. Repeats of
                // this error are limited separately from the HTTP errors.
                if ((x.Message.Contains(@"A transport-level error has occurred when receiving results from the server.  (provider: Shared Memory Provider, error: 0 - No process is on the other end of the pipe.)"))
                    && HttpErrorCheck(@"A transport-level error has occurred when receiving results from the server.  (provider: Shared Memory Provider, error: 0 - No process is on the other end of the pipe.)", System.DateTime.Now))
                {
                    msg += Language.GetText("OKATB00140", "GlobalFunctions");
                    //wait two seconds between retries
                    System.Threading.Thread.Sleep(2000);
                    tryAgain = true;
                    return true;
                }


                // Replaces any msg text built above, so only the raw exception message and the
                // optional context reach the caller.
                msg = x.Message;
                if (parameters != string.Empty)
                {
                    msg += Environment.NewLine;
                    msg += "Context Data:" + parameters;
                }
                tmMessage.LogError(x, x.Source);
            }

            return false;
        }

        /// <summary>
        /// Converts the status to its enum name, such as "InternalServerError", and counts it under
        /// that key.
        /// </summary>
        private static bool HttpErrorCheck(HttpStatusCode sc, DateTime dt)
        {
            return HttpErrorCheck(sc.ToString(), dt);
        }

        /// <summary>
        /// Records this error and decides whether another retry is allowed. It returns true while
        /// fewer than 3 errors with key sc, this one included, fall within the last minute. For
        /// example, errors at 0s and 20s return true, one at 40s returns false, and one at 90s
        /// returns true again because the 20s entry is then older than a minute.
        /// </summary>
        private static bool HttpErrorCheck(string sc, DateTime dt)
        {
            // Creating a new log
            HttpErrorLog l = new HttpErrorLog();
            l.statusCode = sc;
            l.t = dt;
            m_httpErrorLog.Add(l);

            // Count number of same errors in the last minute
            int iCount = m_httpErrorLog.Count -1;
            int same = 0;
            // Walks from the newest entry backwards. Entries are appended in call order, so the
            // first entry older than a minute ends the scan.
            while (iCount >= 0)
            {
                l = m_httpErrorLog[iCount];
                iCount--;
                // The test is strictly greater than 1 minute, so an entry exactly 60 seconds old
                // is still counted.
                if (dt.Subtract(l.t).TotalMinutes > 1)
                {
                    break;  //error is more than a minute old
                }
                if (l.statusCode == sc)
                {
                    same++;
                }
            }

            if (same < 3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets every retry count at once, for all keys.
        /// </summary>
        public static void HttpErrorClear()
        {
            m_httpErrorLog.Clear();
        }


        /// <summary>
        /// Returns the server's name. On any failure it returns the exception message instead, so
        /// callers cannot tell the two apart by type. The argument "555666" is passed as it stands.
        /// </summary>
        public static string GetWebServer()
        {            
            string webServer = string.Empty;
            try
            {
                TGAccess_S ws = new TGAccess_S();
                ws.Timeout = 3000;
                webServer = ws.GetWebServerName("555666");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                webServer = e.Message;
            }
            return webServer;
        }

        /// <summary>
        /// Returns the server's UTC clock minus the local UTC clock in whole seconds, or null if
        /// the call fails. A positive value means the server is ahead.
        /// </summary>
        public static int? CheckServerTimeDrift()
        {
            try
            {
                TGAccess_S ws = new TGAccess_S();
                ws.Timeout = 3000;

                // Local time is read before the request, so the network delay adds to the measured
                // drift.
                DateTime localUTCnow = DateTime.UtcNow;
                DateTime dtWebServerUTC = ws.GetWebServerTimeUTC("555666");

                TimeSpan tsDiff = dtWebServerUTC.Subtract(localUTCnow);
                // The cast truncates toward zero, so 12.9 seconds becomes 12 and -12.9 becomes
                // -12.
                return (int)tsDiff.TotalSeconds;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Warns when the drift is more than 900 seconds either way. Exactly ±900 does not warn,
        /// and an unknown drift (null) returns false, with driftSecs also null.
        /// </summary>
        public static bool CheckServerTimeDriftWarning(out int? driftSecs)
        {
            driftSecs = WebServerInfo.CheckServerTimeDrift();
            if (driftSecs != null) 
            {
                if (driftSecs > 900) //15 min
                { 
                    return true;                  
                }
                if (driftSecs < -900)
                {
                    return true;
                }
            }  
            
            return false;
        }

    }
}
