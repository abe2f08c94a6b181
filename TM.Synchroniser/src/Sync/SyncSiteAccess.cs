/*
 * Synchronises a user's site-access rows between the local SQL database and the web service
 * reached through TGAccess_S. Synchronise runs four steps in a fixed order and stops at the first
 * one that returns false: push locally recorded deletions to the server, download server rows
 * changed since the stored last-change date, upload local rows not yet covered by a sync record,
 * then compare client and server lists to remove or add rows. Every step and Synchronise itself
 * pass exceptions to ServerSync.HandleException and, when it asks for a retry, call themselves
 * again from the start. The five counter fields build up across all steps and are written to the
 * server sync log in finally blocks; progress reporting is optional and every use of it is
 * null-guarded.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using VelvoVex;
using TM.Server;
using TM.Server.WebService4;
using VelvoVex.SQL;
using TM.Settings;
using TM.Objects;
using TM.Synchroniser.Insert;

namespace TM.Synchroniser.Sync
{
    /// <summary>Synchronises the user's list of sites!</summary>
    [Obsolete]
    public class SyncSiteAccess
    {
        /// <summary>
        /// Read through ws.Sync on every access rather than stored. It supplies the session id sent
        /// with each web call, the active-status filter and the shared exception handler.
        /// </summary>
        static WebSessionMono ServerSync { get { return ws.Sync; } }
        /// <summary>SQL connection to read server_sync</summary>
        private SqlConnection connection;
        /// <summary>Synchronisation Log</summary>
        private SynchroniserLog syncLog;
        /// <summary>Web service interface for new (TMServer 3.1+)</summary>
        private TGAccess_S tgAccess;
        /// <summary>Whether in silent mode when handing database exceptions</summary>
        private bool isSilent;
        /// <summary>Download client records count</summary>
        private int downloadClientCount;
        /// <summary>Download server records count</summary>
        private int downloadServerCount;
        /// <summary>Upload client records count</summary>
        private int uploadClientCount;
        /// <summary>Upload server records count</summary>
        private int uploadServerCount;
        /// <summary>common deletes count</summary>
        private int deleteCount;
        /// <summary>site progress bar</summary>
        private SynchroniserProgress progress;

        /// <summary>Constructor</summary>
        /// <param name="sync">Synchroniser</param>
        /// <param name="syncprogress">Synchronise Progress</param>
        /// <param name="silentMode">Whether in silent mode when handing database exceptions</param>
        public SyncSiteAccess(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            // The connection stored here is later passed to InsertSiteAccess.Insert alongside the
            // per-call connection b; the counters start at zero and are never reset, so repeated
            // calls on one instance keep adding to them.
            connection = sync.SqlCon;
            syncLog = sync.Log;
            progress = syncprogress;
            isSilent = silentMode;
            tgAccess = new TGAccess_S();
        }

        /// <summary>Constructor</summary>
        public SyncSiteAccess(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
        {
            // isSilent is not set by this constructor, so it stays false and exceptions are
            // handled in non-silent mode.
            connection = sqlCon;
            syncLog = synclog;
            progress = syncprogress;
            tgAccess = new TGAccess_S();
        }

        /// <summary>
        /// Returns true only when all four steps succeed. sqlTrans is handed unchanged to each
        /// step, so all reads and writes share one connection. CurrentMajorAction goes up by one
        /// after each successful step, four times in a full run.
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            string exInfo = null;
            bool retry = false;
            DateTime dtStart;

            // Captured before any step runs and passed to the sync log as the start time,
            // including on failure.
            dtStart = DateTime.Now;
            try
            {
                if (progress != null)
                {
                    progress.MajorDescription = Language.GetText("'File Synch Lite' File: 'SyncSite.cs', 1.0.1883.26606, Tue, März 5, 2024 10:52:23 \n085394673690], Language: en Sync Sites", "'File Synch Lite' File: 'SyncSite.cs', 1.0.1883.26606, Tue, März 5,\n2024 10:52:23 \n085394673690], Language: en Sync Sites");
                    progress.MinorDescription = Language.GetText("[File: SyncSite.cs] Removing deletions", "[File: SyncSite.cs] Removing deletions");
                }
                // A false result ends the run here and later steps are skipped, but the finally
                // block still writes the counters to the log.
                if (removeDeletions(sqlTrans) == false)
                {
                    return false;
                }

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    progress.MinorDescription = Language.GetText("[File: SyncSite.cs] Downloading changes", "[File: SyncSite.cs] Downloading changes");
                }
                // Read just before downloading and on the same connection; GetLastDownloadedDate
                // falls back to wsData.NullDate when no usable value is stored.
                DateTime lastDownloaded = GetLastDownloadedDate(sqlTrans);
                if (downloadChanges(sqlTrans, lastDownloaded) == false)
                {
                    return false;
                }

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    progress.MinorDescription = Language.GetText("[File: SyncSite.cs] Uploading changes", "[File: SyncSite.cs] Uploading changes");
                }
                if (uploadChanges(sqlTrans) == false)
                {
                    return false;
                }

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    progress.MinorDescription = Language.GetText("[File: SyncSite.cs] Removing missing sites", "[File: SyncSite.cs] Removing missing sites");
                }
                if (removeMissing(sqlTrans) == false)
                {
                    return false;
                }

                if (progress != null)
                {
                    progress.CurrentMajorAction++;
                    // Cleared only on full success; on early return the last step's description
                    // stays visible.
                    progress.MinorDescription = string.Empty;
                }
                return true;
            }
            catch (Exception ex)
            {
                // HandleException fills exInfo and retry through ref. Both are locals, so each
                // recursive attempt starts with null and false.
                ServerSync.HandleException(ex, isSilent, ref exInfo, ref retry);
                if (retry == true)
                {
                    // A retry restarts the whole sequence from removeDeletions, including steps
                    // that already succeeded. This method sets no limit on the number of retries.
                    return Synchronise(sqlTrans);
                }
                else
                {
                    syncLog.LogError("[File: SyncSite.cs] Error synchronising sites", exInfo, ex);
                    return false;
                }
            }
            finally
            {
                // Runs once per call level, so after a retry the log is written by the inner call
                // and again by this one, each time with the totals counted so far.
                syncLog.UpdateServerSyncLog("[File: SyncSite.cs] Site Synchronisation", downloadClientCount, downloadServerCount, uploadClientCount, uploadServerCount, deleteCount, dtStart);
            }
        }

        /// <summary>Removes site deletions from the client that were deleted on the server</summary>
        /// <param name="b">Transaction to use</param>
        /// <returns>Whether removing deletions was successful</returns>
        private bool removeDeletions(SqlConnection b)
        {
            string exInfo = null;
            bool retry = false;

            string FunctionString = "File: SyncSite.cs, Function: removeDeletions";

            int rc = 0;
            ArrayList aRows = new ArrayList();
            string sql;

            // kludge these rows into the server_identity table
            sql = "IF NOT EXISTS (SELECT 1";
            sql += " FROM server_identity ";
            sql += "WHERE comp_code =" + SqlFunc.Escape(tmCompany.CompanyCode);
            sql += ") INSERT INTO server_identity (comp_code,server_no,server_code) VALUES (" + SqlFunc.Escape(tmCompany.CompanyCode) + ", 0," + SqlFunc.Escape("N/A") + ")";
            b.ExecuteNoReturn(sql);


            // Selects site-access rows that have a SITE-USER sync record linked to a sync_delete
            // entry for their site, where the site has no login code or its es_site_no matches a
            // live USE-LOCA sync record synced no earlier than the SITE-USER one. The sync date
            // must also be at or after the site's upd_on, and the site's lk_user_no must equal the
            // sync record's lk_no with lk_upd_table 'USERS'.
            sql = "SELECT sau.login_code";
            sql += ", sau.domain";
            sql += ", sau.comp_code";
            sql += ", s.lk_site_no";
            sql += ", s.site_no";
            sql += " FROM sync_record sync, sync_delete sd, site s, site_access_user sau, server_identity si ";
            sql += "WHERE sync.sync_code = 'SITE-USER'";
            sql += " AND sync.sync_table = 'SITE_ACCESS_USER'";
            sql += " AND sync.comp_code = sd.comp_code";
            sql += " AND sync.comp_code = sau.comp_code";
            sql += " AND sync.comp_code = s.comp_code";
            sql += " AND sync.comp_code = si.comp_code";
            sql += " AND sync.server_no = sd.server_no";
            sql += " AND sync.server_no = si.server_no";
            sql += " AND sync.comp_code = " + SqlFunc.Escape(tmCompany.CompanyCode);
            sql += " AND sync.del_record_no = sd.del_record_no";
            sql += " AND sync.lk_no = sau.lk_site_access_user_no";
            sql += " AND sd.lk_no = s.lk_site_no";
            sql += " AND (s.login_code IS NULL";
            sql += " OR  s.es_site_no IN (SELECT soau.lk_no";
            sql += " FROM sync_record soau";
            sql += " WHERE soau.sync_code = 'USE-LOCA'";
            sql += " AND soau.sync_table = 'SITE_ACCESS_USER'";
            sql += " AND soau.comp_code = sd.comp_code";
            sql += " AND soau.comp_code = sau.comp_code";
            sql += " AND soau.comp_code = s.comp_code";
            sql += " AND soau.comp_code = si.comp_code";
            sql += " AND soau.server_no = sd.server_no";
            sql += " AND soau.server_no = si.server_no";
            sql += " AND soau.del_record_no IS NULL";
            sql += " AND soau.lk_no = sau.lk_site_access_user_no";
            sql += " AND soau.lk_upd_table = 'SITE_ACCESS_USER'";
            sql += " AND soau.sync_date >= sync.sync_date))";
            sql += " AND s.lk_user_no = sync.lk_no";
            sql += " AND s.lk_upd_table = 'USERS'";
            sql += " AND sync.sync_date >= s.upd_on";

            // Every row is read into aRows and the reader is closed before the loop makes web
            // calls or runs further statements on the same connection.
            VelvoVex.SQL.rrDbDataReader rdrSite = b.Query(sql);
            while (rdrSite.Read())
            {
                LocalSiteAccess siteAccess;

                siteAccess = new LocalSiteAccess();
                siteAccess.loginCode = rdrSite.GetString(0);
                siteAccess.domain = rdrSite.GetString(1);
                siteAccess.compCode = rdrSite.GetString(2);
                siteAccess.lkSiteNo = rdrSite.GetInt32(3);
                siteAccess.siteNo = rdrSite.GetInt32(4);
                aRows.Add(siteAccess);
            }
            rdrSite.Close();

            if (progress != null)
            {
                // The extra action is used by the single increment after the loop finishes.
                progress.TotalMinorActions = aRows.Count + 1;
            }
            foreach (LocalSiteAccess siteAccess in aRows)
            {
                try
                {
                    // memCode is not assigned from the query row, so the server receives whatever
                    // LocalSiteAccess holds there by default.
                    if (tgAccess.DeleteSiteAccess(ServerSync.SessionId, siteAccess.loginCode, siteAccess.domain, siteAccess.compCode, siteAccess.siteNo, siteAccess.memCode))
                    {
                        // remove sync records
                        sql = string.Empty;
                        sql += "DELETE ";
                        sql += "FROM sync_record ";
                        sql += "WHERE sync_table = 'SITE_ACCESS_USER' ";
                        sql += "AND lk_no IN (";
                        sql += "select lk_site_access_user_no FROM site_access_user ";
                        sql += "WHERE login_code = " + SqlFunc.Escape(siteAccess.loginCode) + " ";
                        sql += "AND domain = " + SqlFunc.Escape(siteAccess.domain) + " ";
                        sql += "AND comp_code = " + SqlFunc.Escape(siteAccess.compCode) + " ";
                        sql += "AND lk_site_no = " + siteAccess.lkSiteNo + ")";
                        b.ExecuteNoReturn(sql);
                    }
                    else
                    {
                        // A refused deletion stops the method at this row and returns false; rows
                        // already handled keep their local sync_record deletions.
                        syncLog.LogError(FunctionString, Language.GetText("File: SyncSite.cs, Function: removeDeletions Server deletion failed. Server will use its record", "File: SyncSite.cs, Function: removeDeletions Server deletion failed. Server will use its record"));
                        return false;
                    }

                    if (progress != null)
                    {
                        progress.CurrentMinorAction++;
                    }
                    // rc only feeds the event log line below; deleteCount carries into the server
                    // sync log.
                    rc++;
                    deleteCount++;
                }
                catch (Exception ex)
                {
                    ServerSync.HandleException(ex, isSilent, ref exInfo, ref retry);
                    if (retry == true)
                    {
                        // Recursion builds a new row list from the query. Rows whose sync records
                        // were already deleted are not selected again, while deleteCount keeps its
                        // earlier increments.
                        return removeDeletions(b);
                    }
                    else
                    {
                        syncLog.LogError(FunctionString, exInfo, ex);
                        return false;
                    }
                }
            }
            // Written only when every row succeeded, since each failure path returns earlier.
            ClientSettings.Log.LogEvent("[File: SyncSite.cs] Site deletions removed: " + rc);
            if (progress != null)
            {
                progress.CurrentMinorAction++;
            }

            return true;
        }

        /// <summary>Downloads changes made on the server and records the synchronisation</summary>
        /// <param name="b">Transaction to use</param>
        /// <returns>Whether downloading changes was successful</returns>
        internal bool downloadChangesOnly(SqlConnection b)
        {
            // Entry point for callers that need only the download step. It logs the counters with
            // its own start time whether or not the download succeeds.
            DateTime time = DateTime.Now;

            try
            {
                DateTime lastDownloaded = GetLastDownloadedDate(b);
                // No catch here: downloadChanges handles its own exceptions and returns false, and
                // the finally still writes the log.
                return downloadChanges(b, lastDownloaded);
            }
            finally
            {
                syncLog.UpdateServerSyncLog("[File: SyncSite.cs] Site Synchronisation", downloadClientCount, downloadServerCount, uploadClientCount, uploadServerCount, deleteCount, time);
            }
        }

        /// <summary>Download changes made on the server (new interface to TMServer 3.1)</summary>
        /// <param name="b">Transaction to use</param>
        /// <param name="e">Last downloaded time stamp</param>
        /// <returns>Whether downloading changes was successful</returns>
        private bool downloadChanges(SqlConnection b, DateTime e)
        {
            string exInfo = null;
            bool retry = false;

            // tcount is the number of active server rows changed since e, fetched once before
            // paging. rc is both the paging offset and the count of rows processed.
            int tcount = 0;
            int rc, icount;
            const string ERROR_CONTEXT = "[File: SyncSite.cs] downloadChanges()";
            InsertSiteAccess insert = new InsertSiteAccess();

            rc = 0;
            icount = 0;
            try
            {
                tcount = tgAccess.SelectSiteAccessArrayCount(ServerSync.SessionId, e, ServerSync.STATUS_ACTIVE);
                if (progress != null)
                {
                    // One minor action per expected row plus one for the final increment.
                    progress.TotalMinorActions = tcount + 1;
                }

                // Pages are requested from offset rc until rc reaches tcount. Example: tcount 250
                // with a download limit of 100 asks for offsets 0, 100 and 200 and stops at 250.
                while (tcount > rc)
                {
                    int pageStart = rc;
                    foreach (WTDSiteAccess wtdSite in tgAccess.SelectSiteAccessArray(ServerSync.SessionId, e, Synchroniser.DownloadLimit, rc, ServerSync.STATUS_ACTIVE))
                    {
                        rc++;
                        SyncError syncError;
                        // Insert gets both the instance connection and b. A failure logs the
                        // returned SyncError and aborts the whole download; rows already inserted
                        // through b remain.
                        if (insert.Insert(connection, b, wtdSite, out syncError))
                        {
                            icount++;
                            ClientSettings.Log.LogEvent("[File: SyncSite.cs] Site access " + icount + ": " + wtdSite.login_code + ", " + wtdSite.domain + ", " + wtdSite.site_no);
                            if (progress != null)
                            {
                                progress.CurrentMinorAction++;
                            }
                            downloadClientCount++;
                        }
                        else
                        {
                            syncLog.LogError(syncError);
                            return false;
                        }
                    }
                    // A page that returns no rows leaves rc unchanged; breaking here keeps the
                    // loop from asking for the same offset forever.
                    if (rc == pageStart) break;
                }

                ClientSettings.Log.LogEvent("[File: SyncSite.cs] Updated " + icount + " site deletions from server");
                if (progress != null)
                {
                    progress.CurrentMinorAction++;
                }
                return true;
            }
            catch (Exception ex)
            {
                ServerSync.HandleException(ex, isSilent, ref exInfo, ref retry);
                if (retry == true)
                {
                    // The retry uses the same e and restarts from offset 0, while
                    // downloadClientCount keeps the increments from the failed attempt.
                    return downloadChanges(b, e);
                }
                else
                {
                    syncLog.LogError(ERROR_CONTEXT, exInfo, ex);
                    return false;
                }
            }
        }

        /// <summary>Uploads changes to the server</summary>
        /// <param name="b">Transaction to use</param>
        /// <returns>Whether uploading changes was successful</returns>
        private bool uploadChanges(SqlConnection b)
        {
            string exInfo = null;
            bool retry = false;

            string FunctionString = "File: SyncSite.cs, Function: uploadChanges";

            int rc;
            string sql;
            WTDSiteAccess siteAccess;
            ArrayList aRows;
            VelvoVex.SQL.rrDbDataReader rdr;
            LocalSiteAccess lrec;

            rc = 0;
            aRows = new ArrayList();
            lrec = new LocalSiteAccess();

            // Selects local access rows joined to their site by site_no and lk_user_no, then
            // excludes any row whose login_code|domain|comp_code|site_no key appears among
            // SITE-USER sync records with upd_on later than sync_date. For example, a row keyed
            // "u1|dom|C01|42" is skipped if such a sync record resolves to that same key.
            sql = "SELECT sau.login_code";
            sql += ", sau.domain";
            sql += ", sau.comp_code";
            sql += ", s.lk_site_no";
            sql += ", s.site_no";
            sql += ", sau.created";
            sql += " FROM site_access_user sau, site s ";
            sql += "WHERE sau.comp_code = " + SqlFunc.Escape(tmCompany.CompanyCode);
            sql += " AND s.comp_code = sau.comp_code";
            sql += " AND s.site_no = sau.site_no";
            sql += " AND s.lk_user_no = sau.lk_user_no";
            sql += " AND sau.login_code + '|' + sau.domain + '|' + sau.comp_code + '|' + s.site_no  not in ";
            sql += "(select sau.login_code + '|' + sau.domain + '|' + sau.comp_code + '|' + s.site_no";
            sql += " FROM sync_record a";
            sql += "	LEFT JOIN site_access_user sau ON a.lk_no = sau.lk_site_access_user_no";
            sql += "	LEFT JOIN site s on s.lk_site_no = sau.lk_site_no";
            sql += " WHERE a.sync_code = 'SITE-USER'";
            sql += " AND a.upd_on > a.sync_date";
            sql += " AND sau.comp_code = " + SqlFunc.Escape(tmCompany.CompanyCode) + ")";

            // The reader is drained into aRows and closed before any web call or UPDATE runs on
            // the same connection.
            rdr = b.Query(sql);
            while (rdr.Read())
            {
                lrec.loginCode = rdr.GetString(0);
                lrec.domain = rdr.GetString(1);
                lrec.compCode = rdr.GetString(2);
                lrec.lkSiteNo = rdr.GetInt32(3);
                lrec.siteNo = rdr.GetInt32(4);
                lrec.created = rdr.GetDateTime(5);

                aRows.Add(lrec);
            }
            rdr.Close();

            if (progress != null)
            {
                // One action per row plus one for the increment after the loop.
                progress.TotalMinorActions = aRows.Count + 1;
            }
            foreach (LocalSiteAccess sa in aRows)
            {
                try
                {
                    siteAccess = new WTDSiteAccess();

                    siteAccess.comp_code = sa.compCode;
                    siteAccess.login_code = sa.loginCode;
                    siteAccess.domain = sa.domain;
                    siteAccess.site_no = sa.siteNo;
                    siteAccess.created = sa.created;

                    // The server's returned object replaces siteAccess, but nothing below reads
                    // it.
                    siteAccess = tgAccess.InsertAmendSiteAccess(ServerSync.SessionId, siteAccess);

                    sql = string.Empty;
                    // After each upload, the local upd_on is set to the row's created value,
                    // matched on login, domain, company and lk_site_no. This step runs only if the
                    // web call did not throw.
                    sql += "UPDATE site_access_user ";
                    sql += "SET upd_on = " + SqlFunc.Escape(CommonFunctions.DateTimeToString(sa.created)) + " ";
                    sql += "WHERE login_code = " + SqlFunc.Escape(sa.loginCode) + " ";
                    sql += "AND domain = " + SqlFunc.Escape(sa.domain) + " ";
                    sql += "AND comp_code = " + SqlFunc.Escape(sa.compCode) + " ";
                    sql += "AND lk_site_no = " + sa.lkSiteNo;
                    b.ExecuteNoReturn(sql);

                    if (progress != null)
                    {
                        progress.CurrentMinorAction++;
                    }
                    rc++;
                    uploadServerCount++;
                }
                catch (Exception ex)
                {
                    ServerSync.HandleException(ex, isSilent, ref exInfo, ref retry);
                    if (retry == true)
                    {
                        // A retry runs the selection query again from the start; uploadServerCount
                        // keeps the increments made before the failure.
                        return uploadChanges(b);
                    }
                    else
                    {
                        syncLog.LogError(FunctionString, exInfo, ex);
                        return false;
                    }
                }
            }
            // Reached only when no row failed, since failures return from inside the loop.
            ClientSettings.Log.LogEvent("[File: SyncSite.cs] Uploaded changes for " + rc);
            if (progress != null)
            {
                progress.CurrentMinorAction++;
            }

            return true;
        }

        /// <summary>Removes missing accesss from the client that were removed on the server</summary>
        /// <param name="b">Transaction to use</param>
        /// <returns>Whether removing missing site accesss was successful</returns>
        private bool removeMissing(SqlConnection b)
        {
            string exInfo = null;
            bool retry = false;

            const string ERROR_CONTEXT = "[File: SyncSite.cs] removeMissing()";

            string desc;
            string sql;
            int clientCount;
            int serverCount;
            int iloc;
            WTDSiteAccess serverSiteAccess;
            List<WTDSiteAccess> newSites;
            Hashtable siteAccesss;
            VelvoVex.SQL.rrDbDataReader rdr;
            string key;
            InsertSiteAccess insert = new InsertSiteAccess();

            // iloc is the offset for paging server rows; idel counts local deletions for the final
            // log line.
            iloc = 0;
            int idel = 0;
            siteAccesss = new Hashtable();
            newSites = new List<WTDSiteAccess>();
            desc = Language.GetText("Site ", "Site ");
            try
            {

                if (progress != null)
                {
                    progress.MinorDescription = desc + Language.GetText(": Step 1 of 4: checking client sites...", ": Step 1 of 4: checking client sites...");
                    // Three minor actions cover the counting stage. The stages after it replace
                    // this total with their own.
                    progress.TotalMinorActions = 3;
                }

                sql = "SELECT COUNT(1)";
                sql += " FROM site_access_user";
                sql += " WHERE comp_code = " + SqlFunc.Escape(tmCompany.CompanyCode);
                // Counts every local access row for the company. Unlike the list query below, it
                // does not join to site.
                clientCount = b.QueryInt32(sql);

                if (progress != null)
                {
                    progress.CurrentMinorAction++;
                }

                // wsData.NullDate is passed as the since-date, the same value
                // GetLastDownloadedDate falls back to, to count active server rows instead of only
                // recent changes.
                serverCount = tgAccess.SelectSiteAccessArrayCount(ServerSync.SessionId, wsData.NullDate, ServerSync.STATUS_ACTIVE);

                // Reconciliation runs only when the counts differ. With equal counts, the lists
                // are never compared, even if their contents differ.
                if (clientCount != serverCount)
                {
                    if (progress != null)
                    {
                        progress.MinorDescription = desc + Language.GetText(": Step 2 of 4: building client list...", ": Step 2 of 4: building client list...");
                        progress.TotalMinorActions = clientCount;
                    }

                    // Builds the client map from local rows joined to site by lk_site_no. Rows
                    // that survive the comparison with the server list are deleted locally.
                    sql = "SELECT sau.login_code";
                    sql += ", sau.domain";
                    sql += ", sau.comp_code";
                    sql += ", s.site_no";
                    sql += ", sau.created";
                    sql += " FROM site_access_user sau, site s";
                    sql += " WHERE sau.comp_code = " + SqlFunc.Escape(tmCompany.CompanyCode);
                    sql += " AND s.comp_code = sau.comp_code";
                    sql += " AND s.lk_site_no = sau.lk_site_no";
                    sql += " AND s.lk_user_no = sau.lk_user_no";
                    rdr = b.Query(sql);
                    while (rdr.Read())
                    {
                        serverSiteAccess = new WTDSiteAccess();
                        serverSiteAccess.login_code = rdr.GetString(0);
                        serverSiteAccess.domain = rdr.GetString(1);
                        serverSiteAccess.comp_code = rdr.GetString(2);
                        serverSiteAccess.site_no = rdr.GetInt32(3);
                        serverSiteAccess.created = rdr.GetDateTime(4);

                        // The key is login_code and site_no only, such as "abc|7". Domain and
                        // company are left out, so a second local row with the same key makes
                        // Hashtable.Add throw, and the catch below handles it.
                        key = serverSiteAccess.login_code + "|" + serverSiteAccess.site_no;
                        siteAccesss.Add(key, serverSiteAccess);

                        if (progress != null)
                        {
                            progress.CurrentMinorAction++;
                        }
                    }
                    rdr.Close();

                    if (progress != null)
                    {
                        progress.MinorDescription = desc + Language.GetText(": Step 3 of 4: building server list...", ": Step 3 of 4: building server list...");
                        progress.TotalMinorActions = serverCount;
                    }

                    // Pages are requested from offset iloc until the server count is reached; iloc
                    // only advances per returned row, and a page that comes back empty before the
                    // count is met ends the loop.
                    while (serverCount > iloc)
                    {
                        int pageStart = iloc;
                        foreach (WTDSiteAccess siteAccess in tgAccess.SelectSiteAccessArray(ServerSync.SessionId, wsData.NullDate, Synchroniser.DownloadLimit, iloc, ServerSync.STATUS_ACTIVE))
                        {
                            // Each server row whose key is in the map removes that entry; the rest
                            // go to newSites. Example: client {a|1, a|2} and server {a|2, b|3}
                            // leave a|1 to delete and b|3 to insert.
                            iloc++;
                            key = siteAccess.login_code + "|" + siteAccess.site_no;
                            if (siteAccesss.ContainsKey(key))
                            {
                                siteAccesss.Remove(key);
                            }
                            else
                            {
                                newSites.Add(siteAccess);
                            }

                            if (progress != null)
                            {
                                progress.CurrentMinorAction++;
                            }
                        }
                        if (iloc == pageStart) break;
                    }

                    if (progress != null)
                    {
                        progress.MinorDescription = desc + Language.GetText(": Step 4 of 4: removing missing sites...", ": Step 4 of 4: removing missing sites...");
                        // The map now holds only rows the server did not return; the extra action
                        // covers the final completion step.
                        progress.TotalMinorActions = siteAccesss.Count + 1;
                    }

                    foreach (WTDSiteAccess wtdSite in siteAccesss.Values)
                    {
                        // The delete below needs lk_site_no, so it is looked up from the
                        // server-side site_no on the same connection.
                        int lk_site_no = tmCache.GetSiteLkNo(wtdSite.site_no, b);

                        sql = "DELETE";
                        sql += " FROM site_access_user";
                        sql += " WHERE login_code = " + SqlFunc.Escape(wtdSite.login_code);
                        sql += " AND domain = " + SqlFunc.Escape(wtdSite.domain);
                        sql += " AND comp_code = " + SqlFunc.Escape(wtdSite.comp_code);
                        // The delete matches on domain and company as well, using the values
                        // stored when the map was built.
                        sql += " AND lk_site_no = " + lk_site_no;
                        b.ExecuteNoReturn(sql);

                        if (progress != null)
                        {
                            progress.CurrentMinorAction++;
                        }
                        idel++;
                        // Local deletions are counted in uploadClientCount, which goes into the
                        // sync log.
                        uploadClientCount++;
                    }

                    if (progress != null)
                    {
                        progress.MinorDescription = desc + Language.GetText(": Step 5 of 4: updating any changes...", ": Step 5 of 4: updating any changes...");
                        progress.TotalMinorActions = newSites.Count + 1;
                    }

                    // Server rows missing locally are inserted with the same InsertSiteAccess used
                    // for downloads. A failure returns false after the deletions above have
                    // already run on b.
                    foreach (WTDSiteAccess sa in newSites)
                    {
                        SyncError syncError;

                        if (!insert.Insert(connection, b, sa, out syncError))
                        {
                            syncLog.LogError(syncError);
                            return false;
                        }

                        if (progress != null)
                        {
                            progress.CurrentMinorAction++;
                        }
                        // Insertions from reconciliation are counted in downloadServerCount.
                        downloadServerCount++;
                    }
                }

                ClientSettings.Log.LogEvent("[File: SyncSite.cs] Removed " + idel);

                if (progress != null)
                {
                    // Setting the current action to the total marks progress complete, including
                    // when equal counts skipped reconciliation.
                    progress.CurrentMinorAction = progress.TotalMinorActions;
                }

                return true;
            }
            catch (Exception ex)
            {
                ServerSync.HandleException(ex, isSilent, ref exInfo, ref retry);
                if (retry == true)
                {
                    // A retry starts again with new local lists and offset; the counter fields
                    // keep what the failed attempt added.
                    return removeMissing(b);
                }
                else
                {
                    syncLog.LogError(ERROR_CONTEXT, exInfo, ex);
                    return false;
                }
            }
        }

        /// <summary>Gets last downloaded date</summary>
        /// <param name="b">Transaction to use</param>
        /// <returns>Last download date</returns>
        private DateTime GetLastDownloadedDate(SqlConnection b)
        {
            // Stays wsData.NullDate when server_sync has no row for the company or its lastchange
            // is NULL; only the first returned row is read.
            DateTime rc = wsData.NullDate;
            string sql;
            VelvoVex.SQL.rrDbDataReader rdr;

            sql = "SELECT lastchange";
            sql += " FROM server_sync";
            sql += " WHERE comp_code = " + SqlFunc.Escape(tmCompany.CompanyCode);
            rdr = b.Query(sql);
            if (rdr.Read() && !rdr.IsDBNull(0))
            {
                rc = rdr.GetDateTime(0);
            }
            rdr.Close();

            return rc;
        }
    }
}
