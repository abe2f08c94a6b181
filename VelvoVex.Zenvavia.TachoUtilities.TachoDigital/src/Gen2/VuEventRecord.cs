/*
 * Holds one Gen2 vehicle unit event record. After the shared base fields it reads four card
 * numbers with their generation, a one-byte count of similar events and manufacturer-specific
 * data. Records compare by event begin time.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuEventRecord : Shared.VuEventRecordBase, IComparable<VuEventRecord>
	{
		/// <summary>
		/// These are the cards in the driver and co-driver slots at the start and end of the event.
		/// They are read in this order: driver begin, co-driver begin, driver end, co-driver end.
		/// </summary>
		public Shared.FullCardNumberAndGeneration CardNumberDriverSlotBegin;
		public Shared.FullCardNumberAndGeneration CardNumberCodriverSlotBegin;
		public Shared.FullCardNumberAndGeneration CardNumberDriverSlotEnd;
		public Shared.FullCardNumberAndGeneration CardNumberCodriverSlotEnd;
        /// <summary>
        /// Serialised as an XML attribute. It is filled from one byte, so it ranges from 0 to 255.
        /// </summary>
        [XmlAttribute]
        public int SimilarEventsNumber;
		public Shared.ManufacturerSpecificEventFaultData ManufacturerSpecificEventFaultData;

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);

            CardNumberDriverSlotBegin = Shared.FullCardNumberAndGeneration.Read(r);
			CardNumberCodriverSlotBegin = Shared.FullCardNumberAndGeneration.Read(r);
			CardNumberDriverSlotEnd = Shared.FullCardNumberAndGeneration.Read(r);
			CardNumberCodriverSlotEnd = Shared.FullCardNumberAndGeneration.Read(r);
			SimilarEventsNumber = r.ReadByte();
			ManufacturerSpecificEventFaultData = Shared.ManufacturerSpecificEventFaultData.Read(r);
		}

		public override string ToString()
		{
			// The text lists the driver slot end before the co-driver slot begin, which differs
			// from the read order, and it leaves out the manufacturer-specific data.
			return string.Format("[VuEventRecord: EventType={0}, EventRecordPurpose={1}, EventBeginTime={2}, EventEndTime={3}, CardNumberDriverSlotBegin={4}, CardNumberDriverSlotEnd={5}, CardNumberCodriverSlotBegin={6}, CardNumberCodriverSlotEnd={7}, SimilarEventsNumber={8}]",
				new Object[] { EventType.ToString(), EventRecordPurpose.ToString(), EventBeginTime.ToString(), EventEndTime.ToString(), CardNumberDriverSlotBegin.ToString(), CardNumberDriverSlotEnd.ToString(),
				               CardNumberCodriverSlotBegin.ToString(), CardNumberCodriverSlotEnd.ToString(), SimilarEventsNumber.ToString()
				             }
			                );
		}

		public int CompareTo(VuEventRecord other)
		{
			// Events with a null begin time sort before events that have one.
			return Nullable.Compare<DateTime>(EventBeginTime.Time, other.EventBeginTime.Time);
		}
	}
}
