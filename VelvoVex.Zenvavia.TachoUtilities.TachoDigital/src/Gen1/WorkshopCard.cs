/*
 * Builds a workshop card from a generic Card by fetching each needed file by ID in a fixed order,
 * rather than walking the card's files. The application identification is read first because its
 * counts and lengths size the calibration, event, fault, activity, vehicle and place reads. Every
 * file is expected to be present, since each reader is passed on without a check. The result takes
 * the source card's notes, but its file map is not set.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

    public class WorkshopCard : Card
    {
        /// <summary>
        /// The parsed files are stored in these fields; the application identification and specific
        /// conditions go into members inherited from Card.
        /// </summary>
        public Certificate cardCertificate;
        public Certificate caCertificate;
        public Identification identification;
        public int noOfCalibrationsSinceDownload;
        public WorkshopCardCalibrationData calibrationData;
        public TDesSessionKey sensorInstallationSecData;
        public CardEventData cardEventData;
        public CardFaultData cardFaultData;
        public CardDriverActivity cardDriverActivity;
        public CardPlaceDailyWorkPeriod cardPlaceDailyWorkPeriod;
        public CardCurrentUse cardCurrentUsage;
        public CardControlActivityDataRecord cardControlActivityData;
        public CardVehiclesUsedBase cardVehiclesUsed;



        public WorkshopCard() : base(ImageFlags.AsNull)
        {
        }

        /// <summary>
        /// Copies only the image flags and the chip and ICC identification; Read fills in the rest.
        /// </summary>
        private WorkshopCard(Card c) : base(c.ImageFlags)
        {
            SetCardChipIdentification(c.CardChipIdentification);
            SetCardICCIdentification(c.CardICCIdentification);
        }

        public static WorkshopCard Read(Card c)
        {
            var wc = new WorkshopCard(c);

            PackedAlignedReader r = c.GetPackedAlignedData(CardFileID.ApplicationIdentification);
            var wcai = WorkshopCardApplicationIdentification.Read(r);
            wc.ApplicationIdentification = wcai;

            r = c.GetPackedAlignedData(CardFileID.CardCertificate);
            wc.cardCertificate = Certificate.Read(r);

            r = c.GetPackedAlignedData(CardFileID.CACertificate);
            wc.caCertificate = Certificate.Read(r);

            r = c.GetPackedAlignedData(CardFileID.Identification);
            // The card type from the application identification decides how the identification
            // file is read.
            wc.identification = Shared.Identification.Read(r, wc.ApplicationIdentification.TypeOfTachographCardId.Val);

            r = c.GetPackedAlignedData(CardFileID.CardDownload);
            // Here the CardDownload file is read as a single 16-bit count of calibrations;
            // DriverCard.Read reads the same ID as a date and time.
            wc.noOfCalibrationsSinceDownload = r.ReadUInt16();

            r = c.GetPackedAlignedData(CardFileID.Calibration);
            wc.calibrationData = WorkshopCardCalibrationData.Read(r, wcai.NoOfCalibrationRecords);

            r = c.GetPackedAlignedData(CardFileID.EventsData);
            var ced = new CardEventData();
            ced.Read(r, wcai.NoEventsPerType);
            wc.cardEventData = ced;
	
            r = c.GetPackedAlignedData(CardFileID.FaultsData);
            wc.cardFaultData = Shared.CardFaultData.Read(r, wcai.NoFaultsPerType);
	
            r = c.GetPackedAlignedData(CardFileID.DriverActivityData);
            // The activity length comes from ActivityStructureLength; a driver card uses
            // CardActivityLengthRange instead.
            wc.cardDriverActivity = Shared.CardDriverActivity.Read(r, wcai.ActivityStructureLength);
	
            r = c.GetPackedAlignedData(CardFileID.VehiclesUsed);
            // Uses CardVehiclesUsedBase, not the CardVehiclesUsed type that DriverCard.Read uses.
            var cvu = new CardVehiclesUsedBase();
            cvu.Read(r, wcai.NoOfCardVehicleRecords);
            wc.cardVehiclesUsed = cvu;

            r = c.GetPackedAlignedData(CardFileID.Places);
            var cpl = new CardPlaceDailyWorkPeriod();
            cpl.Read(r, wcai.NoOfPlaceRecords, 1);
            wc.cardPlaceDailyWorkPeriod = cpl;

            r = c.GetPackedAlignedData(CardFileID.CurrentUsage);
            wc.cardCurrentUsage = CardCurrentUse.Read(r);

            r = c.GetPackedAlignedData(CardFileID.ControlActivityData);
            wc.cardControlActivityData = CardControlActivityDataRecord.Read(r);

            r = c.GetPackedAlignedData(CardFileID.SpecificConditions);
            var sc = new SpecificConditions();
            // The same fixed argument 56 is used as in DriverCard.Read.
            sc.Read(r, 56);
            wc.SpecificConditions = sc;

            wc.CardNotes = c.CardNotes;

            return wc;
        }
    }
}
