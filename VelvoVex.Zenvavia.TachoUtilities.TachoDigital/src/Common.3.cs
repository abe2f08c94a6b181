/*
 * Shared helpers for decoding cards. One maps the card's code page number to a .NET code page. The
 * other turns a card's raw files into a typed driver or workshop card. ReadData expects the card's
 * files to be loaded already, as CombinedCard.Read does, and checks for the required
 * identification files before choosing a reader.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public static class Common
    {
        /// <summary>
        /// Values 1 to 9 map to 28590 plus the number, e.g. 2 gives 28592; 0, 13 and 15 have fixed
        /// values, and anything else, such as 10 or 255, falls back to 20127.
        /// </summary>
        public static Int32 EECCodePage2NETCodePage(int codePage)
        {
            if (codePage == 0)
            {
                return 20127; // US-ASCII
            }
            else if ((codePage >= 1) && (codePage <= 9))
            {
                return 28590 + codePage; // ISO-8859-x
            }
            else if (codePage == 13)
            {
                return 28603; // ISO-8859-13, "Baltic Rim"
            }
            else if (codePage == 15)
            {
                return 28605; // ISO 8859-15 "Latin 9"
            }
            return 20127;
        }

        public static ICard ReadData(ICard c, EGen cardType)
        {
            PackedAlignedReader b;
            // Only generation 1 cards must hold ICC and IC files here; both are parsed and stored
            // before the card type is known.
            if (cardType == EGen.gen1)
            {
                b = c.GetPackedAlignedData(CardFileID.ICC);
                if (b == null)
                {
                    throw new DigitalTachoException("Missing CardICCIdentification");
                }
                c.SetCardICCIdentification(CardIccIdentification.Read(b));
                
                b = c.GetPackedAlignedData(CardFileID.IC);
                if (b == null)
                {
                    throw new DigitalTachoException("Missing CardChipIdentification");
                }
                c.SetCardChipIdentification(CardChipIdentification.Read(b));
            }
            // ApplicationIdentification is required for every generation because its card type
            // picks which reader runs.
            b = c.GetPackedAlignedData(CardFileID.ApplicationIdentification);
            if (b == null)
            {
                throw new DigitalTachoException("Missing ApplicationIdentification");
            }
            var cai = ApplicationIdentification.Read(b);

            // Only driver and workshop cards are read; company and control cards and unknown types
            // throw, as does any generation other than gen1 or gen2.
            switch (cardType)
            {
                case EGen.gen1:
                    switch (cai.TypeOfTachographCardId.Val)
                    {
                        case EquipmentTypeCode.DriverCard:
                            c = Gen1.DriverCard.Read((Gen1.Card) c);
                            break;
                        case EquipmentTypeCode.CompanyCard:
                            throw new DigitalTachoException("Cannot read company card");
                        case EquipmentTypeCode.WorkshopCard:
                            c = Gen1.WorkshopCard.Read((Gen1.Card) c);
                            break;
                        case EquipmentTypeCode.ControlCard:
                            throw new DigitalTachoException("Cannot read control card");
                        default:
                            throw new DigitalTachoException("Unknown card type (not one of driver, company, workshop or control");
                    }
                    break;
                case EGen.gen2:
                    switch (cai.TypeOfTachographCardId.Val)
                    {
                        case EquipmentTypeCode.DriverCard:
                            c = Gen2.DriverCard.Read((Gen2.Card) c);
                            break;
                        case EquipmentTypeCode.CompanyCard:
                            throw new DigitalTachoException("Cannot read company card");
                        case EquipmentTypeCode.WorkshopCard:
                            c = Gen2.WorkshopCard.Read((Gen2.Card) c);
                            break;
                        case EquipmentTypeCode.ControlCard:
                            throw new DigitalTachoException("Cannot read control card");
                        default:
                            throw new DigitalTachoException("Unknown card type (not one of driver, company, workshop or control");
                    }
                    break;
                default:
                    throw new DigitalTachoException("Unhandled Generation: " + cardType);
            }
            // The result comes from the type-specific Read, so callers must use this return value
            // rather than the card they passed in.
            return c;
        }
    }
}
