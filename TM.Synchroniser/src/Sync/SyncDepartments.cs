/*
 * Synchronises departments between the local database and the server web service in three stages
 * that Synchronise runs in order: download departments changed since the company's last sync date,
 * upload local rows flagged Updated, then delete locally the client-deleted departments the server
 * no longer lists. Each stage stops the run with false on its first failure, and exceptions go to
 * Sync.HandleException, which decides whether the stage reruns with the same TGAccess_S instance.
 * Counters held in fields accumulate across stages and are written to the sync log under
 * SyncProcesses.Departments in finally blocks. Local deletion recurses through child departments
 * and detaches people, vehicles and user links first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VelvoVex.SQL;
using VelvoVex.Data;
using TM.Objects;
using TM.Objects.Department;
using TM.Server.WebService4;
using TM.Settings;
using TM.Server;
using TM.Synchroniser.Insert;

namespace TM.Synchroniser.Sync
{
    /// <summary>
    /// Handles Department Synchronisation 
    /// </summary>
    public class SyncDepartments
    {
        #region Privates

        /// <summary>
        /// Shared connection used for the upload's id query, the client-deleted count and as the
        /// first argument to inserts and data objects.
        /// </summary>
        private SqlConnection m_SqlCon;
        private SynchroniserLog m_Log;
        private TGAccess_S m_TGServer;
        private bool m_SilentMode;
        /// <summary>
        /// Counters passed to UpdateServerSyncLog and never reset, so repeated calls or retries on
        /// the same instance report running totals.
        /// </summary>
        private int m_Noentries_Downloaded;
        private int m_Noentries_Uploaded;
        private int m_Noentries_LocalDeleted;
        private int m_Noentries_ServerDeleted;
        private int m_Noentries_Error;
        /// <summary>
        /// May be null; every progress update is guarded by a null check.
        /// </summary>
        private SynchroniserProgress m_SyncProgress;

        #endregion

        #region Constructors

        /// <summary>
        /// Takes the connection and log from the running Synchroniser and creates its own server
        /// client.
        /// </summary>
        public SyncDepartments(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            m_SqlCon = sync.SqlCon;
            m_Log = sync.Log;
            m_SyncProgress = syncprogress;
            m_SilentMode = silentMode;
            m_TGServer = new TGAccess_S();
        }

        /// <summary>
        /// This overload leaves m_SilentMode at its default false.
        /// </summary>
        public SyncDepartments(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
        {
            m_SqlCon = sqlCon;
            m_Log = synclog;
            m_SyncProgress = syncprogress;
            m_TGServer = new TGAccess_S();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Does the entire Synchronisation in full (for when there is no limit 
        /// to the amount of activities that can be performed).
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            string desc = "";
            bool retry = false;
            // Start time for the log entry written in finally, taken before any work so failed
            // runs are logged with it too.
            DateTime sync_started = DateTime.Now;

            try
            {
                if (m_SyncProgress != null)
                {
                    // Setup status bar text
                    m_SyncProgress.MajorDescription = VelvoVex.Language.GetText("Sync_Major_Desc_Department_Activities_Name", "Activities");
                    m_SyncProgress.MinorDescription = VelvoVex.Language.GetText("Sync_Loading_Last_Sync_Minor_Desc_Name", "Loading last sync date...");
                }

                // Fetch last sync date for company type
                DateTime lastSyncDate = GetLastSyncDateForCompany(sqlTrans);

                #region Download from Server
                // Stages run in fixed order and the first false ends the run; the finally block
                // still writes the log entry.
                if (!DownloadAllFromServer(sqlTrans, lastSyncDate)) return false;
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.CurrentMajorAction++;
                    m_SyncProgress.MinorDescription = VelvoVex.Language.GetText("Sync_Department_Uploading_New_Minor_Desc_Name", "Uploading new departments...");
                }
                #endregion

                #region Upload to the Server
                // Upload follows the download, so departments changed on the server since the last
                // sync are stored locally first.
                if (!UploadNewDepartments(sqlTrans)) return false;
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.CurrentMajorAction++;
                    m_SyncProgress.MinorDescription = VelvoVex.Language.GetText("Sync_Department_Uploading_Updated_Minor_Desc_Name", "Uploading updated departments...");
                }
                #endregion

                #region Upload, Delete, Download before synchronisation finishes
                // Deletion reconciliation runs last, after both downloads and uploads.
                if (!SyncDeletedDepartments(sqlTrans)) return false;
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
                    // The retry reruns every stage with the same m_TGServer instance; each nested
                    // call writes its own log entry and this outer finally writes another.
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
                // Runs on every exit path, including the early false returns and the retry path.
                m_Log.UpdateServerSyncLog(SyncProcesses.Departments,
                    m_Noentries_Downloaded,
                    m_Noentries_Uploaded,
                    m_Noentries_LocalDeleted,
                    m_Noentries_ServerDeleted,
                    m_Noentries_Error,
                    sync_started);
            }
        }

        /// <summary>
        /// Synchronises all the Departments retrieved from the Server depending on last sync date.
        /// </summary>
        private bool DownloadAllFromServer(SqlConnection sqlTrans, DateTime lastSyncDate)
        {
            string desc = "";
            bool retry = false;
            // Server-side total of departments changed since lastSyncDate; it drives paging and
            // the progress total.
            int number_of_departments_to_download = 0;
            int server_position = 0;
            int number_of_departments_downloaded = 0;
            InsertDepartment insert = new InsertDepartment();

            try
            {
                number_of_departments_to_download = m_TGServer.SelectDepartmentArrayCount(TM.Server.ws.Sync.SessionId, lastSyncDate);
                // One extra minor action is reserved for the final increment after the loop; 12
                // departments give a total of 13.
                if (m_SyncProgress != null) m_SyncProgress.TotalMinorActions = number_of_departments_to_download + 1;

                // Pages until the offset reaches the reported count; with 250 departments and
                // pages of 100 the offset runs 100, 200, 250.
                while (number_of_departments_to_download > server_position)
                {
                    WMDepartment[] trailers = 
                        m_TGServer.SelectDepartmentArray(TM.Server.ws.Sync.SessionId, lastSyncDate, Synchroniser.DownloadLimit, server_position);
                    // The offset advances by the records actually returned, and an empty page
                    // stops the loop even if fewer arrived than counted.
                    server_position += trailers.Length;
                    if (trailers.Length == 0) break;
                    foreach (WMDepartment trailer in trailers)
                    {
                        SyncError insert_error;
                        // The first failed insert is logged and ends the download with false;
                        // earlier inserts in this call are not undone here.
                        if (insert.Insert(m_SqlCon, sqlTrans, trailer, out insert_error))
                        {
                            number_of_departments_downloaded++;
                            VelvoVex.ClientSettings.Log.LogEvent("Downloaded new department item " + number_of_departments_downloaded.ToString()
                                + " and name '" + trailer.dept);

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

                VelvoVex.ClientSettings.Log.LogEvent("Downloaded a total of " + number_of_departments_downloaded.ToString() + " new departments");
                // Besides the event line, the downloaded total is recorded in the sync log's
                // new-department figure.
                m_Log.LogDownloaded_NewDepartments(number_of_departments_downloaded);
                if (m_SyncProgress != null) m_SyncProgress.CurrentMinorAction++;
                return true;
            }
            catch (Exception ex)
            {
                TM.Server.ws.Sync.HandleException(ex, m_SilentMode, ref desc, ref retry);

                if (retry)
                {
                    // The retry starts again at offset zero with the same server client, so
                    // departments already passed to Insert are offered to it again.
                    return DownloadAllFromServer(sqlTrans, lastSyncDate);
                }
                else
                {
                    // Fatal error
                    m_Log.LogError("Err_Sync_Dept_Down_Name", desc, ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Synchronises all the Departments retrieved from the Server depending on last sync date.
        /// </summary>
        internal bool DownloadAllFromServer(SqlConnection sqlTrans)
        {
            // Entry point for a download-only run with its own start time and its own sync log
            // entry.
            System.DateTime sync_started = System.DateTime.Now;

            try
            {
                // The last sync date is read on the same connection the download writes through.
                DateTime lastSyncDate = GetLastSyncDateForCompany(sqlTrans);
                return DownloadAllFromServer(sqlTrans, lastSyncDate);
            }
            finally
            {
                m_Log.UpdateServerSyncLog(SyncProcesses.Departments, m_Noentries_Downloaded, m_Noentries_Uploaded,
                                                                        m_Noentries_LocalDeleted, m_Noentries_ServerDeleted,
                                                                        m_Noentries_Error, sync_started);
            }
        }

        /// <summary>
        /// Uploads all modified departments to the Server.
        /// </summary>
        private bool UploadNewDepartments(SqlConnection sqlTrans)
        {
            string desc = "";
            bool retry = false;
            string error_title = "Err_Sync_Dept_Up_Name";
            string sql = "";
            int noentries_uploaded = 0;
            rrDataObjectDepartment master = null;
            WMDepartment server_department;
            // Holds the ids boxed as long values, because they are read with GetInt64 and unboxed
            // by the long foreach below; boxing any other numeric type would make that unboxing
            // throw InvalidCastException.
            ArrayList recids = new ArrayList();

            sql = "SELECT LK_RecordID FROM Department";
            sql = sql + " WHERE CompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "'";
            sql += " AND Updated = 1";
            // The id list is read on m_SqlCon, not on the connection parameter, and the reader is
            // closed before any department is loaded.
            VelvoVex.SQL.rrDbDataReader dr = m_SqlCon.Query(sql);
            while (dr.Read())
            {
                recids.Add(dr.GetInt64(0));
            }
            dr.Close();
            // Plus one for the final increment after the loop.
            if (m_SyncProgress != null) m_SyncProgress.TotalMinorActions = recids.Count + 1;

            foreach (long recid in recids)
            {
                // A fresh WMDepartment per record means a parent set for one department is not
                // carried into the next one.
                server_department = new WMDepartment();
                try
                {
                    // Load the department into a data object so that the update can take place
                    rrDbFilterCollection filters = new rrDbFilterCollection(m_SqlCon);
                    filters.Add("RecId", recid, "Department");
                    // Loads the single Department row for this id, with CheckUpdated turned off
                    // before the lock is tested.
                    master = new rrDataObjectDepartment(m_SqlCon, sqlTrans, filters, false);
                    master.CheckUpdated = false;
                    // Without the lock the upload stops here with false; departments committed
                    // earlier in the list stay uploaded.
                    if (!master.GotLock)
                    {
                        m_Log.LogError(error_title, VelvoVex.Language.GetText("Args_Sync_Dept_Up_Desc_Name", "Could not get a lock on RecID: {0}", recid.ToString()));
                        return false;
                    }

                    // Get fields from local system and write to server
                    server_department.online_code = master.f_OnlineCode.ToString();
                    server_department.comp_letter = master.f_CompanyLetter.ToString();
                    // The local ID is passed through wsData.GetInt64 before sending.
                    server_department.id = wsData.GetInt64(master.f_ID);
                    server_department.dept = master.f_Department.ToString();
                    if (!master.f_LK_Parent.ValueIsEmpty)
                    {
                        // The local parent reference is translated through tmCache into the
                        // parent's department id; with no parent the field keeps the value a new
                        // WMDepartment gives it.
                        server_department.parent = tmCache.GetDepartmentId(master.f_LK_Parent.ToInt64(), sqlTrans);
                    }

                    server_department = m_TGServer.InsertAmendDepartment(TM.Server.ws.Sync.SessionId, server_department);

                    // update local record with data written back from the server
                    master.f_ID.Value = server_department.id;
                    // The server's id and last update time are written back and Updated is
                    // cleared, so the row is not selected again.
                    master.f_LastUpdate.Value = server_department.last_update;
                    master.f_Updated.Value = false;

                    // If the local commit fails the change is rolled back and the upload stops,
                    // although the server already holds the department.
                    if (!master.DbCommit())
                    {
                        m_Log.LogError(error_title, master.LastInfoMessage);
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
                        // On retry the Updated = 1 query runs again, so departments already
                        // committed in this pass are skipped.
                        return UploadNewDepartments(sqlTrans);
                    }
                    else
                    {
                        m_Log.LogError(error_title, desc, ex);
                        // master may still refer to the previous record if loading this one threw,
                        // and it is rolled back all the same.
                        if (master != null) master.DbRollback();
                        return false;
                    }
                }
            }

            VelvoVex.ClientSettings.Log.LogEvent("Uploaded a total of " + noentries_uploaded.ToString());
            m_Log.LogUploaded_UpdatedDepartments(noentries_uploaded);
            if (m_SyncProgress != null) m_SyncProgress.CurrentMinorAction++;
            return true;
        }

        /// <summary>
        /// Synchronises all the Departments marked as deleted on the client with the Server.
        /// </summary>
        private bool SyncDeletedDepartments(SqlConnection sqlcon)
        {
            string err = "";
            string desc = "";
            ArrayList client_recids;

            bool retry = false;

            bool retval = false;
            int num_deleted_departments = 0;
            int server_current_index_value = 0;
            int num_deleted_client_trl = 0;
            int num_deleted_server_trl = 0;
            string synchronise_error = "Synchronisation Error (LocalUpdate) ";
            string del_descr = VelvoVex.Language.GetText("Sync_Delete_Stage_Desc_Name", "Deleting");

            try
            {
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.MinorDescription = del_descr + " - " + VelvoVex.Language.GetText("Sync_Calculate_Count_Minor_Desc_Name", "Calculating table counts...");
                    // Three counting steps: client count, server count and the final jump to the
                    // total.
                    m_SyncProgress.TotalMinorActions = 3;
                }

                // client deleted departments
                desc = "";
                desc = "SELECT COUNT(*) AS [NUM RECORDS]";
                desc += " FROM Department";
                desc += " WHERE Updated = 1";
                desc += " AND Del_client = 1";
                desc += " AND CompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "'";
                // Counts local departments flagged Updated and marked deleted on the client for
                // this company, using m_SqlCon.
                num_deleted_client_trl = m_SqlCon.QueryInt32(desc);
                if (m_SyncProgress != null)
                {
                    m_SyncProgress.CurrentMinorAction++;
                }


                // server deleted used department records
                num_deleted_server_trl = m_TGServer.SelectDepartmentArrayCount(TM.Server.ws.Sync.SessionId,
                    TM.Server.wsData.NullDate);
                if (m_SyncProgress != null) 
                {
                    m_SyncProgress.CurrentMinorAction++;
                }

                // The server count, taken with NullDate, is compared with the client-deleted
                // count; equal numbers skip the reconciliation, so 4 and 4 leaves all client
                // deletions in place.
                if (num_deleted_client_trl != num_deleted_server_trl)
                {
                    #region Deleted departments on the client
                    // select them into an array
                    if (m_SyncProgress != null)
                    {
                        m_SyncProgress.MinorDescription =
                            del_descr + VelvoVex.Language.GetText("_Client_Upload_Server_Delete_Minor_Desc_Name", " - Client: Upload to Server/Delete");
                        m_SyncProgress.TotalMinorActions = num_deleted_client_trl;
                    }

                    client_recids = new ArrayList();
                    desc = "";
                    desc = "SELECT LK_RecordID";
                    desc += " FROM Department";
                    desc += " WHERE Updated = 1";
                    desc += " AND Del_client = 1";
                    desc += " AND CompanyCode = '" + SqlEscape(tmCompany.CompanyCode) + "'";
                    desc += " ORDER BY ID";
                    VelvoVex.SQL.rrDbDataReader deleted_department = sqlcon.Query(desc);
                    while (deleted_department.Read())
                    {
                        // Ids are boxed as long to match the long server ids, since
                        // ArrayList.Contains compares boxed values with Equals and a boxed int
                        // never equals a boxed long.
                        client_recids.Add(deleted_department.GetInt64(0));
                        if (m_SyncProgress != null)
                        {
                            m_SyncProgress.CurrentMinorAction++; // fetch the server id of the record
                        }
                    }
                    deleted_department.Close();
                    #endregion // client deletes

                    #region Deleted departments on the server
                    if (m_SyncProgress != null)
                    {
                        m_SyncProgress.MinorDescription =
                            del_descr + VelvoVex.Language.GetText("_Server_Download_Fetch_Minor_Desc_Name", " - Server: Download Fetch Department RecIDs");
                        m_SyncProgress.TotalMinorActions = num_deleted_server_trl;
                    }

                    // Server department ids are paged by DownloadKeyLimit, advancing by the count
                    // returned and stopping on an empty page.
                    while (num_deleted_server_trl > server_current_index_value)
                    {
                        long[] server_recIds =
                            m_TGServer.SelectDepartmentIdArray(TM.Server.ws.Sync.SessionId, TM.Server.wsData.NullDate,
                            Synchroniser.DownloadKeyLimit, server_current_index_value);
                        server_current_index_value += server_recIds.Length;
                        if (server_recIds.Length == 0) break;

                        foreach (long server_recId in server_recIds)
                        {
                            // A client-deleted id that the server still returns is taken off the
                            // list; server ids with no local deletion are not acted on, so only
                            // ids the server did not return stay in client_recids.
                            if (client_recids.Contains(server_recId))
                            {
                                client_recids.Remove(server_recId);
                            }
                            if (m_SyncProgress != null)
                            {
                                m_SyncProgress.CurrentMinorAction++;
                            }
                        }
                    }
                    #endregion // server deletes

                    #region Delete departments on the client
                    if (m_SyncProgress != null)
                    {
                        m_SyncProgress.MinorDescription = del_descr + VelvoVex.Language.GetText("_Server_Upload_Delete_Minor_Desc_Name", " - Server: Upload and Delete");
                        // Plus one for the final jump to the total after the reconciliation.
                        m_SyncProgress.TotalMinorActions = client_recids.Count + 1;
                    }

                    foreach (long server_id in client_recids)
                    {
                        long local_id = 0;
                        string company_letter = string.Empty;
                        int online_code = 0;

                        // Looks up the local ID, company letter and online code that
                        // DeleteDepartment needs for this server id.
                        desc = "SELECT ID, CompanyLetter, OnlineCode FROM Department WHERE LK_RecordID = " + server_id.ToString();
                        VelvoVex.SQL.rrDbDataReader deptDbDataReader = sqlcon.Query(desc);
                        if (deptDbDataReader.Read())
                        {
                            // A NULL company letter ends the whole reconciliation with false,
                            // leaving this and all remaining departments undeleted.
                            if (deptDbDataReader.IsDBNull(1))
                            {
                                deptDbDataReader.Close();
                                m_Log.LogError(synchronise_error, VelvoVex.Language.GetText(
                                    "Synch_Dpts_Cant_Get_Dpt_Dets_Desc",
                                    @"Cannot get department details from server. Try downloading the Department (and any subdepartments)."), null);
                                return false;
                            }
                            local_id = deptDbDataReader.GetInt64(0);
                            // The company letter column is read as a 64-bit integer and turned
                            // into its decimal text for the later Person and Vehicle queries.
                            company_letter = deptDbDataReader.GetInt64(1).ToString();
                            online_code = deptDbDataReader.GetInt32(2);

                            if (!DeleteDepartment(sqlcon, local_id, company_letter, online_code, server_id))
                            {
                                deptDbDataReader.Close();
                                return false;
                            }
                        }
                        // When no local row matches, nothing is deleted, yet the department is
                        // still counted as deleted below.
                        deptDbDataReader.Close();

                        if (m_SyncProgress != null)
                        {
                            m_SyncProgress.CurrentMinorAction++;
                        }
                        num_deleted_departments++;
                        m_Noentries_LocalDeleted++;
                    }
                    #endregion
                }


                VelvoVex.ClientSettings.Log.LogEvent("Syncronised a total of " + num_deleted_departments.ToString());
                // Besides the event line, the deleted total is recorded in the sync log's
                // deleted-department figure.
                m_Log.LogDownloaded_DeletedDepartments(num_deleted_departments);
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
                    // The retry starts the reconciliation over with the same server client,
                    // recounting and refetching everything.
                    retval = SyncDeletedDepartments(sqlcon);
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
        /// Deletes a department and, depth first, every department below it: children are found by
        /// LK_Parent equal to this local ID and deleted before the parent's own rows are touched.
        /// </summary>
        private bool DeleteDepartment(SqlConnection sql, long local_id, string companyLetter, int onlineCode, long server_recId)
        {
            string del_sql;
            List<DepartmentInfo> sub_departments = new List<DepartmentInfo>();
            List<string> sub_letters = new List<string>();
            List<int> sub_codes = new List<int>();

            try
            {
                // Every child row is read into memory and the reader closed before recursing, so
                // no reader is open while the child deletions run their queries.
                del_sql = "SELECT ID, LK_RecordID, LK_Parent, Lft, CompanyLetter, OnlineCode FROM Department WHERE LK_Parent = " + local_id.ToString();
                VelvoVex.SQL.rrDbDataReader dr = sql.Query(del_sql);
                while (dr.Read())
                {
                    DepartmentInfo info = new DepartmentInfo();
                    info.DeptId = dr.GetInt64(0);
                    info.LkDeptId = dr.GetInt64(1);
                    info.LkParent = dr[2].ToString();
                    info.Lft = dr.GetInt32(3);
                    // The three lists are filled in step, so index n in sub_letters and sub_codes
                    // belongs to the nth entry of sub_departments.
                    sub_departments.Add(info);
                    sub_letters.Add(dr.GetInt64(4).ToString());
                    sub_codes.Add(dr.GetInt32(5));
                }
                dr.Close();

                int sub_index = 0;
                foreach (DepartmentInfo sub_department in sub_departments)
                {
                    // sub_index walks the parallel lists alongside the foreach; any child failure
                    // stops the delete with false, leaving children deleted earlier in place.
                    if (!DeleteDepartment(sql, sub_department.DeptId, sub_letters[sub_index], sub_codes[sub_index], sub_department.LkDeptId))
                    {
                        return false;
                    }
                    sub_index++;
                }

                // People and vehicles in this department under the matching company letter are
                // detached by setting their department to -1.
                del_sql = "UPDATE Person SET DepartmentLkRecID = -1 WHERE CompanyLetter = '" + SqlEscape(companyLetter) + "' AND DepartmentLkRecID = " + local_id.ToString();
                sql.ExecuteNoReturn(del_sql);

                del_sql = "UPDATE Vehicle SET DepartmentLkRecID = -1 WHERE CompanyLetter = '" + SqlEscape(companyLetter) + "' AND DepartmentLkRecID = " + local_id.ToString();
                sql.ExecuteNoReturn(del_sql);

                // User links to the department are removed before the department row itself.
                del_sql = "DELETE FROM DepartmentUserLink WHERE DepartmentLkRecID = " + local_id.ToString();
                sql.ExecuteNoReturn(del_sql);

                // The client-deleted flag is cleared and the row then deleted, both matched by
                // OnlineCode, so every Department row sharing that code is affected.
                del_sql = "UPDATE Department SET Del_client = 0 WHERE OnlineCode = " + onlineCode.ToString();
                sql.ExecuteNoReturn(del_sql);

                del_sql = "DELETE FROM Department WHERE OnlineCode = " + onlineCode.ToString();
                sql.ExecuteNoReturn(del_sql);

                // The department cache entries for both the local ID and the server id are cleared
                // once the rows are gone.
                tmCache.CleanDepartmentCache(local_id, server_recId);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged under the department-delete title and becomes false,
                // which stops the reconciliation.
                m_Log.LogError("Err_Sync_Dept_Del_Name", ex.Message, ex);
                return false;
            }
        }

        /// <summary>
        /// Gets the user's last sync date. This is the last time the user ran the Sync method and all went successfully.
        /// </summary>
        private DateTime GetLastSyncDateForCompany(SqlConnection sqlcon)
        {
            // NullDate is returned when the company has no CompanyCodeSync row or its
            // LastSync_Updated is NULL; only the first row read is used.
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
        /// Doubles single quotes for use inside a quoted SQL literal, for example D'Arcy becomes
        /// D''Arcy; null stays null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
