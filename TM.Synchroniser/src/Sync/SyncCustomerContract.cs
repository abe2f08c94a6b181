/*
 * Synchronises customer contracts between the local database and the server web service in three
 * stages that Synchronise runs in order: download records changed since the company's last sync
 * date, upload local rows flagged Updated, then reconcile client-deleted rows. Each stage works
 * through the SqlConnection passed in, with m_SqlCon also given to inserts and data objects, and
 * reports through the optional SynchroniserProgress. Exceptions go to Sync.HandleException, which
 * decides whether the stage reruns on a new TGAccess_S; otherwise the error is logged and false is
 * returned. Field counters accumulate across stages and are written to the sync log in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using VelvoVex.SQL;
using VelvoVex.Data;
using TM.Objects;
using TM.Settings;
using TM.Server.WebService4;
using TM.Server;
using TM.Synchroniser.Insert;

namespace TM.Synchroniser.Sync
{
    /// <summary>
    /// Handles all Customer Contract synchronisation logic. All Server calls use the 
    /// WebService4 interface.
    /// </summary>
    public class SyncCustomerContract
    {
        #region Privates

        /// <summary>
        /// Shared connection handed as the first argument to InsertCustomerContract.Insert and to
        /// the data objects, next to the per-call connection parameter.
        /// </summary>
        private SqlConnection m_SqlCon;
        private SynchroniserLog m_Log;
        private TGAccess_S m_TGServer;
        private bool m_SilentMode;
        /// <summary>
        /// Per-instance tallies passed to UpdateServerSyncLog; nothing resets them, so repeated
        /// calls or retries on the same instance report running totals.
        /// </summary>
        private int m_Noentries_Downloaded;
        private int m_Noentries_Uploaded;
        private int m_Noentries_LocalDeleted;
        private int m_Noentries_ServerDeleted;
        private int m_Noentries_Error;
        private string m_CompanyCode;
        /// <summary>
        /// May be null; every progress update in this class is guarded by a null check, so the sync
        /// also runs without a progress display.
        /// </summary>
        private SynchroniserProgress m_SyncProgress;

        #endregion

        #region Constructors

        /// <summary>
        /// Takes the connection and log from the running Synchroniser and captures the company code
        /// from tmCompany at construction time.
        /// </summary>
        public SyncCustomerContract(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            m_SqlCon = sync.SqlCon;
            m_Log = sync.Log;
            m_SyncProgress = syncprogress;
            m_SilentMode = silentMode;
            m_TGServer = new TGAccess_S();
            m_CompanyCode = tmCompany.CompanyCode;
        }

        /// <summary>
        /// This overload leaves m_SilentMode at its default false, so HandleException is always
        /// called with silent mode off for instances built this way.
        /// </summary>
        public SyncCustomerContract(SqlConnection sqlCon, SynchroniserLog synclog, string company_code, SynchroniserProgress syncprogress)
        {
            m_SqlCon = sqlCon;
            m_Log = synclog;
            m_CompanyCode = company_code;
            m_SyncProgress = syncprogress;
            m_TGServer = new TGAccess_S();
        }

        #endregion

        #region Public Methods

        #region Synchronise()
        /// <summary>
        /// Does the entire Synchronisation in full (for when there is no limit 
        /// to the amount of activities that can be performed).
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            string desc = "";
            bool retry = false;
            // Taken before any work so the sync log entry written in finally records when this run
            // began, even if it fails.
            DateTime sync_started = DateTime.Now;

            try
            {
                if (m_SyncProgress != null)
                {
                    // Setup status bar text
                    m_SyncProgress.MajorDescription = VelvoVex.Language.GetText("Sync_Major_Desc_Customer_Contract_Activities_Name", "Activities");
                    m_SyncProgress.MinorDescription = VelvoVex.Language.GetText("Sync_Loading_Last_Sync_Minor_Desc_Name", "Loading last sync date...");
                }

                // Fetch last sync date for company type
                DateTime lastSyncDate = GetLastSyncDateForCompany(sqlTrans);

                #region Download from Server
                // Stages run strictly in order and the first one that returns false ends the run
                // with false; the finally block still writes the log entry.
                if (!DownloadAllFromServer(sqlTrans, lastSyncDate)) return false;
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.CurrentMajorAction++;
                    m_SyncProgress.MinorDescription = VelvoVex.Language.GetText("Sync_CustomerContract_Uploading_New_Minor_Desc_Name", "Uploading new customer contracts...");
                }
                #endregion

                #region Upload to the Server
                // Upload runs after the download, so server records changed since the last sync
                // are already stored locally before local changes are sent.
                if (!UploadCustomerContract(sqlTrans)) return false;
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.CurrentMajorAction++;
                    m_SyncProgress.MinorDescription = VelvoVex.Language.GetText("Sync_CustomerContract_Uploading_Updated_Minor_Desc_Name", "Uploading updated customer contracts...");
                }
                #endregion

                #region Upload, Delete, Download before synchronisation finishes
                // Deletion reconciliation runs last, after both new and updated records have been
                // exchanged.
                if (!SyncDeletedCustomerContract(sqlTrans)) return false;
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.CurrentMajorAction++;
                    m_SyncProgress.MinorDescription = string.Empty;
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                // HandleException fills desc with the error text and sets retry when the failure
                // can be retried.
                TM.Server.ws.Sync.HandleException(ex, m_SilentMode, ref desc, ref retry);
                if (retry)
                {
                    // This error was a communication error between the server and the client -
                    // force a new web-service to be created and restart the sync process. We want
                    // nothing to be commited to the local user database.
                    m_TGServer = new TGAccess_S();
                    // The whole run restarts from the beginning, re-reading the last sync date and
                    // repeating all three stages; each nested call writes its own log entry in its
                    // own finally, and this outer finally then writes another.
                    return Synchronise(sqlTrans);
                }
                else
                {
                    m_Log.LogError("Err_Synchroniser_Sync_Name", desc, ex);
                    return false;
                }
            }
            finally
            {
                // Runs on every exit path, including the early false returns, the retry path and
                // an exception rethrown from the log call in the catch.
                m_Log.UpdateServerSyncLog("CustomerContract",
                    m_Noentries_Downloaded,
                    m_Noentries_Uploaded,
                    m_Noentries_LocalDeleted,
                    m_Noentries_ServerDeleted,
                    m_Noentries_Error,
                    sync_started);
            }
        }
        #endregion

        #region DownloadAllFromServer()
        /// <summary>
        /// Synchronises all the Customer Contracts retrieved from the Server depending on last sync date.
        /// </summary>
        internal bool DownloadAllFromServer(SqlConnection sqlTrans)
        {
            // Entry point for a download-only run; it records its own start time and writes its
            // own sync log entry instead of relying on Synchronise.
            System.DateTime sync_started = System.DateTime.Now;

            try
            {
                DateTime lastSyncDate = GetLastSyncDateForCompany(sqlTrans);
                // The last sync date is read on the same connection the download writes through.
                return DownloadAllFromServer(sqlTrans, lastSyncDate);
            }
            finally
            {
                m_Log.UpdateServerSyncLog("CustomerContract", m_Noentries_Downloaded, m_Noentries_Uploaded,
                                                                        m_Noentries_LocalDeleted, m_Noentries_ServerDeleted,
                                                                        m_Noentries_Error, sync_started);
            }
        }

        /// <summary>
        /// Synchronises all the Customer Contracts retrieved from the Server depending on last sync date.
        /// </summary>
        private bool DownloadAllFromServer(SqlConnection sqlTrans, DateTime lastSyncDate)
        {
            string desc = "";
            bool retry = false;
            // Server-side total of contracts changed since lastSyncDate; it drives both the paging
            // loop and the progress total.
            int num_contracts_to_download = 0;
            // Offset of the next page asked from the server; it moves forward by the number of
            // records actually returned, not by DownloadLimit.
            int start_position = 0;
            int num_contracts_downloaded = 0;
            InsertCustomerContract insert = new InsertCustomerContract();

            try
            {
                num_contracts_to_download = m_TGServer.SelectCustomerContractArrayCount(TM.Server.ws.Sync.SessionId,
                    lastSyncDate);
                // One extra minor action is reserved for the final increment after the loop; for
                // 40 contracts the total is 41 and the bar reaches 41 only when the download
                // finishes cleanly.
                if (m_SyncProgress != null) m_SyncProgress.TotalMinorActions = num_contracts_to_download + 1;

                // Pages until the offset reaches the reported count; with 250 to download and
                // pages of 100 the offset runs 100, 200, 250 and the loop ends after three calls.
                while (num_contracts_to_download > start_position)
                {
                    TM.Server.WebService4.TGCustomerContract[] server_contracts = 
                        m_TGServer.SelectCustomerContractArray(TM.Server.ws.Sync.SessionId, lastSyncDate,
                        Synchroniser.DownloadLimit, start_position);
                    // The offset advances before the empty check, and an empty page stops the loop
                    // even if fewer records than counted have arrived, so the loop cannot spin on
                    // a server that returns nothing more.
                    start_position += server_contracts.Length;
                    if (server_contracts.Length == 0) break;

                    foreach (TGCustomerContract server_contract in server_contracts)
                    {
                        SyncError insert_error;

                        // Any single failed insert aborts the whole download with false after
                        // logging the SyncError; contracts inserted earlier in this call are not
                        // undone here.
                        if (insert.Insert(m_SqlCon, sqlTrans, server_contract, out insert_error))
                        {

                            num_contracts_downloaded++;
                            VelvoVex.ClientSettings.Log.LogEvent("Downloaded new customer contract item " + num_contracts_downloaded.ToString()
                                + " with server ID " + server_contract.recId.ToString() + " and name '" + server_contract.name);
                            if (m_SyncProgress != null) m_SyncProgress.CurrentMinorAction++;
                            m_Noentries_Downloaded++;
                        }
                        else
                        {
                            m_Log.LogError(insert_error);
                            return false;
                        }
                    }
                }

                VelvoVex.ClientSettings.Log.LogEvent("Downloaded a total of " + num_contracts_downloaded.ToString() + " new customer contracts");
                if (m_SyncProgress != null) m_SyncProgress.CurrentMinorAction++;
                return true;
            }
            catch (Exception ex)
            {
                TM.Server.ws.Sync.HandleException(ex, m_SilentMode, ref desc, ref retry);

                if (retry)
                {
                    // This error was a communication error between the server and the client -
                    // force a new web-service to be created and restart the sync process. We want
                    // nothing to be commited to the local user database.
                    m_TGServer = new TGAccess_S();
                    // The retry starts again at offset zero with a new server client, so contracts
                    // already passed to Insert before the failure are offered to it again.
                    return DownloadAllFromServer(sqlTrans, lastSyncDate);
                }
                else
                {
                    // Fatal error
                    m_Log.LogError("Err_Sync_Cust_Contr_Down_Name", desc, ex);
                    return false;
                }
            }
        }
        #endregion

        #endregion

        #region Private/Protected

        /// <summary>
        /// Uploads all modified customer contracts to the Server.
        /// </summary>
        private bool UploadCustomerContract(SqlConnection sqlcon)
        {
            string desc = "";
            bool retry = false;
            // Language key used as the title of every error logged by this upload.
            string error_title = "Err_Sync_Cust_Contr_Up_Name";
            string sql = "";
            int noentries_uploaded = 0;
            rrDataObjectCustomerContract master = null;
            // Created once and then replaced by each server reply, so every field the loop sets is
            // overwritten per record, while fields it does not set keep the previous reply's
            // values.
            TGCustomerContract server_contract = new TGCustomerContract();

            sql = "";
            sql = "SELECT LK_RecordID";
            sql += " FROM CustomerContract";
            sql += " WHERE Updated = 1";
            sql += " AND CompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "'";
            // The record ids are read into a list and the reader closed before any record is
            // loaded, so no reader stays open on this connection while data objects use it.
            VelvoVex.SQL.rrDbDataReader dr = sqlcon.Query(sql);
            List<int> recids = new List<int>();
            while (dr.Read())
            {
                recids.Add(dr.GetInt32(0));
            }
            dr.Close();
            // Plus one for the final increment after the loop, the same scheme as in the download.
            if (m_SyncProgress != null) m_SyncProgress.TotalMinorActions = recids.Count + 1;

            foreach (int company_recid in recids)
            {
                try
                {
                    // Load the customer contract into a data object so that the update can take place
                    rrDbFilterCollection filters = new rrDbFilterCollection(m_SqlCon);
                    filters.Add("RecId", company_recid, "CustomerContract");

                    // Loads the single CustomerContract row matching the id, with CheckUpdated
                    // turned off before the lock is tested.
                    master = new rrDataObjectCustomerContract(m_SqlCon, sqlcon, filters, false);
                    master.CheckUpdated = false;
                    // Without the lock the upload stops at this record and returns false; records
                    // earlier in the list stay uploaded and committed.
                    if (!master.GotLock)
                    {
                        m_Log.LogError(error_title, VelvoVex.Language.GetText("Sync_CustomerContract_Upload_Lock_Error_Desc_Name", "Could not get a lock on RecID: {0}" +
                            Environment.NewLine + "Reason: {1}", company_recid.ToString(), master.LockMessage));
                        return false;
                    }

                    // Get fields from local system and write to server

                    // internal fields
                    server_contract.recId = wsData.GetInt32(master.fRecId);
                    // Local fields are copied one to one, while RecId and RTUpdated pass through
                    // wsData helpers.
                    server_contract.compCode = master.fCompanyCode.ToString();
                    server_contract.name = master.fName.ToString();
                    server_contract.created = master.fRTCreated.ToDateTime();
                    server_contract.updated = wsData.GetDateTime(master.fRTUpdated);

                    // lookups
                    if (!master.fSectorLkRecId.ValueIsEmpty)
                    {
                        // The local sector lookup id is translated through tmCache into the
                        // server's market sector id before sending.
                        server_contract.sectorRecId = 
                            tmCache.GetMarketSectorRecId(master.fSectorLkRecId.ToInt32(), m_SqlCon);
                    }
                    else
                    {
                        // With no local sector, a fresh TGCustomerContract supplies the default,
                        // so a sector from the previous record's reply is not carried over.
                        server_contract.sectorRecId = new TGCustomerContract().sectorRecId;
                    }

                    // write record to the server
                    server_contract = m_TGServer.InsertAmendCustomerContract(TM.Server.ws.Sync.SessionId, server_contract);

                    // update local record with data written back from the server
                    master.fRecId.Value = server_contract.recId;
                    // The server's reply is written back so the local row takes the
                    // server-assigned id and update time, and Updated is cleared so the row is not
                    // selected again.
                    master.fRTUpdated.Value = server_contract.updated;
                    master.fUpdated.Value = false;

                    // If the local commit fails the change is rolled back and the upload stops,
                    // although the server has already accepted this record.
                    if (!master.DbCommit())
                    {
                        // The commit was unsuccessful on the local system - log message
                        m_Log.LogError(error_title, master.LastInfoMessage);

                        // Undo any changes to the record if we fail to commit
                        master.DbRollback();

                        return false;
                    }

                    if (m_SyncProgress != null) m_SyncProgress.CurrentMinorAction++;
                    noentries_uploaded++;
                    // Uploads are tallied in m_Noentries_ServerDeleted, so they are reported in
                    // that column of the sync log.
                    m_Noentries_ServerDeleted++;
                }
                catch (Exception ex)
                {
                    TM.Server.ws.Sync.HandleException(ex, m_SilentMode, ref desc, ref retry);
                    if (retry)
                    {
                        m_TGServer = new TGAccess_S();
                        // On retry the Updated = 1 query runs again, so records already committed
                        // in this pass (Updated now false) are not sent twice.
                        return UploadCustomerContract(sqlcon);
                    }
                    else
                    {
                        m_Log.LogError(error_title, desc, ex);
                        // master may still refer to an earlier record if loading this one threw,
                        // and it is rolled back all the same.
                        if (master != null) master.DbRollback();
                        return false;
                    }
                }
            }

            // Record for debugging
            VelvoVex.ClientSettings.Log.LogEvent("Uploaded a total of " + noentries_uploaded.ToString());
            if (m_SyncProgress != null) m_SyncProgress.CurrentMinorAction++;
            return true;
        }

        /// <summary>
        /// Synchronises all the Customer Contracts marked as deleted on the client with the Server.
        /// </summary>
        private bool SyncDeletedCustomerContract(SqlConnection sqlcon)
        {
            string err = "";
            string desc = "";
            bool retry = false;
            bool retval = false;
            int local_deleted_contracts = 0;
            int server_index = 0;
            List<Int32> client_contracts = new List<int>();
            List<Int32> server_contracts = new List<int>();
            int no_del_cli_cont = 0;
            int no_del_srv_cont = 0;
            // Text used as the error title when this reconciliation fails.
            string synchronise_error = "Synchronisation Error (LocalUpdate) ";
            string del_descr = VelvoVex.Language.GetText("Sync_Delete_Stage_Desc_Name", "Deleting");

            try
            {
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.MinorDescription = del_descr + " - " + VelvoVex.Language.GetText("Sync_Calculate_Count_Minor_Desc_Name", "Calculating table counts...");
                    // Three counting steps: client count, server count and the final jump to the
                    // total at the end.
                    m_SyncProgress.TotalMinorActions = 3;
                }

                // client deleted contracts
                desc = "";
                desc += "SELECT COUNT(*) AS num_rec";
                desc += " FROM CustomerContract";
                desc += " WHERE Updated = 1";
                desc += " AND Del_client = 1";
                desc += " AND CompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "'";
                // Counts local rows both flagged Updated and marked deleted on the client for this
                // company.
                no_del_cli_cont = sqlcon.QueryInt32(desc);
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.CurrentMinorAction++;
                }


                // server deleted contract records
                no_del_srv_cont = m_TGServer.SelectCustomerContractArrayCount(TM.Server.ws.Sync.SessionId,
                    TM.Server.wsData.NullDate);
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.CurrentMinorAction++;
                }

                // The server count is taken with NullDate and compared only against the
                // client-deleted count; when the two numbers match, the whole reconciliation below
                // is skipped, so for example 2 and 2 skips it.
                if (no_del_cli_cont != no_del_srv_cont)
                {
                    #region Deleted contracts on the client
                    // select them into an array
                    if (m_SyncProgress != null)
                    {
                        m_SyncProgress.MinorDescription =
                            del_descr + VelvoVex.Language.GetText("_Client_Upload_Server_Delete_Minor_Desc_Name", " - Client: Upload to Server/Delete");
                        m_SyncProgress.TotalMinorActions = no_del_cli_cont;
                    }

                    desc = "";
                    desc += "SELECT LK_RecordID";
                    desc += " FROM CustomerContract";
                    desc += " WHERE Updated = 1";
                    desc += " AND Del_client = 1";
                    desc += " AND CompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "'";
                    desc += " ORDER BY ID";
                    // Local LK_RecordID values, ordered by ID, become the candidate list of
                    // client-deleted contracts.
                    VelvoVex.SQL.rrDbDataReader deleted_contracts = sqlcon.Query(desc);
                    while (deleted_contracts.Read())
                    {
                        client_contracts.Add(deleted_contracts.GetInt32(0));
                        if (m_SyncProgress != null)
                        {
                            m_SyncProgress.CurrentMinorAction++; // fetch the server id of the record
                        }
                    }
                    deleted_contracts.Close();
                    #endregion // client deletes

                    #region Deleted contracts on the server
                    if (m_SyncProgress != null)
                    {
                        m_SyncProgress.MinorDescription =
                            del_descr + VelvoVex.Language.GetText("_Server_Download_Fetch_Minor_Desc_Name", " - Server: Download Fetch Contract RecIDs");
                        m_SyncProgress.TotalMinorActions = no_del_srv_cont;
                    }

                    // Server record ids are paged by DownloadKeyLimit with the same
                    // advance-then-check-empty rule as the download loop.
                    while (no_del_srv_cont > server_index)
                    {
                        int[] server_recids = m_TGServer.SelectCustomerContractRecIDArray(TM.Server.ws.Sync.SessionId,
                            TM.Server.wsData.NullDate, Synchroniser.DownloadKeyLimit, server_index);
                        server_index += server_recids.Length;
                        if (server_recids.Length == 0) break;

                        foreach (int server_recid in server_recids)
                        {
                            // A server id that is also client-deleted is taken off the client
                            // list; any other server id is queued for download, so after the loop
                            // client_contracts holds only ids the server did not return.
                            if (client_contracts.Contains(server_recid))
                            {
                                client_contracts.Remove(server_recid);
                            }
                            else
                            {
                                server_contracts.Add(server_recid);
                            }
                            if (m_SyncProgress != null)
                            {
                                m_SyncProgress.CurrentMinorAction++;
                            }
                        }
                    }
                    #endregion // server deletes

                    #region Delete contracts on the client
                    if (m_SyncProgress != null)
                    {
                        m_SyncProgress.MinorDescription = del_descr + VelvoVex.Language.GetText("_Server_Upload_Delete_Minor_Desc_Name", " - Server: Upload and Delete");
                        // Plus one for the final jump to the total after the reconciliation.
                        m_SyncProgress.TotalMinorActions = client_contracts.Count + 1;
                    }

                    foreach (int client_contract in client_contracts)
                    {
                        int lk_recid = 0;
                        // The server id is mapped to a local LK record id through tmCache.
                        lk_recid = tmCache.GetCustomerContractLkRecId(client_contract, sqlcon);
                        // A lookup result of zero or less skips the delete, but the contract is
                        // still counted as locally deleted below.
                        if (lk_recid > 0 && !DeleteCustomerContract(sqlcon, lk_recid))
                        {
                            deleted_contracts.Close();
                            return false;
                        }
                        if (m_SyncProgress != null)
                        {
                            m_SyncProgress.CurrentMinorAction++;
                        }
                        local_deleted_contracts++;
                        m_Noentries_LocalDeleted++;
                    }
                    #endregion

                    #region Download and create the remaining contracts
                    InsertCustomerContract insert_helper = new InsertCustomerContract();
                    int server_imported_contracts = 0;

                    // Each queued server id is fetched one at a time with the current company code
                    // and inserted; the first insert failure ends the reconciliation with false.
                    foreach (int record_id in server_contracts)
                    {
                        TGCustomerContract server_contract = 
                            m_TGServer.SelectCustomerContract(TM.Server.ws.Sync.SessionId,
                            tmCompany.CompanyCode, record_id);

                        SyncError insert_error;
                        if (insert_helper.Insert(m_SqlCon, sqlcon, server_contract, out insert_error))
                        {
                            server_imported_contracts++;
                            VelvoVex.ClientSettings.Log.LogEvent("Downloaded customer contract item with server ID "
                                + server_contract.recId.ToString() + " and name '" + server_contract.name);

                            if (m_SyncProgress != null) 
                                m_SyncProgress.CurrentMinorAction++;
                        }
                        else
                        {
                            m_Log.LogError(insert_error);
                            return false;
                        }
                        // These downloads are tallied in m_Noentries_Uploaded, so they appear in
                        // that column of the sync log.
                        m_Noentries_Uploaded++;
                    }
                    #endregion
                }


                VelvoVex.ClientSettings.Log.LogEvent("Syncronised a total of " + local_deleted_contracts.ToString());
                if (m_SyncProgress != null)
                {
                    // Forces the bar to full, since the per-step counts above need not add up to
                    // the last total set.
                    m_SyncProgress.CurrentMinorAction = m_SyncProgress.TotalMinorActions;
                }
                retval = true;
            }
            catch (Exception e)
            {
                TM.Server.ws.Sync.HandleException(e, m_SilentMode, ref err, ref retry);
                if (retry)
                {
                    // This error was a communication error between the server and the client -
                    // force a new web-service to be created and restart the sync process. We want
                    // nothing to be commited to the local user database.
                    m_TGServer = new TGAccess_S();
                    // The retry starts the reconciliation over, recounting and refetching
                    // everything with a new server client.
                    retval = SyncDeletedCustomerContract(sqlcon);
                }
                else
                {
                    // Fatal error
                    m_Log.LogError(synchronise_error, err, e);
                    retval = false;
                }
            }
            return retval;
        }

        /// <summary>
        /// Clears the Del_Client flag on the row, runs the FixCustomerContractData stored procedure
        /// for the same id and empties the customer contract cache; any exception is logged and
        /// turned into false.
        /// </summary>
        private bool DeleteCustomerContract(SqlConnection sql, int server_recID)
        {
            try
            {
                string del_sql = "UPDATE CustomerContract SET Del_Client = 0 WHERE LK_RecordID = " +
                    server_recID.ToString();
                sql.ExecuteNoReturn(del_sql);

                del_sql = "EXEC FixCustomerContractData " + server_recID.ToString();
                sql.ExecuteNoReturn(del_sql);

                tmCache.CleanCustomerContractCache();

                return true;
            }
            catch (Exception ex)
            {
                m_Log.LogError("Err_Sync_Cust_Contr_Del_Name", ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// Gets the user's last sync date. This is the last time the user ran the Sync method and all went successfully.
        /// </summary>
        private DateTime GetLastSyncDateForCompany(SqlConnection sqlcon)
        {
            // NullDate is returned when the company has no CompanyCodeSync row or its
            // LastSync_Updated is NULL; with several rows only the first one read is used.
            DateTime lastSync = TM.Server.wsData.NullDate;
            string desc = "";
            desc = "SELECT LastSync_Updated";
            desc += " FROM CompanyCodeSync";
            desc += " WHERE CompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "'";
            VelvoVex.SQL.rrDbDataReader dr = sqlcon.Query(desc);
            if (dr.Read())
            {
                if (!dr.IsDBNull(0))
                {
                    lastSync = dr.GetDateTime(0);
                }
            }
            dr.Close();
            return lastSync;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null stays null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
