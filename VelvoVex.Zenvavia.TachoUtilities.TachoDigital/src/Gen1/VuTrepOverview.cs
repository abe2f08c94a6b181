/*
 * Parsers for each Gen1 vehicle unit block type. Each static Read consumes its fields from the
 * shared reader in a fixed order, because every sub-reader starts where the previous one stopped.
 * When readSig is set, each Read then takes the 128 signature bytes. VU.Read chooses the parser
 * from the block ID and fills in Data afterwards. VuTrepActivities holds activity days as a list
 * and exposes them through IVuTrepActList.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    using System.Linq;
    using System.Xml.Serialization;
    using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

    /// <summary>
    /// The overview block: certificates, vehicle identity, current time, downloadable period, slot
    /// status and the download, company lock and control records.
    /// </summary>
    public class VuTrepOverview : VuTrep
    {
        public Certificate MemberStateCertificate;
        public Certificate VuCertificate;
        public string VehicleIdentificationNumber;
        public VehicleRegistrationIdentification VehicleRegistrationIdentification;
        public TimeReal CurrentDateTime;
        public VuDownloadablePeriod VuDownloadablePeriod;
        public CardSlotStatus CardSlotStatus;
        public VuDownloadActivityData VuDownloadActivityData;
        public VuCompanyLocksData VuCompanyLocksData;
        public VuControlActivityData VuControlActivityData;

        public static VuTrepOverview Read(PackedAlignedReader r, bool readSig)
        {
            var ato = new VuTrepOverview();
            // First up is the pair of member state and vehicle unit certs
            ato.MemberStateCertificate = Certificate.Read(r); // 194
            ato.VuCertificate = Certificate.Read(r); //194

            // The vehicle identification number is read as a 17-character string.
            ato.VehicleIdentificationNumber = r.ReadString(17, 1);
            ato.VehicleRegistrationIdentification = VehicleRegistrationIdentification.Read(r);

            ato.CurrentDateTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);

            var vdp = new VuDownloadablePeriod();
            vdp.Read(r);
            ato.VuDownloadablePeriod = vdp;
            ato.CardSlotStatus = CardSlotStatus.Read(r);

            ato.VuDownloadActivityData = VuDownloadActivityData.Read(r);

            ato.VuCompanyLocksData = VuCompanyLocksData.Read(r);

            ato.VuControlActivityData = VuControlActivityData.Read(r);

            // With readSig false, no signature is read and Signature stays null.
            if (readSig)
                ato.Signature = r.ReadBytes(128);

            return ato;
        }
    }

    /// <summary>
    /// A list of activity days; VU.Read creates one holding a single day for each activity block.
    /// </summary>
    public class VuTrepActivities : VuTrep, System.Collections.Generic.IEnumerable<VuTrepActivity>, IVuTrepActList
    {
        private System.Collections.Generic.List<VuTrepActivity> _list = new System.Collections.Generic.List<VuTrepActivity>();

        public VuTrepActivities(VuTrepActivity trepActivities)
        {
            _list.Add(trepActivities);
        }
        public VuTrepActivities() {}

        System.Collections.Generic.IEnumerator<VuTrepActivity> System.Collections.Generic.IEnumerable<VuTrepActivity>.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        public void Add(VuTrepActivity item)
        {
            _list.Add(item);
        }

        public void Add(object o){ }

        /// <summary>
        /// Select is lazy, so the returned sequence reflects items added to _list after this call.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IVuTrepAct> GetActs()
        {
            return _list.Select<VuTrepActivity, IVuTrepAct>(x => x);
        }
    }

    /// <summary>
    /// One downloaded day of activity, read as date, midnight odometer, card insert/withdraw
    /// records, daily activity, places and specific conditions.
    /// </summary>
    public class VuTrepActivity : VuTrep, IVuTrepAct
    {
        public TimeReal DateOfDayDownloaded;
        public OdometerShort OdometerValueMidnight;
        public VuCardIWData VuCardIWData;
        public VuActivityDailyData VuActivityDailyData;
        public VuPlaceDailyWorkPeriodData VuPlaceDailyWorkPeriodData;
        public VuSpecificConditionData VuSpecificConditionData;
       
        /// <summary>
        /// Requires VuCardIWData to be set, as Read does; the answer is true when at least one
        /// insert/withdraw record was read.
        /// </summary>
        public bool HasIwRecords()
        {
            return VuCardIWData.VuCardIWRecords.Count > 0;
        }

        public System.Collections.Generic.IEnumerable<ICardIWRecord> GetIwRecords()
        {
            return VuCardIWData.VuCardIWRecords.Select<VuCardIWRecord, ICardIWRecord>(x => x);
        }

        public static VuTrepActivity Read(PackedAlignedReader r, bool readSig){
            var ato = new VuTrepActivity();

            // Only the date part is read for the downloaded day.
            ato.DateOfDayDownloaded = TimeReal.Read(r, TimeReal.ETimeLength.DateOnly);

            ato.OdometerValueMidnight = OdometerShort.Read(r);

            ato.VuCardIWData = VuCardIWData.Read(r);

            ato.VuActivityDailyData = VuActivityDailyData.Read(r);

            ato.VuPlaceDailyWorkPeriodData = VuPlaceDailyWorkPeriodData.Read(r);

            ato.VuSpecificConditionData = VuSpecificConditionData.Read(r);

            
            if (readSig)
                ato.Signature = r.ReadBytes(128);
            
            return ato;
        }

    
    }

    /// <summary>
    /// The events and faults block, read in order as faults, events, overspeeding control,
    /// overspeeding events and time adjustments.
    /// </summary>
    public class VuTrepEventsFaults : VuTrep
    {
        public VuFaultData VuFaultData;
        public VuEventData VuEventData;
        public VuOverSpeedingControlData VuOverSpeedingControlData;
        public VuOverSpeedingEventData VuOverSpeedingEventData;
        public VuTimeAdjustmentData VuTimeAdjustmentData;

        public static VuTrepEventsFaults Read(PackedAlignedReader r, bool readSig)
        {
            var ato = new VuTrepEventsFaults();
            ato.VuFaultData = VuFaultData.Read(r);

            ato.VuEventData = VuEventData.Read(r);

            ato.VuOverSpeedingControlData = VuOverSpeedingControlData.Read(r);

            ato.VuOverSpeedingEventData = VuOverSpeedingEventData.Read(r);

            ato.VuTimeAdjustmentData = VuTimeAdjustmentData.Read(r);

            if (readSig)
                ato.Signature = r.ReadBytes(128);
            
            return ato;
        }
    }

    /// <summary>
    /// The detailed speed block: one speed data structure, followed by the optional signature.
    /// </summary>
    public class VuTrepDetailedSpeed : VuTrep
    {
        public VuDetailedSpeedData VuDetailedSpeedData;

        public static VuTrepDetailedSpeed Read(PackedAlignedReader r, bool readSig){
            var ato = new VuTrepDetailedSpeed();

            ato.VuDetailedSpeedData = VuDetailedSpeedData.Read(r);

            if (readSig)
                ato.Signature = r.ReadBytes(128);

            return ato;
        }
    }

    /// <summary>
    /// The technical data block, read in order as VU identification, paired sensor and calibration
    /// records.
    /// </summary>
    public class VuTrepTechnicalData : VuTrep
    {
        public VuIdentification VuIdentification;
        public SensorPaired SensorPaired;
        public VuCalibrationData VuCalibrationData;
        
        public static VuTrepTechnicalData Read(PackedAlignedReader r, bool readSig) {
            var ato = new VuTrepTechnicalData();

            ato.VuIdentification = VuIdentification.Read(r);

            ato.SensorPaired = SensorPaired.Read(r);

            ato.VuCalibrationData = VuCalibrationData.Read(r);

            if (readSig)
                ato.Signature = r.ReadBytes(128);

            return ato;
        }


    }


    public class VuTrepCardDownload : VuTrep
    {
        /// <summary>
        /// Both XmlElement entries let XmlSerializer write Card as either a DriverCard or a
        /// WorkshopCard.
        /// </summary>
        [XmlElement(typeof(DriverCard))]
        [XmlElement(typeof(WorkshopCard))]
        public Card Card;


        public static VuTrepCardDownload Read(ImageFlags imgFlags, PackedAlignedReader r, bool readSig){
            var ato = new VuTrepCardDownload();

            // The image flags given to VU.Read are passed on to the embedded card.
            ato.Card = Card.Read(imgFlags, r);

            // Card.Read reads the card's files to the end of the stream: a signature is read only
            // where data is left after them.
            if (readSig && r.Position < r.Length)
                ato.Signature = r.ReadBytes(128);
            return ato;
        }
    }
}
