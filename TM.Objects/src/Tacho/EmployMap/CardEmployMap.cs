/*
 * Builds a per-day employment map for one driver, either from a driver card image or from rows
 * saved earlier in the local database, and writes it back with SaveToLocalDb. The card path parses
 * the card and marks days found in activity, place and vehicle records within 28 days of the
 * latest activity day. It then merges server data and fills gaps through inherited members, while
 * the database path only replays saved rows. Both paths also fill the agency, site and customer
 * contract keys, which SaveToLocalDb stores as one agency duty row.
 */
using System;
using System.Text;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using CardActivityDailyRecord = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardActivityDailyRecord;
using TM.Objects;
using static VelvoVex.ClientSettings;
using TM.Objects.Tacho;

using TM.Server;
using static TM.Server.ws;
using TM.Settings;

namespace TM.Objects.Tacho.EmployMap {
    /// <summary>
    /// The days are held and added through inherited members; this class adds the worker's agency,
    /// site and contract keys, which stay null until a load method finds them.
    /// </summary>
    public class CardEmployMap : EmployMap {
        /// <summary>
        /// Set once by checkIsAgency in the constructor; it decides whether loadMapFromDriverCard
        /// copies the agency key.
        /// </summary>
        private bool isAgency = false;
        private int? lkAgencyId = null;
        private int? lkSiteNo = null;
        private int? lkCustomerContract = null;


        private CardEmployMap(SqlConnection sqlCon, int lkMemCode)
            : base(sqlCon, lkMemCode) {
            // This must run before any load method, because loadMapFromDriverCard reads isAgency
            // when it fills the agency key.
            checkIsAgency();
        }

        /// <summary>
        /// Order matters here: card days first, then server data for the span FirstDay to LastDay,
        /// then addMissingDays. If the card gave no days, the server is not queried and the map is
        /// returned empty.
        /// </summary>
        public static CardEmployMap CreateFromCardImage(SqlConnection sqlCon, DriverCardImage drvCardImage) {
            CardEmployMap cardMap = new CardEmployMap(sqlCon, drvCardImage.LkMemberCode);
            cardMap.loadMapFromDriverCard(drvCardImage);

            if (cardMap.GotDays) {
                try {
                    cardMap.loadMapFromServer(cardMap.FirstDay, cardMap.LastDay, false);
                } catch (Exception ex) {
                    // A failed server load is logged and passed to Main.HandleException, which
                    // sets tryAgain to decide whether one more attempt is made; card days already
                    // added stay in the map either way.
                    tmMessage.LogError(ex, "CardEmployMap.CreateFromCardImage.loadMapFromServer()");
                    string errorMessage;
                    bool tryAgain;
                    Main.HandleException(ex, true, out errorMessage, out tryAgain);

                    if (tryAgain) {
                        try {
                            cardMap.loadMapFromServer(cardMap.FirstDay, cardMap.LastDay, false);
                        } catch {
                            // A second failure is logged and handled with the first exception
                            // object, and no third attempt follows.
                            tmMessage.LogError(ex,
                                "CardEmployMap.CreateFromCardImage.loadMapFromServer() - try again");
                            Main.HandleException(ex, true, out errorMessage, out tryAgain);
                        }
                    }
                }
                // Runs whether or not the server load succeeded, so gaps are filled from card data
                // alone when the server data could not be loaded.
                cardMap.addMissingDays();
            }

            return cardMap;
        }

        /// <summary>
        /// Rebuilds a saved map from the rows stored under cardImgId, with no card parsing and no
        /// server call.
        /// </summary>
        public static CardEmployMap CreateFromDatabase(SqlConnection sqlCon, int lkMemCode, int cardImgId) {
            CardEmployMap cardMap = new CardEmployMap(sqlCon, lkMemCode);
            cardMap.loadMapFromDatabase(cardImgId);
            return cardMap;
        }

        /// <summary>
        /// Any exception while parsing or querying is logged and swallowed, so the map keeps
        /// whatever days were added before the failure and the caller sees no error.
        /// </summary>
        private void loadMapFromDriverCard(DriverCardImage dci) {
            try {
                DriverCard driverCard = null;
                driverCard = DriverCardImage.ParseDriverCard(dci.FileData);
                // A card that cannot be parsed leaves the map empty and the agency keys unset, so
                // CreateFromCardImage skips the server step.
                if (driverCard == null) {
                    return;
                }

                // TachoData Always true for endDay
                DateTime endDay = DateTime.MinValue;

                // Finds the latest activity date that is not after today, so a future-dated record
                // cannot move the window. Example: records for today minus 3, today minus 1 and
                // tomorrow give endDay as today minus 1.
                foreach (CardActivityDailyRecord dayrec in driverCard.CardDriverActivity.ActivityDailyRecords) {
                    if (dayrec.ActivityRecordDate.Time != null) {
                        DateTime day = (DateTime)dayrec.ActivityRecordDate.Time;
                        if (day.Date <= DateTime.Now.Date && day.Date > endDay) {
                            endDay = day.Date;
                        }
                    }
                }

                // No valid records
                if (endDay == DateTime.MinValue) {
                    return;
                }

                // The window runs 28 days back from endDay and includes both ends, 29 calendar
                // days in all; endDay of today minus 1 gives startDay of today minus 29.
                DateTime startDay = endDay.AddDays(-28);

                // In last_day mode only endDay is marked employed. The place and activity days
                // below are still added, but with employed false, and vehicle records are skipped.
                if (tmCompany.DefaultEmploymentMap == "last_day") {
                    addTachoData(endDay, true, true, false, false, false);
                }

                // True only in all mode; in last_day or any other value the place and activity
                // days are added as not employed.
                bool employValue = tmCompany.DefaultEmploymentMap == "all";

                // Get location data
                PlaceRecord place = null;
                // Only entries of exact type PlaceRecord with an entry time count, and days from
                // today onward are left out; activity days below have only the startDay lower
                // bound.
                foreach (object placeObj in driverCard.CardPlaceDailyWorkPeriod.PlaceRecords) {
                    if (placeObj != null && placeObj.GetType() == typeof(PlaceRecord)) {
                        place = (PlaceRecord)placeObj;
                        if (place.EntryTime.Time != null) {
                            DateTime placeDate = (DateTime)place.EntryTime.Time;
                            if (placeDate.Date < DateTime.Now.Date && placeDate.Date >= startDay) {
                                addTachoData(placeDate.Date, employValue, true, false, false, false);
                            }
                        }
                    }
                }

                // activity data
                foreach (CardActivityDailyRecord day in driverCard.CardDriverActivity.ActivityDailyRecords) {
                    if (day.ActivityRecordDate.Time != null) {
                        DateTime date = (DateTime)day.ActivityRecordDate.Time;
                        if (date >= startDay) {
                            // A day already added from a place record goes through addTachoData
                            // again here with the same flags.
                            addTachoData(date.Date, employValue, true, false, false, false);
                        }
                    }
                }

                // Vehicle records
                if (tmCompany.DefaultEmploymentMap != "last_day") {
                    // Vehicle days are marked employed in every mode but last_day, and only when
                    // tmCache.VehicleExists finds the filtered registration at the first-use time.
                    // The last flag is the one loadMapFromDatabase fills from vehicle_match.
                    foreach (CardVehicleRecord veh in driverCard.CardVehiclesUsed.CardVehicleRecords) {
                        if (veh.VehicleFirstUse.Time != null) {
                            DateTime vfirstDay = (DateTime)veh.VehicleFirstUse.Time;
                            if (vfirstDay >= startDay) {
                                // Does the vehicle exist in the database?

								if (tmCache.VehicleExists(tmFunctions.VehicleRegNoFilter(veh.VehicleRegistration.VehicleRegistrationNumber.Val), sqlCon, vfirstDay)) {
    								addTachoData(vfirstDay, true, true, false, false, true);

    								// With no last-use time the vehicle counts for its first-use
    								// day only, and the comparison below keeps that day from being
    								// added twice.
    								DateTime vlastDay = veh.VehicleLastUse.Time != null ? (DateTime)veh.VehicleLastUse.Time : vfirstDay;
    								if (vfirstDay != vlastDay) {
    									addTachoData(vlastDay, true, true, false, false, true);
    								}
                                }

                            }
                        }
                    }
                }

                // get lk_site and lk_agency_id
                string strSql = "SELECT lk_site_no, lk_agency_default, lk_tg_customer_contract ";
                strSql += "FROM member INNER JOIN wtd_worker ";
                strSql += "ON member.lk_mem_code = wtd_worker.lk_mem_code ";
                strSql += "WHERE member.lk_mem_code = '" + dci.LkMemberCode.ToString() + "' ";
                // Site and contract are read for every worker, but the agency default only when
                // isAgency, so lkAgencyId stays null for other workers. If there is no row, all
                // three stay null.
                rrDbDataReader rrdr = sqlCon.Query(strSql);
                if (rrdr.Read()) {
                    lkSiteNo = SqlFunc.ReadNullInt(rrdr, 0);
                    lkCustomerContract = SqlFunc.ReadNullInt(rrdr, 2);
                    if (isAgency) {
                        lkAgencyId = SqlFunc.ReadNullInt(rrdr, 1);
                    }
                }
                rrdr.Close();


            } catch (Exception ex) {
                // The failure goes both to the local event log and to tmMessage, the latter tagged
                // with the company code.
                Log.LogEvent("Error reading through place records.");
                Log.LogEvent("EXCEPTION: " + ex.Message);
                tmMessage.LogError(ex, "CardEmployMap.loadFromCard", tmCompany.CompanyCode);
            }
        }

        /// <summary>
        /// isAgency becomes true only when the worker row exists and employee_type is exactly
        /// agency; no row or any other value leaves it false.
        /// </summary>
        private void checkIsAgency() {
            string strSql = "SELECT employee_type FROM wtd_worker ";
            strSql += "WHERE lk_mem_code = '" + LkMemCode.ToString() + "'";
            rrDbDataReader rrdr = sqlCon.Query(strSql);
            if (rrdr.Read()) {
                if (rrdr.GetString(0) == "agency") {
                    isAgency = true;
                }
            }
            rrdr.Close();
        }

        /// <summary>
        /// These three keys decide in SaveToLocalDb whether an agency duty row is written; one
        /// non-null key is enough.
        /// </summary>
        public int? LkAgencyId {
            get {
                return lkAgencyId;
            }
            set {
                lkAgencyId = value;
            }
        }
        public int? LkSiteNo {
            get {
                return lkSiteNo;
            }
            set {
                lkSiteNo = value;
            }
        }

        public int? LkCustomerContract {
            get {
                return lkCustomerContract;
            }
            set {
                lkCustomerContract = value;
            }
        }

        /// <summary>
        /// Whether the worker is an agency employee.
        /// </summary>
        public bool IsAgency {
            // Read-only: it reflects the lookup made once at construction.
            get {
                return isAgency;
            }
        }

        #region Load from database

        /// <summary>
        /// Add days for the given driver card
        /// </summary>
        /// <param name="cardImgId"></param>
        private void loadMapFromDatabase(int cardImgId) {
            // add map data
            string strSql = "SELECT map_day, employed, tacho_data, server_state, vehicle_match ";
            // Rows come back in map_day order and are replayed through addTachoData with the saved
            // employed, tacho, server state and vehicle match flags, so the rebuilt map matches
            // what SaveToLocalDb wrote.
            strSql += "FROM tg_card_employ_map ";
            strSql += "WHERE lk_img_rec_id = '" + cardImgId.ToString() + "' ";
            strSql += "ORDER BY map_day";
            rrDbDataReader rrdr = sqlCon.Query(strSql);
            while (rrdr.Read()) {
                DateTime day = rrdr.GetDateTime(0);
                bool employed = rrdr.GetBoolean(1);
                bool tachoData = rrdr.GetBoolean(2);
                // server_state holds the enum's integer value, matching the int cast used when
                // saving.
                MapServerStates serverState = (MapServerStates)rrdr.GetInt32(3);
                bool vehicleMatch;
                vehicleMatch = rrdr.GetBoolean(4);
                addTachoData(day, employed, tachoData, serverState, true, vehicleMatch);
            }
            rrdr.Close();

            // Only the first agency duty row is read, and here the agency key is taken whatever
            // isAgency says. With no row, all three keys keep their current values.
            strSql = "SELECT lk_agency_id, lk_site_no, lk_tg_customer_contract ";
            strSql += "FROM tg_card_agency_duty ";
            strSql += "WHERE lk_img_rec_id = '" + cardImgId.ToString() + "' ";
            rrdr = sqlCon.Query(strSql);
            if (rrdr.Read()) {
                lkAgencyId = SqlFunc.ReadNullInt(rrdr, 0);
                lkSiteNo = SqlFunc.ReadNullInt(rrdr, 1);
                lkCustomerContract = SqlFunc.ReadNullInt(rrdr, 2);
            }
            rrdr.Close();
        }
        #endregion Load from database


        #region Save Employment map

        /// <summary>
        /// Save map to database
        /// </summary>
        /// <param name="lkImgRecId"></param>
        public bool SaveToLocalDb(long lkImgRecId) {
            // Writes one tg_card_employ_map row per map day under lkImgRecId, then at most one
            // agency duty row; true is returned once every statement has been issued.
            string strSql = "";

            // employment map days
            foreach (EmployMapDay day in Values) {
                strSql = "INSERT INTO tg_card_employ_map ";
                strSql += "(lk_img_rec_id, map_day, employed, tacho_data, vehicle_match, server_state) ";
                strSql += "VALUES (";
                strSql += "'" + lkImgRecId.ToString() + "', ";
                strSql += "'" + CommonFunctions.DateToString(day.Day) + "', ";
                // The flags go in as quoted True or False text from bool.ToString, and server
                // state as its integer value.
                strSql += "'" + day.Employed.ToString() + "', ";
                strSql += "'" + day.TachoData.ToString() + "', ";
                strSql += "'" + day.VehicleMatch.ToString() + "', ";
                strSql += "'" + ((int)day.ServerState).ToString() + "')";
                sqlCon.ExecuteNoReturn(strSql);
            }

            // agency duty
            if (LkAgencyId != null || LkSiteNo != null || lkCustomerContract != null) {
                // The agency row needs at least one key set and a start from GetFirstNewDay later
                // than DateTime.MinValue; otherwise no duty row is written.
                DateTime startTime = GetFirstNewDay();
                if (startTime > DateTime.MinValue) {
                    strSql = "INSERT INTO tg_card_agency_duty ";
                    strSql += "(lk_img_rec_id, t_start, lk_agency_id, lk_site_no, lk_tg_customer_contract) ";
                    strSql += "VALUES (";
                    strSql += "'" + lkImgRecId.ToString() + "', ";
                    strSql += "'" + CommonFunctions.DateTimeToString(startTime) + "', ";
                    // Nullable keys are written through SqlFunc.SqlValue rather than being quoted
                    // by hand like the fields above.
                    strSql += SqlFunc.SqlValue(LkAgencyId) + ", ";
                    strSql += SqlFunc.SqlValue(LkSiteNo) + ",";
                    strSql += SqlFunc.SqlValue(lkCustomerContract) + ")";
                    sqlCon.ExecuteNoReturn(strSql);
                }
            }
            return true;
        }
        #endregion Save Employment map
    }
}
