/*
 * Holds helpers shared by the card readers: mapping the card's character-set byte to a .NET
 * encoding, and turning a raw card's stored files into a parsed driver or workshop card. ReadData
 * needs the card's files already loaded, as CombinedCard.Read does before calling it.
 */
using System;
using System.Text;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public static class Common
    {
        /// <summary>
        /// Maps the card's code page byte to a .NET code page number. 0 and any unlisted value give
        /// 20127 (US-ASCII), 1 to 9 give 28591 to 28599 (ISO-8859-1 to -9), 0x0D gives 28603 and
        /// 0x0F gives 28605. For example, 0x02 becomes 28592.
        /// </summary>
        public static int EECCodePage2NETCodePage(int codePage)
        {
            if (codePage == 0x00)
            {
                return 20127;
            }

            if (codePage >= 0x01 && codePage <= 0x09)
            {
                return codePage + 28590;
            }

            if (codePage == 0x0D)
            {
                return 28603;
            }

            if (codePage == 0x0F)
            {
                return 28605;
            }

            return 20127;
        }

        /// <summary>
        /// Falls back to US-ASCII when the mapped code page is not available on the platform,
        /// whether that is signalled by NotSupportedException or by another exception carrying that
        /// message. Any other failure is rethrown.
        /// </summary>
        public static Encoding GetEECCodePage2NETCodePage(int codePage)
        {
            try
            {
                return Encoding.GetEncoding(EECCodePage2NETCodePage(codePage));
            }
            catch (System.NotSupportedException)
            {
                return Encoding.GetEncoding(20127);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("No data is available for encoding"))
                {
                    return Encoding.GetEncoding(20127);
                }
                throw;
            }
        }

        /// <summary>
        /// Parses the stored files of c for the given generation. Gen1 first needs the ICC and IC
        /// files. Both generations then need ApplicationIdentification, whose card type picks the
        /// driver or workshop reader. The object that reader returns replaces c and is returned.
        /// </summary>
        public static ICard ReadData(ICard c, EGen cardType)
        {
            switch (cardType)
            {
                case EGen.gen1:
                    {
                        var r = c.GetPackedAlignedData(CardFileID.ICC);

                        if (r == null)
                        {
                            throw new DigitalTachoException("Missing CardICCIdentification");
                        }

                        c.SetCardICCIdentification(CardIccIdentification.Read(r));

                        r = c.GetPackedAlignedData(CardFileID.IC);

                        if (r == null)
                        {
                            throw new DigitalTachoException("Missing CardChipIdentification");
                        }

                        c.SetCardChipIdentification(CardChipIdentification.Read(r));
                        break;
                    }
            }

            // A generation other than gen1 or gen2 still reaches this read and only fails
            // afterwards, in the default branch below.
            var r2 = c.GetPackedAlignedData(CardFileID.ApplicationIdentification);

            if (r2 == null)
            {
                throw new DigitalTachoException("Missing ApplicationIdentification");
            }

            var ai = ApplicationIdentification.Read(r2);

            switch (cardType)
            {
                case EGen.gen1:
                    {
                        switch (ai.TypeOfTachographCardId.Val)
                        {
                            // Only driver and workshop cards are parsed; company, control and
                            // unrecognised types throw.
                            case EquipmentTypeCode.DriverCard:
                                c = Gen1.DriverCard.Read((Gen1.Card)c);
                                break;
                            case EquipmentTypeCode.CompanyCard:
                                throw new DigitalTachoException("Cannot read company card");
                            case EquipmentTypeCode.WorkshopCard:
                                c = Gen1.WorkshopCard.Read((Gen1.Card)c);
                                break;
                            case EquipmentTypeCode.ControlCard:
                                throw new DigitalTachoException("Cannot read control card");
                            default:
                                throw new DigitalTachoException("Unknown card type (not one of driver, company, workshop or control");
                        }

                        break;
                    }

                case EGen.gen2:
                    {
                        switch (ai.TypeOfTachographCardId.Val)
                        {
                            case EquipmentTypeCode.DriverCard:
                                c = Gen2.DriverCard.Read((Gen2.Card)c);
                                break;
                            case EquipmentTypeCode.CompanyCard:
                                throw new DigitalTachoException("Cannot read company card");
                            case EquipmentTypeCode.WorkshopCard:
                                c = Gen2.WorkshopCard.Read((Gen2.Card)c);
                                break;
                            case EquipmentTypeCode.ControlCard:
                                throw new DigitalTachoException("Cannot read control card");
                            default:
                                throw new DigitalTachoException("Unknown card type (not one of driver, company, workshop or control");
                        }

                        break;
                    }

                default:
                    throw new DigitalTachoException("Unhandled Generation: " + cardType.ToString());
            }

            return c;
        }
    }
}
