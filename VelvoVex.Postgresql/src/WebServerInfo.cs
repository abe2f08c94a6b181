/*
 * Checks whether the web services answer over HTTP, reports the server's up, down and maintenance
 * state, and turns web-service exceptions into user messages. TestWebConnection is shared by the
 * PHP and Mono tests, which differ only in the URL built from PGSetupConfig.WebServiceDomain and
 * the page prefix. The server status methods call the TGAccess3 service through GetServerStatus,
 * which yields null on any failure, and the message methods format the returned times through
 * Language.GetText. HandleException logs through RTServerMessage and builds the text shown to the
 * user.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace VelvoVex.Postgresql
{
    /// <summary>
    /// Web service connection tests and server status messages
    /// </summary>
    public class WebServerInfo
    {
        private const string pwd = "<password>";

        /// <summary>
        /// Static, so SetSqlConnection replaces it for every caller in the process.
        /// </summary>
        private static VelvoVex.SQL.SqlConnection sqlCon = null;
        /// <summary>
        /// Page name prefix; the Url properties append a version suffix such as ".4.asmx" to it.
        /// </summary>
        private static string tacho_access_page = "TGAccess";

        public WebServerInfo()
        {
        }

        public static void SetSqlConnection(VelvoVex.SQL.SqlConnection sqlCon)
        {
            WebServerInfo.sqlCon = sqlCon;
        }

        #region "Connection tests"

        public static bool TestPhpWebConnection()
        {
            string message;
            int httpResponseCode;
            // The overloads without out parameters discard the message and status code and keep
            // only the success flag.
            return TestWebConnection(TgAccess4Url, out message, out httpResponseCode);
        }

        public static bool TestPhpWebConnection(out string message, out int httpResponseCode)
        {
            return TestWebConnection(TgAccess4Url, out message, out httpResponseCode);
        }

        public static bool TestMonoWebConnection()
        {
            string message;
            int httpResponseCode;
            return TestWebConnection(TachoAccessUrlTest, out message, out httpResponseCode);
        }

        public static bool TestMonoWebConnection(out string message, out int httpResponseCode)
        {
            return TestWebConnection(TachoAccessUrlTest, out message, out httpResponseCode);
        }

        private static bool TestWebConnection(string url, out string message, out int httpResponseCode)
        {
            httpResponseCode = 0;
            string newLine = Environment.NewLine;
            message = string.Empty;
            try
            {
                message += "Test Web Connection";
                message += newLine;
                message += "----------------------------------------------";
                message += newLine;
                message += newLine;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // Timeout is in milliseconds, so the request waits up to 20 seconds for a response
                // before GetResponse throws a WebException.
                request.Timeout = 20000;
                string requestUrl = request.RequestUri.ToString();
                // The query string is cut only from the URL shown in the message, so the Mono test
                // reports the .3.asmx page without its "?nagios" suffix while the request itself
                // still carries it.
                int queryIndex = requestUrl.IndexOf("?");
                if (queryIndex >= 0)
                {
                    requestUrl = requestUrl.Substring(0, queryIndex);
                }
                message += "Request:";
                message += newLine;
                message += requestUrl;
                message += newLine;
                message += newLine;

                // GetResponse throws WebException for HTTP error statuses as well as for network
                // errors, so reaching the next line means a success status.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                message += "Response:";
                message += newLine;
                message = string.Concat(message, (int)response.StatusCode, " - ", response.StatusDescription);
                message += newLine;
                message += newLine;
                message += "Succesful";
                message += newLine;
                message += newLine;
                // httpResponseCode stays 0 unless an HTTP response was received, which lets
                // callers tell a network failure from an HTTP error.
                httpResponseCode = (int)response.StatusCode;
                response.Close();
                return true;
            }
            catch (WebException ex)
            {
                message += "----------------------------------------------";
                message += newLine;
                message += "WebException";
                message += newLine;
                message += newLine;
                // A response here means the server answered with an error status; proxy
                // authentication (407) gets an extra hint for the user.
                if (ex.Response is HttpWebResponse)
                {
                    HttpWebResponse response = (HttpWebResponse)ex.Response;
                    httpResponseCode = (int)response.StatusCode;
                    message += "Status: " + response.StatusDescription;
                    message += newLine;
                    if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        message += newLine;
                        message += "Please add your proxy username & password into Zenvavia Internet Connection Settings and try again.";
                        message += newLine;
                    }
                }
                else
                {
                    message += "Connection Error:";
                    message += newLine;
                    message += ex.Message;
                }
                return false;
            }
            catch (Exception ex)
            {
                message += "----------------------------------------------";
                message += newLine;
                message += "Exception";
                message += newLine;
                message += newLine;
                message += "Connection Error:";
                message += newLine;
                message += ex.Message;
                return false;
            }
            finally
            {
                // Runs on success and on both failure paths, so the message built so far is
                // written to the console before returning.
                Console.WriteLine(message);
            }
        }

        #endregion

        #region "Urls"

        public static string TgAccess3Url
        {
            get { return PGSetupConfig.WebServiceDomain + tacho_access_page + ".3.asmx"; }
        }

        public static string TgAccess4Url
        {
            get { return PGSetupConfig.WebServiceDomain + tacho_access_page + ".4.asmx"; }
        }

        public static string TgAccess4anUrl
        {
            get { return PGSetupConfig.WebServiceDomain + tacho_access_page + ".4_an.asmx"; }
        }

        public static string TgAccess4sdiUrl
        {
            get { return PGSetupConfig.WebServiceDomain + tacho_access_page + ".4_sdi.asmx"; }
        }

        public static string TachoAccessUrlTest
        {
            // Uses the version 3 page with the "?nagios" query, which TestWebConnection removes
            // only from the text it reports.
            get { return TgAccess3Url + "?nagios"; }
        }

        #endregion

        #region "Server status"

        public static ServerStatus GetServerStatus()
        {
            try
            {
                // Any failure, from creating the service object to the call itself, is caught and
                // turned into null.
                TGAccess3 service = new TGAccess3();
                ServerStatus status = service.GetServerStatus();
                return status;
            }
            catch
            {
                return null;
            }
        }

        public static bool CheckServerIsUp()
        {
            ServerStatus status = GetServerStatus();
            // A null status, meaning the service could not be reached, counts as up; only an
            // explicit serverUp of false returns false.
            if (status != null)
            {
                if (!status.serverUp)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool CheckServerIsUp(out DateTime dtDownTill)
        {
            // dtDownTill keeps this year 1 value unless the server reports itself down, in which
            // case it gets downTill in local time.
            dtDownTill = new DateTime(1, 1, 1);
            ServerStatus status = GetServerStatus();
            if (status != null)
            {
                if (!status.serverUp)
                {
                    dtDownTill = status.downTill.ToLocalTime();
                    return false;
                }
            }
            return true;
        }

        public static string GetServerDownMessage(DateTime dtDownTill)
        {
            dtDownTill = dtDownTill.ToLocalTime();
            string message, downTill;
            // A time on today's date shows only the clock time, e.g. "14:30"; any other day shows
            // the full "dd/MM/yyyy HH:mm" form.
            if (dtDownTill.Date == DateTime.Now.Date)
            {
                downTill = dtDownTill.ToString("HH:mm");
            }
            else
            {
                downTill = dtDownTill.ToString("dd/MM/yyyy HH:mm");
            }
            // The default text holds a '%' at the place where downTill, passed as the argument,
            // belongs.
            message = Language.GetText("info.serverdown_msg", "We are currently carrying out routine maintenance on the system. Normal operation will return by %.", downTill);
            message += "\r\n\r\n";
            message += Language.GetText("glob.support", "Support");
            return message;
        }

        public static string GetServerMaintenanceMessage(ServerStatus ss)
        {
            string message = string.Empty;
            // Only the first entry of downTimes is used, and only when count is positive;
            // otherwise an empty string is returned.
            if (ss.count > 0)
            {
                // downTime is given in minutes and split into days, hours and minutes; for example
                // 1500 minutes gives 1 day, 1 hour and 0 minutes, so "1 Days 1 Hours " is appended
                // and the zero minutes part is left out.
                TimeSpan downTime = new TimeSpan(0, ss.downTimes[0].downTime, 0);
                message = Language.GetText("info.server_maint_msg", "Scheduled Maintenance is planned on: % for ", ss.downTimes[0].atTimeDate.ToLocalTime().ToString("dd/MM/yyyy HH:mm"));
                if (downTime.Days > 0)
                {
                    message += Language.GetText("info.server_maint_msg.days", "% Days ", downTime.Days.ToString());
                }
                if (downTime.Hours > 0)
                {
                    message += Language.GetText("info.server_maint_msg.hrs", "% Hours ", downTime.Hours.ToString());
                }
                if (downTime.Minutes > 0)
                {
                    message += Language.GetText("info.server_maint_msg.mins", "% Minutes ", downTime.Minutes.ToString());
                }
            }
            return message;
        }

        #endregion

        #region "Exceptions"

        public static bool HandleException(Exception x, string parameters, bool silentMode, out string msg, out bool tryAgain)
        {
            msg = string.Empty;
            tryAgain = false;

            // A SoapHeaderException is logged with its code, actor and detail XML, then falls
            // through to the general branch below, which logs it again and sets msg to its
            // message.
            if (x is SoapHeaderException)
            {
                SoapHeaderException soapException = (SoapHeaderException)x;
                string details = "SoapHeaderException";
                details += Environment.NewLine;
                details += Environment.NewLine;
                details += "Code: ";
                details += Environment.NewLine;
                details += soapException.Code.ToString();
                details += Environment.NewLine;
                details += Environment.NewLine;
                if (soapException.Actor != null && soapException.Actor != string.Empty)
                {
                    details += "Actor: ";
                    details += Environment.NewLine;
                    details += soapException.Actor;
                    details += Environment.NewLine;
                    details += Environment.NewLine;
                }
                if (soapException.Detail != null)
                {
                    details += "Detail: ";
                    details += Environment.NewLine;
                    details += soapException.Detail.OuterXml;
                }
                RTServerMessage.LogError(new Exception(details), x.Source);
            }

            if (x is WebException)
            {
                WebException webException = (WebException)x;
                // Only a WebException carrying an HTTP response returns true with a user message,
                // and it is not logged; other WebExceptions go on to the general branch.
                if (webException.Response is HttpWebResponse)
                {
                    HttpWebResponse response = (HttpWebResponse)webException.Response;
                    msg = Language.GetText("ws-err.msg", "Unable to connect to % web service.", PGSetupConfig.ProductName);
                    msg += Environment.NewLine;
                    msg += Environment.NewLine;
                    msg += "Status: " + response.StatusDescription;
                    msg += Environment.NewLine;
                    msg += Environment.NewLine;
                    // Status 500 and 503 get a hint to retry later, while other statuses get only
                    // the status line.
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.ProxyAuthenticationRequired:
                            msg += Language.GetText("ws-err.proxyauth", "Please add your proxy username & password into Zenvavia Internet Connection Settings and try again.");
                            break;
                        case HttpStatusCode.InternalServerError:
                        case HttpStatusCode.ServiceUnavailable:
                            msg += Language.GetText("ws-err.wait", "Pleae try again in 1 minute.");
                            break;
                    }
                    return true;
                }
            }

            // A null exception leaves msg empty and returns false without logging.
            if (x != null)
            {
                msg = x.Message;
                // Unless parameters is empty, it is appended on a new line after a "<param>"
                // marker, and the exception is logged as is.
                if (parameters != string.Empty)
                {
                    msg += Environment.NewLine;
                    msg += "<param>" + parameters;
                }
                RTServerMessage.LogError(x, x.Source);
            }
            return false;
        }

        #endregion
    }
}
