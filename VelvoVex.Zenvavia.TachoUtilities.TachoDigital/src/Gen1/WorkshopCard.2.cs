using System;
using Shared = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using Generic = VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    /// <summary>
    /// A Gen1 workshop card decoded from the elementary files of an already-read generic card.
    /// </summary>
    public class WorkshopCard : Generic.Gen1.Card
    {
        // 0x0005 Certificate: contains a public key for verifying other elements.
        public Certificate cardCertificate; // always 194 bytes for Gen1

        // 0xC100 Certificate: contains a public key for verifying other elements.
        public Certificate caCertificate; // always 194 bytes for Gen1

        // 0x0520 WorkshopCardIdentification: information for identifying the card.
        public Shared.Identification identification; // 143 bytes

        /// <summary>
        /// Equal to the difference between the last and first Serial No of WorkshopCardCalibrationRecords (0x050E)
        /// (wrapping round at value 8191). Set to 0 on card download.
        /// </summary>
        public int noOfCalibrationsSinceDownload;

        /// <summary>
        /// Array of 0-198 workshopCardCalibrationRecords, in sequential order from the first calibration
        /// performed since the last download (range: 0-198).
        /// </summary>
        public WorkshopCardCalibrationData calibrationData;

        /// <summary>
        /// 16 bytes, All 0 on card download.
        /// </summary>
        public Shared.TDesSessionKey sensorInstallationSecData;

        // 0x0502 CardEventData
        public Derived.CardEventData cardEventData; // 0 bytes if no events

        /// <summary>
        /// <para>The fault data contained in the card, plus:</para>
        /// <para>The oldest Fault recorded at the end VU fault data and the most recent at the beginning.</para> 
        /// </summary>
        public Shared.CardFaultData cardFaultData;

        /// <summary>
        /// Started at midnight the most recent 28 days. The order of CardActivityChangeInfo's within each
        /// CardDailyActivity is unknown.
        /// </summary>
        public Shared.CardDriverActivity cardDriverActivity;

        /// <summary>The daily work period spent by the driver on the last 28 calendar days.</summary>
        public Derived.CardPlaceDailyWorkPeriod cardPlaceDailyWorkPeriod;

        public Shared.CardCurrentUse cardCurrentUsage;

        /// <summary>
        /// The control activity data.
        /// </summary>
        public Shared.CardControlActivityDataRecord cardControlActivityData;

        /// <summary>
        /// VehicleRecords stored in sequential order with the oldest starting from the beginning.
        /// </summary>
        public Shared.CardVehiclesUsedBase cardVehiclesUsed;

        /// <summary>
        /// Used by the serialiser, with AsNull flags and no card files.
        /// </summary>
        public WorkshopCard()
            : base(ImageFlags.AsNull)
        { }
        /// <summary>
        /// Carries over the flags and the chip and ICC identification, which Read does not decode
        /// again.
        /// </summary>
        private WorkshopCard(Generic.Gen1.Card c)
            : base(c.ImageFlags)
        {
            this.SetCardChipIdentification(c.CardChipIdentification);
            this.SetCardICCIdentification(c.CardICCIdentification);
        }

        /// <summary>
        /// Reads the specified card.
        /// </summary>
        /// <param name="c">Card.</param>		
        public static WorkshopCard Read(Generic.Gen1.Card c)
        {
            // Builds the card one elementary file at a time. Each file gets its own reader from
            // the generic card.
            var res = new WorkshopCard(c);

            // Application Identification
            var r = c.GetPackedAlignedData(CardFileID.ApplicationIdentification);
            // Read first because its counts size the later files: calibration, event, fault and
            // vehicle records, activity length and place records.
            var newWorkshopCardApplicationIdentification = WorkshopCardApplicationIdentification.Read(r);
            res.ApplicationIdentification = newWorkshopCardApplicationIdentification;

            // Card Certificate
            r = c.GetPackedAlignedData(CardFileID.CardCertificate);
            res.cardCertificate = Certificate.Read(r);

            // CA Certificate
            r = c.GetPackedAlignedData(CardFileID.CACertificate);
            res.caCertificate = Certificate.Read(r);

            // Identification
            r = c.GetPackedAlignedData(CardFileID.Identification);
            // The layout of the identification depends on the card type from the application
            // identification.
            res.identification = Shared.Identification.Read(r, newWorkshopCardApplicationIdentification.TypeOfTachographCardId.Val);

            // CardDownload
            r = c.GetPackedAlignedData(CardFileID.CardDownload);
            // This file holds only a 16-bit counter. The value is kept as an int.
            res.noOfCalibrationsSinceDownload = r.ReadUInt16();

            // Calibration
            r = c.GetPackedAlignedData(CardFileID.Calibration);
            // The number of calibration records comes from the application identification, not
            // from this file.
            res.calibrationData = WorkshopCardCalibrationData.Read(r, (int)newWorkshopCardApplicationIdentification.NoOfCalibrationRecords);

            // EventsData
            r = c.GetPackedAlignedData(CardFileID.EventsData);
            var newCardEventData = new Derived.CardEventData();
            // The events-per-type count from the application identification sets how many records
            // are read.
            newCardEventData.Read(r, newWorkshopCardApplicationIdentification.NoEventsPerType);
            res.cardEventData = newCardEventData;

            // FaultsData
            r = c.GetPackedAlignedData(CardFileID.FaultsData);
            res.cardFaultData = Shared.CardFaultData.Read(r, (int)newWorkshopCardApplicationIdentification.NoFaultsPerType);

            // DriverActivityData
            r = c.GetPackedAlignedData(CardFileID.DriverActivityData);
            res.cardDriverActivity = Shared.CardDriverActivity.Read(r, (int)newWorkshopCardApplicationIdentification.ActivityStructureLength);

            // VehiclesUsed
            r = c.GetPackedAlignedData(CardFileID.VehiclesUsed);
            // Uses the shared base class, so Derived.CardVehiclesUsed.Read and its sort are not
            // involved here.
            var newCardVehiclesUsed = new Shared.CardVehiclesUsedBase();
            newCardVehiclesUsed.Read(r, (int)newWorkshopCardApplicationIdentification.NoOfCardVehicleRecords);
            res.cardVehiclesUsed = newCardVehiclesUsed;

            // Places
            r = c.GetPackedAlignedData(CardFileID.Places);
            var newCardPlaceDailyWorkPeriod = new Derived.CardPlaceDailyWorkPeriod();
            // The place count comes from the application identification.
            newCardPlaceDailyWorkPeriod.Read(r, (int)newWorkshopCardApplicationIdentification.NoOfPlaceRecords, 1);
            res.cardPlaceDailyWorkPeriod = newCardPlaceDailyWorkPeriod;

            // CurrentUsage
            r = c.GetPackedAlignedData(CardFileID.CurrentUsage);
            res.cardCurrentUsage = Shared.CardCurrentUse.Read(r);

            // ControlActivityData
            r = c.GetPackedAlignedData(CardFileID.ControlActivityData);
            res.cardControlActivityData = Shared.CardControlActivityDataRecord.Read(r);

            // SpecificConditions
            r = c.GetPackedAlignedData(CardFileID.SpecificConditions);
            var newSpecificConditions = new Gen1.SpecificConditions();
            newSpecificConditions.Read(r, 56);
            res.SpecificConditions = newSpecificConditions;

            // Copies the notes gathered while reading the generic card so they stay with the
            // result.
            res.CardNotes = c.CardNotes;
            return res;
        }
    }
}
