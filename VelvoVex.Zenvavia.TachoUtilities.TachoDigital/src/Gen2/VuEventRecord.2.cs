using System;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuEventRecord
    /// </summary>
    public class VuEventRecord : VuEventRecordBase, IComparable<VuEventRecord>
    {
        /// <summary>
        /// CardNumberDriverSlotBegin
        /// </summary>
        public FullCardNumberAndGeneration CardNumberDriverSlotBegin;

        /// <summary>
        /// CardNumberCodriverSlotBegin
        /// </summary>
        public FullCardNumberAndGeneration CardNumberCodriverSlotBegin;

        /// <summary>
        /// CardNumberDriverSlotEnd
        /// </summary>
        public FullCardNumberAndGeneration CardNumberDriverSlotEnd;

        /// <summary>
        /// CardNumberCodriverSlotEnd
        /// </summary>
        public FullCardNumberAndGeneration CardNumberCodriverSlotEnd;

        /// <summary>
        /// SimilarEventsNumber
        /// </summary>
        [XmlAttribute]
        public int SimilarEventsNumber;

        /// <summary>
        /// ManufacturerSpecificEventFaultData
        /// </summary>
        public ManufacturerSpecificEventFaultData ManufacturerSpecificEventFaultData;

        /// <summary>
        /// read
        /// </summary>
        /// <param name="r">byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            // The base record fields come first. The card numbers follow in the order driver
            // begin, co-driver begin, driver end, co-driver end.
            base.Read(r);

            this.CardNumberDriverSlotBegin = FullCardNumberAndGeneration.Read(r);
            this.CardNumberCodriverSlotBegin = FullCardNumberAndGeneration.Read(r);
            this.CardNumberDriverSlotEnd = FullCardNumberAndGeneration.Read(r);
            this.CardNumberCodriverSlotEnd = FullCardNumberAndGeneration.Read(r);
            // One byte is stored in an int, so the value lies between 0 and 255.
            this.SimilarEventsNumber = r.ReadByte();
            // The manufacturer data is the last field of the record, so whatever it reads moves
            // the start of the next record in the array.
            this.ManufacturerSpecificEventFaultData = ManufacturerSpecificEventFaultData.Read(r);
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format(
                "[VuEventRecord: EventType={0}, EventRecordPurpose={1}, EventBeginTime={2}, EventEndTime={3}, " +
                "CardNumberDriverSlotBegin={4}, CardNumberDriverSlotEnd={5}, CardNumberCodriverSlotBegin={6}, " +
                "CardNumberCodriverSlotEnd={7}, SimilarEventsNumber={8}]",
                this.EventType.ToString(),
                this.EventRecordPurpose.ToString(),
                this.EventBeginTime.ToString(),
                this.EventEndTime.ToString(),
                this.CardNumberDriverSlotBegin.ToString(),
                this.CardNumberDriverSlotEnd.ToString(),
                this.CardNumberCodriverSlotBegin.ToString(),
                this.CardNumberCodriverSlotEnd.ToString(),
                this.SimilarEventsNumber.ToString());
        }

        /// <summary>
        /// CompareTo calls the DateTime CompareTo method with the local DateTime set against the passed other
        /// DateTime object.
        /// </summary>
        /// <param name="other">A VuEventRecord object</param>
        /// <returns>-1, 0 or 1</returns>
        public int CompareTo(VuEventRecord other)
        {
            // Events are ordered by begin time, and a missing begin time sorts first.
            return Nullable.Compare(this.EventBeginTime.Time, other.EventBeginTime.Time);
        }
    }
}
