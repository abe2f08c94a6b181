using System.Collections.Generic;
using System;
using System.Linq;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ReportDriverAbsence
{


    /// <summary>
    /// Stateless apart from LogDelegateValue, which is static and shared by every caller.
    /// </summary>
    public static class ReportDriverAbsence
    {


        /// <summary>
        /// Log delegate for outputting diagnostic logging.
        /// </summary>
        /// <param name="format">Format string.</param>
        /// <param name="args">Variable arguments.</param>
        public delegate void LogDelegate(string format, params object[] args);

        /// <summary>
        /// Users call this function to provide a VehInCompany filled with Vehicle Registration
        /// Nation and Number for each vehicle that the driver has driven.
        /// </summary>
        /// <param name="vehItems">The vehicles the driver has driven.</param>
        /// <param name="userData">The userData to the Get function.</param>
        public delegate void LookUpVehicles(IEnumerable<VehInCompany> vehItems, object userData);


        /// <summary>
        /// A shared zero-length array, so callers never receive null.
        /// </summary>
        private static readonly DriverAbsence[] NullData = new DriverAbsence[] { };
        /// <summary>
        /// When this is null, every logging block is skipped, along with the string building inside
        /// it.
        /// </summary>
        public static LogDelegate LogDelegateValue = null;




        /// <summary>
        /// Returns a list of driver absences, based on the driver card that was inserted for
        /// periods that the driver has no driving activity (work, rest, ferry etc.) for the vehicles
        /// that they have driven.
        /// 
        /// For example: if a driver drives a vehicle on Monday, doesn't drive any vehicles on Tuesday
        /// and Wednesday, before driving a vehicle back in the company on Thursday.  This function
        /// would return Tuesday and Wednesday as an absence.
        /// 
        /// Note: The driver may not have driven that vehicle belonging to the company, at another
        /// time the driver may have driven the vehicle in another company, or mixed their driving
        /// with multiple vehicles owned by different companies.  The delegate for this function
        /// allows you choose the vehicles to report driver absence for.
        /// </summary>
        /// <param name="cardImage">The driver card image.</param>
        /// <param name="lookUpVehiclesDelegate">A delegate that you provide, which will be passed the
        /// vehicles the driver has driven and must set for each whether it is in the company.</param>
        /// <param name="userData">User data type that is passed back to your delegate.</param>
        /// <param name="daysAbsenceThreshold">The minimum absence length that is acceptible to report,
        /// for example if your company considers no driver activity 3 days or less as acceptable, then
        /// you would specify 3 as the value for this parameter.</param>
        /// <returns>Returns an array of driver absence information, which you can interrogate.  An empty
        /// list (i.e. Length == 0) is returned if there was no driver absence, or if the image did not
        /// contain any records.</returns>
        public static IEnumerable<DriverAbsence> Get(IImage cardImage,
                                                     LookUpVehicles lookUpVehiclesDelegate,
                                                     Object userData,
                                                     int daysAbsenceThreshold)
        {
            // A null image gives an empty result, but a non-card image throws further down.
            if (cardImage == null)
            {
                return NullData;
            }

            var vehPerDay = GetVehFromVehRecordsPerDay(cardImage);
            // With no dated vehicle records, the user delegate is never called.
            if (vehPerDay.Count == 0)
            {
                return NullData;
            }

            var vehItems = GetAllVehs(vehPerDay);
            // This must run before GetDateMap, which reads only vehicles the delegate marked true.
            CallUserDelegate(lookUpVehiclesDelegate, vehItems, userData);

            var dateMap = GetDateMap(vehPerDay, vehItems);
            var absences = GetDriverAbsence(dateMap, daysAbsenceThreshold);

            return absences;
        }


        /// <summary>
        /// Calls the user delegate and passes it in a list of vehicle codes and nations.  The user delegate fills in
        /// whether the vehicle is in company or not.
        /// </summary>
        /// <param name="lookUpVehiclesDelegate"></param>
        /// <param name="vehInCompany"></param>
        /// <param name="userData"></param>
        private static void CallUserDelegate(LookUpVehicles lookUpVehiclesDelegate,
                                             IEnumerable<VehInCompany> vehInCompany,
                                             object userData)
        {
            // A null delegate throws NullReferenceException here.
            lookUpVehiclesDelegate(vehInCompany, userData);

            //Check that all the values have been set
            foreach (VehInCompany veh in vehInCompany)
            {
                // One unset vehicle aborts the whole report rather than being treated as outside
                // the company.
                if (!veh.VehIsInCompany.HasValue)
                {
                    throw new Exception("One or more vehicles has not been set VehIsOnCompany to True or False.");
                }
            }

            if (LogDelegateValue != null)
            {
                log("");
                log("Vehicle Items (After delegate):");
                foreach (VehInCompany veh in vehInCompany)
                {
                    log("  {0}", veh);
                }
            }
        }




        /// <summary>
        /// Gets the driver absence list, after identifying the vehicles that are in the company, from the date map.
        /// </summary>
        /// <param name="dateMap">A map of dates vs if a vehicle was in the company for that day.</param>
        /// <param name="daysAbsenceThreshold">The absence threshold.  Any absences of less time than this
        /// threshold are not returned.</param>
        /// <returns>An array of driver absences, based on days with no driver activity.</returns>
        private static IEnumerable<DriverAbsence> GetDriverAbsence(Dictionary<DateTime, bool> dateMap,
                                                                   int daysAbsenceThreshold)
        {
            List<DriverAbsence> absences = new List<DriverAbsence>();
            // A single-day map yields no absences, even when that day has no in-company vehicle.
            if (dateMap.Count <= 1)
                return absences;

            // The day before the first map date acts as a virtual activity day, so a gap at the
            // start is measured from the start of data. If the first date is Monday with no
            // in-company vehicle and Tuesday has one, the gap is (Tuesday − Sunday) − 1 = 1 day.
            var dtBlackEra = dateMap.First().Key.AddDays(-1);
            var dtLast = dtBlackEra;

            int daysAbsence;
            foreach (var pair in dateMap)
            {
                if (pair.Value == true)
                {
                    //This date has activity
                    var dtCurrent = pair.Key;

                    // This counts the days strictly between two activity days; Monday to Thursday
                    // gives 3 − 1 = 2. Keys are whole dates, so the cast never truncates. The
                    // comparison is strict, so a threshold of 3 reports only gaps of 4 or more
                    // days.
                    daysAbsence = (int)(dtCurrent - dtLast).TotalDays - 1;
                    if (daysAbsence > daysAbsenceThreshold)
                    {
                        //We are above the absence threshold, record this as a result.
                        absences.Add(new DriverAbsence(dtLast, dtCurrent, (dtLast == dtBlackEra), false));
                    }

                    // dtLast advances only on in-company days, so days driving other companies'
                    // vehicles count toward absence.
                    dtLast = dtCurrent;
                }
            }

            // The day after the last map date acts as a virtual activity day. If the last date is
            // in company, the trailing gap is 0.
            var dtEndOfData = dateMap.Last().Key.AddDays(1);
            daysAbsence = (int)(dtEndOfData - dtLast).TotalDays - 1;
            // FromIsStartOfData is passed as false here even when no in-company day exists and
            // dtLast is still dtBlackEra. In that case one absence spans the whole map.
            if (daysAbsence > daysAbsenceThreshold)
            {
                //We are above the absence threshold, record this as a result.
                absences.Add(new DriverAbsence(dtLast, dtEndOfData, false, true));
            }

            if (LogDelegateValue != null)
            {
                log("");
                log("Absence List:");
                foreach (var a in absences)
                {
                    log("  {0}", a);
                }
            }

            return absences;
        }



        /// <summary>
        /// Gets a map of dates based on the vehPerDay vehicle codes and their describion in the
        /// vehInventory.  The dictionary returns a date (which is the map key) against a lookup
        /// providing true or false if the vehicle is in the vehInventory and false otherwise.
        /// </summary>
        /// <param name="vehPerDay">A map of dates per day against vehicles the driver drove.</param>
        /// <param name="vehInCompany">A list of all the vehicles the driver has driven and their cdisposition.</param>
        /// <returns>A map of dates (the map key) against whether the driver drove a vehicle in the
        /// company on that date.  The map starts on the first date with vehicle records, and
        /// there are entries for all dates upto the end of data.</returns>
        private static Dictionary<DateTime, bool> GetDateMap(Dictionary<DateTime, List<Vehicle>> vehPerDay,
                                                             IEnumerable<VehInCompany> vehInCompany)
        {
            Dictionary<DateTime, bool> ascRet = new Dictionary<DateTime, bool>();

            // These keys use the same number_nation format as Vehicle.Key, so the lookup below
            // matches.
            var htVeh = new HashSet<string>(vehInCompany.Where(x => x.VehIsInCompany == true).Select(x => x.Key));

            // Min and Max throw on an empty dictionary. Get returns early before reaching this
            // point.
            var dtMin = vehPerDay.Min(x => x.Key);
            var dtMax = vehPerDay.Max(x => x.Key);

            // Every calendar day from first to last is added in ascending order and never removed.
            // GetDriverAbsence relies on this insertion order for First, Last and its loop. Days
            // without records map to false.
            for (var dt = dtMin; dt <= dtMax; dt += TimeSpan.FromDays(1))
            {
                // A day counts as in company if any vehicle used that day is in company.
                var inCompany = vehPerDay.ContainsKey(dt) && vehPerDay[dt].Where(x => htVeh.Contains(x.Key)).FirstOrDefault() != null;
                ascRet.Add(dt, inCompany);
            }

            if (LogDelegateValue != null)
            {
                log("");
                log("Vehicle Date Map: [{0}]", string.Join(", ", ascRet.Where(x => x.Value).Select(x => x.Key.ToString("yyyy-MM-dd")).ToArray()));
            }

            return ascRet;
        }

        /// <summary>
        /// Gets a list of all the vehicles on the card.
        /// </summary>
        /// <param name="vehItems">A dictionary of vehicle codes per day.</param>
        /// <returns>A list of unique vehicles, each awaiting whether it is in the company.</returns>
        private static IEnumerable<VehInCompany> GetAllVehs(Dictionary<DateTime, List<Vehicle>> vehItems)
        {
            //Genrate list of all vehicles
            var lsVehInCompany = new List<VehInCompany>();
            // Duplicates are removed by Key, so the delegate sees each vehicle once. The first
            // occurrence is kept.
            var htAllVehicles = new HashSet<string>();

            foreach (var perDay in vehItems.Values)
            {
                foreach (var item in perDay)
                {
                    var codeKey = item.Key;

                    if (!htAllVehicles.Contains(codeKey))
                    {
                        htAllVehicles.Add(codeKey);
                        lsVehInCompany.Add(new VehInCompany(item));
                    }
                }
            }

            if (LogDelegateValue != null)
            {
                log("");
                log("Vehicle Items: (Before delegate)");
                foreach (VehInCompany veh in lsVehInCompany)
                {
                    log("  {0}", veh);
                }
            }

            return lsVehInCompany;
        }


        /// <summary>
        /// Gets a map of dates per day, with each key describing a list of vehicles the driver
        /// drove on that date.
        /// </summary>
        /// <param name="cardImage">The opened driver card.</param>
        /// <returns>A map of dates per day, with each key describing a list of vehicles the driver
        /// drove on that date.</returns>
        private static Dictionary<DateTime, List<Vehicle>> GetVehFromVehRecordsPerDay(IImage cardImage)
        {
            ImageFlags imageFlags = cardImage.GetImageFlags();
            if (imageFlags.ImageType != EImageType.Card)
            {
                throw new Exception("The image is not a driver card, it's an: '" + imageFlags.ImageType + "'");
            }

            // No guard is needed here because log returns when no delegate is set.
            log("Image Flags:  {0}", imageFlags);

            Dictionary<DateTime, List<Vehicle>> ascRet;

            switch (imageFlags.Generation)
            {
                case EGen.gen1:
                    // Gen1 images must be a Gen1.DriverCard, and gen2 images must be a
                    // CombinedCard. Anything else throws InvalidCastException.
                    ascRet = GetVehItems_Gen1((Gen1.DriverCard)cardImage);
                    break;
                case EGen.gen2:
                    ascRet = GetVehItems_Gen2((CombinedCard)cardImage);
                    break;
                default:
                    throw new Exception("Unhandles generation: " + imageFlags.Generation);
            }

            if (LogDelegateValue != null)
            {
                log("");
                log("Vehicle Items per Day:");
                foreach (var veh in ascRet)
                {
                    log("  '{0}' [{1}]", veh.Key.ToString("yyyy-MM-dd"), string.Join(", ", veh.Value.Select(x => x.RegNumber).ToArray()));
                }
            }

            return ascRet;
        }

        /// <summary>
        /// Gets a dictionary of dates per day, with each key describing a list of vehicles the driver
        /// drove on that date.
        /// </summary>
        /// <param name="card">The opened Gen1 driver card.</param>
        /// <returns>A map of dates per day, with each key describing a list of vehicles the driver
        /// drove on that date.</returns>
        private static Dictionary<DateTime, List<Vehicle>> GetVehItems_Gen1(Gen1.DriverCard card)
        {
            Dictionary<DateTime, List<Vehicle>> ascRet = new Dictionary<DateTime, List<Vehicle>>();

            if (card.CardVehiclesUsed == null ||
                card.CardVehiclesUsed.CardVehicleRecords == null)
                return ascRet;

            foreach (var vehRecord in card.CardVehiclesUsed.CardVehicleRecords)
            {
                // Records without a first-use time, registration number or nation are skipped
                // silently.
                if (vehRecord != null && vehRecord.VehicleFirstUse != null)
                {
                    if (vehRecord.VehicleFirstUse.Time.HasValue &&
                        vehRecord.VehicleRegistration != null &&
                        vehRecord.VehicleRegistration.VehicleRegistrationNumber != null &&
                        vehRecord.VehicleRegistration.VehicleRegistrationNation != null)
                    {
                        // Every day from first use to last use is recorded. Without a last-use time
                        // only the first-use day is recorded.
                        var date = vehRecord.VehicleFirstUse.Time.Value.Date;
                        var lastDate = (vehRecord.VehicleLastUse != null && vehRecord.VehicleLastUse.Time.HasValue &&
                                        vehRecord.VehicleLastUse.Time.Value.Date > date) ? vehRecord.VehicleLastUse.Time.Value.Date : date;
                        var veh = new Vehicle(vehRecord.VehicleRegistration.VehicleRegistrationNumber.Val,
                                              (int)vehRecord.VehicleRegistration.VehicleRegistrationNation.Val);

                        for (var day = date; day <= lastDate; day = day.AddDays(1))
                        {
                            // The same vehicle can appear more than once on one day. GetAllVehs and
                            // the any-match test above absorb this.
                            if (ascRet.ContainsKey(day))
                            {
                                ascRet[day].Add(veh);
                            }
                            else
                            {
                                ascRet.Add(day, new List<Vehicle>() { veh });
                            }
                        }
                    }
                }
            }

            return ascRet;
        }


        /// <summary>
        /// Gets a dictionary of dates per day, with each key describing a list of vehicles the driver
        /// drove on that date.
        /// </summary>
        /// <param name="card">The opened Gen2 combined driver card.</param>
        /// <returns>A map of dates per day, with each key describing a list of vehicles the driver
        /// drove on that date.</returns>
        private static Dictionary<DateTime, List<Vehicle>> GetVehItems_Gen2(CombinedCard card)
        {
            // Only the gen1 part of a combined card is read, so gen2 vehicle records do not affect
            // the report.
            return GetVehItems_Gen1((Gen1.DriverCard)card.G1Card);
        }


        private static void log(string format, params object[] args)
        {
            if (LogDelegateValue == null)
                return;

            // The prefix marks lines from this report in a shared log.
            LogDelegateValue("RDA | " + format, args);
        }

    }//End of class ReportDriverAbsence

}
