/*
 * Gen2 VU fault record. After the base fields it reads four card number and generation values, for
 * the driver and co-driver slots at fault begin and then at end, followed by a
 * manufacturer-specific block. The read order matches the stream layout, so swapping calls would
 * shift every later field. Records order by FaultBeginTime.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// VU Fault Record - CSN1049504 163
	/// </summary>
	public class VuFaultRecord : VuFaultRecordBase, IComparable<VuFaultRecord>
	{
		public FullCardNumberAndGeneration CardNumberDriverSlotBegin;
		public FullCardNumberAndGeneration CardNumberCodriverSlotBegin;
		public FullCardNumberAndGeneration CardNumberDriverSlotEnd;
		public FullCardNumberAndGeneration CardNumberCodriverSlotEnd;
		public ManufacturerSpecificEventFaultData ManufacturerSpecificEventFaultData;
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			// Begin slots are read before end slots, and in each pair the driver precedes the
			// co-driver.
			CardNumberDriverSlotBegin = FullCardNumberAndGeneration.Read(r);
			CardNumberCodriverSlotBegin = FullCardNumberAndGeneration.Read(r);
			
			CardNumberDriverSlotEnd = FullCardNumberAndGeneration.Read(r);
			CardNumberCodriverSlotEnd = FullCardNumberAndGeneration.Read(r);
			
			ManufacturerSpecificEventFaultData = ManufacturerSpecificEventFaultData.Read(r);
		}
		public override string ToString ()
		{
			return string.Format("[VuFaultRecord: FaultType={0}, FaultRecordPurpose={1}, EventBeginTime={2}, FaultEndTime={3}, CardNumberDriverSlotBegin={4},CardNumberDriverSlotEnd={5}, CardNumberCodriverSlotBegin={6}, CardNumberCodriverSlotEnd={7}, ManufacturerSpecificEventFaultData={8}]", FaultType.ToString(), FaultRecordPurpose.ToString(), FaultBeginTime.ToString(), FaultEndTime.ToString(), CardNumberDriverSlotBegin.ToString(), CardNumberDriverSlotEnd.ToString(), CardNumberCodriverSlotBegin.ToString(), CardNumberCodriverSlotEnd.ToString(), ManufacturerSpecificEventFaultData.ToString());
		}

		public int CompareTo (VuFaultRecord other)
		{
			// Nullable.Compare sorts a fault with no begin time ahead of any dated fault.
			return (Nullable.Compare(this.FaultBeginTime.Time, other.FaultBeginTime.Time));
		}
	}
}
