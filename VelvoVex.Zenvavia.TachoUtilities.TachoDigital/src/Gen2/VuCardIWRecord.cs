/*
 * Decodes one card insertion/withdrawal record and a header-prefixed array of such records. Read
 * consumes the fields in declaration order, ending with the previous-vehicle info and a manual
 * input flag byte. The array sorts its records by insertion time after reading. Accessors expose
 * the slot, the times and the card number through the shared interface.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VuCardIWRecord : VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ICardIWRecord, IComparable<VuCardIWRecord>
    {
        public HolderName CardHolderName;
        public FullCardNumberAndGeneration FullCardNumberAndGeneration;
        public TimeReal CardExpiryDate;
        public TimeReal CardInsertionTime;
        public OdometerShort VehicleOdometerValueAtInsertion;
        
        /// <summary>
        /// Stored as an XML attribute and written to JSON as the enum name.
        /// </summary>
        [XmlAttribute]
        [JsonConverter(typeof(StringEnumConverter))]
        public CardSlotNumberCode CardSlotNumber;
        
        public TimeReal CardWithdrawalTime;
        public OdometerShort VehicleOdometerValueAtWithdrawal;
        public PreviousVehicleInfo PreviousVehicleInfo;
        
        [XmlAttribute]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManualInputFlagCode ManualInputFlag;

        public static VuCardIWRecord Read(PackedAlignedReader r)
        {
            // The expiry date is read with the date-only TimeReal length, while insertion and
            // withdrawal use the date-and-time length.
            var e = new VuCardIWRecord
            {
                CardHolderName = HolderName.Read(r),
                FullCardNumberAndGeneration = FullCardNumberAndGeneration.Read(r),
                CardExpiryDate = TimeReal.Read(r, TimeReal.ETimeLength.DateOnly),
                CardInsertionTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime),
                VehicleOdometerValueAtInsertion = OdometerShort.Read(r),
                CardSlotNumber = (CardSlotNumberCode)r.ReadByte(),
                CardWithdrawalTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime),
                VehicleOdometerValueAtWithdrawal = OdometerShort.Read(r)
                
            };
            // PreviousVehicleInfo is filled through an instance Read rather than a static factory,
            // so it is created first and then read into.
            var tmp = new PreviousVehicleInfo();
            tmp.Read(r);
            e.PreviousVehicleInfo = tmp;
            e.ManualInputFlag = (ManualInputFlagCode) r.ReadByte();
            return e;
        }

        /// <summary>
        /// Orders by insertion time; Nullable.Compare puts a record with no insertion time before
        /// every dated one.
        /// </summary>
        public int CompareTo(VuCardIWRecord other)
        {
            return  Nullable.Compare(CardInsertionTime.Time, other.CardInsertionTime.Time);
        }

        public override string ToString()
        {
            return string.Format("[VuCardIWRecord: CardHolderName={0}, FullCardNumberAndGeneration={1}, CardExpiryDate={2}, CardInsertionTime={3}, VehicleOdometerValueAtInsertion={4},CardSlotNumber={5}, CardWithdrawalTime={6}, VehicleOdometerValueAtWithdrawal={7}, PreviousVehicleInfo={8}, ManualInputFlag={9}]", CardHolderName.ToString(), FullCardNumberAndGeneration.ToString(), CardExpiryDate.ToString(), CardInsertionTime.ToString(), VehicleOdometerValueAtInsertion.ToString(), CardSlotNumber.ToString(), CardWithdrawalTime.ToString(), VehicleOdometerValueAtWithdrawal.ToString(), PreviousVehicleInfo.ToString(), ManualInputFlag.ToString());
        }

        public CardSlotNumberCode GetCardSlotNumber()
        {
            return CardSlotNumber;
        }

        /// <summary>
        /// Throws InvalidOperationException when the insertion time is null, whereas the withdrawal
        /// getter passes null through.
        /// </summary>
        public DateTime GetCardInsertionTime()
        {
            return (CardInsertionTime.Time).Value;
        }

        public DateTime? GetCardWithdrawalTime()
        {
            return CardWithdrawalTime.Time;
        }
        /// <summary>
        /// Reaches through three nested objects to the card number string; a null at any level
        /// throws.
        /// </summary>
        public String GetCardNumber()
        {
            return FullCardNumberAndGeneration.FullCardNumber.CardNumber.Val;
        }
    }
    public class VuCardIWRecordArray : RecordArrayBase<VuCardIWRecord>
    {
        public VuCardIWRecordArray()
        {
        }

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            // Records is replaced on every Read, so earlier contents are dropped; sorting by
            // insertion time follows the loop.
            Records = new List<VuCardIWRecord>();
            
            for (int i = 0; i < NoOfRecords; i++)
            {
                var rec = VuCardIWRecord.Read(r);
                Records.Add(rec);
            }
            if (Records.Count>0)
            {
                Records.Sort();
            }
            
        }

        public override string ToString()
        {
            string s = "";
            for (int i = 0; i < Records.Count; i++)
            {
                s += string.Format("[VuCardIWRecord{0}:{1}]\r\n", i, Records[i].ToString());
            }
            return string.Format("[VuCardIWRecordArray: NoOfRecords={0} \r\n", NoOfRecords.ToString())+s+"]";
        }
    }
}
