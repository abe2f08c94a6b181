/*
 * Pulls device records changed since the last recorded download time into the client, then pushes
 * locally flagged TDDevice rows for the current company back to the server. Synchronise runs these
 * two passes in that order and skips the upload if the download fails. Both passes log per-item
 * events and add to the instance counters, which a finally block writes to the sync log. Retries
 * reuse the existing web service object. The download pages until the server returns an empty
 * array instead of working from a count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.SQL;

using TM.Server;
using TM.Server.WebService4;

using TM.Objects;
using TM.Objects.Tacho;
using TM.Settings;

namespace TM.Synchroniser.Sync
{
    public class SyncValnenixDevice
    {
        // sync log table
        private const string CLIENT_VALNENIXDEVICE_TABLE = "TDDevice";

        // Sql connection
        private SqlConnection m_sqlCon = null;
        // log file
        private SynchroniserLog m_log = null;

        // web service access
        private TGAccess_S m_webserv = null;

        // silent mode
        private bool m_silentMode = false;

        // number of devices inserted
        private int m_download_new_valnenixdevices = 0;
        private int m_download_updated_valnenixdevices = 0;
        private int m_download_deleted_valnenixdevices = 0;
        /// <summary>
        /// Incremented once for each device that upload_valnenixdevices saves after the server
        /// round trip.
        /// </summary>
        private int m_upload_new_valnenixdevices = 0;
        private int m_upload_updated_valnenixdevices = 0;

        // progress form
        private SynchroniserProgress m_syncprogress = null;

        /// <summary>
        /// Takes the connection and log from the Synchroniser and creates the web service access
        /// object.
        /// </summary>
        public SyncValnenixDevice(Synchroniser sync, SynchroniserProgress syncprogress, bool silentMode)
        {
            m_sqlCon = sync.SqlCon;
            m_log = sync.Log;

            m_syncprogress = syncprogress;

            this.m_silentMode = silentMode;

            m_webserv = new TGAccess_S();
        }

        /// <summary>
        /// m_silentMode keeps its false default with this constructor.
        /// </summary>
        public SyncValnenixDevice(SqlConnection sqlCon, SynchroniserLog synclog, SynchroniserProgress syncprogress)
        {
            m_sqlCon = sqlCon;
            m_log = synclog;

            m_syncprogress = syncprogress;

            m_webserv = new TGAccess_S();
        }

        /// <summary>
        /// The connection passed in is used for the timestamp and flagged-row queries. Device loads
        /// and saves go through m_sqlCon.
        /// </summary>
        public bool Synchronise(SqlConnection sqlTrans)
        {
            string errorx = string.Empty;

            bool tryagain = false;

            // time
            DateTime starttime = DateTime.Now;

            try
            {
                if (m_syncprogress != null)
                {
                    m_syncprogress.MajorDescription = Language.GetText("syncServerValnenixDevice", "Getting Valnenix Device from the server");
                    m_syncprogress.MinorDescription = Language.GetText("syncInsertingValnenixDevice", "Inserting downloaded Valnenix Device");
                }

                // get the latest timestamp
                DateTime timestampz = get_dataset_timestamp(sqlTrans);

                // download new and updated Valnenix Devices from server
                if (!download_valnenixdevices(sqlTrans, timestampz))
                    return false;

                if (m_syncprogress != null)
                {
                    m_syncprogress.CurrentMajorAction++;
                    m_syncprogress.MinorDescription = Language.GetText("syncSearchUpdatedValnenixDevice", "Looking for updated Valnenix Device on the tachograph.");
                }

                // find updated Valnenix Devices and upload them to server
                if (!upload_valnenixdevices(sqlTrans))
                    return false;

                if (m_syncprogress != null)
                {
                    m_syncprogress.CurrentMajorAction++;
                    m_syncprogress.MinorDescription = string.Empty;
                }
            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, m_silentMode, ref errorx, ref tryagain);

                if (tryagain)
                {
                    // Retries with the same m_webserv instance and re-reads the timestamp.
                    // Counters from the failed attempt remain.
                    return Synchronise(sqlTrans);
                }

                m_log.LogError("SYNCHRONISE Valnenix Device general", errorx, ex);
                return false;

            }
            finally
            {
                // Runs on every exit, including early false returns and each retry level.
                m_log.UpdateServerSyncLog(CLIENT_VALNENIXDEVICE_TABLE, m_download_new_valnenixdevices, m_download_updated_valnenixdevices, m_download_deleted_valnenixdevices, m_upload_new_valnenixdevices, m_upload_updated_valnenixdevices, starttime);
            }

            return true;
        }

        /// <summary>
        /// Runs only the download pass and still writes the sync log. A failed timestamp query
        /// reaches the caller.
        /// </summary>
        internal bool download_valnenixdevices(SqlConnection sqlCon)
        {
            DateTime starttime = DateTime.Now;

            try
            {
                DateTime timestampz = get_dataset_timestamp(sqlCon);

                return download_valnenixdevices(sqlCon, timestampz);

            }
            finally
            {
                m_log.UpdateServerSyncLog(CLIENT_VALNENIXDEVICE_TABLE, m_download_new_valnenixdevices, m_download_updated_valnenixdevices, m_download_deleted_valnenixdevices, m_upload_new_valnenixdevices, m_upload_updated_valnenixdevices, starttime);
            }

        }


        /// <summary>
        /// Pages through devices changed since timestampz until the server returns an empty array,
        /// with no count taken up front. ValnenixDigiDeviceLog.Save handles both new and changed
        /// devices.
        /// </summary>
        private bool download_valnenixdevices(SqlConnection sqlTrans, DateTime timestampz)
        {
            string errorx = string.Empty;
            bool tryagain = false;
            // rec_count is never assigned again, so the progress total is set to 1 however many
            // devices arrive.
            int rec_count = 0;
            int start_rec = 0;
            int inserted_counter = 0;
            ValnenixVUDevice[] devices;

            try
            {
                // get the first batch of new/updated devices
                devices = m_webserv.SelectValnenixVUDeviceArray(ws.Sync.SessionId, timestampz, Synchroniser.DownloadLimit, start_rec);

                // show the count of items
                if (m_syncprogress != null)
                    m_syncprogress.TotalMinorActions = rec_count + 1;

                // just in case there is a large amount of updates
                while (devices.Length != 0)
                {
                    // iterate through collections
                    foreach (ValnenixVUDevice newValnenixDevice in devices)
                    {
                        // start_rec is the offset for the next request. After a first page of 100
                        // devices, for example, the next call starts at offset 100.
                        start_rec++;

                        // insert the Valnenix Device
                        ValnenixDigiDeviceLog i = new ValnenixDigiDeviceLog(m_sqlCon, newValnenixDevice);
    
                        // An exception from Save goes to the catch and ends the pass, leaving the
                        // rest of this page unsaved.
                        i.Save();

                        // ok
                        inserted_counter++;

                        ClientSettings.Log.LogEvent("Inserted ValnenixDevice: Insert count: " + inserted_counter.ToString() + " - serialNo: " + newValnenixDevice.serialNo + " - productName: " + newValnenixDevice.productName);

                        // update the sync form
                        if (m_syncprogress != null)
                            m_syncprogress.CurrentMinorAction++;

                        ++m_download_new_valnenixdevices;

                    }

                    // next batch
                    devices = m_webserv.SelectValnenixVUDeviceArray(ws.Sync.SessionId, timestampz, Synchroniser.DownloadLimit, start_rec);
                }

                // message;
                ClientSettings.Log.LogEvent("Inserted " + inserted_counter.ToString() + " new Valnenix Device");

                // log the message
                m_log.LogDownloaded_NewWorkers(inserted_counter);

                // move to the next item
                if (m_syncprogress != null)
                    m_syncprogress.CurrentMinorAction++;

            }
            catch (Exception ex)
            {
                ws.Sync.HandleException(ex, m_silentMode, ref errorx, ref tryagain);

                if (tryagain)
                {
                    // The retry begins again at offset 0 with the same timestamp, so devices
                    // already saved are fetched and saved again.
                    return download_valnenixdevices(sqlTrans, timestampz);
                }

                m_log.LogError("DOWNLOAD new Valnenix Device - General", errorx, ex);
                return false;
            }


            return true;
        }

        /// <summary>
        /// Collects the serial numbers of every flagged row first. Each device is then loaded, sent
        /// to the server, updated from the server's reply and saved. The first exception that is
        /// not retried stops the pass, and devices saved before it stay uploaded.
        /// </summary>
        private bool upload_valnenixdevices(SqlConnection sqlTrans)
        {
            // variables
            string errorx = string.Empty;
            bool tryagain = false;
            int uploaded = 0;

            // collection
            
            ValnenixDigiDeviceLog collection = null;

            // query
            string sql = "SELECT st_device_serial_no FROM TDDevice WHERE by_Updated = 1"  + 
                       " AND st_Company_Code = '" + SqlText(tmCompany.CompanyCode) + "'";

            // well this is typing intensive but does the trick
            List<string> serialNos = new List<string>();

            // This query is outside the per-device try, so a failure here reaches the catch in
            // Synchronise.
            rrDbDataReader r = sqlTrans.Query(sql);

            while (r.Read())
                serialNos.Add(r.GetString(0));

            r.Close();

            // show the upload count
            if (m_syncprogress != null)
                m_syncprogress.TotalMinorActions = serialNos.Count + 1;

            // iterate devices
            foreach (string i in serialNos)
            {
                // now upload the updated details to the server
                try
                {
                    // load the Valnenix Device that was found to be updated
                    collection = new ValnenixDigiDeviceLog(m_sqlCon, i);

                    // Builds the server-side device object from the loaded record.
                    ValnenixVUDevice a = collection.CreateServerValnenixVUDevice();

                    // update the server
                    a = m_webserv.InsertAmendValnenixVUDevice(ws.Sync.SessionId, a);

                    // Called after the server accepts the device and before the reply is copied in
                    // and saved.
                    collection.ResetUploadCounts();

                    // now download the timestamp
                    collection.UpdateDetails(a);

                    // commit
                    collection.Save();

                    if (m_syncprogress != null)
                        m_syncprogress.CurrentMinorAction++;

                    uploaded++;

                    m_upload_new_valnenixdevices++;
                }
                catch (Exception ex)
                {
                    ws.Sync.HandleException(ex, m_silentMode, ref errorx, ref tryagain);

                    if (tryagain)
                    {
                        // A retry re-runs the flagged-row query and processes the resulting list
                        // from the start.
                        return upload_valnenixdevices(sqlTrans);
                    }

                    m_log.LogError("SYNCHRONISE Valnenix Device update local", errorx, ex);

                    return false;
                }
            }

            ClientSettings.Log.LogEvent("Uploaded Valnenix Device: " + uploaded.ToString());

            // log the message
            m_log.LogUploaded_UpdatedWorkers(uploaded);

            // move to the next item
            if (m_syncprogress != null)
                m_syncprogress.CurrentMinorAction++;

            // return the value
            return true;
        }

        /// <summary>
        /// Same lookup as in SyncSites. A missing row or a NULL last_download gives
        /// wsData.NullDate.
        /// </summary>
        private DateTime get_dataset_timestamp(SqlConnection sqlCon)
        {
            DateTime ret = wsData.NullDate;

            // query
            string sql = "SELECT last_download";

            // locate the record
            sql += " FROM CMSyncDet";
            sql += " WHERE st_Company_Code = '" + SqlText(tmCompany.CompanyCode) + "'";

            // return a datareader
            rrDbDataReader r = sqlCon.Query(sql);

            if (r.Read())
            {
                if (!r.IsDBNull(0))
                    ret = r.GetDateTime(0);
            }
            // close the reader
            r.Close();

            return ret;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, and turns null into an empty
        /// string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
