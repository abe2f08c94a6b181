/*
 * Represents one paper tachograph chart record and moves it between the at_chart_img row, its
 * optional at_chart_comment row and the event, vehicle-change and infringement collections that
 * are loaded and saved alongside it. Instances come from CreateFromDatabase, which reads the
 * header and comment rows, then the decrypted image bytes, then the three collections, or from
 * CreateFromScanner, which builds an unsaved chart with record id 0. Header edits are detected by
 * comparing a string-built hash with the snapshot taken at load, after an update or after Undo.
 * SaveToLocalDb needs the edit lock for stored charts, restamps the analysed and centre-field
 * stages, then writes the header and all three collections in one transaction and reports newly
 * reached stages to accounting. SetAudited adds date checks and driving-overlap checks against
 * audited local charts and the server on top of those stages.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Text;
using Npgsql;
using VelvoVex;
using VelvoVex.Controls.MessageBox;
using VelvoVex.SQL;
using TM.Server.WebService4;
using TM.Settings;

namespace TM.Objects.Tacho
{
    /// <summary>
    /// One scanned paper tachograph chart with its header fields, image bytes, events, vehicle
    /// changes and infringements. Lifecycle: scanned, then analysed, then centre field populated,
    /// then audited. Each stage is a nullable timestamp, and a stage counts as reached when its
    /// timestamp has a value.
    /// </summary>
    public class AnalogueImage : IDisposable
    {
        /// <summary>
        /// Static, so all instances share one settings object. The constructor and
        /// CreateFromScanner both reload it from their connection, and whichever load ran last is
        /// what every instance sees. CreateFromScanner reads StartPlace, EndPlace and
        /// DefaultAsScanDate from it.
        /// </summary>
        private static AnalyserSettings anlSettings;
        /// <summary>
        /// Connection behind every query, lock, transaction and accounting call in this class. It
        /// is also the one handed to the driver card issue manager and to charts opened by GetNext
        /// or GetPrevious.
        /// </summary>
        internal SqlConnection sqlCon;
        /// <summary>
        /// Set only by CreateFromDatabase when a store is passed. While it is null the navigation
        /// methods report nothing, and save and delete leave any store record untouched.
        /// </summary>
        internal AnalogueImageStore aiStore;

        /// <summary>
        /// Decoded front and back images. ChartImageFront and ChartImageBack build them lazily from
        /// fileData, Dispose disposes them, and UpdateImage drops them so the next read decodes the
        /// new bytes.
        /// </summary>
        private Bitmap imgChartFront;
        private Bitmap imgChartBack;
        private long lkRecId;
        private int? lkMemCode;
        private string vehCode = string.Empty;
        private string startPlace = string.Empty;
        private string endPlace = string.Empty;
        private string fileFormat;
        /// <summary>
        /// Plain image bytes as held in memory. They are decrypted on load and encrypted again only
        /// when written, by insertLocalDb and UpdateImage.
        /// </summary>
        private byte[] fileData;
        /// <summary>
        /// Stream the most recent Bitmap was decoded from. A GDI+ Bitmap built from a stream needs
        /// that stream open for its lifetime, which is why this is a field rather than a local and
        /// is closed only in Dispose.
        /// </summary>
        private MemoryStream fileMemStream;
        private DateTime? startDutyDate;
        /// <summary>
        /// Only the time of day of these two values is used. StartDuty and EndDuty add their
        /// TimeOfDay to StartDutyDate, and SetStartDutyTime and SetEndDutyTime store them on date
        /// 0001-01-01.
        /// </summary>
        private DateTime? startDutyTime;
        private DateTime? endDutyTime;
        private int? startOdometer;
        private int? endOdometer;
        /// <summary>
        /// Derived value with no public setter. calculateActualDistance recomputes it each time
        /// either odometer property is set.
        /// </summary>
        private int? actualDistance;
        /// <summary>
        /// Not nullable, unlike the later stages. A chart always has a scan time: CreateFromScanner
        /// sets it to now and CreateFromDatabase reads it from the row.
        /// </summary>
        private DateTime scanned;
        private string scannedBy = string.Empty;
        private DateTime? analysed;
        private DateTime? audited;
        private DateTime? centreFieldPopulated;
        private DateTime? submittedZenvavia;
        private DateTime? submittedFleetmaster;
        private string analysedBy = string.Empty;
        private string auditedBy = string.Empty;
        private string centreFieldPopulatedBy = string.Empty;
        private string submittedZenvaviaBy = string.Empty;
        private string submittedFleetmasterBy = string.Empty;
        private int? centrePointX;
        private int? centrePointY;
        private decimal? diskAngle;
        private bool gotBack;
        private bool overNight;
        private string clientVersion = string.Empty;
        private TachoDataSources dataSource = TachoDataSources.unknown;
        private string scannerName = string.Empty;
        private string comment = string.Empty;
        /// <summary>
        /// Defaults to true, matching what CreateFromDatabase uses when the chart has no comment
        /// row.
        /// </summary>
        private bool commentOnLetter = true;
        private int userLkSiteNo;
        private int? driverLkSiteNo;
        private int? agencyLkSiteNo;
        private int? lkAgencyId;

        private int? lkCustomerContract;

        private string driverName = string.Empty;
        private string vehicleReg = string.Empty;
        private Encryptor encryptor = new Encryptor();

        /// <summary>
        /// chartTimeZone is the zone being edited, and prevTimeZone is the zone as last loaded or
        /// successfully saved. The ChartTimeZone setter compares the two to decide whether events
        /// and vehicle changes need saving again.
        /// </summary>
        private string chartTimeZone = "GMT";
        private string prevTimeZone = "GMT";
        private AnalysisMethods analysisMethod;
        /// <summary>
        /// True once an at_chart_comment row is known to exist for this chart. In updateLocalDb it
        /// picks UPDATE over INSERT for the comment.
        /// </summary>
        private bool commentInDb;

        /// <summary>
        /// Set by Delete after the row is removed. SaveToLocalDb then returns true without writing
        /// anything.
        /// </summary>
        private bool isDeleted;
        /// <summary>
        /// Filled through the out parameters of SetLock. The code is needed to clear the lock in
        /// ReleaseLock, and the message is there for callers to show when the lock is refused.
        /// </summary>
        private string lockCode = string.Empty;
        private string lockMessage = string.Empty;

        /// <summary>
        /// Snapshot of getHash taken at construction, after a successful update and after Undo.
        /// IsDirty compares the current hash against it.
        /// </summary>
        private int hashValue;
        private AnalogueEventCollection eventList;
        private AnalogueVehicleCollection vehicleList;
        private AnalogueInfringementCollection infringeLsit;
        /// <summary>
        /// Used only by the LkMemberCode setter, which asks it for the chart's driver card record
        /// when a driver is assigned.
        /// </summary>
        private DriverCardIssueManager dcIssueManager;


        /// <summary>
        /// Once set to true these flags are never reset. A stage that is lost and then regained
        /// within the same instance is therefore not reported to accounting a second time.
        /// </summary>
        private bool wasAnalysed;
        private bool wasCentreField;
        private bool wasAudited;

        /// <summary>
        /// True only between a successful GetLock and the next ReleaseLock. ReadOnly, Delete and
        /// SaveToLocalDb all depend on it.
        /// </summary>
        private bool gotLock;

        /// <summary>
        /// Private, so instances come only from the two factory methods. encrypted says whether
        /// fileData arrives encrypted: CreateFromDatabase passes null bytes with true, and
        /// CreateFromScanner passes raw bytes with false. The stage timestamps passed in set the
        /// remembered stages, and so decide which stages SaveToLocalDb will later report.
        /// </summary>
        private AnalogueImage(SqlConnection sqlCon, long lkRecId, int? lkMemCode, string vehCode, string startPlace, string endPlace, DateTime? startDutyDate, DateTime? startDutyTime, DateTime? endDutyTime, int? startOdometer, int? endOdometer, int? actualDistance, DateTime scanned, DateTime? analysed, DateTime? centreFieldPopulated, DateTime? audited, DateTime? submittedZenvavia, DateTime? submittedFleetmaster, string scannedBy, string analysedBy, string centreFieldPopulatedBy, string auditedBy, string submittedZenvaviaBy, string submittedFleetmasterBy, int? centrePointX, int? centrePointY, decimal? diskAngle, bool gotBack, bool overNight, string driverName, string vehicleReg, byte[] fileData, string fileFormat, bool encrypted, string clientVersion, TachoDataSources dataSource, string scannerName, string chartTimeZone, int userLkSiteNo, int? driverLkSiteNo, int? agencyLkSiteNo, int? lkAgencyId, int? lkCustomerContract, AnalysisMethods analysisMethod, string comment, bool commentInDb, bool commentOnLetter)
        {
            this.sqlCon = sqlCon;
            // The manager is created per instance, on the same connection used for everything
            // else.
            this.dcIssueManager = new DriverCardIssueManager(sqlCon);

            anlSettings = AnalyserSettings.Load(sqlCon);

            this.lkRecId = lkRecId;
            this.fileFormat = fileFormat;

            if (fileData is not null)
            {
                if (encrypted)
                {
                    // Stored bytes are encrypted. CreateFromDatabase passes null here and loads
                    // the image later through GetImageDataFromDb.
                    this.fileData = this.encryptor.DecryptByteArray(fileData);
                }
                else
                {
                    this.fileData = fileData;
                }
            }

            this.lkMemCode = lkMemCode;
            this.vehCode = vehCode;
            this.startPlace = startPlace;
            this.endPlace = endPlace;
            this.startDutyDate = startDutyDate;
            this.startDutyTime = startDutyTime;
            this.endDutyTime = endDutyTime;
            this.startOdometer = startOdometer;
            this.endOdometer = endOdometer;
            this.actualDistance = actualDistance;
            this.scanned = scanned;
            this.analysed = analysed;
            this.centreFieldPopulated = centreFieldPopulated;
            this.audited = audited;
            this.submittedZenvavia = submittedZenvavia;
            this.submittedFleetmaster = submittedFleetmaster;
            this.scannedBy = scannedBy;
            this.analysedBy = analysedBy;
            this.centreFieldPopulatedBy = centreFieldPopulatedBy;
            this.auditedBy = auditedBy;
            this.submittedZenvaviaBy = submittedZenvaviaBy;
            this.submittedFleetmasterBy = submittedFleetmasterBy;
            this.centrePointX = centrePointX;
            this.centrePointY = centrePointY;
            this.diskAngle = diskAngle;
            this.gotBack = gotBack;
            this.overNight = overNight;
            this.driverName = driverName;
            this.vehicleReg = vehicleReg;
            this.clientVersion = clientVersion;
            this.dataSource = dataSource;
            this.scannerName = scannerName;
            this.userLkSiteNo = userLkSiteNo;
            this.driverLkSiteNo = driverLkSiteNo;
            this.agencyLkSiteNo = agencyLkSiteNo;
            this.lkCustomerContract = lkCustomerContract;
            this.lkAgencyId = lkAgencyId;
            this.chartTimeZone = chartTimeZone;
            // prevTimeZone starts equal to the loaded zone, so the ChartTimeZone setter marks
            // collections dirty only after a real change.
            this.prevTimeZone = chartTimeZone;
            this.analysisMethod = analysisMethod;
            this.comment = comment;
            this.commentInDb = commentInDb;
            this.commentOnLetter = commentOnLetter;

            // The collections receive this instance as owner and start empty. CreateFromDatabase
            // fills them after construction, so they play no part in the hash taken just below.
            this.eventList = new AnalogueEventCollection(this);
            this.vehicleList = new AnalogueVehicleCollection(this);
            this.infringeLsit = new AnalogueInfringementCollection(this);
            
            // Snapshot taken after every field is assigned, so a freshly loaded or created chart
            // reports IsDirty as false.
            this.hashValue = getHash();

            // These remember the stages already reached at load. SaveToLocalDb then reports each
            // stage to accounting only once, on the save that first reaches it.
            this.wasAnalysed = IsAnalysed;
            this.wasCentreField = IsCentreFieldPopulated;
            this.wasAudited = IsAudited;
        }

        /// <summary>
        /// Releases the decoded bitmaps, closes the current image stream and drops the byte array.
        /// The edit lock and the collections are left as they are, and ReleaseLock is a separate
        /// call.
        /// </summary>
        public void Dispose()
        {
            if (imgChartFront is not null)
            {
                imgChartFront.Dispose();
            }

            if (imgChartBack is not null)
            {
                imgChartBack.Dispose();
            }

            if (fileMemStream is not null)
            {
                fileMemStream.Close();
            }

            fileData = null;
        }

        /// <summary>
        /// Opens a chart without an image store, so StoreHasNext, StoreHasPrevious, GetNext and
        /// GetPrevious report nothing for it.
        /// </summary>
        public static AnalogueImage CreateFromDatabase(SqlConnection sqlCon, long lkRecId)
        {
            return CreateFromDatabase(sqlCon, lkRecId, null);
        }

        /// <summary>
        /// Returns null when no at_chart_img row matches both the id and the current company.
        /// Otherwise it builds the chart from the header row and the comment row, then loads the
        /// image bytes and the three collections in that order. The returned chart is complete and
        /// its header fields read as clean.
        /// </summary>
        public static AnalogueImage CreateFromDatabase(SqlConnection sqlCon, long lkRecId, AnalogueImageStore imgStore)
        {
            AnalogueImage img = null;
            rrDbDataReader dr;
            string sql;

            bool gotRecord = false;
            int? lkMemCode = null;
            string vehCode = string.Empty;
            string startPlace = string.Empty;
            string endPlace = string.Empty;
            string fileFormat = string.Empty;
            DateTime? startDutyDate = null;
            DateTime? startDutyTime = null;
            DateTime? endDutyTime = null;
            int? startOdometer = null;
            int? endOdometer = null;
            int? actualDistance = null;
            DateTime scanned = DateTime.MinValue;
            DateTime? analysed = null;
            DateTime? centreFieldPopulated = null;
            DateTime? audited = null;
            DateTime? submittedZenvavia = null;
            DateTime? submittedFleetmaster = null;
            string scannedBy = string.Empty;
            string analysedBy = string.Empty;
            string centreFieldPopulatedBy = string.Empty;
            string auditedBy = string.Empty;
            string submittedZenvaviaBy = string.Empty;
            string submittedFleetmasterBy = string.Empty;
            int? centrePointX = null;
            int? centrePointY = null;
            decimal? diskAngle = null;
            bool gotBack = false;
            bool overNight = false;
            string clientVersion = string.Empty;
            TachoDataSources dataSource = TachoDataSources.unknown;
            string driverName = string.Empty;
            string vehicleReg = string.Empty;
            string scannerName = string.Empty;
            string timeZone = string.Empty;
            int userLkSiteNo = 0;
            int? driverLkSiteNo = null;
            int? agencyLkSiteNo = null;
            int? lkAgencyId = null;

            int? lkTgCustomerContract = null;

            AnalysisMethods analysisMethod = AnalysisMethods.auto;

            string strComment = string.Empty;
            bool commentInDb = false;
            bool commentOnLetter = true;

            sql = "SELECT lk_rec_id, at_chart_img.lk_mem_code, ";
            sql += "at_chart_img.veh_code, ";
            sql += "start_place, end_place, start_duty_date, start_duty_time, end_duty_time, ";
            sql += "start_odometer, end_odometer, actual_distance, scanned, analysed, ";
            sql += "centre_field_populated, audited, submitted_zenvavia, ";
            sql += "submitted_fleetmaster, scanned_by, analysed_by, centre_field_populated_by, ";
            sql += "audited_by, submitted_zenvavia_by, submitted_fleetmaster_by, ";
            sql += "file_format, centre_point_x, centre_point_y, disk_angle, got_back, ";
            sql += "over_night, member.name, tg_vehicle.reg_no, client_version, data_source, ";
            sql += "scanner_name, timezone, user_lk_site_no, driver_lk_site_no, ";
            sql += "agency_lk_site_no, lk_agency_id, analysis_method, ";
            sql += "at_chart_img.lk_tg_customer_contract ";
            sql += "FROM at_chart_img LEFT OUTER JOIN member ";
            sql += "ON at_chart_img.lk_mem_code = member.lk_mem_code ";
            sql += "LEFT OUTER JOIN tg_vehicle ";
            sql += "ON at_chart_img.veh_code = tg_vehicle.veh_code ";
            sql += "AND at_chart_img.comp_code = tg_vehicle.comp_code ";
            // Because of the company filter, an id that belongs to another company yields null
            // even though the row exists.
            sql += "WHERE at_chart_img.lk_rec_id = '" + lkRecId.ToString() + "' ";
            sql += "AND at_chart_img.comp_code = '" + SqlFunc.Escape(tmCompany.CompanyCode) + "' ";
            
            dr = sqlCon.Query(sql);
            if (dr.Read())
            {
                gotRecord = true;
                // Ordinals follow the SELECT list: 29 is member.name, 30 the registration, 39 the
                // analysis method and 40 the contract. Adding a column anywhere but the end shifts
                // every later index.
                lkMemCode = dr.ReadNullInt(1);
                // Read by name with ToString because the joined columns can be DBNull when no
                // member or vehicle matches. DBNull.ToString() yields an empty string rather than
                // throwing.
                vehCode = dr["veh_code"].ToString();
                startPlace = dr.GetString(3);
                endPlace = dr.GetString(4);
                startDutyDate = dr.ReadNullDate(5);
                startDutyTime = dr.ReadNullDate(6);
                endDutyTime = dr.ReadNullDate(7);
                startOdometer = dr.ReadNullInt(8);
                endOdometer = dr.ReadNullInt(9);
                actualDistance = dr.ReadNullInt(10);
                scanned = dr.GetDateTime(11);
                analysed = dr.ReadNullDate(12);
                centreFieldPopulated = dr.ReadNullDate(13);
                audited = dr.ReadNullDate(14);
                submittedZenvavia = dr.ReadNullDate(15);
                submittedFleetmaster = dr.ReadNullDate(16);
                scannedBy = dr.GetString(17);
                analysedBy = dr.GetString(18);
                centreFieldPopulatedBy = dr.GetString(19);
                auditedBy = dr.GetString(20);
                submittedZenvaviaBy = dr.GetString(21);
                submittedFleetmasterBy = dr.GetString(22);
                fileFormat = dr.GetString(23);
                centrePointX = dr.ReadNullInt(24);
                centrePointY = dr.ReadNullInt(25);
                diskAngle = dr.ReadNullDecimal(26);
                gotBack = dr.GetBoolean(27);
                overNight = dr.GetBoolean(28);
                driverName = dr["name"].ToString();
                vehicleReg = dr["reg_no"].ToString();
                clientVersion = dr.GetString(31);
                // data_source and analysis_method hold enum names, written by insertLocalDb and
                // updateLocalDb through ToString, and are mapped back to enums here.
                dataSource = TachoEnums.GetTachoDataSource(dr.GetString(32));
                scannerName = dr.GetString(33);
                timeZone = dr.GetString(34);
                // user_lk_site_no is read as a plain int, while the driver and agency site numbers
                // and the agency id may be null.
                userLkSiteNo = dr.GetInt32(35);
                driverLkSiteNo = dr.ReadNullInt(36);
                agencyLkSiteNo = dr.ReadNullInt(37);
                lkAgencyId = dr.ReadNullInt(38);
                lkTgCustomerContract = dr.ReadNullInt(40);
                
                analysisMethod = (AnalysisMethods)CommonFunctions.StringToEnum(typeof(AnalysisMethods), dr.GetString(39));
            }
            dr.Close();

            // The comment row is looked up by chart id. When none exists, commentInDb stays false
            // and commentOnLetter keeps its default of true, so a later save inserts a row only if
            // a comment has been typed.
            sql = "SELECT comment, show_on_infringement_letter FROM at_chart_comment ";
            sql += "WHERE lk_img_id = '" + lkRecId.ToString() + "' ";
            dr = sqlCon.Query(sql);
            if (dr.Read())
            {
                strComment = dr.GetString(0);
                commentOnLetter = dr.GetBoolean(1);
                commentInDb = true;
            }
            dr.Close();

            // With no header row, nothing more is loaded and img stays null, whatever the comment
            // query found.
            if (gotRecord)
            {
                // File bytes go in as null with encrypted true. The bytes are fetched and
                // decrypted just below by GetImageDataFromDb.
                img = new AnalogueImage(sqlCon, lkRecId, lkMemCode, vehCode, startPlace, endPlace, startDutyDate, startDutyTime, endDutyTime, startOdometer, 
                    endOdometer, actualDistance, scanned, analysed, centreFieldPopulated, audited, submittedZenvavia, submittedFleetmaster, scannedBy, analysedBy, 
                    centreFieldPopulatedBy, auditedBy, submittedZenvaviaBy, submittedFleetmasterBy, centrePointX, centrePointY, diskAngle, gotBack, overNight,
                    driverName, vehicleReg, null, fileFormat, true, clientVersion, dataSource, scannerName, timeZone, userLkSiteNo, driverLkSiteNo, 
                    agencyLkSiteNo, lkAgencyId, lkTgCustomerContract, analysisMethod, strComment, commentInDb, commentOnLetter);

                // The store is attached before the collections load. Every later save, delete and
                // navigation call goes through it.
                img.aiStore = imgStore;
                img.GetImageDataFromDb();
                // Collections are loaded after construction, so the hash snapshot covers only
                // header fields. The collections track their own dirty state, which Undo checks.
                img.Events.LoadEventsFromDatabase();
                img.VehicleList.LoadVehiclesFromDatabase();
                img.InfringeList.LoadEventsFromDatabase();
            }

            return img;
        }

        /// <summary>
        /// Builds an unsaved chart with record id 0, so InDatabase is false until the first
        /// SaveToLocalDb inserts it. Start and end places come from the analyser settings, the scan
        /// time is now, and the scanning user is the current client user.
        /// </summary>
        public static AnalogueImage CreateFromScanner(SqlConnection sqlCon, bool gotBack, byte[] fileData, string fileFormat, string clientVersion, TachoDataSources dataSource, string scannerName)
        {

            anlSettings = AnalyserSettings.Load(sqlCon);

            int? lkMemCode = null;
            // Worker users get charts assigned to themselves at scan time.
            if (tmSession.AccessRights.IsWorker)
            {
                lkMemCode = tmSession.UserLkMemCode;
            }

            DateTime? analysed = null;
            DateTime? centreFieldPopulated = null;
            DateTime? audited = null;
            DateTime? submittedZenvavia = null;
            DateTime? submittedFleetmaster = null;

            DateTime? scannedDate = null;
            // If the setting is on, the chart date defaults to the scan date.
            if (anlSettings.DefaultAsScanDate)
            {
                scannedDate = DateTime.Now.Date;
            }

            // encrypted is false because scanner bytes arrive plain; they are encrypted only when
            // insertLocalDb writes them. The time zone argument is an empty string, so
            // chartTimeZone and prevTimeZone both start empty.
            AnalogueImage img = new AnalogueImage(sqlCon, 0, lkMemCode, string.Empty, anlSettings.StartPlace,
                anlSettings.EndPlace, scannedDate, null, null, null, null, null, DateTime.Now,
                analysed, centreFieldPopulated, audited, submittedZenvavia, submittedFleetmaster,
                ClientSettings.UserName, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                null, null, null, gotBack, false, string.Empty, string.Empty, fileData, fileFormat, false, 
                clientVersion, dataSource, scannerName, string.Empty, tmSession.UserLkSiteNo, null, null, null, null, 
                AnalysisMethods.auto, string.Empty, false, true);

            // The scan is counted in accounting as soon as the object exists, before and
            // regardless of any save.
            ClientAccounting.UpdateChartScanned(sqlCon);

            return img;
        }

        #region properties

        public long LkRecordId
        {
            get
            {
                return this.lkRecId;
            }
        }

        public string FileFormat
        {
            get
            {
                return this.fileFormat;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return this.isDeleted;
            }
        }

        public byte[] FileData
        {
            get
            {
                return this.fileData;
            }
        }

        public DateTime Scanned
        {
            get 
            { 
                return this.scanned; 
            }
        }

        public string ScannedBy
        {
            get 
            { 
                return this.scannedBy; 
            }
        }

        public int UserLkSiteNo
        {
            get 
            { 
                return this.userLkSiteNo;
            }
            set 
            {
                this.userLkSiteNo = value;
            }
        }

        public int? DriverLkSiteNo
        {
            get 
            {
                return this.driverLkSiteNo;
            }
            set
            {
                this.driverLkSiteNo = value;
            }
        }

        public int? AgencyLkSiteNo
        {
            get 
            {
                return this.agencyLkSiteNo;
            }
            set
            {
                this.agencyLkSiteNo = value;
            }
        }

        public int? LkAgencyId
        {
            get
            {
                return this.lkAgencyId;
            }
            set
            {
                this.lkAgencyId = value;
            }
        }

        public int? LkCustomerContract
        {
            get
            {
                return this.lkCustomerContract;
            }
            set
            {
                this.lkCustomerContract = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        public bool CommentOnLetter
        {
            get
            {
                return this.commentOnLetter;
            }
            set
            {
                this.commentOnLetter = value;
            }
        }

        public AnalogueEventCollection Events
        {
            get
            {
                return this.eventList;
            }
        }

        public bool ReadOnly
        {
            get
            {
                // An audited chart is always read-only, and so is any chart not locked by this
                // instance.
                if (IsAudited || !GotLock)
                {
                    return true;
                }
                return false;
            }
        }

        public AnalogueVehicleCollection VehicleList
        {
            get
            {
                return this.vehicleList;
            }
        }

        public AnalogueInfringementCollection InfringeList
        {
            get
            {
                return this.infringeLsit;
            }
        }

        /// <summary>
        /// Decodes the front image on first access and caches it. A stored chart with no bytes in
        /// memory fetches them from the database first, and an unsaved chart with no bytes returns
        /// null. Because gotBack is part of the hash, finding a second page here can make a chart
        /// read as dirty just by being displayed.
        /// </summary>
        public Image ChartImageFront
        {
            get
            {
                if (imgChartFront is null)
                {
                    if ((fileData is null) && this.InDatabase)
                    {
                        this.GetImageDataFromDb();
                    }

                    if (fileData is not null)
                    {
                        fileMemStream = new MemoryStream(fileData);
                        imgChartFront = new Bitmap(fileMemStream);

                        // A multi-page image means the chart has a back side.
                        if (imgChartFront.GetFrameCount(FrameDimension.Page) > 1)
                        {
                            this.gotBack = true;
                        }

                        // Cropping large tiff/AC images to begin with
                        if (this.shouldCropImage(imgChartFront))
                        {
                            int amount = 12;
                            fileMemStream.Position = 0;
                            Rectangle rect = new Rectangle(0, 0, imgChartFront.Width, imgChartFront.Height);
                            Bitmap im = imgChartFront.Clone(rect, imgChartFront.PixelFormat);
                            ImageProcessor ip = new ImageProcessor();
                            im = ip.Crop(imgChartFront, amount);
                            Console.WriteLine("Cropped Image by: " + amount.ToString());

                            if (im is not null && im.PixelFormat != PixelFormat.DontCare)
                            {
                                imgChartFront = im;
                            }
                            im.Dispose();
                        }

                        // The resize runs on whatever image imgChartFront holds at this point.
                        if (this.shouldResizeImage())
                        {
                            int squareSize = Math.Min(imgChartFront.Width, imgChartFront.Height);
                            // The scaled copy is a single-frame bitmap. That is why ChartImageBack
                            // decodes fileData again instead of reading the second page from this
                            // object.
                            imgChartFront = new Bitmap(imgChartFront, squareSize, squareSize);
                        }
                        
                    }
                }
                return imgChartFront;
            }
        }

        

        /// <summary>
        /// Decodes a separate bitmap from fileData and selects its second page. Unlike the front,
        /// it never fetches bytes from the database, so it returns null while fileData is null or
        /// GotBack is false. A gotBack flag that was false can turn true when ChartImageFront finds
        /// a second page.
        /// </summary>
        public Image ChartImageBack
        {
            get
            {
                if ((imgChartBack is null) && this.GotBack && (fileData is not null))
                {
                    // A new stream replaces fileMemStream, so after both getters have run the
                    // field holds the back image's stream.
                    fileMemStream = new MemoryStream(fileData);
                    imgChartBack = new Bitmap(fileMemStream);

                    // The back is shown only when the file has exactly two pages. Any other count
                    // leaves it null.
                    if (imgChartBack.GetFrameCount(FrameDimension.Page) == 2)
                    {
                        // Page indexes start at 0, so 1 selects the second page.
                        imgChartBack.SelectActiveFrame(FrameDimension.Page, 1);
                    }
                    else
                    {
                        imgChartBack.Dispose();
                        imgChartBack = null;
                    }
                }
                return imgChartBack;
            }
        }

        /// <summary>
        /// Reads imgChartFront directly, so it is called only after that bitmap exists. An exactly
        /// square image returns false at once.
        /// </summary>
        private bool shouldResizeImage()
        {
            if (imgChartFront.Width == imgChartFront.Height)
            {
                return false;
            }

            // Both bounds are strict. 1100x1000 gives a float ratio of 1.1, which fails the < 1.1
            // test, so that image is left unscaled.
            float ratio = (float)imgChartFront.Width / (float)imgChartFront.Height;

            // Nearly square images, with a width-to-height ratio between 0.9 and 1.1, are scaled
            // to the shorter side. For example, 1000x950 becomes 950x950.
            if (ratio < 1.1 && ratio > 0.9)
            {
                return true;
            }
            return false;
        }


        private bool shouldCropImage(Bitmap bmp)
        {
            return false;
        } 

        /// <summary>
        /// The setter does nothing when the value is unchanged, not even a name lookup. On a change
        /// it refreshes DriverName from the local cache, or clears it for null, and then looks up
        /// the driver card record for the new driver.
        /// </summary>
        public int? LkMemberCode
        {
            get
            {
                return this.lkMemCode;
            }
            set
            {
                if (this.lkMemCode != value)
                {
                    this.lkMemCode = value;
                    // The name is refreshed before the card lookup, so it is up to date even when
                    // that lookup fails.
                    this.setDriverName();
                    if (lkMemCode.HasValue)
                    {
                        try
                        {
                            // A failed driver card lookup is logged and does not block the driver
                            // change.
                            this.dcIssueManager.GetChartLkRrid(lkMemCode.Value);
                        }
                        catch (Exception ex)
                        {
                            TM.Server.tmMessage.LogError(ex, "AnalogueImage - SetDriver");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only a real change refreshes the registration from the cache and marks the event
        /// collection dirty. Assigning the same code does nothing.
        /// </summary>
        public string VehicleCode
        {
            get
            {
                return this.vehCode;
            }
            set
            {
                if (this.vehCode != value)
                {
                    this.vehCode = value;
                    this.setVehicleRegistration();
                    this.Events.setEventsDirty();
                }
            }
        }

        public string StartPlace
        {
            get
            {
                return this.startPlace;
            }
            set
            {
                this.startPlace = value;
            }
        }

        public string EndPlace
        {
            get
            {
                return this.endPlace;
            }
            set
            {
                this.endPlace = value;
            }
        }

        public DateTime? StartDutyDate
        {
            get
            {
                return this.startDutyDate;
            }
            set
            {
                this.startDutyDate = value;
            }
        }

        /// <summary>
        /// Read-only here. The value is set through SetStartDutyTime, which strips the date part.
        /// </summary>
        public DateTime? StartDutyTime
        {
            get
            {
                return this.startDutyTime;
            }
        }

        public DateTime? EndDutyTime
        {
            get
            {
                return this.endDutyTime;
            }
        }

        public int? StartOdometer
        {
            get
            {
                return this.startOdometer;
            }
            // Each odometer set recomputes ActualDistance straight away. Setting start and then
            // end gives the difference after the second call.
            set
            {
                this.startOdometer = value;
                this.calculateActualDistance();
            }
        }

        public int? EndOdometer
        {
            get
            {
                return this.endOdometer;
            }
            set
            {
                this.endOdometer = value;
                this.calculateActualDistance();
            }
        }

        public int? ActualDistance
        {
            get
            {
                return this.actualDistance;
            }
        }

        public bool IsAnalysed
        {
            get
            {
                return this.analysed.HasValue;
            }
        }

        public bool IsCentreFieldPopulated
        {
            get 
            {
                return this.centreFieldPopulated.HasValue;
            }
        }

        public bool IsAudited
        {
            get
            {
                return this.audited.HasValue;
            }
        }

        public bool IsSubmittedZenvavia
        {
            get
            {
                return this.submittedZenvavia.HasValue;
            }
        }

        public bool IsSubmittedFleetmaster
        {
            get
            {
                return this.submittedFleetmaster.HasValue;
            }
        }

        public bool HasCentrePoint
        {
            get
            {
                if (this.CentrePointX.HasValue && this.CentrePointY.HasValue)
                {
                    return true;
                }
                return false;
            }
        }

        public bool HasDiskAngle
        {
            get
            {
                return this.DiskAngle.HasValue;
            }
        }

        /// <summary>
        /// A raw setter that does not touch AnalysedBy. On the next save, checkAnalysed overwrites
        /// a manually set value whenever it disagrees with the event sequence, and clears it on an
        /// incomplete chart.
        /// </summary>
        public DateTime? Analysed
        {
            get
            {
                return this.analysed;
            }
            set 
            {
                this.analysed = value;
            }
        }

        public DateTime? Audited
        {
            get
            {
                return this.audited;
            }
            set
            {
                this.audited = value;
            }
        }

        /// <summary>
        /// Whatever is set here is replaced on every save. checkCentreField restamps it with the
        /// current time and user when the centre field checks pass, and clears it when they fail.
        /// </summary>
        public DateTime? CentreField
        {
            get { return this.centreFieldPopulated; }
            set { this.centreFieldPopulated = value; }
        }

        public DateTime? SubmittedZenvavia
        {
            get
            {
                return this.submittedZenvavia;
            }
            set
            {
                this.submittedZenvavia = value;
            }
        }

        public DateTime? SubmittedFleetmaster
        {
            get
            {
                return this.submittedFleetmaster;
            }
            set
            {
                this.submittedFleetmaster = value;
            }
        }

        public string AnalysedBy
        {
            get
            {
                return this.analysedBy;
            }
            set
            {
                this.analysedBy = value;
            }
        }

        public string CentreFieldBy
        {
            get { return this.centreFieldPopulatedBy; }
            set { this.centreFieldPopulatedBy = value; }
        }

        public string AuditedBy
        {
            get
            {
                return this.auditedBy;
            }
            set
            {
                this.auditedBy = value;
            }
        }

        public string SubmittedZenvaviaBy
        {
            get
            {
                return this.submittedZenvaviaBy;
            }
            set
            {
                this.submittedZenvaviaBy = value;
            }
        }

        public string SubmittedFleetmasterBy
        {
            get
            {
                return this.submittedFleetmasterBy;
            }
            set
            {
                this.submittedFleetmasterBy = value;
            }
        }

        public int? CentrePointX
        {
            get
            {
                return this.centrePointX;
            }
            set
            {
                this.centrePointX = value;
            }
        }

        public int? CentrePointY
        {
            get
            {
                return this.centrePointY;
            }
            set
            {
                this.centrePointY = value;
            }
        }

        public decimal? DiskAngle
        {
            get
            {
                return this.diskAngle;
            }
            set
            {
                this.diskAngle = value;
            }
        }

        public bool GotBack
        {
            get
            {
                return this.gotBack;
            }
            set
            {
                this.gotBack = value;
            }
        }

        public bool OverNight
        {
            get
            {
                return this.overNight;
            }
            set
            {
                this.overNight = value;
            }
        }

        public string ClientVersion
        {
            get
            {
                return this.clientVersion;
            }
            set
            {
                this.clientVersion = value;
            }
        }

        /// <summary>
        /// Fixed when the chart is created or loaded; there is no setter.
        /// </summary>
        public TachoDataSources DataSource
        {
            get 
            { 
                return this.dataSource; 
            }
        }

        public string ScannerName
        {
            get
            {
                return this.scannerName;
            }
        }

        public string DriverName
        {
            get
            {
                return this.driverName;
            }
        }

        public string VehicleRegistration
        {
            get
            {
                return this.vehicleReg;
            }
        }

        public string ChartTimeZone
        {
            get
            {
                return this.chartTimeZone;
            }
            set
            {
                this.chartTimeZone = value;
                // A changed zone marks events and vehicle changes dirty so they are saved again
                // against the new zone.
                if (chartTimeZone != prevTimeZone)
                {
                    Events.setEventsDirty();
                    VehicleList.setEventsDirty();
                }
            }
        }

        /// <summary>
        /// Exposes the zone as last loaded or successfully saved, so callers can compare it with
        /// ChartTimeZone before a save.
        /// </summary>
        public string PrevTimeZone
        {
            get 
            {
                return this.prevTimeZone;
            }
        }

        public AnalysisMethods AnalysisMethod
        {
            get
            {
                return this.analysisMethod;
            }
            set
            {
                this.analysisMethod = value;
            }
        }

        /// <summary>
        /// Compares the current header hash with the stored snapshot. Event, vehicle and
        /// infringement changes are tracked separately by each collection's own IsDirty.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (this.hashValue != this.getHash())
                {
                    return true;
                }
                return false;
            }
        }

        public bool InDatabase
        {
            get
            {
                // An id of 0 means the chart has not been inserted yet.
                if (this.lkRecId > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The lock is not consulted here. Delete refuses separately when this instance does not
        /// hold the lock.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                // An audited chart can never be deleted, whatever the user's rights.
                if (this.IsAudited == true)
                {
                    return false;
                }

                if (tmSession.AccessRights.ChartAdminRights == true)
                {
                    return true;
                }

                if (tmSession.AccessRights.IsAdministrator == true)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns a localised label. Manual wins whenever it is set, auto is shown only when the
        /// chart has events, and an auto chart with no events gives an empty string.
        /// </summary>
        public string GetAnalysisMethod()
        {
            if (this.AnalysisMethod == AnalysisMethods.manual)
            {
                return Language.GetText("an.analmethod.manual", "Manual");
            }
            else if (this.Events.Count > 0)
            {
                return Language.GetText("an.analmethod.auto", "Auto");
            }
            else
            {
                return string.Empty;
            }
        }

        public TimeSpan TimeZoneOffset
        {
            get
            {
                if (StartDutyDate.HasValue)
                {
                    // The offset is that of the local machine's zone on the chart date, not of
                    // ChartTimeZone.
                    return TimeZone.CurrentTimeZone.GetUtcOffset(StartDutyDate.Value);
                }
                return new TimeSpan(0L);
            }
        }

        public void SetStartDutyTime(DateTime dt)
        {
            // Only the time of day is kept, on date 0001-01-01. StartDuty and EndDuty join it to
            // StartDutyDate. For example, 14:35:20 is stored as 0001-01-01 14:35:20.
            this.startDutyTime = new DateTime?(new DateTime(1, 1, 1, dt.Hour, dt.Minute, dt.Second));
        }

        /// <summary>
        /// Same convention as SetStartDutyTime. Milliseconds are dropped, so 22:10:05.750 is stored
        /// as 0001-01-01 22:10:05.
        /// </summary>
        public void SetEndDutyTime(DateTime dt)
        {
            this.endDutyTime = new DateTime?(new DateTime(1, 1, 1, dt.Hour, dt.Minute, dt.Second));
        }

        #endregion

        #region Load from database

        /// <summary>
        /// Reads the stored byte count first, then copies that many bytes from ordinal 1 into a
        /// buffer of that size and decrypts them into fileData. When no row matches, fileData keeps
        /// whatever it held before.
        /// </summary>
        private void GetImageDataFromDb()
        {
            string strSql = "SELECT length(file_data) as file_length, file_data FROM at_chart_img WHERE lk_rec_id = " + this.lkRecId.ToString();
            rrDbDataReader dr = sqlCon.Query(strSql);
            byte[] buf;
            if (dr.Read())
            {
                // The length is read first to size the buffer for the bytea column.
                int length = dr.GetInt32(0);
                buf = new byte[length];
                dr.GetBytes(1, 0, buf, 0, length);
                this.fileData = this.encryptor.DecryptByteArray(buf);
            }
            dr.Close();
            buf = null;
        }

        #endregion

        #region Lock

        /// <summary>
        /// Asks the lock service only when this instance does not already hold the lock, so
        /// repeated calls return true without renewing it. On refusal gotLock stays false and
        /// lockMessage carries the text SetLock returned.
        /// </summary>
        public bool GetLock()
        {
            if (!this.gotLock)
            {
                VelvoVex.Data.rrDataLock rrLock = new VelvoVex.Data.rrDataLock(this.sqlCon);
                this.gotLock = rrLock.SetLock((int)this.lkRecId, "at_chart_img", VelvoVex.Data.LockTypes.Editing, out lockCode, out lockMessage);
            }
            return this.gotLock;
        }

        /// <summary>
        /// Does nothing unless this instance holds the lock. After clearing it, the code and
        /// message are emptied so a later GetLock starts fresh.
        /// </summary>
        public void ReleaseLock()
        {
            if (this.gotLock)
            {
                VelvoVex.Data.rrDataLock rrLock = new VelvoVex.Data.rrDataLock(this.sqlCon);
                rrLock.ClearLock("at_chart_img", this.lockCode);
                this.gotLock = false;
                this.lockCode = string.Empty;
                this.lockMessage = string.Empty;
            }
        }

        public bool GotLock
        {
            get
            {
                return this.gotLock;
            }
        }

        public string LockCode
        {
            get
            {
                return this.lockCode;
            }
        }

        public string LockMessage
        {
            get
            {
                return this.lockMessage;
            }
        }

        #endregion

        /// <summary>
        /// Shows a message box and returns false on the first failing date rule; a chart with no
        /// date passes. Comparing the date part with DateTime.Now lets today through, since today's
        /// midnight is never after now, and rejects tomorrow.
        /// </summary>
        public bool Validate()
        {
            if (this.StartDutyDate.HasValue)
            {
                if (this.StartDutyDate.Value.Date > DateTime.Now)
                {
                    rrMessageBox.Show(Language.GetText("obj.ta.alog.cdcbg", "Chart date cannot be greater than today."));
                    return false;
                }

                if (this.StartDutyDate.Value.Year < (DateTime.Now.Year - 5))
                {
                    rrMessageBox.Show(Language.GetText("obj.ta.alog.cdmbwt", "Chart date must be within the last 10 years."));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Order matters here. The lock is secured first and a failure throws, a deleted chart
        /// returns true, and a failed validation returns false before any transaction. Then the
        /// stage checks update the timestamps. The header and the three collections are written in
        /// one transaction, and the image store and accounting updates follow after it ends.
        /// </summary>
        public bool SaveToLocalDb()
        {
            bool saved = true;

            // Saving an existing record requires the write lock. New records have no row to lock
            // yet.
            if (this.InDatabase && !gotLock)
            {
                if (!this.GetLock())
                {
                    throw new Exception("You can't save your changes to this chart as your lock has expired.");
                }
            }

            // A deleted chart is not written again, and this is reported as success.
            if (isDeleted)
            {
                return true;
            }

            if (!this.Validate())
            {
                return false;
            }

            // Stage checks run before the transaction so the new stage timestamps are included in
            // the hash and in the update.
            this.checkAnalysed();
            string msg;
            this.checkCentreField(out msg);
            // The transaction covers the header write and the three collection saves. A false from
            // any of them skips the rest and rolls everything back.
            sqlCon.BeginTransaction();
            int prevHash = this.hashValue;
            try
            {

            // A new chart is always inserted, with no dirty check, and gets its record id before
            // the collections are saved.
            if (this.InDatabase == false)
            {
                saved = this.insertLocalDb();
            }
            else
            {
                // A stored chart whose header hash is unchanged skips the header update but still
                // saves its collections.
                if (this.IsDirty)
                {
                    saved = this.updateLocalDb();
                    // The hash is refreshed so the chart reads as clean after the update.
                    this.hashValue = this.getHash();
                }
            }

            if (saved)
            {
                saved = this.Events.Save();
            }

            if (saved)
            {
                saved = this.InfringeList.Save();
            }

            if (saved)
            {
                saved = this.VehicleList.Save();
            }

            if (saved)
            {
                sqlCon.Commit();
            }
            else 
            {
                // Restoring the old snapshot keeps the header reading as dirty, so the next save
                // attempts the update again.
                this.hashValue = prevHash;
                sqlCon.Rollback();
            }
            }
            catch
            {
                // Any exception rolls back, restores the snapshot and is rethrown, so the code
                // after the try block never runs on that path.
                this.hashValue = prevHash;
                sqlCon.Rollback();
                throw;
            }

            // Runs whether the save succeeded or not, so the store record mirrors the in-memory
            // fields.
            this.updateImageStore();

            if (saved)
            {
                // Only a successful save accepts the time zone, so after a failed save the events
                // stay dirty for the next attempt.
                this.prevTimeZone = this.chartTimeZone;
            }

            // These accounting updates run after the commit or rollback, outside the transaction.
            if (!wasAnalysed && this.IsAnalysed)
            {
                ClientAccounting.UpdateChartAnalysed(sqlCon);
                wasAnalysed = true;
            }

            if (!wasCentreField && this.IsCentreFieldPopulated)
            {
                ClientAccounting.UpdateChartCentreField(sqlCon);
                wasCentreField = true;
            }

            if (!wasAudited && this.IsAudited)
            {
                ClientAccounting.UpdateChartAudit(sqlCon);
                wasAudited = true;
            }

            return saved;
        }

        /// <summary>
        /// Writes a new header row with named parameters, reads back the generated id, and adds a
        /// comment row when there is comment text. Returns true when the id read back is positive.
        /// </summary>
        private bool insertLocalDb()
        {
            DateTime timeNow = DateTime.Now;
            byte[] uudata;

            string strSql;

            TimeSpan ts;

            NpgsqlCommand ObjNpgsqlCommand = new NpgsqlCommand();
            // The column list and the VALUES list must stay in the same order. filedata must stay
            // the last parameter added, because its value is set by position.
            strSql = "INSERT INTO at_chart_img (lk_mem_code, veh_code, comp_code, start_place, end_place, user_lk_site_no, driver_lk_site_no, agency_lk_site_no, lk_agency_id, lk_tg_customer_contract, start_duty_date, start_duty_time, end_duty_time, start_odometer, end_odometer, actual_distance, scanned, analysed, centre_field_populated, audited, submitted_zenvavia, submitted_fleetmaster, scanned_by, analysed_by, centre_field_populated_by, audited_by, submitted_zenvavia_by, submitted_fleetmaster_by, centre_point_x, centre_point_y, disk_angle, got_back, over_night, client_version, data_source, scanner_name, timezone, analysis_method, file_format, file_data) VALUES (:lkmemcode, :vehcode, :compcode, :startplace, :endplace, :userlksiteno, :driverlksite_no, :agencylksiteno, :lkagencyid, :lktgcustomercontract, :startdutydate, :startdutytime, :enddutytime, :startodometer, :endodometer, :actualdistance, :scanned, :analysed, :centrefieldpopulated, :audited, :submittedzenvavia, :submittedfleetmaster, :scannedby, :analysedby, :centrefieldpopulatedby, :auditedby, :submittedzenvaviaby, :submittedfleetmasterby, :centrepointx, :centrepointy, :diskangle, :gotback, :overnight, :clientversion, :datasource, :scannername, :tz, :analysismethod, :fileformat, :filedata)";

            ObjNpgsqlCommand.CommandText = strSql;
            ObjNpgsqlCommand.Parameters.Add("lkmemcode", this.LkMemberCode);
            ObjNpgsqlCommand.Parameters.Add("vehcode", this.VehicleCode);
            ObjNpgsqlCommand.Parameters.Add("compcode", tmCompany.CompanyCode);
            ObjNpgsqlCommand.Parameters.Add("startplace", this.startPlace);
            ObjNpgsqlCommand.Parameters.Add("endplace", this.endPlace);
            ObjNpgsqlCommand.Parameters.Add("userlksiteno", this.userLkSiteNo);
            ObjNpgsqlCommand.Parameters.Add("driverlksite_no", this.driverLkSiteNo);
            ObjNpgsqlCommand.Parameters.Add("agencylksiteno", this.agencyLkSiteNo);
            ObjNpgsqlCommand.Parameters.Add("lkagencyid", this.lkAgencyId);
            ObjNpgsqlCommand.Parameters.Add("lktgcustomercontract", this.lkCustomerContract);
            ObjNpgsqlCommand.Parameters.Add("startdutydate", this.startDutyDate);
            ObjNpgsqlCommand.Parameters.Add("startdutytime", this.startDutyTime);
            ObjNpgsqlCommand.Parameters.Add("enddutytime", this.endDutyTime);
            ObjNpgsqlCommand.Parameters.Add("startodometer", this.startOdometer);
            ObjNpgsqlCommand.Parameters.Add("endodometer", this.endOdometer);
            ObjNpgsqlCommand.Parameters.Add("actualdistance", this.actualDistance);
            ObjNpgsqlCommand.Parameters.Add("scanned", this.scanned);
            ObjNpgsqlCommand.Parameters.Add("analysed", this.analysed);
            ObjNpgsqlCommand.Parameters.Add("centrefieldpopulated", this.centreFieldPopulated);
            ObjNpgsqlCommand.Parameters.Add("audited", this.audited);
            ObjNpgsqlCommand.Parameters.Add("submittedzenvavia", this.submittedZenvavia);
            ObjNpgsqlCommand.Parameters.Add("submittedfleetmaster", this.SubmittedFleetmaster);
            ObjNpgsqlCommand.Parameters.Add("scannedby", this.scannedBy);
            ObjNpgsqlCommand.Parameters.Add("analysedby", this.analysedBy);
            ObjNpgsqlCommand.Parameters.Add("centrefieldpopulatedby", this.centreFieldPopulatedBy);
            ObjNpgsqlCommand.Parameters.Add("auditedby", this.auditedBy);
            ObjNpgsqlCommand.Parameters.Add("submittedzenvaviaby", this.submittedZenvaviaBy);
            ObjNpgsqlCommand.Parameters.Add("submittedfleetmasterby", this.submittedFleetmasterBy);
            ObjNpgsqlCommand.Parameters.Add("centrepointx", this.centrePointX);
            ObjNpgsqlCommand.Parameters.Add("centrepointy", this.centrePointY);
            ObjNpgsqlCommand.Parameters.Add("diskangle", this.DiskAngle);
            ObjNpgsqlCommand.Parameters.Add("gotback", this.GotBack);
            ObjNpgsqlCommand.Parameters.Add("overnight", this.overNight);
            ObjNpgsqlCommand.Parameters.Add("clientversion", this.clientVersion);
            // Enums are stored by name so that CreateFromDatabase can map them back from strings.
            ObjNpgsqlCommand.Parameters.Add("datasource", this.dataSource.ToString());
            ObjNpgsqlCommand.Parameters.Add("scannername", this.scannerName);
            ObjNpgsqlCommand.Parameters.Add("tz", this.chartTimeZone);
            ObjNpgsqlCommand.Parameters.Add("analysismethod", this.analysisMethod.ToString());
            ObjNpgsqlCommand.Parameters.Add("fileformat", this.fileFormat);

            // Only the stored copy is encrypted; fileData itself stays plain.
            uudata = this.encryptor.EncryptByteArray(this.fileData);
            ObjNpgsqlCommand.Parameters.Add("filedata", NpgsqlTypes.NpgsqlDbType.Bytea);
            // Index 39 is the 40th parameter, filedata, which is added as bytea so the encrypted
            // bytes go in as binary.
            ObjNpgsqlCommand.Parameters[39].Value = uudata;

            Console.WriteLine("Insert Chart Image : SQL Length {0}", strSql.Length);
            sqlCon.Execute(ObjNpgsqlCommand);
            uudata = null;
            
            // The new id must be read before the comment insert, which keys its row on it.
            this.lkRecId = sqlCon.GetLastAutoIncrement64("at_chart_img", "lk_rec_id");
            // ts is measured from timeNow at the top of the method, so it covers building the
            // command, the insert and the id lookup.
            ts = DateTime.Now.Subtract(timeNow);
            Console.WriteLine("Get lk id   : " + ts.TotalMilliseconds.ToString());
            Console.WriteLine("--------------------------------------");

            // A row is written only for a non-empty comment. commentInDb then makes later saves
            // update that row instead of inserting another.
            if (this.comment != string.Empty)
            {
                strSql = "INSERT INTO at_chart_comment (";
                strSql += "lk_img_id, comment, show_on_infringement_letter, last_update) VALUES (";
                strSql += "'" + this.lkRecId.ToString() + "', ";
                strSql += "'" + SqlFunc.Escape(this.comment) + "', ";
                strSql += "'" + this.commentOnLetter.ToString() + "', ";
                strSql += "NOW())";
                sqlCon.ExecuteNoReturn(strSql);
                this.commentInDb = true;
            }
            
            return (this.lkRecId > 0);
        }

        /// <summary>
        /// Rewrites every header column from the in-memory fields and always returns true. A
        /// database error surfaces as an exception, which SaveToLocalDb turns into a rollback.
        /// Image bytes are not part of this statement and change only through UpdateImage.
        /// </summary>
        private bool updateLocalDb()
        {
            string sql = string.Empty;
            sql += "UPDATE at_chart_img SET ";
            sql += "lk_mem_code = " + SqlFunc.SqlValue(this.LkMemberCode) + ", ";
            sql += "veh_code = '" + SqlFunc.Escape(this.VehicleCode) + "', ";
            // comp_code is rewritten with the current company on each update.
            sql += "comp_code = '" + SqlFunc.Escape(tmCompany.CompanyCode) + "', ";
            sql += "start_place = '" + SqlFunc.Escape(this.startPlace) + "', ";
            sql += "end_place = '" + SqlFunc.Escape(this.endPlace) + "', ";
            sql += "start_duty_date = " + SqlFunc.SqlValue(this.startDutyDate) + ", ";
            sql += "start_duty_time = " + SqlFunc.SqlValue(this.startDutyTime) + ", ";
            sql += "end_duty_time = " + SqlFunc.SqlValue(this.endDutyTime) + ", ";
            sql += "start_odometer = " + SqlFunc.SqlValue(this.startOdometer) + ", ";
            sql += "end_odometer = " + SqlFunc.SqlValue(this.endOdometer) + ", ";
            sql += "actual_distance = " + SqlFunc.SqlValue(this.actualDistance) + ", ";
            sql += "scanned = " + SqlFunc.SqlValue(this.scanned) + ", ";
            sql += "analysed = " + SqlFunc.SqlValue(this.analysed) + ", ";
            sql += "centre_field_populated = " + SqlFunc.SqlValue(this.centreFieldPopulated) + ", ";
            sql += "audited = " + SqlFunc.SqlValue(this.audited) + ", ";
            sql += "submitted_zenvavia = " + SqlFunc.SqlValue(this.submittedZenvavia) + ", ";
            sql += "submitted_fleetmaster = " + SqlFunc.SqlValue(this.submittedFleetmaster) + ", ";
            sql += "scanned_by = '" + SqlFunc.Escape(this.scannedBy) + "', ";
            sql += "analysed_by = '" + SqlFunc.Escape(this.analysedBy) + "', ";
            sql += "centre_field_populated_by = '" + SqlFunc.Escape(this.centreFieldPopulatedBy) + "', ";
            sql += "audited_by = '" + SqlFunc.Escape(this.auditedBy) + "', ";
            sql += "submitted_zenvavia_by = '" + SqlFunc.Escape(this.submittedZenvaviaBy) + "', ";
            sql += "submitted_fleetmaster_by = '" + SqlFunc.Escape(this.submittedFleetmasterBy) + "', ";
            sql += "centre_point_x = " + SqlFunc.SqlValue(this.centrePointX) + ", ";
            sql += "centre_point_y = " + SqlFunc.SqlValue(this.centrePointY) + ", ";
            sql += "disk_angle = " + SqlFunc.SqlValue(this.diskAngle) + ", ";
            sql += "got_back = '" + this.gotBack.ToString() + "', ";
            sql += "over_night = '" + this.overNight.ToString() + "', ";
            sql += "timezone = " + SqlFunc.SqlValue(this.chartTimeZone) + ", ";
            sql += "analysis_method = '" + this.analysisMethod.ToString() + "', ";
            sql += "user_lk_site_no = " + SqlFunc.SqlValue(this.userLkSiteNo) + ", ";
            sql += "driver_lk_site_no = " + SqlFunc.SqlValue(this.driverLkSiteNo) + ", ";
            sql += "agency_lk_site_no = " + SqlFunc.SqlValue(this.agencyLkSiteNo) + ", ";
            sql += "lk_agency_id = " + SqlFunc.SqlValue(this.lkAgencyId) + ", ";
            sql += "lk_tg_customer_contract = " + SqlFunc.SqlValue(this.lkCustomerContract) + " ";
            sql += "WHERE lk_rec_id = " + this.lkRecId.ToString();
            sqlCon.ExecuteNoReturn(sql);

            // commentInDb chooses between update and insert, so at most one comment row is kept
            // per chart.
            if (this.commentInDb)
            {
                // An existing row is updated even when the comment has been emptied. This method
                // never deletes the row.
                sql = string.Empty;
                sql += "UPDATE at_chart_comment SET ";
                sql += "comment = '" + SqlFunc.Escape(this.comment) + "', ";
                sql += "show_on_infringement_letter = '" + this.commentOnLetter.ToString() + "' ";
                sql += "WHERE lk_img_id = " + this.lkRecId.ToString();
                sqlCon.ExecuteNoReturn(sql);
            }
            else if (this.comment != string.Empty)
            {
                // With no row and an empty comment nothing is written, so clearing a comment that
                // was never stored leaves no row behind.
                sql = string.Empty;
                sql += "INSERT INTO at_chart_comment (";
                sql += "lk_img_id, comment, show_on_infringement_letter, last_update) VALUES (";
                sql += "'" + this.lkRecId.ToString() + "', ";
                sql += "'" + SqlFunc.Escape(this.comment) + "', ";
                sql += "'" + this.commentOnLetter.ToString() + "', ";
                sql += "NOW())";
                sqlCon.ExecuteNoReturn(sql);
                this.commentInDb = true;
            }

            return true;
        }

        /// <summary>
        /// Deletes the header row by id and returns the connection's result. Any exception is
        /// logged and turned into a localised message, so callers get false rather than an
        /// exception.
        /// </summary>
        public bool RemoveFromLocalDb(out string ErrorMsg)
        {
            ErrorMsg = string.Empty;
            try
            {
                string strSql = "DELETE FROM at_chart_img WHERE lk_rec_id = '" + this.lkRecId.ToString() + "'";
                return sqlCon.ExecuteNoReturn(strSql);
            }
            catch (Exception ex)
            {
                TM.Server.tmMessage.LogError(ex, "AnalogueImage - Remove From local");
                // Each % in the text is filled in order by the arguments that follow, here the
                // record id and then the error text.
                ErrorMsg = Language.GetText("obj.ta.ai.rmai", "Remove Analogue Image % %", this.lkRecId.ToString(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// This hash is the only dirty check for the header fields. A field left out of this string
        /// (file data, lock state, events) never makes IsDirty true, so a new persisted field must
        /// be added here and in updateLocalDb.
        /// </summary>
        private int getHash()
        {
            // Joins the header fields with '|' and returns the string's hash code. The delimiter
            // keeps neighbouring fields apart, so 'ab' + 'c' and 'a' + 'bc' differ. A null
            // nullable prints as an empty string while 0 prints as '0', so null and zero also
            // differ. The result is only compared within one running process.
            string str = string.Empty;
            string delim = "|";
            return (str + this.lkMemCode.ToString() + delim + this.vehCode + delim + this.startPlace + delim + this.endPlace +
                    delim + this.startDutyDate.ToString() + delim + this.startDutyTime.ToString() + delim + this.endDutyTime.ToString() +
                    delim + this.startOdometer.ToString() + delim + this.endOdometer.ToString() + delim + this.actualDistance.ToString() +
                    delim + this.scanned.ToString() + delim + this.analysed.ToString() + delim + this.centreFieldPopulated.ToString() + delim +
                    this.audited.ToString() + delim + this.submittedZenvavia.ToString() + delim + this.submittedFleetmaster.ToString() + delim +
                    this.ScannedBy + delim + this.analysedBy + delim + this.centreFieldPopulatedBy + delim + this.auditedBy + delim +
                    this.submittedZenvaviaBy + delim + this.submittedFleetmasterBy + delim + this.centrePointX.ToString() + delim + this.centrePointY.ToString() + delim +
                    this.diskAngle.ToString() + delim + this.gotBack.ToString() + delim + this.overNight.ToString() + delim +
                    this.analysisMethod.ToString() + delim + this.clientVersion + delim + this.dataSource.ToString() +  delim + this.chartTimeZone +
                    delim + this.userLkSiteNo.ToString() + delim + this.driverLkSiteNo.ToString() + delim + this.agencyLkSiteNo.ToString() + delim + 
                    this.lkCustomerContract.ToString() + delim + this.lkAgencyId.ToString() + delim + this.comment + delim + this.commentOnLetter.ToString() + delim).GetHashCode();
        }

        #region analysed, centre field

        /// <summary>
        /// Decides completeness from the event sequence alone. Start, Driving, End, Rest has four
        /// events, with Start first, Rest last and End just before it, so it is complete. Start,
        /// End, Rest fails on the count.
        /// </summary>
        private void checkAnalysed()
        {
            bool isComplete = false;
            // The chart is complete only with more than 3 events, a first event of Start, a last
            // event of Rest, and an End immediately before that Rest.
            if (this.Events.Count > 3)
            {
                if (this.Events.GetFirst().Mode == AnalogueEventModes.Start)
                {
                    if (this.Events.GetLast().Mode == AnalogueEventModes.Rest)
                    {
                        AnalogueEvent evt = this.Events.GetPrevious(this.Events.GetLast());
                        if (evt is not null)
                        {
                            if (evt.Mode == AnalogueEventModes.End)
                            {
                                isComplete = true;
                            }
                        }
                    }
                }
            }
            
            // Only a change of state writes anything, so an already analysed chart keeps its
            // original timestamp and user across saves.
            if (isComplete != this.IsAnalysed)
            {
                if (isComplete == true)
                {
                    this.Analysed = DateTime.Now;
                    this.AnalysedBy = ClientSettings.UserName;
                }
                else
                {
                    // Losing the analysed state also clears the audit and the submission, because
                    // both depend on a finished analysis.
                    this.Analysed = null;
                    this.AnalysedBy = string.Empty;
                    this.Audited = null;
                    this.AuditedBy = string.Empty;
                    this.SubmittedZenvavia = null;
                    this.SubmittedZenvaviaBy = string.Empty;
                }
            }
        }

        /// <summary>
        /// Unlike checkAnalysed, this restamps on every pass. Each save of a complete chart moves
        /// the timestamp and user to the current ones.
        /// </summary>
        private void checkCentreField(out string msg) 
        {
            msg = "";
            if (checkIsCentreFieldPopulated(out msg))
            {
                this.CentreField = DateTime.Now;
                this.CentreFieldBy = ClientSettings.UserName;
            }
            else
            {
                this.CentreField = null;
                this.CentreFieldBy = string.Empty;
            }
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure, so msg lists all missing
        /// items, each on its own line starting with a space. A missing start or end place, or a
        /// missing or zero odometer, is accepted when the matching infringement is recorded.
        /// </summary>
        private bool checkIsCentreFieldPopulated(out string msg)
        {
            bool isComplete = true;
            msg = "";


            System.Console.WriteLine("checkIsCentreFieldPopulated");
            if (!LkMemberCode.HasValue)
            {
                msg = msg + " " + Language.GetText("obj.ta.alog.nda", "- No driver allocated");
                msg = msg + '\r' + '\n';
                isComplete = false;
            }

            if (VehicleCode == string.Empty)
            {
                msg = msg + " " + Language.GetText("obj.ta.alog.nva", "- No vehicle allocated");
                msg = msg + '\r' + '\n';
                isComplete = false;
            }

            if (!StartDutyDate.HasValue)
            {
                msg = msg + " " + Language.GetText("obj.ta.alog.cdns", "- Chart date not set");
                msg = msg + '\r' + '\n';
                isComplete = false;
            }

            if (!StartDutyTime.HasValue)
            {
                msg = msg + " " + Language.GetText("obj.ta.alog.nst", "- No start time");
                msg = msg + '\r' + '\n';
                isComplete = false;
            }

            if (!EndDutyTime.HasValue)
            {
                msg = msg + " " + Language.GetText("obj.ta.alog.net", "- No end time");
                msg = msg + '\r' + '\n';
                isComplete = false;
            }


            System.Console.WriteLine("check start place");
            if (this.StartPlace == string.Empty)
            {
                if (!this.InfringeList.GotStartPlaceInfringement())
                {
                    msg = msg + " " + Language.GetText("obj.ta.alog.spns", "- Start place not set or marked as an infringment");
                    msg = msg + '\r' + '\n';
                    isComplete = false;
                }

            }

            System.Console.WriteLine("check end place");
            if (EndPlace == string.Empty)
            {
                if (!InfringeList.GotEndPlaceInfringement())
                {
                    msg = msg + " " + Language.GetText("obj.ta.alog.epns", "- End place not set or marked as an infringment");
                    msg = msg + '\r' + '\n';
                    isComplete = false;
                }
            }

            // The odometer infringement flags are read once and reused by the odometer and speed
            // checks below.
            bool gotStartInf = InfringeList.GotStartOdoInfringement();
            bool gotEndInf = InfringeList.GotEndOdoInfringement();
            System.Console.WriteLine("check start odometer : odo={0} : infringe={1}", StartOdometer, gotStartInf);
            // GetValueOrDefault(0) folds null and zero together, so an odometer of 0 counts as not
            // set.
            if (StartOdometer.GetValueOrDefault(0) == 0)
            {

                if (!gotStartInf)
                {
                    msg = msg + " " + Language.GetText("obj.ta.alog.sons", "- Start odometer not set or marked as an infringment");
                    msg = msg + '\r' + '\n';
                    isComplete = false;
                }
            }

            System.Console.WriteLine("check end odometer : odo={0} : infringe={1}", EndOdometer, gotEndInf);
            if (EndOdometer.GetValueOrDefault(0) == 0)
            {
                if (!gotEndInf)
                {
                    msg = msg + " " + Language.GetText("obj.ta.alog.eons", "- End odometer not set or marked as an infringment");
                    msg = msg + '\r' + '\n';
                    isComplete = false;
                }
            }

            System.Console.WriteLine("check distance : dist={0} : drive={1}", ActualDistance, this.eventList.SumDrive.TotalMinutes);
            // The distance rule is skipped when either odometer infringement exists. Without one,
            // a missing distance passes with 8 minutes of driving and fails with 30 minutes.
            if (ActualDistance.HasValue == false || ActualDistance <= 0)
            {
                if (!InfringeList.GotStartOdoInfringement() && !InfringeList.GotEndOdoInfringement())
                {
                    // A zero or missing distance is accepted when there are 10 minutes of driving
                    // or less.
                    if (eventList.SumDrive.TotalMinutes > 10)
                    {
                        msg = msg + " " + Language.GetText("obj.ta.alog.id", "- Incorrect Distance");
                        msg = msg + '\r' + '\n';
                        isComplete = false;
                    }
                }
            }
            
            // Ceiling of 1.6 distance units per driving minute, which is 96 per hour. For example,
            // 120 minutes of driving allows up to 192. Crewed charts use a flat 2000 instead.
            float minDist = (float)eventList.SumDrive.TotalMinutes * 1.6f;

            // A crewed chart gets the flat ceiling however long the driving time is.
            if (eventList.IsCrewed)
            {
                minDist = 2000f;
            }

            // Only a start odometer infringement suppresses this message; an end odometer
            // infringement does not.
            if (ActualDistance.GetValueOrDefault(0) > minDist)
            {
                if (!gotStartInf)
                {
                    // Average speed per hour, converted with 0.6213712 to miles. For example, 300
                    // over 120 minutes gives 150 per hour, which is about 93 mph.
                    float mph = ((float)ActualDistance.GetValueOrDefault(0) / (float)eventList.SumDrive.TotalMinutes) * 60f;
                    mph = mph * 0.6213712f;
                    msg = msg + " " + Language.GetText("obj.ta.alog.distbig", "- The total distance travelled could not have been covered in the amount of driving time analysed on the chart. Average speed was %mph.", Math.Round(mph).ToString());
                    msg = msg + '\r' + '\n';
                    isComplete = false;
                }
            }

            System.Console.WriteLine("result {0} : {1}", isComplete, msg);
            return isComplete;
        }

        #endregion

        #region centre field

        /// <summary>
        /// Returns 0 when no disk angle is stored, and the back rotation below does the same.
        /// </summary>
        public float GetAngleToSpinImage()
        {
            float rot = 0f;

            if (this.DiskAngle.HasValue)
            {
                // Front rotation is the disk angle plus 90 degrees, and back rotation is 540
                // degrees minus the angle. An angle of 30 gives 120 for the front and 510 for the
                // back, which is the same as 150.
                rot += (float)this.DiskAngle.Value;
                rot += 90;
            }
            return rot;
        }

        public float GetAngleToSpinImageBack()
        {
            float rot = 0f;

            if (this.DiskAngle.HasValue)
            {
                rot = 360 - (float)this.DiskAngle.Value;
                rot += 180;
            }
            return rot;
        }

        /// <summary>
        /// Each missing coordinate becomes 0 on its own, so (0, 0) cannot be told apart from an
        /// unset centre. HasCentrePoint answers that question.
        /// </summary>
        public Point GetCentrePoint()
        {
            int x = 0;
            int y = 0;

            if (this.CentrePointX.HasValue)
            {
                x = this.CentrePointX.Value;
            }

            if (this.CentrePointY.HasValue)
            {
                y = this.CentrePointY.Value;
            }
            
            return new Point(x, y);
        }

        /// <summary>
        /// An empty vehicle code clears the registration without a cache lookup.
        /// </summary>
        private void setVehicleRegistration()
        {
            string reg = string.Empty;

            if (this.vehCode != string.Empty)
            {
                reg = tmCache.GetRegNo(vehCode, sqlCon);
            }
            this.vehicleReg = reg;
        }

        /// <summary>
        /// A null driver clears the name without a cache lookup.
        /// </summary>
        private void setDriverName()
        {
            string name = string.Empty;

            if (this.lkMemCode.HasValue)
            {
                name = tmCache.GetMemberNameLocal(this.lkMemCode.Value, sqlCon);
            }
            this.driverName = name;
        }

        #endregion

        /// <summary>
        /// Reverts unsaved edits on a stored chart; an unsaved chart is left as it is. Each dirty
        /// collection is replaced by a freshly loaded object, so references to the old collection
        /// held elsewhere no longer reflect the chart. The header is reread only when its hash has
        /// moved, and the snapshot is then taken again.
        /// </summary>
        public void Undo()
        {
            if (!this.InDatabase)
            {
                return;
            }

            if (this.Events.IsDirty)
            {
                this.eventList = new AnalogueEventCollection(this);
                this.eventList.LoadEventsFromDatabase();
            }

            if (this.vehicleList.IsDirty)
            {
                this.vehicleList = new AnalogueVehicleCollection(this);
                this.vehicleList.LoadVehiclesFromDatabase();
            }

            if (this.infringeLsit.IsDirty)
            {
                this.infringeLsit = new AnalogueInfringementCollection(this);
                this.infringeLsit.LoadEventsFromDatabase();
            }

            // Header fields are reloaded only when they differ from the last snapshot. Collections
            // are rebuilt only if they are dirty.
            if (this.hashValue == this.getHash())
            {
                return;
            }

            rrDbDataReader dr;
            string sql;

            sql = "SELECT lk_rec_id, at_chart_img.lk_mem_code, at_chart_img.veh_code, ";
            sql += "start_place, end_place, start_duty_date, start_duty_time, end_duty_time, ";
            sql += "start_odometer, end_odometer, actual_distance, scanned, analysed, ";
            sql += "centre_field_populated, audited, submitted_zenvavia, ";
            sql += "submitted_fleetmaster, scanned_by, analysed_by, ";
            sql += "centre_field_populated_by, audited_by, submitted_zenvavia_by, ";
            sql += "submitted_fleetmaster_by, file_format, centre_point_x, centre_point_y, ";
            sql += "disk_angle, got_back, over_night, member.name, tg_vehicle.reg_no, ";
            sql += "client_version, data_source FROM at_chart_img LEFT OUTER JOIN member";
            sql += " ON at_chart_img.lk_mem_code = member.lk_mem_code LEFT OUTER JOIN tg_vehicle ";
            sql += "ON at_chart_img.veh_code = tg_vehicle.veh_code ";
            sql += "WHERE lk_rec_id = '" + this.lkRecId.ToString() + "'";
            dr = sqlCon.Query(sql);
            if (dr.Read())
            {
                this.lkMemCode = dr.ReadNullInt(1);
                this.vehCode = dr["veh_code"].ToString();
                this.startPlace = dr.GetString(3);
                this.endPlace = dr.GetString(4);
                this.startDutyDate = dr.ReadNullDate(5);
                this.startDutyTime = dr.ReadNullDate(6);
                this.endDutyTime = dr.ReadNullDate(7);
                this.startOdometer = dr.ReadNullInt(8);
                this.endOdometer = dr.ReadNullInt(9);
                this.actualDistance = dr.ReadNullInt(10);
                this.scanned = dr.GetDateTime(11);
                this.analysed = dr.ReadNullDate(12);
                this.centreFieldPopulated = dr.ReadNullDate(13);
                this.audited = dr.ReadNullDate(14);
                this.submittedZenvavia = dr.ReadNullDate(15);
                this.submittedFleetmaster = dr.ReadNullDate(16);
                this.scannedBy = dr.GetString(17);
                this.analysedBy = dr.GetString(18);
                this.centreFieldPopulatedBy = dr.GetString(19);
                this.auditedBy = dr.GetString(20);
                this.submittedZenvaviaBy = dr.GetString(21);
                this.submittedFleetmasterBy = dr.GetString(22);
                this.fileFormat = dr.GetString(23);
                this.centrePointX = dr.ReadNullInt(24);
                this.centrePointY = dr.ReadNullInt(25);
                this.diskAngle = dr.ReadNullDecimal(26);
                this.gotBack = dr.GetBoolean(27);
                this.overNight = dr.GetBoolean(28);
                this.driverName = dr["name"].ToString();
                this.vehicleReg = dr["reg_no"].ToString();
                this.clientVersion = dr.GetString(31);
                this.dataSource = TachoEnums.GetTachoDataSource(dr.GetString(32));
            }
            dr.Close();

            // Taking the snapshot after the reload makes IsDirty false again.
            this.hashValue = this.getHash();
        }

        /// <summary>
        /// Joins the chart date with the start time of day, and returns null when either is
        /// missing. A chart date at midnight plus a start time of 08:15 gives 08:15 on that date.
        /// </summary>
        public DateTime? StartDuty
        {
            get
            {
                if (this.StartDutyDate.HasValue == false || this.StartDutyTime.HasValue == false)
                {
                    return null;
                }

                DateTime dt = this.startDutyDate.Value;
                dt = dt.Add(this.StartDutyTime.Value.TimeOfDay);
                return new DateTime?(dt);
            }
        }

        /// <summary>
        /// Whole days from 1900-01-01 to the chart date. 1900-01-11 gives 10. A chart with no date
        /// gives 0.
        /// </summary>
        public int DaysOffset
        {
            get
            {
                if (this.StartDutyDate.HasValue)
                {
                    DateTime y1900 = new DateTime(1900, 1, 1);
                    TimeSpan ts = this.StartDutyDate.Value.Subtract(y1900);
                    // The cast truncates toward zero, so any time part of the chart date is
                    // dropped.
                    return (int)ts.TotalDays;
                }
                else
                {
                    return 0;
                }
            }
        }

        public DateTime? EndDuty
        {
            get
            {
                if ((this.StartDutyDate.HasValue == false || this.EndDutyTime.HasValue == false))
                {
                    return null;
                }

                DateTime dt = this.startDutyDate.Value;
                dt = dt.Add(this.EndDutyTime.Value.TimeOfDay);
                // An overnight chart ends the next day. Date 3 March with end time 06:00 gives 4
                // March 06:00.
                if (this.OverNight)
                {
                    dt = dt.AddDays(1.0);
                }
                return new DateTime?(dt);
            }
        }

        /// <summary>
        /// Runs the stage checks first, and these can restamp or clear timestamps even when the
        /// audit is then refused. On success it stamps the audit and the submission in memory only,
        /// and nothing is written until SaveToLocalDb. message carries the reason for the first
        /// failing rule.
        /// </summary>
        public bool SetAudited(out string message)
        {
            message = string.Empty;
            string strCentre;

            this.checkAnalysed();
            if (this.IsAnalysed == false)
            {
                message = Language.GetText("obj.ta.alog.cmhba", "Chart must have been analysed before it can be audited");
                return false;
            }

            this.checkCentreField(out strCentre);
            if (this.IsCentreFieldPopulated == false)
            {
                message = Language.GetText("obj.ta.alog.ymecfi", "You must enter the centre field information before completing the audit.");
                message += "\r\n\r\n";
                message += strCentre;
                return false;
            }

            if (this.Events.Count <= 3)
            {
                message = Language.GetText("animg.setaudit.countevents", "There must be more than 3 chart events.");
                return false;
            }

            // Value is safe here because the centre field check above fails without a chart date
            // and an end time.
            if (this.StartDutyDate.Value.Date > DateTime.Now)
            {
                message = Language.GetText("obj.ta.alog.cdcbg", "Chart date cannot be greater than today.");
                return false;
            }

            // Only year numbers are compared. With current year Y, a date anywhere in year Y-10
            // passes and one in year Y-11 fails.
            if (this.StartDutyDate.Value.Year < (DateTime.Now.Year - 10))
            {
                message = Language.GetText("obj.ta.alog.cdmbwt", "Chart date must be within the last 10 years.");
                return false;
            }

            // EndDuty includes the overnight day. An overnight chart dated yesterday that ends at
            // 06:00 fails until 06:00 today.
            if (this.EndDuty.Value > DateTime.Now)
            {
                message = Language.GetText("tc.audit.check.endtime", "The end of the chart can not be in the future!");
                return false;
            }

            // The overlap checks come last because they run database queries and web service
            // calls.
            if (!this.checkChartDoesNotOverlap(out message))
            {
                return false;
            }

            this.Audited = DateTime.Now;
            this.AuditedBy = ClientSettings.UserName;
            // Completing the audit also stamps the chart as submitted.
            this.SubmittedZenvavia = DateTime.Now;
            this.SubmittedZenvaviaBy = ClientSettings.UserName;

            return true;
        }

        #region duplicate check

        /// <summary>
        /// Converts the chart's driving periods to the web service type. It then checks, in turn,
        /// the local driver, the local vehicle, that the server is up, the server driver and the
        /// server vehicle. The first conflict or failure returns false with its message, and
        /// exceptions go to the shared web service handler.
        /// </summary>
        public bool checkChartDoesNotOverlap(out string msg)
        {
            msg = string.Empty;
            try
            {
                // The periods are computed once and shared by all four checks.
                DriverPeriod[] drivePeriods = this.GetDrivePeriods();

                List<TGDrivePeriod> tgDrivePeriods = new List<TGDrivePeriod>();
                foreach (DriverPeriod p in drivePeriods)
                {
                    TGDrivePeriod tgdp = new TGDrivePeriod();
                    tgdp.tFrom = p.start;
                    tgdp.tTo = p.end;
                    tgdp.vehCode = p.vehCode;
                    tgDrivePeriods.Add(tgdp);
                }

                // Local checks run first and need no network. If the server is unreachable the
                // audit is refused rather than passed unchecked.
                bool isOverLocalDriver = !(this.checkOverlapLocalDriver(drivePeriods, out msg));
                if (isOverLocalDriver)
                {
                    return false;
                }

                bool isOverLocalVehicle = !(this.checkOverlapLocalVehicle(drivePeriods, out msg));
                if (isOverLocalVehicle)
                {
                    return false;
                }

                DateTime serverTime;
                // The server time returned by the check feeds the down message.
                if (!TM.Server.WebServerInfo.CheckServerIsUp(out serverTime))
                {
                    msg += TM.Server.WebServerInfo.GetServerDownMessage(serverTime);
                    return false;
                }

                bool isOverServerDriver = !(this.checkOverlapServerDriver(tgDrivePeriods.ToArray(), out msg));
                if (isOverServerDriver)
                {
                    return false;
                }

                bool isOverServerVehicle = !(this.checkOverlapServerVehicle(tgDrivePeriods.ToArray(), out msg));
                if (isOverServerVehicle)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                bool retry;
                // The handler may supply its own message and can ask for a retry through the out
                // flag. When it returns false, the raw exception text is used instead.
                if (!TM.Server.ws.Main.HandleException(ex, false, out msg, out retry))
                {
                    msg = ex.Message;
                }

                // A retry signalled by the handler repeats the whole check, including the local
                // queries.
                if (retry)
                {
                    return this.checkChartDoesNotOverlap(out msg);
                }

                msg = msg.Insert(0, "\r\n\r\n");
                msg = msg.Insert(0, Language.GetText("obj.ta.alog.cncfdce", "Could not check for duplicate chart events"));
                return false;
            }
        }

        /// <summary>
        /// Returns true when no audited local chart for the same driver, other than this one, has
        /// driving that overlaps a period of this chart. With no driving periods it returns true
        /// without querying. Query failures are logged and returned as false with a message.
        /// </summary>
        private bool checkOverlapLocalDriver(DriverPeriod[] drivePeriods, out string msg)
        {
            msg = string.Empty;
            try
            {
                bool retVal = false;

                if (drivePeriods.Length > 0)
                {
                    string sql;

                    sql = "SELECT start_duty_date, event_time, event_length, ";
                    sql += "at_chart_periods.veh_code ";
                    sql += "FROM at_chart_img INNER JOIN at_chart_periods ";
                    sql += "ON at_chart_img.lk_rec_id = at_chart_periods.lk_img_id ";
                    sql += "WHERE lk_mem_code = " + SqlFunc.SqlValue(this.LkMemberCode) + " ";
                    sql += "AND at_chart_img.lk_rec_id != '" + this.lkRecId.ToString() + "' ";
                    sql += "AND audited IS NOT NULL ";
                    sql += "AND event_type = 'Driving' ";
                    // The window also includes the previous day, because an overnight chart
                    // started the day before can run into this chart's hours.
                    sql += "AND start_duty_date BETWEEN '";
                    // Value is reached only after the centre field check has required a chart
                    // date.
                    sql += CommonFunctions.DateToString(this.StartDutyDate.Value.AddDays(-1.0));
                    sql += "' AND '" + CommonFunctions.DateToString(this.StartDutyDate.Value) + "'";

                    rrDbDataReader dr = this.sqlCon.Query(sql);
                    while (dr.Read())
                    {
                        DateTime sdate = dr.GetDateTime(0);
                        DateTime stime = dr.GetDateTime(1);
                        int length = dr.GetInt32(2);
                        string vehCode = dr[3].ToString();

                        // Same 1900-based convention as GetDrivePeriods. The stored event time
                        // plus the days since 1900 gives the absolute start.
                        TimeSpan ts = sdate.Subtract(new DateTime(1900, 1, 1));
                        DateTime dateTimeA = stime.Add(ts);
                        // event_length is in seconds, so a length of 3600 makes the stored period
                        // exactly one hour long.
                        DateTime dateTimeB = dateTimeA.AddSeconds(length);

                        foreach (DriverPeriod p in drivePeriods)
                        {
                            // Inclusive interval test, so periods that only touch at an end still
                            // count as a conflict.
                            if (dateTimeA <= p.end && dateTimeB >= p.start)
                            {
                                if (!retVal)
                                {
                                    msg = Language.GetText("obj.ta.alog.tdhcdp", "The driver has conflicting driving periods with another chart in your scanned list:");
                                    msg = msg + Environment.NewLine;
                                    msg = msg + Environment.NewLine;
                                }

                                msg = msg + " " + Language.GetText("objl.ta.alog.tdhcdp.2", "- % for % in %",
                                    dateTimeA.ToLocalTime().ToString(),
                                    tmFunctions.FormatTimeSpanSec(length, true),
                                    vehCode);
                                msg = msg + Environment.NewLine;
                                retVal = true;
                            }
                        }
                    }
                    dr.Close();
                }
                return !retVal;
            }
            catch (Exception ex)
            {
                TM.Server.tmMessage.LogError(ex, "checkOverlapLocalDriver");
                msg = Language.GetText("obj.ta.alog.cncflc", "Could not check for local charts for duplicate driver events.%%", "\r\n\r\n", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same search as the driver check but across all drivers, limited to the vehicles this
        /// chart used. A conflict needs matching vehicle codes as well as overlapping times.
        /// </summary>
        private bool checkOverlapLocalVehicle(DriverPeriod[] drivePeriods, out string msg)
        {
            msg = string.Empty;
            try
            {
                bool retVal = false;
                // The array holds the main vehicle plus every vehicle change, so the IN list
                // covers every vehicle this chart used.
                string[] vehList = new string[this.vehicleList.Count + 1];

                int j = 0;
                vehList[j] = this.VehicleCode;
                j++;
                foreach (AnalogueVehicle v in this.vehicleList)
                {
                    vehList[j] = v.VehicleCode;
                    j++;
                }
                
                
                if (drivePeriods.Length > 0)
                {
                    string sql;

                    sql = "SELECT start_duty_date, event_time, ";
                    sql += "event_length, at_chart_periods.veh_code, lk_mem_code ";
                    sql += "FROM at_chart_img INNER JOIN at_chart_periods ";
                    sql += "ON at_chart_img.lk_rec_id = at_chart_periods.lk_img_id ";
                    sql += "WHERE at_chart_img.lk_rec_id != '" + this.lkRecId.ToString() + "' ";
                    sql += "AND audited IS NOT NULL ";
                    sql += "AND event_type = 'Driving' ";
                    sql += "AND start_duty_date BETWEEN '";
                    sql += CommonFunctions.DateToString(this.StartDutyDate.Value.AddDays(-1.0));
                    sql += "' AND '" + CommonFunctions.DateToString(this.StartDutyDate.Value) + "' ";
                    sql += "AND at_chart_periods.veh_code IN (";

                    // i guards the separator, so three codes give two commas. The list always
                    // holds at least the main vehicle code.
                    int i = 0;
                    foreach (string veh in vehList)
                    {
                        if (i > 0)
                        {
                            sql += ", ";
                        }
                        sql += "'" + SqlFunc.Escape(veh) + "'";
                        i++;
                    }

                    sql += ") ";

                    rrDbDataReader dr = this.sqlCon.Query(sql);
                    while (dr.Read())
                    {
                        DateTime sdate = dr.GetDateTime(0);
                        DateTime stime = dr.GetDateTime(1);
                        int length = dr.GetInt32(2);
                        string vehCode = dr[3].ToString();
                        // The other chart's driver is named in the message through the local
                        // member cache.
                        int memCode = dr.GetInt32(4);

                        TimeSpan ts = sdate.Subtract(new DateTime(1900, 1, 1));
                        DateTime dateTimeA = stime.Add(ts);
                        DateTime dateTimeB = dateTimeA.AddSeconds(length);

                        foreach (DriverPeriod p in drivePeriods)
                        {
                            // The vehicle check also needs the same vehicle code, so another
                            // driver in a different vehicle at the same time is not reported.
                            if (p.vehCode == vehCode && dateTimeA <= p.end && dateTimeB >= p.start)
                            {
                                if (!retVal)
                                {
                                    msg = Language.GetText("obj.ta.alog.tvhcdp", "The vehicle has conflicting driving periods with another chart in your scanned list for:%", "\r\n\r\n");
                                }

                                msg = msg + Language.GetText("objl.ta.alog.tvhcdp.2", " - % for % by %",
                                    dateTimeA.ToLocalTime().ToString(),
                                    tmFunctions.FormatTimeSpanSec(length, true),
                                    tmCache.GetMemberNameLocal(memCode, this.sqlCon));
                                msg = msg + Environment.NewLine;
                                retVal = true;
                            }
                        }
                    }
                    dr.Close();
                }
                return !retVal;
            }
            catch (Exception ex)
            {
                TM.Server.tmMessage.LogError(ex, "checkOverlapLocalVehicle");
                msg = Language.GetText("obj.ta.alog.cncflc", "Could not check for local charts for duplicate driver events.%%", "\r\n\r\n", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Maps the local member code to the server's code through the cache and sends every period
        /// in one call. Each returned entry with driving activity is a conflict, and every activity
        /// in it is listed in the message. A retry requested by the exception handler repeats the
        /// whole call.
        /// </summary>
        public bool checkOverlapServerDriver(TGDrivePeriod[] tgDrivePeriods, out string msg)
        {
            msg = string.Empty;
            try
            {
                bool retVal = false;
                TGAccess_S server = new TGAccess_S();

                // Reached only after the centre field check, which requires a driver, so
                // LkMemberCode has a value.
                int serverMemCode = tmCache.GetMemberCode(this.LkMemberCode.Value, this.sqlCon);
                Console.WriteLine("Check on server.");
                TIsActivityData2[] d = server.IsActivityDataRangeDrv(TM.Server.ws.Main.SessionId, serverMemCode, tgDrivePeriods);
                foreach (TIsActivityData2 dead in d)
                {
                    if (dead.actDrive.Length > 0)
                    {
                        if (!retVal)
                        {
                            msg = Language.GetText("obj.ta.alog.tdhcacots", "The driver has conflicting driving periods with another chart on the server between:%", "\r\n\r\n");
                        }

                        foreach (TIsActivityActs act in dead.actDrive)
                        {
                            msg = msg + 
                                Language.GetText(
                                    "obj.ta.alog.flkjfl2",
                                    " - % for % in %",
                                    act.t.ToLocalTime().ToString(),
                                    tmFunctions.FormatTimeSpanMin(act.minutes, true),
                                    act.vehCode
                                );
                            msg = msg + Environment.NewLine;
                        }

                        retVal = true;
                    }
                }

                return !retVal;
            }
            catch (Exception ex)
            {
                bool retry;
                if (!TM.Server.ws.Main.HandleException(ex, false, out msg, out retry))
                {
                    msg = ex.Message;
                }

                if (retry)
                {
                    return this.checkOverlapServerDriver(tgDrivePeriods, out msg);
                }

                msg = Language.GetText("obj.ta.alog.cncfdd", "Could not check for duplicate driver events on the server.%%", "\r\n\r\n", msg);
                return false;
            }
        }

        /// <summary>
        /// Sends the periods without a driver, so the service matches on the vehicle codes they
        /// carry. Each conflicting activity names its driver through the server member cache.
        /// </summary>
        public bool checkOverlapServerVehicle(TGDrivePeriod[] tgDrivePeriods, out string msg)
        {
            msg = string.Empty;
            try
            {
                bool retVal = false;
                TGAccess_S server = new TGAccess_S();

                System.Console.WriteLine("Check on server.");
                TIsActivityData2[] d = server.IsActivityDataRangeVeh(TM.Server.ws.Main.SessionId, tgDrivePeriods);
                foreach (TIsActivityData2 dead in d)
                {
                    if (dead.actDrive.Length > 0)
                    {
                        if (!retVal)
                        {
                            msg = Language.GetText("obj.ta.alog.flnvcx", "The vehicle has conflicting driving periods with another chart on the server:");
                            msg = msg + Environment.NewLine;
                            msg = msg + Environment.NewLine;
                        }

                        foreach (TIsActivityActs act in dead.actDrive)
                        {
                            msg = msg + Language.GetText("obj.ta.alog.2", " - % for % minutes by %", act.t.ToLocalTime().ToString(), tmFunctions.FormatTimeSpanMin(act.minutes, true), tmCache.GetMemberNameServer(act.memCode, this.sqlCon));
                            msg = msg + Environment.NewLine;
                        }
                        retVal = true;
                    }
                }

                return !retVal;
            }

            catch (Exception ex)
            {
                bool retry;
                if (!TM.Server.ws.Main.HandleException(ex, false, out msg, out retry))
                {
                    msg = ex.Message;
                }

                if (retry)
                {
                    return this.checkOverlapServerVehicle(tgDrivePeriods, out msg);
                }

                msg = Language.GetText("obj.ta.alog.cncfdd", "Could not check for duplicate driver events on the server.%%", "\r\n\r\n", msg);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Requires the lock held by this instance. It deletes the header row, marks the object
        /// deleted, raises Deleted, marks any store record deleted and reports the deletion to
        /// accounting. A failed removal returns false and its error text is discarded. The lock
        /// itself is not released here.
        /// </summary>
        public bool Delete()
        {
            if (!GotLock)
            {
                return false;
            }

            string errorMsg;
            if (!this.RemoveFromLocalDb(out errorMsg))
            {
                return false;
            }
            this.isDeleted = true;

            // Subscribers run before the store record is marked deleted.
            this.OnDeleted();

            // Set as deleted in image store
            if (this.aiStore is not null)
            {
                AnalogueImageRecord r = this.aiStore.GetImageRecord(this.LkRecordId);
                if (r is not null)
                {
                    r.chartDeleted();
                }
            }
            ClientAccounting.UpdateChartDeleteClient(sqlCon);
            return true;
        }

        #region Deleted event

        /// <summary>
        /// Raised only by Delete, after the row has been removed.
        /// </summary>
        public event EventHandler Deleted;

        private void OnDeleted()
        {
            if (this.Deleted is not null)
				Deleted(this, new EventArgs());
        }

        #endregion

        /// <summary>
        /// Replaces the image bytes and writes them straight away, outside SaveToLocalDb and its
        /// transaction, as an escaped bytea literal rather than a parameter. The builder's capacity
        /// allows five characters per byte plus 200 for the surrounding SQL.
        /// </summary>
        public void UpdateImage(MemoryStream ms)
        {
            this.fileData = ms.ToArray();

            StringBuilder sb = new StringBuilder(fileData.Length * 5 + 200);

            sb.Append("UPDATE at_chart_img SET ");
            sb.Append("file_data = '");
            // Each encrypted byte is written as a backslash octal escape inside the bytea literal.
            foreach (byte b in encryptor.EncryptByteArray(fileData))
            {
                sb.Append(@"\" + tmFunctions.ByteToOctal(b));
            }
            sb.Append("' ");
            sb.Append("WHERE lk_rec_id = " + this.lkRecId.ToString());

            string strSql = sb.ToString();
            this.sqlCon.ExecuteNoReturn(strSql);

            // Dropping the cached bitmaps makes the next ChartImageFront or ChartImageBack read
            // decode the new fileData.
            this.imgChartFront = null;
            this.imgChartBack = null;
            ms = null;
        }

        /// <summary>
        /// Walks the events in list order, tracking which vehicle was in use, and returns every
        /// Driving event as a UTC period. If the vehicle changes to V2 at 10:00, a Driving event at
        /// 09:00 is tagged with the main vehicle and one at 10:30 with V2.
        /// </summary>
        private DriverPeriod[] GetDrivePeriods()
        {
            List<DriverPeriod> driveList = new List<DriverPeriod>();
            DriverPeriod drivePeriod = new DriverPeriod();

            int iVeh = 0;
            string vehCode = this.VehicleCode;

            foreach (AnalogueEvent evt in this.Events.EventList)
            {
                // Vehicle changes are taken in list order, at most one per event. Events before
                // the first change use the chart's main vehicle. The list is assumed to be sorted
                // by start time.
                if (iVeh < this.VehicleList.Count)
                {
                    // Only the next pending change is tested, so two changes that both fall before
                    // one event are taken up across two events.
                    if (evt.EventTimeUtc >= this.VehicleList[iVeh].StartTimeUtc)
                    {
                        vehCode = this.VehicleList[iVeh].VehicleCode;
                        iVeh++;
                    }
                }

                if (evt.Mode == AnalogueEventModes.Driving)
                {
                    drivePeriod = new DriverPeriod();
                    drivePeriod.vehCode = vehCode;
                    // Event times are held relative to 1900-01-01, and DaysOffset moves them onto
                    // the chart date before the UTC conversion. With DaysOffset 10, an event at
                    // 1900-01-01 08:00 becomes 1900-01-11 08:00.
                    drivePeriod.start = evt.EventTime.AddDays(this.DaysOffset);
                    // When the value's Kind is not Utc, ToUniversalTime treats it as local machine
                    // time.
                    drivePeriod.start = drivePeriod.start.ToUniversalTime();
                    // The end is the UTC start plus the event length.
                    drivePeriod.end = drivePeriod.start.Add(evt.Length);
                    driveList.Add(drivePeriod);
                }
            }

            return driveList.ToArray();
        }

        /// <summary>
        /// Navigation works only when the chart was opened through an image store.
        /// </summary>
        public bool StoreHasNext()
        {
            if (aiStore is not null)
            {
                if (this.aiStore.GetNext(this.LkRecordId) is not null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same rule as StoreHasNext, in the other direction.
        /// </summary>
        public bool StoreHasPrevious()
        {
            if (this.aiStore is not null)
            {
                if (this.aiStore.GetPrevious(this.LkRecordId) is not null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens a fresh instance that shares this connection and store. The current instance's
        /// lock does not carry over, so the new chart holds no lock until GetLock or a save
        /// requests one.
        /// </summary>
        public AnalogueImage GetNext()
        {
            if (this.aiStore is not null)
            {
                AnalogueImageRecord r = this.aiStore.GetNext(this.LkRecordId);
                if (r is not null)
                {
                    return AnalogueImage.CreateFromDatabase(this.sqlCon, r.LkRecordId, this.aiStore);
                }
            }
            return null;
        }

        public AnalogueImage GetPrevious()
        {
            if (this.aiStore is not null)
            {
                AnalogueImageRecord r = this.aiStore.GetPrevious(this.LkRecordId);
                if (r is not null)
                {
                    return AnalogueImage.CreateFromDatabase(this.sqlCon, r.LkRecordId, this.aiStore);
                }
            }
            return null;
        }

        public bool SetManualAnalysis()
        {
            // Refuses, returning false without changes, when the events already form a complete
            // analysis.
            this.checkAnalysed();
            if (this.IsAnalysed)
            {
                return false;
            }

            this.AnalysisMethod = AnalysisMethods.manual;

            // The default centre is the middle of the front image, so the image must already be
            // loaded.
            this.centrePointX = imgChartFront.Width / 2;
            this.centrePointY = imgChartFront.Height / 2;

            return true;
        }

        // Update image store
        private void updateImageStore()
        {
            // Pushes the current in-memory values into the store's record for this id. It does
            // nothing without a store, or when the store has no record for the id.
            if (aiStore is not null)
            {
                AnalogueImageRecord r = aiStore.GetImageRecord(this.LkRecordId);
                if (r is not null)
                {
                    r.Update(this);
                }
            }
        }

        private void calculateActualDistance()
        {
            // A null on either odometer also leaves the distance null, as does a negative
            // difference such as 1450 to 1200.
            int dist = 0;
            if (StartOdometer.HasValue)
            {
                if (EndOdometer.HasValue)
                {
                    try
                    {
                        // A negative difference leaves the distance null. For example, 1200 to
                        // 1450 gives 250.
                        dist = this.EndOdometer.Value - startOdometer.Value;
                        if (dist >= 0)
                        {
                            this.actualDistance = dist;
                            return;
                        }
                    }
                    catch { }
                }
            }
            this.actualDistance = null;
        }
    }
}
