/*
 * Keeps worker option rows in step between the office tmWorkerOption table and the server service
 * through three passes that Synchronise runs in order on one transaction connection. The first
 * pass pages in server rows changed since the newest local fLastUpdate and writes each one through
 * InsertWorkerOpts. The second sends rows flagged new or updated to the server, then writes back
 * the server's dates and clears the flags. The third compares the local rows flagged fUpdateOnline
 * with the server's full key list: it clears the flag on local keys the server list lacks, and it
 * fetches and inserts server rows whose keys were not among the flagged local ones. A failed pass
 * stops the chain with false, and the counters feed the server sync log written in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;
using TM.Objects;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;

namespace TM.Synchroniser.Sync
{
    public class SyncWorkerOpts
    {
        /// <summary>
        /// Handed to InsertWorkerOpts and to the data objects together with sqlTrans; the queries
        /// in this class run on sqlTrans itself.
        /// </summary>
        private SqlConnection Sql;
        private SynchroniserLog Log;
        private TGAccess_S pDraTGService;
        /// <summary>
        /// Passed to every HandleException call; the three-argument constructor leaves it false.
        /// </summary>
        private bool fSilentMode;

        /// <summary>
        /// Run counters that the passes add to and UpdateServerSyncLog reports; nothing in this
        /// class resets them.
        /// </summary>
        private int fSvrUploaded;
        private int fSvrUploadErrors;
        private int fSvrDownloaded;
        private int fSvrDownloadInfo;
        private int fSvrDownloadErrors;
        private SynchroniserProgress SyncProgress;

        /// <summary>
        /// Passed unchanged to every server select call, so counts and pages are filtered the same
        /// way.
        /// </summary>
        private string[] ignoreAccessChecks = new string[2] { "and", "ws" };
        private string[] ignoreAccessReferences = new string[1] { "WebService" };

        /// <summary>
        /// Takes the connection and log from the given Synchroniser and creates its own service
        /// proxy.
        /// </summary>
        public SyncWorkerOpts(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            this.Sql = sync.SqlCon;
            this.Log = sync.Log;
            this.SyncProgress = syncprogress;
            fSilentMode = silentMode;
            pDraTGService = new TGAccess_S();
        }

        /// <summary>
        /// Leaves fSilentMode at its default of false, unlike the other constructor.
        /// </summary>
        public SyncWorkerOpts(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
        {
            this.Sql = sqlCon;
            this.Log = synclog;
            this.SyncProgress = syncprogress;
            pDraTGService = new TGAccess_S();
        }

        /// <summary>
        /// Returns true only when all three passes succeed. After each success CurrentMajorAction
        /// goes up by one, so a complete run advances it by three.
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            string message = null;
            bool tryAgain = false;

            string cFunction = "SyncWorkerOpts.Synchronise";
            DateTime dtStart = DateTime.Now;

            try
            {
                if (SyncProgress != null)
                {
                    SyncProgress.MajorDescription = Language.GetText("tmSync_44", "Worker Options");
                    SyncProgress.MinorDescription = Language.GetText("tmSync_28", "Calculating Work Zones...");
                }

                // Read once before the first pass and used as that pass's lower date bound for the
                // server rows.
                DateTime dtLastSync = this.GetLastSyncedDate(sqlTrans);

                if (!Upload(sqlTrans, dtLastSync))
                    return false;

                if (SyncProgress != null)
                {
                    SyncProgress.CurrentMajorAction++;
                    SyncProgress.MinorDescription = Language.GetText("tmSync_50", "Uploading Local Data...");
                }

                if (!Download(sqlTrans))
                    return false;

                if (SyncProgress != null)
                {
                    SyncProgress.CurrentMajorAction++;
                    SyncProgress.MinorDescription = Language.GetText("tmSync_27", "Downloading Company Data...");
                }

                if (!SendUpdates(sqlTrans))
                    return false;

                if (SyncProgress != null)
                {
                    SyncProgress.CurrentMajorAction++;
                    SyncProgress.MinorDescription = string.Empty;
                }

                return true;
            }
            catch (Exception ex)
            {
                // HandleException decides through tryAgain whether to retry; a retry reruns every
                // pass from the start, and the counters are not reset, so a retried run can report
                // more than one attempt's work.
                ws.Sync.HandleException(ex, fSilentMode, ref message, ref tryAgain);
                if (tryAgain)
                {
                    return Synchronise(sqlTrans);
                }
                else
                {
                    this.Log.LogError(cFunction, message, ex);
                    return false;
                }
            }
            finally
            {
                // Runs on every exit, including early false returns. A retried call has its own
                // finally, so a retry writes a log entry at each level.
                Log.UpdateServerSyncLog(Office.QTable.WorkerOptions, fSvrUploaded, fSvrUploadErrors,
                                        fSvrDownloaded, fSvrDownloadInfo, fSvrDownloadErrors, dtStart);
            }
        }

        /// <summary>
        /// Runs only the first pass, finding the date itself. It has no catch, so a failure in
        /// GetLastSyncedDate propagates, but the sync log is still written.
        /// </summary>
        internal bool Upload(SqlConnection sqlTrans)
        {
            DateTime dtStart = DateTime.Now;
            try
            {
                DateTime dtLastSync = this.GetLastSyncedDate(sqlTrans);
                return Upload(sqlTrans, dtLastSync);
            }
            finally
            {
                Log.UpdateServerSyncLog(Office.QTable.WorkerOptions, fSvrUploaded, fSvrUploadErrors,
                                        fSvrDownloaded, fSvrDownloadInfo, fSvrDownloadErrors, dtStart);
            }
        }

        /// <summary>
        /// Despite its name this pass copies server rows into the office database. Rows are fetched
        /// in pages of Synchroniser.DownloadLimit starting at the number already processed, until
        /// the count taken at the start is reached or the server returns an empty page.
        /// </summary>
        private bool Upload(SqlConnection sqlTrans, DateTime dtLastSync)
        {
            string message = null;
            bool tryAgain = false;

            string cFunction = "SyncWorkerOpts.Upload";

            // iNum is the server count, iProcessed is both the rows seen so far and the offset of
            // the next page, and iRecChanged counts successful writes.
            int iNum = 0;
            int iProcessed = 0;
            int iRecChanged = 0;

            TM.Synchroniser.Insert.InsertWorkerOpts Inserter = new TM.Synchroniser.Insert.InsertWorkerOpts();

            try
            {
                // The count uses the same filters and date as the paged calls, which gives the
                // loop its end point.
                iNum = this.pDraTGService.SelectWorkerOptsArrayCount(ws.Sync.SessionId, ignoreAccessChecks, ignoreAccessReferences, dtLastSync);
                if (SyncProgress != null)
                    SyncProgress.TotalMinorActions = iNum + 1;

                // If the server returns fewer rows than it counted, an empty page ends the loop.
                while (iNum > iProcessed)
                {
                    // For example, with 250 counted rows and a limit of 100, pages are requested
                    // at offsets 0, 100 and 200, and the loop stops when iProcessed reaches 250.
                    WMWorkerOpts[] worker = this.pDraTGService.SelectWorkerOptsArray(ws.Sync.SessionId, ignoreAccessChecks, ignoreAccessReferences, dtLastSync, Synchroniser.DownloadLimit, iProcessed);
                    if (worker.Length == 0)
                        break;

                    foreach (WMWorkerOpts opts in worker)
                    {
                        // Incremented before the insert, so the offset moves past every row handed
                        // out, whether or not it is written.
                        iProcessed++;
                        SyncError error;
                        // On the first failed insert the error is logged and the pass ends with
                        // false; earlier writes made on sqlTrans are left as they are.
                        if (Inserter.Insert(this.Sql, sqlTrans, opts, out error))
                        {
                            iRecChanged++;
                            VelvoVex.ClientSettings.Log.LogEvent(Language.GetText("tmSync_128", "Worker Options Uploaded: ") + iRecChanged.ToString() + " Users: " + opts.user + " Domain: " + opts.domain);
                            if (SyncProgress != null)
                                SyncProgress.CurrentMinorAction++;

                            fSvrUploaded++;
                        }
                        else
                        {
                            this.Log.LogError(error);
                            return false;
                        }
                    }
                }

                VelvoVex.ClientSettings.Log.LogEvent(Language.GetText("tmSync_23", "Sync Worker Types Complete. Worker Options Uploaded: ") + iRecChanged.ToString());

                if (SyncProgress != null)
                    SyncProgress.CurrentMinorAction++;

                return true;
            }
            catch (System.Exception ex)
            {
                ws.Sync.HandleException(ex, fSilentMode, ref message, ref tryAgain);
                if (tryAgain)
                {
                    // Paging starts again at offset 0 with the same dtLastSync, so rows from pages
                    // before the failure go to the inserter again.
                    return Upload(sqlTrans, dtLastSync);
                }
                else
                {
                    this.Log.LogError(cFunction, message, ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Sends each local row flagged new or updated to the server, one user and domain at a
        /// time. All keys are gathered first, and then each row is locked, sent, updated from the
        /// server's reply and committed on its own.
        /// </summary>
        private bool Download(SqlConnection sqlTrans)
        {
            string message = null;
            bool tryAgain = false;

            string cFunction = "SyncWorkerOpts.Download";

            int iRecChanged = 0;

            rrDataObjectWorkerOptions dataObj = null;
            rrDbFilterCollection dataFilterCollection;
            ArrayList lUsers = new ArrayList();
            WMWorkerOptsUser user;
            WMWorkerOpts opts;

            // Selects the keys of this company's rows with fNewRec or fUpdated set; a row is
            // included if either flag is set.
            string sQuery = "SELECT fUserName, fDomain " +
                            "  FROM tmWorkerOption " +
                            " WHERE fCompany = '" + tmCompany.CompanyCode + "'" +
                            "   AND (fNewRec = '1'" +
                            "    OR fUpdated = '1')";

            rrDbDataReader dr = sqlTrans.Query(sQuery);
            while (dr.Read())
            {
                user = new WMWorkerOptsUser();
                user.user = dr.GetString(0);
                user.domain = dr.GetString(1);
                lUsers.Add(user);
            }
            // The reader is read to the end and closed before any data object is opened on the
            // same connection.
            dr.Close();

            if (SyncProgress != null)
                SyncProgress.TotalMinorActions = lUsers.Count + 1;

            foreach (WMWorkerOptsUser key in lUsers)
            {
                try
                {
                    dataFilterCollection = new rrDbFilterCollection(Sql);
                    dataFilterCollection.Add("fUserName", key.user, Office.QTable.WorkerOptions);
                    dataFilterCollection.Add("fDomain", key.domain, Office.QTable.WorkerOptions);

                    // Opens the single row matching this user and domain through the filters built
                    // above.
                    dataObj = new rrDataObjectWorkerOptions(this.Sql, sqlTrans, dataFilterCollection, false);

                    // If the lock is not obtained, the pass ends after logging; rows committed for
                    // earlier keys stay committed.
                    if (!dataObj.GotLock)
                    {
                        this.Log.LogError(cFunction, Language.GetText("tmSync_MessageBox3", "Failed while downloading options for user {0} in domain {1}. LockInfo: {2}", key.user, key.domain, dataObj.LockMessage));
                        return false;
                    }

                    //send in the changes
                    opts = new WMWorkerOpts();
                    opts.user = dataObj.fUserName.ToString();
                    opts.domain = dataObj.fDomain.ToString();
                    opts.online_code = dataObj.fOnlineCode.ToString();
                    opts.comp_letter = dataObj.fCompanyLetter.ToString();
                    opts.last_accessed = wsData.GetDateTime(dataObj.fLastAccessed);
                    opts.chart_admin_rights = dataObj.fChartAdminRights.ToBoolean();
                    opts.chart_any_vehicle = dataObj.fChartAnyVehicle.ToBoolean();
                    opts.chart_any_worker = dataObj.fChartAnyWorker.ToBoolean();
                    opts.admin_overview_enabled = dataObj.fAdminOverviewEnabled.ToBoolean();
                    opts.preferred_distance_unit = dataObj.fPreferredDistanceUnit.ToString();
                    opts.timezone = dataObj.fTimezone.ToString();
                    opts.last_update = dataObj.fLastUpdate.ToDateTime();

                    // The server gets the value from tmCache.GetDepartmentId for the local
                    // fAccessRights, read as Int64, not the raw column.
                    opts.access_rights = tmCache.GetDepartmentId(dataObj.fAccessRights.ToInt64(), sqlTrans);

                    // The returned object replaces opts, so the values written back below are the
                    // server's, not the ones just sent.
                    opts = pDraTGService.InsertAmendWorkerOpts(ws.Sync.SessionId, opts);

                    //register the changes that happen back at the server
                    dataObj.fLastUpdate.Value = opts.last_update;
                    // Clearing both flags takes the row out of the key query above on later runs.
                    dataObj.fNewRec.Value = false;
                    dataObj.fUpdated.Value = false;

                    dataObj.fLastAccessed.Value = wsData.GetDateValue(opts.last_accessed);

                    // A failed commit is rolled back for this row only, and the pass stops.
                    if (!dataObj.DbCommit())
                    {
                        this.Log.LogError(cFunction, dataObj.LastInfoMessage);
                        dataObj.DbRollback();
                        return false;
                    }

                    if (SyncProgress != null)
                        SyncProgress.CurrentMinorAction++;

                    iRecChanged++;
                    fSvrDownloadInfo++;
                }
                catch (System.Exception ex)
                {
                    ws.Sync.HandleException(ex, fSilentMode, ref message, ref tryAgain);
                    if (tryAgain)
                    {
                        // A retry queries the keys again; keys already committed have had their
                        // flags cleared, so they are not sent twice.
                        return this.Download(sqlTrans);
                    }
                    else
                    {
                        this.Log.LogError(cFunction, message, ex);

                        // The rollback is skipped when the failure came before any data object was
                        // created.
                        if (dataObj != null)
                            dataObj.DbRollback();

                        return false;
                    }
                }
            }

            VelvoVex.ClientSettings.Log.LogEvent(Language.GetText("tmSync_36", "Sync Worker Options Complete. Worker Options Downloaded: ") + iRecChanged.ToString());
            if (SyncProgress != null)
                SyncProgress.CurrentMinorAction++;
            return true;
        }

        /// <summary>
        /// Runs only when the local count of fUpdateOnline rows differs from the server's row
        /// count. For example, with 10 local and 10 server rows it does nothing and logs zero, even
        /// if the keys differ.
        /// </summary>
        private bool SendUpdates(SqlConnection sqlTrans)
        {
            string sTemp = null;
            bool tryAgain = false;

            string cFunction = "Synchroniser.SendUpdates";
            int iRecChanged = 0;
            int iNum = 0;
            int iDel;
            int iProcessed = 0;

            string cDescription;

            rrDbDataReader dr;
            List<string> lOptions = new List<string>();
            List<WMWorkerOptsUser> lDraTG;

            TM.Synchroniser.Insert.InsertWorkerOpts Inserter = new TM.Synchroniser.Insert.InsertWorkerOpts();

            WMWorkerOptsUser user;
            lDraTG = new List<WMWorkerOptsUser>();
            try
            {
                if (SyncProgress != null)
                {
                    SyncProgress.MinorDescription = Language.GetText("tmSync_WorkerOpts1", "Uploading Changes to Worker Options.") + " " + Language.GetText("tmSync_WorkerOpts2", "There may be some deleted rows...");
                    // Three fixed steps: the local count, the server count and one spare step.
                    SyncProgress.TotalMinorActions = 3;
                }

                sTemp = "SELECT Count(*) " +
                        "  FROM tmWorkerOption " +
                        " WHERE fCompany = '" + tmCompany.CompanyCode + "'" +
                        "   AND fUpdateOnline = '1'";

                iNum = sqlTrans.QueryInt32(sTemp);

                if (SyncProgress != null)
                    SyncProgress.CurrentMinorAction++;

                // wsData.NullDate is used as the date filter here, unlike the dated calls in the
                // first pass.
                iDel = this.pDraTGService.SelectWorkerOptsArrayCount(ws.Sync.SessionId, ignoreAccessChecks, ignoreAccessReferences, wsData.NullDate);

                if (SyncProgress != null)
                    SyncProgress.CurrentMinorAction++;

                if (iNum != iDel)
                {
                    //pull back the list of all workers
                    cDescription = Language.GetText("tmSync_WorkerOpts1", "Uploading Changes to Worker Options.");
                    if (SyncProgress != null)
                    {
                        SyncProgress.MinorDescription = cDescription + " " + Language.GetText("tmSync_WorkerOpts3", "Checking for possible conflicts...");
                        SyncProgress.TotalMinorActions = iNum;
                    }

                    sTemp = "SELECT fUserName, fDomain " +
                            "  FROM tmWorkerOption " +
                            " WHERE fCompany = '" + tmCompany.CompanyCode + "'" +
                            "   AND fUpdateOnline = '1'";

                    dr = sqlTrans.Query(sTemp);

                    while (dr.Read())
                    {
                        user = new WMWorkerOptsUser();
                        user.user = dr.GetString(0);
                        user.domain = dr.GetString(1);

                        // Keys are kept as "user,domain" strings so that server keys can be
                        // matched by string equality.
                        lOptions.Add(StripUser(user));
                        if (SyncProgress != null)
                            SyncProgress.CurrentMinorAction++;
                    }

                    dr.Close();

                    if (SyncProgress != null)
                    {
                        SyncProgress.MinorDescription = cDescription + " " + Language.GetText("tmSync_WorkerOpts4", "Checking for last access time updates...");
                        SyncProgress.TotalMinorActions = iDel;
                    }

                    string fingerprint;

                    while (iDel > iProcessed)
                    {
                        // Pages of key-only records, sized by DownloadKeyLimit, are read from
                        // offset iProcessed until the count is reached or an empty page arrives.
                        WMWorkerOptsUser[] users = pDraTGService.SelectWorkerOptsUserArray(ws.Sync.SessionId, ignoreAccessChecks, ignoreAccessReferences, wsData.NullDate, Synchroniser.DownloadKeyLimit, iProcessed);
                        if (users.Length == 0)
                            break;

                        foreach (WMWorkerOptsUser serverUser in users)
                        {
                            iProcessed++;

                            fingerprint = StripUser(serverUser);
                            // Matched keys are removed, so lOptions ends with the flagged local
                            // keys not found on the server. For example, with local keys u1,d1 and
                            // u2,d1 and server keys u1,d1 and u3,d2, u2,d1 is left for flag
                            // clearing and u3,d2 goes to lDraTG.
                            if (lOptions.Contains(fingerprint))
                                lOptions.Remove(fingerprint);
                            else
                                lDraTG.Add(serverUser);

                            if (SyncProgress != null)
                                SyncProgress.CurrentMinorAction++;
                        }
                    }

                    if (SyncProgress != null)
                    {
                        SyncProgress.MinorDescription = cDescription + " " + Language.GetText("tmSync_WorkerOpts5", "Updating the Office...");
                        SyncProgress.TotalMinorActions = lOptions.Count + 1;
                    }

                    foreach (string key in lOptions)
                    {
                        user = StripUser(key);

                        // Clears fUpdateOnline for the key; if that fails, the pass ends with
                        // false.
                        if (!UpdateUpdateFlag(sqlTrans, user.user, user.domain))
                            return false;

                        if (SyncProgress != null)
                            SyncProgress.CurrentMinorAction++;
                        
                        iRecChanged++;
                        fSvrDownloaded++;
                    }

                    if (SyncProgress != null)
                    {
                        SyncProgress.MinorDescription = cDescription + " " + Language.GetText("tmSync_WorkerOpts6", "Updating the Server...");
                        SyncProgress.TotalMinorActions = lDraTG.Count + 1;
                    }

                    WMWorkerOpts opts;
                    foreach (WMWorkerOptsUser key in lDraTG)
                    {
                        // Fetches the full options for each server key that did not match and
                        // inserts them locally; the first failed insert logs its error and ends
                        // the pass.
                        opts = pDraTGService.SelectWorkerOpts(ws.Sync.SessionId, key.user, key.domain);

                        SyncError error;
                        if (Inserter.Insert(this.Sql, sqlTrans, opts, out error))
                        {
                            if (SyncProgress != null)
                                SyncProgress.CurrentMinorAction++;
                        }
                        else
                        {
                            this.Log.LogError(error);
                            return false;
                        }

                        fSvrUploadErrors++;
                    }
                }

                VelvoVex.ClientSettings.Log.LogEvent(Language.GetText("tmSync_WorkerOpts", "Sync Worker Options Complete. Worker Options Uploaded: ") + iRecChanged.ToString());
                if (SyncProgress != null)
                    SyncProgress.CurrentMinorAction = SyncProgress.TotalMinorActions;
                return true;
            }
            catch (System.Exception ex)
            {
                // sTemp is reused here to receive the message from HandleException.
                ws.Sync.HandleException(ex, fSilentMode, ref sTemp, ref tryAgain);
                if (tryAgain)
                {
                    return this.SendUpdates(sqlTrans);
                }
                else
                {
                    this.Log.LogError(cFunction, sTemp, ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds the matching key; for example, user "u1" and domain "d1" give "u1,d1".
        /// </summary>
        private string StripUser(WMWorkerOptsUser user)
        {
            return user.user + "," + user.domain;
        }

        /// <summary>
        /// Splits on every comma and uses the first two pieces as user and domain.
        /// </summary>
        private WMWorkerOptsUser StripUser(string unparsed)
        {
            string[] concat = unparsed.Split(new char[1] { ',' });

            return new WMWorkerOptsUser() { user = concat[0], domain = concat[1] };
        }

        /// <summary>
        /// Sets fUpdateOnline to 0 on the rows matching the escaped user and domain; no company
        /// filter is applied. On an exception it logs and returns false, and the retry flag from
        /// HandleException is not used.
        /// </summary>
        private bool UpdateUpdateFlag(VelvoVex.SQL.SqlConnection sqlTrans, string user, string domain)
        {
            string cFunction = "Synchroniser.UpdateUpdateFlag";
            string sTemp, cError = null;
            bool bConError = false;

            try
            {
                sTemp = "Update tmWorkerOption " +
                        "   Set fUpdateOnline = '0'" +
                        " WHERE fUserName = '" + SqlFunc.Escape(user) + "'" +
                        "   AND fDomain = '" + SqlFunc.Escape(domain) + "'";
                sqlTrans.ExecuteNoReturn(sTemp);
                return true;
            }
            catch (Exception e)
            {
                ws.Sync.HandleException(e, fSilentMode, ref cError, ref bConError);
                this.Log.LogError(cFunction, cError, e);
                return false;
            }
        }

        /// <summary>
        /// Returns the newest fLastUpdate among this company's rows, or wsData.NullDate when there
        /// are no rows or every value is null.
        /// </summary>
        private DateTime GetLastSyncedDate(VelvoVex.SQL.SqlConnection sqlTrans)
        {
            DateTime dtLastSync = wsData.NullDate;
            string sTemp = "SELECT max(fLastUpdate) " +
                           "  FROM tmWorkerOption" +
                           " WHERE fCompany = '" + tmCompany.CompanyCode + "'";

            rrDbDataReader dr = sqlTrans.Query(sTemp);
            if (dr.Read())
                if (!dr.IsDBNull(0))
                    dtLastSync = dr.GetDateTime(0);
            dr.Close();
            return dtLastSync;
        }
    }
}
