/*
 * Decodes a card number followed by a place record, and orders such records by the place entry
 * time.
 */
using System;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VuPlaceDailyWorkPeriodRecord : IReadable, IComparable<VuPlaceDailyWorkPeriodRecord>
    {
        public FullCardNumberAndGeneration FullCardNumber;

        /// <summary>
        /// Written in the gen2 XML namespace.
        /// </summary>
        [XmlElement(Namespace = "gen2")]
        public PlaceRecord PlaceRecord;

        private readonly bool _isG2v2;

        public VuPlaceDailyWorkPeriodRecord()
        {
        }

        public int CompareTo(VuPlaceDailyWorkPeriodRecord other)
        {
            // Records without an entry time sort before dated ones.
            return Nullable.Compare(PlaceRecord.EntryTime.Time, other.PlaceRecord.EntryTime.Time);
        }

        public virtual void Read(PackedAlignedReader r)
        {

            FullCardNumber = FullCardNumberAndGeneration.Read(r);
            PlaceRecord=new PlaceRecord();
            PlaceRecord.Read(r);
            // The extra skip over the place record's trailing bytes happens only when _isG2v2 is
            // true.
            if (_isG2v2)
            {

                PlaceRecord.G2v2SkipOver(r);
            }
        }

        public override string ToString()
        {
            return string.Format("[VuPlaceDailyWorkPeriodRecord: FullCardNumber={0}, PlaceRecord={1}]", FullCardNumber.ToString(), PlaceRecord.ToString());
        }
    }
}
