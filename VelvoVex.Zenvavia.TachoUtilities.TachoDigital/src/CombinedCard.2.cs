/*
 * Parses a card image that holds both generation 1 and generation 2 data into two separate card
 * objects and exposes them together. Read walks the stream file by file, checks each ID, routes it
 * by appendix to the G1 or G2 card, and pairs each signature with its previously read data block.
 * Once the stream is consumed, the constructor decodes each card with Common.ReadData and stamps
 * its generation. XML output joins both cards under one DriverCards root, while identity lookups
 * read only the G1 card.
 */
using System;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public class CombinedCard : IImage
    {
        private ImageFlags _imgFlags;

        [XmlElement(typeof(Gen1.DriverCard))]
        public Gen1.Card G1Card { get; set; }

        [XmlElement(typeof(Gen2.DriverCard))]
        public Gen2.Card G2Card { get; set; }

        [XmlAttribute]
        public CardBase.ECardGeneration Generation;

        public CombinedCard()
        {
        }

        /// <summary>
        /// Marks the object as Combined but leaves both cards unset; G1Card and G2Card must be
        /// assigned before GetXML or the getters are used.
        /// </summary>
        public CombinedCard(ImageFlags imgFlags)
        {
            this._imgFlags = imgFlags;
            this.Generation = CardBase.ECardGeneration.Combined;
        }

        public CombinedCard(ImageFlags imgFlags, VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Card g1c,
            VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.Card g2c)
        {
            this._imgFlags = imgFlags;
            // ReadData returns its own result, which is what the properties keep, rather than g1c
            // and g2c as passed in.
            G1Card = (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Card) Common.ReadData(g1c, EGen.gen1);
            G2Card = (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.Card) Common.ReadData(g2c, EGen.gen2);
            // Each card's flags are set to match its half, whatever generation the shared imgFlags
            // carried.
            G1Card.ImageFlags.Generation = EGen.gen1;
            G2Card.ImageFlags.Generation = EGen.gen2;
        }

        public static CombinedCard Read(ImageFlags imgFlags, PackedAlignedReader r)
        {
            // Both cards start from the same flags and receive files as they are met, so stream
            // order matters only in that data must precede its signature.
            var g1c = new VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Card(imgFlags);
            var g2c = new VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.Card(imgFlags);
            while (r.Position < r.Length)
            {
                var f = CardFile.Read(r);
                CardBase cb;
                // Any ID outside this list aborts the whole read, with the ID shown as four hex
                // digits; e.g. an ID of 10 prints as '000A'.
                switch (f.ID)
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
                        throw new DigitalTachoException(string.Format("Unknown CardFile: '{0:X4}'", (ushort) f.ID));
                }
                switch (f.Appendix)
                {
                    case 0:
                    case 1:
                        cb = g1c;
                        break;
                    case 2:
                    case 3:
                        cb = g2c;
                        break;
                    default:
                        cb = null;
                        break;
                }
                // The lookup yields null until a data block for this ID has been stored in the
                // chosen card.
                var cardFile = (CardFile) cb.Files[(object) f.ID];
                // Even appendix values are data blocks: a second one for the same ID and
                // generation throws, and any read notes are appended to the card's notes tagged
                // with the ID.
                if (0U == f.Appendix || 2U == f.Appendix)
                {
                    if (cardFile != null)
                    {
                        throw new DigitalTachoException("Duplicate CardFile");
                    }
                    if (f.cardFileNotes != "")
                    {
                        cb.CardNotes = cb.CardNotes + "[" + f.ID + "]" + f.cardFileNotes + "\r\n";
                    }
                    cb.Files[(object) f.ID] = f;
                }
                // Odd appendix values are signatures and attach to the data block already stored,
                // so a signature arriving first throws; e.g. appendix 3 for Places sets the
                // signature of the G2 Places file.
                if (1U == f.Appendix || 3U == f.Appendix)
                {
                    if (cardFile == null)
                    {
                        throw new DigitalTachoException("Expecting CardFile data before signature at present");
                    }
                    if (f.cardFileNotes != "")
                    {
                        cb.CardNotes = cb.CardNotes + "[" + f.ID + "(signature)]" + f.cardFileNotes + "\r\n";
                    }
                    cardFile.signature = f.data;
                }
            }

            // The loop stops once Position reaches or passes Length, so overshooting the end is
            // reported as a partial file rather than decoded.
            return r.Position != r.Length
                ? throw new DigitalTachoException("Partial CardFile")
                : new CombinedCard(imgFlags, g1c, g2c);
        }

        /// <summary>
        /// Splices two standalone XML documents into one: G1's declaration becomes the opening
        /// DriverCards tag, G2's is dropped, and a single declaration and closing tag wrap both.
        /// </summary>
        public string GetXML(String ns = null)
        {
            var g1view = (G1Card.GetXML());
            g1view = g1view.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "<DriverCards>");
            var gen2View = (G2Card.GetXML());
            gen2View = gen2View.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");
            return "<?xml version=\"1.0\" encoding=\"utf-16\"?>" + "\r\n" + g1view + gen2View +
                   "\r\n" + "</DriverCards>";
        }

        public string GetJson()
        {
            return GenericSerialiser.SerialiseObject(ESerialiser.json, this);
        }

        public ImageFlags GetImageFlags()
        {
            return this._imgFlags;
        }

        /// <summary>
        /// This getter and the two below read only the G1 card.
        /// </summary>
        public CardIccIdentification GetCardIccIdentification()
        {
            return G1Card.CardICCIdentification;
        }

        public CardDrivingLicenceInformation GetCardDrivingLicenceInformation()
        {
            return G1Card.CardDrivingLicenseInfo;
        }

        public Identification GetIdentification()
        {
            return G1Card.Identification;
        }
    }
}
