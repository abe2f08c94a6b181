using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	/// Strictly a vu data element and CANNOT be used to update a tachocard event.
	/// The differences between vu mem and taco card events are minor but significant to sepcify CardNumberDriverSlotBegin and SimilarEventsNumber in Gen1
	/// See section A.3	VU data memory overview, Table3.53
	/// These are held by the tachograph itself. See Appendix I; A.9 for a vu_over_speeding_records
	/// </summary>
	[Serializable]
	public class VuOverSpeedingEventRecord 	: VuOverSpeedingEventRecordBase, IComparable<VuOverSpeedingEventRecord>
	{
		//VuOverSpeedingEventRecordBase includes EventType, EventBeginTime, EventEndTime, MaxSpeedValue, AverageSpeedValue

		/// <summary>
		/// number of times that the same event has been generated (i.e. consecutive events of the same type between two withdrawals of the card)
		/// </summary>
		[XmlAttribute]		 public byte SimilarEventsNumber;
		/// <summary>
		/// Card in the driver slot when the event began.
		/// </summary>
		public FullCardNumber CardNumberDriverSlotBegin;

		public VuOverSpeedingEventRecord()
		{
		}
		/// <summary>
		/// Base fields first, then the slot-begin card number, then one byte of similar-events
		/// count; this order matches the stream.
		/// </summary>
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			CardNumberDriverSlotBegin = FullCardNumber.Read(r);
			SimilarEventsNumber = r.ReadByte();
		}



		public int CompareTo(VuOverSpeedingEventRecord other)
		{
			// Sorts by event begin time, with records lacking a time placed first.
			return Nullable.Compare(EventBeginTime.Time, other.EventBeginTime.Time); 
		}

		public override string ToString()
		{
			return String.Format("[VuOverSpeedingEventRecord: EventType={0}, EventRecordPurpose={1}, EventBeginTime={2}, EventEndTime={3}, MaxSpeedValue={4},AverageSpeedValue={5}, CardNumberDriverSlotBegin={6}, SimilarEventsNumber={7}]", EventType.ToString(), EventRecordPurpose.ToString(), EventBeginTime.ToString(), EventEndTime.ToString(), MaxSpeedValue.ToString(), AverageSpeedValue.ToString(), CardNumberDriverSlotBegin.ToString(), SimilarEventsNumber.ToString());

		}

	}
}
