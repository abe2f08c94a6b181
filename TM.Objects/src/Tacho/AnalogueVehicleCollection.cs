/*
 * Keeps the vehicles recorded for one analogue chart image in start-time order and stores them as
 * rows of at_chart_vehicles. LoadVehiclesFromDatabase fills the list and clears the dirty flag.
 * Insert places each new vehicle by its start time. Save asks every AnalogueVehicle in turn to
 * insert, update or delete its own row. Deleted vehicles stay in the list, marked, so Save can
 * remove their rows; GetFirst, GetLast and Insert look past them, and inserts and deletions also
 * mark the owning image's Events dirty.
 */
using System;
using System.Collections;
using VelvoVex.SQL;

namespace TM.Objects.Tacho
{
    /// <summary>
    /// Collection of Analog Vehicles
    /// </summary>
    public class AnalogueVehicleCollection : CollectionBase
    {
        #region Variables

        /// <summary>
        /// The owning chart image, which supplies the SQL connection, the chart record id, the
        /// time-zone offset and the Events collection that is flagged on insert and delete.
        /// </summary>
        AnalogueImage anImage;
        /// <summary>
        /// Set by Add and cleared after a load or a successful Save. While it is set, every saved
        /// AnalogueVehicle reports itself as dirty.
        /// </summary>
        bool isDirty;
        bool isLoaded;

        #endregion //Variables

        #region Constructors

        internal AnalogueVehicleCollection(AnalogueImage ai)
        {
            anImage = ai;
        }

        #endregion //Constructors

        #region Properties

        internal AnalogueImage analogueImage { get { return anImage; } }

        public bool IsLoaded { get { return isLoaded; } }

        #endregion //Properties

        #region Public Methods

        /// <summary>
        /// Called only while loading. It appends without ordering because the query already returns
        /// rows by start time, and it sets isDirty, which the load then clears.
        /// </summary>
        private void Add(AnalogueVehicle av)
        {
            List.Add(av);
            setEventsDirty();
        }

        /// <summary>
        /// Inserts new vehicle in the correct time order
        /// </summary>
        public void Insert(string vehCode, DateTime startTime,
            int startOdo, int endOdo, int actualDistance)
        {
            // The registration is passed empty; the vehicle's Registration getter looks it up from
            // tg_vehicle on first read when a vehicle code is set.
            AnalogueVehicle aVeh =
                new AnalogueVehicle(this, vehCode, startTime, startOdo, endOdo, actualDistance, string.Empty);

            Insert(aVeh);
        }


        /// <summary>
        /// Inserts new vehicle in the correct time order
        /// </summary>
        public void Insert(AnalogueVehicle newAV)
        {
            // index counts every item, deleted ones included, because it is used as a position in
            // the underlying list.
            int index = 0;

            foreach (AnalogueVehicle av in this)
            {
                // The first live vehicle that starts strictly later marks the slot, so a new
                // vehicle with the same start time goes after the existing ones. Example: live
                // starts 08:00 and 10:00 with a new start of 09:00 stops at 10:00, giving index 1.
                // If no live vehicle is later, index equals Count and the vehicle is appended.
                if (av.IsDeleted == false && av.StartTime > newAV.StartTime) //Ignore deleted vehicles.
                {
                    break;
                }
                index++;
            }

            List.Insert(index, newAV);

            // This does not set isDirty; only the image's Events are flagged here.
            OnEventInserted();
        }

        /// <summary>
        /// Gets the vehicle at the specifid index in the collection
        /// </summary>
        public AnalogueVehicle this[int index]
        {
            get
            {
                return (AnalogueVehicle)List[index];
            }
        }

        /// <summary>
        /// Gets the first vehicle in collection
        /// </summary>
        /// <returns>Null if no vehicles</returns>
        public AnalogueVehicle GetFirst()
        {
            // Because the list is kept in start-time order, the first live vehicle is the earliest
            // one. The result is null when the list is empty or every entry is deleted.
            foreach (AnalogueVehicle av in this)
            {
                if (av.IsDeleted == false)
                {
                    return av;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the last vehicle in the collection
        /// </summary>
        /// <returns>Null if no vehicles</returns>
        public AnalogueVehicle GetLast()
        {
            // Walks backwards so that the latest live vehicle is found first. The result is null
            // when the list is empty or every entry is deleted.
            for (int index = Count - 1; index >= 0; index--)
            {
                AnalogueVehicle av = this[index];

                if (av.IsDeleted == false)
                {
                    return av;
                }
            }

            return null;
        }
        #endregion //Public Methods

        #region Internal Methods

        /// <summary>
        /// Gets the SQL connection fromathe AnalogueImage
        /// </summary>
        internal SqlConnection sqlCon { get { return analogueImage.sqlCon; } }
        
        /// <summary>
        /// Loads all vehicles from the database
        /// </summary>
        internal void LoadVehiclesFromDatabase()
        {
            string qStr = "SELECT lk_rec_id, at_chart_vehicles.veh_code, ";
            qStr += "start_time, start_odometer, end_odometer, actual_distance, reg_no ";
            qStr += "FROM at_chart_vehicles ";
            // The inner join with tg_vehicle, filtered on the current company, supplies reg_no.
            // Chart rows whose vehicle code has no match for that company are not loaded.
            qStr += "INNER JOIN tg_vehicle ";
            qStr += "ON at_chart_vehicles.veh_code = tg_vehicle.veh_code ";
            qStr += "AND tg_vehicle.comp_code = " + SqlFunc.SqlValue(TM.Settings.tmCompany.CompanyCode) + " ";
            qStr += "WHERE lk_img_id = '" + analogueImage.LkRecordId.ToString() + "' ";
            // lk_rec_id breaks ties between equal start times, so the load order is stable.
            qStr += "ORDER BY start_time, lk_rec_id";

            rrDbDataReader rdr = sqlCon.Query(qStr);

            long l_lkRecId;
            string s_vehCode;
            
            DateTime d_startTime;
            int i_startOdo;
            int i_endOdo;
            int i_actualDist;
            string s_reg;
            
            AnalogueVehicle currAv = null;
            TimeSpan chartTimezone = anImage.TimeZoneOffset;
            
            while (rdr.Read())
            {
                l_lkRecId = rdr.GetInt64(0);
                s_vehCode = rdr.GetString(1);
                
                d_startTime = rdr.GetDateTime(2);
                i_startOdo = rdr.GetInt32(3);
                i_endOdo = rdr.GetInt32(4);
                i_actualDist = rdr.GetInt32(5);
                s_reg = rdr.GetString(6);

                // Start times are stored as UTC, and adding the chart's offset turns them into
                // chart-local time, the inverse of AnalogueVehicle.StartTimeUtc. Example: a stored
                // 07:00 with an offset of +01:00 becomes 08:00.
                d_startTime = d_startTime.Add(chartTimezone);
                
                // This constructor hashes the loaded values, so the vehicle starts unchanged apart
                // from the collection's own flag.
                currAv = new AnalogueVehicle(this, l_lkRecId, s_vehCode,d_startTime, 
                    i_startOdo, i_endOdo, i_actualDist, s_reg);

                Add(currAv);
            }
            rdr.Close();

            isLoaded = true;
            // Add set isDirty once per row, and clearing it here makes a freshly loaded chart
            // count as unchanged.
            isDirty = false;
        }

        internal bool Save()
        {
            // Vehicles save in list order. The loop stops at the first failure, which leaves
            // isDirty set and the later vehicles unsaved.
            foreach (AnalogueVehicle av in this)
            {
                if (av.Save() == false)
                {
                    return false;
                }
            }

            isDirty = false;

            return true;
        }

        internal void setEventsDirty()
        {
            isDirty = true;
        }

        #endregion //Internal Methods

        #region State

        public bool IsDirty { get { return isDirty; } }

        #endregion //State

        #region Events

        /// <summary>
        /// Raised when a vehicle is deleted from the collection
        /// </summary>
        public event EventHandler EventDeleted;

        /// <summary>
        /// Raised when a vehicle is inserted into the collection.
        /// </summary>
        public event EventHandler EventInserted;

        //----------------------------------
        //Used by AnalogueVehicle class
        //----------------------------------
        /// <summary>
        /// Invokes Deleted event
        /// </summary>
        protected internal void OnEventDeleted()
        {
            if (EventDeleted != null)
            {
                EventDeleted(this, new EventArgs());
            }

            // A vehicle deletion, raised through AnalogueVehicle.Delete, also marks the image's
            // event data dirty.
            analogueImage.Events.setEventsDirty();
        }

        /// <summary>
        /// Invokes Inserted event
        /// </summary>
        protected internal void OnEventInserted()
        {
            if (EventInserted != null)
            {
                EventInserted(this, new EventArgs());
            }

            analogueImage.Events.setEventsDirty();
        }
        #endregion //Events
    }
}
