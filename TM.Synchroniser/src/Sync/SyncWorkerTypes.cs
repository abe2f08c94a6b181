/*
 * Downloads the worker types changed on the server since the date in tmSyncedCompany and writes
 * each one into the office database through InsertWorkerTypes. Synchronise and the internal
 * Download both read that date, run the private Download pass and record fSvrDownloaded in the
 * server sync log from a finally block. A null reply from the server counts as success with
 * nothing to do, and the first failed insert stops the pass with false.
 */
using System;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Synchroniser.Sync
{
    public class SyncWorkerTypes
    {
        private SqlConnection Sql;
        private SynchroniserLog Log;
        private TGAccess_S pDraTGService;
        private bool fSilentMode;

        /// <summary>
        /// Counts successful inserts; it is not reset, and it is reported on every exit from
        /// Synchronise or the internal Download.
        /// </summary>
        private int fSvrDownloaded;
        private SynchroniserProgress SyncProgress;

        public SyncWorkerTypes(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            this.Sql = sync.SqlCon;
            this.Log = sync.Log;
            this.SyncProgress = syncprogress;
            fSilentMode = silentMode;
            pDraTGService = new TGAccess_S();
        }

        /// <summary>
        /// Leaves fSilentMode at its default of false, unlike the other constructor.
        /// </summary>
        public SyncWorkerTypes(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
        {
            this.Sql = sqlCon;
            this.Log = synclog;
            this.SyncProgress = syncprogress;
            pDraTGService = new TGAccess_S();
        }

        public bool Synchronise(SqlConnection sqlTrans)
        {
            string message = null;
            bool tryAgain = false;

            DateTime dtStart = DateTime.Now;

            try
            {
                if (SyncProgress != null)
                {
                    SyncProgress.MajorDescription = VelvoVex.Language.GetText("tmSync_13", "Worker Types");
                    SyncProgress.MinorDescription = VelvoVex.Language.GetText("tmSync_26", "Downloading from the server...");
                }

                // The date comes from tmSyncedCompany, not from the worker type rows themselves.
                DateTime dtLastSync = this.GetLastSyncedDate(sqlTrans);

                if (!Download(sqlTrans, dtLastSync))
                    return false;

                if (SyncProgress != null)
                {
                    SyncProgress.CurrentMajorAction++;
                    SyncProgress.MinorDescription = string.Empty;
                }

                return true;
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, fSilentMode, ref message, ref tryAgain);
                if (tryAgain)
                {
                    return Synchronise(sqlTrans);
                }
                else
                {
                    this.Log.LogError("SyncWorkerTypes.Synchronise", message, ex);
                    return false;
                }
            }
            finally
            {
                // Runs on every exit, including a false return or the return of a retried call.
                Log.UpdateServerSyncLogDownloaded(Office.QTable.WorkerType, fSvrDownloaded, dtStart);
            }
        }

        /// <summary>
        /// Runs only the download pass, outside Synchronise; exceptions from GetLastSyncedDate
        /// propagate, but the log is still written.
        /// </summary>
        internal bool Download(SqlConnection sqlTrans)
        {
            DateTime dtStart = DateTime.Now;
            try
            {
                DateTime dtLastSync = this.GetLastSyncedDate(sqlTrans);
                return Download(sqlTrans, dtLastSync);
            }
            finally
            {
                Log.UpdateServerSyncLogDownloaded(Office.QTable.WorkerType, fSvrDownloaded, dtStart);
            }
        }

        private bool Download(SqlConnection sqlTrans, DateTime dtLastSync)
        {
            string message = null;
            bool tryAgain = false;

            string cFunction = "SyncWorkerTypes.Download";
            
            int iRecChanged = 0;
            int iRecNum = 0;

            TM.Synchroniser.Insert.InsertWorkerTypes Inserter = new TM.Synchroniser.Insert.InsertWorkerTypes();

            try
            {
                WTDWorkerType[] types = pDraTGService.SelectWorkerTypesArray(ws.Sync.SessionId, dtLastSync);

                // A null reply returns true without setting any progress, while an empty array
                // sets a total of 1 and then fills it.
                if (types == null)
                    return true;
                if (SyncProgress != null)
                    SyncProgress.TotalMinorActions = types.Length + 1;

                foreach (WTDWorkerType type in types)
                {
                    iRecNum++;

                    SyncError error = null;
                    // The first failed insert logs its error and ends the pass; types inserted
                    // before it stay written on sqlTrans.
                    if (Inserter.Insert(type, this.Sql, sqlTrans, out error))
                    {
                        iRecChanged++;
                        VelvoVex.ClientSettings.Log.LogEvent(Language.GetText("tmSync_WorkerTypes", "Worker Type Downloaded: ") + iRecChanged.ToString() + " Id: " + type.id.ToString());
                        if (SyncProgress != null)
                            SyncProgress.CurrentMinorAction++;
                        fSvrDownloaded++;
                    }
                    else
                    {
                        this.Log.LogError(error);
                        return false;
                    }
                }

                VelvoVex.ClientSettings.Log.LogEvent(Language.GetText("tmSync_23", "Sync Worker Types Complete. Worker Types Downloaded: ") + iRecChanged.ToString());
                if (SyncProgress != null)
                    SyncProgress.CurrentMinorAction++;
                return true;
            }
            catch (System.Exception ex)
            {
                ws.Sync.HandleException(ex, fSilentMode, ref message, ref tryAgain);
                if (tryAgain)
                {
                    // A retry requests the whole list again with the same date, so types already
                    // inserted are passed to the inserter again.
                    return this.Download(sqlTrans, dtLastSync);
                }
                else
                {
                    this.Log.LogError(cFunction, message, ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads LastSyncedDate from the first row returned by tmSyncedCompany, with no filter, and
        /// falls back to wsData.NullDate when no row comes back or the value is null.
        /// </summary>
        private DateTime GetLastSyncedDate(VelvoVex.SQL.SqlConnection sqlTrans)
        {
            DateTime dtLastSync = wsData.NullDate;
            string sTemp = "SELECT LastSyncedDate" +
                           "  FROM tmSyncedCompany";
            VelvoVex.SQL.rrDbDataReader dr = sqlTrans.Query(sTemp);
            if (dr.Read())
                if (!dr.IsDBNull(0))
                    dtLastSync = dr.GetDateTime(0);
            dr.Close();
            return dtLastSync;
        }
    }
}
