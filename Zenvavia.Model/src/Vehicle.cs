/*
 * Maps one row of the Vehicle table onto a mutable object and moves it to and from the database
 * through a VelvoVex SqlConnection. LoadVehCode creates an instance and runs the shared SELECT,
 * filtered by company and vehicle code. It copies the returned row into the properties by column
 * ordinal. Save then picks Insert or Update from the in-memory LocalNew flag, which is never
 * stored in the table. Every statement is built as text by joining SqlFunc.SqlValue renderings of
 * the property values, and the static helpers read only the TachoMedia column and compare it
 * against two literal media names.
 */
namespace Zenvavia.Model
{
    using System;
    using System.Text;
    using VelvoVex.SQL;

    /// <summary>
    /// Represents a vehicle record.
    /// </summary>
    public class Vehicle
    {
        /// <summary>
        /// Nullable so that a database null, read through SqlFunc.ReadNullInt, can round-trip; both
        /// Insert and Update write back whatever this holds.
        /// </summary>
        private int? _VehRTID;
        /// <summary>
        /// _VehCode and _CompCode together identify the row: the load query, the media lookup and
        /// the Update WHERE clause all filter on this pair.
        /// </summary>
        private string _VehCode;
        private string _CompCode;
        private short _RegNation;
        private string _RegNo;
        private string _Descript;
        private string _FleetNo;
        private string _Make;
        private string _Model;
        private int _LkSiteNo;
        private string _VehType;
        private string _Colour;
        /// <summary>
        /// The nullable date fields from here on are read with SqlFunc.ReadNullDate and written
        /// through SqlValue, so a missing date survives a load followed by a save.
        /// </summary>
        private DateTime? _DateStarted;
        private DateTime? _DateLeft;
        
        private DateTime? _TaxDate;
        private DateTime? _MotDate;

        private DateTime? _InspectionDate;
        private DateTime? _ServiceDate;
        private DateTime? _AntifreezeDate;
        private DateTime? _TachoRecalDate;
        private DateTime? _Tacho2YearCheck;
        
        private string _EngineNo;
        private string _ChassisNo;
        private string _IgnitionKey;
        private DateTime? _TachoUnitLastRead;
        private string _Vin;
        private string _OwnerType;
        /// <summary>
        /// Holds the same column that GetTachoMedia reads, but the static helpers query the table,
        /// not this field, so an unsaved change here is invisible to IsAnalogue and IsDigital.
        /// </summary>
        private string _TachoMedia;
        private bool _Hidden;
        private string _OdometerType;
        private string _VehRule;
        /// <summary>
        /// _HasBeenAnalogue and _TachoMedia are separate stored columns; nothing in this class
        /// keeps them consistent with each other.
        /// </summary>
        private bool _HasBeenAnalogue;
        private DateTime? _TachoDigitalConvertDate;

        /// <summary>
        /// Created and LastUpdate are not nullable: a fresh instance holds DateTime.MinValue in
        /// both until a caller sets them, and Insert writes whatever is held, because nothing in
        /// this class stamps them.
        /// </summary>
        private DateTime _Created;
        private DateTime _LastUpdate;
        /// <summary>
        /// Updated and NewRecord are ordinary persisted columns, written by Insert and Update and
        /// read back at ordinals 36 and 35, unlike _LocalNew.
        /// </summary>
        private bool _Updated;
        private bool _NewRecord;
        /// <summary>
        /// _LocalNew exists only in memory; Save uses it to choose between Insert and Update, and
        /// it changes only through SetLocalNew.
        /// </summary>
        private bool _LocalNew;

        /// <summary>
        /// Default CTOR, creates an instance of a local "dummy" vehicle.
        /// </summary>
        public Vehicle()
        {
            // A bare instance counts as absent from the database: all three flags start true, so a
            // Save on it runs Insert. LoadVehCode also starts from this state and relies on the
            // loader to clear LocalNew.
            this.NewRecord = true;

            this.Updated = true;

            this.SetLocalNew(true);
        }

        public int? VehRTID
        {
            get { return this._VehRTID; }
            set { this._VehRTID = value; }
        }

        public string VehCode
        {
            get { return this._VehCode; }
            set { this._VehCode = value; }
        }

        public string CompCode
        {
            get { return this._CompCode; }
            set { this._CompCode = value; }
        }

        public short RegNation
        {
            get { return this._RegNation; }
            set { this._RegNation = value; }
        }

        public string RegNo
        {
            get { return this._RegNo; }
            set { this._RegNo = value; }
        }

        public string Descript
        {
            get { return this._Descript; }
            set { this._Descript = value; }
        }

        public string FleetNo
        {
            get { return this._FleetNo; }
            set { this._FleetNo = value; }
        }

        public string Make
        {
            get { return this._Make; }
            set { this._Make = value; }
        }

        public string Model
        {
            get { return this._Model; }
            set { this._Model = value; }
        }

        public int LkSiteNo
        {
            get { return this._LkSiteNo; }
            set { this._LkSiteNo = value; }
        }

        public string VehType
        {
            get { return this._VehType; }
            set { this._VehType = value; }
        }

        public string Colour
        {
            get { return this._Colour; }
            set { this._Colour = value; }
        }

        public DateTime? DateStarted
        {
            get { return this._DateStarted; }
            set { this._DateStarted = value; }
        }
        
        public DateTime? DateLeft
        {
            get { return this._DateLeft; }
            set { this._DateLeft = value; }
        }

        public DateTime? TaxDate
        {
            get { return this._TaxDate; }
            set { this._TaxDate = value; }
        }

        public DateTime? MotDate
        {
            get { return this._MotDate; }
            set { this._MotDate = value; }
        }

        public DateTime? InspectionDate
        {
            get { return this._InspectionDate; }
            set { this._InspectionDate = value; }
        }

        public DateTime? ServiceDate
        {
            get { return this._ServiceDate; }
            set { this._ServiceDate = value; }
        }

        public DateTime? AntifreezeDate
        {
            get { return this._AntifreezeDate; }
            set { this._AntifreezeDate = value; }
        }

        public DateTime? TachoRecalDate
        {
            get { return this._TachoRecalDate; }
            set { this._TachoRecalDate = value; }
        }

        public DateTime? Tacho2YearCheck
        {
            get { return this._Tacho2YearCheck; }
            set { this._Tacho2YearCheck = value; }
        }

        public string EngineNo
        {
            get { return this._EngineNo; }
            set { this._EngineNo = value; }
        }

        public string ChassisNo
        {
            get { return this._ChassisNo; }
            set { this._ChassisNo = value; }
        }

        public string IgnitionKey
        {
            get { return this._IgnitionKey; }
            set { this._IgnitionKey = value; }
        }

        public DateTime? TachoUnitLastRead
        {
            get { return this._TachoUnitLastRead; }
            set { this._TachoUnitLastRead = value; }
        }

        public string Vin
        {
            get { return this._Vin; }
            set { this._Vin = value; }
        }

        public string OwnerType
        {
            get { return this._OwnerType; }
            set { this._OwnerType = value; }
        }

        public string TachoMedia
        {
            get { return this._TachoMedia; }
            set { this._TachoMedia = value; }
        }

        public bool Hidden
        {
            get { return this._Hidden; }
            set { this._Hidden = value; }
        }

        public string OdometerType
        {
            get { return this._OdometerType; }
            set { this._OdometerType = value; }
        }

        public string VehRule
        {
            get { return this._VehRule; }
            set { this._VehRule = value; }
        }

        public bool HasBeenAnalogue
        {
            get { return this._HasBeenAnalogue; }
            set { this._HasBeenAnalogue = value; }
        }

        public DateTime? TachoDigitalConvertDate
        {
            get { return this._TachoDigitalConvertDate; }
            set { this._TachoDigitalConvertDate = value; }
        }


        public DateTime Created
        {
            get { return this._Created; }
            set { this._Created = value; }
        }

        public DateTime LastUpdate
        {
            get { return this._LastUpdate; }
            set { this._LastUpdate = value; }
        }

        public bool Updated
        {
            get { return this._Updated; }
            set { this._Updated = value; }
        }

        public bool NewRecord
        {
            get { return this._NewRecord; }
            set { this._NewRecord = value; }
        }

        /// <summary>
        /// Read-only from outside, so only construction, loading and Insert decide whether the next
        /// Save inserts or updates.
        /// </summary>
        public bool LocalNew
        {
            get { return this._LocalNew; }
        }

        /// <summary>
        /// Called from the constructor, Insert, _LoadFromVehCode and _LoadValuesFromReader, which
        /// are the only writers of _LocalNew.
        /// </summary>
        private void SetLocalNew(bool value)
        {
            // can't assign to LocalNew as it's read-only
            this._LocalNew = value;
        }

        /// <summary>
        /// Returns the SQL query string for selecting a vehicle record from the Zenvavia database.
        /// </summary>
        private static string _SelectCmdString()
        {
            // The column order here is the contract with _LoadValuesFromReader, which reads by
            // ordinal from 0 (VEHRTID) to 36 (Updated); adding, removing or reordering a column
            // means shifting every ordinal there. No WHERE clause is included, so callers append
            // their own.
            return "SELECT VEHRTID, VehCode, CompCode, RegNation, RegNo, Descript, FleetNo, Make, Model, LkSiteNo, VehType, Colour," +
                "DateStarted, DateLeft, TaxDate, MOTDate, InspectionDate, ServiceDate, AntifreezeDate, TachoRecalDate, Tacho2YearCheck, EngineNo," +
                "ChassisNo, IgnitionKey, TachoUnitLastRead, VIN, OwnerType, TachoMedia, Hidden, OdometerType, VehRule, HasBeenAnalogue," +
                "TachoDigitalConvertDate, Created, LastUpdate, NewRecord, Updated FROM Vehicle";
        }

        /// <summary>
        /// Saves the vehicle record to the Zenvavia database.
        /// </summary>
        public void Save(SqlConnection sqlCon)
        {
            // Example: a new Vehicle() saved twice runs Insert first, which clears LocalNew, and
            // Update the second time.
            if (this.LocalNew) // if the record is new, perform an insert query
                this.Insert(sqlCon);
            else // otherwise perform an update
                this.Update(sqlCon);
        }

        /// <summary>
        /// Inserts a new vehicle record into the Zenvavia database.
        /// </summary>
        public void Insert(SqlConnection sqlCon)
        {
            // insert statement
            string sql = "INSERT INTO Vehicle (VehRTID, VehCode, CompCode, RegNation, RegNo, Descript," +
                "FleetNo, Make, Model, LkSiteNo, VehType, Colour, DateStarted, DateLeft, TaxDate, MOTDate, InspectionDate, ServiceDate, AntifreezeDate," +
                "TachoRecalDate, Tacho2YearCheck, EngineNo, ChassisNo, IgnitionKey, TachoUnitLastRead, VIN, OwnerType, TachoMedia, Hidden, OdometerType," +
                "VehRule, HasBeenAnalogue, TachoDigitalConvertDate, Created, LastUpdate, NewRecord, Updated) VALUES (";

            // let's build the values
            sql += SqlFunc.SqlValue(this.VehRTID);
            // Each value follows its matching name in the column list above, 37 in all; VALUES is
            // matched by position, so the two lists must stay in the same order.
            sql += ", " + SqlFunc.SqlValue(this.VehCode);
            sql += ", " + SqlFunc.SqlValue(this.CompCode);
            sql += ", " + SqlFunc.SqlValue(this.RegNation);
            sql += ", " + SqlFunc.SqlValue(this.RegNo);
            sql += ", " + SqlFunc.SqlValue(this.Descript);
            sql += ", " + SqlFunc.SqlValue(this.FleetNo);
            sql += ", " + SqlFunc.SqlValue(this.Make);
            sql += ", " + SqlFunc.SqlValue(this.Model);
            sql += ", " + SqlFunc.SqlValue(this.LkSiteNo);
            sql += ", " + SqlFunc.SqlValue(this.VehType);
            sql += ", " + SqlFunc.SqlValue(this.Colour);
            sql += ", " + SqlFunc.SqlValue(this.DateStarted);
            sql += ", " + SqlFunc.SqlValue(this.DateLeft);
            sql += ", " + SqlFunc.SqlValue(this.TaxDate);
            sql += ", " + SqlFunc.SqlValue(this.MotDate);
            sql += ", " + SqlFunc.SqlValue(this.InspectionDate);
            sql += ", " + SqlFunc.SqlValue(this.ServiceDate);
            sql += ", " + SqlFunc.SqlValue(this.AntifreezeDate);
            sql += ", " + SqlFunc.SqlValue(this.TachoRecalDate);
            sql += ", " + SqlFunc.SqlValue(this.Tacho2YearCheck);
            sql += ", " + SqlFunc.SqlValue(this.EngineNo);
            sql += ", " + SqlFunc.SqlValue(this.ChassisNo);
            sql += ", " + SqlFunc.SqlValue(this.IgnitionKey);
            sql += ", " + SqlFunc.SqlValue(this.TachoUnitLastRead);
            sql += ", " + SqlFunc.SqlValue(this.Vin);
            sql += ", " + SqlFunc.SqlValue(this.OwnerType);
            sql += ", " + SqlFunc.SqlValue(this.TachoMedia);
            sql += ", " + SqlFunc.SqlValue(this.Hidden);
            sql += ", " + SqlFunc.SqlValue(this.OdometerType);
            sql += ", " + SqlFunc.SqlValue(this.VehRule);
            sql += ", " + SqlFunc.SqlValue(this.HasBeenAnalogue);
            sql += ", " + SqlFunc.SqlValue(this.TachoDigitalConvertDate);
            sql += ", " + SqlFunc.SqlValue(this.Created);
            sql += ", " + SqlFunc.SqlValue(this.LastUpdate);
            // NewRecord and Updated are written exactly as held; Insert does not change them, so a
            // constructed instance stores true for both.
            sql += ", " + SqlFunc.SqlValue(this.NewRecord);
            sql += ", " + SqlFunc.SqlValue(this.Updated);
            // Once ExecuteNoReturn returns, LocalNew is cleared so that a later Save goes to
            // Update; if that call throws, the clearing line is not reached and the flag stays
            // true.
            sql += ")";

            // perform the query
            sqlCon.ExecuteNoReturn(sql);

            // the record now exists in the database
            this.SetLocalNew(false);
        }

        /// <summary>
        /// Updates a vehicle record in the Zenvavia database.
        /// </summary>
        public void Update(SqlConnection sqlCon)
        {
            // build the update statement
            string sql = "UPDATE Vehicle SET VehRTID=";
            // VehCode and CompCode are left out of the SET list because they form the WHERE key
            // below; VehRTID is overwritten like any other column.
            sql += SqlFunc.SqlValue(this.VehRTID);
            sql += ", RegNation=" + SqlFunc.SqlValue(this.RegNation);
            sql += ", RegNo=" + SqlFunc.SqlValue(this.RegNo);
            sql += ", Descript=" + SqlFunc.SqlValue(this.Descript);
            sql += ", FleetNo=" + SqlFunc.SqlValue(this.FleetNo);
            sql += ", Make=" + SqlFunc.SqlValue(this.Make);
            sql += ", Model=" + SqlFunc.SqlValue(this.Model);
            sql += ", LkSiteNo=" + SqlFunc.SqlValue(this.LkSiteNo);
            sql += ", VehType=" + SqlFunc.SqlValue(this.VehType);
            sql += ", Colour=" + SqlFunc.SqlValue(this.Colour);
            sql += ", DateStarted=" + SqlFunc.SqlValue(this.DateStarted);
            sql += ", DateLeft=" + SqlFunc.SqlValue(this.DateLeft);
            sql += ", TaxDate=" + SqlFunc.SqlValue(this.TaxDate);
            sql += ", MOTDate=" + SqlFunc.SqlValue(this.MotDate);
            sql += ", InspectionDate=" + SqlFunc.SqlValue(this.InspectionDate);
            sql += ", ServiceDate=" + SqlFunc.SqlValue(this.ServiceDate);
            sql += ", AntifreezeDate=" + SqlFunc.SqlValue(this.AntifreezeDate);
            sql += ", TachoRecalDate=" + SqlFunc.SqlValue(this.TachoRecalDate);
            sql += ", Tacho2YearCheck=" + SqlFunc.SqlValue(this.Tacho2YearCheck);
            sql += ", EngineNo=" + SqlFunc.SqlValue(this.EngineNo);
            sql += ", ChassisNo=" + SqlFunc.SqlValue(this.ChassisNo);
            sql += ", IgnitionKey=" + SqlFunc.SqlValue(this.IgnitionKey);
            sql += ", TachoUnitLastRead=" + SqlFunc.SqlValue(this.TachoUnitLastRead);
            sql += ", VIN=" + SqlFunc.SqlValue(this.Vin);
            sql += ", OwnerType=" + SqlFunc.SqlValue(this.OwnerType);
            sql += ", TachoMedia=" + SqlFunc.SqlValue(this.TachoMedia);
            sql += ", Hidden=" + SqlFunc.SqlValue(this.Hidden);
            sql += ", OdometerType=" + SqlFunc.SqlValue(this.OdometerType);
            sql += ", VehRule=" + SqlFunc.SqlValue(this.VehRule);
            sql += ", HasBeenAnalogue=" + SqlFunc.SqlValue(this.HasBeenAnalogue);
            sql += ", TachoDigitalConvertDate=" + SqlFunc.SqlValue(this.TachoDigitalConvertDate);
            // Created is rewritten on every update with the held value, so a loaded record sends
            // back the timestamp it was read with unless a caller changes it.
            sql += ", Created=" + SqlFunc.SqlValue(this.Created);
            sql += ", LastUpdate=" + SqlFunc.SqlValue(this.LastUpdate);
            sql += ", NewRecord=" + SqlFunc.SqlValue(this.NewRecord);
            sql += ", Updated=" + SqlFunc.SqlValue(this.Updated);
            // The row is found by company and vehicle code only. This method does not check how
            // many rows changed and leaves LocalNew as it is, so a key that matches nothing passes
            // silently here.
            sql += " WHERE VehCode=" + SqlFunc.SqlValue(this.VehCode);
            sql += " AND CompCode=" + SqlFunc.SqlValue(this.CompCode);

            // execute
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Returns a vehicle record from the Zenvavia database (from a supplied vehicle code).
        /// </summary>
        public static Vehicle LoadVehCode(SqlConnection sqlCon, string compcode, string vehcode)
        {
            // create an instance of a vehicle
            Vehicle veh = new Vehicle();

            // set the internal field values
            veh._LoadFromVehCode(sqlCon, compcode, vehcode);

            // The returned object is never null: when no row matches, it is the constructor's
            // dummy with LocalNew still true, and a later Save would insert rather than update.
            return veh;
        }

        /// <summary>
        /// Load the vehicle's internal field values.
        /// </summary>
        private void _LoadFromVehCode(SqlConnection sqlCon, string compcode, string vehcode)
        {
            // build the query
            string sql = _SelectCmdString() + " WHERE VehCode=" + SqlFunc.SqlValue(vehcode);
            // The company code narrows the vehicle code, matching the key that Update uses in its
            // WHERE clause.
            sql += " AND CompCode=" + SqlFunc.SqlValue(compcode);

            // execute it
            rrDbDataReader r = sqlCon.Query(sql);

            // if a record is returned
            if (r.Read())
                this._LoadValuesFromReader(r); // read values from the record

            // The reader is closed whether or not a row was read, but only on the normal path; an
            // exception from Read or from the loader skips this line. Next, LocalNew is recomputed
            // from VehCode and overrides the false set by _LoadValuesFromReader, so a row whose
            // VehCode reads back empty is also treated as local, and Save would then insert.
            r.Close();

            // if the vehcode is empty/null...indicate a local, "dummy" vehicle
            this.SetLocalNew(string.IsNullOrEmpty(this.VehCode));
        }

        /// <summary>
        /// Reads the vehicle's internal field values from the specified result set.
        /// </summary>
        private void _LoadValuesFromReader(rrDbDataReader r)
        {
            // The ordinals follow _SelectCmdString exactly. Only VehRTID and the date columns go
            // through the SqlFunc null-aware readers; text columns are taken with ToString, and
            // the short, int, bool and DateTime columns with typed getters.
            this.VehRTID = SqlFunc.ReadNullInt(r, 0);
            // A non-empty VehCode read here is what later keeps LocalNew false in
            // _LoadFromVehCode.
            this.VehCode = r[1].ToString();
            this.CompCode = r[2].ToString();

            this.RegNation = r.GetInt16(3);

            this.RegNo = r[4].ToString();
            this.Descript = r[5].ToString();
            this.FleetNo = r[6].ToString();
            this.Make = r[7].ToString();
            this.Model = r[8].ToString();

            this.LkSiteNo = r.GetInt32(9);

            this.VehType = r[10].ToString();
            this.Colour = r[11].ToString();
            this.DateStarted = SqlFunc.ReadNullDate(r, 12);
            this.DateLeft = SqlFunc.ReadNullDate(r, 13);
            this.TaxDate = SqlFunc.ReadNullDate(r, 14);
            this.MotDate = SqlFunc.ReadNullDate(r, 15);
            this.InspectionDate = SqlFunc.ReadNullDate(r, 16);
            this.ServiceDate = SqlFunc.ReadNullDate(r, 17);
            this.AntifreezeDate = SqlFunc.ReadNullDate(r, 18);
            this.TachoRecalDate = SqlFunc.ReadNullDate(r, 19);
            this.Tacho2YearCheck = SqlFunc.ReadNullDate(r, 20);
            this.EngineNo = r[21].ToString();
            this.ChassisNo = r[22].ToString();
            this.IgnitionKey = r[23].ToString();
            this.TachoUnitLastRead = SqlFunc.ReadNullDate(r, 24);
            this.Vin = r[25].ToString();
            this.OwnerType = r[26].ToString();
            this.TachoMedia = r[27].ToString();
            this.Hidden = r.GetBoolean(28);
            this.OdometerType = r[29].ToString();
            this.VehRule = r[30].ToString();
            this.HasBeenAnalogue = r.GetBoolean(31);
            this.TachoDigitalConvertDate = SqlFunc.ReadNullDate(r, 32);
            // Created and LastUpdate use the plain DateTime getter because their properties are
            // not nullable; Update later writes them back unchanged unless a caller edits them.
            this.Created = r.GetDateTime(33);
            this.LastUpdate = r.GetDateTime(34);
            this.NewRecord = r.GetBoolean(35);
            // The flags come back as stored, so a loaded record keeps whatever NewRecord and
            // Updated values the last Insert or Update wrote.
            this.Updated = r.GetBoolean(36);

            // indicate it's not a local vehicle
            this.SetLocalNew(false);
        }

        /// <summary>
        /// Returns the type of tachograph used ("DIGITAL" or "ANALOGUE") for a specific vehicle.
        /// </summary>
        public static string GetTachoMedia(string compCode, string vehCode, SqlConnection sqlCon)
        {
            // create the query
            StringBuilder sql = new StringBuilder("SELECT TachoMedia FROM [dbo].[vehicle] ");
            // Company and vehicle code form the same key that LoadVehCode uses. This helper and
            // the two below take the connection as their last argument, unlike LoadVehCode, Save,
            // Insert and Update, which take it first.
            sql.AppendFormat("WHERE CompCode = {0} ", SqlFunc.SqlValue(compCode));
            sql.AppendFormat("AND VehCode = {0}", SqlFunc.SqlValue(vehCode));

            // execute
            return sqlCon.QueryString(sql.ToString());
        }

        /// <summary>
        /// Determins whether or not a specific vehicle is analogue, or not.
        /// Look up is on TachoMedia field of the vehicle table.
        /// </summary>
        public static bool IsAnalogue(string compCode, string vehCode, SqlConnection sqlCon)
        {
            // The comparison is exact and case-sensitive, since string == in C# is ordinal: a
            // stored "Analogue" or "ANALOGUE " with a trailing space gives false. Each call runs
            // its own query, so checking both IsAnalogue and IsDigital costs two round trips.
            return (GetTachoMedia(compCode, vehCode, sqlCon) == "ANALOGUE");
        }

        /// <summary>
        /// Determins whether or not a specific vehicle is digital, or not.
        /// Look up is on TachoMedia field of the vehicle table.
        /// </summary>
        public static bool IsDigital(string compCode, string vehCode, SqlConnection sqlCon)
        {
            // Anything other than exactly DIGITAL yields false here, so a vehicle with an
            // unexpected or empty TachoMedia is reported as neither digital nor analogue.
            return (GetTachoMedia(compCode, vehCode, sqlCon) == "DIGITAL");
        }
    }
}
