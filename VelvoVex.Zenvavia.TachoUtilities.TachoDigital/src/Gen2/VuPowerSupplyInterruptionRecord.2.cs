using System;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using Newtonsoft.Json.Converters;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuPowerSupplyInterruptionRecord record
    /// </summary>
    public class VuPowerSupplyInterruptionRecord : IReadable, IComparable<VuPowerSupplyInterruptionRecord>
    {
        #region Variables
        /// <summary>
        /// EventType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EventFaultTypeCode EventType;

        /// <summary>
        /// EventRecordPurpose
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EventFaultRecordPurposeCode EventRecordPurpose;

        /// <summary>
        /// Event begin time
        /// </summary>
        public TimeReal EventBeginTime;

        /// <summary>
        /// Event end time
        /// </summary>
        public TimeReal EventEndTime;

        /// <summary>
        /// Card Number And Generation Driver Slot Begin
        /// </summary>
        public FullCardNumberAndGeneration CardNumberAndGenDriverSlotBegin;

        /// <summary>
        /// Card Number And Generation DriverSlot End
        /// </summary>
        public FullCardNumberAndGeneration CardNumberAndGenDriverSlotEnd;

        /// <summary>
        /// Card Number And Generation CoDriver Slot Begin
        /// </summary>
        public FullCardNumberAndGeneration CardNumberAndGenCoDriverSlotBegin;

        /// <summary>
        /// Card Number And Generation CoDriver Slot End
        /// </summary>
        public FullCardNumberAndGeneration CardNumberAndGenCoDriverSlotEnd;

        /// <summary>
        /// SimilarEvents number
        /// </summary>
        public byte SimilarEvents;

        #endregion

        #region Read

        /// <summary>
        /// Read VuPowerSupplyInterruptionRecord Record
        /// </summary>
        /// <param name="r">byte reader</param>
        public virtual void Read(PackedAlignedReader r)
        {
            // The fields are read in stream order, so this order must not change: the two code
            // bytes, the two times, then the four card numbers, then the count byte.
            this.EventType = (EventFaultTypeCode)r.ReadByte();
            // A byte that matches no member of the enum is still cast and stored. It then shows as
            // a number, not a name, in ToString and in the JSON output.
            this.EventRecordPurpose = (EventFaultRecordPurposeCode)r.ReadByte();
            this.EventBeginTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            this.EventEndTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            // The four card fields are read driver begin, driver end, co-driver begin, co-driver
            // end. This is not the order VuEventRecord uses, so the two Read methods must not be
            // aligned with each other.
            this.CardNumberAndGenDriverSlotBegin = FullCardNumberAndGeneration.Read(r);
            this.CardNumberAndGenDriverSlotEnd = FullCardNumberAndGeneration.Read(r);
            this.CardNumberAndGenCoDriverSlotBegin = FullCardNumberAndGeneration.Read(r);
            this.CardNumberAndGenCoDriverSlotEnd = FullCardNumberAndGeneration.Read(r);
            // This is a single byte, so the count of similar events stored here is at most 255.
            this.SimilarEvents = r.ReadByte();
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format(
                "[VuPowerSupplyInterruptionRecord: EventType={0}, EventRecordPurpose={1}, CardNumberAndGenDriverSlotBegin={2}," + 
                "cardNumberAndGenDriverSlotEnd={3}CardNumberAndGenCoDriverSlotBegin={4}, CardNumberAndGenCoDriverSlotEnd={5}, SimililarEvents={6}]",
                this.EventType.ToString(),
                this.EventRecordPurpose.ToString(),
                this.CardNumberAndGenDriverSlotBegin.ToString(),
                this.CardNumberAndGenDriverSlotEnd.ToString(),
                this.CardNumberAndGenCoDriverSlotBegin.ToString(),
                this.CardNumberAndGenCoDriverSlotEnd.ToString(),
                this.SimilarEvents.ToString());
        }

        /// <summary>
        /// CompareTo calls the DateTime CompareTo method with the local DateTime set against the passed other
        /// DateTime object.
        /// </summary>
        /// <param name="other">A VuPowerSupplyInterruptionRecord object</param>
        /// <returns>-1, 0 or 1</returns>
        public int CompareTo(VuPowerSupplyInterruptionRecord other)
        {
            // Records are sorted by event begin time, and a missing begin time sorts first.
            return Nullable.Compare(this.EventBeginTime.Time, other.EventBeginTime.Time);
        }

        #endregion
    }
}
