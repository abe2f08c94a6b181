using System;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Objects.Tacho
{
    /// <summary>
    /// Eine Fahrzeug der Analogscheibe
    /// </summary>
    public class AnalogueVehicle
    {

        #region Variablen

        /// <summary>
        /// Owning collection; supplies the SQL connection, the chart image (duty start time, time
        /// zone offset, record id) and the collection-wide dirty flag.
        /// </summary>
        AnalogueVehicleCollection avCollection;

        /// <summary>
        /// Zero means the vehicle has no row in at_chart_vehicles; InDatabase and Save depend on
        /// this.
        /// </summary>
        long lk_rec_id;
        string vehCode;
        DateTime startTime;
        int startOdo;
        int endOdo;
        int actualDistance;
        string reg;
        bool isDeleted;
        /// <summary>
        /// Hash of the persisted fields taken at construction or after the last successful insert
        /// or update; IsDirty compares it with a fresh getHash().
        /// </summary>
        int hashCode;

        Control uiContorl;

        #endregion //Variablen

        #region Constructoren

        /// <summary>
        /// For new vehicles not yet saved: lk_rec_id stays zero, so Save() will insert.
        /// </summary>
        public AnalogueVehicle(AnalogueVehicleCollection avc, string vehCode, DateTime startTime,
            int startOdo, int endOdo, int actualDistance, string reg)
        {
            avCollection = avc;

            this.vehCode = vehCode;
            this.startTime = startTime;
            this.startOdo = startOdo;
            this.endOdo = endOdo;
            this.actualDistance = actualDistance;
            this.reg = reg;

            hashCode = getHash();
        }

        /// <summary>
        /// For vehicles loaded from the database; startTime is expected already shifted into chart
        /// local time.
        /// </summary>
        public AnalogueVehicle(AnalogueVehicleCollection avc, long lkRecId, string vehCode, DateTime startTime,
            int startOdo, int endOdo, int actualDistance, string reg)
        {
            avCollection = avc;

            lk_rec_id = lkRecId;
            this.vehCode = vehCode;
            this.startTime = startTime;
            this.startOdo = startOdo;
            this.endOdo = endOdo;
            this.actualDistance = actualDistance;
            this.reg = reg;

            hashCode = getHash();
        }

        #endregion //Constructoren

        #region Properties

        SqlConnection sqlCon { get { return avCollection.sqlCon; } }

        /// <summary>
        /// Gets unique Record id from the table at_chart_vehicles
        /// </summary>
        public long LkRecId { get { return lk_rec_id; } }

        /// <summary>
        /// Gets the code of this vehicle
        /// </summary>
        public string VehicleCode
        { 
            get { return vehCode; }
            set
            {
                if (vehCode != value)
                {
                    vehCode = value;

                    // Refreshes reg from tg_vehicle with one query per change; an unknown code
                    // leaves reg empty.
                    getRegistration();

                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the start time of this vehicle.
        /// This is the time that the analogue driver inserts this vehicle
        /// into the card.
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set
            {
                if (startTime != value)
                {
                    startTime = value;

                    //If the time is before the start of duty time we assume
                    //that the time is on the next day after the duty time
                    if (startTime < avCollection.analogueImage.StartDutyTime.Value)
                    {
                        startTime = startTime.AddDays(1);
                    }

                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Gets ot sets the start odometer of this vehicle
        /// </summary>
        public int StartOdometer
        {
            get { return startOdo; }
            set
            {
                if (startOdo != value)
                {
                    startOdo = value;

                    OnChanged();
                }
            }
        }

        /// <summary>
        ///  Gets ot sets the end odometer of this vehicle
        /// </summary>
        public int EndOdometer
        {
            get { return endOdo; }
            set
            {
                if (endOdo != value)
                {
                    endOdo = value;

                    OnChanged();
                }
            }
        }

        /// <summary>
        ///  Gets ot sets the actual distance of this vehicle
        /// </summary>
        public int ActualDistance
        {
            get { return actualDistance; }
            set
            {
                if (actualDistance != value)
                {
                    actualDistance = value;

                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Gets the registration of this vehicle
        /// </summary>
        public string Registration
        {
            get
            {
                // Looks up lazily only when a code exists and no registration is cached; a code
                // missing from tg_vehicle queries again on every read.
                if (vehCode != string.Empty && reg == string.Empty)
                {
                    getRegistration();
                }

                return reg;
            }
        }

        /// <summary>
        /// Gets true if the vehicle Primary Key is in the Database
        /// </summary>
        public bool InDatabase
        {
            get
            {
                if (lk_rec_id != 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets true if the vehicle has been deleted
        /// </summary>
        public bool IsDeleted { get { return isDeleted; } }

        /// <summary>
        /// Gets true if the vehicle has changed since it was last
        /// saved/loaded.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // A saved vehicle counts as dirty when it is deleted, its hashed fields changed,
                // or any vehicle in the collection was added. getHash includes actualDistance,
                // so changing only that is caught by the hash as well.
                if (InDatabase)
                {
                    if (IsDeleted ||
                        hashCode != getHash() ||
                        avCollection.IsDirty)
                    {
                        return true;
                    }
                }
                else if (IsDeleted == false)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the Start time as UTC
        /// </summary>
        public DateTime StartTimeUtc
        {
            get
            {
                // startTime is chart local time; subtracting the offset gives UTC, so 10:00 with
                // +01:00 is 09:00 UTC. LoadVehiclesFromDatabase adds the same offset back.
                TimeSpan ts = avCollection.analogueImage.TimeZoneOffset;
                return startTime.Subtract(ts);
            }
        }

        /// <summary>
        /// Gets or sets the User Control for this Analogue Vehicle
        /// </summary>
        public Control VehicleControl
        {
            get { return uiContorl; }
            set
            {
                uiContorl = value;
            }
        }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Saves this vehicle to the database
        /// </summary>
        internal bool Save()
        {
            // A deleted vehicle is removed from the database but stays in the collection list with
            // lk_rec_id set to zero, so a later Save returns true without doing anything.
            if (IsDeleted)
            {
                //Is it in the database
                //If it has been deleted from the collection
                //but is not in the database there is
                //nothing to remove.
                if (InDatabase == false)
                {
                    return true;
                }

                if (deleteDatabase() == false)
                {
                    return false;
                }
            }
            else if (InDatabase)
            {
                if (updateDatabase() == false)
                {
                    return false;
                }
            }
            else
            {
                if (insertDatabase() == false)
                {
                    return false;
                }
            }

            return true;
        }

        bool insertDatabase()
        {
            string insStr = "INSERT INTO at_chart_vehicles (";
            insStr += "lk_img_id, ";
            insStr += "veh_code, ";
            insStr += "start_time, ";
            insStr += "start_odometer, ";
            insStr += "end_odometer, ";
            insStr += "actual_distance) ";

            insStr += "VALUES (";
            // Links the row to the chart by the image record id, so the image has to be saved
            // before its vehicles.
            insStr += "'" + avCollection.analogueImage.LkRecordId.ToString() + "', ";
            insStr += SqlFunc.SqlValue(vehCode.ToString()) + ", ";
            // Stored as UTC; the load path turns it back into local time.
            insStr += "'" + CommonFunctions.DateTimeToString(StartTimeUtc) + "', ";
            insStr += "'" + startOdo.ToString() + "', ";
            insStr += "'" + endOdo.ToString() + "',";
            insStr += "'" + actualDistance.ToString() + "')";

            bool ok = sqlCon.ExecuteNoReturn(insStr);

            if (ok) //INSERT was successful so get the insert ID and save the hashcode for change comparison
            {
                // The new id is read only after a successful insert; from then on Save updates
                // this row instead of inserting again.
                lk_rec_id = sqlCon.GetLastAutoIncrement64("at_chart_vehicles", "lk_rec_id");
                hashCode = getHash();
            }

            return ok;
        }

        bool updateDatabase()
        {
            // Skips the write when nothing changed; IsDirty also reports true here when the
            // collection flag is set.
            if (IsDirty == false)
            {
                return true;
            }

            string updStr = "UPDATE at_chart_vehicles SET ";
            updStr += "veh_code = " + SqlFunc.SqlValue(vehCode) + ", ";
			updStr += "start_time = '" + CommonFunctions.DateTimeToString(StartTimeUtc) + "', ";
            updStr += "start_odometer = '" + startOdo.ToString() + "', ";
            updStr += "end_odometer = '" + endOdo.ToString() + "', ";
            updStr += "actual_distance = '" + actualDistance.ToString() + "' ";

            updStr += "WHERE lk_rec_id = '" + LkRecId.ToString() + "'";

            bool ok = sqlCon.ExecuteNoReturn(updStr);

            if (ok) //UPDATE was successful so save the hashcode for change comparison
            {
                hashCode = getHash();
            }

            return ok;
        }

        bool deleteDatabase()
        {
            string delStr = "DELETE FROM at_chart_vehicles ";
            delStr += "WHERE lk_rec_id = '" + LkRecId.ToString() + "'";

            bool ok = sqlCon.ExecuteNoReturn(delStr);

            if (ok == true) //DELETE was successful so set the LkRecId to zero
            {
                // Returning to zero makes InDatabase false, so a second Save of the deleted
                // vehicle does nothing.
                lk_rec_id = 0;
            }

            return ok;
        }

        /// <summary>
        /// Generates a hashcode based on the unsaved class members
        /// to act as a temporary change identifier
        /// </summary>
        /// <returns></returns>
        int getHash()
        {
            string ret = string.Empty;
            string ds = "|";

            ret += lk_rec_id.ToString() + ds;
            ret += vehCode.ToString() + ds;
            ret += startTime.ToString() + ds;
            ret += startOdo.ToString() + ds;
            ret += endOdo.ToString() + ds;
            ret += actualDistance.ToString() + ds;

            return ret.GetHashCode();
        }

        #endregion //Methods

        #region Events

        /// <summary>
        /// Raised when the vehicle has
        /// been marked as deleted
        /// </summary>
        public event EventHandler Deleted;

        /// <summary>
        /// Raised when one or more properties has
        /// been change.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Invokes Deleted event
        /// </summary>
        private void OnDeleted()
        {
            if (Deleted != null)
            {
                Deleted(this, new EventArgs());
            }

            // Always lets the collection raise its event and mark the chart's events dirty, even
            // when nothing handles Deleted.
            avCollection.OnEventDeleted();
        }

        /// <summary>
        /// Invokes Changed event
        /// </summary>
        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, new EventArgs());
            }
        }

        #endregion //Events

        #region Public Methods

        /// <summary>
        /// Marks this vehicle as deleted and will be removed when the chart
        /// is Saved()
        /// </summary>
        public void Delete()
        {
            // Deleting twice raises no second event.
            if (IsDeleted == false)
            {
                isDeleted = true;

                OnDeleted();
            }
        }

        /// <summary>
        /// Gets the Registration number of this vehicle
        /// </summary>
        void getRegistration()
        {
            string retReg = string.Empty;
            string sqlSel = string.Empty;

            //vehicle registration
            sqlSel = "SELECT reg_no FROM tg_vehicle WHERE veh_code = " + SqlFunc.SqlValue(vehCode);
            rrDbDataReader rdr = sqlCon.Query(sqlSel);
            if (rdr.Read())
            {
                retReg = rdr.GetString(0);
            }
            rdr.Close();

            // Replaced even when no row matches, so a code that is not found clears an earlier
            // registration.
            reg = retReg;
        }
        #endregion //Public Methods
    }
}
