/*
 * Keeps one company's local SiteArea table in step with the web service, in three phases that
 * Synchronise runs in order. First, records changed on the server since the last sync time are
 * downloaded page by page and stored locally. Next, every local site area is locked, sent to the
 * server and written back with the RecId and update time the server returns. Last, local rows with
 * negative RecIds that the server does not list have their links cleared. Each phase can stop the
 * run by returning false; on an exception, a tryAgain result rebuilds the TGAccess_S client and
 * reruns that phase.
 */
using System;
using System.Collections.Generic;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using TM.Server;
using TM.Server.WebService4;
using TM.Synchroniser.Insert;
using TM.Objects;
using TMSet = TM.Settings;

namespace TM.Synchroniser.Sync
{
    /// <summary>
    /// An instance is tied to the company code fixed at construction, and the counters below build
    /// up over every phase it runs.
    /// </summary>
    public class SyncSiteArea
    {
        /// <summary>
        /// _MySql goes to the insert helper, the data objects, the filters and the cache lookups.
        /// Queries and updates go through the sqlTrans parameter that each method receives.
        /// </summary>
        private SqlConnection _MySql;
        private SynchroniserLog _Log;
        /// <summary>
        /// Replaced with a new TGAccess_S whenever a phase retries after an exception, so the
        /// retried calls use a fresh client.
        /// </summary>
        private TGAccess_S _WS;
        /// <summary>
        /// Passed to HandleException. Only the first constructor sets it, so it keeps its default
        /// of false when the second constructor is used.
        /// </summary>
        private bool _Silentmode;
        /// <summary>
        /// Totals reported through UpdateServerSyncLog. _iUpdSAIns counts records stored by the
        /// download phase, _iDelSAEdi counts records pushed by UpdateClient, and _iDelSAIns counts
        /// leftover RecIds handled by UpdateServer.
        /// </summary>
        private int _iUpdSAIns;
        private int _iUpdSAEdi;
        private int _iDelSAIns;
        private int _iDelSAEdi;
        private int _iAbort;
        private string _CompanyCode;
        /// <summary>
        /// Optional; every use is guarded by a null check, so a sync can run with no progress
        /// display.
        /// </summary>
        private SynchroniserProgress _Progress = null;

        /// <summary>
        /// Takes the connection and log from the running Synchroniser and the company code from the
        /// global TMSet.tmCompany settings.
        /// </summary>
        public SyncSiteArea(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            _MySql = sync.SqlCon;
            _Log = sync.Log;
            _Progress = syncprogress;
            this._Silentmode = silentMode;
            _WS = new TGAccess_S();
            _CompanyCode = TMSet.tmCompany.CompanyCode;
        }

        /// <summary>
        /// For callers that supply the connection, log and company code themselves.
        /// </summary>
        public SyncSiteArea(SqlConnection sqlCon, SynchroniserLog synclog, string company_code, SynchroniserProgress syncprogress)
        {
            _MySql = sqlCon;
            _Log = synclog;
            _CompanyCode = company_code;
            _Progress = syncprogress;
            _WS = new TGAccess_S();
        }

        /// <summary>
        /// Returns true only when all three phases succeed. The sync log entry is written in
        /// finally on every exit. Because a retry calls Synchronise again, each attempt writes its
        /// own entry with the counters as they stand at that point.
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            string syncDesc = null;
            bool tryAgain = false;

            DateTime startTime = DateTime.Now;

            try
            {
                if (_Progress != null)
                {
                    _Progress.MajorDescription = Language.GetText(LangModule.Sync, "14");//SiteArea
                    _Progress.MinorDescription = Language.GetText(LangModule.SyncSE, "2");//Calculating
                }

                DateTime lastSync;
                // The stored last local update time limits the download to records changed since
                // then; when none is stored, wsData.NullDate is used.
                lastSync = GetLastUpdate(sqlTrans);

                // A failed download ends the run before any local data is pushed to the server.
                if (!CheckDeletesSA(sqlTrans, lastSync))
                {
                    return false;
                }

                if (_Progress != null)
                {
                    // The major counter moves on once after each of the three phases, three steps
                    // in all.
                    _Progress.CurrentMajorAction++;
                    _Progress.MinorDescription = Language.GetText(LangModule.SyncSE, "3");// Server to Client
                }

                if (!UpdateClient(sqlTrans))
                {
                    return false;
                }

                if (_Progress != null)
                {
                    _Progress.CurrentMajorAction++;
                    _Progress.MinorDescription = Language.GetText(LangModule.SyncSE, "4");//Client to Server
                }

                if (!UpdateServer(sqlTrans))
                {
                    return false;
                }

                if (_Progress != null)
                {
                    _Progress.CurrentMajorAction++;
                    _Progress.MinorDescription = string.Empty;
                }

                return true;
            }
            catch (Exception ex)
            {
                // The values the handler sets decide the path: tryAgain starts the whole sync over
                // with a new service client, otherwise syncDesc goes into the error log.
                ws.Sync.HandleException(ex, _Silentmode, ref syncDesc, ref tryAgain);
                if (tryAgain)
                {
                    _WS = new TGAccess_S();
                    return Synchronise(sqlTrans);
                }

                _Log.LogError(Language.GetText(LangModule.SyncSE, "1"), syncDesc, ex);//Site Area client to server sync failed
                return false;
            }
            finally
            {
                _Log.UpdateServerSyncLog("SiteArea", _iUpdSAIns, _iUpdSAEdi,
                    _iDelSAIns, _iDelSAEdi, _iAbort, startTime);
            }
        }

        /// <summary>
        /// Runs only the download phase, with its own last-sync lookup and its own sync log entry.
        /// An exception from GetLastUpdate is not caught here; it propagates after finally writes
        /// the log entry.
        /// </summary>
        internal bool CheckDeletesSA(SqlConnection sqlTrans)
        {
            DateTime startTime = DateTime.Now;
            try
            {
                DateTime lastSync = GetLastUpdate(sqlTrans);
                return CheckDeletesSA(sqlTrans, lastSync);
            }
            finally
            {
                _Log.UpdateServerSyncLog("SiteArea", _iUpdSAIns, _iUpdSAEdi,
                    _iDelSAIns, _iDelSAEdi, _iAbort, startTime);
            }
        }

        /// <summary>
        /// Downloads the server records changed after lastSync and stores each one through
        /// InsertSiteArea. The first failed insert logs its SyncError and returns false, and rows
        /// inserted before it stay in place. The progress total is processCount + 1: for example, 3
        /// records give 4 steps, the last taken after the loop.
        /// </summary>
        private bool CheckDeletesSA(SqlConnection sqlTrans, DateTime lastSync)
        {
            string description = null;
            bool tryAgain = false;

            int processCount = 0, downloadCounter = 0;
            int SADelIns = 0;

            InsertSiteArea insert = new InsertSiteArea();

            try
            {
                // This count fixes how many records the loop expects; each page is requested with
                // DownloadLimit and the running offset.
                processCount = _WS.SelectSiteAreaArrayCount(ws.Sync.SessionId, lastSync);
                if (_Progress != null)
                {
                    _Progress.TotalMinorActions = processCount + 1;
                }

                // The paging offset is the running count of received records. For example, 250
                // records with a limit of 100 are fetched at offsets 0, 100 and 200. If the server
                // returns an empty page before the count is reached, the loop stops there.
                while (downloadCounter < processCount)
                {
                    int pageStart = downloadCounter;
                    foreach (WMSiteArea sa in _WS.SelectSiteAreaArray(ws.Sync.SessionId, lastSync, TM.Synchroniser.Synchroniser.DownloadLimit, downloadCounter))
                    {
                        downloadCounter += 1;

                        SyncError syncErr;

                        // Insert writes the WMSiteArea using both connections and reports failure
                        // by returning false with syncErr set.
                        if (insert.Insert(_MySql, sqlTrans, sa, out syncErr))
                        {
                            SADelIns += 1;

                            ClientSettings.Log.LogEvent("Delete Insert: " + SADelIns.ToString() + " - RecId: " + sa.recId.ToString() + " - " + sa.name);

                            if (_Progress != null)
                            {
                                _Progress.CurrentMinorAction++;
                            }

                            // A field rather than a local so the total reaches the sync log
                            // written by the caller's finally block.
                            _iUpdSAIns += 1;
                        }
                        else
                        {
                            _Log.LogError(syncErr);
                            return false;
                        }
                    }

                    if (downloadCounter == pageStart)
                    {
                        break;
                    }
                }

                ClientSettings.Log.LogEvent(Language.GetText(LangModule.SyncSE, "5") + SADelIns.ToString() + Language.GetText(LangModule.SyncSE, "6"));//Site Area deletes check: 0 site area added (or updated) on the server

                if (_Progress != null)
                {
                    _Progress.CurrentMinorAction++;
                }

                return true;
            }
            catch (Exception ex)
            {
                // A retry restarts the download from offset 0 with the same lastSync, so records
                // stored before the exception are fetched and inserted again.
                ws.Sync.HandleException(ex, _Silentmode, ref description, ref tryAgain);
                if (tryAgain)
                {
                    _WS = new TGAccess_S();
                    return CheckDeletesSA(sqlTrans, lastSync);
                }
                _Log.LogError(Language.GetText(LangModule.SyncSE, "7"), description, ex);//Updating site area from server failed

                return false;
            }
        }

        /// <summary>
        /// Pushes every local site area of the company to the server one at a time. All RecIds are
        /// read and the reader is closed before any record is locked, so the loop works through a
        /// fixed set. Each record is locked, copied into a WMSiteArea, sent with
        /// InsertAmendSiteArea and committed with the server's reply. Records committed in earlier
        /// iterations stay committed if a later one fails.
        /// </summary>
        private bool UpdateClient(SqlConnection sqlTrans)
        {
            string description = null;
            bool tryAgain = false;
            string errorTitle = Language.GetText(LangModule.Sync, "1");
            int iSAEdiEdi = 0;
            List<int> recIdList = new List<int>();
            rrDataObjectSiteArea objSiteArea = null;
            WMSiteArea siteArea = new WMSiteArea();

            string esql = "SELECT RecId";
            esql += " FROM SiteArea";
            esql += " WHERE CompanyCode = " + SqlString(_CompanyCode);
            // Appends the OPLOCK option text for this connection to the query.
            esql += VelvoVex.Data.CommandOption.OPLOCK.OptionSqlString(sqlTrans);

            VelvoVex.SQL.rrDbDataReader read = sqlTrans.Query(esql);
            while (read.Read())
            {
                recIdList.Add(read.GetInt32(0));
            }
            read.Close();

            if (_Progress != null)
            {
                _Progress.TotalMinorActions = recIdList.Count + 1;
            }

            foreach (int wrecId in recIdList)
            {
                try
                {
                    // A fresh siteArea instance is built for every record. Its regionRecId is
                    // only set when a link exists.
                    siteArea = new WMSiteArea();
                    rrDbFilterCollection filters = new rrDbFilterCollection(_MySql);
                    filters.Add("RecId", wrecId, "SiteArea");

                    objSiteArea = new rrDataObjectSiteArea(_MySql, sqlTrans, filters, false);
                    objSiteArea.CheckUpdated = false;//Need this as DbCommit is from audit trans and will check against the audit trans start time

                    // If the row cannot be locked, the whole pass stops and the RecId is logged
                    // with the lock message.
                    if (!objSiteArea.GotLock)
                    {
                        _Log.LogError(errorTitle,
                            Language.GetText(LangModule.Sync, "21", wrecId.ToString(), objSiteArea.LockMessage));
                        return false;
                    }

                    // wsData.GetInt32 and GetDateTime turn the field values into the types the
                    // service message holds.
                    siteArea.recId = wsData.GetInt32(objSiteArea.fRecId);
                    siteArea.compCode = objSiteArea.fCompanyCode.ToString();
                    siteArea.name = objSiteArea.fName.ToString();
                    siteArea.supervisorMemCode = wsData.GetInt32(objSiteArea.fSupervisorMemCode);
                    siteArea.created = objSiteArea.fRTCreated.ToDateTime();
                    siteArea.updated = wsData.GetDateTime(objSiteArea.fRTUpdated);
                    // The region link is turned into a region RecId through the cache. When the
                    // link is empty, regionRecId keeps the default of the new instance.
                    if (!objSiteArea.fRegionLkRecId.ValueIsEmpty)
                    {
                        siteArea.regionRecId = TM.Settings.tmCache.GetSiteRegionRecId(objSiteArea.fRegionLkRecId.ToInt32(), _MySql);
                    }

                    // The server's reply replaces siteArea, so the values written back below are
                    // the ones the server holds.
                    siteArea = _WS.InsertAmendSiteArea(ws.Sync.SessionId, siteArea);

                    // The local row takes its RecId and update time from the reply, and fUpdated
                    // is cleared in the same commit.
                    objSiteArea.fRecId.Value = siteArea.recId;
                    objSiteArea.fRTUpdated.Value = siteArea.updated;
                    objSiteArea.fUpdated.Value = false;

                    // When the commit fails, the current object is rolled back and the pass ends
                    // with false.
                    if (!objSiteArea.DbCommit())
                    {
                        _Log.LogError(errorTitle, objSiteArea.LastInfoMessage);
                        objSiteArea.DbRollback();
                        return false;
                    }

                    if (_Progress != null)
                    {
                        _Progress.CurrentMinorAction++;
                    }

                    // iSAEdiEdi feeds this pass's own log line, and _iDelSAEdi feeds the sync log
                    // totals.
                    iSAEdiEdi += 1;
                    _iDelSAEdi += 1;
                }
                catch (Exception ex)
                {
                    // A retry rolls back the object in progress and restarts UpdateClient from a
                    // new RecId query, so records already committed are sent again.
                    ws.Sync.HandleException(ex, _Silentmode, ref description, ref tryAgain);
                    if (tryAgain)
                    {
                        _WS = new TGAccess_S();
                        if (objSiteArea != null)
                        {
                            objSiteArea.DbRollback();
                        }
                        return UpdateClient(sqlTrans);
                    }

                    _Log.LogError(errorTitle, description, ex);

                    if (objSiteArea != null)
                    {
                        objSiteArea.DbRollback();
                    }
                    return false;
                }
            }

            ClientSettings.Log.LogEvent(Language.GetText(LangModule.SyncSE, "8") + iSAEdiEdi.ToString());//Site Area insert check: 0 site areas updated on the server

            if (_Progress != null)
            {
                _Progress.CurrentMinorAction++;
            }

            return true;
        }

        /// <summary>
        /// Compares local rows whose RecId is below zero with the server's key list. When the local
        /// count equals the server count, nothing more is done. Otherwise the local negative RecIds
        /// are listed, the server keys are paged through and each match is taken off the list, and
        /// every RecId still on it has its links cleared through DeleteSiteAreaLink.
        /// </summary>
        private bool UpdateServer(SqlConnection sqlTrans)
        {
            string description = null;
            bool tryAgain = false;
            string errorTitle = Language.GetText(LangModule.SyncSE, "9");//Updating site areas on the server failed
            string stepDescription = Language.GetText(LangModule.SA, "14");
            int processCount = 0, recIdCount = 0, deletedCount = 0;
            List<int> recIdList = new List<int>();
            List<int> recIdFoundList = new List<int>();

            int siteAreaRecordsCount = 0;

            try
            {
                if (_Progress != null)
                {
                    _Progress.MinorDescription = stepDescription + " - " + Language.GetText(LangModule.SyncSE, "2");
                    // Three steps: the local count, the server count, and the final step set when
                    // the method completes.
                    _Progress.TotalMinorActions = 3;
                }

                string sql = "SELECT COUNT(RecId)";
                sql += " FROM SiteArea";
                sql += " WHERE CompanyCode = " + SqlString(_CompanyCode) + " AND RecId < 0";

                // QueryInt32 reads the count of local negative RecIds. The value decides
                // whether the scan below is needed.
                siteAreaRecordsCount = sqlTrans.QueryInt32(sql);

                if (_Progress != null)
                {
                    _Progress.CurrentMinorAction++;
                }

                // Passes wsData.NullDate as the date, where the download phase passes the
                // last-sync time.
                processCount = _WS.SelectSiteAreaArrayCount(ws.Sync.SessionId, wsData.NullDate);
                if (_Progress != null)
                {
                    _Progress.CurrentMinorAction++;
                }

                // For example, 4 local negative rows and 4 server records skip the scan, while 4
                // and 5 run it.
                if (siteAreaRecordsCount != processCount)
                {
                    if (_Progress != null)
                    {
                        _Progress.MinorDescription = stepDescription + Language.GetText(LangModule.SyncSE, "14");//Getting site areas to edit or delete
                        _Progress.TotalMinorActions = siteAreaRecordsCount;
                    }

                    sql = "SELECT RecId";
                    sql += " FROM SiteArea";
                    sql += " WHERE CompanyCode = " + SqlString(_CompanyCode) + " AND RecId < 0";
                    sql += VelvoVex.Data.CommandOption.OPLOCK.OptionSqlString(sqlTrans);

                    VelvoVex.SQL.rrDbDataReader read2 = sqlTrans.Query(sql);
                    while (read2.Read())
                    {
                        recIdList.Add(read2.GetInt32(0));

                        if (_Progress != null)
                        {
                            _Progress.CurrentMinorAction++;
                        }
                    }
                    read2.Close();

                    if (_Progress != null)
                    {
                        _Progress.MinorDescription = stepDescription + Language.GetText(LangModule.SyncSE, "37");//Checking site area to see which ones no longer exist
                        _Progress.TotalMinorActions = processCount;
                    }

                    // For example, with a local list of -3 and -5 and server keys -3 and 8: -3 is
                    // removed from recIdList, 8 is added to recIdFoundList, and -5 remains for
                    // link clearing. The loop ends once recIdCount reaches processCount or a page
                    // adds nothing.
                    while (recIdCount < processCount)
                    {
                        int pageStart = recIdCount;
                        foreach (int recId in _WS.SelectSiteAreaRecIdArray(ws.Sync.SessionId, wsData.NullDate,
                                                    TM.Synchroniser.Synchroniser.DownloadKeyLimit, recIdCount))
                        {
                            recIdCount += 1;

                            if (recIdList.Contains(recId))
                            {
                                recIdList.Remove(recId);
                            }
                            else
                            {
                                recIdFoundList.Add(recId);
                            }

                            if (_Progress != null)
                            {
                                _Progress.CurrentMinorAction++;
                            }
                        }
                        if (recIdCount == pageStart) break;
                    }

                    if (_Progress != null)
                    {
                        _Progress.MinorDescription = stepDescription + Language.GetText(LangModule.SyncSE, "17");//Deleting site areas from server
                        _Progress.TotalMinorActions = recIdList.Count + 1;
                    }

                    // Only RecIds the server did not return are left in this list.
                    foreach (int recId in recIdList)
                    {
                        int lkRecId = 0;
                        // This holds the link RecId from the cache. Zero or a
                        // negative value means there is no link to clear.
                        lkRecId = TM.Settings.tmCache.GetSiteAreaLkRecId(recId, sqlTrans);
                        if (lkRecId > 0)
                        {
                            // The first failed link clean-up ends the method with false; links
                            // already cleared for earlier RecIds are not undone here.
                            if (!DeleteSiteAreaLink(sqlTrans, lkRecId))
                            {
                                read2.Close();
                                return false;
                            }
                        }

                        if (_Progress != null)
                        {
                            _Progress.CurrentMinorAction++;
                        }

                        // Counted for every leftover RecId, whether or not it had a link.
                        deletedCount++;
                        _iDelSAIns++;
                    }
                }

                ClientSettings.Log.LogEvent(Language.GetText(LangModule.SyncSE, "38") + deletedCount.ToString());//Checked and deleted 0 site areas from the server

                if (_Progress != null)
                {
                    // Shows the step as complete on both the skipped and the full path.
                    _Progress.CurrentMinorAction = _Progress.TotalMinorActions;
                }

                return true;
            }
            catch (Exception ex)
            {
                // A retry starts the reconciliation again from the two counts, with a new service
                // client.
                ws.Sync.HandleException(ex, _Silentmode, ref description, ref tryAgain);
                if (tryAgain)
                {
                    _WS = new TGAccess_S();
                    return UpdateServer(sqlTrans);
                }

                _Log.LogError(errorTitle, description, ex);

                return false;
            }
        }

        /// <summary>
        /// Removes references to one site area link. Driver rows pointing at it are deleted,
        /// MobileData rows are set to -1, and then the site area cache is cleared so later lookups
        /// read fresh data. If either statement throws, the error is logged, the cache is left as
        /// it is, and false is returned.
        /// </summary>
        private bool DeleteSiteAreaLink(SqlConnection sqlTrans, int wRecId)
        {
            try
            {
                string esql = "DELETE FROM Driver WHERE SiteAreaLkRecId=" + wRecId.ToString();
                sqlTrans.ExecuteNoReturn(esql);

                esql = "UPDATE MobileData SET SiteAreaLkRecId=-1 WHERE SiteAreaLkRecId=" + wRecId.ToString();
                sqlTrans.ExecuteNoReturn(esql);

                TM.Settings.tmCache.CleanSiteAreaCache();
                return true;
            }
            catch (Exception ex)
            {
                _Log.LogError(Language.GetText(LangModule.SA, "11"), ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// Reads LastLocalUpdate from the SyncControl row for local site 1, this company and the
        /// SiteArea part. Only the first row is read; with no row or a null value, wsData.NullDate
        /// is returned.
        /// </summary>
        private DateTime GetLastUpdate(SqlConnection SqlTrans)
        {
            DateTime lastDateTime = wsData.NullDate;

            string sql = "SELECT LastLocalUpdate";
            sql += " FROM SyncControl WHERE LocalSiteCode = 1 AND CompanyCode = " + SqlString(_CompanyCode);
            sql += " AND SyncPart = " + TM.Settings.SyncPart.SiteArea.ToString();

            VelvoVex.SQL.rrDbDataReader sqlReader = SqlTrans.Query(sql);

            if (sqlReader.Read() && !sqlReader.IsDBNull(0))
            {
                lastDateTime = sqlReader.GetDateTime(0);
            }
            sqlReader.Close();

            return lastDateTime;
        }

        /// <summary>
        /// Builds a quoted SQL literal for the queries in this class: null becomes an empty literal
        /// and each single quote is doubled, so it's becomes 'it''s'.
        /// </summary>
        private static string SqlString(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
