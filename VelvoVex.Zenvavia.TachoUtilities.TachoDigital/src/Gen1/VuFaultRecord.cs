/*
 * Holds one Gen1 vehicle unit fault record: the fields read by VuFaultRecordBase, plus the cards
 * in the driver and co-driver slots when the fault began and ended. Records are ordered by fault
 * begin time.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	[Serializable]
	public class VuFaultRecord  : VuFaultRecordBase, IComparable<VuFaultRecord>
	{

		public FullCardNumber CardNumberDriverSlotBegin;
		public FullCardNumber CardNumberCodriverSlotBegin;
		public FullCardNumber CardNumberDriverSlotEnd;
		public FullCardNumber CardNumberCodriverSlotEnd;
		[XmlAttribute]		 public int SimilarEventsNumber;
	 

		/// <summary>
		/// The four card numbers follow the base fields in the data, in the order written, so these
		/// calls must not be reordered.
		/// </summary>
		public override void Read(PackedAlignedReader r )
		{
			base.Read(r);
			CardNumberDriverSlotBegin = FullCardNumber.Read(r);
			CardNumberCodriverSlotBegin = FullCardNumber.Read(r);
			CardNumberDriverSlotEnd = FullCardNumber.Read(r);
			CardNumberCodriverSlotEnd = FullCardNumber.Read(r);

		}

		/// <summary>
		/// Nullable.Compare puts a record with no begin time before any record that has one, so
		/// such records sort first.
		/// </summary>
		public int CompareTo(VuFaultRecord other)
		{
			return Nullable.Compare(FaultBeginTime.Time, other.FaultBeginTime.Time);
		}

		public override string ToString()
		{

			return String.Format("[VuFaultRecord: FaultType={0}, FaultRecordPurpose={1}, EventBeginTime={2}, FaultEndTime={3}, CardNumberDriverSlotBegin={4},CardNumberDriverSlotEnd={5}, CardNumberCodriverSlotBegin={6}, CardNumberCodriverSlotEnd={7}, SimilarEventsNumber={8}]",

				FaultType.ToString(), FaultRecordPurpose.ToString(), FaultBeginTime.ToString(), FaultEndTime.ToString(), CardNumberDriverSlotBegin.ToString(), CardNumberDriverSlotEnd.ToString(), CardNumberCodriverSlotBegin.ToString(), CardNumberCodriverSlotEnd.ToString(), SimilarEventsNumber.ToString());

		}




	}

}
