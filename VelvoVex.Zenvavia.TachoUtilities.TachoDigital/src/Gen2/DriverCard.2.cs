/*
 * Builds a Gen2 driver card from a generic Card by walking its files and parsing each one, by file
 * ID, into the matching field. The application identification supplies the record counts that most
 * other files need, so it is kept in a local that later cases read. Certificates are parsed from
 * one reader per file, and every other file from a second reader of the same file. Known files
 * with no parser are passed over, and any other ID throws.
 */
using System;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class DriverCard : Card
    {
        /// <summary>
        /// Each certificate field stays null unless its file is found on the card.
        /// </summary>
        public Certificate CardCertificate = null;
        public Certificate CaCertificate = null;
        public Certificate CardSignCertificate = null;
        public Certificate LinkCertificate = null;
        public GNSSContinuousDriving GNSSContinuousDriving = null;

        /// <summary>
        /// Starts with ImageFlags.AsNull and no files parsed; Read builds cards through the private
        /// constructor instead.
        /// </summary>
        public DriverCard()
            : base(ImageFlags.AsNull)
        {
        }

        /// <summary>
        /// Carries over the image flags and the chip and ICC identification from the source card,
        /// so these are set before any file is parsed.
        /// </summary>
        private DriverCard(Card c)
            : base(c.ImageFlags)
        {
            this.SetCardChipIdentification(c.CardChipIdentification);
            this.SetCardICCIdentification(c.CardICCIdentification);
        }

        public static DriverCard Read(Card c)
        {
            DriverCard dc = new DriverCard(c);

            // Set only by the ApplicationIdentification case. The cases that read aid need that
            // file to come earlier in c.Files.Values, or aid is still null when they run.
            DriverCardApplicationIdentification aid = null;

            foreach (CardFile f in c.Files.Values)
            {
                // Two readers per file: the certificate cases read from r, and all others from r2.
                PackedAlignedReader r = c.GetPackedAlignedData(f.ID);

                PackedAlignedReader r2 = c.GetPackedAlignedData(f.ID);

                switch (f.ID)
                {
                    case CardFileID.ApplicationIdentification:
                        aid = DriverCardApplicationIdentification.Read(r2);
                        dc.ApplicationIdentification = aid;

                        break;

                    case CardFileID.EventsData:
                        CardEventData ced = new CardEventData();
                        ced.Read(r2, aid.CardAIFields.NoEventsPerType);
                        dc.CardEventData = ced;

                        break;

                    case CardFileID.FaultsData:
                        dc.CardFaultData = CardFaultData.Read(r2, aid.CardAIFields.NoFaultsPerType);
                        break;

                    case CardFileID.DriverActivityData:
                        dc.CardDriverActivity = CardDriverActivity.Read(r2, aid.CardAIFields.ActivityStructureLength);
                        break;

                    case CardFileID.VehiclesUsed:
                        CardVehiclesUsed cvu = new CardVehiclesUsed();
                        cvu.Read(r2, aid.CardAIFields.NoOfCardVehicleRecords);
                        dc.CardVehiclesUsed = cvu;

                        break;

                    case CardFileID.Places:
                        CardPlaceDailyWorkPeriod cpd = new CardPlaceDailyWorkPeriod();
                        // The place count comes from the application identification; 2 is passed
                        // through as sizeOfNewestPlaceRecord.
                        cpd.Read(r2, aid.CardAIFields.NoOfPlaceRecords,
                            2);
                        dc.CardPlaceDailyWorkPeriod = cpd;
                        break;

                    case CardFileID.CurrentUsage:

                        // Current usage, card download and licence info are parsed only when a
                        // reader was returned for the file; otherwise the field stays unset.
                        if (r2 != null)
                        {
                            dc.CardCurrentUsage = CardCurrentUse.Read(r2);
                        }
                        break;

                    case CardFileID.ControlActivityData:
                        dc.CardControlActivityData = CardControlActivityDataRecord.Read(r2);
                        break;

                    case CardFileID.CardDownload:
                        if (r2 != null)
                        {
                            dc.CardDownload = TachoDigital.Shared.TimeReal.Read(r2, TachoDigital.Shared.TimeReal.ETimeLength.DateTime);
                        }

                        break;

                    case CardFileID.Identification:
                        // The card type from the application identification is passed to
                        // Identification.Read along with the reader.
                        dc.Identification = TachoDigital.Shared.Identification.Read(r2, aid.TypeOfTachographCardId.Val);
                        break;

                    case CardFileID.DrivingLicenseInfo:

                        if (r2 != null)
                        {
                            dc.CardDrivingLicenseInfo = CardDrivingLicenceInformation.Read(r2);
                        }

                        break;

                    case CardFileID.SpecificConditions:
                        SpecificConditions sc = new SpecificConditions();
                        // The value is discarded; reading it moves the reader to the first record.
                        r2.ReadUInt16();    // the pointer to the newest record, ahead of the records
                        // The specific-condition and GNSS counts come from the Gen2 part of the
                        // application identification, not from the card fields.
                        sc.Read(r2, aid.Gen2Fields.NoOfSpecificConditionRecords);
                        dc.SpecificConditions = sc;

                        break;

                    case CardFileID.CardCertificate:
                        dc.CardCertificate = Certificate.Read(r);
                        break;

                    case CardFileID.CACertificate:
                        dc.CaCertificate = Certificate.Read(r);
                        break;

                    case CardFileID.GnssPlaces:
                        GNSSContinuousDriving gncd = new GNSSContinuousDriving();
                        gncd.Read(r2, aid.Gen2Fields.NoOfGNSSADRecords);
                        dc.GNSSContinuousDriving = gncd;

                        break;

                    case CardFileID.CardSignCertificate:
                        dc.CardSignCertificate = Certificate.Read(r);
                        break;

                    case CardFileID.Link_Certificate:
                        dc.LinkCertificate = Certificate.Read(r);
                        break;

                    // These files are accepted without parsing, so they set no field and do not
                    // reach the default throw.
                    case CardFileID.MF:
                    case CardFileID.ICC:
                    case CardFileID.IC:
                    case CardFileID.Calibration:
                    case CardFileID.SensorInstallationData:
                    case CardFileID.ControllerActivityData:
                    case CardFileID.VehicleUnitsUsed:
                        break;

                    default:
                        throw new DigitalTachoException(
                            string.Format("Unhandled Card File ID: {0}", f.ID));

                }
            }

            dc.CardNotes = c.CardNotes;
            return dc;
        }

        public override string GetXML(string ns = null)
        {
            // Serialises the whole card as XML with the Gen2 namespace string.
            return GenericSerialiser.SerialiseObject(ESerialiser.xml, this, "VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2");
        }

        public override string GetJson() {
            return GenericSerialiser.SerialiseObject(
                ESerialiser.json, this);
        }

        private interface IFile
        {
            void Read();
        }
    }
}
