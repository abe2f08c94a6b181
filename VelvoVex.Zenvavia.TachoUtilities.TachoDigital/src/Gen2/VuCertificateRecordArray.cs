/*
 * Reads NoOfRecords certificates after the record array header, each sized by the header's
 * RecordSize, and keeps them in file order.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VuCertificateRecordArray : RecordArrayBase<Certificate>
    {
        public VuCertificateRecordArray()
        {
        }

        public override void Read(PackedAlignedReader r)
        {
            base.Read(r);
            // Replaced on each Read, so certificates from an earlier call are dropped.
            Records = new List<Certificate>();

            for (int i = 0; i < NoOfRecords; i++)
            { 
                var rec = new Certificate();
                // The header's RecordSize is handed to every certificate read, so all certificates
                // in one array share that size.
                rec=Certificate.Read(r,RecordSize);
                Records.Add(rec);
            }

        }

        public override string ToString()
        {
            string s = "";
            for (int i = 0; i < Records.Count; i++)
            {
                s += string.Format("[Certificate{0}:{1}]\r\n", i, Records[i].ToString());
            }
            return string.Format("[VuCertificateRecordArray: NoOfRecords={0} \r\n", NoOfRecords.ToString()) + s + "]";
        }
    }
}
