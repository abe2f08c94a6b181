/*
 * Reads one Gen2 over speeding event: the base event fields, then the driver slot card number at
 * event begin and a one byte count of similar events. Instances compare by event begin time, which
 * the array uses to sort them.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuOverSpeedingEventRecord : VuOverSpeedingEventRecordBase, IComparable<VuOverSpeedingEventRecord>
	{
		public FullCardNumberAndGeneration CardNumberDriverSlotBegin;
		/// <summary>
		/// Serialized as an XML attribute; as a byte it holds 0 to 255.
		/// </summary>
		[XmlAttribute()]	
		public byte SimilarEventsNumber;
		
		public int CompareTo(VuOverSpeedingEventRecord other)
		{
			// Nullable.Compare places a null begin time before any set time; other must not be
			// null.
			return Nullable.Compare(EventBeginTime.Time, other.EventBeginTime.Time);
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			CardNumberDriverSlotBegin = FullCardNumberAndGeneration.Read(r);
			SimilarEventsNumber = r.ReadByte();
		}
		
		public override string ToString ()
		{
			return string.Format ("[VuOverSpeedingEventRecord: EventType={0}, EventRecordPurpose={1}, EventBeginTime={2}, " +
			                      "EventEndTime={3}, MaxSpeedValue={4},AverageSpeedValue={5}, CardNumberDriverSlotBegin={6}, " +
			                      "SimilarEventsNumber={7}]",
			                      EventType.ToString(),
			                      EventRecordPurpose.ToString(),
			                      EventBeginTime.ToString(),
			                      EventEndTime.ToString(),
			                      MaxSpeedValue.ToString(),
			                      AverageSpeedValue.ToString(),
			                      CardNumberDriverSlotBegin.ToString(),
			                      SimilarEventsNumber.ToString()
			                      );
		}
	}
}
