/*
 * Keeps one company's local SiteRegion table in step with the web service, in three phases that
 * Synchronise runs in order. Server changes since the last sync time are downloaded and stored,
 * and then every local region is locked, sent to the server and written back with the server's
 * RecId and update time. Finally, local and server key lists are compared: unmatched local regions
 * have their links cleared, and server regions missing locally are fetched and inserted. A phase
 * stops the run by returning false, and a tryAgain result after an exception rebuilds the
 * TGAccess_S client and reruns that phase.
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
    /// An instance works for the single company code set at construction, and its counters build up
    /// over every phase it runs.
    /// </summary>
    public class SyncSiteRegion
    {
        /// <summary>
        /// _MySql goes to the insert helper, the data objects, the filters and the cache lookups.
        /// Queries and updates use the sqlTrans argument passed to each method.
        /// </summary>
        private SqlConnection _MySql;
        private SynchroniserLog _Log;
        /// <summary>
        /// Recreated before every retry so the repeated calls use a new client.
        /// </summary>
        private TGAccess_S _WS;
        /// <summary>
        /// Handed to HandleException. Only the first constructor assigns it, so it stays false when
        /// the second one is used.
        /// </summary>
        private bool _Silentmode;
        /// <summary>
        /// Totals for UpdateServerSyncLog. _iUpdSRIns counts downloaded records stored, _iDelSREdi
        /// counts regions pushed by UpdateClient, _iDelSRIns counts leftover RecIds handled, and
        /// _iUpdSREdi counts server regions inserted locally.
        /// </summary>
        private int _iUpdSRIns;
        private int _iUpdSREdi;
        private int _iDelSRIns;
        private int _iDelSREdi;
        private int _iAbort;
        private string _CompanyCode;
        /// <summary>
        /// May be null; each use checks it first, so the sync can run with no progress display.
        /// </summary>
        private SynchroniserProgress _Progress = null;

        /// <summary>
        /// Takes the connection and log from the running Synchroniser and the company code from
        /// TMSet.tmCompany.
        /// </summary>
        public SyncSiteRegion(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            _MySql = sync.SqlCon;
            _Log = sync.Log;
            _Progress = syncprogress;
            this._Silentmode = silentMode;
            _WS = new TGAccess_S();
            _CompanyCode = TMSet.tmCompany.CompanyCode;
        }

        /// <summary>
        /// For callers that pass the connection, log and company code themselves.
        /// </summary>
        public SyncSiteRegion(SqlConnection sqlCon, SynchroniserLog synclog, string company_code, SynchroniserProgress syncprogress)
        {
            _MySql = sqlCon;
            _Log = synclog;
            _CompanyCode = company_code;
            _Progress = syncprogress;
            _WS = new TGAccess_S();
        }

        /// <summary>
        /// Returns true only if all three phases succeed, and logs to the server sync log in
        /// finally on every exit. A retry calls Synchronise again, so each attempt writes its own
        /// log entry.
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
                    _Progress.MajorDescription = Language.GetText(LangModule.Sync, "15");//SiteRegion
                    _Progress.MinorDescription = Language.GetText(LangModule.SyncSE, "2");//Calculating
                }

                // Regions changed after this time are downloaded; with no stored time,
                // wsData.NullDate is used.
                DateTime lastSync = GetLastUpdate(sqlTrans);

                // If the download fails, nothing local is pushed to the server.
                if (!CheckDeletesSA(sqlTrans, lastSync))
                {
                    return false;
                }

                if (_Progress != null)
                {
                    // One major step is counted after each phase, three in all.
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
                // tryAgain restarts the whole sync with a fresh service client; otherwise
                // syncDesc, as set by the handler, is logged with the exception.
                ws.Sync.HandleException(ex, _Silentmode, ref syncDesc, ref tryAgain);
                if (tryAgain)
                {
                    _WS = new TGAccess_S();
                    return Synchronise(sqlTrans);
                }

                _Log.LogError(Language.GetText(LangModule.SyncSE, "10"), syncDesc, ex);//Site Region client to server sync failed
                return false;
            }
            finally
            {
                _Log.UpdateServerSyncLog("SiteRegion", _iUpdSRIns, _iUpdSREdi,
                    _iDelSRIns, _iDelSREdi, _iAbort, startTime);
            }
        }

        /// <summary>
        /// Runs only the download phase, with its own last-sync lookup and log entry. An exception
        /// from GetLastUpdate propagates after finally has logged.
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
                _Log.UpdateServerSyncLog("SiteRegion", _iUpdSRIns, _iUpdSREdi,
                    _iDelSRIns, _iDelSREdi, _iAbort, startTime);
            }
        }

        /// <summary>
        /// Downloads the server regions changed after lastSync and stores each one through
        /// InsertSiteRegion. A failed insert logs its SyncError and returns false, and earlier
        /// inserts remain. The progress total is processCount + 1: for example, 5 records give 6
        /// steps, the last taken after the loop.
        /// </summary>
        private bool CheckDeletesSA(SqlConnection sqlTrans, DateTime lastSync)
        {
            string description = null;
            bool tryAgain = false;

            int processCount = 0, downloadCounter = 0;
            int SRDelIns = 0;

            InsertSiteRegion insert = new InsertSiteRegion();

            try
            {
                // Sets how many records the loop expects; pages are requested with DownloadLimit
                // at the current offset.
                processCount = _WS.SelectSiteRegionArrayCount(ws.Sync.SessionId, lastSync);
                if (_Progress != null)
                {
                    _Progress.TotalMinorActions = processCount + 1;
                }

                // The offset is the number of records received so far. The loop also stops when a
                // page comes back empty.
                while (downloadCounter < processCount)
                {
                    int pageStart = downloadCounter;
                    foreach (WMSiteRegion sr in _WS.SelectSiteRegionArray(ws.Sync.SessionId, lastSync, TM.Synchroniser.Synchroniser.DownloadLimit, downloadCounter))
                    {
                        downloadCounter += 1;

                        SyncError syncErr;

                        // Insert reports failure by returning false with syncErr set.
                        if (insert.Insert(_MySql, sqlTrans, sr, out syncErr))
                        {
                            SRDelIns += 1;

                            ClientSettings.Log.LogEvent("Delete Insert: " + SRDelIns.ToString() + " - RecId: " + sr.recId.ToString() + " - " + sr.name);

                            if (_Progress != null)
                            {
                                _Progress.CurrentMinorAction++;
                            }

                            // Kept in a field so the caller's finally block can report it.
                            _iUpdSRIns += 1;
                        }
                        else
                        {
                            _Log.LogError(syncErr);
                            return false;
                        }
                    }
                    if (downloadCounter == pageStart) break;
                }

                ClientSettings.Log.LogEvent(Language.GetText(LangModule.SyncSE, "5") + SRDelIns.ToString() + Language.GetText(LangModule.SyncSE, "11"));//Site Region deletes check: 0 site region added (or updated) on the server

                if (_Progress != null)
                {
                    _Progress.CurrentMinorAction++;
                }

                return true;
            }
            catch (Exception ex)
            {
                // A retry restarts from offset 0 with the same lastSync, so regions stored before
                // the exception are fetched and inserted again.
                ws.Sync.HandleException(ex, _Silentmode, ref description, ref tryAgain);
                if (tryAgain)
                {
                    _WS = new TGAccess_S();
                    return CheckDeletesSA(sqlTrans, lastSync);
                }
                _Log.LogError(Language.GetText(LangModule.SyncSE, "12"), description, ex);//Updating site region from server failed

                return false;
            }
        }

        /// <summary>
        /// Sends every local region of the company to the server one by one. All RecIds are read
        /// and the reader is closed before the per-record work, so the set is fixed. Each region is
        /// locked, copied into siteRegion, sent with InsertAmendSiteRegion and committed with the
        /// reply's values. Commits from earlier iterations are kept if a later record fails.
        /// </summary>
        private bool UpdateClient(SqlConnection sqlTrans)
        {
            string description = null;
            bool tryAgain = false;
            string errorTitle = Language.GetText(LangModule.Sync, "9");
            int iSREdiEdi = 0;
            List<int> recIdList = new List<int>();
            WMSiteRegion siteRegion = new WMSiteRegion();

            string sql = "SELECT RecId";
            sql += " FROM SiteRegion";
            // The OPLOCK option text for this connection is appended after the company filter.
            sql += " WHERE CompanyCode = " + SqlString(_CompanyCode) + VelvoVex.Data.CommandOption.OPLOCK.OptionSqlString(sqlTrans);

            VelvoVex.SQL.rrDbDataReader read = sqlTrans.Query(sql);
            while (read.Read())
            {
                recIdList.Add(read.GetInt32(0));
            }
            read.Close();

            if (_Progress != null)
            {
                _Progress.TotalMinorActions = recIdList.Count + 1;
            }

            rrDataObjectSiteRegion objSR = null;
            foreach (int wrecId in recIdList)
            {
                try
                {
                    rrDbFilterCollection filters = new rrDbFilterCollection(_MySql);
                    filters.Add("RecId", wrecId, "SiteRegion");

                    objSR = new rrDataObjectSiteRegion(_MySql, sqlTrans, filters, false);
                    objSR.CheckUpdated = false;//Need this as DbCommit is from audit trans and will check against the audit trans start time

                    // A region that cannot be locked ends the pass; the RecId and lock message are
                    // logged.
                    if (!objSR.GotLock)
                    {
                        _Log.LogError(errorTitle, Language.GetText(LangModule.Sync, "48", wrecId.ToString(), objSR.LockMessage));//Locking violation
                        return false;
                    }

                    // Every field sent is assigned here for each record, so nothing carries over
                    // from the previous record's reply.
                    siteRegion.recId = wsData.GetInt32(objSR.fRecId);
                    siteRegion.compCode = objSR.fCompanyCode.ToString();
                    siteRegion.name = objSR.fName.ToString();
                    siteRegion.supervisorMemCode = wsData.GetInt32(objSR.fSupervisorMemCode);
                    siteRegion.created = objSR.fRTCreated.ToDateTime();
                    siteRegion.updated = wsData.GetDateTime(objSR.fRTUpdated);

                    // The reply replaces siteRegion, and its RecId and update time are written to
                    // the local row.
                    siteRegion = _WS.InsertAmendSiteRegion(ws.Sync.SessionId, siteRegion);

                    // The server's RecId and update time are stored locally, and fUpdated is
                    // cleared in the same commit.
                    objSR.fRecId.Value = siteRegion.recId;
                    objSR.fRTUpdated.Value = siteRegion.updated;
                    objSR.fUpdated.Value = false;

                    // A failed commit rolls back the current object and returns false.
                    if (!objSR.DbCommit())
                    {
                        _Log.LogError(errorTitle, objSR.LastInfoMessage);
                        objSR.DbRollback();
                        return false;
                    }

                    if (_Progress != null)
                    {
                        _Progress.CurrentMinorAction++;
                    }

                    // iSREdiEdi is used for this pass's log line, and _iDelSREdi for the sync log
                    // totals.
                    iSREdiEdi += 1;
                    _iDelSREdi += 1;
                }
                catch (Exception ex)
                {
                    // A retry restarts UpdateClient from a new RecId query, so regions already
                    // committed are sent again.
                    ws.Sync.HandleException(ex, _Silentmode, ref description, ref tryAgain);
                    if (tryAgain)
                    {
                        _WS = new TGAccess_S();
                        return UpdateClient(sqlTrans);
                    }

                    _Log.LogError(errorTitle, description, ex);

                    if (objSR != null)
                    {
                        objSR.DbRollback();
                    }
                    return false;
                }
            }

            ClientSettings.Log.LogEvent(Language.GetText(LangModule.SyncSE, "8") + iSREdiEdi.ToString());//Site Region insert check: 0 site region updated on the server

            if (_Progress != null)
            {
                _Progress.CurrentMinorAction++;
            }

            return true;
        }

        /// <summary>
        /// Compares local regions with the full server key list. When the local count of negative
        /// RecIds equals the server count, nothing else runs. Otherwise all local RecIds of the
        /// company are listed and the server keys are paged through. Local RecIds the server does
        /// not list have their links cleared, and server RecIds not found locally are fetched and
        /// inserted.
        /// </summary>
        private bool UpdateServer(SqlConnection sqlTrans)
        {
            string description = null;
            bool tryAgain = false;
            string errorTitle = Language.GetText(LangModule.SyncSE, "13");
            string stepDescription = Language.GetText(LangModule.SR, "14");

            int iSREdiIns = 0;
            int deletedCount = 0;

            int processCount = 0, recIdCount = 0;
            List<int> recIdList = new List<int>();
            List<int> recIdFoundList = new List<int>();

            WMSiteRegion siteRegion = null;

            int siteRegionRecordsCount = 0;

            try
            {
                if (_Progress != null)
                {
                    _Progress.MinorDescription = stepDescription + " - " + Language.GetText(LangModule.SyncSE, "2");
                    // Three steps: the local count, the server count, and the final step set on
                    // completion.
                    _Progress.TotalMinorActions = 3;
                }

                string sql = "SELECT COUNT(*)";
                sql += " FROM SiteRegion";
                sql += " WHERE CompanyCode = " + SqlString(_CompanyCode) + " AND RecId < 0";

                siteRegionRecordsCount = sqlTrans.QueryInt32(sql);

                if (_Progress != null)
                {
                    _Progress.CurrentMinorAction++;
                }

                // wsData.NullDate is passed as the date, where the download phase passes the
                // last-sync time.
                processCount = _WS.SelectSiteRegionArrayCount(ws.Sync.SessionId, wsData.NullDate);
                if (_Progress != null)
                {
                    _Progress.CurrentMinorAction++;
                }

                // For example, 2 local negative rows and 2 server records skip everything below; 2
                // and 3 run it.
                if (siteRegionRecordsCount != processCount)
                {
                    if (_Progress != null)
                    {
                        _Progress.MinorDescription = stepDescription + Language.GetText(LangModule.SyncSE, "16");//Getting site regions to edit or delete
                        _Progress.TotalMinorActions = siteRegionRecordsCount;
                    }

                    sql = "SELECT RecId";
                    sql += " FROM SiteRegion";
                    // Unlike the count above, this list is not limited to negative RecIds.
                    sql += " WHERE CompanyCode = " + SqlString(_CompanyCode) + VelvoVex.Data.CommandOption.OPLOCK.OptionSqlString(sqlTrans);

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
                        _Progress.MinorDescription = stepDescription + Language.GetText(LangModule.SyncSE, "18");//Checking site region to see which ones no longer exist
                        _Progress.TotalMinorActions = processCount;
                    }

                    // For example, with a local list of 4 and 7 and server keys 4 and 9: 4 is
                    // removed, 9 goes to recIdFoundList to be fetched, and 7 is left for link
                    // clearing. The loop stops when recIdCount reaches processCount or a page adds
                    // nothing.
                    while (recIdCount < processCount)
                    {
                        int pageStart = recIdCount;
                        foreach (int recId in _WS.SelectSiteRegionRecIDArray(ws.Sync.SessionId, wsData.NullDate,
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
                        _Progress.MinorDescription = stepDescription + Language.GetText(LangModule.SyncSE, "17");//Deleting site regions from server
                        _Progress.TotalMinorActions = recIdList.Count + 1;
                    }

                    // Holds only the local RecIds that the server did not return.
                    foreach (int recId in recIdList)
                    {
                        int lkRecId = 0;
                        // This is the cached link RecId. Only a positive value
                        // causes links to be cleared.
                        lkRecId = TM.Settings.tmCache.GetSiteRegionLkRecId(recId, sqlTrans);
                        if (lkRecId > 0)
                        {
                            // The first failed clean-up returns false; links already cleared for
                            // earlier RecIds stay cleared.
                            if (!DeleteSiteRegionLink(sqlTrans, lkRecId))
                            {
                                read2.Close();
                                return false;
                            }
                        }

                        if (_Progress != null)
                        {
                            _Progress.CurrentMinorAction++;
                        }

                        // Counted for every leftover RecId, whether or not a link was found.
                        deletedCount += 1;
                        _iDelSRIns += 1;
                    }

                    InsertSiteRegion insert = new InsertSiteRegion();

                    // Each server region missing locally is fetched by company code and RecId,
                    // then inserted; the first failed insert logs its error and returns false.
                    foreach (int recId in recIdFoundList)
                    {
                        siteRegion = _WS.SelectSiteRegion(ws.Sync.SessionId, _CompanyCode, recId);

                        SyncError syncErr;

                        if (insert.Insert(_MySql, sqlTrans, siteRegion, out syncErr))
                        {
                            iSREdiIns += 1;

                            ClientSettings.Log.LogEvent(Language.GetText(LangModule.SyncSE, "21") + siteRegion.recId.ToString() + " - RecId: " + siteRegion.name);//Site region added: 

                            if (_Progress != null)
                            {
                                _Progress.CurrentMinorAction++;
                            }
                        }
                        else
                        {
                            _Log.LogError(syncErr);
                            return false;
                        }

                        // Reached only after a successful insert, since a failure returns above.
                        _iUpdSREdi += 1;
                    }
                }

                ClientSettings.Log.LogEvent(Language.GetText(LangModule.SyncSE, "38") + deletedCount.ToString());//Checked and deleted 0 site regions from the server

                if (_Progress != null)
                {
                    // Marks the step as complete on both the skipped and the full path.
                    _Progress.CurrentMinorAction = _Progress.TotalMinorActions;
                }

                return true;
            }
            catch (Exception ex)
            {
                // A retry restarts the whole comparison from the two counts with a new service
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
        /// Detaches one region link: SiteArea and Yard rows pointing at it are set to -1, and then
        /// the site region cache is cleared so later lookups read fresh data. If either statement
        /// throws, the error is logged, the cache is left as it is, and false is returned.
        /// </summary>
        private bool DeleteSiteRegionLink(SqlConnection sqlTrans, int wRecId)
        {
            try
            {
                string esql = "UPDATE SiteArea SET SiteRegionLkRecId=-1 WHERE SiteRegionLkRecId=" + wRecId.ToString();
                sqlTrans.ExecuteNoReturn(esql);

                esql = "UPDATE Yard SET SiteRegionLkRecId=-1 WHERE SiteRegionLkRecId=" + wRecId.ToString();
                sqlTrans.ExecuteNoReturn(esql);

                TM.Settings.tmCache.CleanSiteRegionCache();
                return true;
            }
            catch (Exception ex)
            {
                _Log.LogError(Language.GetText(LangModule.SA, "12"), ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// Reads LastLocalUpdate from the SyncControl row for local site 1, this company and the
        /// SiteRegion part. Only the first row is read; with no row or a null value,
        /// wsData.NullDate is returned.
        /// </summary>
        private DateTime GetLastUpdate(SqlConnection SqlTrans)
        {
            DateTime lastDateTime = wsData.NullDate;

            string sql = "SELECT LastLocalUpdate";
            sql += " FROM SyncControl WHERE LocalSiteCode = 1 AND CompanyCode = " + SqlString(_CompanyCode);
            sql += " AND SyncPart = " + TM.Settings.SyncPart.SiteRegion.ToString();

            VelvoVex.SQL.rrDbDataReader sqlReader = SqlTrans.Query(sql);

            if (sqlReader.Read() && !sqlReader.IsDBNull(0))
            {
                lastDateTime = sqlReader.GetDateTime(0);
            }
            sqlReader.Close();

            return lastDateTime;
        }

        /// <summary>
        /// Builds a quoted SQL literal: null becomes an empty literal and single quotes are
        /// doubled, so it's becomes 'it''s'.
        /// </summary>
        private static string SqlString(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
