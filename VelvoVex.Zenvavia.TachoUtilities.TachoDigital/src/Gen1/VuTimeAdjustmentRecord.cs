/*
 * Adds the workshop card number to the time adjustment fields read by VuTimeAdjustmentRecordBase,
 * and orders records by the time value before adjustment.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	///  see appendix XB Data dictionary, 2.147a	VuTimeAdjustmentRecord
	///  see section A.3	VU data memory overview, Table3.53
	///  
	/// </summary>
	[Serializable]
	public class VuTimeAdjustmentRecord : VuTimeAdjustmentRecordBase, IComparable<VuTimeAdjustmentRecord>
	{
		public FullCardNumber WorkshopCardNumber;

		public VuTimeAdjustmentRecord()
		{
		}
		/// <summary>
		/// The base fields come first in the data, then the card number.
		/// </summary>
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			WorkshopCardNumber = FullCardNumber.Read(r);
		}

		public int CompareTo(VuTimeAdjustmentRecord other)
		{
			// Nullable.Compare sorts a record whose old time is null ahead of the rest.
			return Nullable.Compare(OldTimeValue.Time, other.OldTimeValue.Time);
		}

		public override string ToString()
		{
			return String.Format("[VuTimeAdjustmentRecord: OldTimeValue={0}, NewTimeValue={1}, WorkshopName={2}, WorkshopAddress={3}, WorkshopCardNumber={4}]", OldTimeValue.ToString(), NewTimeValue.ToString(), WorkshopName.ToString(), WorkshopAddress.ToString(), WorkshopCardNumber.ToString());

		}
	}
}
