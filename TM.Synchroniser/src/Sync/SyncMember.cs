/*
 * Keeps the local LK_MEMBER worker rows for the current company in step with the server's worker
 * records, which are reached through a TGAccess_S web service proxy and the shared sync session
 * id. Synchronise runs four passes in a fixed order: download records changed since the newest
 * local Last_Update, upload rows flagged Updated, upload rows listed in LK_DELETED_MEMBER, then
 * compare whole key sets so that local-only workers are deleted and server-only workers are copied
 * in. The passes share two SQL connections, the optional progress window and five counters that
 * finally blocks hand to UpdateServerSyncLog. A failing pass returns false. Exceptions go to
 * HandleException, which can ask for a retry that re-enters the same method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TM.Server;
using TM.Server.WebService4;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Synchroniser.Sync
{
    public partial class SyncMember
    {
        #region Private Members

        /// <summary>
        /// Connection from the Synchroniser or the caller, used for loading and saving records and
        /// for the in-use check in LocalDeleteWorker; most queries and deletes run on the sqlTrans
        /// argument instead.
        /// </summary>
        private SqlConnection m_sqlCon;
        private SynchroniserLog m_log;
        /// <summary>
        /// Web service proxy created in both constructors; every server call goes through it.
        /// </summary>
        private TGAccess_S m_Access;
        /// <summary>
        /// Passed to HandleException; only the first constructor sets it, so with the second it
        /// stays false.
        /// </summary>
        private bool m_silentMode;
        /// <summary>
        /// These counters accumulate over the instance's life and are not reset between passes or
        /// retries, so each UpdateServerSyncLog call reports running totals. As the code stands:
        /// m_NumUpDates counts records inserted by DownloadUpdates, m_NumUpInserts counts
        /// server-only workers copied in by DownloadDeleted, m_NumDownDeletes counts local
        /// deletions, m_NumDownDeletesAll counts uploaded updates and m_NumDownInserts counts
        /// uploaded deletions.
        /// </summary>
        private int m_NumUpDates = 0;
        private int m_NumUpInserts = 0;
        private int m_NumDownDeletes = 0;
        private int m_NumDownDeletesAll = 0;
        private int m_NumDownInserts = 0;
        /// <summary>
        /// May be null; every use is guarded, so the passes also run without a progress window.
        /// </summary>
        private SynchroniserProgress m_syncprogress;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor for Sync member class
        /// </summary>
        /// <param name="sync">Synchroniser object containing sql connection and logging</param>
        /// <param name="syncprogress">Reference to the syncprogress window</param>
        /// <param name="silentMode">Is sync being done in silent mode</param>
        public SyncMember(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            // sync must not be null; only its connection and log are kept.
            m_sqlCon = sync.SqlCon;
            m_log = sync.Log;
            m_syncprogress = syncprogress;
            m_silentMode = silentMode; m_Access = new TGAccess_S();
        }

        /// <summary>
        /// Constructor for Sync member class using an existing connection and log
        /// </summary>
        /// <param name="sqlCon">SQL connection object</param>
        /// <param name="synclog">Log object</param>
        /// <param name="syncprogress">Reference to the syncprogress window</param>
        public SyncMember(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
        {
            m_sqlCon = sqlCon;
            m_log = synclog;
            m_syncprogress = syncprogress;
            // m_silentMode is not set here and keeps its default of false.
            m_Access = new TGAccess_S();
        }

        /// <summary>
        /// Synchronise the workers tables in client and server
        /// </summary>
        /// <param name="sqlTrans">SQL connection to be used for database operations</param>
        /// <returns>true if synchronisation is successful; otherwise, false</returns>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            const string methodName = "Worker.Synchronise";
            // Recorded before any work so the sync log entry written in finally covers the whole
            // run.
            DateTime startTime = DateTime.Now;
            string msg = null;
            bool retry = false;
            DateTime lastUp;

            try
            {
                if (m_syncprogress != null)
                {
                    m_syncprogress.MajorDescription = "Workers";
                    m_syncprogress.MinorDescription = "Get latest update times";
                }

                // The last update time is read once before any pass, so the download uses the
                // newest local Last_Update as it was at the start, before uploads write new times
                // back.
                lastUp = UpLastUpdate(sqlTrans);

                // A false result from any pass skips the remaining passes, but the finally block
                // still writes the counts gathered so far.
                if(!DownloadUpdates(sqlTrans, lastUp)) return false;

                if (m_syncprogress != null) 
                {
                    m_syncprogress.CurrentMajorAction++;
                    m_syncprogress.MinorDescription = "Collect updated workers";
                }

                if (!UploadUpdates(sqlTrans)) return false;

                if (m_syncprogress != null) 
                {
                    m_syncprogress.CurrentMajorAction++;
                    m_syncprogress.MinorDescription = "Collect deleted workers";
                }

                if (!UploadDeleted(sqlTrans)) return false;

                if (m_syncprogress != null)
                {
                    m_syncprogress.CurrentMajorAction++;
                    m_syncprogress.MinorDescription = "Collect deleted workers";
                }

                if (!DownloadDeleted(sqlTrans)) return false;

                if (m_syncprogress != null)
                {
                    m_syncprogress.CurrentMajorAction++;
                    m_syncprogress.MinorDescription = string.Empty;
                }

                return true;
            }
            catch (Exception ex)
            {
                // HandleException fills msg and retry. A retry restarts all four passes from the
                // top with the counters as they are, and the nested call's finally logs as well as
                // this one's.
                TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref msg, ref retry);
                if (retry)
                {
                    return Synchronise(sqlTrans);
                }
                m_log.LogError(methodName, msg, ex);
                return false;
            }
            finally
            {
                // Runs on success, on an early false return and after an exception.
                m_log.UpdateServerSyncLog(SyncTable, m_NumUpDates, m_NumUpInserts,
                    m_NumDownDeletes, m_NumDownDeletesAll, m_NumDownInserts, startTime);
            }
        }

        /// <summary>
        /// Download new and updated workers from the server
        /// </summary>
        /// <returns>true if successful; otherwise, false</returns>
        internal bool DownloadUpdates(SqlConnection sqlTrans)
        {
            // Entry for running only the download pass: it works out the last update time itself
            // and logs the counts in finally; exceptions are caught by the overload it calls.
            DateTime startTime = DateTime.Now;
            try
            {
                //get the last update date of the local copy of workers
                DateTime lastUp = UpLastUpdate(sqlTrans);

                return DownloadUpdates(sqlTrans, lastUp);
            }
            finally
            {
                m_log.UpdateServerSyncLog(SyncTable, m_NumUpDates, m_NumUpInserts,
                    m_NumDownDeletes, m_NumDownDeletesAll, m_NumDownInserts, startTime);
            }
        }

        /// <summary>
        /// Download new and updated workers from the server
        /// </summary>
        /// <param name="sqlTrans">SQL transaction to be used for database operation</param>
        /// <param name="lastUpdate">Last update date of workers</param>
        /// <returns>true if successful; otherwise, false</returns>
        private bool DownloadUpdates(SqlConnection sqlTrans, DateTime lastUpdate)
        {
            const string methodName = "Workers.Download";
            string msg = null;
            bool retry = false;
            // idx is both the number of records handled so far and the offset of the next page
            // requested from the server.
            int num, idx, inserted = 0;
            WMMember[] members;

            idx = 0;

            TM.Synchroniser.Insert.InsertMember insert = new TM.Synchroniser.Insert.InsertMember();

            try
            {
                // lastUpdate is the newest local Last_Update, or wsData.NullDate when the company
                // has no rows.
                num = m_Access.SelectMemberArrayCount(TM.Server.ws.Sync.SessionId, lastUpdate);

                // One tick per inserted record plus one final tick; deleted records do not advance
                // the bar.
                if (m_syncprogress != null) m_syncprogress.TotalMinorActions = num + 1;

                // Pages are requested at offset idx with up to DownloadLimit records each.
                // Example: num 250 and a limit of 100 request offsets 0, 100 and 200, and the loop
                // ends when idx reaches 250.
                while (num > idx)
                {
                    members = m_Access.SelectMemberArray(TM.Server.ws.Sync.SessionId,
                        lastUpdate, Synchroniser.DownloadLimit, idx, true);

                    // An empty page before idx reaches num ends the pass with false instead of
                    // looping again with an unchanged idx.
                    if (members.Length == 0)
                        return false;

                    //process the batch of new/updated workers
                    foreach (WMMember member in members)
                    {
                        idx++;

                        if (member.deleted)
                        {
                            // LocalDeleteWorker also returns true when it keeps the worker because
                            // of card activity, so that case is counted here too.
                            if (!LocalDeleteWorker(sqlTrans, member.mem_code))
                                return false;

                            m_NumDownDeletes++;
                        }
                        else
                        {
                            SyncError error;

                            // A failed insert logs its SyncError and abandons the rest of the
                            // pass, including later pages.
                            if (insert.Insert(member, m_sqlCon, sqlTrans, out error))
                            {
                                inserted++;
                                ClientSettings.Log.LogEvent("Imported new worker " +
                                    inserted.ToString() + ".\tCode:\t" + member.mem_code.ToString() +
                                    "\t" + member.s_name + "\t" + member.c_name);

                                if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;

                                // Counts downloaded inserts and updates; this counter is not
                                // touched elsewhere in the shown code.
                                m_NumUpDates++;
                            }
                            else
                            {
                                m_log.LogError(error);
                                return false;
                            }
                        }
                    }
                }

                ClientSettings.Log.LogEvent("Imported " + inserted.ToString() + " new or updated workers.");

                // Reports the total inserted in this call, which a retry restarts from zero.
                m_log.LogDownloaded_NewWorkers(inserted);

                if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;

                return true;
            }
            catch (Exception ex)
            {
                TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref msg, ref retry);
                if (retry)
                {
                    // The retry repeats the pass with the same lastUpdate from offset 0; inserted
                    // restarts, but the field counters keep the increments from the failed
                    // attempt.
                    return DownloadUpdates(sqlTrans, lastUpdate);
                }
                m_log.LogError(methodName, msg, ex);
                return false;
            }
        }

        /// <summary>
        /// Upload new and updated workers from client to server
        /// </summary>
        /// <returns>true if successful; otherwise, false</returns>
        private bool UploadUpdates(SqlConnection sqlTrans)
        {
            const string methodName = "Workers.UploadUpdates";
            string msg = null;
            bool retry = false;
            rrDbDataReader sqldr;
            WMMember member;
            Zenvavia.Model.Member lkMember;
            int count;
            System.Nullable<int> id;
            ArrayList updated;

            count = 0;
            updated = new ArrayList();

            // All flagged codes are read into memory and the reader closed before the loop, so
            // each worker's load and save run with no reader open on sqlTrans.
            string sql = "select Mem_Code from LK_MEMBER";
            sql = sql + " where [Comp_Code] = " + Settings.tmCompany.CompanyCode +
                " and [Updated] = 1";

            sqldr = sqlTrans.Query(sql);

            while (sqldr.Read())
                updated.Add(sqldr.GetInt32(0));

            sqldr.Close();

            // One tick per uploaded worker plus one final tick.
            if (m_syncprogress != null) m_syncprogress.TotalMinorActions = updated.Count + 1;

            foreach (int memCode in updated)
            {
                // The try is per worker, yet a failure still ends the whole pass; a retry
                // re-queries the flags, and workers already saved have Updated cleared, so they
                // are not sent again.
                try
                {
                    //copy the local worker into a web service record
                    member = new WMMember();
                    // Loaded through m_sqlCon by local code and company.
                    lkMember = Zenvavia.Model.Member.LoadLkMemCode(m_sqlCon, memCode,
                        Settings.tmCompany.CompanyCode);
                    // wsData converts local nullable values into the service's types; site and
                    // customer contract are translated from local ids to server ids through
                    // tmCache on sqlTrans.
                    member.mem_code = wsData.GetInt32(lkMember.MemCode);
                    member.comp_code = lkMember.CompCode;
                    member.c_name = lkMember.FirstName;
                    member.s_name = lkMember.Surname;
                    member.gender = lkMember.Gender;
                    member.title = lkMember.Title;
                    member.dob = wsData.GetDateTime(lkMember.DateOfBirth);
                    member.site_no = Settings.tmCache.GetSiteNo(lkMember.LkSiteNo, sqlTrans);
                    member.phone = lkMember.Phone;
                    member.mobile = lkMember.Mobile;
                    member.fax = lkMember.Fax;
                    member.email = lkMember.Email;
                    member.on_stop = lkMember.OnStop;
                    member.employee_number = lkMember.EmployeeNumber;
                    member.start_date = wsData.GetDateTime(lkMember.StartDate);
                    member.finish_date = wsData.GetDateTime(lkMember.FinishDate);
                    member.creation_date = wsData.GetDateTime(lkMember.CreationDate);
                    member.last_update = wsData.GetDateTime(lkMember.LastUpdate);
                    member.tg_last_employ_data_date = wsData.GetDateTime(lkMember.LastEmployDataDate);
                    member.supervisor_mem_code = wsData.GetInt32(lkMember.SupervisorMemCode);
                    member.preferred_language = lkMember.PreferredLanguage.ToString();
                    id = lkMember.LkCustomerContract;
                    // Without a local contract, tg_customer_contract keeps whatever default a new
                    // WMMember has.
                    if (id.HasValue)
                        member.tg_customer_contract = Settings.tmCache.GetCustomerContractRecId(
                            (int)id, sqlTrans);

                    // The server returns the stored record; its mem_code, last_update and
                    // creation_date replace the local values, and Updated is cleared so the row is
                    // not uploaded again. The written Last_Update then feeds later UpLastUpdate
                    // results.
                    member = m_Access.InsertAmendMember(TM.Server.ws.Sync.SessionId, member);
                    lkMember.MemCode = member.mem_code;
                    lkMember.LastUpdate = member.last_update;
                    lkMember.CreationDate = member.creation_date;
                    lkMember.Updated = false;
                    // GetNullDate turns the service's date back into the local nullable form.
                    lkMember.LastEmployDataDate = wsData.GetNullDate(member.tg_last_employ_data_date);
                    lkMember.Save(m_sqlCon);

                    if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;

                    count++;
                    // This counter is incremented only here, once per uploaded update.
                    m_NumDownDeletesAll++;
                }
                catch (Exception ex)
                {
                    TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref msg, ref retry);
                    if (retry)
                    {
                        return UploadUpdates(sqlTrans);
                    }
                    m_log.LogError(methodName, msg, ex);
                    return false;
                }
            }

            ClientSettings.Log.LogEvent("Sent updated workers: " + count.ToString());

            m_log.LogUploaded_UpdatedWorkers(count);

            if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;

            return true;
        }
        
        /// <summary>
        /// Upload deleted workers to the server from the client
        /// </summary>
        /// <returns>true if successful; otherwise, false</returns>
        private bool UploadDeleted(SqlConnection sqlTrans)
        {
            const string methodName = "Workers.UploadDeleted";
            string msg = null;
            bool retry = false;
            rrDbDataReader sqldr;
            ArrayList deleted;
            int count, memcode;

            count = 0;
            deleted = new ArrayList();

            // LK_DELETED_MEMBER holds the codes of workers removed on the client; they are read in
            // full before any server call.
            string sql = "select Mem_Code from LK_DELETED_MEMBER";
            sql = sql + " where [Comp_Code] = " + Settings.tmCompany.CompanyCode;

            sqldr = sqlTrans.Query(sql);

            while(sqldr.Read())
                deleted.Add(sqldr.GetInt32(0));

            sqldr.Close();

            if (m_syncprogress != null) m_syncprogress.TotalMinorActions = deleted.Count + 1;

            foreach (int id in deleted)
            {
                try
                {
                    // The stored code is translated through tmCache into the code sent to the
                    // server and passed to LocalDeleteWorker.
                    memcode = Settings.tmCache.GetMemberCode((int)id, sqlTrans);

                    //delete them from the server
                    if (m_Access.DeleteMember(TM.Server.ws.Sync.SessionId, memcode))
                    {
                        //delete the deleted workers from the client
                        if (!LocalDeleteWorker(sqlTrans, memcode))
                            return false;
                    }

                    if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;
                    count++;
                    // Incremented once per listed worker, whether or not the server accepted the
                    // delete.
                    m_NumDownInserts++;
                }
                catch (Exception ex)
                {
                    TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref msg, ref retry);
                    if (retry)
                    {
                        // A retry re-reads LK_DELETED_MEMBER and starts again from the first code.
                        return UploadDeleted(sqlTrans);
                    }
                    m_log.LogError(methodName, msg, ex);
                    return false;
                }
            }

            ClientSettings.Log.LogEvent("Sent deleted workers: " + count.ToString());

            if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;

            return true;
        }

        /// <summary>
        /// Download workers that have been deleted on the server
        /// and delete from the client
        /// </summary>
        /// <returns>true if successful; otherwise, false</returns>
        public bool DownloadDeleted(SqlConnection sqlTrans)
        {
            // Reconciles by key set rather than by date: local active workers (not on stop, not
            // deleted) are compared with every key the server lists.
            const string methodName = "Workers.DownloadDeleted";
            string msg = null, msgMinor;
            bool retry = false;
            string sql;
            Hashtable active;
            int start;
            List<int> codes;
            int idxClient, numServer;
            rrDbDataReader sqldr;
            int count;

            count = 0;
            start = 0;
            codes = new List<int>();
            idxClient = 0;
            numServer = 0;

            TM.Synchroniser.Insert.InsertMember insertMember = new TM.Synchroniser.Insert.InsertMember();
            msgMinor = Language.GetText("Workers", "Worker");

            try
            {
                if (m_syncprogress != null)
                {
                    m_syncprogress.MinorDescription = msgMinor +
                        ": " + Language.GetText("X8YZ-DPAO-OQND", "Collect active workers");
                    // Three steps for this phase: the local count, the server count, and a final
                    // jump to the total.
                    m_syncprogress.TotalMinorActions = 3;
                }

                sql = "select count(*)";
                sql = sql + " from LK_MEMBER";
                sql = sql + " where [Comp_Code] = " + Settings.tmCompany.CompanyCode;
                sql = sql + " and [On_Stop] = 0";
                sql = sql + " and [deleted] = 0";
                idxClient = sqlTrans.QueryInt32(sql);

                if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;

                // The same count call as DownloadUpdates, but given wsData.NullDate instead of a
                // last-update time.
                numServer = m_Access.SelectMemberArrayCount(TM.Server.ws.Sync.SessionId, wsData.NullDate);

                if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;
                
                // Only the counts are compared: when they match, the key comparison, deletions and
                // copies are all skipped and the pass reports zero.
                if (idxClient == numServer)
                {
                    ClientSettings.Log.LogEvent("Synchronised remotely deleted workers: " + count.ToString());

                    if (m_syncprogress != null)
                    {
                        m_syncprogress.CurrentMinorAction = m_syncprogress.TotalMinorActions;
                    }

                    return true;
                }

                if (m_syncprogress != null)
                {
                    m_syncprogress.MinorDescription = msgMinor +
                        Language.GetText("9DAG-VJJF-CDFK", "Get from server & delete");
                    m_syncprogress.TotalMinorActions = idxClient;
                }

                sql = "select Mem_Code";
                sql = sql + " from LK_MEMBER";
                sql = sql + " where [Comp_Code] = " + Settings.tmCompany.CompanyCode;
                sql = sql + " and [On_Stop] = 0";
                sql = sql + " and [deleted] = 0";
                sqldr = sqlTrans.Query(sql);
                // Used as a set keyed by Mem_Code; Hashtable.Add throws on a repeated key, which
                // would end in the catch below.
                active = new Hashtable(idxClient);
                while (sqldr.Read())
                {
                    active.Add(sqldr.GetInt32(0), null);

                    if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;
                }
                sqldr.Close();

                if (m_syncprogress != null)
                {
                    m_syncprogress.MinorDescription = msgMinor +
                        Language.GetText("6E3E-FJDC-AJNR", "Compare local with master");
                    m_syncprogress.TotalMinorActions = numServer;
                }

                // Each server key found in active is removed, since it exists on both sides; any
                // other key goes into codes as server-only. Afterwards active holds the local-only
                // workers. Example: local {1,2,3} and server {2,3,4} leave active {1} and codes
                // {4}.
                while (numServer > start)
                {
                    int pageStart = start;
                    // Pages of up to DownloadKeyLimit keys start at offset start, which advances
                    // by one per key received.
                    foreach (int key in m_Access.SelectMemberCodeArray(TM.Server.ws.Sync.SessionId,
                        wsData.NullDate, Synchroniser.DownloadKeyLimit, start))
                    {
                        start++;

                        // Server keys are matched directly against local Mem_Code values, without
                        // the tmCache translation used in UploadDeleted.
                        if (active.ContainsKey(key))
                            active.Remove(key);
                        else
                            codes.Add(key);

                        if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;
                    }

                    // An empty page means the server has no further keys, even if its count is
                    // higher.
                    if (start == pageStart)
                        break;
                }

                if (m_syncprogress != null)
                {
                    m_syncprogress.MinorDescription = msgMinor +
                        Language.GetText("X0K7-RNGV-AFGL", "Delete identified deleted on server");
                    m_syncprogress.TotalMinorActions = active.Count + 1;
                }

                // delete the workers held locally that are no longer on the server
                foreach (int key in active.Keys)
                {
                    // A worker with card activity is kept, but is still counted as deleted here.
                    if (!LocalDeleteWorker(sqlTrans, key))
                        return false;

                    if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;
                    count++;
                    m_NumDownDeletes++;
                }

                if (m_syncprogress != null)
                {
                    m_syncprogress.MinorDescription = msgMinor +
                        Language.GetText("B1Y2-5DZZ-V593", "Copy in local only on server");
                    m_syncprogress.TotalMinorActions = codes.Count + 1;
                }

                WMMember member;
                foreach (int key in codes)
                {
                    // Each server-only worker is fetched one request at a time and written through
                    // InsertMember; the first failure logs its SyncError and ends the pass with
                    // false.
                    member = m_Access.SelectMember(TM.Server.ws.Sync.SessionId, key);
                    SyncError syncError;

                    if (!insertMember.Insert(member, m_sqlCon, sqlTrans, out syncError))
                    {
                        m_log.LogError(syncError);
                        return false;
                    }

                    if (m_syncprogress != null) m_syncprogress.CurrentMinorAction++;
                    // Incremented only here, once per worker copied in.
                    m_NumUpInserts++;
                }

                ClientSettings.Log.LogEvent("Synchronised remotely deleted workers: " + count.ToString());
                
                if (m_syncprogress != null)
                    m_syncprogress.CurrentMinorAction = m_syncprogress.TotalMinorActions;

                return true;
            }
            catch (Exception ex)
            {
                TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref msg, ref retry);
                if (retry)
                {
                    // A retry starts over from the counts, so workers already deleted or copied in
                    // no longer show up as differences.
                    return DownloadDeleted(sqlTrans);
                }
                m_log.LogError(methodName, msg, ex);
                return false;
            }
        }


        
        #endregion

        #region Private Methods
        
        /// <summary>
        /// Local delete of worker
        /// </summary>
        /// <param name="sqlTrans">SQL transaction</param>
        /// <param name="memcode">Worker code</param>
        /// <returns>true if successful; otherwise, false</returns>
        private bool LocalDeleteWorker(SqlConnection sqlTrans, int memcode)
        {
            // Takes a server-side worker code, maps it to the local code through tmCache, and
            // removes the worker unless it is in use. Callers treat true as done, which includes
            // the case where nothing was deleted.
            const string methodName = "Members.LocalDeleteMember";
            string msg = null;
            bool retry = false;
            string sql;

            try
            {
                // get the local member code for updating the cache
                int lkMemCode = Settings.tmCache.GetMemberLkCode(memcode, sqlTrans);

                // don't delete workers in use
                sql = "select count(*)";
                sql += " from LK_CARD_ACTIVITY";
                sql += " inner join LK_CARD_ISSUE";
                sql += " on LK_CARD_ACTIVITY.Lk_Card_Issue = LK_CARD_ISSUE.Lk_Card_Issue_Code";
                sql += " inner join LK_CARD";
                sql += " on LK_CARD_ISSUE.Lk_Card_Code = LK_CARD.Lk_Card_Code";
                sql += " where LK_CARD_ACTIVITY.Comp_Code = " + Settings.tmCompany.CompanyCode;
                sql += " and LK_CARD.Lk_Driver = " + lkMemCode.ToString();
                // If any card linked to this worker has activity for the company, the worker is
                // kept and true is returned. This check runs on m_sqlCon, the deletes on sqlTrans.
                if (m_sqlCon.QueryInt32(sql) > 0)
                    return true;

                // delete worker profile and associated data
                sql = "delete TACHO_CONTROL_CARD_2D_1AND1A_COMBINATION";
                sql += " where LK_MEMBER_CODE = " + lkMemCode.ToString();
                sqlTrans.ExecuteNoReturn(sql);

                sql = "delete LK_CARD";
                sql += " where Lk_Driver = " + lkMemCode.ToString();
                sqlTrans.ExecuteNoReturn(sql);

                sql = "delete [LK_QUALIFICATION_MEMBER]";
                sql += " where LK_MEMBER = " + lkMemCode.ToString();
                sqlTrans.ExecuteNoReturn(sql);

                sql = "delete LK_MEMBER";
                sql += " where Mem_Code = " + lkMemCode.ToString();
                sqlTrans.ExecuteNoReturn(sql);

                // clean up cache
                Settings.tmCache.CleanMemberCache(lkMemCode, memcode);

                return true;
            }
            catch (Exception ex)
            {
                // Unlike the passes, no retry is attempted here; the retry flag is ignored and the
                // error is logged.
                TM.Server.ws.Sync.HandleException(ex, m_silentMode, ref msg, ref retry);
                m_log.LogError(methodName, msg, ex);
                return false;
            }
        }

        /// <summary>
        /// Establish the last update time from the client
        /// </summary>
        /// <returns>Last update time or min time if no updates since install</returns>
        private DateTime UpLastUpdate(SqlConnection sqlTrans)
        {
            // The default stays when there are no rows: MAX over an empty set returns one NULL
            // row, so IsDBNull is true and wsData.NullDate is returned.
            DateTime dt = wsData.NullDate;
            rrDbDataReader sqldr;

            string sql = "select MAX(Last_Update) from [LK_MEMBER]";
            sql += " where [Comp_Code] = " + Settings.tmCompany.CompanyCode;

            sqldr = sqlTrans.Query(sql);
            if (sqldr.Read())
            {
                if (!sqldr.IsDBNull(0))
                    dt = sqldr.GetDateTime(0);
            }
            sqldr.Close();

            return dt;
        }

        #endregion
    }
}
