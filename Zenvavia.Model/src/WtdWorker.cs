/*
 * Holds one row of the WtdWorker table as an object with one property per column, and reads or
 * writes that row by building SQL text and running it through a SqlConnection. Loading starts at
 * the static LoadLkMemCode. It creates an instance, adds a LkMemCode filter to the shared select
 * text, copies the first returned row by column position and then sets LocalNew from the loaded
 * key. Saving reads LocalNew to choose between an INSERT of every column and an UPDATE of every
 * column but the key. The 62 columns are listed five times, and the select list and the reader
 * must match position for position.
 */
namespace Zenvavia.Model
{
    using System;
    using VelvoVex.SQL;

    /// <summary>
    /// Each instance stands for at most one row, identified by LkMemCode, and no static state is
    /// shared between instances. Two objects loaded with the same key are saved independently, and
    /// since every column is written, the later Save replaces all columns the earlier one wrote.
    /// </summary>
    public class WtdWorker
    {
        #region Fields

        /// <summary>
        /// The key value. It is the filter of the load and the WHERE of Update, and it is left out
        /// of Update's SET list, so only Insert ever writes it.
        /// </summary>
        private int _lkMemCode;
        private bool _mobileWorker;
        private bool _nightWorker;
        private bool _underEURregs;
        private bool _hazardousWorker;
        private bool _passengerVehicle;
        /// <summary>
        /// Kept as short because ReadFromReader fills it with GetInt16; changing the field type
        /// means changing that reader call too.
        /// </summary>
        private short _referencePeriod;
        /// <summary>
        /// Nullable dates like this one are read through SqlFunc.ReadNullDate. The only
        /// non-nullable DateTime, CreationDate, uses GetDateTime, so the field type decides which
        /// call ReadFromReader needs.
        /// </summary>
        private DateTime? _referencePeriodMonth;
        private DateTime? _referencePeriodDate;
        private bool _outOfOffice;
        /// <summary>
        /// String fields start as null in a new instance. After a load they hold what ToString of
        /// the column value gives, since ReadFromReader reads strings through the indexer rather
        /// than through a SqlFunc helper as it does for nullable numbers and dates.
        /// </summary>
        private string _wtdStatus;
        /// <summary>
        /// Nullable long, one of two such columns along with DepartmentID, and read with
        /// SqlFunc.ReadNullLong.
        /// </summary>
        private long? _lkWtdLastEntry;
        private string _mobVer;
        private int? _nightHoursAgreement;
        private long? _departmentID;
        private DateTime? _juniorDoctorEnd;
        private bool _juniorDoctor;
        private string _employeeType;
        private DateTime? _tachoCardLastRead;
        /// <summary>
        /// Non-nullable int read with GetInt32, and zero in a new instance until set.
        /// </summary>
        private int _startOfDay;
        private int? _lkAgencyDefault;
        private int? _preferredVehRTID;
        private int? _cardCurrentLkRRID;
        private string _licenceAuthority;
        /// <summary>
        /// Nullable short, the only column read with SqlFunc.ReadNullShort.
        /// </summary>
        private short? _licenceNation;
        private string _licenceNumber;
        private DateTime? _licenceExpiry;
        private DateTime? _passportExpiry;
        private DateTime? _hazardousLicenceExpiry;
        private DateTime? _medicalCheck;
        private DateTime? _licencePhotoExpiry;
        private DateTime? _driverCpcExpiry;
        private string _chartLocation;
        private string _licenceCategoryB;
        private string _licenceCategoryC;
        private string _licenceCategoryD;
        private int? _licencePoints;
        private DateTime? _licenceCheck;
        private string _licenceSource;
        private bool _lastCardReadingExclude;
        private string _lastCardReadingState;
        private string _lastCardReadingComment;
        private int? _inOfficeSiteNo;
        private string _driverDQCNumber;
        private int? _assessmentSiteNo;
        private DateTime? _assessmentDate;
        private int? _assessmentMemCode;
        private bool _assessmentPass;
        private DateTime? _assessmentExpiryDate;
        private string _assessmentCategory;
        private string _assessmentGrade;
        private string _assessmentDataSrc;
        private string _assessmentName;
        private bool _prohibited;
        private int? _prohibitedSiteNo;
        private int? _prohibitedMemCode;
        private DateTime? _prohibitedDate;
        private string _prohibitedReason;
        /// <summary>
        /// The constructor does not set it, so a new instance keeps default(DateTime), that is
        /// DateTime.MinValue, until a caller assigns it. Insert and Update both write whatever it
        /// holds.
        /// </summary>
        private DateTime _creationDate;
        private DateTime? _lastUpdate;
        /// <summary>
        /// Set to true by the constructor, and otherwise changed only by a load or by a caller. The
        /// class never clears it and stores it as an ordinary column.
        /// </summary>
        private bool _serverUpdate;
        /// <summary>
        /// Handled like ServerUpdate: true in a new instance, overwritten from the row on load, and
        /// written back unchanged by Insert and Update.
        /// </summary>
        private bool _serverNew;
        /// <summary>
        /// The only field with no column. It lives only in memory, so a freshly constructed object
        /// always starts with it true.
        /// </summary>
        private bool _localNew;




        #endregion




        #region Constructors

        /// <summary>
        /// Marks a new object as unsaved and sets both server flags true. Every other field keeps
        /// its type default (false, 0, null or DateTime.MinValue) until set. LoadByLkMemCode later
        /// recomputes LocalNew and, when a row is found, replaces the two server flags with the
        /// stored values.
        /// </summary>
        public WtdWorker()
        {             LocalNew=true;             ServerNew=true;             ServerUpdate=true;         }




        #endregion




        #region Properties

        /// <summary>
        /// Update builds its WHERE clause from this property, so changing it on a loaded object
        /// sends the next Update to the row holding the new value. For example, load 42, set 43 and
        /// Save: row 43 receives the data loaded from 42, and if no row 43 exists the UPDATE
        /// matches nothing.
        /// </summary>
        public int LkMemCode
        {
            get { return _lkMemCode; }
            set { _lkMemCode = value; }
        }

        public bool MobileWorker
        {
            get { return _mobileWorker; }
            set { _mobileWorker = value; }
        }

        public bool NightWorker
        {
            get { return _nightWorker; }
            set { _nightWorker = value; }
        }

        public bool UnderEURregs
        {
            get { return _underEURregs; }
            set { _underEURregs = value; }
        }

        public bool HazardousWorker
        {
            get { return _hazardousWorker; }
            set { _hazardousWorker = value; }
        }

        public bool PassengerVehicle
        {
            get { return _passengerVehicle; }
            set { _passengerVehicle = value; }
        }

        public short ReferencePeriod
        {
            get { return _referencePeriod; }
            set { _referencePeriod = value; }
        }

        public DateTime? ReferencePeriodMonth
        {
            get { return _referencePeriodMonth; }
            set { _referencePeriodMonth = value; }
        }

        public DateTime? ReferencePeriodDate
        {
            get { return _referencePeriodDate; }
            set { _referencePeriodDate = value; }
        }

        public bool OutOfOffice
        {
            get { return _outOfOffice; }
            set { _outOfOffice = value; }
        }

        public string WtdStatus
        {
            get { return _wtdStatus; }
            set { _wtdStatus = value; }
        }

        public long? LkWtdLastEntry
        {
            get { return _lkWtdLastEntry; }
            set { _lkWtdLastEntry = value; }
        }

        public string MobVer
        {
            get { return _mobVer; }
            set { _mobVer = value; }
        }

        public int? NightHoursAgreement
        {
            get { return _nightHoursAgreement; }
            set { _nightHoursAgreement = value; }
        }

        public long? DepartmentID
        {
            get { return _departmentID; }
            set { _departmentID = value; }
        }

        public DateTime? JuniorDoctorEnd
        {
            get { return _juniorDoctorEnd; }
            set { _juniorDoctorEnd = value; }
        }

        public bool JuniorDoctor
        {
            get { return _juniorDoctor; }
            set { _juniorDoctor = value; }
        }

        public string EmployeeType
        {
            get { return _employeeType; }
            set { _employeeType = value; }
        }

        public DateTime? TachoCardLastRead
        {
            get { return _tachoCardLastRead; }
            set { _tachoCardLastRead = value; }
        }

        public int StartOfDay
        {
            get { return _startOfDay; }
            set { _startOfDay = value; }
        }

        public int? LkAgencyDefault
        {
            get { return _lkAgencyDefault; }
            set { _lkAgencyDefault = value; }
        }

        public int? PreferredVehRTID
        {
            get { return _preferredVehRTID; }
            set { _preferredVehRTID = value; }
        }

        public int? CardCurrentLkRRID
        {
            get { return _cardCurrentLkRRID; }
            set { _cardCurrentLkRRID = value; }
        }

        public string LicenceAuthority
        {
            get { return _licenceAuthority; }
            set { _licenceAuthority = value; }
        }

        public short? LicenceNation
        {
            get { return _licenceNation; }
            set { _licenceNation = value; }
        }

        public string LicenceNumber
        {
            get { return _licenceNumber; }
            set { _licenceNumber = value; }
        }

        public DateTime? LicenceExpiry
        {
            get { return _licenceExpiry; }
            set { _licenceExpiry = value; }
        }

        public DateTime? PassportExpiry
        {
            get { return _passportExpiry; }
            set { _passportExpiry = value; }
        }

        public DateTime? HazardousLicenceExpiry
        {
            get { return _hazardousLicenceExpiry; }
            set { _hazardousLicenceExpiry = value; }
        }

        public DateTime? MedicalCheck
        {
            get { return _medicalCheck; }
            set { _medicalCheck = value; }
        }

        public DateTime? LicencePhotoExpiry
        {
            get { return _licencePhotoExpiry; }
            set { _licencePhotoExpiry = value; }
        }

        public DateTime? DriverCpcExpiry
        {
            get { return _driverCpcExpiry; }
            set { _driverCpcExpiry = value; }
        }

        public string ChartLocation
        {
            get { return _chartLocation; }
            set { _chartLocation = value; }
        }

        public string LicenceCategoryB
        {
            get { return _licenceCategoryB; }
            set { _licenceCategoryB = value; }
        }

        public string LicenceCategoryC
        {
            get { return _licenceCategoryC; }
            set { _licenceCategoryC = value; }
        }

        public string LicenceCategoryD
        {
            get { return _licenceCategoryD; }
            set { _licenceCategoryD = value; }
        }

        public int? LicencePoints
        {
            get { return _licencePoints; }
            set { _licencePoints = value; }
        }

        public DateTime? LicenceCheck
        {
            get { return _licenceCheck; }
            set { _licenceCheck = value; }
        }

        public string LicenceSource
        {
            get { return _licenceSource; }
            set { _licenceSource = value; }
        }

        public bool LastCardReadingExclude
        {
            get { return _lastCardReadingExclude; }
            set { _lastCardReadingExclude = value; }
        }

        public string LastCardReadingState
        {
            get { return _lastCardReadingState; }
            set { _lastCardReadingState = value; }
        }

        public string LastCardReadingComment
        {
            get { return _lastCardReadingComment; }
            set { _lastCardReadingComment = value; }
        }

        public int? InOfficeSiteNo
        {
            get { return _inOfficeSiteNo; }
            set { _inOfficeSiteNo = value; }
        }

        public string DriverDQCNumber
        {
            get { return _driverDQCNumber; }
            set { _driverDQCNumber = value; }
        }

        public int? AssessmentSiteNo
        {
            get { return _assessmentSiteNo; }
            set { _assessmentSiteNo = value; }
        }

        public DateTime? AssessmentDate
        {
            get { return _assessmentDate; }
            set { _assessmentDate = value; }
        }

        public int? AssessmentMemCode
        {
            get { return _assessmentMemCode; }
            set { _assessmentMemCode = value; }
        }

        public bool AssessmentPass
        {
            get { return _assessmentPass; }
            set { _assessmentPass = value; }
        }

        public DateTime? AssessmentExpiryDate
        {
            get { return _assessmentExpiryDate; }
            set { _assessmentExpiryDate = value; }
        }

        public string AssessmentCategory
        {
            get { return _assessmentCategory; }
            set { _assessmentCategory = value; }
        }

        public string AssessmentGrade
        {
            get { return _assessmentGrade; }
            set { _assessmentGrade = value; }
        }

        public string AssessmentDataSrc
        {
            get { return _assessmentDataSrc; }
            set { _assessmentDataSrc = value; }
        }

        public string AssessmentName
        {
            get { return _assessmentName; }
            set { _assessmentName = value; }
        }

        public bool Prohibited
        {
            get { return _prohibited; }
            set { _prohibited = value; }
        }

        public int? ProhibitedSiteNo
        {
            get { return _prohibitedSiteNo; }
            set { _prohibitedSiteNo = value; }
        }

        public int? ProhibitedMemCode
        {
            get { return _prohibitedMemCode; }
            set { _prohibitedMemCode = value; }
        }

        public DateTime? ProhibitedDate
        {
            get { return _prohibitedDate; }
            set { _prohibitedDate = value; }
        }

        public string ProhibitedReason
        {
            get { return _prohibitedReason; }
            set { _prohibitedReason = value; }
        }

        /// <summary>
        /// Insert and Update both take it from this property, so a value changed in memory becomes
        /// the stored creation value.
        /// </summary>
        public DateTime CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        /// <summary>
        /// Nullable, and never assigned by the class. Insert and Update write whatever value or
        /// null the caller left here, so any update time must be set before saving.
        /// </summary>
        public DateTime? LastUpdate
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }

        /// <summary>
        /// A stored column that Save does not consult; it only travels between the row and the
        /// object.
        /// </summary>
        public bool ServerUpdate
        {
            get { return _serverUpdate; }
            set { _serverUpdate = value; }
        }

        /// <summary>
        /// Passed through between row and object without being read by any method here.
        /// </summary>
        public bool ServerNew
        {
            get { return _serverNew; }
            set { _serverNew = value; }
        }

        /// <summary>
        /// Not part of any SQL. It decides insert versus update in Save and is reset by the load
        /// and by Insert.
        /// </summary>
        public bool LocalNew
        {
            get { return _localNew; }
            set { _localNew = value; }
        }





        #endregion



        #region Methods


        /// <summary>
        /// Returns the column list and FROM clause with no WHERE, so callers append their own
        /// filter. The order here fixes each value's position in the reader, which ReadFromReader
        /// relies on: LkMemCode at 0, ReferencePeriodMonth at 7, CreationDate at 58 and ServerNew
        /// at 61.
        /// </summary>
        private static string GetSelectSql(   )
        {
            // The newline after FROM WtdWorker separates the table name from an appended WHERE;
            // without it the text would read WtdWorkerWHERE. The empty-string line only adds a
            // blank line before FROM.
            return (((((((((((((((     "SELECT LkMemCode, MobileWorker, NightWorker, UnderEURregs, HazardousWorker" + Environment.NewLine) +
            ", PassengerVehicle, ReferencePeriod, ReferencePeriodMonth, ReferencePeriodDate, OutOfOffice" + Environment.NewLine) +
            ", WtdStatus, LkWtdLastEntry, MobVer, NightHoursAgreement, DepartmentID" + Environment.NewLine) +
            ", JuniorDoctorEnd, JuniorDoctor, EmployeeType, TachoCardLastRead, StartOfDay" + Environment.NewLine) +
            ", LkAgencyDefault, PreferredVehRTID, CardCurrentLkRRID, LicenceAuthority, LicenceNation" + Environment.NewLine) +
            ", LicenceNumber, LicenceExpiry, PassportExpiry, HazardousLicenceExpiry, MedicalCheck" + Environment.NewLine) +
            ", LicencePhotoExpiry, DriverCpcExpiry, ChartLocation, LicenceCategoryB, LicenceCategoryC" + Environment.NewLine) +
            ", LicenceCategoryD, LicencePoints, LicenceCheck, LicenceSource, LastCardReadingExclude" + Environment.NewLine) +
            ", LastCardReadingState, LastCardReadingComment, InOfficeSiteNo, DriverDQCNumber, AssessmentSiteNo" + Environment.NewLine) +
            ", AssessmentDate, AssessmentMemCode, AssessmentPass, AssessmentExpiryDate, AssessmentCategory" + Environment.NewLine) +
            ", AssessmentGrade, AssessmentDataSrc, AssessmentName, Prohibited, ProhibitedSiteNo" + Environment.NewLine) +
            ", ProhibitedMemCode, ProhibitedDate, ProhibitedReason, CreationDate, LastUpdate" + Environment.NewLine) +
            ", ServerUpdate, ServerNew" + Environment.NewLine) +
            "" + Environment.NewLine) +
            "FROM WtdWorker" + Environment.NewLine);
        }

        /// <summary>
        /// Chooses between insert and update using LocalNew alone, without checking whether a row
        /// with this LkMemCode already exists. LocalNew is set by the constructor and by the load,
        /// and Insert clears it, so a second Save of the same object updates.
        /// </summary>
        public void Save(SqlConnection sqlCon )
        {
            // Save neither returns a value nor catches exceptions, so any failure from Insert or
            // Update reaches the caller.
            if (LocalNew)
            {
                Insert(sqlCon);
            }
            else
            {
                Update(sqlCon);
            }
        }

        /// <summary>
        /// Builds one INSERT holding every column, the key included, with each value turned into
        /// SQL text by SqlFunc.SqlValue and concatenated in. It does not look for an existing row
        /// first, so calling it for a key already stored leaves acceptance or rejection of the
        /// duplicate to the database.
        /// </summary>
        public void Insert(SqlConnection sqlCon )
        {
            // The text is built line by line. The names listed below and the values after VALUES
            // must be in the same order, since SQL pairs them by position.
            string sql = "INSERT INTO WtdWorker (" + Environment.NewLine;
            #region Insert Statement
            // This name list has the same 62 entries in the same order as the select list. Adding
            // a column means adding it here, in the values, in Update, in GetSelectSql and in
            // ReadFromReader.
            sql += "LkMemCode" + Environment.NewLine;
            sql += ", MobileWorker" + Environment.NewLine;
            sql += ", NightWorker" + Environment.NewLine;
            sql += ", UnderEURregs" + Environment.NewLine;
            sql += ", HazardousWorker" + Environment.NewLine;
            sql += ", PassengerVehicle" + Environment.NewLine;
            sql += ", ReferencePeriod" + Environment.NewLine;
            sql += ", ReferencePeriodMonth" + Environment.NewLine;
            sql += ", ReferencePeriodDate" + Environment.NewLine;
            sql += ", OutOfOffice" + Environment.NewLine;
            sql += ", WtdStatus" + Environment.NewLine;
            sql += ", LkWtdLastEntry" + Environment.NewLine;
            sql += ", MobVer" + Environment.NewLine;
            sql += ", NightHoursAgreement" + Environment.NewLine;
            sql += ", DepartmentID" + Environment.NewLine;
            sql += ", JuniorDoctorEnd" + Environment.NewLine;
            sql += ", JuniorDoctor" + Environment.NewLine;
            sql += ", EmployeeType" + Environment.NewLine;
            sql += ", TachoCardLastRead" + Environment.NewLine;
            sql += ", StartOfDay" + Environment.NewLine;
            sql += ", LkAgencyDefault" + Environment.NewLine;
            sql += ", PreferredVehRTID" + Environment.NewLine;
            sql += ", CardCurrentLkRRID" + Environment.NewLine;
            sql += ", LicenceAuthority" + Environment.NewLine;
            sql += ", LicenceNation" + Environment.NewLine;
            sql += ", LicenceNumber" + Environment.NewLine;
            sql += ", LicenceExpiry" + Environment.NewLine;
            sql += ", PassportExpiry" + Environment.NewLine;
            sql += ", HazardousLicenceExpiry" + Environment.NewLine;
            sql += ", MedicalCheck" + Environment.NewLine;
            sql += ", LicencePhotoExpiry" + Environment.NewLine;
            sql += ", DriverCpcExpiry" + Environment.NewLine;
            sql += ", ChartLocation" + Environment.NewLine;
            sql += ", LicenceCategoryB" + Environment.NewLine;
            sql += ", LicenceCategoryC" + Environment.NewLine;
            sql += ", LicenceCategoryD" + Environment.NewLine;
            sql += ", LicencePoints" + Environment.NewLine;
            sql += ", LicenceCheck" + Environment.NewLine;
            sql += ", LicenceSource" + Environment.NewLine;
            sql += ", LastCardReadingExclude" + Environment.NewLine;
            sql += ", LastCardReadingState" + Environment.NewLine;
            sql += ", LastCardReadingComment" + Environment.NewLine;
            sql += ", InOfficeSiteNo" + Environment.NewLine;
            sql += ", DriverDQCNumber" + Environment.NewLine;
            sql += ", AssessmentSiteNo" + Environment.NewLine;
            sql += ", AssessmentDate" + Environment.NewLine;
            sql += ", AssessmentMemCode" + Environment.NewLine;
            sql += ", AssessmentPass" + Environment.NewLine;
            sql += ", AssessmentExpiryDate" + Environment.NewLine;
            sql += ", AssessmentCategory" + Environment.NewLine;
            sql += ", AssessmentGrade" + Environment.NewLine;
            sql += ", AssessmentDataSrc" + Environment.NewLine;
            sql += ", AssessmentName" + Environment.NewLine;
            sql += ", Prohibited" + Environment.NewLine;
            sql += ", ProhibitedSiteNo" + Environment.NewLine;
            sql += ", ProhibitedMemCode" + Environment.NewLine;
            sql += ", ProhibitedDate" + Environment.NewLine;
            sql += ", ProhibitedReason" + Environment.NewLine;
            sql += ", CreationDate" + Environment.NewLine;
            sql += ", LastUpdate" + Environment.NewLine;
            sql += ", ServerUpdate" + Environment.NewLine;
            sql += ", ServerNew" + Environment.NewLine;
            #endregion
            // Closes the column list and opens the value list. The first value has no leading
            // comma and each later one has one, matching the names above.
            sql += ") VALUES (" + Environment.NewLine;
            #region Insert Values
            // The nth value here fills the nth name above. For example, the sixth value,
            // PassengerVehicle, lands in the sixth name, PassengerVehicle. Swapping two lines
            // would store each value under the other column, with no error if their types are
            // compatible.
            sql += SqlFunc.SqlValue(LkMemCode) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(MobileWorker) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(NightWorker) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(UnderEURregs) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(HazardousWorker) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(PassengerVehicle) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ReferencePeriod) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ReferencePeriodMonth) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ReferencePeriodDate) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(OutOfOffice) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(WtdStatus) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LkWtdLastEntry) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(MobVer) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(NightHoursAgreement) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(DepartmentID) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(JuniorDoctorEnd) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(JuniorDoctor) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(EmployeeType) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(TachoCardLastRead) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(StartOfDay) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LkAgencyDefault) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(PreferredVehRTID) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(CardCurrentLkRRID) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicenceAuthority) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicenceNation) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicenceNumber) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicenceExpiry) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(PassportExpiry) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(HazardousLicenceExpiry) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(MedicalCheck) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicencePhotoExpiry) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(DriverCpcExpiry) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ChartLocation) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicenceCategoryB) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicenceCategoryC) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicenceCategoryD) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicencePoints) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicenceCheck) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LicenceSource) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LastCardReadingExclude) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LastCardReadingState) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LastCardReadingComment) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(InOfficeSiteNo) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(DriverDQCNumber) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(AssessmentSiteNo) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(AssessmentDate) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(AssessmentMemCode) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(AssessmentPass) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(AssessmentExpiryDate) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(AssessmentCategory) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(AssessmentGrade) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(AssessmentDataSrc) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(AssessmentName) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(Prohibited) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ProhibitedSiteNo) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ProhibitedMemCode) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ProhibitedDate) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ProhibitedReason) + Environment.NewLine;
            // CreationDate goes in as the object holds it; nothing here fills in the current time.
            sql += ", " + SqlFunc.SqlValue(CreationDate) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(LastUpdate) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ServerUpdate) + Environment.NewLine;
            sql += ", " + SqlFunc.SqlValue(ServerNew) + Environment.NewLine;
            #endregion
            sql += ")" + Environment.NewLine;
            // Runs without reading back any result. Only LocalNew is changed by the insert.
            sqlCon.ExecuteNoReturn(sql);
            // LocalNew is cleared only after the execute returns. If ExecuteNoReturn throws,
            // LocalNew stays true and a retried Save tries the insert again.
            LocalNew = false;
        }

        /// <summary>
        /// Writes every stored column except the key from the object's current values, selecting
        /// the row by LkMemCode. It leaves LocalNew as it is and reads no row count, so it does not
        /// report whether any row matched.
        /// </summary>
        public void Update(SqlConnection sqlCon )
        {
            string sql = "UPDATE WtdWorker SET" + Environment.NewLine;

            #region Update Sets
            // LkMemCode is left out of the SET list because it is the row selector in the WHERE
            // clause, so Update cannot change a row's key. The first assignment has no comma and
            // each later one starts with one.
            sql += "MobileWorker = " + SqlFunc.SqlValue(MobileWorker) + Environment.NewLine;
            sql += ", NightWorker = " + SqlFunc.SqlValue(NightWorker) + Environment.NewLine;
            sql += ", UnderEURregs = " + SqlFunc.SqlValue(UnderEURregs) + Environment.NewLine;
            sql += ", HazardousWorker = " + SqlFunc.SqlValue(HazardousWorker) + Environment.NewLine;
            sql += ", PassengerVehicle = " + SqlFunc.SqlValue(PassengerVehicle) + Environment.NewLine;
            sql += ", ReferencePeriod = " + SqlFunc.SqlValue(ReferencePeriod) + Environment.NewLine;
            sql += ", ReferencePeriodMonth = " + SqlFunc.SqlValue(ReferencePeriodMonth) + Environment.NewLine;
            sql += ", ReferencePeriodDate = " + SqlFunc.SqlValue(ReferencePeriodDate) + Environment.NewLine;
            sql += ", OutOfOffice = " + SqlFunc.SqlValue(OutOfOffice) + Environment.NewLine;
            sql += ", WtdStatus = " + SqlFunc.SqlValue(WtdStatus) + Environment.NewLine;
            sql += ", LkWtdLastEntry = " + SqlFunc.SqlValue(LkWtdLastEntry) + Environment.NewLine;
            sql += ", MobVer = " + SqlFunc.SqlValue(MobVer) + Environment.NewLine;
            sql += ", NightHoursAgreement = " + SqlFunc.SqlValue(NightHoursAgreement) + Environment.NewLine;
            sql += ", DepartmentID = " + SqlFunc.SqlValue(DepartmentID) + Environment.NewLine;
            sql += ", JuniorDoctorEnd = " + SqlFunc.SqlValue(JuniorDoctorEnd) + Environment.NewLine;
            sql += ", JuniorDoctor = " + SqlFunc.SqlValue(JuniorDoctor) + Environment.NewLine;
            sql += ", EmployeeType = " + SqlFunc.SqlValue(EmployeeType) + Environment.NewLine;
            sql += ", TachoCardLastRead = " + SqlFunc.SqlValue(TachoCardLastRead) + Environment.NewLine;
            sql += ", StartOfDay = " + SqlFunc.SqlValue(StartOfDay) + Environment.NewLine;
            sql += ", LkAgencyDefault = " + SqlFunc.SqlValue(LkAgencyDefault) + Environment.NewLine;
            sql += ", PreferredVehRTID = " + SqlFunc.SqlValue(PreferredVehRTID) + Environment.NewLine;
            sql += ", CardCurrentLkRRID = " + SqlFunc.SqlValue(CardCurrentLkRRID) + Environment.NewLine;
            sql += ", LicenceAuthority = " + SqlFunc.SqlValue(LicenceAuthority) + Environment.NewLine;
            sql += ", LicenceNation = " + SqlFunc.SqlValue(LicenceNation) + Environment.NewLine;
            sql += ", LicenceNumber = " + SqlFunc.SqlValue(LicenceNumber) + Environment.NewLine;
            sql += ", LicenceExpiry = " + SqlFunc.SqlValue(LicenceExpiry) + Environment.NewLine;
            sql += ", PassportExpiry = " + SqlFunc.SqlValue(PassportExpiry) + Environment.NewLine;
            sql += ", HazardousLicenceExpiry = " + SqlFunc.SqlValue(HazardousLicenceExpiry) + Environment.NewLine;
            sql += ", MedicalCheck = " + SqlFunc.SqlValue(MedicalCheck) + Environment.NewLine;
            sql += ", LicencePhotoExpiry = " + SqlFunc.SqlValue(LicencePhotoExpiry) + Environment.NewLine;
            sql += ", DriverCpcExpiry = " + SqlFunc.SqlValue(DriverCpcExpiry) + Environment.NewLine;
            sql += ", ChartLocation = " + SqlFunc.SqlValue(ChartLocation) + Environment.NewLine;
            sql += ", LicenceCategoryB = " + SqlFunc.SqlValue(LicenceCategoryB) + Environment.NewLine;
            sql += ", LicenceCategoryC = " + SqlFunc.SqlValue(LicenceCategoryC) + Environment.NewLine;
            sql += ", LicenceCategoryD = " + SqlFunc.SqlValue(LicenceCategoryD) + Environment.NewLine;
            sql += ", LicencePoints = " + SqlFunc.SqlValue(LicencePoints) + Environment.NewLine;
            sql += ", LicenceCheck = " + SqlFunc.SqlValue(LicenceCheck) + Environment.NewLine;
            sql += ", LicenceSource = " + SqlFunc.SqlValue(LicenceSource) + Environment.NewLine;
            sql += ", LastCardReadingExclude = " + SqlFunc.SqlValue(LastCardReadingExclude) + Environment.NewLine;
            sql += ", LastCardReadingState = " + SqlFunc.SqlValue(LastCardReadingState) + Environment.NewLine;
            sql += ", LastCardReadingComment = " + SqlFunc.SqlValue(LastCardReadingComment) + Environment.NewLine;
            sql += ", InOfficeSiteNo = " + SqlFunc.SqlValue(InOfficeSiteNo) + Environment.NewLine;
            sql += ", DriverDQCNumber = " + SqlFunc.SqlValue(DriverDQCNumber) + Environment.NewLine;
            sql += ", AssessmentSiteNo = " + SqlFunc.SqlValue(AssessmentSiteNo) + Environment.NewLine;
            sql += ", AssessmentDate = " + SqlFunc.SqlValue(AssessmentDate) + Environment.NewLine;
            sql += ", AssessmentMemCode = " + SqlFunc.SqlValue(AssessmentMemCode) + Environment.NewLine;
            sql += ", AssessmentPass = " + SqlFunc.SqlValue(AssessmentPass) + Environment.NewLine;
            sql += ", AssessmentExpiryDate = " + SqlFunc.SqlValue(AssessmentExpiryDate) + Environment.NewLine;
            sql += ", AssessmentCategory = " + SqlFunc.SqlValue(AssessmentCategory) + Environment.NewLine;
            sql += ", AssessmentGrade = " + SqlFunc.SqlValue(AssessmentGrade) + Environment.NewLine;
            sql += ", AssessmentDataSrc = " + SqlFunc.SqlValue(AssessmentDataSrc) + Environment.NewLine;
            sql += ", AssessmentName = " + SqlFunc.SqlValue(AssessmentName) + Environment.NewLine;
            sql += ", Prohibited = " + SqlFunc.SqlValue(Prohibited) + Environment.NewLine;
            sql += ", ProhibitedSiteNo = " + SqlFunc.SqlValue(ProhibitedSiteNo) + Environment.NewLine;
            sql += ", ProhibitedMemCode = " + SqlFunc.SqlValue(ProhibitedMemCode) + Environment.NewLine;
            sql += ", ProhibitedDate = " + SqlFunc.SqlValue(ProhibitedDate) + Environment.NewLine;
            sql += ", ProhibitedReason = " + SqlFunc.SqlValue(ProhibitedReason) + Environment.NewLine;
            // CreationDate is reassigned on every update, so a value changed in memory after the
            // load replaces the stored one.
            sql += ", CreationDate = " + SqlFunc.SqlValue(CreationDate) + Environment.NewLine;
            sql += ", LastUpdate = " + SqlFunc.SqlValue(LastUpdate) + Environment.NewLine;
            // Both server flags are written back as the object holds them; Update itself does not
            // change them.
            sql += ", ServerUpdate = " + SqlFunc.SqlValue(ServerUpdate) + Environment.NewLine;
            sql += ", ServerNew = " + SqlFunc.SqlValue(ServerNew) + Environment.NewLine;
            #endregion
            // The WHERE clause comes last, after all SET items, and uses the current LkMemCode
            // property rather than the key the object was loaded with.
            sql += "WHERE LkMemCode = " + SqlFunc.SqlValue(LkMemCode) + Environment.NewLine;
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// The static entry point for loading. It always returns a new object, never null, even
        /// when no row has the key. For example, asking for 42 with no matching row returns an
        /// object whose LkMemCode is 0, with every other field at its constructor value and
        /// LocalNew true.
        /// </summary>
        public static WtdWorker LoadLkMemCode(SqlConnection sqlCon, int lkMemCode )
        {
            // A fresh instance matters here. LoadByLkMemCode copies data only when a row exists,
            // so starting from constructor defaults is what gives a not-found result a LkMemCode
            // of 0.
            var result = new WtdWorker();
            result.LoadByLkMemCode(sqlCon, lkMemCode);

            return result;
        }

        /// <summary>
        /// Runs the shared select filtered by key, copies at most one row into this object, closes
        /// the reader and then sets LocalNew. On an instance that already held data, a missing row
        /// would leave the old values in place and base LocalNew on the old key. The public path
        /// always calls it on a new object.
        /// </summary>
        private void LoadByLkMemCode(SqlConnection sqlCon, int lkMemCode )
        {
            string sql = GetSelectSql();
            #region Filter
            // The filter uses the parameter, not the LkMemCode property; the property is set only
            // if a row is read.
            sql += "WHERE LkMemCode = " + SqlFunc.SqlValue(lkMemCode) + Environment.NewLine;
            #endregion
            var dr = sqlCon.Query(sql);
            // Only the first row is read; any further rows returned for the same key are ignored.
            if (dr.Read())
            {
                ReadFromReader(dr);
            }

            // The reader is closed after the copy, because ReadFromReader reads from the open
            // reader.
            dr.Close();
            // LocalNew follows the key after the read, not whether a row was found. No row leaves
            // LkMemCode at 0 and gives true, a row with key 42 gives false, and a stored row whose
            // key is 0 also gives true.
            LocalNew = LkMemCode == 0;
        }

        /// <summary>
        /// Copies one row into the properties by position, not by column name, with a single
        /// counter advanced once per column. It depends on GetSelectSql listing the columns in
        /// exactly this order. Each call must also match the property type, for example GetInt16
        /// for the short ReferencePeriod and ReadNullLong for the nullable long DepartmentID.
        /// </summary>
        private void ReadFromReader(rrDbDataReader dr )
        {
                    // The postfix i++ reads the current index and then advances it, so the first
                    // call reads column 0 and i is 62 after the last line.
                    int i = 0;
                    LkMemCode = dr.GetInt32(i++);
                    MobileWorker = dr.GetBoolean(i++);
                    NightWorker = dr.GetBoolean(i++);
                    UnderEURregs = dr.GetBoolean(i++);
                    HazardousWorker = dr.GetBoolean(i++);
                    PassengerVehicle = dr.GetBoolean(i++);
                    ReferencePeriod = dr.GetInt16(i++);
                    // Nullable columns go through SqlFunc helpers that take the reader and the
                    // index, while non-nullable ones call the reader's typed getters directly.
                    ReferencePeriodMonth = SqlFunc.ReadNullDate(dr, i++);
                    ReferencePeriodDate = SqlFunc.ReadNullDate(dr, i++);
                    OutOfOffice = dr.GetBoolean(i++);
                    // Strings are read with the indexer and ToString instead of a typed getter or
                    // a SqlFunc helper.
                    WtdStatus = dr[i++].ToString();
                    LkWtdLastEntry = SqlFunc.ReadNullLong(dr, i++);
                    MobVer = dr[i++].ToString();
                    NightHoursAgreement = SqlFunc.ReadNullInt(dr, i++);
                    DepartmentID = SqlFunc.ReadNullLong(dr, i++);
                    JuniorDoctorEnd = SqlFunc.ReadNullDate(dr, i++);
                    JuniorDoctor = dr.GetBoolean(i++);
                    EmployeeType = dr[i++].ToString();
                    TachoCardLastRead = SqlFunc.ReadNullDate(dr, i++);
                    StartOfDay = dr.GetInt32(i++);
                    LkAgencyDefault = SqlFunc.ReadNullInt(dr, i++);
                    PreferredVehRTID = SqlFunc.ReadNullInt(dr, i++);
                    CardCurrentLkRRID = SqlFunc.ReadNullInt(dr, i++);
                    LicenceAuthority = dr[i++].ToString();
                    LicenceNation = SqlFunc.ReadNullShort(dr, i++);
                    LicenceNumber = dr[i++].ToString();
                    LicenceExpiry = SqlFunc.ReadNullDate(dr, i++);
                    PassportExpiry = SqlFunc.ReadNullDate(dr, i++);
                    HazardousLicenceExpiry = SqlFunc.ReadNullDate(dr, i++);
                    MedicalCheck = SqlFunc.ReadNullDate(dr, i++);
                    LicencePhotoExpiry = SqlFunc.ReadNullDate(dr, i++);
                    DriverCpcExpiry = SqlFunc.ReadNullDate(dr, i++);
                    ChartLocation = dr[i++].ToString();
                    LicenceCategoryB = dr[i++].ToString();
                    LicenceCategoryC = dr[i++].ToString();
                    LicenceCategoryD = dr[i++].ToString();
                    LicencePoints = SqlFunc.ReadNullInt(dr, i++);
                    LicenceCheck = SqlFunc.ReadNullDate(dr, i++);
                    LicenceSource = dr[i++].ToString();
                    LastCardReadingExclude = dr.GetBoolean(i++);
                    LastCardReadingState = dr[i++].ToString();
                    LastCardReadingComment = dr[i++].ToString();
                    InOfficeSiteNo = SqlFunc.ReadNullInt(dr, i++);
                    DriverDQCNumber = dr[i++].ToString();
                    AssessmentSiteNo = SqlFunc.ReadNullInt(dr, i++);
                    AssessmentDate = SqlFunc.ReadNullDate(dr, i++);
                    AssessmentMemCode = SqlFunc.ReadNullInt(dr, i++);
                    AssessmentPass = dr.GetBoolean(i++);
                    AssessmentExpiryDate = SqlFunc.ReadNullDate(dr, i++);
                    AssessmentCategory = dr[i++].ToString();
                    AssessmentGrade = dr[i++].ToString();
                    AssessmentDataSrc = dr[i++].ToString();
                    AssessmentName = dr[i++].ToString();
                    Prohibited = dr.GetBoolean(i++);
                    ProhibitedSiteNo = SqlFunc.ReadNullInt(dr, i++);
                    ProhibitedMemCode = SqlFunc.ReadNullInt(dr, i++);
                    ProhibitedDate = SqlFunc.ReadNullDate(dr, i++);
                    ProhibitedReason = dr[i++].ToString();
                    // The only non-nullable DateTime column, read at index 58 with GetDateTime.
                    CreationDate = dr.GetDateTime(i++);
                    LastUpdate = SqlFunc.ReadNullDate(dr, i++);
                    ServerUpdate = dr.GetBoolean(i++);
                    // Index 61, the last of the 62 columns; a new column needs a line here at the
                    // same position it has in GetSelectSql.
                    ServerNew = dr.GetBoolean(i++);
        }
        #endregion
    }

}
