namespace TM.Server {
    using System;
    using System.Net;
    using System.Web.Services.Protocols;
    using System.Security.Cryptography;
    using RT = VelvoVex.Language;
    using VelvoVex.Data;
    using System.Diagnostics.Contracts;
    using VelvoVex.Tools;

    /// <summary>
    /// A mono-session (Main, Sync or RemoteD) used to access remote web services.
    /// </summary>
    public class WebSessionMono {
        /// <summary>The status of the active records in the Select*Array calls.</summary>
        public readonly string STATUS_ACTIVE = "active";
        /// <summary>
        /// Salt appended when generating the session hash codes.
        /// </summary>
        private static String HashSalt = "kid_me";
        private ulong mvarSessionId;
        private string mvarHash = string.Empty;
        private string descript = string.Empty;
        private string pHash = string.Empty;
        private object syncSession = new object();
        private object syncHashGetCount = new object();
        private ulong HashValidForCalls;
        private int reTryCount;
        public const int secsAutoTryAgain = 30;
        public static DateTime dtLastReset = DateTime.Now;

        /// <summary>
        /// The Webservice Client Constructor
        /// </summary>
        /// <param name="descript">
        /// The description of the session
        /// </param>
        public WebSessionMono(string descript) {
            this.descript = descript;
        }

        /// <summary>
        /// When set to 0, the session and the passwordhash are cleared and the
        /// next session, hash call will generate a unique session and hash.
        /// </summary>
        /// <remarks>
        /// One place where this is required is on the login screen where you
        /// want to clear any buffered session id's and force a new login.
        /// </remarks>
        public void ResetSession() {
            this.mvarSessionId = 0;
            this.mvarHash = string.Empty;
            this.HashValidForCalls = 0;

#if DEBUG
            Console.WriteLine("WS.ResetSession, descript " + descript);
#endif
        }

        /// <summary>
        /// Registers a new session with the server and generates the first hash code.
        /// </summary>
        /// <returns></returns>
        private bool GetSessionNp() {
            try {
                    lock (syncSession) {
                        HashValidForCalls = 0;
                        reTryCount++;
                        VelvoVex.ClientSettings.Log.LogEvent("*** Reset Session in GetSessionNp ***");
                        TM.Settings.tmSettings.SoapLog.LogEvent("*** Reset Session in GetSessionNp ***");
                        TM.Server.WebService4.TGAccess_S wsAcess = new TM.Server.WebService4.TGAccess_S();
                        TM.Server.WebService4.TSessionDetail TSessionDetail = new WebService4.TSessionDetail();

                        string sessionIdText;
                        string soapUser = TM.Settings.tmCompany.SoapUser;
                        string soapPassWord = TM.Settings.tmCompany.SoapPassword;

                        TSessionDetail = GetTSessionDetail();
                        if (TM.Settings.tmSettings.ClientID <= 0) {
                            //Invalid Client... create one
                            sessionIdText = wsEncryption.decrypt(wsAcess.SessionRegister(soapUser), soapPassWord);
                            this.mvarSessionId = Convert.ToUInt64(sessionIdText);

                            HashCode(); //  request+1                   

                            TM.Settings.tmSettings.SetClientID(wsAcess.GetClientId(SessionId, TSessionDetail));
                            TSessionDetail.client_id = TM.Settings.tmSettings.ClientID;
                        } else {
                            //it is valid, so log it on 
                            TSessionDetail.client_id = TM.Settings.tmSettings.ClientID;
                            sessionIdText = wsEncryption.decrypt(wsAcess.SessionRegisterDetail(soapUser, TSessionDetail), soapPassWord);

                            this.mvarSessionId = Convert.ToUInt64(sessionIdText);

                            HashCode(); //  request+1
                        }

                        wsAcess.SessionUpdateDetail(SessionId, TSessionDetail);

                        VelvoVex.ClientSettings.Log.LogEvent("*** Reset Session In GetSessionNp Completed ***");

                        reTryCount = 0;
                        
                        return true;
                    }
            } catch (Exception ex) 
            {
                TM.Settings.tmSettings.SoapLog.LogEvent("GetSessionNp, Exception ", ex.Message);
                VelvoVex.ClientSettings.Log.LogEvent(ex.Message);

                if (ex.Message == "An Error has Occurred (2)" && reTryCount <= 3) {
                    //try again, setup another session
                    tmMessage.LogWarning(
                        ex.Message,
                        ex.StackTrace,
                        ex.GetType().Name,
                        "GetSessionNP", 
                        TM.Settings.tmCompany.CompanyCode);
                    return GetSessionNp();
                }

                throw;
            }
        }

        private TM.Server.WebService4.TSessionDetail GetTSessionDetail() {
            TM.Server.WebService4.TSessionDetail TSessionDetail = 
                new WebService4.TSessionDetail {
                client_id = TM.Settings.tmSettings.ClientID,

                clientVersion = VelvoVex.ClientSettings.AppVersion.ToString(),
                descript = descript,
                ip_address = VelvoVex.ClientSettings.ClientIpAddress,
                os_name = Environment.OSVersion.Platform.ToString(),
                os_version = Environment.OSVersion.Version.ToString(),
                pc_name = Environment.MachineName,
                memCodeUser = TM.Settings.tmSession.UserMemCode,

                volumeSerialNumber = VelvoVex.CommonFunctions.GetVolumeSerial(),
                
                timezone = TM.Settings.tmSettings.CurrentTimeZone,
                pg_server = VelvoVex.ClientSettings.Server,
                multi_company = TM.Settings.tmSettings.MultiCompany,
                dotnetVersion = Environment.Version.ToString()
            };

            TSessionDetail.screenSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width.ToString() +
                "x" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height.ToString();
            TSessionDetail.ram = SystemInfo.GetRAM();
            TSessionDetail.cpu = SystemInfo.GetCPU();
            TSessionDetail.ProcessorArchitecture = SystemInfo.GetProcessorArchitecture();

            TSessionDetail.cardReaderName = TM.Settings.tmSettings.CardReaderName;
            TSessionDetail.scannerName = TM.Settings.tmSettings.ScannerSource.ScannerName;
            TSessionDetail.ScannerThresholdOffset = TM.Settings.tmSettings.ScannerSource.ThresholdOffset;
            TSessionDetail.ScannerDriverVersion = TM.Settings.tmSettings.ScannerSource.DriverVersion;
            TSessionDetail.TwainProtocol = TM.Settings.tmSettings.ScannerSource.TwainProtocol;

            TSessionDetail.WSDomain = TM.Settings.tmSettings.Tacho_WebService_URL;

            TSessionDetail.TwainAPI = TM.Settings.tmSettings.ScannerSource.ScannerAPI.ToString();
            TSessionDetail.appMode = TM.Settings.tmSession.ApplicationMode.ToString();
            TSessionDetail.compression = TM.Settings.TMProxy.IctCompression;
            TSessionDetail.noProxy = TM.Settings.TMProxy.IctNoProxy;
            TSessionDetail.useIE = TM.Settings.TMProxy.IctUseInternetExplorer;
            TSessionDetail.proxy = TM.Settings.TMProxy.IctProxyServer;
            TSessionDetail.proxyUser = TM.Settings.TMProxy.IctProxySecure ? TM.Settings.TMProxy.IctProxyUser : string.Empty;
            TSessionDetail.proxyNTLM = TM.Settings.TMProxy.IctProxyNTLM;
            TSessionDetail.Expect100Continue = ServicePointManager.Expect100Continue;
            TSessionDetail.HTTPTimeout = TM.Settings.TMProxy.WebServiceTimeOutSecs;
            TSessionDetail.ClientTimeDriftSecs = WebServerInfo.CheckServerTimeDrift();
                                    
            return TSessionDetail;
        }

        public void UpdateServerSession() {
            try {
                if (mvarSessionId == 0)
                    return;
                //update the client session data....
                TM.Server.WebService4.TSessionDetail TSessionDetail = GetTSessionDetail();
                TM.Server.WebService4.TGAccess_S wsAcess = new TM.Server.WebService4.TGAccess_S();
                if (TSessionDetail.client_id > 0)
                    wsAcess.SessionUpdateDetail(SessionId, TSessionDetail);
            } catch (Exception ex) {
                Console.WriteLine("Update Server Session exception ....");
                Console.WriteLine(ex.Message);
                ResetSession();
            }
        }

        /// <summary>
        /// Create HashCode based on Session ID and existing Hash
        /// </summary> 
        /// <returns>True when sucessful</returns>
        /// <remarks>
        /// Generates a new hash code based on the session id and
        /// the existing hash.
        /// </remarks>
        private bool HashCode() {
            HashValidForCalls++;
            if (mvarHash == string.Empty) {
                pHash = TM.Settings.tmCompany.CompanyCode + mvarSessionId.ToString() + WebSessionMono.HashSalt;
            } else {
                pHash = mvarHash + mvarSessionId.ToString() + WebSessionMono.HashSalt;
            }
            mvarHash = VelvoVex.CommonFunctions.MD5hash(pHash);

            return true;
        }

        private bool IsSessionValid() {

            if (mvarSessionId == 0) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a valid non timed out session id
        /// </summary>
        /// <returns>
        /// The Session ID
        /// </returns>
        /// <remarks>
        /// Handles the caching of session id's and ensures
        /// a valid session id is always returned, either cached or
        /// by calling the webservice.
        /// </remarks>
        public ulong SessionId {
            get {
                lock (syncSession) {
                    if (mvarSessionId == 0) {
                        GetSessionNp();
                    }
                }
                return mvarSessionId;

            }
        }



        /// <summary>
        /// Get a new HashCode
        /// </summary>
        public string Hash {
            get {
                lock (syncHashGetCount) {
                    lock (syncSession) {
                        if (mvarSessionId == 0) {
                            GetSessionNp();
                        }
                    }
                    string result = mvarHash;
                    HashCode();
                    return result;
                }
            }
        }

        /// <summary>
        /// For debugging only
        /// </summary>
        public void InvalidateHashCode() {
        }

        /// <summary>
        /// For debugging only
        /// </summary>
        public void BreakHashCode() {
        }

        /// <summary>
        /// For debugging only
        /// </summary>
        public void BreakSessionId() {
        }

        public bool CheckSession(SoapException sx, out string msg) {
            msg = string.Empty;
            if (sx.Message.IndexOf("One or more errors were") >= 0) {
                ResetSession();

                msg = VelvoVex.Language.GetText("899", "Automatically reconnected to server");
                return true;
            }
            return false;
        }

        public bool HandleException(Exception x, bool silentMode) {
            bool tryAgain;
            string message;
            return HandleException(x, string.Empty, silentMode, out message, out tryAgain);
        }

        public bool HandleException(Exception x, bool silentMode, out string message, out bool tryAgain) {
            return HandleException(x, string.Empty, silentMode, out message, out tryAgain);
        }

        /// <summary>
        /// By default SOAP handles all exceptions, so that you can return an 
        /// error to the caller of the webmethod.  These exceptions are very,
        /// very difficult to catch in the caller.
        /// 
        /// For webmethods you should catch SoapExceptions directly, but for
        /// bullet proof error handling you should also place a general trap 
        /// on your code and Catch Exception ex... Debug.Writeline ex.message
        /// 
        /// ***NOTE*** The Webservice should never generate a popup as
        ///    you will never see it.
        ///    
        /// Keep things light, avoid complex windows if possible.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="silentMode"></param>
        public bool HandleException(Exception x, string parameters, bool silentMode, out string message, out bool tryAgain) {
            message = string.Empty;
            tryAgain = false;
            if (x is System.Web.Services.Protocols.SoapException) {
                System.Web.Services.Protocols.SoapException sFault = (System.Web.Services.Protocols.SoapException)x;

                if (silentMode && sFault.Message.Contains("ClientID does not exist")) {
                    return true;
                }

                if (sFault.Message.Contains("One or more errors were")) {
                    if (HashValidForCalls > 3) {
                        tryAgain = true;
                    }
                    
                    ResetSession();

                    message = VelvoVex.Language.GetText("899", "Automatically reconnected to server");

                    TimeSpan dt = DateTime.Now.Subtract(dtLastReset);
                    if (dt.TotalSeconds > secsAutoTryAgain) {
                        tryAgain = true;
                        dtLastReset = DateTime.Now;
                    }

                    return true;
                }
            }

            return WebServerInfo.HandleException(x, parameters, silentMode, out message, out tryAgain);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    public delegate void AcceptNewDownloadRequestCompletedEventHandler(object sender, AcceptNewDownloadRequestCompletedEventArgs e);

    /// <summary>
    /// This struct contains timestamp and http status code of every http exception generated.
    /// </summary>
    public struct HttpErrorLog {
        public string statusCode;
        public DateTime t;
    }
}
