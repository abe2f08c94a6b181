using System;
using VelvoVex;
using VelvoVex.SQL;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;
using TM.Synchroniser.Insert;
using TM.Objects.Tacho;

namespace TM.Synchroniser.Sync.Tacho
{
    /// <summary>
    /// Download infringements from the server, and saves the data to the local database.
    /// </summary>
    public class SyncInfringe
    {
        SqlConnection sqlCon;
        SynchroniserLog synclog;
        TGAccess_S accessInfo;
        bool silentMode;
        int nDownloadCount;
        SynchroniserProgress syncprogress = null;

        public SyncInfringe(Synchroniser sync, SynchroniserProgress syncprogress,
            bool silentMode)
        {
            this.sqlCon = sync.SqlCon;
            this.synclog = sync.Log;
            this.syncprogress = syncprogress;
            this.silentMode = silentMode;
            accessInfo = new TGAccess_S();
        }

        public SyncInfringe(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
        {
            this.sqlCon = sqlCon;
            this.synclog = synclog;
            this.syncprogress = syncprogress;
            accessInfo = new TGAccess_S();
        }

        /// <summary>
        /// Synchronise this module.
        /// </summary>
        /// <returns></returns>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            // Captured before work starts so the finally block can record the duration whatever
            // the outcome.
            DateTime timeStart = DateTime.Now;
            string strErrorLocation = null;
            bool bAgain = false;

            // OK try to connect and synchronise
            try
            {
                if (syncprogress != null)
                {
                    syncprogress.MajorDescription = Language.GetText("ListingInfringements", "Listing Standard Infringements");
                    syncprogress.MinorDescription = Language.GetText("StandardInfringements", "Standard Infringements");
                }

                // Get the latest date/time received
                DateTime lastDateTime = GetLastDateTime(sqlTrans);

                // Insert the infringements into the local database.
                if (!InsertInfringements(sqlTrans, lastDateTime))
                    return false;

                // Finished
                if (syncprogress != null)
                {
                    syncprogress.CurrentMajorAction++;
                    syncprogress.MinorDescription = string.Empty;
                }

                return true;
            }
            catch (Exception e)
            {
                // Get error message and status about whether to run the upload again
                Server.ws.Sync.HandleException(e, silentMode, ref strErrorLocation, ref bAgain);
                if (bAgain)
                    return Synchronise(sqlTrans);
                else
                {
                    synclog.LogError("SyncInfringe_Synchronise", strErrorLocation, e);
                    return false;
                }
            }
            finally
            {
                synclog.UpdateServerSyncLogDownloaded("SyncInfringe", nDownloadCount, timeStart);
            }
        }

        /// <summary>
        /// Get the latest date/time of an infringement in the local database, which can then be
        /// used to determine if an infringement download is required.
        /// </summary>
        /// <returns></returns>
        internal bool InsertInfringements(SqlConnection sqlTrans)
        {
            // This entry point logs its own download count to the sync log, because it bypasses
            // Synchronise.
            DateTime timeStart = DateTime.Now;
            try
            {
                DateTime lastDateTime = this.GetLastDateTime(sqlTrans);
                return this.InsertInfringements(sqlTrans, lastDateTime);
            }
            finally
            {
                synclog.UpdateServerSyncLogDownloaded("SyncInfringe", nDownloadCount, timeStart);
            }
        }

        /// <summary>
        /// Download infringements from the super server if there are new infringements that the
        /// super server has, and save the data to the local database.
        /// </summary>
        private bool InsertInfringements(SqlConnection sqlTrans, DateTime lastDateTime)
        {
            string strErrorLoc = null;
            bool bAgain = false;
            int nStart, nInserted;
            int nSize = 0;
            // nStart is the server offset. It must start at zero so paging covers every row
            // changed since lastDateTime.
            nStart = 0;           // Must be 0
            nInserted = 0;

            InsertInfringement infringementInserter = new InsertInfringement();
            try
            {
                // The total is read once. Rows the server adds while paging wait for the next
                // sync.
                nSize = accessInfo.SelectInfringementListCountMl(ws.Sync.SessionId, lastDateTime);
                if (syncprogress != null) syncprogress.TotalMinorActions = nSize + 1;

                // Pages are fixed at 30 rows. nStart rises per returned row, and an empty page
                // ends the loop.
                while (nSize > nStart)
                {
                    // Fetch and insert the infringements from the master database
                    TGInfringeMl[] listInfringement;
                    listInfringement = accessInfo.SelectInfringementListMl(ws.Sync.SessionId, lastDateTime, nStart, 30).infringe_list;
                    if (listInfringement.Length == 0)
                        break;

                    foreach (TGInfringeMl tgrow in listInfringement)
                    {
                        nStart++;
                        SyncError insertError;
                        // Rows are inserted inside the caller's transaction. The first failure
                        // ends the download with false, and insertError is not logged.
                        if (infringementInserter.Insert(tgrow, sqlCon, sqlTrans, out insertError))
                        {
                            nInserted++;
                            ClientSettings.Log.LogEvent("[" + nInserted.ToString() + "] OK - Infringement record " + tgrow.code.ToString());
                            if (syncprogress != null)
                                syncprogress.CurrentMinorAction++;
                            nDownloadCount++;
                        }
                        else
                        {
                            ClientSettings.Log.LogEvent("Not OK");
                            ClientSettings.Log.LogEvent("Error = ");
                            ClientSettings.Log.LogEvent(sqlTrans.Error);
                            return false;
                        }
                    }
                }

                // OK
                ClientSettings.Log.LogEvent("OK - " + nInserted.ToString() + " Infringement records downloaded.");
                if (syncprogress != null) syncprogress.CurrentMinorAction++;
                return true;
            }
            catch (Exception e)
            {
                ws.Sync.HandleException(e, silentMode, ref strErrorLoc, ref bAgain);
                if (bAgain) 
                    return InsertInfringements(sqlTrans, lastDateTime);
                else
                {
                    synclog.LogError("SyncInfringement_InsertInfringements", strErrorLoc, e);
                    return false;
                }
            }
        }

        private DateTime GetLastDateTime(SqlConnection sqlTrans)
        {
            // When the table is empty or MAX is NULL, the null date is used, so every infringement
            // is requested.
            DateTime lastDateTime = wsData.NullDate;
            // The high-water mark is the newest LastChanged in Infringe, separate from the chart
            // infringements in TachoInfringe.
            rrDbDataReader rowData = sqlTrans.Query("SELECT MAX(LastChanged) AS LastChanged FROM Infringe");
            if (rowData.Read())
            {
                if (!rowData.IsDBNull(0))
                    lastDateTime = rowData.GetDateTime(0);
            }
            rowData.Close();
            return lastDateTime;
        }
    }
}
