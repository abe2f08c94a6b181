/*
 * Holds one raw tachograph image in memory, with where it came from, when it was read and which
 * driver or vehicle it belongs to, and moves it to and from the tg_card_img table. One constructor
 * prepares an image not yet saved, whose record id stays 0, and the other rebuilds an image loaded
 * from the database, decrypting its bytes when flagged as encrypted. SaveToLocalDb always encrypts
 * before inserting, then stores the new record id so RemoveFromLocalDb can delete that row.
 * UploadLog writes one tg_upload_log row per upload call.
 */
using System;
using System.Text;

using System.Windows.Forms;
using System.Data;

using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

using VelvoVex.Zenvavia.TachoUtilities;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

using TM.Objects.Tacho;
using TM.Settings;


namespace TM.Objects.Tacho
{
    /// <summary>
    /// Abstract base for driver-card and vehicle-unit images; all database work goes through the
    /// connection passed to its constructor.
    /// </summary>
    public abstract class TachoImage
    {
        #region fields
        protected SqlConnection sqlCon;
        protected long lk_rec_id;
        protected int lk_rrid;
        /// <summary>
        /// Set to the moment of construction for a new image, or to the stored time for one loaded
        /// from the database.
        /// </summary>
        protected DateTime? timestamp;
        protected string file_format;
        protected byte[] file_data;
        protected TachoTypes tacho_type;
        protected int userLkSiteNo;
        protected int drvVehLkSiteNo;
        protected DateTime? readFromSource;
        /// <summary>
        /// Never assigned here; SaveToLocalDb writes whatever value it holds as an integer.
        /// </summary>
        protected TachoImageState imgState;
        protected DateTime? minDate;
        protected DateTime? maxDate;
        protected string clientVersion = string.Empty;
        protected TachoDataSources dataSource = TachoDataSources.unknown;
        protected string dataSourceName = string.Empty;
        protected string name = string.Empty;
        /// <summary>
        /// Created with each instance, and field initialisers run before any constructor body, so
        /// the loading constructor can already decrypt with it.
        /// </summary>
        private Encryptor Enc = new Encryptor();
        #endregion

        #region members
     
        /// <summary>
        /// An lk_rrid of 0 or below means the image is not yet linked to a driver or vehicle.
        /// </summary>
        public bool IdentityKnown
        {
            get
            {
                return this.lk_rrid > 0;
            }
        }

        /// <summary>
        /// Gets the rrid of tacho driver card, or vu
        /// </summary>
        public int GetRRID()
        {
            // Stays 0 when no card-issue row matches or its rrid is NULL, so 0 means "not found".
            int rrid = 0;
            string SQL_File_Data = "SELECT rrid FROM tg_card_issue ";
            // The match is on lk_rrid, so only a row linked to this image's driver or vehicle is
            // returned.
            SQL_File_Data = SQL_File_Data + "WHERE lk_rrid = '" + lk_rrid.ToString() + "'";
            rrDbDataReader dr = sqlCon.Query(SQL_File_Data);

            // Only the first matching row is read; any further matches are ignored.
            if (dr.Read())
            {
                if (!dr.IsDBNull(0))
                {
                    rrid = dr.GetInt32(0);
                }
            }

            // The reader is closed before returning so the connection can run later commands.
            dr.Close();

            return rrid;
        }
        /// <summary>
        /// Record lk
        /// </summary>
        public long LkRecordId
        {
            get
            {
                return this.lk_rec_id;
            }
        }

        /// <summary>
        /// Driver/Vehicle data lk
        /// </summary>
        public int LkRRID
        {
            get
            {
                return this.lk_rrid;
            }
        }

        /// <summary>
        /// users siteno
        /// </summary>
        public int UserLkSiteNo
        {
            get
            {
                return this.userLkSiteNo;
            }
        }

        /// <summary>
        /// drv vehicle siteno
        /// </summary>
        public int DriverVehicleLkSiteNo
        {
            get
            {
                return this.drvVehLkSiteNo;
            }
        }

        /// <summary>
        /// Time Image Was Imported.
        /// </summary>
        public DateTime? TimeStamp
        {
            get
            {
                return this.timestamp;
            }
        }

        /// <summary>
        /// version of the client that read the image
        /// </summary>
        public string ClientVersion
        {
            get
            {
                return clientVersion;
            }
        }

        public TachoDataSources DataSource
        {
            get
            {
                return dataSource;
            }
        }

        /// <summary>
        /// name of source
        /// </summary>
        public string DataSourceName
        {
            get
            {
                return this.dataSourceName;
            }
        }

        /// <summary>
        /// Format of the image. Example: ASC3, DDD, HEX, BIN, VUD
        /// </summary>
        public string FileFormat
        {
            get
            {
                return this.file_format;
            }
        }

        /// <summary>
        /// The image.
        /// </summary>
        public byte[] FileData
        {
            get
            {
                return this.file_data;
            }
        }
             
        /// <summary>
        /// Type of tacho the image was read from.
        /// </summary>
        public TachoTypes TachoType
        {
            get
            {
                return this.tacho_type;
            }
        }

        /// <summary>
        /// Time Image Was Uploaded.
        /// </summary>
        public DateTime? ReadFromSource
        {
            get
            {
                return this.readFromSource;
            }
        }

        /// <summary>
        /// true if the image is not from an analogue tacho
        /// </summary>
        public bool IsDigital
        {
            get
            {
                // Any type other than analog counts as digital, so driver, vehicle and any other
                // value all give true.
                return this.TachoType != TachoTypes.analog;
            }
        }
        #endregion
        
        #region prevent default constructor
        /// <summary>
        /// Sets only the connection; every other field keeps its default, so lk_rrid is 0,
        /// IdentityKnown is false and dataSource is unknown.
        /// </summary>
        internal TachoImage(SqlConnection sqlCon) 
        {
            this.sqlCon = sqlCon;
        }
        #endregion

        #region constructor
        /// <summary>
        /// Use this constructor to create a tacho image that is yet to be commited to the database.
        /// </summary>
        public TachoImage(
                        SqlConnection sqlCon,
                        int lkrrid,
                        byte[] data,
                        string fileformat,
                        TachoTypes tachotype,
                        string clientVersion,
                        TachoDataSources dataSource,
                        DateTime readFromSource,
                        string dataSourceName,
                        DateTime minDate,
                        DateTime maxDate,
                        int drvVehLkSiteNo
            )
        {
            this.sqlCon = sqlCon;
            this.lk_rec_id = 0; // it has not been saved to the DB, so it can't have a lk_record_id
                           
            this.lk_rrid = lkrrid;

            // The import time is taken when the object is built, not when it is saved.
            this.timestamp = DateTime.Now;
            this.clientVersion = clientVersion;
            this.dataSource = dataSource;
            this.file_format = fileformat;
            this.file_data = data;
            // The user's site comes from the current session at construction, so an image built in
            // one session keeps that site even if saved later.
            this.userLkSiteNo = tmSession.UserLkSiteNo;
            this.drvVehLkSiteNo = drvVehLkSiteNo;
            this.readFromSource = readFromSource;
            this.tacho_type = tachotype;                        
            this.dataSourceName = dataSourceName;
            this.minDate = minDate;
            this.maxDate = maxDate;
        }


        /// <summary>
        /// use this constructor to pass a pre-existing tacho card image from the database for further processing, eg. import to tacho_card_data, but not for writing back unaltered data to the database
        /// </summary>
        public TachoImage(
                        SqlConnection sqlCon,
                        long lkrecid,
                        int lkrrid,
                        DateTime time,
                        byte[] data,
                        bool encrypted,
                        string fileformat,
                        TachoTypes tachotype,
                        string clientVersion,
                        TachoDataSources dataSource,
                        int userLkSiteNo,
                        DateTime readFromSource,
                        string dataSourceName,
                        DateTime? minDate,
                        DateTime? maxDate,
                        int drvVehLkSiteNo
            )
        {
            this.sqlCon = sqlCon;
            this.clientVersion = clientVersion;
            this.dataSource = dataSource;

            // A loaded image carries its existing record id, so RemoveFromLocalDb deletes that
            // stored row.
            this.lk_rec_id = lkrecid;

            this.lk_rrid = lkrrid;

            this.timestamp = time;
            this.file_format = fileformat;

            this.tacho_type = tachotype;

            this.userLkSiteNo = userLkSiteNo;
            this.drvVehLkSiteNo = drvVehLkSiteNo;
            this.readFromSource = readFromSource;
            this.dataSourceName = dataSourceName;
            this.minDate = minDate;
            this.maxDate = maxDate;

            // Stored bytes are kept decrypted in memory, which is what SaveToLocalDb expects, as
            // it encrypts again on every write.
            if (encrypted)
                this.file_data = this.Enc.DecryptByteArray(data);
            else
                this.file_data = data;
        }
        #endregion

        #region *** low level database write functions ***
        /// <summary>
        /// Write DDD image to database. Cannot be unwritten.
        /// </summary>
        public bool SaveToLocalDb()
        { 
            // Timing is printed to the console in two stages: building the SQL text and running
            // it.
            Console.WriteLine("Write Card Data To Local Database.....");
            DateTime TimeStart = DateTime.Now;

            string SQL_File_Data;
            StringBuilder sb = new StringBuilder(file_data.Length + 200);
            sb.Append("INSERT INTO tg_card_img (");
            sb.Append("lk_rrid, comp_code, file_format, encrypted, client_version, user_lk_site_no, drv_veh_lk_site_no, ");
            sb.Append("read_from_source, img_state, min_date, max_date, data_source, data_source_name, file_data) ");
            sb.Append("VALUES (");
            sb.Append("'" + this.LkRRID.ToString() + "', ");
            sb.Append(SqlFunc.SqlValue(tmCompany.CompanyCode) + ", ");
            sb.Append(SqlFunc.SqlValue(this.FileFormat) + ", ");
            // Always 'TRUE', because the bytes written below are always encrypted first; a loader
            // that honours this flag will decrypt them back.
            sb.Append("'TRUE', ");
            sb.Append("'" + SqlFunc.Escape(this.clientVersion) + "', ");
            sb.Append(SqlFunc.SqlValue(this.userLkSiteNo) + ", ");
            sb.Append(SqlFunc.SqlValue(this.drvVehLkSiteNo) + ", ");
            // readFromSource is set by both public constructors, so it is written here as a quoted
            // date-time string.
            sb.Append("'" + CommonFunctions.DateTimeToString(this.readFromSource) + "', ");
            sb.Append("'" + ((int)this.imgState).ToString() + "', ");
            // The min and max dates may be null for a loaded image and go through SqlValue like
            // the other optional values.
            sb.Append(SqlFunc.SqlValue(this.minDate) + ", ");
            sb.Append(SqlFunc.SqlValue(this.maxDate) + ", ");
            sb.Append("'" + this.dataSource.ToString() + "', ");
            sb.Append(SqlFunc.SqlValue(this.dataSourceName) + ", ");
            sb.Append("'");
            // The image is encrypted and then written as one quoted literal in which each byte
            // becomes a backslash followed by its octal digits from ByteToOctal.
            byte[] encData = Enc.EncryptByteArray(this.FileData);
            foreach (byte b in encData)
            {
                sb.Append("\\" + tmFunctions.ByteToOctal(b));
            }
            sb.Append("')");
            SQL_File_Data = sb.ToString();
            TimeSpan diff = DateTime.Now.Subtract(TimeStart);
            Console.WriteLine("Time To create sql: " + diff.TotalMilliseconds.ToString());
            TimeStart = DateTime.Now;
            sqlCon.ExecuteNoReturn(SQL_File_Data);
            // The new row's auto-increment id is read back at once so that LkRecordId refers to
            // the saved row from here on.
            this.lk_rec_id = sqlCon.GetLastAutoIncrement64("tg_card_img", "lk_rec_id");
            diff = DateTime.Now.Subtract(TimeStart);
            Console.WriteLine("Time Execute SQL: " + diff.TotalMilliseconds.ToString());

            //update client accounting
            if (this.tacho_type == TachoTypes.driver)
                ClientAccounting.UpdateCardRead(this.sqlCon);
            // Driver images count as card reads and vehicle images as VU reads; analogue and other
            // types update neither counter.
            if (this.tacho_type == TachoTypes.vehicle)
                ClientAccounting.UpdateVURead(this.sqlCon);

            // Failures in the insert are not caught, so they leave as exceptions before the
            // accounting update; reaching this line means the write went through.
            return true; // otherwise would in theory be an exception

        }

        /// <summary>
        /// Returns the result of the delete, or false with a localised message when an exception is
        /// caught.
        /// </summary>
        public bool RemoveFromLocalDb(out string ErrorMsg)
        {
            ErrorMsg = string.Empty;
            try
            {
                // For an image that was never saved, lk_rec_id is still 0 and the delete targets
                // that id.
                string SQL_File_Data = "DELETE FROM tg_card_img WHERE lk_rec_id = '" + this.lk_rec_id.ToString() + "'";
                return sqlCon.ExecuteNoReturn(SQL_File_Data);
            }
            catch (Exception e)
            {
                // The message carries the record id and the exception text so the caller can
                // report which image failed.
                ErrorMsg = Language.GetText("obj.ta.tai.reci", "Remove Event Card Image % %", this.lk_rec_id.ToString(), e.Message);
                return false;
            }
        }
        #endregion

    }

    /// <summary>
    /// Handles logging of data being uploaded to the server.
    /// </summary>
    public class UploadLog
    {
        /// <summary>
        /// Keeps the connection given here for every later AddToLog call.
        /// </summary>
        public UploadLog(SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;
        }

        SqlConnection sqlCon;       
        /// <summary>
        /// Adds data being uploaded to the log
        /// </summary>
        public void AddToLog(UploadTypes uploadType, string cardNo, string driverName, string vehReg, string fileFormat, DateTime chartDate, DateTime readTime,string readBy,string clientVersion,string dataSource)
        {
            // Builds a single INSERT with every text value escaped through SqlFunc.Escape and
            // wrapped in single quotes.
            string cmd = "INSERT INTO tg_upload_log (upload_type, card_no, driver_name, vehicle_reg, ";
            cmd += "comp_code, file_format, chart_date, read_time, upload_time, ";
            cmd += "read_by, client_version, data_source) ";
            cmd += "VALUES (";
            cmd += "'" + uploadType.ToString() + "', ";
            cmd += "'" + SqlFunc.Escape(cardNo) + "', ";            
            cmd += "'" + SqlFunc.Escape(driverName) + "', ";
            cmd += "'" + SqlFunc.Escape(vehReg) + "', ";
            // The company code comes from the running company settings, not from the caller.
            cmd += "'" + SqlFunc.Escape(tmCompany.CompanyCode) + "', ";
            cmd += "'" + SqlFunc.Escape(fileFormat) + "', ";
            // DateTime.MinValue marks "no chart date" and is stored as NULL instead of a date.
            if (chartDate == DateTime.MinValue) 
                cmd += "NULL, ";
            else 
                cmd += "'" + CommonFunctions.DateToString(chartDate) + "', ";
            // The read time is stored as given, while the upload time is taken from the clock when
            // this row is written.
            cmd += "'" + CommonFunctions.DateTimeToString(readTime) + "', ";
            cmd += "'" + CommonFunctions.DateTimeToString(DateTime.Now) + "', ";            
            cmd += "'" + SqlFunc.Escape(readBy) + "', ";
            cmd += "'" + SqlFunc.Escape(clientVersion) + "', ";
            cmd += "'" + SqlFunc.Escape(dataSource) + "'";            
            cmd += ")";
            // No result is checked; a failing insert surfaces only as an exception from the
            // connection.
            sqlCon.ExecuteNoReturn(cmd);
        }
    }
}
