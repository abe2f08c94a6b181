/*
 * Holds a count-prefixed list of card insertion and withdrawal records: Read takes a 16-bit count,
 * then reads that many records in stream order.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VuCardIWData
    {
        [XmlAttribute]
        public int NoOfIWRecords;
        [XmlArrayItem(typeof(VuCardIWRecord))]
        public List<VuCardIWRecord> VuCardIWRecords;

        public VuCardIWData()
        {
        }

        public static VuCardIWData Read(PackedAlignedReader r)
        {
            // The count is an unsigned 16-bit value, so at most 65535 records follow; a count of 0
            // gives an empty list.
            var e = new VuCardIWData
            {
                NoOfIWRecords = r.ReadUInt16(),
                
            };
            e.VuCardIWRecords = new List<VuCardIWRecord>(e.NoOfIWRecords);
            for (var i = 0; i < e.NoOfIWRecords; i++)
            {
                var rec = VuCardIWRecord.Read(r);
                e.VuCardIWRecords.Add(rec);
            }
            return e;
        }

        /// <summary>
        /// Emits one line per record between the header line and the closing bracket.
        /// </summary>
        public override string ToString()
        {
            string s = "";
            for (int i = 0; i < VuCardIWRecords.Count; i++)
            {
                s += string.Format("VuCardIWRecord{0}:{1}]\r\n", i, VuCardIWRecords[i].ToString());
            }
            return string.Format("[VuCardIWData: NoOfIWRecords={0} \r\n", NoOfIWRecords.ToString()) + s + "]";

        }
    }
}
