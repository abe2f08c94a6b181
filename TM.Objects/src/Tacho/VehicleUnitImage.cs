/*
 * Wraps one downloaded vehicle unit file: parseVehicleImage detects its generation and reads it
 * into a Gen1 or Gen2 VU object, and private getters pick the overview and technical blocks out of
 * that object. CreateFromImage drives the import path, filling the TachoImage fields from the
 * parsed data, its current timestamp and its sorted list of downloaded days. Reading VehicleID
 * builds the vehicle identification from those blocks once, then copies its key, serial number,
 * registration and site into the image through SetVehicle. The two public constructors take
 * already known values and parse nothing.
 */
using System;
using System.IO;
using System.Collections.Generic;

using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using TM.Settings;
using System.Windows.Forms;
using static VelvoVex.ClientSettings;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using TM.Objects.Tacho;


namespace TM.Objects.Tacho {
    public class VehicleUnitImage : TachoImage {
        /// <summary>
        /// Holds default(ImageFlags) until parseVehicleImage runs; IsGen1, IsGen2, VehicleID,
        /// GetCurrentTimestamp and GetDateList all branch on it.
        /// </summary>
        public ImageFlags Generation { get; private set; }

        public bool IsGen1 {
            get {
                if (Generation.Generation == EGen.Gen1) {
                    return true;
                }

                return false;
            }
        }

        public bool IsGen2 {
            get {
                if (Generation.Generation == EGen.Gen2) {
                    return true;
                }

                return false;
            }
        }


        #region File Attributes

        /// <summary>
        /// Set from a constructor argument or, on import, from the vehicle identification by
        /// SetVehicle.
        /// </summary>
        private string serialNo = string.Empty;
        #endregion File Attributes

        #region Card References

        /// <summary>
        /// parseVehicleImage fills at most one of these two, matching Generation, and leaves the
        /// other null.
        /// </summary>
        private VU vehicleUnitDataG1;
        private VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VU vehicleUnitDataG2;
        /// <summary>
        /// Cache behind VehicleID, also set directly by SetVehicle.
        /// </summary>
        private VehicleIdentification vehID;
        #endregion Card References

        #region Constructors

        /// <summary>
        /// Used only by CreateFromImage, which fills the base fields itself after parsing.
        /// </summary>
        private VehicleUnitImage(SqlConnection sqlCon)
            : base(sqlCon) {
        }



        // Existing Vehicle Cards
        public VehicleUnitImage(SqlConnection sqlCon, int lkrrid, string serialno, byte[] data, TachoTypes tachotype, string clientVersion, TachoDataSources dataSource, DateTime readFromSource, string dataSourceName,  DateTime minDate, DateTime maxDate, int vehLkSiteNo)
            : base(sqlCon, lkrrid, data, "ESM", tachotype, clientVersion, dataSource, readFromSource, dataSourceName, minDate, maxDate, vehLkSiteNo) {
            // The file format handed to the base is fixed as ESM, and the data is stored without
            // being parsed.
            serialNo = serialno;
        }

        /// <summary>
        /// Takes a full stored record, including record id, timestamp and encryption flag; like the
        /// other public constructor it does not parse data.
        /// </summary>
        public VehicleUnitImage(SqlConnection sqlCon, long recid, int lkrrid, DateTime time,
            string fileformat, byte[] data, bool encrypted, string serialno,
            TachoTypes tachotype, string clientVersion, TachoDataSources dataSource, int userLkSiteNo,
            DateTime readFromSource, string dataSourceName, DateTime? minDate, DateTime? maxDate, int vehLkSiteNo)
            : base(sqlCon, recid, lkrrid, time, data, encrypted, fileformat, tachotype, clientVersion, dataSource, userLkSiteNo, readFromSource, dataSourceName, minDate, maxDate, vehLkSiteNo) {
            serialNo = serialno;
        }

        /// <summary>
        /// Returns null when parsing yields neither generation. A file that is not a VU, or that
        /// the reader rejects, makes parseVehicleImage throw, and that exception reaches the
        /// caller.
        /// </summary>
        public static VehicleUnitImage CreateFromImage(SqlConnection sqlCon, byte[] data, TachoDataSources dataSource, string dataSourceName, DateTime? createdTime) {
            VehicleUnitImage vui = new VehicleUnitImage(sqlCon);
            vui.parseVehicleImage(data);

            if (vui.vehicleUnitDataG1 == null && vui.vehicleUnitDataG2 == null) {
                return null;
            }

            vui.file_data = data;
            vui.file_format = "esm";

            vui.dataSource = dataSource;
            vui.dataSourceName = dataSourceName;

            vui.clientVersion = AppVersion.ToString();
            vui.tacho_type = TachoTypes.vehicle;

            // The user site comes from the current session; the vehicle's own site is set
            // separately through SetVehicle.
            vui.userLkSiteNo = tmSession.UserLkSiteNo;

            vui.timestamp = vui.GetCurrentTimestamp();

            // Reading VehicleID here is what runs SetVehicle, filling lk_rrid, serial number,
            // registration name and vehicle site before the image is returned.
            VehicleIdentification vehID = vui.VehicleID;
            
            // The list is sorted, so its first and last entries are the earliest and latest
            // downloaded days; an empty list leaves minDate and maxDate as they were.
            DateTime[] dates = vui.GetDateList();
            if (dates.Length > 0) {
                vui.minDate = dates[0];
                vui.maxDate = dates[dates.Length - 1];
            }

            // createdTime is used only when it is set, earlier than now and not DateTime.MinValue.
            // Otherwise the latest downloaded day is used, and with neither the base value is
            // kept.
            if (createdTime != null && createdTime.Value < DateTime.Now && createdTime != DateTime.MinValue) {
                vui.readFromSource = createdTime.Value;
            } else if (vui.maxDate != null) {
                vui.readFromSource = (DateTime)vui.maxDate;
            }

            return vui;
        }

        public string SerialNo {
            get {
                return serialNo;
            }
        }

        /// <summary>
        /// True once lk_rrid holds a positive key, given by a constructor or by SetVehicle.
        /// </summary>
        public bool VehicleKnown {
            get {
                return lk_rrid > 0;
            }
        }

        /// <summary>
        /// Built on first read from the overview and technical blocks; any generation other than
        /// Gen1 takes the Gen2 path. If Create returns null, nothing is cached and the next read
        /// tries again.
        /// </summary>
        public VehicleIdentification VehicleID {
            get {
                if (vehID == null) {
                    if (Generation.Generation == EGen.Gen1) {
						vehID = VehicleIdentification.Create(sqlCon, this.G1TrepOverview, this.G1TrepTechnical);
                    } else {
						vehID = VehicleIdentification.Create(sqlCon, this.G2TrepOverview, this.G2TrepTechnical);
                    }

                    SetVehicle(vehID);
                }

                return vehID;
            }
        }

        /// <summary>
        /// These four getters scan the parsed blocks on every read and return null for the
        /// generation that was not loaded.
        /// </summary>
        public VuTrepOverview G1TrepOverview {
            get {
				return getVuOverviewG1();
            }
        }
		public VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepOverview G2TrepOverview {
			get {
				return getVuOverviewG2();
			}
		}
		public VuTrepTechnicalData G1TrepTechnical {
			get {
				return GetVuTechnicalDataG1();
			}
		}

		public VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData G2TrepTechnical {
			get {
				return GetVuTechnicalDataG2();
			}
		}



        #endregion Public Methods

        #region Card Import

         /// <summary>
        /// Set vehicle card license database key
        /// </summary>
        /// <param name="vehicleID"></param>
        public void SetVehicle(VehicleIdentification vehicleID) {
            // A null identification changes nothing. Otherwise the key, serial number,
            // registration and site on the image all come from it, and it becomes the cached
            // VehicleID.
            if (vehicleID != null) {
                lk_rrid = vehicleID.LkRRID;
                serialNo = vehicleID.SerialNo;
                name = vehicleID.RegNumber;
                drvVehLkSiteNo = vehicleID.lkSiteNo; // Use vehicles lk_site_no to determine agency availability
                vehID = vehicleID;
            }
        }
        #endregion Card Import

        #region ESM File Reading
       
        /// <summary>
        /// Parse given vehicle unit data
        /// </summary>
        /// <param name="data"></param>
        private void parseVehicleImage(byte[] data) {
            // The stream is closed in the finally block whether parsing succeeds or throws.
            MemoryStream ms = new MemoryStream(data);
            ImageFlags flags = default(ImageFlags);
            try
            {
                PackedAlignedReaderStream reader = new PackedAlignedReaderStream(ms);
                // Clearing both first means neither keeps data from an earlier call once this
                // parse starts.
                vehicleUnitDataG1 = null;
                vehicleUnitDataG2 = null;
                // Factory call to get the Generation and ImageType
                ImageFactory.CreatePOCO(reader, ref flags);

                // go to pos 0 at start of file
                reader.Position = 0;

                // set generation
                this.Generation = flags;
                

                // Generation is already set when this check runs, so a rejected file still leaves
                // its flags on the object.
                if (flags.ImageType != EImageType.VU) {
                    throw new System.Exception("Not a VU file");
                }

                // Any generation other than Gen1 is handed to the Gen2 reader.
                if (flags.Generation == EGen.Gen1) {
                    vehicleUnitDataG1 = VU.Read(flags, reader, true);
                } else {
                    vehicleUnitDataG2 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VU.Read(flags, reader, true);
                }
                
                
            }
            catch(Exception ex)
            {
                // The error is written to the console and rethrown unchanged, so the caller still
                // receives it.
                Console.WriteLine();
                Console.WriteLine("Exception Parsing VU Image");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                throw;
            }
            finally {
                ms.Close();
            }
        }

        /// <summary>
        /// Returns the first block whose exact runtime type is VuTrepOverview, so a subclass would
        /// not match. Null comes back when there is no such block or no Gen1 data, and the three
        /// helpers below work the same way for their types.
        /// </summary>
        private VuTrepOverview getVuOverviewG1() {
            if (vehicleUnitDataG1 == null) {
                return null;
            }

            VuTrepOverview retVal = null;
            foreach (VuTrep vuTrepItem in vehicleUnitDataG1.VuTreps) {
                if (vuTrepItem.GetType() == typeof(VuTrepOverview)) {
                    retVal = (VuTrepOverview)vuTrepItem;
                    break;
                }
            }

            return retVal;
        }

		private VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepOverview getVuOverviewG2() {
            if (vehicleUnitDataG2 == null) {
                return null;
            }

			VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepOverview retVal = null;
            foreach (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrep vuTrepItem in vehicleUnitDataG2.VuTreps) {
				if (vuTrepItem.GetType() == typeof(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepOverview)) {
					retVal = (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepOverview)vuTrepItem;
                    break;
                }
            }

            return retVal;
        }


        private VuTrepTechnicalData GetVuTechnicalDataG1() {
            if (vehicleUnitDataG1 == null) {
                return null;
            }

            VuTrepTechnicalData retVal = null;
            foreach (VuTrep vuTrepItem in vehicleUnitDataG1.VuTreps) {
                if (vuTrepItem.GetType() == typeof(VuTrepTechnicalData)) {
                    retVal = (VuTrepTechnicalData)vuTrepItem;
                    break;
                }
            }

            return retVal;
        }


		private VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData GetVuTechnicalDataG2() {
			if (vehicleUnitDataG2 == null) {
				return null;
			}

			VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData retVal = null;
			foreach (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrep vuTrepItem in vehicleUnitDataG2.VuTreps) {
				if (vuTrepItem.GetType() == typeof(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData)) {
					retVal = (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepTechnicalData)vuTrepItem;
					break;
				}
			}

			return retVal;
		}

        /// <summary>
        /// Gen1 takes the overview's CurrentDateTime; Gen2 takes the first record of its array and
        /// returns null when that array is empty.
        /// </summary>
        public DateTime? GetCurrentTimestamp() {
            if (vehicleUnitDataG1 == null && vehicleUnitDataG2 == null) {
				return null;
			}

            if (this.IsGen1) {
				return getVuOverviewG1().CurrentDateTime.Time;
            } else {


				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepOverview ov = getVuOverviewG2();
				if (ov.CurrentDateTimeRecordArray.Records.Count > 0) {
					return ov.CurrentDateTimeRecordArray.Records[0].Time;
				} else {
					return null;
				}
			}

        
        }

        /// <summary>
        /// Returns every downloaded day of the loaded generation in ascending order, duplicates
        /// kept. It returns null only when nothing was parsed, and an empty array when there are no
        /// activity blocks.
        /// </summary>
        public DateTime[] GetDateList() {
            if (vehicleUnitDataG1 == null && vehicleUnitDataG2 == null) {
                return null;
            }

            List<DateTime> retList = new List<DateTime>();
            DateTime? currDateTime;

            ImageFlags flags = this.Generation;
            if (flags.Generation == EGen.Gen1) {
                foreach (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.VuTrep vuTrepItem in vehicleUnitDataG1.VuTreps) {
                    // The Gen1 reader hands each downloaded day on inside a VuTrepActivities.
                    if (vuTrepItem is VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.VuTrepActivities) {
                        foreach (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.VuTrepActivity day in (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.VuTrepActivities)vuTrepItem)
                            retList.Add((DateTime)day.DateOfDayDownloaded.Time);
                    }
                }
            } else {
                foreach (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrep vuTrepItem in vehicleUnitDataG2.VuTreps) {
                    // The Gen2 reader, too, hands each downloaded day on inside a VuTrepActivities.
                    if (vuTrepItem is VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepActivities) {
                        // Gen2 activities with no date record are skipped rather than added.
                        foreach (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepActivity activity in (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.VuTrepActivities)vuTrepItem)
                            if (activity.DateOfDayDownloadedRecordArray.Records.Count > 0) {
                                currDateTime = activity.DateOfDayDownloadedRecordArray.Records[0].Time;
                                retList.Add((DateTime)currDateTime);
                            }
                    }
                }
            }

            // Sorting lets CreateFromImage take the min and max dates from the two ends of the
            // array.
            retList.Sort();
            return retList.ToArray();
        }
        #endregion ESM File Reading
    }
}
