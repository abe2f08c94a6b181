/*
 * Synchronises member type links between the local database and the web service in three passes.
 * It first downloads server rows changed since the last recorded replication time, then pushes
 * locally flagged rows up to the server, then reconciles the full set of ids by deleting local
 * rows the server lacks and inserting server rows the client lacks. Synchronise runs these passes
 * in order and stops at the first that returns false. Each pass reports to the optional progress
 * object and adds to the shared statistic counters, which are written to the server sync log in a
 * finally block. Failures go through the shared exception handler, which can ask for a pass to
 * rerun from its start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TM.Server;
using TM.Server.WebService4;
using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.Tools;
using TM.Objects;
using TM.Synchroniser.Insert;
using TM.Settings;

namespace TM.Synchroniser.Sync
{
    /// <summary>
    /// The counters start at zero for a new instance and are only ever incremented, so running
    /// Synchronise twice on one instance logs cumulative totals.
    /// </summary>
    public class SyncMemberTypeLnk
    {
        // the following variable are copied references from the Sync class to which this class and its methods belong
        private SqlConnection sqlCon;
        private SynchroniserLog synclog;
        /// <summary>
        /// Each constructor creates its own web service client. The session id sent with every call
        /// comes from the shared sync state, not from this object.
        /// </summary>
        private TGAccess_S webTGAccess;

        /// <summary>
        /// Passed to every HandleException call. The second constructor leaves it false.
        /// </summary>
        private bool _silent;

        // statistic variables
        private int _CpInserted;
        /// <summary>
        /// Step 1 adds to _CpInserted for each downloaded row, step 2 to _CpLnkInserted for each
        /// pushed row, and step 3 to _CpConflicts for each local delete and _CpUpdated for each
        /// server-only row inserted locally. All five are reported under SYNCMEMBERTYPELNK.
        /// </summary>
        private int _CpUpdated;
        private int _CpConflicts;
        private int _CpLnkInserted;
        private int _CpLnkUpdated;

        // the objects below where added to allow the progress bar to display in the third version
        private SynchroniserProgress syncprogress;
        /// <summary>
        /// The same single-element scope is sent with every count and page request, so a count and
        /// the pages fetched after it describe the same set of rows.
        /// </summary>
        private string[] syncscope = {"Full"};

        #region Constructors

        /// <summary>
        /// Takes the connection and log from the running Synchroniser, so this pass writes into the
        /// same log as the rest of the sync.
        /// </summary>
        public SyncMemberTypeLnk(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            sqlCon = sync.SqlCon;
            synclog = sync.Log;
            this.syncprogress = syncprogress;
            _silent = silentMode;
            webTGAccess = new TGAccess_S();
        }

        /// <summary>
        /// Used when no Synchroniser object is at hand. Silent mode stays false here.
        /// </summary>
        public SyncMemberTypeLnk(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
        {
            this.sqlCon = sqlCon;
            this.synclog = synclog;
            this.syncprogress = syncprogress;
            webTGAccess = new TGAccess_S();
        }

        #endregion

        #region Synchronise Sequence

        /// <summary>
        /// sqlTrans is the local connection each step reads and writes through, while the sqlCon
        /// field is passed alongside it to the insert and data objects. Each step catches its own
        /// exceptions and returns false, so this catch only sees errors raised outside them, such
        /// as in GetLastSyncTime.
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            string sDescr = null;
            bool bRetry = false;

            string sWhere = "SyncMemberTypeLnk_Full";
            DateTime debugTime = DateTime.Now;
            try
            {
                // Progress is optional, and every update to it is guarded so the sync also runs
                // without a progress display.
                if (syncprogress != null)
                {
                    syncprogress.MajorDescription = Language.GetText("SYNC", "STARTINGMEMBERTYPESYNC");
                    syncprogress.MinorDescription = Language.GetText("SYNC","CHANGESOFFICE");
                }

                // Get Last Sync Time
                DateTime lastSyncTime = GetLastSyncTime(sqlTrans);

                //Step 1
                //Retrieve all recently Edited member types
                if (!InsertAmendedMemberType(sqlTrans, lastSyncTime))
                {
                    return false;
                }
                if (syncprogress != null)
                {
                    syncprogress.CurrentMajorAction += 1;
                    syncprogress.MinorDescription = Language.GetText("SYNC", "CHANGESLOCAL");
                }

                //Step 2
                //Update Server with client Changes
                if (!UpdateServerMemberTypeLink(sqlTrans))
                {
                    return false;
                }
                if (syncprogress != null)
                {
                    syncprogress.CurrentMajorAction += 1;
                    syncprogress.MinorDescription = Language.GetText("SYNC", "CHANGESSERVER");
                }

                //Step 3
                //Get Server Changes
                if (!SelectNewMemberTypeLnk(sqlTrans))
                {
                    return false;
                }
                if (syncprogress != null)
                {
                    syncprogress.CurrentMajorAction += 1;
                    syncprogress.MinorDescription = string.Empty;
                }

                // Reached only when all three steps returned true.
                return true;
            }
            catch (Exception e)
            {
                // HandleException fills sDescr with a message and sets bRetry when the call should
                // be attempted again.
                TM.Server.ws.Sync.HandleException(e, _silent, ref sDescr, ref bRetry);

                if (bRetry)
                {
                    // A retry restarts the whole sequence, including a fresh read of the last sync
                    // time. The nested call runs its own finally block, so the log is updated once
                    // per attempt.
                    return Synchronise(sqlTrans);
                }
                else
                {
                    synclog.LogError(sWhere, sDescr, e);
                    return false;
                }
            }
            finally
            {
                // Runs on success, failure and retry alike, so partial counts are still logged
                // when a step stops early.
                synclog.UpdateServerSyncLog("SYNCMEMBERTYPELNK", _CpInserted, _CpUpdated, _CpConflicts, _CpLnkInserted, _CpLnkUpdated, debugTime);
            }
        }

        #endregion

        /// <summary>
        /// Runs step 1 on its own and logs the counters afterwards, as Synchronise does for the
        /// full sequence.
        /// </summary>
        internal bool InsertAmendedMemberType(SqlConnection conn)
        {
            DateTime debugTime = DateTime.Now;
            try
            {
                DateTime lastSyncTime = GetLastSyncTime(conn);
                return InsertAmendedMemberType(conn, lastSyncTime);
            }
            finally
            {
                synclog.UpdateServerSyncLog("SYNCMEMBERTYPELNK", _CpInserted, _CpUpdated, _CpConflicts, _CpLnkInserted, _CpLnkUpdated, debugTime);
            }
        }

        #region Retrieving Server Data

        /// <summary>
        /// Downloads rows changed since lastsynctime in pages of 100, stepping the offset i by the
        /// number of rows actually returned. For example, a count of 250 fetches offsets 0, 100 and
        /// 200, and sets TotalMinorActions to 251. The extra action is ticked once after the loop.
        /// </summary>
        private bool InsertAmendedMemberType(SqlConnection conn, DateTime lastsynctime)
        {
            string sWhere = "InsertAmendedMemberTypeLnk";
            int totalRecords = 0;
            int i = 0;
            int insertCount = 0;

            TM.Synchroniser.Insert.InsertMemberTypeLnk insert = new InsertMemberTypeLnk();

            try
            {
                // get the number of records which needs to be downloaded
                totalRecords = webTGAccess.SelectMemberTypeLnkArrayCount(TM.Server.ws.Sync.SessionId, syncscope, lastsynctime);
                // The progress total is taken from the count reported before paging starts, not
                // from the rows actually received.
                if (syncprogress != null) syncprogress.TotalMinorActions = totalRecords + 1;

                // work through blocks of 100 rows.
                while (totalRecords > i)
                {
                    int pageStart = i;
                    foreach (WMMemberTypeLnk _row in this.webTGAccess.SelectMemberTypeLnkArray(TM.Server.ws.Sync.SessionId, syncscope, lastsynctime, 100, i))
                    {
                        i++;
                        SyncError error;
                        // Each row is written locally through the insert helper using both
                        // connections. A false result supplies the error to log.
                        if (insert.Insert(_row, this.sqlCon, conn, out error))
                        {
                            insertCount++;
                            ClientSettings.Log.LogEvent("InsertAmendedMemberTypeLnk: Processed " + insertCount.ToString() + " rows. ID = " + _row.lnk_id + ", mem_code = " + _row.mem_code);

                            if (syncprogress != null) {syncprogress.CurrentMinorAction++;}

                            this._CpInserted++;
                        }
                        else
                        {
                            // The first failed row ends the step. Rows inserted earlier in this
                            // call are not undone here.
                            this.synclog.LogError(error); return false;
                        }
                    }
                    // An empty page leaves i unchanged, so this break ends the loop when the
                    // server returns fewer rows than its count promised.
                    if (i == pageStart) break;
                }
                ClientSettings.Log.LogEvent("InsertAmendedMemberType: Processed " + insertCount.ToString() + " records");
                if (syncprogress != null) {syncprogress.CurrentMinorAction++;}

                return true;
            }
            catch (Exception e)
            {
                string sDescr = null;
                bool bRetry = false;

                TM.Server.ws.Sync.HandleException(e, _silent, ref sDescr, ref bRetry);

                if (bRetry)
                {
                    // The retry starts paging again from offset 0 with the same lastsynctime, and
                    // _CpInserted keeps the increments from the failed attempt.
                    return InsertAmendedMemberType(conn, lastsynctime);
                }
                else
                {
                    this.synclog.LogError(sWhere, sDescr, e);
                    return false;
                }
            }
        }

        /// <summary>
        /// Pushes every local link whose Updated flag is 1 to the server, then writes back the
        /// server's id and timestamp and clears the flag. All candidate ids are read and the reader
        /// closed before any row is loaded, locked or committed on the connection.
        /// </summary>
        private bool UpdateServerMemberTypeLink(SqlConnection conn)
        {
            string sDescr = null;
            bool bRetry = false;

            TM.Objects.rrDataObjectMemberTypeLink dataObject = null;
            TM.Server.WebService4.WMMemberTypeLnk webObject;
            bool blnResult;

            string sWhere7 = "UpdateServerMemberTypeLink";
            int cpMemberTypeLnk = 0;

            // get the list of all the new and edited rows at this end - cancelled members are ignored
            ArrayList rdrMeta = new ArrayList();

            // Selects links flagged as updated whose member is not marked with Updated = 3, and
            // whose function link, if any, is not marked 3. The left join plus ISNULL lets members
            // without a function link pass that test.
            string sSql = "SELECT ISNULL(MemberTypeLnk.Id, 0) AS Id";
            sSql = sSql + " FROM Member";
            sSql = sSql + " JOIN MemberTypeLnk ON Member.mem_code = MemberTypeLnk.mem_code and Member.coy_code = MemberTypeLnk.coy_code";
            sSql = sSql + " LEFT JOIN MemberFunctionLnk ON Member.mem_code = MemberFunctionLnk.mem_code and Member.coy_code = MemberFunctionLnk.coy_code";
            sSql = sSql + " WHERE (ISNULL(MemberTypeLnk.Updated, 0) = 1) AND (ISNULL(Member.Updated, 0) <> 3) and ISNULL(MemberFunctionLnk.Updated,0)<>3 AND";

            // SqlText doubles any single quotes in the company code before it is placed inside the
            // quoted literal.
            sSql = sSql + " Member.coy_code = '" + SqlText(tmCompany.CompanyCode) + "'";


            rrDbDataReader rdr = conn.Query(sSql);
            while (rdr.Read())
            {
                rdrMeta.Add(rdr.GetInt64(0));
            }
            rdr.Close();

            if (syncprogress != null) {syncprogress.TotalMinorActions = rdrMeta.Count + 1;}

            // The ids were stored as boxed longs, so ToArray(typeof(long)) yields a long array the
            // loop can read directly.
            foreach (long row in (long[])rdrMeta.ToArray(typeof(long)))
            {
                try
                {
                    // load the server side data from the client side id.
                    VelvoVex.Data.rrDbFilterCollection _filters = new VelvoVex.Data.rrDbFilterCollection(this.sqlCon);
                    _filters.Add("Id", row, "=");
                    // Loads the local row by id and tries to lock it. Nothing is written until
                    // DbCommit.
                    dataObject = new rrDataObjectMemberTypeLink(this.sqlCon, conn, _filters, false);

                    // the data object could not get a lock on the row
                    if (!dataObject.GotLock)
                    {
                        // A lock failure ends the step with a logged message naming the id. No
                        // rollback is called on this path.
                        synclog.LogError(sWhere7, Language.GetText("SYNC","CANNOTGETLOCK", row.ToString(), dataObject.LockMessage)); return false;
                    }

                    // inserting to the server
                    webObject = new WMMemberTypeLnk();
                    webObject.lnk_id = TM.Server.wsData.GetInt32(dataObject.fLinkId);
                    // The local row holds a numeric member key, while the server expects the
                    // member code, so the cache translates one to the other on this connection.
                    webObject.mem_code = TM.Settings.tmCache.GetMemberCode(dataObject.fLkMemberCode.ToInt32(), conn);
                    webObject.service_type = dataObject.fServiceType.ToString();
                    webObject.type_code = dataObject.fTypeCode.ToString();
                    webObject.last_update = TM.Server.wsData.GetDateTime(dataObject.fLastUpdate);

                    // The server returns the stored object with its own lnk_id and last_update,
                    // which are copied back so the local row matches the server's values.
                    webObject = webTGAccess.InsertAmendMemberTypeLnk(TM.Server.ws.Sync.SessionId, webObject);

                    //on server so can reset
                    dataObject.fLinkId.Value = webObject.lnk_id;
                    dataObject.fLastUpdate.Value = webObject.last_update;
                    // Clearing the flag removes the row from the next run's query once the commit
                    // succeeds.
                    dataObject.fUpdated.Value = false;

                    blnResult = dataObject.DbCommit();

                    if (blnResult == false)
                    {
                        // A failed commit is logged with the data object's last message, then
                        // rolled back before returning false.
                        synclog.LogError(sWhere7, dataObject.LastInfoMessage); dataObject.DbRollback(); return false;
                    }

                    if (syncprogress != null) { syncprogress.CurrentMinorAction++; }

                    cpMemberTypeLnk++;
                    this._CpLnkInserted++;

                }
                catch (Exception e)
                {
                    TM.Server.ws.Sync.HandleException(e, _silent, ref sDescr, ref bRetry);

                    if (bRetry)
                    {
                        // The retry re-runs the query from scratch. Rows already committed have
                        // Updated cleared, so they are not pushed again.
                        return UpdateServerMemberTypeLink(conn);
                    }
                    else
                    {
                        this.synclog.LogError(sWhere7, sDescr, e);
                        // dataObject can still be null if the exception came before the first row
                        // was loaded.
                        if(dataObject != null) dataObject.DbRollback();
                        return false;
                    }
                }
            }

            ClientSettings.Log.LogEvent("Ammended Member Type Links Updated = " + cpMemberTypeLnk.ToString());
            if (syncprogress != null) { syncprogress.CurrentMinorAction++; }

            return true;
        }

        /// <summary>
        /// Reconciles local and server ids for the company, but only when the row counts differ.
        /// Equal counts skip the id comparison entirely, even if the two sets hold different ids.
        /// </summary>
        internal bool SelectNewMemberTypeLnk(SqlConnection conn)
        {
            string sDescr = null;
            bool bRetry = false;
            string sWhere9 = "SelectNewMemberTypeLnk";
            int cpMemberTypeLnk = 0;
            int i = 0;
            ArrayList clientItemIds = new ArrayList();
            ArrayList newServerIds = new ArrayList();
            int cpClientRows = 0;
            int cpServerRows = 0;

            TM.Synchroniser.Insert.InsertMemberTypeLnk insert = new InsertMemberTypeLnk();
            string serverChanges = Language.GetText("SYNC", "CHANGESSERVER");

            try
            {
                if (syncprogress != null)
                {
                    syncprogress.MinorDescription = serverChanges + " - " + Language.GetText("SYNC","SERVERCHANGESGETCOUNTS");
                    syncprogress.TotalMinorActions = 3;
                }

                string sqlWhere = "SELECT COUNT(*)";
                sqlWhere = sqlWhere + " FROM MemberTypeLnk WITH (nolock)";
                sqlWhere = sqlWhere + " WHERE (coy_code = '" + SqlText(tmCompany.CompanyCode) + "')"; 

                cpClientRows = conn.QueryInt32(sqlWhere);
                if (syncprogress != null) { syncprogress.CurrentMinorAction++; }

                // NullDate stands in for the last sync time here, so the count covers every server
                // row in scope rather than only recent changes.
                cpServerRows = webTGAccess.SelectMemberTypeLnkArrayCount(TM.Server.ws.Sync.SessionId, syncscope, TM.Server.wsData.NullDate);
                if (syncprogress != null) { syncprogress.CurrentMinorAction++; }

                if (cpClientRows != cpServerRows)
                {
                    rrDbDataReader rdr;

                    if (syncprogress != null)
                    {
                        syncprogress.MinorDescription = serverChanges + Language.GetText("SYNC","SERVERCHANGESCLIENTIDS");
                        syncprogress.TotalMinorActions = cpClientRows;
                    }


                    sqlWhere = "SELECT Id FROM MemberTypeLnk WITH (nolock)";
                    sqlWhere = sqlWhere + " WHERE (coy_code = '" + SqlText(tmCompany.CompanyCode) + "')";


                    rdr = conn.Query(sqlWhere);
                    while (rdr.Read())
                    {
                        // Local ids are read as 64-bit values but stored as ints, so Contains and
                        // Remove below compare them with the int ids the server returns.
                        clientItemIds.Add((int)rdr.GetInt64(0));
                        if (syncprogress != null) { syncprogress.CurrentMinorAction++; }
                    }
                    rdr.Close();

                    //reqer all items from server

                    if (syncprogress != null)
                    {
                        syncprogress.MinorDescription = serverChanges + Language.GetText("SYNC","SERVERCHANGESCHECKCLIENT");
                        syncprogress.TotalMinorActions = cpServerRows;
                    }

                    while (cpServerRows > i)
                    {
                        int pageStart = i;
                        foreach (int serverId in this.webTGAccess.SelectMemberTypeLnkIdArray(TM.Server.ws.Sync.SessionId, syncscope, TM.Server.wsData.NullDate, 100, i))
                        {
                            i++;

                            // Each server id that matches is removed from the client list. After
                            // paging, clientItemIds holds only ids the server does not have. For
                            // example, client {1,2,3} and server {2,3,4} leave client list {1}, to
                            // delete, and newServerIds {4}, to insert.
                            if (clientItemIds.Contains(serverId))
                            {
                                clientItemIds.Remove(serverId);
                            }
                            else
                            {
                                //not on client
                                newServerIds.Add(serverId);
                            }

                            if (syncprogress != null) { syncprogress.CurrentMinorAction++; }
                        }
                        // Stops paging if the server returns an empty page before reaching its
                        // reported count.
                        if (i == pageStart) break;
                    }

                    if (syncprogress != null)
                    {
                        syncprogress.MinorDescription = serverChanges + Language.GetText("SYNC","SERVERCHANGESMINOR1");
                        syncprogress.TotalMinorActions = clientItemIds.Count + 1;
                    }

                    //these are ids that do not exist on the server, delete local
                    foreach (int clientid in clientItemIds)
                    {
                        // Local rows absent on the server are deleted one by one. The first
                        // failure stops the step.
                        if (!this.DeleteMemberTypeLink(conn, clientid))
                            return false;

                        if (syncprogress != null) {syncprogress.CurrentMinorAction++;}

                        cpMemberTypeLnk++;
                        this._CpConflicts++;

                    }

                    if (syncprogress != null)
                    {
                        syncprogress.MinorDescription = serverChanges + Language.GetText("SYNC","SERVERCHANGESINSERTLOCAL");
                        syncprogress.TotalMinorActions = newServerIds.Count + 1;
                    }

                    //these are ids that only exist on the server, add locally
                    foreach (int serverId in newServerIds)
                    {
                        // Each server-only row is fetched individually by id, then written locally
                        // with the same insert helper as step 1.
                        WMMemberTypeLnk wMemberTypeLnk = this.webTGAccess.SelectMemberTypeLnk(TM.Server.ws.Sync.SessionId, serverId);
                        SyncError error;
                        if (!insert.Insert(wMemberTypeLnk, this.sqlCon, conn, out error))
                        {
                            this.synclog.LogError(error);
                            return false;
                        }

                        if (syncprogress != null) { syncprogress.CurrentMinorAction++; }

                        this._CpUpdated++;
                    }
                }

                ClientSettings.Log.LogEvent("New Member Type Links  = " + cpMemberTypeLnk.ToString());
                // Sets the bar to full, since the totals set above may not match the actions
                // actually ticked.
                if (syncprogress != null) syncprogress.CurrentMinorAction = syncprogress.TotalMinorActions;

                return true;
            }
            catch (Exception e)
            {
                TM.Server.ws.Sync.HandleException(e, _silent, ref sDescr, ref bRetry);

                if (bRetry)
                {
                    // A retry restarts from the count comparison. Deletes and inserts done before
                    // the failure are not undone.
                    return SelectNewMemberTypeLnk(conn);
                }
                else
                {
                    this.synclog.LogError(sWhere9, sDescr, e);
                    return false;
                }
            }
        }

        #endregion

        #region DeleteRow

        /// <summary>
        /// Deletes one local link by id. HandleException is called only for its message. A retry
        /// request is not acted on here, so any failure returns false.
        /// </summary>
        private bool DeleteMemberTypeLink(SqlConnection conn, int id)
        {
            string sWhere = "DeleteMemberTypeLink";
            string sDescr = null;
            bool bRetry = false;

            try
            {
                string cmdStr = "DELETE FROM MemberTypeLnk WHERE (id = " + id.ToString() + ")";
                conn.ExecuteNoReturn(cmdStr);
                return true;
            }
            catch (Exception e)
            {
                TM.Server.ws.Sync.HandleException(e, _silent, ref sDescr, ref bRetry);
                synclog.LogError(sWhere, sDescr, e);
                return false;
            }
        }

        #endregion

        #region Sub-Functions

        /// <summary>
        /// Returns the latest replication time recorded for MemberTypeLnk and this company. When
        /// there is no row or the maximum is null, it returns NullDate, the same value step 3
        /// passes to count every server row.
        /// </summary>
        private DateTime GetLastSyncTime(SqlConnection conn)
        {
            DateTime returnValue = TM.Server.wsData.NullDate;

            string cmdStr = "SELECT MAX(dtLastReplicated) FROM LastReplicated WITH (nolock)";
            cmdStr += " WHERE (strTableName = 'MemberTypeLnk')";
            cmdStr = cmdStr + " AND coy_code = '" + SqlText(tmCompany.CompanyCode) + "'";

            VelvoVex.SQL.rrDbDataReader rdr = conn.Query(cmdStr);

            if (rdr.Read() && !rdr.IsDBNull(0))
            {
                returnValue = rdr.GetDateTime(0);
            }

            rdr.Close();

            return returnValue;
        }

        /// <summary>
        /// Converts the value to text and doubles each single quote so it can sit inside a quoted
        /// SQL literal. For example, A'B becomes A''B, and a null result becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? string.Empty : text.Replace("'", "''");
        }

        #endregion
    }
}
