/*
 * Readers for each kind of VU data block. VU.Read switches on the block ID that follows the header
 * byte, calls one of these Read methods and adds the result to VuTreps. Each Read fills its fields
 * in a fixed order from the same sequential reader, so the order of the calls is the layout of the
 * data; moving one shifts every later field. When readSig is true, a 128-byte signature is read
 * after the data into Signature; otherwise those bytes are left unread.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    /// <summary>
    /// Block with the two certificates, vehicle identity, current time, downloadable period, slot
    /// status and the download, company lock and control activity data.
    /// </summary>
    public class VuTrepOverview : VuTrep
    {
        public Certificate MemberStateCertificate;
        public Certificate VuCertificate;
        public string VehicleIdentificationNumber;
        public Shared.VehicleRegistrationIdentification VehicleRegistrationIdentification;
        public Shared.TimeReal CurrentDateTime;
        public Shared.VuDownloadablePeriod VuDownloadablePeriod;
        public Shared.CardSlotStatus CardSlotStatus;
        public VuDownloadActivityData VuDownloadActivityData;
        public VuCompanyLocksData VuCompanyLocksData;
        public VuControlActivityData VuControlActivityData;

        public VuTrepOverview()
        { }

        public static VuTrepOverview Read(PackedAlignedReader r, bool readSig)
        {
            var res = new VuTrepOverview();
            res.MemberStateCertificate = Certificate.Read(r);
            res.VuCertificate = Certificate.Read(r);
            // The vehicle identification number takes 17 bytes in the data.
            res.VehicleIdentificationNumber = r.ReadString(17, 1);
            res.VehicleRegistrationIdentification = Shared.VehicleRegistrationIdentification.Read(r);
            res.CurrentDateTime = Shared.TimeReal.Read(r, Shared.TimeReal.ETimeLength.DateTime);

            // VuDownloadablePeriod is filled by an instance Read, not a static one, so it is built
            // first and then assigned.
            var vuDownloadablePeriod = new Shared.VuDownloadablePeriod();
            vuDownloadablePeriod.Read(r);
            res.VuDownloadablePeriod = vuDownloadablePeriod;
            res.CardSlotStatus = Shared.CardSlotStatus.Read(r);

            res.VuDownloadActivityData = Gen1.VuDownloadActivityData.Read(r);
            res.VuCompanyLocksData = Gen1.VuCompanyLocksData.Read(r);
            res.VuControlActivityData = Gen1.VuControlActivityData.Read(r);

            if (readSig)
            {
                // The signature is a fixed 128 bytes; when readSig is false the reader stays at
                // the end of the data instead.
                res.Signature = r.ReadBytes((int)128);
            }
            return res;
        }

    }

    public class VuTrepActivity : VuTrep
    {
        public Shared.TimeReal DateOfDayDownloaded;
        public Shared.OdometerShort OdometerValueMidnight; // km
        public VuCardIWData VuCardIWData;
        public VuActivityDailyData VuActivityDailyData;
        public VuPlaceDailyWorkPeriodData VuPlaceDailyWorkPeriodData;
        public VuSpecificConditionData VuSpecificConditionData;

        public VuTrepActivity()
        { }

        /// <summary>
        /// Date-only day stamp, then the midnight odometer, followed by the card, activity, place
        /// and specific condition data for that day.
        /// </summary>
        public static VuTrepActivity Read(PackedAlignedReader r, bool readSig)
        {
            VuTrepActivity res = new VuTrepActivity();
            res.DateOfDayDownloaded = Shared.TimeReal.Read(r, Shared.TimeReal.ETimeLength.DateOnly);
            res.OdometerValueMidnight = Shared.OdometerShort.Read(r);
            res.VuCardIWData = Gen1.VuCardIWData.Read(r);
            res.VuActivityDailyData = Gen1.VuActivityDailyData.Read(r);
            res.VuPlaceDailyWorkPeriodData = Gen1.VuPlaceDailyWorkPeriodData.Read(r);
            res.VuSpecificConditionData = Gen1.VuSpecificConditionData.Read(r);

            if (readSig)
            {
                res.Signature = r.ReadBytes((int)128);
            }
            return res;
        }
    }

    public class VuTrepEventsFaults : VuTrep
    {
        public VuFaultData VuFaultData;
        public VuEventData VuEventData;
        public Shared.VuOverSpeedingControlData VuOverSpeedingControlData;
        public VuOverSpeedingEventData VuOverSpeedingEventData;
        public VuTimeAdjustmentData VuTimeAdjustmentData;

        public VuTrepEventsFaults()
        { }

        /// <summary>
        /// Faults come before events, and the overspeeding control data sits between events and
        /// overspeeding events.
        /// </summary>
        public static VuTrepEventsFaults Read(PackedAlignedReader r, bool readSig)
        {
            VuTrepEventsFaults res = new VuTrepEventsFaults();
            res.VuFaultData = Gen1.VuFaultData.Read(r);
            res.VuEventData = Gen1.VuEventData.Read(r);
            res.VuOverSpeedingControlData = Shared.VuOverSpeedingControlData.Read(r);
            res.VuOverSpeedingEventData = Gen1.VuOverSpeedingEventData.Read(r);
            res.VuTimeAdjustmentData = Gen1.VuTimeAdjustmentData.Read(r);

            if (readSig)
            {
                res.Signature = r.ReadBytes((int)128);
            }
            return res;
        }
    }

    public class VuTrepDetailedSpeed : VuTrep
    {
        public VuDetailedSpeedData VuDetailedSpeedData;

        public VuTrepDetailedSpeed()
        { }

        /// <summary>
        /// Holds only the detailed speed data plus the optional signature.
        /// </summary>
        public static VuTrepDetailedSpeed Read(PackedAlignedReader r, bool readSig)
        {
            VuTrepDetailedSpeed res = new VuTrepDetailedSpeed();
            res.VuDetailedSpeedData = Gen1.VuDetailedSpeedData.Read(r);

            if (readSig)
            {
                res.Signature = r.ReadBytes((int)128);
            }
            return res;
        }
    }

    public class VuTrepTechnicalData : VuTrep
    {
        public VuIdentification VuIdentification;
        public SensorPaired SensorPaired;
        public VuCalibrationData VuCalibrationData;

        public VuTrepTechnicalData()
        { }

        /// <summary>
        /// Identification, then the paired sensor, then calibration data.
        /// </summary>
        public static VuTrepTechnicalData Read(PackedAlignedReader r, bool readSig)
        {
            VuTrepTechnicalData res = new VuTrepTechnicalData();
            res.VuIdentification = Gen1.VuIdentification.Read(r);
            res.SensorPaired = Gen1.SensorPaired.Read(r);
            res.VuCalibrationData = Gen1.VuCalibrationData.Read(r);

            if (readSig)
            {
                res.Signature = r.ReadBytes((int)128);
            }
            return res;
        }
    }

    public class VuTrepCardDownload : VuTrep
    {
        /// <summary>
        /// Either attribute lets XmlSerializer write Card under the name of its runtime type,
        /// DriverCard or WorkshopCard.
        /// </summary>
        [System.Xml.Serialization.XmlElement(typeof(DriverCard))]
        [System.Xml.Serialization.XmlElement(typeof(WorkshopCard))]
        public Card Card;

        public VuTrepCardDownload()
        {
        }

        /// <summary>
        /// imgFlags is passed on to Card.Read; VU.Read gives this method the same flags it was
        /// given.
        /// </summary>
        public static VuTrepCardDownload Read(ImageFlags imgFlags, PackedAlignedReader r, bool readSig)
        {
            VuTrepCardDownload res = new VuTrepCardDownload();
            res.Card = Gen1.Card.Read(imgFlags, r);

            if (readSig)
            {
                res.Signature = r.ReadBytes((int)128);
            }
            return res;
        }
    }
}
