/*
 * Decodes one card record and a header-prefixed array of card records ordered by card number.
 * VuCardRecord.Read pulls the full card number and generation, the extended serial number, the
 * structure version and the card number, in that order. The array calls it NoOfRecords times after
 * its base header read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VuCardRecord : IComparable<VuCardRecord>
    {
        public FullCardNumberAndGeneration FullCardNumberAndGeneration;
        public ExtendedSerialNumber CardExtendedSerialNumber;

        /// <summary>
        /// Serialised to JSON as the enum name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EquipmentTypeCode TypeOfTachographCardId;
        public VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardStructureVersion CardStructureVersion;
        public CardNumber CardNumber;

        public VuCardRecord()
        {
        }

        public static VuCardRecord Read(PackedAlignedReader r)
        {
            var e = new VuCardRecord
            {
                FullCardNumberAndGeneration = FullCardNumberAndGeneration.Read(r),

                CardExtendedSerialNumber = ExtendedSerialNumber.Read(r),
                CardStructureVersion = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardStructureVersion.Read(r),
                CardNumber = CardNumber.Read(r)
            };
            return e;
        }

        public override string ToString()
        {
            return string.Format("[VuCardRecord: FullCardNumberAndGeneration={0}, ={1}, CardExtendedSerialNumber={2}, CardStructureVersion={3}, CardNumber={4}]", FullCardNumberAndGeneration.ToString(), CardExtendedSerialNumber.ToString(), CardStructureVersion.ToString(), CardStructureVersion.ToString(), CardNumber.ToString());
        }

        /// <summary>
        /// Compares on CardNumber.Val alone; records with equal values end up in no defined order,
        /// because List.Sort is unstable.
        /// </summary>
        public int CompareTo(VuCardRecord other)
        {
            return CardNumber.Val.CompareTo(other.CardNumber.Val);
        }
    }
    public class VuCardRecordArray : RecordArrayBase<VuCardRecord>
    {
        public VuCardRecordArray()
        {
        }

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            // A new list on each Read discards records from any previous call.
            Records = new List<VuCardRecord>();

            for (int i = 0; i < NoOfRecords; i++)
            {
                var rec = VuCardRecord.Read(r);
                Records.Add(rec);
            }
            // The guard only skips sorting an empty list; Sort would also handle that case.
            if (Records.Count > 0)
            {
                Records.Sort();
            }

        }

        public override string ToString()
        {
            string s = "";
            for (int i = 0; i < Records.Count; i++)
            {
                s += string.Format("[VuCardRecord{0}:{1}]\r\n", i, Records[i].ToString());
            }
            return string.Format("[VuCardRecordArray: NoOfRecords={0} \r\n", NoOfRecords.ToString()) + s + "]";
        }
    }

}
