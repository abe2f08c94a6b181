/*
 * Builds a driver card from a generic Card by walking the card's files in the order c.Files.Values
 * gives them. Each file gets its own reader by ID, and the parsed structure goes into the matching
 * property. The application identification supplies the counts and lengths used by the events,
 * faults, activity, vehicles, places and identification files, so it must come before them;
 * otherwise cai is still null and those cases fail. Known IDs this class does not parse are
 * skipped, and any other ID aborts the read. The result takes the source card's notes and file
 * map, and is written out through the shared serialiser.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived;
    using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

    public class DriverCard : Card
    {
        /// <summary>
        /// Filled from the CardCertificate file; stays null when the card has none, as does
        /// CaCertificate for the CACertificate file.
        /// </summary>
        public Certificate CardCertificate;
        public Certificate CaCertificate;

        /// <summary>
        /// Starts with ImageFlags.AsNull; Read builds through the private constructor instead, so
        /// the source card's flags are kept.
        /// </summary>
        public DriverCard() : base(ImageFlags.AsNull){}

        /// <summary>
        /// Copies only the image flags and the chip and ICC identification from the source card;
        /// everything else is filled in by Read.
        /// </summary>
        private DriverCard(Card c) : base(c.ImageFlags)
        {
            SetCardChipIdentification(c.CardChipIdentification);
            SetCardICCIdentification(c.CardICCIdentification);
        }

        public static DriverCard Read(Card c)
        {
            var dc = new DriverCard(c);
            PackedAlignedReader tmpr;
            DriverCardApplicationIdentification cai = null;
            foreach (CardFile file in c.Files.Values)
            {
                var r = c.GetPackedAlignedData(file.ID);
                // Each file is read from a fresh reader positioned on that file's own data.
                tmpr = c.GetPackedAlignedData(file.ID);

                switch (file.ID)
                {
                    case CardFileID.ApplicationIdentification:
                        // Stored twice: once on the card and once in cai, which the later cases
                        // use for their record counts and lengths.
                        dc.ApplicationIdentification = cai = DriverCardApplicationIdentification.Read(tmpr);
                        break;

                    case CardFileID.EventsData:
                        var ced = new CardEventData();
                        // The number of records per event type comes from the application
                        // identification, not from the file's size.
                        ced.Read(tmpr, cai.NoEventsPerType);
                        dc.CardEventData = ced;
                        break;

                    case CardFileID.FaultsData:
                        dc.CardFaultData = Shared.CardFaultData.Read(tmpr,cai.NoFaultsPerType);
                        break;

                    case CardFileID.DriverActivityData:
                        dc.CardDriverActivity = Shared.CardDriverActivity.Read(tmpr, cai.CardActivityLengthRange);
                        break;

                    case CardFileID.VehiclesUsed:
                        var cvu = new CardVehiclesUsed();
                        cvu.Read(tmpr, cai.NoOfCardVehicleRecords);
                        dc.CardVehiclesUsed = cvu;
                        break;

                    case CardFileID.Places:
                        var cpl = new CardPlaceDailyWorkPeriod();
                        cpl.Read(tmpr, cai.NoOfPlaceRecords, 1);
                        dc.CardPlaceDailyWorkPeriod = cpl;
                        break;

                    case CardFileID.CurrentUsage:
                        // Only CurrentUsage, CardDownload and DrivingLicenseInfo check for a
                        // missing reader; when it is missing, the property stays null.
                        if (tmpr != null)
                            dc.CardCurrentUsage = CardCurrentUse.Read(tmpr);
                        break;

                    case CardFileID.ControlActivityData:
                        dc.CardControlActivityData = CardControlActivityDataRecord.Read(tmpr);
                        break;

                    case CardFileID.CardDownload:
                        if (tmpr != null)
                            dc.CardDownload = TimeReal.Read(tmpr, TimeReal.ETimeLength.DateTime);
                        break;

                    case CardFileID.Identification:
                        // The card type from the application identification is passed in, so the
                        // identification layout follows it.
                        dc.Identification = Shared.Identification.Read(tmpr,cai.TypeOfTachographCardId.Val);
                        break;

                    case CardFileID.DrivingLicenseInfo:
                        if (tmpr != null)
                            dc.CardDrivingLicenseInfo = CardDrivingLicenceInformation.Read(tmpr);
                        break;

                    case CardFileID.SpecificConditions:
                        var sc = new SpecificConditions();
                        // Unlike the other counted files, this one is read with the fixed argument
                        // 56 rather than a value from cai.
                        sc.Read(tmpr, 56);
                        dc.SpecificConditions = sc;
                        break;

                    case CardFileID.CardCertificate:
                        dc.CardCertificate = Certificate.Read(tmpr);
                        break;

                    case CardFileID.CACertificate:
                        dc.CaCertificate = Certificate.Read(tmpr);
                        break;

                    // Known IDs that this card type does not parse; their raw bytes stay reachable
                    // through Files.
                    case CardFileID.ICC:
                    case CardFileID.IC:
                    case CardFileID.Calibration:
                    case CardFileID.SensorInstallationData:
                    case CardFileID.ControllerActivityData:
                    case CardFileID.VehicleUnitsUsed:
                    case CardFileID.GnssPlaces:
                    case CardFileID.MF:
                    case CardFileID.CardSignCertificate:
                    case CardFileID.Link_Certificate:
                        break;

                    default:
                        // Any ID outside the listed cases aborts the whole read, so no partly
                        // built card is returned.
                        throw new DigitalTachoException(String.Format("Unhandled Card File ID: {0}",file.ID));
                }
            }
            dc.CardNotes = c.CardNotes;
            // The source card's file map is kept, so the raw bytes of every file remain reachable
            // from the result.
            dc.Files = c.Files;
            return dc;
        }

        /// <summary>
        /// The ns argument is not used; the XML is always produced with the Gen1.Derived namespace
        /// string.
        /// </summary>
        public override string GetXML(string ns = null)
        {
            return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(
                VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.xml, this, "VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived", null, null);
        }

        public override string GetJson()
        {
            return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(
                VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.json, this, null);
        }
    }
}
