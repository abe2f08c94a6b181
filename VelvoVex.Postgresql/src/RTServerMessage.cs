using System;

namespace VelvoVex.Postgresql
{
    /// <summary>
    /// Sends errors, warnings and notices to the remote support web service. Every public method
    /// serializes on padLock and catches its own failures, writing them to the console, so
    /// reporting never throws into the caller.
    /// </summary>
    public class RTServerMessage
    {
        #region Private Static Members

        private const string pwd = "<SERVICE_PASSWORD>";
        private static string lastErrorTime;
        private static string lastErrorMessage;
        private static object padLock;

        #endregion

        #region Constructor

        static RTServerMessage()
        {
            padLock = new object();
            lastErrorTime = string.Empty;
            lastErrorMessage = string.Empty;
        }

        #endregion

        #region Public Static Methods
        
        /// <summary>
        /// Sends client exception message to Evdafen-Server
        /// </summary>
        /// <param name="x">exception object</param>
        /// <param name="location">Takes a name of the address where the exception 
        /// has occurred and returns parent and child classes.</param>
        public static void LogError(Exception x, string location)
        {
            // The overloads without compCode use PGSetupConfig.CompanyCode.
            LogError(x, location, PGSetupConfig.CompanyCode);
        }

        /// <summary>
        /// Sends client exception message to Evdafen-Server
        /// </summary>
        /// <param name="x">exception object</param>
        /// <param name="location">the address of the member of the assembly where the 
        /// exception has been thrown</param>
        /// <param name="compcode">Client's unique code, you get it when you register
        /// a client in Evdafen-Server.</param>
        public static void LogError(Exception x, string location, string compCode)
        {
            try
            {
                lock (padLock)
                {
                    // DateTime.Now.ToString() has no fractional seconds, so the checks below only
                    // merge reports that fall within the same second.
                    string time = DateTime.Now.ToString();
                    
                    if (x == null) return;
                    if(x is System.Threading.ThreadAbortException) return;
                    // The same message within the same second is sent once. For example, two
                    // identical exceptions logged at the same second give a single report.
                    if (time == lastErrorTime && x.Message == lastErrorMessage) return;
                    // An exception with an empty message in the same second as the last report is
                    // dropped, whatever that report's message was.
                    if (time == lastErrorTime && x.Message == string.Empty) return;

                    string hlp = string.Empty;
					
                    // For rrSQLException the failing SQL is put before the stack trace in the
                    // detail text, as "SQL:", a newline, the statement, a newline, then the trace.
                    if(x is VelvoVex.SQL.rrSQLException)
                    {
                        VelvoVex.SQL.rrSQLException ex = (VelvoVex.SQL.rrSQLException)x;
                         hlp += "SQL:";
                         hlp += Environment.NewLine;
                        hlp += ex.SQL;
                        hlp += Environment.NewLine;
                    }
                    hlp += x.StackTrace;
                   
                    sendMessage(x.Message, hlp, x.GetType().Name, location, compCode, EExceptLevel.error);
                    // Updated only after sendMessage returns. Because sendMessage catches its own
                    // errors, a failed send still counts as the last report.
                    lastErrorTime = time;
                    lastErrorMessage = x.Message;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(CommonFunctions.ExceptionToString(e));
            }
        }
        
        /// <summary>
        /// Sends client warning message to Evdafen-Server
        /// </summary>
        /// <param name="message">A short description of the warning</param>
        /// <param name="detailedTrace">A detailed description of the warning</param>
        /// <param name="type">The class</param>
        /// <param name="location">Point of the location where the warning message.
        /// It takes the name of the address where the exception has occurred and 
        /// returns parent and child classes.</param>
        public static void LogWarning(string message, string detailedTrace,
            string type, string location)
        {
            LogWarning(message, detailedTrace, type, location, PGSetupConfig.CompanyCode);
        }
        
        /// <summary>
        /// Sends client warning message to Evdafen-Server
        /// </summary>
        /// <param name="message">A short description of the warning</param>
        /// <param name="detailedTrace">A detailed description of the warning</param>
        /// <param name="type">The class</param>
        /// <param name="location">Point of the location where the warning message.
        /// It takes the address of the member of the assembly where the exception has been thrown.</param>
        /// <param name="compCode">Client's unique code, you get it when you register
        /// a client in Evdafen-Server.</param>
        public static void LogWarning(string message, string detailedTrace,
            string type, string location, string compCode )
        {
            try
            {
                lock (padLock)
                {
                    // Unlike LogError, warnings are sent only when WebServerInfo.CheckServerIsUp
                    // returns true, and repeats are not suppressed.
                    if (!WebServerInfo.CheckServerIsUp()) return;
                    sendMessage(message, detailedTrace, type, location, compCode, EExceptLevel.warning);
           
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(CommonFunctions.ExceptionToString(e));
            }
        }

        /// <summary>
        /// Sends client information message to Evdafen-Server
        /// </summary>
        /// <param name="message">A short description of the warning</param>
        /// <param name="detailedTrace">A detailed description of the warning</param>
        /// <param name="type">The class</param>
        /// <param name="location">Point of the location where the warning message.
        /// It takes the name of the address where the exception has occurred and 
        /// returns parent and child classes.</param>
        public static void LogInfo(string message, string detailedTrace,
            string type, string location)
        {
            LogInfo(message, detailedTrace, type, location, PGSetupConfig.CompanyCode);
        }
        
        /// <summary>
        /// Sends client information message to Evdafen-Server
        /// </summary>
        /// <param name="message">A short description of the warning</param>
        /// <param name="detailedTrace">A detailed description of the warning</param>
        /// <param name="type">The class</param>
        /// <param name="location">Point of the location where the warning message.
        /// It takes the address of the member of the assembly where the exception has been thrown.</param>
        /// <param name="compCode">Client's unique code, you get it when you register
        /// a client in Evdafen-Server.</param>
        public static void LogInfo(string message, string detailedTrace,
            string type, string location, string compCode)
        {
            try
            {
                lock (padLock)
                { 
                    // As with warnings, notices are sent only when the server check passes, and
                    // repeats are not suppressed.
                    if (!WebServerInfo.CheckServerIsUp()) return;
                    sendMessage(message, detailedTrace, type, location, compCode, EExceptLevel.info);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(CommonFunctions.ExceptionToString(e));
            }
        }
        #endregion

        #region Private Static Methods

        /// <summary>
        /// Creates a new TGAccess4 for each message. clientAppID is always sent as 0.
        /// </summary>
        private static void sendMessage(string message, string detailedTrace, string type, string location, string compCode, EExceptLevel level)
        {
            try
            {
                TGAccess4 accessor = new TGAccess4();
                int clientAppID = 0;
                int clientID = PGSetupConfig.ClientID;
                    
                accessor.AddClientExceptions(pwd, compCode, clientAppID, message,
                    detailedTrace, ClientSettings.AppVersion.ToString(), ClientSettings.ClientIpAddress,
                    type, location, clientID, level);
            }
           
            catch (Exception x)
            {
                Console.WriteLine(CommonFunctions.ExceptionToString(x));
            }
        }
        #endregion
        
    }
}
