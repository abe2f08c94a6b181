/*
 * Carries which parts of a vehicle-unit download are chosen for one download type, together with a
 * last update time, and stores them as one row per serial number, company and download type.
 * Instances can only be created inside this assembly. Callers set the properties and then call
 * Save with the serial number and company code.
 */
using System;

using VelvoVex.SQL;

namespace TM.Objects.Tacho
{
    /// <summary>
    /// Holds the download options for one device serial, company and download type, and writes them
    /// back to valnenix_vudevice_download_opts.
    /// </summary>
    public class ValnenixDigiDeviceLogOptions
    {
        private string downloadType = String.Empty;
        private bool overview = false;
        /// <summary>
        /// An integer rather than a flag like the other options, with a default of 0.
        /// </summary>
        private int activities;
        private bool eventsFaults = false;
        private bool speed = false ;
        private bool technical = false;
        private DateTime lastUpdate = DateTime.MinValue;


        internal ValnenixDigiDeviceLogOptions() { }

        public string DownloadType
        {
            get { return downloadType; }
            set { downloadType = value; }
        }
        public bool Overview
        {
            get { return overview; }
            set { overview = value; }
        }
        public int Activities
        {
            get { return activities; }
            set { activities = value; }
        }
        public bool EventsFaults
        {
            get { return eventsFaults; }
            set { eventsFaults = value; }
        }
        public bool Speed
        {
            get { return speed; }
            set { speed = value; }
        }
        public bool Technical
        {
            get { return technical; }
            set { technical = value; }
        }
        public DateTime LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }

        /// <summary>
        /// Counts the rows with this serial number, company and download type, then inserts a new
        /// row when there are none or updates the matching rows otherwise. download_type appears
        /// only in the WHERE clause of the update, so an update never changes it.
        /// </summary>
        public void Save(SqlConnection sqlCon, string serialNo, string compCode)
        {
            string qry = "SELECT count(*)::integer FROM valnenix_vudevice_download_opts ";
            qry += "WHERE serial_no =" + SqlFunc.SqlValue(serialNo);
            qry += "AND comp_code =" + SqlFunc.SqlValue(compCode);
            qry += "AND download_type =" + SqlFunc.SqlValue(DownloadType);
            
            Int32 recCount = sqlCon.QueryInt32(qry);

            // A count of zero or less chooses the insert.
            if (recCount <= 0)
            {
                qry = "INSERT INTO valnenix_vudevice_download_opts ";
                qry += "(serial_no, comp_code, download_type, overview, activities, ";
                qry += "eventsfaults, speed, technical, last_update) ";
                qry += "VALUES (";
                qry += SqlFunc.SqlValue(serialNo) + ",";
                qry += SqlFunc.SqlValue(compCode) + ",";
                qry += SqlFunc.SqlValue(DownloadType) + ",";
                qry += SqlFunc.SqlValue(Overview) + ",";
                qry += SqlFunc.SqlValue(Activities) + ",";
                qry += SqlFunc.SqlValue(EventsFaults) + ",";
                qry += SqlFunc.SqlValue(speed) + ",";
                qry += SqlFunc.SqlValue(Technical) + ",";
                qry += SqlFunc.SqlValue(LastUpdate) + ")";
            } 
            else 
            {
                // serial_no and comp_code are set to the same values that the WHERE clause matches
                // on.
                qry = "UPDATE valnenix_vudevice_download_opts SET ";
                qry += "serial_no = " + SqlFunc.SqlValue(serialNo) + ",";
                qry += "comp_code = " + SqlFunc.SqlValue(compCode) + ",";
                qry += "overview = " + SqlFunc.SqlValue(Overview) + ",";
                qry += "activities = " + SqlFunc.SqlValue(Activities) + ",";
                qry += "eventsfaults = " + SqlFunc.SqlValue(EventsFaults) + ",";
                qry += "speed = " + SqlFunc.SqlValue(speed) + ",";
                qry += "technical = " + SqlFunc.SqlValue(Technical) + ",";
                qry += "last_update = " + SqlFunc.SqlValue(LastUpdate) + " ";
                qry += "WHERE serial_no =" + SqlFunc.SqlValue(serialNo);
                qry += "AND comp_code =" + SqlFunc.SqlValue(compCode);
                qry += "AND download_type =" + SqlFunc.SqlValue(DownloadType);
            }

            sqlCon.ExecuteNoReturn(qry);
        }
    }
}
