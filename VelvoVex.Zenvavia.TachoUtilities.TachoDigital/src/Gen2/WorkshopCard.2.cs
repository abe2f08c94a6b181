/*
 * Builds a Gen2 workshop card from a generic Card by fetching a reader for each expected file in a
 * fixed order and parsing it into a field. The application identification is read first, because
 * the calibration, events, faults, activity, vehicle and place reads take their counts from it.
 * Each file listed here is expected to be present, since no reader is checked before use.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class WorkshopCard : Card
    {
        public Certificate CardCertificate;
        public Certificate CaCertificate;
        /// <summary>
        /// Read from the card download file, which for this card holds a 16-bit count rather than
        /// the time that DriverCard reads there.
        /// </summary>
        public int NoOfCalibrationsSinceDownload;
        public WorkshopCardCalibrationData CalibrationData;
        public TDesSessionKey SensorInstallationSecData = null;

        public WorkshopCard() : base(ImageFlags.AsNull) { }

        private WorkshopCard(Card c): base(c.ImageFlags)
        {
            this.SetCardChipIdentification(c.CardChipIdentification);
            this.SetCardICCIdentification(c.CardICCIdentification);
        }

        public static WorkshopCard Read(Card c)
        {
            WorkshopCard wc = new WorkshopCard(c);

            var r = c.GetPackedAlignedData(CardFileID.ApplicationIdentification);
            var aid = WorkshopCardApplicationIdentification.Read(r);
            wc.ApplicationIdentification = aid;

            r = c.GetPackedAlignedData(CardFileID.CardCertificate);
            wc.CardCertificate = Certificate.Read(r);

            r = c.GetPackedAlignedData(CardFileID.CACertificate);
            wc.CaCertificate = Certificate.Read(r);

            r = c.GetPackedAlignedData(CardFileID.Identification);
            // wc.ApplicationIdentification is the same object as aid, so this uses the card type
            // that was just read.
            wc.Identification = TachoDigital.Shared.Identification.Read(r, wc.ApplicationIdentification.TypeOfTachographCardId.Val);

            r = c.GetPackedAlignedData(CardFileID.CardDownload);
            // For example, two bytes that decode to 3 give NoOfCalibrationsSinceDownload = 3; any
            // value from 0 to 65535 fits.
            wc.NoOfCalibrationsSinceDownload = (int)r.ReadUInt16();

            r = c.GetPackedAlignedData(CardFileID.Calibration);
            var cd = new WorkshopCardCalibrationData();
            // NoOfCalibrationRecords is the workshop-only count, read between the card part and
            // the Gen2 part of the identification.
            cd.Read(r, aid.NoOfCalibrationRecords);
            wc.CalibrationData = cd;

            r = c.GetPackedAlignedData(CardFileID.EventsData);
            CardEventData ced = new CardEventData();
            ced.Read(r, aid.CardAIFields.NoEventsPerType);
            wc.CardEventData = ced;

            r = c.GetPackedAlignedData(CardFileID.FaultsData);
            wc.CardFaultData = CardFaultData.Read(r, aid.CardAIFields.NoFaultsPerType);

            r = c.GetPackedAlignedData(CardFileID.DriverActivityData);
            wc.CardDriverActivity = CardDriverActivity.Read(r, aid.CardAIFields.ActivityStructureLength);

            r = c.GetPackedAlignedData(CardFileID.VehiclesUsed);
            CardVehiclesUsed cvu = new CardVehiclesUsed();
            cvu.Read(r, aid.CardAIFields.NoOfCardVehicleRecords);
            wc.CardVehiclesUsed = cvu;

            r = c.GetPackedAlignedData(CardFileID.Places);
            CardPlaceDailyWorkPeriod cpd = new CardPlaceDailyWorkPeriod();
            cpd.Read(r, aid.CardAIFields.NoOfPlaceRecords, 2);
            wc.CardPlaceDailyWorkPeriod = cpd;

            r = c.GetPackedAlignedData(CardFileID.CurrentUsage);
            wc.CardCurrentUsage = CardCurrentUse.Read(r);

            r = c.GetPackedAlignedData(CardFileID.ControlActivityData);
            wc.CardControlActivityData = CardControlActivityDataRecord.Read(r);

            r = c.GetPackedAlignedData(CardFileID.SpecificConditions);
            SpecificConditions sc = new SpecificConditions();
            r.ReadUInt16();    // the pointer to the newest record, ahead of the records
            // The count comes from the Gen2 fields; the UInt16 read above is discarded, so this
            // starts at the first record.
            sc.Read(r, aid.Gen2Fields.NoOfSpecificConditionRecords);
            wc.SpecificConditions = sc;

            wc.CardNotes = c.CardNotes;
            return wc;
        }
    }
}
