/*
 * Reads one Gen2 fault record: the shared fault fields from the base class, then four card number
 * and generation values and the manufacturer specific data, in stream order. Records compare by
 * fault begin time, which lets the fault array sort them.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {

	public class VuFaultRecord : VuFaultRecordBase, IComparable<VuFaultRecord>
	{
		public FullCardNumberAndGeneration CardNumberDriverSlotBegin;
		public FullCardNumberAndGeneration CardNumberCodriverSlotBegin;
		public FullCardNumberAndGeneration CardNumberDriverSlotEnd;
		public FullCardNumberAndGeneration CardNumberCodriverSlotEnd;
		public ManufacturerSpecificEventFaultData ManufacturerSpecificEventFaultData;
			
		public override void Read(PackedAlignedReader r)
		{
			// The base fields come first in the stream, and the card numbers follow as driver
			// begin, codriver begin, driver end, codriver end, so reordering these lines would
			// swap the values.
			base.Read(r);
			CardNumberDriverSlotBegin = FullCardNumberAndGeneration.Read(r);
			CardNumberCodriverSlotBegin = FullCardNumberAndGeneration.Read(r);
			CardNumberDriverSlotEnd = FullCardNumberAndGeneration.Read(r);
			CardNumberCodriverSlotEnd = FullCardNumberAndGeneration.Read(r);
			ManufacturerSpecificEventFaultData = ManufacturerSpecificEventFaultData.Read(r);
		}

		public override string ToString ()
		{
			// The text lists the driver slot pair before the codriver pair, which differs from the
			// read order.
			return string.Format ("[VuFaultRecord: FaultType={0}, FaultRecordPurpose={1}, EventBeginTime={2}, FaultEndTime={3}, " +
			                      "CardNumberDriverSlotBegin={4},CardNumberDriverSlotEnd={5}, CardNumberCodriverSlotBegin={6}, " +
			                      "CardNumberCodriverSlotEnd={7}, ManufacturerSpecificEventFaultData={8}]", 
				                      FaultType.ToString(), 
				                      FaultRecordPurpose.ToString(), 
				                      FaultBeginTime.ToString(), 
				                      FaultEndTime.ToString(), 
				                      CardNumberDriverSlotBegin.ToString(), 
				                      CardNumberDriverSlotEnd.ToString(),
				                      CardNumberCodriverSlotBegin.ToString(),
				                      CardNumberCodriverSlotEnd.ToString(),
				                      ManufacturerSpecificEventFaultData.ToString()
				                      );
		}
		
		public int CompareTo(VuFaultRecord other)
		{
			// Nullable.Compare puts a null time before any set value and treats two nulls as
			// equal; other must not be null.
			return Nullable.Compare(FaultBeginTime.Time, other.FaultBeginTime.Time);
		}
	}
}
