/*
 * Gen2 VU over-speeding event record. After the base fields it reads the driver slot's card number
 * and generation at event begin, then a one-byte similar events count, which is serialized as an
 * XML attribute. Records order by EventBeginTime.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// VU Over Speeding Event record - CSN1049504 162 
	/// </summary>
	public class VuOverSpeedingEventRecord : VuOverSpeedingEventRecordBase, IComparable<VuOverSpeedingEventRecord>
	{
		public FullCardNumberAndGeneration CardNumberDriverSlotBegin;
		[XmlAttribute()]
		public byte SimilarEventsNumber;
		
		public VuOverSpeedingEventRecord ()
		{			
		}

		public int CompareTo (VuOverSpeedingEventRecord other)
		{
			// A record with no EventBeginTime compares as less than any dated one, and two undated
			// records compare equal.
			return (Nullable.Compare(this.EventBeginTime.Time, other.EventBeginTime.Time));
		}
		
		public override void Read (PackedAlignedReader r)
		{
			base.Read(r);
			
			// The card number comes before the count byte in the stream, so swapping these reads
			// would misplace both.
			CardNumberDriverSlotBegin = FullCardNumberAndGeneration.Read(r);
			SimilarEventsNumber = r.ReadByte();
		}
		
		public override string ToString ()
		{
			return string.Format("[VuOverSpeedingEventRecord: EventType={0}, EventRecordPurpose={1}, EventBeginTime={2}, EventEndTime={3}, MaxSpeedValue={4},AverageSpeedValue={5}, CardNumberDriverSlotBegin={6}, SimilarEventsNumber={7}]", EventType.ToString(), EventRecordPurpose.ToString(), EventBeginTime.ToString(), EventEndTime.ToString(), MaxSpeedValue.ToString(), AverageSpeedValue.ToString(), CardNumberDriverSlotBegin.ToString(), SimilarEventsNumber.ToString());
		}
	}
}
