/*
 * Turns a card image, read as a run of file records, into a typed Gen2 card. Read stores each
 * record in Files under its file ID, attaches each signature record to the data record it follows,
 * and gathers any per-file notes into CardNotes. It then requires the ICC, IC and
 * ApplicationIdentification files and reads the card type from the last of them. Finally it hands
 * the filled Card to DriverCard.Read or WorkshopCard.Read and returns that result. Those readers
 * take their data from this Card's Files, so Files must be complete before the dispatch.
 */
using System.Collections.Generic;
using System.Collections;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public class Card : Shared.CardBase
    {
        /// <summary>
        /// XmlSerializer names the element after whichever of the two listed Gen2 types the field
        /// holds.
        /// </summary>
        [XmlElement(typeof(Gen2.WorkshopCardApplicationIdentification))]
        [XmlElement(typeof(Gen2.DriverCardApplicationIdentification))]
        public Shared.ApplicationIdentification ApplicationIdentification;
        /// <summary>
        /// Serialised as an attribute; the flags constructor sets it to Gen2.
        /// </summary>
        [XmlAttribute]
        public ECardGeneration Generation;

        /// <summary>
        /// Parameterless constructor for XmlSerializer; it skips the setup done by the flags
        /// constructor.
        /// </summary>
        public Card() { }

        public Card(ImageFlags imgFlags)
        {
            ImageFlags = imgFlags;
            // SortedList orders its keys by CardFileID value, so enumerating Files.Values visits
            // files in ascending ID order, which DriverCard.Read relies on.
            Files = new SortedList();
			CardNotes = "";
            Generation = ECardGeneration.Gen2;
        }

        /// <summary>
        /// Expects r at the first file record and reads until r.Position reaches r.Length.
        /// </summary>
        public static Card Read(ImageFlags imgFlags, PackedAlignedReader r)
        {
            Card ret = new Card(imgFlags);

            // Contains a list of Card Files
            while (r.Position < r.Length)
            {
                CardFile cf = CardFile.Read(r);
                // Only the IDs listed here are accepted; any other ID throws before the record is
                // stored.
                switch (cf.ID)
                {
                    case CardFileID.ICC:
                    case CardFileID.IC:
                    case CardFileID.Tachograph:

                    case CardFileID.ApplicationIdentification:

                    case CardFileID.EventsData:
                    case CardFileID.FaultsData:
                    case CardFileID.DriverActivityData:
                    case CardFileID.VehiclesUsed:
                    case CardFileID.Places:
                    case CardFileID.CurrentUsage:
                    case CardFileID.ControlActivityData:

                    case CardFileID.Calibration:
                    case CardFileID.SensorInstallationData:
                    case CardFileID.ControllerActivityData:

                    case CardFileID.CardDownload:

                    case CardFileID.Identification:
                    case CardFileID.DrivingLicenseInfo:
                    case CardFileID.SpecificConditions:
                    case CardFileID.VehicleUnitsUsed:
                    case CardFileID.GnssPlaces:

                    case CardFileID.MF:

                    case CardFileID.CardCertificate:
                    case CardFileID.CardSignCertificate:
                    case CardFileID.CACertificate:
                    case CardFileID.Link_Certificate:
                        break;
                    default:
                        throw new DigitalTachoException("Unknown CardFile");
                }

                // Appendix 0 is Gen1 file data and 2 Gen2 file data. Any other value is a signature
                // for data with the same ID that was already read.
                uint appendix = cf.Appendix;
                // exist is null when no file with this ID has been stored yet.
                CardFile exist = (CardFile)ret.Files[cf.ID];
                // Example: a Gen1 record (appendix 0) followed by a Gen2 record (appendix 2) with
                // the same ID passes the check below because 0 < 2, and the Gen2 record replaces
                // the Gen1 one. In the reverse order 2 >= 0 throws, and so does the same appendix
                // appearing twice.
                if (appendix == 0 || appendix == 2)
                {
                    // A new CardFile; this card is read as Gen2, so Gen2 data takes the place of the
                    // Gen1 data (and its signature) of the same ID
                    if (exist != null && exist.Appendix >= appendix)
                        throw new DigitalTachoException("Duplicate CardFile");
                    // Each note is appended as [ID]text plus CRLF, so the combined CardNotes still
                    // shows which file every note came from.
                    if (cf.cardFileNotes != "")
                        ret.CardNotes += "[" + cf.ID + "]" + cf.cardFileNotes + "\r\n";
                    ret.Files[cf.ID] = cf;
                }
                else
                {
                    // Appendix, this should be a signature and should match an
                    // existing CardFile
                    if (exist == null)
                        throw new DigitalTachoException("Expect CardFile data before signature at present");
					if (cf.cardFileNotes != "")
						ret.CardNotes += "[" + cf.ID + "(signature)]" + cf.cardFileNotes + "\r\n";
                    // The signature record's payload goes onto the stored file; a second signature
                    // for the same ID overwrites the first.
                    exist.signature = cf.data;
                }
            }
            // The loop stops once Position is no longer below Length, so this throws only when the
            // last record read past the end.
            if (r.Position != r.Length) throw new DigitalTachoException(
                    "Partial CardFile");

            // Check for the basics;
            PackedAlignedReader prest = ret.GetPackedAlignedData(CardFileID.ICC);
            // A null reader means the file is absent; these three files are required for every
            // card type.
            if (prest == null) throw
                new DigitalTachoException("Missing CardICCIdentification");

            // Chip and ICC identification are kept on this Card so that the subclass constructors
            // can copy them.
            ret.CardICCIdentification =
                Shared.CardIccIdentification.Read(prest);

            prest = ret.GetPackedAlignedData(CardFileID.IC);
            if (prest == null) throw new DigitalTachoException(
                "Missing CardChipIdentification");

            ret.CardChipIdentification =
                Shared.CardChipIdentification.Read(prest);

            prest = ret.GetPackedAlignedData(CardFileID.ApplicationIdentification);
            if (prest == null) throw new DigitalTachoException(
                    "Missing ApplicationIdentification");

            // Only the common leading fields are read here, to learn the card type; the subclass
            // reader parses the whole file again.
            Shared.ApplicationIdentification appid =
                    Shared.ApplicationIdentification.Read(prest);

            // Shortcut to appropriate static Read Methods
            switch (appid.TypeOfTachographCardId.Val)
            {
                case Shared.EquipmentTypeCode.DriverCard:
                    // The result is a new DriverCard, which replaces ret.
                    ret = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.DriverCard.Read(ret);
                    break;
                case Shared.EquipmentTypeCode.CompanyCard:
                    throw new DigitalTachoException("Cannot read company card");
                case Shared.EquipmentTypeCode.WorkshopCard:
                    ret = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.WorkshopCard.Read(ret);
                    break;
                case Shared.EquipmentTypeCode.ControlCard:
                    throw new DigitalTachoException("Cannot read control card");
                default:
                    throw new DigitalTachoException("Unknown card type (not one of driver, company, workshop or control");
            }
            // ret is a DriverCard or WorkshopCard here, because every other type code has thrown.
            return ret;
        }

        public override string GetXML(string ns = null)
        {
            // The ns argument is passed to the serialiser as the XML namespace.
            return GenericSerialiser.SerialiseObject(ESerialiser.xml, this, nameSpace: ns);
        }
        public override string GetJson() { return GenericSerialiser.SerialiseObject(ESerialiser.json, this); }
    }
}
