/*
 * Decodes one power supply interruption event and sorts events by begin time. The event holds two
 * code bytes, a begin and an end time, four card-number fields and a similar-events counter, all
 * read in a fixed order.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VuPowerSupplyInterruptionRecord : IReadable, IComparable<VuPowerSupplyInterruptionRecord>
    {
        /// <summary>
        /// Both code enums are written to JSON as names rather than numbers.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EventFaultTypeCode EventType;

        [JsonConverter(typeof(StringEnumConverter))]
        public EventFaultRecordPurposeCode EventRecordPurpose;
        public TimeReal EventBeginTime;
        public TimeReal EventEndTime;
        public FullCardNumberAndGeneration CardNumberAndGenDriverSlotBegin;
        public FullCardNumberAndGeneration CardNumberAndGenDriverSlotEnd;
        public FullCardNumberAndGeneration CardNumberAndGenCoDriverSlotBegin;
        public FullCardNumberAndGeneration CardNumberAndGenCoDriverSlotEnd;
        /// <summary>
        /// A single byte, so the count ranges from 0 to 255.
        /// </summary>
        public Byte SimilarEvents;

        public VuPowerSupplyInterruptionRecord()
        {
        }

        /// <summary>
        /// The read order must match the stream: event type byte, purpose byte, begin then end
        /// time, driver slot card at begin and end, co-driver slot card at begin and end, then one
        /// byte counting similar events.
        /// </summary>
        public virtual void Read(PackedAlignedReader r)
        {
            EventType = (EventFaultTypeCode)r.ReadByte();
            EventRecordPurpose = (EventFaultRecordPurposeCode)r.ReadByte();
            EventBeginTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            EventEndTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
            CardNumberAndGenDriverSlotBegin = FullCardNumberAndGeneration.Read(r);
            CardNumberAndGenDriverSlotEnd = FullCardNumberAndGeneration.Read(r);
            CardNumberAndGenCoDriverSlotBegin = FullCardNumberAndGeneration.Read(r);
            CardNumberAndGenCoDriverSlotEnd = FullCardNumberAndGeneration.Read(r);
            SimilarEvents = r.ReadByte();
        }

        public override string ToString()
        {
            return string.Format("[VuPowerSupplyInterruptionRecord: EventType={0}, EventRecordPurpose={1}, CardNumberAndGenDriverSlotBegin={2},cardNumberAndGenDriverSlotEnd={3}CardNumberAndGenCoDriverSlotBegin={4}, CardNumberAndGenCoDriverSlotEnd={5}, SimililarEvents={6}]", EventType.ToString(), EventRecordPurpose.ToString(), CardNumberAndGenDriverSlotBegin.ToString(), CardNumberAndGenDriverSlotEnd.ToString(), CardNumberAndGenCoDriverSlotBegin.ToString(), CardNumberAndGenCoDriverSlotEnd.ToString(), SimilarEvents.ToString());
        }

        /// <summary>
        /// Events with no begin time sort before dated ones; the end time plays no part.
        /// </summary>
        public int CompareTo(VuPowerSupplyInterruptionRecord other)
        {
            return Nullable.Compare(EventBeginTime.Time, other.EventBeginTime.Time);
        }
    }
}
