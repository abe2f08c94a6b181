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
    /// Download chart infringements from the server, and saves the data to the local database.
    /// </summary>
    public class SyncChartInfringe
    {
        SqlConnection sqlCon;
        SynchroniserLog synclog;
        TGAccess_S accessInfo;
        bool silentMode;
        int nDownloadCount;
        SynchroniserProgress syncprogress = null;

        public SyncChartInfringe(Synchroniser sync, SynchroniserProgress syncprogress,
            bool silentMode)
        {
            this.sqlCon = sync.SqlCon;
            this.synclog = sync.Log;
            this.syncprogress = syncprogress;
            this.silentMode = silentMode;
            accessInfo = new TGAccess_S();
        }

        public SyncChartInfringe(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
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

                // Get the latest date/time recieved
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
                    synclog.LogError("SyncChartInfringement_Synchronise", strErrorLocation, e);
                    return false;
                }
            }
            finally
            {
                // nDownloadCount is an instance field and is not reset, so after a retry the
                // logged count includes rows from earlier attempts.
                synclog.UpdateServerSyncLogDownloaded("SyncChartInfringement", nDownloadCount, timeStart);
            }
        }


        /// <summary>
        /// Get the latest date/time of a chart infringement in the local database, which can then be
        /// used to determine if an infringement download is required.
        /// </summary> 
        /// <returns></returns>
        internal bool InsertInfringements(SqlConnection sqlTrans)
        {
            // Entry point for callers holding only a transaction. It works out the high-water mark
            // itself.
            DateTime lastDateTime = this.GetLastDateTime(sqlTrans);
            return this.InsertInfringements(sqlTrans, lastDateTime);
        }
        /// <summary>
        /// Download chart infringements from the super server if there are new infringements that the
        /// super server has, and save the data to the local database.
        /// </summary>
        /// <param name="lastDateTime"></param>
        /// <returns></returns>
        private bool InsertInfringements(SqlConnection sqlTrans, DateTime lastDateTime)
        {
            string strErrorLoc = null;
            bool bAgain = false;
            int nStart, nLimit, nInserted;

            int nSize = 0;
            // nStart is the server offset into the result set. It must begin at zero so paging
            // covers every row changed since lastDateTime.
            nStart = 0;           // Must be 0
            nInserted = 0;

            InsertChartInfringement infringementInserter = new InsertChartInfringement();
            try
            {
                // The count is taken once, up front. Rows the server adds while paging are not
                // fetched until the next sync.
                nSize = accessInfo.SelectInfringementListCountChartMl(ws.Sync.SessionId, lastDateTime);
                if (syncprogress != null) syncprogress.TotalMinorActions = nSize + 1;

                // nStart rises once per row returned. An empty page ends the loop, even if nStart
                // is still below nSize.
                while (nSize > nStart)
                {
                    nLimit = Synchroniser.DownloadLimit;

                    // Fetch and insert the infringements from the master database
                    TGChartInfringeMl[] listInfringement;
                    listInfringement = accessInfo.SelectInfringementListChartMl(ws.Sync.SessionId, lastDateTime, nStart, nLimit);
                    if (listInfringement == null || listInfringement.Length == 0)
                        break;

                    foreach (TGChartInfringeMl tgrow in listInfringement)
                    {
                        nStart++;
                        SyncError insertError;
                        // Inserts share the caller's transaction. The first failed row stops the
                        // download with false, and insertError is not logged.
                        if (infringementInserter.Insert(tgrow, sqlCon, sqlTrans, out insertError))
                        {
                            nInserted++;
                            ClientSettings.Log.LogEvent("[" + nInserted.ToString() + "] OK - Chart Infringement record Id " + tgrow.recId.ToString());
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
                ClientSettings.Log.LogEvent("OK - " + nInserted.ToString() + " Analogue Infringement records downloaded.");
                if (syncprogress != null)
                    syncprogress.CurrentMinorAction++;
                return true;
            }
            catch (Exception e)
            {
                Server.ws.Sync.HandleException(e, silentMode, ref strErrorLoc, ref bAgain);
                if (bAgain) 
                    return InsertInfringements(sqlTrans, lastDateTime);
                else
                {
                    synclog.LogError("SyncChartInfringement_InsertInfringements", strErrorLoc, e);
                    return false;
                }
            }
        }

        private DateTime GetLastDateTime(SqlConnection sqlTrans)
        {
            // When the table is empty or MAX is NULL, the null date is used, so everything is
            // downloaded.
            DateTime lastDateTime = wsData.NullDate;
            // The high-water mark is the newest LastChanged in TachoInfringe. The server is asked
            // only for rows changed after it.
            rrDbDataReader rowData = sqlTrans.Query("SELECT MAX(LastChanged) AS LastChanged FROM TachoInfringe");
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
