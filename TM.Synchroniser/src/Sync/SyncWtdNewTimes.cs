/*
 * Moves weekly working time data between the local database and the server in three ordered phases
 * run by Synchronise. First, new story records are paged down from the server and merged into
 * tbWtdLkCode and tbHistory. Next, queued local WTD time rows are uploaded and handed to
 * RemoveFromDatabase. Last, queued out-of-office changes are uploaded the same way. Each phase
 * reports to the optional progress object, and all server calls share one TGAccess_S instance and
 * the session of wsSync. When HandleException asks for a reconnect, the failing phase, or the
 * whole run, is restarted by recursion.
 */
using System;
using System.Collections;

using VelvoVex;
using VelvoVex.SQL;
using TM.Server;
using TM.Settings;
using TM.Objects;

using TM.Synchroniser;
using TM.Server.WebService4;

namespace TM.Synchroniser.Sync
{
	/// <summary>
	/// Synchronises new weekly working time data with the server.
	/// </summary>
	public class SyncWtdNewTimes
	{
		/// <summary>
		/// Session shared by every server call: its SessionId goes with each TGAccess_S request,
		/// and its HandleException decides whether a failed call is retried.
		/// </summary>
		static WebSessionMono wsSync { get { return ws.Sync; } }
        private SqlConnection sqlCon;
        private SynchroniserLog synclog;
        private TGAccess_S p_server;

        private bool silentMode;
        /// <summary>
        /// These counters are the values passed to UpdateServerSyncLog. No method here resets them
        /// to zero, so they accumulate over repeated calls on one instance.
        /// </summary>
        private int cStoriesDown;
        private int cTimesDown;
        private int cTimesUploaded;
        private int cTimesRemoved;
        private int cTimesRemovedFromHistory;

        private SynchroniserProgress syncprogress;

        /// <summary>
        /// Constructor
        /// </summary>
        public SyncWtdNewTimes(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            this.sqlCon = sync.SqlCon;
            this.synclog = sync.Log;
            this.syncprogress = syncprogress;
            this.silentMode = silentMode;

            p_server = new TGAccess_S();
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public SyncWtdNewTimes(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
        {
            // This constructor leaves silentMode at its default of false, so HandleException is
            // always called with silent mode off for instances built this way.
            this.sqlCon = sqlCon;
            this.synclog = synclog;
            this.syncprogress = syncprogress;

            p_server = new TGAccess_S();
        }

        /// <summary>
        /// Synchronises all WTD Data
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            // Taken before any phase runs, so the log entry written in finally spans the whole
            // run, including any reconnect retries.
            DateTime startOperationTime = DateTime.Now;

            string errorMessage = null;
            bool reEstablishConnection = false;

            try
            {
                if (syncprogress != null)
                {
                    syncprogress.MajorDescription = Language.GetText(ML.SYNCHRONISE_WEEKLY_NEW, ML.SYNCHRONISE_WEEKLY_NEW_SERVER);
                    syncprogress.MinorDescription = Language.GetText(ML.SYNC_WTD_INFO1, ML.SYNC_WTD_INFO2);
                }
                // Phases run strictly in this order, and the first one that returns false ends the
                // run. Later phases are then skipped, but the finally block still writes the sync
                // log.
                if (!SyncNewTimesFromServer(sqlTrans)) return false;

                if (syncprogress != null)
                {
                    // The major action advances only after a phase succeeds, so a full run moves
                    // it forward three times.
                    syncprogress.CurrentMajorAction = syncprogress.CurrentMajorAction + 1;
                    syncprogress.MinorDescription = Language.GetText(ML.SYNC_WTD_INFO3, ML.SYNC_WTD_INFO4);
                }
                if (!SyncNewTimesToServerNewVersion(sqlTrans)) return false;

                if (syncprogress != null)
                {
                    syncprogress.CurrentMajorAction = syncprogress.CurrentMajorAction + 1;
                    syncprogress.MinorDescription = Language.GetText(ML.SYNC_WTD_INFO5, ML.SYNC_WTD_INFO6);

                }
                if (!SyncOutOfOfficeToServer(sqlTrans)) return false;

                if (syncprogress != null)
                {
                    syncprogress.CurrentMajorAction = syncprogress.CurrentMajorAction + 1;
                    syncprogress.MinorDescription = string.Empty;
                }

                return true;
            }
            catch (Exception ex)
            {
                // If a reconnect is requested, the whole run restarts, including phases that
                // already succeeded. The nested call writes the log in its own finally, and this
                // frame's finally writes it again afterwards, so one entry is written per attempt.
                wsSync.HandleException(ex, silentMode, ref errorMessage, ref reEstablishConnection);
                if (reEstablishConnection)
                {
                    return Synchronise(sqlTrans);
                }
                else
                {
                    this.synclog.LogError("Synchronise New Weekly Duties", errorMessage, ex);
                    return false;
                }
            }
            finally
            {
                // Update Sync Log
                this.synclog.UpdateServerSyncLog("New Weekly Info", cTimesDown, cStoriesDown, cTimesRemovedFromHistory, cTimesUploaded, cTimesRemoved, startOperationTime);
            }
        }

        /// <summary>
        /// Sync Time Recording Data from Server
        /// </summary>
        /// <param name="sqlTrans">SQL Connection to Use</param>
        /// <returns>True if Sync Successfull</returns>
        internal bool SyncStoryDataFromServer(SqlConnection sqlTrans)
        {
            DateTime startOperationTime = DateTime.Now;

            try
            {
                // Runs only the download phase and then logs. SyncNewTimesFromServer also calls
                // this method as its retry entry point after a reconnect.
                return SyncNewTimesFromServer(sqlTrans);
            }
            finally
            {
                // Update Sync Log
                this.synclog.UpdateServerSyncLog("New Weekly Info", cTimesDown, cStoriesDown, cTimesRemovedFromHistory, cTimesUploaded, cTimesRemoved, startOperationTime);
            }
        }

        
        /// <summary>
        /// Synchronises Data from Server
        /// </summary>
        /// <returns>True if Successfull</returns>
        private bool SyncNewTimesFromServer(SqlConnection sqlTrans)
        {
            string errorMessage = null;
            bool reEstablishConnection = false;

            // High-water mark sent to the server; stays 0 when the company has no non-cancelled
            // members or all of their WtdSrcStoryLkCode values are NULL.
            long HighestStoryLkCode = 0;

            string sql;
            rrDbDataReader idr;

            int TotalReceived = 0;

            int ReadCount = 0;

            // Page size for each server list request; ReadCount is the offset of the next page.
            int NumberToGet = 300;

            int CountTimesDown = 0;

            try
            {
                // Get Highest StoryLkCode from Database.
                sql = "SELECT MAX(WtdSrcStoryLkCode) ";
                sql += "FROM Members AS M ";
                sql += "WHERE (M.Cancelled = 'N') ";
                // Only non-cancelled members of the current company count towards the high-water
                // mark. The company code is escaped because it is placed inside a string literal.
                sql += "AND (M.CompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "')";

                idr = sqlTrans.Query(sql);
                if (idr.Read())
                {
                    if (!idr.IsDBNull(0))
                    {
                        HighestStoryLkCode = idr.GetInt64(0);
                    }
                }
                idr.Close();

                TotalReceived = p_server.SelectMembersLatestStoryCount(wsSync.SessionId, HighestStoryLkCode, 0, 0);
                if (syncprogress != null)
                {
                    // The extra step is used by the single increment made after all pages have
                    // been processed.
                    syncprogress.TotalMinorActions = TotalReceived + 1; // NO /2 required because it is only one end 
                }

                // Pages until every announced record has been read. For example, with 650 records
                // the offsets are 0, 300 and 600, and the third page holds 50 records.
                while (TotalReceived > ReadCount)
                {
                    TGStoryCollection story_collection;
                    story_collection = p_server.SelectMembersLatestStoryList(wsSync.SessionId, HighestStoryLkCode, 0, 0, ReadCount, NumberToGet);

                    // An empty page ends the loop even if fewer records arrived than the count
                    // announced, so a short server answer cannot loop forever.
                    if (story_collection.count == 0)
                    {
                        break;
                    }

                    foreach (TGStory mls in story_collection.story_list)
                    {
                        ReadCount++;
                        if (syncprogress != null)
                        {
                            syncprogress.CurrentMinorAction = syncprogress.CurrentMinorAction + 1;
                        }
                        // convert Server Member Code to Local Member Code
                        int LocalMemberCode = tmCache.GetMemberLkCode(mls.memCode, sqlTrans);
                        long LastRecID = 0;
                        long WTDLastLkCode = 0;
                        string LastRecType = string.Empty;
                        DateTime LastAtTimeDate = wsData.NullDate;
                        // Stories whose server member code has no local member (code 0) are
                        // skipped entirely, and they are not counted in cTimesDown.
                        if (LocalMemberCode != 0)
                        {
                            // The first row in descending order is the member's newest history
                            // entry. With no rows, LastAtTimeDate stays wsData.NullDate and
                            // LastRecType stays empty.
                            sql = "SELECT AtTimeDate,RecType,RecID,WtdLkCode "; // Get last story record from tbHistory
                            sql += "FROM tbHistory ";
                            sql += "WHERE (MemberCode = " + LocalMemberCode.ToString() + ") ";
                            sql += "ORDER BY AtTimeDate DESC";
                            idr = sqlTrans.Query(sql);
                            if (idr.Read())
                            {
                                LastAtTimeDate = idr.GetDateTime(0);
                                LastRecType = idr.GetString(1);
                                LastRecID = idr.GetInt64(2);
                                // A NULL WtdLkCode means the newest history row is not yet linked
                                // to a tbWtdLkCode row, and WTDLastLkCode stays 0.
                                if (!idr.IsDBNull(3))
                                {
                                    WTDLastLkCode = idr.GetInt64(3);
                                }
                            }
                            idr.Close();


                            DateTime mlstime = mls.atTimeDate;
                            // Removes the seconds component from both times so they compare by
                            // minute. For example, 10:15:42 and 10:15:07 both become 10:15:00 and
                            // fall into the equal branch. Sub-second ticks are not removed.
                            DateTime sqltime = mlstime.AddSeconds(-mls.atTimeDate.Second);
                            LastAtTimeDate = LastAtTimeDate.AddSeconds(-LastAtTimeDate.Second);
                            // A story newer than the member's newest history minute is always
                            // stored. A story older than it is ignored.
                            if (sqltime > LastAtTimeDate)
                            {
                                InsertNewStoryLine(sqlTrans, LocalMemberCode, mls);
                                CountTimesDown++;
                            }
                            else if (sqltime == LastAtTimeDate)
                            {
                                // In the same minute, a different record type means a separate
                                // activity, so it is stored as its own line.
                                if (LastRecType != mls.recType)
                                {
                                    InsertNewStoryLine(sqlTrans, LocalMemberCode, mls);
                                    CountTimesDown++;
                                }
                                else if (sqltime == LastAtTimeDate && LastRecType == mls.recType && WTDLastLkCode == 0)
                                {
                                    sql = "UPDATE tbWtdLkCode ";
                                    sql = sql + "SET TimeRecordsLkCode = " + mls.recID.ToString() + " ";
                                    sql = sql + "WHERE TimeRecordsLkCode = " + LastRecID.ToString();
                                    sqlTrans.ExecuteNoReturn(sql);
                                }
                            }
                            // This counts every story of a known member, including ones ignored as
                            // older or duplicate. CountTimesDown counts only the stories that were
                            // stored.
                            cTimesDown++;
                        }
                    }

                }

                ClientSettings.Log.LogEvent("Wtd Times recieved " + CountTimesDown.ToString());
                this.synclog.LogDownloaded_NewTimes(CountTimesDown);

                if (syncprogress != null)
                {
                    syncprogress.CurrentMinorAction = syncprogress.CurrentMinorAction + 1;
                }
                return true;
            }

            catch (Exception ex)
            {
                wsSync.HandleException(ex, silentMode, ref errorMessage, ref reEstablishConnection);
                if (reEstablishConnection)
                {
                    // The retry goes through SyncStoryDataFromServer, which reruns this method
                    // from a freshly read high-water mark and also writes the sync log.
                    return SyncStoryDataFromServer(sqlTrans);
                }
                else
                {
                    this.synclog.LogError("Sync New WTD Times - Receive", errorMessage, ex);
                    return false;
                }
            }
        }


        /// <summary>
        /// Inserts a new line into local database if hasnt already been inserted.
        /// </summary>
        /// <param name="sqlTrans">SQL Connection to Use</param>
        /// <param name="localMemberCode">Local Member Code</param>
        /// <param name="mls">Story line received from the server</param>
        private void InsertNewStoryLine(SqlConnection sqlTrans, int localMemberCode, TGStory mls)
        {
            //Grab the last id of the current entry
            long lastTimeLkCode = 0;

            // Looking up by the server record id means a recID that was already stored has its row
            // updated instead of being inserted a second time.
            string sql = "SELECT WtdLkCode FROM tbWtdLkCode WHERE TimeRecordsLkCode = " + mls.recID.ToString();
            rrDbDataReader idr = sqlTrans.Query(sql);

            if (idr.Read())
            {
                lastTimeLkCode = idr.GetInt64(0);
            }
            idr.Close();

            // Every detail column is overwritten with the server's values. The member code is
            // written as quoted text into WTDManualID.
            if (lastTimeLkCode > 0)
            {
                sql = "UPDATE tbWtdLkCode ";
                sql = sql + "SET WtdCompanyCode='" + SqlEscape(tmCompany.CompanyCode) + "',";
                sql = sql + "WTDManualID='" + localMemberCode.ToString() + "',";
                sql = sql + "WTDActivity='" + SqlEscape(mls.recType) + "',";
                sql = sql + "WTDDate='" + CommonFunctions.DateTimeToString(mls.atTimeDate) + "',";
                sql = sql + "WTDOnDuty='" + mls.onDuty.ToString() + "',";
                sql = sql + "Country='" + SqlEscape(mls.rcode) + "' ";
                sql = sql + "WHERE WtdLkCode = " + lastTimeLkCode.ToString();
                sqlTrans.ExecuteNoReturn(sql);
            }
            else
            {
                sql = "INSERT INTO tbWtdLkCode ";
                sql = sql + "(WtdCompanyCode,TimeRecordsLkCode,WTDManualID,WTDActivity,WTDDate,WTDOnDuty,Country) ";
                sql = sql + "VALUES ";
                sql = sql + "('" + SqlEscape(tmCompany.CompanyCode) + "',";
                sql = sql + "'" + mls.recID.ToString() + "',";
                sql = sql + "'" + localMemberCode.ToString() + "',";
                sql = sql + "'" + SqlEscape(mls.recType) + "',";
                sql = sql + "'" + CommonFunctions.DateTimeToString(mls.atTimeDate) + "',";
                sql = sql + "'" + mls.onDuty.ToString() + "',";
                sql = sql + "'" + SqlEscape(mls.rcode) + "')";
                sqlTrans.ExecuteNoReturn(sql);

                // The new key must be read right after the insert, because it is used below to
                // link the history rows.
                lastTimeLkCode = sqlTrans.GetLastAutoIncrement64("tbWtdLkCode", "WtdLkCode");
            }

            // next update local last story table too !!!

            sql = "UPDATE Members ";
            // Advancing this value is what the MAX query in SyncNewTimesFromServer reads next
            // time, so later runs ask only for records after this one.
            sql = sql + "SET WtdSrcStoryLkCode = " + mls.recID.ToString() + "";
            sql = sql + " WHERE Cancelled = 'N' AND MemberCode = " + localMemberCode.ToString();
            sqlTrans.ExecuteNoReturn(sql);

            // Links the member's history rows to the tbWtdLkCode row. The match uses the full
            // story time, not the minute-truncated value used for the comparison.
            sql = "UPDATE tbHistory ";
            sql = sql + "SET WtdLkCode=" + lastTimeLkCode.ToString() + " ";
            sql = sql + "WHERE (MemberCode = " + localMemberCode.ToString() + ") ";
            sql = sql + "AND (AtTimeDate = '" + CommonFunctions.DateTimeToString(mls.atTimeDate) + "')";
            sqlTrans.ExecuteNoReturn(sql);
        }


        /// <summary>
        /// Synchronises Data to Server
        /// </summary>
        private bool SyncNewTimesToServerNewVersion(SqlConnection sqlTrans)
        {
            string errorMessage = null;
            bool reEstablishConnection = false;

            // Get Latest WTD Times Collection from Database.
            ArrayList wtdTimeList = new ArrayList();

            // All queued rows for the company are loaded into a list, and the reader is closed
            // before any upload. The loop can then issue its own commands on sqlTrans with no
            // reader open.
            string sql = "SELECT WtdLkCode, WTDDate, WTDActivity, WTDMethod, LastInserted ";
            sql = sql + "FROM   tbWtdLkCode ";
            sql = sql + "WHERE  (WtdCompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "') ";
            sql = sql + "ORDER BY WTDManualID";

            rrDbDataReader idr = sqlTrans.Query(sql);

            while (idr.Read())
            {
                int lkCode = (int)idr.GetInt64(0);
                DateTime time = idr.GetDateTime(1);
                WTDActivty activity = WtdNewTime.GetWtdActivity(idr.GetString(2));
                string methcod = idr.GetString(3);
                DateTime lastInserted = idr.GetDateTime(4);

                WtdNewTime wtdTime = new WtdNewTime(lkCode, time, activity, methcod, lastInserted, false);

                wtdTimeList.Add(wtdTime);
            }
            idr.Close();

            if (syncprogress != null)
            {
                // One step per queued row, plus one for the final increment after the loop. Rows
                // that are skipped never advance the progress.
                syncprogress.TotalMinorActions = wtdTimeList.Count + 1;
            }

            int uploadedTimes = 0;

            foreach (WtdNewTime wtdTime in wtdTimeList)
            {
                try
                {
                    // Member Details
                    int memberCode = wtdTime.GetMemberCode(sqlCon);

                    // A row whose member cannot be resolved is skipped. It is not removed, so it
                    // is queried again on the next run.
                    if (memberCode == 0)
                    {
                        continue;
                    }

                    WTDTime bean = new WTDTime();
                    bean.act = WtdNewTime.GetActivityString(wtdTime.Act);
                    bean.t = wtdTime.Time;
                    bean.mem_code = memberCode;
                    // The stored method text is converted to the server's method value. The
                    // activity enum is turned back into its string form.
                    bean.method = tmConvert.GetEWtdMethod4(wtdTime.Method);
                    bean.last_update = wtdTime.LastUpdate;

                    // Upload comes before removal. A row is removed only after InsertWtdTime
                    // returns without an exception, so a failed upload leaves the row queued.
                    p_server.InsertWtdTime(wsSync.SessionId, bean);

                    wtdTime.RemoveFromDatabase(sqlTrans);

                    if (syncprogress != null)
                    {
                        syncprogress.CurrentMinorAction = syncprogress.CurrentMinorAction + 1;

                    }

                    uploadedTimes++;


                    // uploadedTimes counts this call only. cTimesUploaded keeps a running total
                    // that the out-of-office phase also adds to.
                    cTimesUploaded++;

                }
                catch (Exception ex)
                {
                    wsSync.HandleException(ex, silentMode, ref errorMessage, ref reEstablishConnection);
                    if (reEstablishConnection)
                    {
                        // The restart re-reads the table, so rows that RemoveFromDatabase has
                        // already handled are not selected again. uploadedTimes starts again from
                        // 0 in the new frame.
                        return SyncNewTimesToServerNewVersion(sqlTrans);
                    }
                    else
                    {
                        this.synclog.LogError("Sync New WTD Times - Send", errorMessage, ex);
                        return false;
                    }
                }
            }

            ClientSettings.Log.LogEvent("Wtd Upload Times " + uploadedTimes.ToString());

            if (syncprogress != null)
            {
                syncprogress.CurrentMinorAction = syncprogress.CurrentMinorAction + 1;
            }
            this.synclog.LogUploaded_NewTimes(uploadedTimes);

            return true;
        }

        /// <summary>
        /// Sync Time Recording OutOfOffice To Server
        /// </summary>
        /// <param name="sqlTrans">SQL Connection to Use</param>
        /// <returns>True if Sync Successfull</returns>
        private bool SyncOutOfOfficeToServer(SqlConnection sqlTrans)
        {
            string errorMessage = null;
            bool reEstablishConnection = false;

            // Get Latest WTD OOO Collection from Database.
            ArrayList wtdOoOList = new ArrayList();

            string sql = "SELECT OOOKey, MemberCode, AlteredOn, OutOfOffice ";
            sql = sql + "FROM   tbWtdOoO ";
            sql = sql + "WHERE  (CompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "') ";
            // Ordering by member and then AlteredOn sends each member's changes in the order they
            // were made.
            sql = sql + "ORDER BY MemberCode,AlteredOn";

            rrDbDataReader idr = sqlTrans.Query(sql);

            while (idr.Read())
            {
                int OOOKey = idr.GetInt32(0);
                int MemberCode = idr.GetInt32(1);
                DateTime AlteredOn = idr.GetDateTime(2);
                bool OutOfOffice = idr.GetBoolean(3);

                WtdOutOfOffice wtdOoo = new WtdOutOfOffice(OOOKey, MemberCode, AlteredOn, OutOfOffice);

                wtdOoOList.Add(wtdOoo);
            }
            idr.Close();

            if (syncprogress != null)
            {
                syncprogress.TotalMinorActions = wtdOoOList.Count + 1;
            }

            int uploadedOOO = 0;

            foreach (WtdOutOfOffice wtdOoo in wtdOoOList)
            {
                try
                {
                    // Member Details
                    int WorkerCode = wtdOoo.GetMemberCode(sqlCon);
                    // Entries whose member cannot be resolved stay in tbWtdOoO and are not
                    // counted.
                    if (WorkerCode == 0) continue;

                    // The server is updated before the local entry is removed, so an exception
                    // here leaves the entry for the next run.
                    p_server.UpdateWorkerOutOfOffice(wsSync.SessionId, WorkerCode, wtdOoo.OutOfOffice, wtdOoo.Time);
                    wtdOoo.RemoveFromDatabase(sqlTrans);

                    if (syncprogress != null)
                    {
                        syncprogress.CurrentMinorAction = syncprogress.CurrentMinorAction + 1;

                    }
                    uploadedOOO++;

                    // Out-of-office uploads are added to the same cTimesUploaded counter as time
                    // uploads. This phase writes only the event log line below, not a synclog
                    // upload entry.
                    cTimesUploaded++;

                }
                catch (Exception ex)
                {
                    wsSync.HandleException(ex, silentMode, ref errorMessage, ref reEstablishConnection);
                    if (reEstablishConnection)
                    {
                        return SyncOutOfOfficeToServer(sqlTrans);
                    }
                    else
                    {
                        this.synclog.LogError("Sync WTD OOO", errorMessage, ex);
                        return false;
                    }
                }

            }

            ClientSettings.Log.LogEvent("Wtd Upload OOO " + uploadedOOO.ToString());

            if (syncprogress != null)
            {
                syncprogress.CurrentMinorAction = syncprogress.CurrentMinorAction + 1;
            }

            return true;
        }

        
        /// <summary>
        /// Removes WTD times from Database that are older than Date defined in Application Settings
        /// </summary>
        /// <param name="sqlTrans">SQL Connection to Use</param>
        /// <returns>True if Successfull</returns>
        private bool RemoveOldHistory(SqlConnection sqlTrans)
        {
            // The cleanup is reported to progress as a single step.
            if (syncprogress != null)
            {
                syncprogress.TotalMinorActions = 1;
            }

            string sql;

            int DaysRemoved = 0;

            // Get Collection of Time Records which requires removing
            sql = "SELECT HistoryKey, AtTimeDate ";
            sql = sql + "FROM   tbHistory ";
            sql = sql + "INNER JOIN Members ON Members.MemberCode = tbHistory.MemberCode ";
            sql = sql + "WHERE  (Members.CompanyCode  = '" + SqlEscape(tmCompany.CompanyCode) + "') ";
            // The cutoff is set per member from WtdDaysToKeep against the database server's clock.
            // For example, with WtdDaysToKeep 30, rows older than 30 days before GETDATE() are
            // selected.
            sql = sql + "AND    (AtTimeDate < DATEADD(dd,-Members.WtdDaysToKeep,GETDATE())) ";

            try
            {
                DaysRemoved = sqlTrans.QueryInt32(sql);
                // The delete repeats the same join and conditions as the select, so the same set
                // of rows is targeted.
                sql = "DELETE tbHistory ";
                sql = sql + "FROM   tbHistory ";
                sql = sql + "INNER JOIN Members ON Members.MemberCode = tbHistory.MemberCode ";
                sql = sql + "WHERE  (Members.CompanyCode  = '" + SqlEscape(tmCompany.CompanyCode) + "') ";
                sql = sql + "AND    (AtTimeDate < DATEADD(dd,-Members.WtdDaysToKeep,GETDATE())) ";

                sqlTrans.ExecuteNoReturn(sql);
                // The value from the select is stored as the removed count and logged after the
                // delete runs.
                cTimesRemovedFromHistory = DaysRemoved;
                this.synclog.LogRemovedTimes(DaysRemoved);
                if (syncprogress != null)
                {
                    syncprogress.CurrentMinorAction = syncprogress.CurrentMinorAction + 1;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and the method still returns true, so a failed cleanup never
                // marks the sync as failed.
                this.synclog.LogError("Sync Years Protection From Cache", ex.Message, ex);
                return true;
            }
        }

        /// <summary>
        /// Doubles single quotes so a text value can be placed inside a SQL string literal.
        /// </summary>
        private static string SqlEscape(string value)
        {
            // For example, O'Neil becomes O''Neil. A null value is returned as null, which string
            // concatenation then treats as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
	}

        

}
