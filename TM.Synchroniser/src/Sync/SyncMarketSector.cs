/*
 * Synchronises market-sector records between the local SQL database and a remote web service in
 * three passes, which Synchronise runs in order. The first downloads server changes newer than the
 * client's latest RT_UPDATED. The second uploads rows flagged UPDATED. The third reconciles
 * identities, deleting client rows the server lacks and inserting server rows the client lacks.
 * Each pass returns false on its first failure, and that stops the later passes. The passes share
 * the server proxy (recreated before any retry), the optional progress window, and the cumulative
 * counters that finally blocks write to the server sync log.
 */
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using VelvoVex.SQL;

using TM.Server.WebService4;
using TM.Objects;
using TM.Synchroniser.Insert;

using VelvoVex;
using VelvoVex.Data;
using VelvoVex.Tools;

using TM.Synchroniser;
using TM.Server;
using TM.Settings;

namespace TM.Synchroniser.Sync
{
    /// <summary>
    /// Nothing resets the counters during an instance's lifetime, so running Synchronise twice on
    /// one instance logs totals that cover both runs.
    /// </summary>
    public class SyncMarketSector
    {
        #region Private Variables

        private SqlConnection   clientConnection;
        private SynchroniserLog log;
        private TGAccess_S      serverconnection;
        /// <summary>
        /// Passed to ws.Sync.HandleException with every caught exception; that call reports back
        /// through doRetryThis whether the failed step should be run again.
        /// </summary>
        private Boolean         doRetry;
        /// <summary>
        /// Running totals for UpdateServerSyncLog: insertCount counts download inserts, updateCount
        /// counts inserts made while reconciling, uploadCount counts uploaded rows and deleteCount
        /// counts reconciliation deletes.
        /// </summary>
        private int             insertCount   = 0;
        private int             updateCount   = 0;
        private int             uploadCount   = 0;
        private int             deleteCount   = 0;
        private int             downloadCount = 0;
        private string          companyCode;
        /// <summary>
        /// Null when no progress window is shown, so every progress update below is guarded by a
        /// null check.
        /// </summary>
        SynchroniserProgress syncPro = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Takes the connection and log from the Synchroniser and uses silentMode as the retry
        /// setting handed to HandleException.
        /// </summary>
        public SyncMarketSector(Synchroniser sync, SynchroniserProgress syncprogress, Boolean silentMode)
        {
            this.clientConnection = sync.SqlCon;
            this.log = sync.Log;
            this.syncPro = syncprogress;// to update the progress bar.
            this.doRetry = silentMode;
            this.serverconnection = new TM.Server.WebService4.TGAccess_S();
            this.companyCode = tmCompany.CompanyCode;
        }

        /// <summary>
        /// With this constructor doRetry keeps its default of false.
        /// </summary>
        public SyncMarketSector(SqlConnection sqlCon, SynchroniserLog synclog, string company_code, SynchroniserProgress syncprogress)
        {
            this.clientConnection = sqlCon;//Store the client sql connection.
            this.log = synclog;
            this.companyCode = company_code;//Store the company code.
            this.syncPro = syncprogress;//if the progress bar is null it will move further..we don't need to check it is null or not 
            this.serverconnection = new TM.Server.WebService4.TGAccess_S();
        }

        #endregion

        #region Main Method

        public Boolean Synchronise(SqlConnection sqlTrans)
        {
            // Captured before any work so the finally block can log it even when a pass throws.
            DateTime sTime = DateTime.Now;
            try
            {
                if (syncPro != null)
                {
                    syncPro.MajorDescription = Language.GetText(StringResources.PROC_SYNC_TYPECODE, StringResources.MSG_SYNCING_SORT_CODES);
                    syncPro.MinorDescription = Language.GetText(StringResources.PROC_SYNC_TYPE, StringResources.MSG_INIITALISING_SYNC);
                }

                // Read before DownloadInserts adds any rows, so the download asks for changes
                // newer than the client's newest RT_UPDATED as it stood before this run.
                DateTime syncTime = GetClientLastSyncDate(sqlTrans);//Get the Client Last Sync Date.

                if (!DownloadInserts(sqlTrans, syncTime))
                {
                    return false;//Return false if got error in model logic.
                }

                if (syncPro != null)//If Progress bar window initiated .!=null
                {
                    syncPro.CurrentMajorAction++;//Increment Major Action
                    syncPro.MinorDescription = Language.GetText(StringResources.PROC_SYNC_TYPECODE, StringResources.LBL_UPLOADING_TYPE_CODE);//UPDATE LABEL.
                }

                if (!UploadChanges(sqlTrans))//Call the  Method from here.
                {
                    return false;//Return false if got error in model logic.
                }

                if (syncPro != null)//If Progress bar window initiated .!=null
                {
                    syncPro.CurrentMajorAction++;//Increment Major Action
                    syncPro.MinorDescription = Language.GetText(StringResources.PROC_SYNC_TYPECODE, StringResources.MSG_DELETING_SORT_CODES);//UPDATE LABEL.
                }
                
                if (!AcknowledgeDeletes(sqlTrans))//Call the  Method from here.
                {
                    return false;//Return false if got error in model logic.
                }

                if (syncPro != null)//If Progress bar window initiated .!=null
                {
                    syncPro.CurrentMajorAction++;//Increment Major Action
                    syncPro.MinorDescription = string.Empty;//UPDATE LABEL.
                }

                return true;//Return true if no error....
            }
            catch (Exception ex)
            {
                #region Catch Exception 

                string message  = "";
                bool doRetryThis = false;
                // HandleException fills message and sets doRetryThis through its ref parameters. A
                // retry builds a new proxy and re-runs all three passes from the start, returning
                // that result.
                ws.Sync.HandleException(ex, doRetry, ref message, ref doRetryThis);//Handle the msg
                if (doRetryThis)//Retry
                {
                    serverconnection = new TM.Server.WebService4.TGAccess_S();//Re-instance
                    return Synchronise(sqlTrans);//Call the same method from here
                }
                log.LogError(StringResources.MSG_SYNC_FAILED, message, ex);//Log Error if there is any error
                return false;//so In Any case if the Exception Occur Return False
                
                #endregion
            }
            finally
            {
                // Runs on success, failure and retry alike. On a retry the nested call logs first,
                // and then this call logs again with the same cumulative counters.
                log.UpdateServerSyncLog(StringResources.PROC_SYNC_TYPECODE, insertCount, updateCount, deleteCount, uploadCount, downloadCount, sTime);//Update Log
            }
        }

        #endregion

        #region Method From Array

        /// <summary>
        /// Runs only the download pass. It reads the last sync date itself and logs the counters
        /// afterwards, as Synchronise does for the full run. There is no catch here, so an
        /// exception from GetClientLastSyncDate reaches the caller after the log is written.
        /// </summary>
        internal bool DownloadInserts(SqlConnection sqlTrans)
        {
            DateTime syncTime = DateTime.Now;
            try
            {
                DateTime lastSyncDate = GetClientLastSyncDate(sqlTrans);
                return DownloadInserts(sqlTrans, lastSyncDate);
            }
            finally
            {
                log.UpdateServerSyncLog(StringResources.PROC_SYNC_TYPECODE, insertCount, updateCount, deleteCount, uploadCount, downloadCount, syncTime);
            }
        }

        /// <summary>
        /// Pages through the server changes since lastSyncDate and inserts each record through
        /// InsertMarketSector within the client transaction. It returns false on the first failed
        /// insert, and rows inserted before that failure remain.
        /// </summary>
        private bool DownloadInserts(SqlConnection sqlTrans, DateTime lastSyncDate)
        {
            string message = "";
            bool doRetryThis = false;

            int icount = 0;
            int recCount = 0;
            int recCounter = 0;

            // One inserter serves every record of every page.
            InsertMarketSector ins = new InsertMarketSector();

            try
            {
                //Get the Market Sec array count
                recCount = serverconnection.SelectMarketSectorArrayCount(ws.Sync.SessionId, lastSyncDate);
                if (syncPro != null)
                {
                    // Allows one minor action per record plus one for the closing increment after
                    // the loop. For example, 250 records give a total of 251.
                    this.syncPro.TotalMinorActions = recCount + 1;//Get the total number of minor Actions
                }

                // Pages through the server's changes since lastSyncDate, at most DownloadLimit per
                // call, using recCounter as the offset. The loop ends once as many records have
                // arrived as the count said, or when a page comes back empty because the server
                // returns fewer records than its count.
                while (recCount > recCounter)
                {
                    // With 250 records and a DownloadLimit of 100, the offsets are 0, 100 and 200,
                    // and the pages hold 100, 100 and 50 records.
                    TGMarketSector[] mtypes = serverconnection.SelectMarketSectorArray(ws.Sync.SessionId, lastSyncDate, Synchroniser.DownloadLimit, recCounter);//Call the web service..
                    if (mtypes.Length == 0)
                    {
                        break;
                    }
                    recCounter += mtypes.Length;//Increment the loop count

                    foreach (TGMarketSector mtype in mtypes)
                    {
                        SyncError syncError;
                        if (ins.Insert(clientConnection, sqlTrans, mtype, out syncError))//is Inserted
                        {

                            #region log it 

                                icount++;
                                // icount numbers only the inserts made by this call, while
                                // insertCount keeps the total across calls and retries.
                                ClientSettings.Log.LogEvent(StringResources.MSG_INSERTED + icount.ToString() + StringResources.LBL_INSERTING + mtype.recId.ToString() + tmDataLayout.FieldDelimiter + mtype.name);

                                if (this.syncPro != null)
                                {
                                    this.syncPro.CurrentMinorAction++;//Increment minor action.
                                }
                                insertCount++;//Increment insert Count here .....

                            #endregion
                            
                        }
                        else//Error....
                        {
                            log.LogError(syncError);//log the Error come from the web service..
                            return false;//return false here...
                        }
                    }
                }

                // Logged only once every page has been inserted; an early false return skips this
                // line and the last progress step.
                ClientSettings.Log.LogEvent(StringResources.MSG_ADDED + icount.ToString() + StringResources.LBL_LOCALLY);
                if (this.syncPro != null)
                {
                    syncPro.CurrentMinorAction++;
                }
                return true;//no error ..
            }
            catch (Exception ex)
            {
                // A retry starts again from offset 0 with the same lastSyncDate. icount restarts,
                // but insertCount keeps what the failed attempt had counted.
                ws.Sync.HandleException(ex, doRetry, ref message, ref doRetryThis);
                if (doRetryThis)//Retry....
                {
                    serverconnection = new TM.Server.WebService4.TGAccess_S();//Re-instanse the client..
                    return DownloadInserts(sqlTrans, lastSyncDate);
                }
                log.LogError(StringResources.MSG_DOWNLOAD_FAILED, message, ex);
                return false;
            }
        }

        /// <summary>
        /// Uploads the market sectors that are flagged as updated on the client.
        /// </summary>
        private bool UploadChanges(SqlConnection sqlTrans)
        {
            string message = "";
            bool doRetryThis = false;
            int cuploadcount = 0;
            // Declared outside the loop so the catch can roll back the record being handled; it
            // stays null if the exception comes before the first record is loaded.
            rrDataObjectMarketSector rawMeteType = null;
            // A single transfer object serves every record, and each server call replaces it with
            // the server's reply.
            TGMarketSector marketSector = new TGMarketSector();

            string logSource = StringResources.MSG_UPLOADING_CHANGES;
            string upds = "SELECT REC_ID FROM " + tmDataLayout.MarketSector;
            upds = upds + " WHERE CO_CODE = '" + EscapeSql(tmCompany.CompanyCode) + "'";
            upds += " AND UPDATED = 1";

            List<int> records = new List<int>();
            // All flagged ids are read and the reader is closed before any record is loaded, so no
            // reader is open while rows are locked and committed.
            rrDbDataReader reader = sqlTrans.Query(upds);
            while (reader.Read())
            {
                records.Add(reader.GetInt32(0));
            }
            reader.Close();
            
            if (syncPro != null)
            {
                // One step per flagged id plus one for the increment after the loop; with no
                // flagged ids the total is 1.
                syncPro.TotalMinorActions = records.Count + 1;//get the total number of minor actions.
            }
            
            foreach (int marketSecID in records)
            {
                try
                {
                    rrDbFilterCollection rawFilterCollection = new rrDbFilterCollection(this.clientConnection);
                    rawFilterCollection.Add(tmDataLayout.MarketSectorRecID, marketSecID, StringResources.PROC_SYNC_TYPECODE);//Add the sql condition here....
                    rawMeteType = new rrDataObjectMarketSector(this.clientConnection, sqlTrans, rawFilterCollection, false);
                    // GotLock is checked straight after construction. If the lock is missing, the
                    // pass logs the id with the lock message and stops.
                    rawMeteType.CheckUpdated = false;

                    if (!rawMeteType.GotLock)
                    {
                        log.LogError(logSource, Language.GetText(StringResources.PROC_SYNC_TYPECODE, StringResources.MSG_SYNC_UPDATE_PROCESS, marketSecID.ToString(), rawMeteType.LockMessage));
                        return false;
                    }

                    marketSector.recId = wsData.GetInt32(rawMeteType.fRecId);
                    marketSector.compCode = rawMeteType.fCompanyCode.ToString();
                    marketSector.name = rawMeteType.fName.ToString();
                    marketSector.created = rawMeteType.fRTCreated.ToDateTime();
                    marketSector.updated = wsData.GetDateTime(rawMeteType.fRTUpdated);

                    // The reply carries the server's recId and updated time. These are written
                    // back so the client row matches the server, and the updated flag is set false
                    // in the same commit.
                    marketSector = serverconnection.InsertAmendMarketSector(ws.Sync.SessionId, marketSector);//Call the server for sync..

                    rawMeteType.fRecId.Value = marketSector.recId;
                    rawMeteType.fRTUpdated.Value = marketSector.updated;
                    rawMeteType.fUpdated.Value = false;

                    // If the commit fails, the record is rolled back and the pass stops. Records
                    // committed on earlier iterations keep their changes.
                    if (!rawMeteType.DbCommit())//If there is anything error on db commit
                    {
                        log.LogError(logSource, rawMeteType.LastInfoMessage);//get the error
                        rawMeteType.DbRollback();//and rollback the transaction....
                        return false;
                    }

                    if (syncPro != null)
                    {
                        syncPro.CurrentMinorAction++;
                    }

                    cuploadcount++;
                    uploadCount++;
                }
                catch (Exception ex)
                {
                    ws.Sync.HandleException(ex, doRetry, ref message, ref doRetryThis);

                    if (doRetryThis)
                    {
                        serverconnection = new TM.Server.WebService4.TGAccess_S();//ReInstanse
                        // A retry re-runs the whole upload, including the query for flagged ids.
                        return UploadChanges(sqlTrans);
                    }
                    log.LogError(logSource, message, ex);//log the exception

                    if (rawMeteType != null)
                    {
                        rawMeteType.DbRollback();
                    }
                    return false;
                }
            }

            VelvoVex.ClientSettings.Log.LogEvent(StringResources.MSG_UPLOADED + cuploadcount.ToString());
            if (syncPro != null)
            {
                syncPro.CurrentMinorAction++;
            }

            return true;//if not error...
        }

        /// <summary>
        /// Reconciles identities by comparing the client's non-zero REC_IDs with the full server id
        /// list. Records only on the client are deleted and records only on the server are
        /// inserted. The work runs only when the two counts differ.
        /// </summary>
        private bool AcknowledgeDeletes(SqlConnection sqlTrans)
        {
            #region Step : 1   To Declare the variable .

            string message = "";
            bool doRetryThis = false;

            int  storedClientCount = 0;
            int  storedServerCount = 0;
            int  recCounter        = 0;
            int  deletedCount      = 0;
            int  lkRecId;

            List<int> clientRecords    = new List<int>();
            List<int> insertRecordArray= new List<int>();

            string errorSource = StringResources.MSG_ACKNOWLEDGE_DELETES;
            string logSource = Language.GetText(StringResources.PROC_SYNC_TYPECODE, StringResources.MSG_DELETING_SORT_CODES);

            #endregion

            try
            {
                #region Step : 2  Get the client record count

                if (syncPro != null)
                {
                    syncPro.MinorDescription = logSource + tmDataLayout.FieldDelimiter + Language.GetText(StringResources.LBL_USING_CLIENT, StringResources.LBL_COUNT);
                    // This phase has three minor actions: the client count, the server count and
                    // the final jump to the total.
                    syncPro.TotalMinorActions = 3;
                }

                string recSelect = "SELECT COUNT(REC_ID) FROM " + tmDataLayout.MarketSector;
                recSelect = recSelect + " WHERE CO_CODE = '" + EscapeSql(tmCompany.CompanyCode) + "'";
                // Rows with REC_ID 0 are left out of both the count and the id list, so they are
                // never compared or deleted.
                recSelect += " AND REC_ID <> 0";
                storedClientCount = sqlTrans.QueryInt32(recSelect);
                if (syncPro != null)
                {
                    syncPro.CurrentMinorAction++;
                }

                #endregion

                #region Step : 3 Get The server record count

                // Uses NullDate as the since-date, the same value the download pass sends when the
                // client holds no rows.
                storedServerCount = serverconnection.SelectMarketSectorArrayCount(ws.Sync.SessionId, wsData.NullDate);
                if (syncPro != null)
                {
                    syncPro.CurrentMinorAction++;
                }

                #endregion

                #region Step : 4 If the counts differ

                // Only a count mismatch leads to the id comparison. When the counts are equal, the
                // method logs zero deletions and finishes.
                if (storedClientCount != storedServerCount)
                {
                    if (syncPro != null)
                    {
                        syncPro.MinorDescription = logSource + Language.GetText(StringResources.LBL_USING_RECORD, StringResources.LBL_IDENTIFIERS);
                        syncPro.TotalMinorActions = storedClientCount;//NOTE:Client count
                    }

                    #region Step : 5 Get all the client identifiers into clientRecords and update progressbar

                    string recSelectFrom = "SELECT REC_ID FROM " + tmDataLayout.MarketSector;
                    recSelectFrom = recSelectFrom + " WHERE CO_CODE = '" + EscapeSql(tmCompany.CompanyCode) + "'";
                    recSelectFrom += " AND REC_ID <> 0";

                    rrDbDataReader reader = sqlTrans.Query(recSelectFrom);
                    while (reader.Read())
                    {
                        clientRecords.Add(reader.GetInt32(0));
                        if (syncPro != null)
                        {
                            syncPro.CurrentMinorAction++;//Increment the progress bar.
                        }
                    }
                    reader.Close();

                    #endregion

                    #region Step : 6 if the progress bar availability

                    if (syncPro != null)
                    {
                        syncPro.MinorDescription = logSource + Language.GetText(StringResources.LBL_SELECTED, StringResources.LBL_RECORDS);
                        syncPro.TotalMinorActions = storedServerCount;//Server count updated to the progress bar.
                    }

                    #endregion

                    #region Step : 7 Compare the server identifiers with the client ones

                    // The outer check skips paging when the server reports no records at all.
                    if (storedServerCount > recCounter)
                    {
                        int pageStart;
                        do
                        {
                            // pageStart holds the offset before each page. The loop ends once the
                            // server count is reached or a page adds nothing. For example, with a
                            // server count of 7 and a DownloadKeyLimit of 5, the offsets are 0 and
                            // 5 and the pages hold 5 and 2 ids.
                            pageStart = recCounter;
                            foreach (int ni in serverconnection.SelectMarketSectorRecIdArray(ws.Sync.SessionId, wsData.NullDate, Synchroniser.DownloadKeyLimit, recCounter))
                            {
                                recCounter++;
                                // For example, client ids {1,2,3,4,5} against server ids {2,3,6}
                                // leave {1,4,5} in clientRecords to delete and {6} in
                                // insertRecordArray to insert. Contains and Remove scan the list,
                                // so the cost grows with the client count times the server count.
                                if (clientRecords.Contains(ni))
                                {
                                    clientRecords.Remove(ni);
                                }
                                else
                                {
                                    insertRecordArray.Add(ni);
                                }
                                if (syncPro != null)
                                {
                                    syncPro.CurrentMinorAction++;
                                }
                            }
                        }
                        while (storedServerCount > recCounter && recCounter > pageStart);
                    }
                    if (syncPro != null)
                    {
                        syncPro.MinorDescription = logSource + Language.GetText(StringResources.LBL_MARKED, StringResources.LBL_DELETIONS);
                        // One step per client-only id plus one spare step, which the final
                        // assignment to the total absorbs.
                        syncPro.TotalMinorActions = clientRecords.Count + 1;
                    }

                    #endregion

                    #region Step : 8 Delete the client records the server no longer holds

                    foreach (int id in clientRecords)
                    {
                        lkRecId = 0;
                        // The looked-up value, not the REC_ID, is what DeleteFromStatementsKey
                        // receives. Ids whose lookup gives 0 or less are skipped, yet they are
                        // still counted as deleted.
                        lkRecId = tmCache.GetMarketSectorLkRecId(id, sqlTrans);
                        if (lkRecId > 0 && !DeleteFromStatementsKey(sqlTrans, lkRecId))
                        {
                            reader.Close();
                            return false;
                        }
                        if (syncPro != null)
                        {
                            syncPro.CurrentMinorAction++;
                        }
                        deletedCount++;
                        deleteCount++;
                    }

                    #endregion

                    #region Step : 9 Insert the server records missing on the client

                    InsertMarketSector ins = new InsertMarketSector();

                    foreach (int ni2 in insertRecordArray)
                    {
                        // Each missing record is fetched from the server by its id and the company
                        // code, then inserted. The first failed insert stops the pass.
                        TGMarketSector insMarketsector = serverconnection.SelectMarketSector(ws.Sync.SessionId, tmCompany.CompanyCode, ni2);
                        SyncError     syncError;

                        if (ins.Insert(clientConnection, sqlTrans, insMarketsector, out syncError))
                        {
                            #region log it

                            VelvoVex.ClientSettings.Log.LogEvent(StringResources.MSG_INSERTED + insMarketsector.recId.ToString() + StringResources.LBL_INSERTING + insMarketsector.name);
                            if (syncPro != null)
                            {
                                syncPro.CurrentMinorAction++;
                            }

                            #endregion

                        }
                        else
                        {
                            log.LogError(syncError);//log the mesg from server..
                            return false;
                        }
                        // Counted in updateCount, so the sync log reports reconciliation inserts
                        // apart from download inserts.
                        updateCount++;
                    }

                    #endregion

                }
                VelvoVex.ClientSettings.Log.LogEvent(StringResources.MSG_FINISHED_DELETE_MESSAGE + deletedCount.ToString());
                if (syncPro != null)
                {
                    // Forces the progress bar to full, whichever total was set last.
                    syncPro.CurrentMinorAction = syncPro.TotalMinorActions;
                }

                return true;//success
                #endregion

            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, doRetry, ref message, ref doRetryThis);

                #region Catch Exception

                // A retry re-runs every step, including both counts, with a new proxy.
                if (doRetryThis)
                {
                    serverconnection = new TGAccess_S();
                    return AcknowledgeDeletes(sqlTrans);
                }

                log.LogError(errorSource, message, ex);//Log the Error mesages.
                return false;
                #endregion

            }
        }

        #endregion

        #region local Methods

        /// <summary>
        /// First deletes the statement rows that carry tmConstants.KeyTable and this recId, then
        /// the MarketSector row with this REC_ID. The cache is cleared only after both deletes
        /// succeed. Any exception is logged and returns false, which also ends AcknowledgeDeletes.
        /// </summary>
        private bool DeleteFromStatementsKey(SqlConnection sqlCon, int recId)
        {
            try
            {
                string deleteString = "DELETE FROM " + tmDataLayout.Statement + " WHERE KEY_TABLE = " + tmConstants.KeyTable + " AND KEY_RECORD = " + recId.ToString() + StringResources.SQL_STATEMENT_END;
                sqlCon.ExecuteNoReturn(deleteString);
                deleteString = "DELETE FROM " + tmDataLayout.MarketSector + " WHERE REC_ID = " + recId.ToString() + StringResources.SQL_STATEMENT_END;
                sqlCon.ExecuteNoReturn(deleteString);
                
                tmCache.CleanMarketSectorCache();
                
                return true;//no error..
            }
            catch (Exception ex)
            {
                log.LogError(StringResources.MSG_ERROR, ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example, a'b
        /// becomes a''b. Null returns null, and string concatenation turns that into an empty
        /// literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region /// Get Client Last Sync Date ///

        /// <summary>
        /// Returns the newest RT_UPDATED among this company's non-zero rows, or wsData.NullDate
        /// when none exists. MAX over no rows still yields one row holding NULL, and the IsDBNull
        /// check catches it.
        /// </summary>
        private DateTime GetClientLastSyncDate(SqlConnection sqlCon)
        {

            DateTime lastSyncDate = wsData.NullDate;
            string selectString = "SELECT MAX(RT_UPDATED) AS LAST_SYNC";
            // The table name is written out here, while the other queries use
            // tmDataLayout.MarketSector.
            selectString += " FROM [MarketSector]";
            selectString = selectString + " WHERE CO_CODE = '" + EscapeSql(tmCompany.CompanyCode) + "'";
            selectString += " AND REC_ID <> 0";

            var tmSql = sqlCon.Query(selectString);

            if (tmSql.Read() && !tmSql.IsDBNull(0))
            {
                lastSyncDate = tmSql.GetDateTime(0);
                
            }
            tmSql.Close();
            return lastSyncDate;
        }

        #endregion        
    
    }

}
