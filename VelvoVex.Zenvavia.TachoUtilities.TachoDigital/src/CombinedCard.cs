/*
 * Builds a card image that holds both a Gen1 and a Gen2 reading of the same card. Read walks every
 * tagged card file in the stream, routes each to the Gen1 or Gen2 card by its appendix and
 * attaches signature files to the data they sign. The constructor then parses each generation with
 * Common.ReadData and copies identification sections from Gen1 to Gen2 where Gen2 lacks them. The
 * getters and GetXML expose the result, with the getters reading from the Gen1 card.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public class CombinedCard : IImage
    {
        /// <summary>
        /// Private, so the XML serialiser does not write it; it is reachable only through
        /// GetImageFlags.
        /// </summary>
        private ImageFlags _imgFlags;

        //  For XML Serialisation
        [XmlElement(typeof(Gen1.DriverCard))]
        public Gen1.Card G1Card { get; set; }
        [XmlElement(typeof(Gen2.DriverCard))]
        public Gen2.Card G2Card { get; set; }

        [XmlAttribute]

        public CardBase.ECardGeneration Generation;

        public CombinedCard()
        {
            //  For XML Serialisation
        }

        public CombinedCard(ImageFlags imgFlags)
        {
            _imgFlags = imgFlags;
            Generation = CardBase.ECardGeneration.Combined;
        }

        public CombinedCard(ImageFlags imgFlags, Gen1.Card g1c, Gen2.Card g2c)
        {
            _imgFlags = imgFlags;
            // ReadData may return a different object from the one it is given, so the parsed cards
            // replace the raw containers here. It throws when required files are missing or the
            // card type is not driver or workshop.
            G1Card = (Gen1.Card)Common.ReadData(g1c, EGen.gen1);
            G2Card = (Gen2.Card)Common.ReadData(g2c, EGen.gen2);

            G1Card.ImageFlags.Generation = EGen.gen1;
            G2Card.ImageFlags.Generation = EGen.gen2;

            // Gen2 fields left null by parsing fall back to the Gen1 values, so both halves report
            // the same identity; existing Gen2 values are kept.
            G2Card.CardICCIdentification = G2Card.CardICCIdentification == null ? G1Card.CardICCIdentification : G2Card.CardICCIdentification;
            G2Card.Identification = G2Card.Identification == null ? G1Card.Identification : G2Card.Identification;
            G2Card.CardChipIdentification = G2Card.CardChipIdentification == null ? G1Card.CardChipIdentification : G2Card.CardChipIdentification;
            G2Card.SpecificConditions = G2Card.SpecificConditions == null ? G1Card.SpecificConditions : G2Card.SpecificConditions;
        }

        public static CombinedCard Read(ImageFlags imgFlags, PackedAlignedReader r)
        {
            var g1c = new Gen1.Card(imgFlags);
            var g2c = new Gen2.Card(imgFlags);

            // Files are read back to back until the reader reaches its end. A file whose ID is not
            // listed below is read and then dropped, since the switch has no default.
            while (r.Position < r.Length)
            {
                CardFile file = CardFile.Read(r);

                switch (file.ID)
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
                        {
                            uint appendix = file.Appendix;
                            // Appendix 0 and 1 belong to Gen1, 2 and 3 to Gen2. Even values carry
                            // file data and odd values carry the signature for the file with the
                            // same ID.
                            var card0 = (appendix == 0 || appendix == 1) ? (CardBase)g1c : (appendix == 2 || appendix == 3) ? g2c : null;
                            var card1 = (CardFile)card0.Files[file.ID];

                            // A data file must be the first with its ID for that generation; a
                            // repeat throws. Any read note is copied into the card notes, tagged
                            // with the file ID.
                            if (appendix == 0 || appendix == 2)
                            {
                                if (card1 != null)
                                {
                                    throw new DigitalTachoException("Duplicate CardFile");
                                }

                                if (file.cardFileNotes != "")
                                {
                                    card0.CardNotes += "[" + file.ID + "]" + file.cardFileNotes + "\r\n";
                                }

                                card0.Files[file.ID] = file;
                            }

                            // A signature must follow its data file. For example, appendix 3 for
                            // an ID needs an earlier appendix 2 file with that ID, whose signature
                            // field then takes these bytes.
                            if (appendix == 1 || appendix == 3)
                            {
                                if (card1 == null)
                                {
                                    throw new DigitalTachoException("Expecting CardFile data before signature at present");
                                }

                                if (file.cardFileNotes != "")
                                {
                                    card0.CardNotes += "[" + file.ID + "(signature)]" + file.cardFileNotes + "\r\n";
                                }

                                card1.signature = file.data;
                            }
                        }
                        break;
                }
            }

            // The loop stops once Position is no longer below Length, so this throws only if a
            // read left Position beyond Length.
            if (r.Position != r.Length)
            {
                throw new DigitalTachoException("Partial CardFile");
            }

            var combinedCard = new CombinedCard(imgFlags, g1c, g2c);

            return combinedCard;
        }

        public string GetXML(string ns = null)
        {
            var g1XML = G1Card.GetXML(null);
            var g2xml = G2Card.GetXML(null);

            var xmlHeader = @"<?xml version=""1.0"" encoding=""utf-16""?>";
            // Each part's XML declaration is swapped out so both card documents sit under one
            // DriverCards root with a single declaration. This depends on both GetXML calls
            // emitting exactly this declaration string.
            g1XML = g1XML.Replace(xmlHeader, "<DriverCards>");
            g2xml = g2xml.Replace(xmlHeader, "");

            return xmlHeader + "\r\n"+ g1XML + g2xml + "\r\n</DriverCards>";
        }

        public string GetJson()
        {
            string retVal = GenericSerialiser.SerialiseObject(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.json, this);

            return retVal;
        }

        public ImageFlags GetImageFlags()
        {
            return _imgFlags;
        }

        /// <summary>
        /// The identity getters read the Gen1 card. After construction, Gen2 shares the ICC,
        /// identification and chip values wherever it had none of its own.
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

        public CardChipIdentification GetCardChipIdentification()
        {
            return G1Card.CardChipIdentification;
        }

        public EImageType GetImageType()
        {
            return EImageType.Card;
        }
    }
}
