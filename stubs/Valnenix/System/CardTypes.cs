// Stand-in for the Valnenix SDK core (not served by any registry): the card and equipment
// identifiers part 017 reads from tachograph data (Annex 1B data dictionary layouts).
using System;

namespace Valnenix.System
{
    /// <summary>CardNumber (16 bytes); a workshop card's owner identification is its first 13.</summary>
    public class CardNumber
    {
        readonly string number;
        public CardNumber(byte[] data) { number = ByteArray.ToIA5String(data, 0, 16); }
        public string ownerIdentification { get { return number.Substring(0, 13); } }
        public override string ToString() { return number; }
    }

    /// <summary>FullCardNumber (18 bytes): card type, issuing member state, card number.</summary>
    public class FullCardNumber
    {
        public byte cardType;
        public byte cardIssuingMemberState;
        public CardNumber cardNumber;
        public FullCardNumber(byte[] data)
        {
            cardType = data[0];
            cardIssuingMemberState = data[1];
            cardNumber = new CardNumber(ByteArray.Subbyte(data, 2, 16));
        }
        public override string ToString() { return cardNumber.ToString(); }
    }

    /// <summary>ExtendedSerialNumber (8 bytes): serial number (4), month/year (2 BCD), type, manufacturer.</summary>
    public struct ExtendedSerialNumber
    {
        public uint serialNumber;
        public ushort monthYear;
        public byte type;
        public byte manufacturerCode;
        public ExtendedSerialNumber(byte[] data)
        {
            serialNumber = ByteArray.ToUInt32Of(data, 0, 4);
            monthYear = ByteArray.ToUInt16(data, 4);
            type = data[6];
            manufacturerCode = data[7];
        }
    }

    /// <summary>CardIdentification (65 bytes).</summary>
    public struct CardIdentification
    {
        public byte cardIssuingMemberState;
        public CardNumber cardNumber;
        public string cardIssuingAuthorityName;
        public TimeReal cardIssueDate;
        public TimeReal cardValidityBegin;
        public TimeReal cardExpiryDate;
        public CardIdentification(byte[] data)
        {
            cardIssuingMemberState = data[0];
            cardNumber = new CardNumber(ByteArray.Subbyte(data, 1, 16));
            cardIssuingAuthorityName = ByteArray.ToString(data, 17, 36);
            cardIssueDate = ByteArray.ToTimeReal(data, 53);
            cardValidityBegin = ByteArray.ToTimeReal(data, 57);
            cardExpiryDate = ByteArray.ToTimeReal(data, 61);
        }
    }

    /// <summary>WorkshopCardApplicationIdentification (EF 0501, 11 bytes).</summary>
    public struct WorkshopCardApplicationIdentification
    {
        public byte typeOfTachographCardId;
        public int activityStructureLength;
        public WorkshopCardApplicationIdentification(byte[] data)
        {
            typeOfTachographCardId = data[0];
            activityStructureLength = ByteArray.ToUInt16(data, 5);
        }
    }

    /// <summary>WorkshopCardHolderIdentification (146 bytes): workshop name and address, holder names, language.</summary>
    public struct WorkshopCardHolderIdentification
    {
        public string workshopName;
        public string cardHolderSurname;
        public string cardHolderFirstNames;
        public WorkshopCardHolderIdentification(byte[] data)
        {
            workshopName = ByteArray.ToString(data, 0, 36);
            cardHolderSurname = ByteArray.ToString(data, 72, 36);
            cardHolderFirstNames = ByteArray.ToString(data, 108, 36);
        }
    }

    /// <summary>NationNumeric to the alpha code of Annex 1B (2.101), e.g. 0x15 gives "UK".</summary>
    public static class NationAlpha
    {
        static readonly string[] Codes = { "", "A", "AL", "AND", "ARM", "AZ", "B", "BG", "BIH", "BY", "CH", "CY", "CZ",
            "D", "DK", "E", "EST", "F", "FIN", "FL", "FR", "UK", "GE", "GR", "H", "HR", "I", "IRL", "IS", "KZ", "L",
            "LT", "LV", "M", "MC", "MD", "MK", "N", "NL", "P", "PL", "RO", "RSM", "RUS", "S", "SK", "SLO", "TM", "TR",
            "UA", "V", "YU" };

        public static string GetNationAlpha(byte nation) { return nation < Codes.Length ? Codes[nation] : "UNK"; }
        /// <summary>The code padded to three characters with pad.</summary>
        public static string GetNationAlpha(byte nation, char pad) { return GetNationAlpha(nation).PadRight(3, pad); }
    }
}
