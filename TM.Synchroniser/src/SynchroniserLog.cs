/*
 * Records one synchronisation run in two places: a ClientSyncLog row in the local database and,
 * optionally, a sync log kept by the web service. The constructor inserts the local row and keeps
 * its Id, which every later update targets. Callers report per-category counts through the Log
 * methods, errors through LogError and step details through UpdateServerSyncLog. EndLog stamps the
 * completion time and result, then closes the server log. Most server calls swallow their
 * exceptions or pass them to the session's HandleException, so a server failure does not stop the
 * run.
 */
using System;
using TM.Objects;
using VelvoVex;
using TM.Server;
using TM.Settings;
using Zenvavia.Model;
using VelvoVex.Tools;
using System.Windows.Forms;
using VelvoVex.SQL;
using TM.Server.WebService4;

namespace TM.Synchroniser {
    /// <summary>
    /// One instance covers one run. The count fields are running totals for that run, and the error
    /// fields hold only the most recent LogError call.
    /// </summary>
    public class SynchroniserLog {
        static WebSessionMono Sync { get { return ws.Sync; } }

        /// <summary>
        /// Id of the local ClientSyncLog row, read back after the insert. It stays 0 only if the
        /// constructor did not finish.
        /// </summary>
        int syncLogId = 0;
        SqlConnection sqlConnection = null;
        Exception errorException = null;
        bool alreadyRunning = false;
        bool silentMode = false;
        RunBy runBy = RunBy.Manually;
        SyncTypes syncType = SyncTypes.All;
        string errorLocation = String.Empty;
        string errorMessage = String.Empty;
        /// <summary>
        /// Stays null when the server log was not requested or could not be created. Server detail
        /// and completion calls depend on it.
        /// </summary>
        TGClientSyncLog serverSyncLog = null;

        int upNewWorkers = 0;
        int upNewTimes = 0;
        int upNewDepartments = 0;
        int upNewUsers = 0;
        int upNewSites = 0;
        int upUpdatedSites = 0;
        int upUpdatedWorkers = 0;

        int upUpdatedUsers = 0;
        int upUpdatedDepartments = 0;
        int upDeletedDepartments = 0;
        int upDeletedWorkers = 0;
        int upDeletedUsers = 0;

        int downLeave = 0;
        int downNewWorkers = 0;
        int downNewTimes = 0;
        int downNewDepartments = 0;
        int downNewUsers = 0;
        int downNewSites = 0;
        int downDeletedDepartments = 0;
        int downDeletedWorkers = 0;
        int downDeletedUsers = 0;
        int downDeletedLeave = 0;
        int removedTimes = 0;  //Removed ie scattered from download
        int tsLeaveCommands = 0;  //Valnenix Leave Commands
        int tsEventCommands = 0; //Valnenix Event Commands

        /// <summary>
        /// Uses the current company code and requests a server log.
        /// </summary>
        public SynchroniserLog(SqlConnection sqlCon, RunBy runBy, SyncTypes syncType, bool silentMode)
            :this (sqlCon , runBy , syncType , silentMode,TM.Settings.tmCompany.CompanyCode){ }
        public SynchroniserLog(SqlConnection sqlCon, RunBy runBy, SyncTypes syncType, bool silentMode,string compCode)
            : this(sqlCon, runBy, syncType, silentMode, compCode, true) { }
        /// <summary>
        /// The insert happens here, so building an instance always writes a new ClientSyncLog row.
        /// </summary>
        public SynchroniserLog(SqlConnection sqlCon, RunBy runBy, SyncTypes syncType, bool silentMode,string compCode,bool serverLog) {
            sqlConnection = sqlCon;
            this.silentMode = silentMode;
            this.runBy = runBy;
            this.syncType = syncType;
            __CreateSyncLogId(runBy, syncType, compCode,serverLog);
        }
        public TGClientSyncLog ServerSyncLog {
            get { return serverSyncLog; }
        }
        public int UpNewWorkers {
            get { return upNewWorkers; }
        }
        public int UpNewTimes {
            get { return upNewTimes; }
        }
        public int UpNewDepartments {
            get { return upNewDepartments; }
        }
        public int UpNewUsers {
            get { return upNewUsers; }
        }
        public int UpNewSites {
            get { return upNewSites; }
        }
        public int UpUpdatedSites {
            get { return upUpdatedSites; }
        }
        public int UpUpdatedWorkers {
            get { return upUpdatedWorkers; }
        }
        public int DownNewWorkers {
            get { return downNewWorkers; }
        }
        public int DownNewTimes {
            get { return downNewTimes; }
        }
        public int DownNewDepartments {
            get { return downNewDepartments; }
        }
        public int DownNewUsers {
            get { return downNewUsers; }
        }
        public int DownNewSites {
            get { return downNewSites; }
        }
        public int RemovedTimes {
            get { return removedTimes; }
        }
        public int SyncLogId {
            get { return syncLogId; }
        }
        public bool AlreadyRunning {
            get { return alreadyRunning; }
        }

        /// <summary>
        /// Opens a silent log and closes it straight away as unsuccessful, so the blocked attempt
        /// still shows up as a completed, failed run.
        /// </summary>
        public static void LogMaintenanceBlockedSync(SqlConnection sqlCon, RunBy runby, SyncTypes syncType) {
            SynchroniserLog csLog = new SynchroniserLog(sqlCon, runby, syncType, true, TM.Settings.tmCompany.CompanyCode);
            csLog.EndLog(false, "Sync blocked due to maintenance");
        }

        /// <summary>
        /// Builds the insert from escaped settings values and the database server's clock. The new
        /// Id is then read as a 64-bit auto-increment and cast to int.
        /// </summary>
        void __CreateSyncLogId(RunBy rBy, SyncTypes syncType, string compCode,bool makeServerLog) {
            string sqlCmd = String.Empty;
            sqlCmd += "Insert into ClientSyncLog (Started,MacAddress,UserName,EventTypeRun,LastSyncType,CompanyCode) ";
            sqlCmd += "values('";
            sqlCmd = sqlCmd + CommonFunctions.DateTimeToString(sqlConnection.DateTimeAtServer) + "','";
            sqlCmd = sqlCmd + SqlFunc.Escape(ClientSettings.ClientIpAddress) + "','";
            sqlCmd = sqlCmd + SqlFunc.Escape(ClientSettings.UserName) + "','";
            sqlCmd = sqlCmd + rBy.ToString() + "','";
            sqlCmd = sqlCmd + syncType.ToString() + "','";
            sqlCmd = sqlCmd + SqlFunc.Escape(compCode) + "')";
            sqlConnection.ExecuteNoReturn(sqlCmd);
            syncLogId = (int)sqlConnection.GetLastAutoIncrement64("ClientSyncLog", "Id");

            if (makeServerLog) {
                __CreateSyncLogIdServer(rBy, syncType);
            }
        }

        /// <summary>
        /// If the call throws, Sync.HandleException decides whether to retry, and the method calls
        /// itself each time it sets tryAgain. If it fails without a retry, serverSyncLog stays
        /// null.
        /// </summary>
        void __CreateSyncLogIdServer(RunBy rBy, SyncTypes syncType) {
            string message = null;
            bool tryAgain = false;
            try {
                TGAccess_S server = new TGAccess_S();
                serverSyncLog = server.SyncLogCreate(Sync.SessionId, syncType.ToString(), rBy.ToString());
            } catch (Exception x) {
                Sync.HandleException(x, silentMode, ref message, ref tryAgain);
                if (tryAgain) { __CreateSyncLogIdServer(rBy, syncType); }
            }
        }


        /// <summary>
        /// Lets a log built with serverLog false, or one whose server creation failed, create the
        /// server record later. It does nothing once one exists.
        /// </summary>
        public void InitiateServerLog() {
            if (serverSyncLog != null) {
                return;
            }
            __CreateSyncLogIdServer(runBy, syncType);
        }
        /// <summary>
        /// On failure, the stored exception's text takes precedence over ErrorMessage. On success,
        /// the message written is empty.
        /// </summary>
        public void EndLog(bool successful) {
            string msg = String.Empty;
            if (successful == false) {
                if (ErrorException != null) {
                    msg = CommonFunctions.ExceptionToString(ErrorException);
                } else {
                    msg = ErrorMessage;
                }
            }
            EndLog(successful, msg);
        }
        /// <summary>
        /// A failure updating the local row is only written to the console. The server log is
        /// closed afterwards either way.
        /// </summary>
        public void EndLog(bool successful, string msg) {
            try {
                string sql;
                string resultValue;
                if (successful) {
                    resultValue = SqlConnection.DbTrue;
                } else {
                    resultValue = SqlConnection.DbFalse;
                }
                sql = "Update ClientSyncLog set Completed='" + CommonFunctions.DateTimeToString(sqlConnection.DateTimeAtServer) + "',Result=" + resultValue + ",LastSyncErr='" + SqlFunc.Escape(msg) + "' Where Id=" + syncLogId.ToString();
                sqlConnection.ExecuteNoReturn(sql);
            } catch (Exception x) {
                Console.WriteLine("Error having problems with the Sync Log");
                Console.WriteLine("----------------------------------");
                Console.WriteLine(x.Message);
                Console.WriteLine(x.StackTrace);
                Console.WriteLine("----------------------------------");
            }
            __EndLogServer(successful);
        }
        /// <summary>
        /// Does nothing without a server log. Any exception from the service is discarded.
        /// </summary>
        void __EndLogServer(bool success) {
            try {
                if (serverSyncLog == null) {
                    return;
                }
                TGAccess_S server = new TGAccess_S();
                server.SyncLogComplete(Sync.SessionId, serverSyncLog.recId, success);
            } catch { }
        }

        public void UpdateServerSyncLogDownloaded(string desc, int clientUpdateCount, DateTime started) {
            UpdateServerSyncLog(desc, clientUpdateCount, 0, 0, 0, 0, started);
        }
        public void UpdateServerSyncLogUploaded(string desc, int serverUpdateCount, DateTime started) {
            UpdateServerSyncLog(desc, 0, 0, 0, serverUpdateCount, 0, started);
        }
        /// <summary>
        /// Elapsed time is measured against local DateTime.Now, so started should be local time. It
        /// is truncated to whole seconds, e.g. 90.7 s becomes 90.
        /// </summary>
        public void UpdateServerSyncLog(string desc, int clientUpdateCount, int clientMissingCount, int clientDeleteCount, int serverUpdateCount, int serverDeleteCount, DateTime started) {
            TimeSpan ts = DateTime.Now.Subtract(started);
            UpdateServerSyncLog(desc, clientUpdateCount, clientMissingCount, clientDeleteCount, serverUpdateCount, serverDeleteCount, (int)ts.TotalSeconds);
        }
        /// <summary>
        /// If serverSyncLog is null, reading recId throws, and the empty catch drops it, so no
        /// detail is sent. The same catch drops service errors.
        /// </summary>
        public void UpdateServerSyncLog(string desc, int clientUpdateCount, int clientMissingCount, int clientDeleteCount, int serverUpdateCount, int serverDeleteCount, int tSeconds) {
            try {
                TGClientSyncLogDetail detail = new TGClientSyncLogDetail();
                detail.syncRecId = serverSyncLog.recId;
                detail.item = desc;
                detail.created = DateTime.UtcNow;
                detail.clientDeleteCount = clientDeleteCount;
                detail.clientMissingCount = clientMissingCount;
                detail.clientUpdateCount = clientUpdateCount;
                detail.serverDeleteCount = serverDeleteCount;
                detail.serverUpdateCount = serverUpdateCount;
                detail.secs = tSeconds;

                TGAccess_S sync = new TGAccess_S();
                sync.SyncLogUpdateDetail(Sync.SessionId, detail);
            } catch {

            }
        }



        /// <summary>
        /// Only sets the in-memory flag that AlreadyRunning returns. Nothing is written to the
        /// database.
        /// </summary>
        public void LogSyncAlreadyRunning() {
            alreadyRunning = true;
        }
        /// <summary>
        /// Sets the column to the value given rather than adding to it. Callers pass their running
        /// total, so the row always holds the cumulative figure.
        /// </summary>
        void __LogAdd(string field, int count) {
            string sqlCmd = "Update ClientSyncLog set " + field + "=" + count.ToString() + " where Id=" + syncLogId.ToString();
            sqlConnection.ExecuteNoReturn(sqlCmd);
        }
        /// <summary>
        /// Example: calls with 3 and then 2 set UplTimesAdd to 3 and then to 5.
        /// </summary>
        public void LogUploaded_NewTimes(int times) {
            upNewTimes += times;
            __LogAdd("UplTimesAdd", upNewTimes);
        }
        public void LogUploaded_NewWorkers(int workers) {
            upNewWorkers += workers;
            __LogAdd("UplWorkersAdd", upNewWorkers);
        }
        public void LogUploaded_NewDepartments(int departments) {
            upNewDepartments += departments;
            __LogAdd("UplDeptAdd", upNewDepartments);
        }
        public void LogUploaded_NewUsers(int users) {
            upNewUsers += users;
            __LogAdd("UplUsersAdd", upNewUsers);
        }
        public void LogUploaded_NewSites(int sites) {
            upNewSites += sites;
            __LogAdd("UplSitesAdd", upNewSites);
        }
        public void LogUploaded_UpdatedSites(int sites) {
            upUpdatedSites += sites;
            __LogAdd("UplSitesUpd", upUpdatedSites);
        }
        public void LogUploaded_UpdatedWorkers(int workers) {
            upUpdatedWorkers += workers;
            __LogAdd("UplWorkersUpd", upUpdatedWorkers);
        }
        public void LogUploaded_UpdatedUsers(int users) {
            upUpdatedUsers += users;
            __LogAdd("UplUsersUpd", upUpdatedUsers);
        }
        public void LogUploaded_UpdatedDepartments(int departments) {
            upUpdatedDepartments += departments;
            __LogAdd("UplDeptUpd", upUpdatedDepartments);
        }
        public void LogUploaded_DeletedDepartments(int departments) {
            upDeletedDepartments += departments;
            __LogAdd("UplDeptDel", upDeletedDepartments);
        }
        public void LogUploaded_DeletedWorkers(int workers) {
            upDeletedWorkers += workers;
            __LogAdd("UplWorkersDel", upDeletedWorkers);
        }
        public void LogUploaded_DeletedUsers(int users) {
            upDeletedUsers += users;
            __LogAdd("UplUsersDel", upDeletedUsers);
        }
        public void LogDownloaded_NewTimes(int times) {
            downNewTimes += times;
            __LogAdd("DwnTimesAdd", downNewTimes);
        }
        public void LogDownloaded_NewWorkers(int workers) {
            downNewWorkers += workers;
            __LogAdd("DwnWorkersAdd", downNewWorkers);
        }
        public void LogDownloaded_NewDepartments(int departments) {
            downNewDepartments += departments;
            __LogAdd("DwnDeptAdd", downNewDepartments);
        }
        public void LogDownloaded_NewUsers(int users) {
            downNewUsers += users;
            __LogAdd("DwnUsersAdd", downNewUsers);
        }
        public void LogDownloaded_NewSites(int sites) {
            downNewSites += sites;
            __LogAdd("DwnSitesAdd", downNewSites);
        }
        /// <summary>
        /// Downloaded leave shares this accumulate-then-write pattern with every other count
        /// method.
        /// </summary>
        public void LogDownloaded_Leave(int leave) {
            downLeave += leave;
            __LogAdd("DwnLeaveAdd", downLeave);
        }
        public void LogDownloaded_DeletedDepartments(int departments) {
            downDeletedDepartments += departments;
            __LogAdd("DwnDeptDel", downDeletedDepartments);
        }
        public void LogDownloaded_DeletedWorkers(int workers) {
            downDeletedWorkers += workers;
            __LogAdd("DwnWorkersDel", downDeletedWorkers);
        }
        public void LogDownloaded_DeletedUsers(int users) {
            downDeletedUsers += users;
            __LogAdd("DwnUsersDel", downDeletedUsers);
        }
        public void LogDownloaded_DeletedLeave(int leave) {
            downDeletedLeave += leave;
            __LogAdd("DwnLeaveDel", downDeletedLeave);
        }
        /// <summary>
        /// Counts times removed during the download. They go to the DwnRemTimes column.
        /// </summary>
        public void LogRemovedTimes(int times) {
            removedTimes += times;
            __LogAdd("DwnRemTimes", removedTimes);
        }
        public void LogTsLeaveCommands(int commands) {
            tsLeaveCommands += commands;
            __LogAdd("TsLeaveCommands", tsLeaveCommands);
        }
        public void LogTsEventCommands(int commands) {
            tsEventCommands += commands;
            __LogAdd("TsLeaveCommands", tsEventCommands);
        }
        public void LogError(SyncError sError) {
            LogError(sError, true);
        }
        /// <summary>
        /// A null SyncError is ignored; nothing is logged or sent.
        /// </summary>
        public void LogError(SyncError sError, bool sendServer) {
            if (sError != null) {
                LogError(sError.Location, sError.Message, sError.Error, sendServer);
            }
        }
        public void LogError(string location, string message) {
            LogError(location, message, null, true);
        }

        public void LogError(string location, string message, bool sendServe) {
            LogError(location, message, null, sendServe);
        }
        public void LogError(string location, string message, Exception x) {
            LogError(location, message, x, true);
        }


        /// <summary>
        /// Overwrites the stored location, message and exception, which EndLog(bool) later reads.
        /// Afterwards it counts ClientSlice and TGTriprecord rows for the current settings company
        /// and reports them as a failed sync.
        /// </summary>
        public void LogError(string location, string message, Exception x, bool sendServer) {
            errorLocation = location;
            errorMessage = message;
            errorException = x;
            ClientSettings.Log.LogEvent("--------------");
            ClientSettings.Log.LogEvent("Error");
            ClientSettings.Log.LogEvent(errorLocation);
            if (x != null) {
                ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(x));
            }
            ClientSettings.Log.LogEvent("--------------");
            if (sendServer) {
                // The server message needs an exception, so one is built from the message text
                // when none was given.
                if (x == null) {
                    x = new Exception(message);
                }
                TM.Server.tmMessage.LogError(x, location);
            }

            //Get error count and send to the web service
            try {
                // The company here comes from the settings, not from the compCode passed to the
                // constructor.
                string sqlCountChart = "Select Count(Id) as Count from ClientSlice";
                sqlCountChart = sqlCountChart + " where comp='" + SqlFunc.Escape(TM.Settings.tmCompany.CompanyCode) + "'";
                int chartCount = sqlConnection.QueryInt32(sqlCountChart);

                string sqlCountDigital = "Select Count(DiskSerial) as Count from TGTriprecord";
                sqlCountDigital = sqlCountDigital + " where comp='" + SqlFunc.Escape(TM.Settings.tmCompany.CompanyCode) + "'";
                int digitalCount = sqlConnection.QueryInt32(sqlCountDigital);
                UpdateServerLogSyncFailed(chartCount, digitalCount);
            } catch (Exception x2) {
                Console.WriteLine("Having problems batching the Sync Failed to the web service");
                Console.WriteLine("-------------------------------");
                Console.WriteLine(x2.Message);
                Console.WriteLine(x2.StackTrace);
                Console.WriteLine("-------------------------------");
            }
        }
        /// <summary>
        /// Skips the call entirely when the server check reports it is down. Retries through
        /// HandleException silently while it sets tryAgain.
        /// </summary>
        public void UpdateServerLogSyncFailed(int chartCount,int digitalCount){
            string message = null;
            bool tryAgain = false;
            try {
                if (WebServerInfo.CheckServerIsUp() == false) return;
                TGAccess_S server = new TGAccess_S();
                server.SessionUpdateSyncFail(Sync.SessionId, chartCount,digitalCount);
            } catch (Exception x) {
                Sync.HandleException(x, true, ref message, ref tryAgain);
                if (tryAgain) { UpdateServerLogSyncFailed(chartCount,digitalCount); }
            }
        }
        /// <summary>
        /// Has no server-up check, unlike the failed variant. Otherwise it retries the same way.
        /// </summary>
        public void UpdateServerLogSyncComplete(int chartCount, int digitalCount) {
            string message = null;
            bool tryAgain = false;
            try {
                TGAccess_S server = new TGAccess_S();
                server.SessionUpdateSyncPass(Sync.SessionId, chartCount, digitalCount);
            } catch (Exception x) {
                Sync.HandleException(x, true, ref message, ref tryAgain);
                if (tryAgain) { UpdateServerLogSyncComplete(chartCount, digitalCount); }
            }
        }
        public Exception ErrorException {
            get { return errorException; }
        }
        public string ErrorLocation {
            get { return errorLocation; }
        }
        public string ErrorMessage {
            get { return errorMessage; }
        }
    }
}
