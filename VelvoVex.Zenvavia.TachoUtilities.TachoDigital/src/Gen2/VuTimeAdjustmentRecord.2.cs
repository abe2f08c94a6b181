/*
 * Adds the workshop card number and generation, read after the base time adjustment fields, and
 * orders records by their old time value.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuTimeAdjustmentRecord : VuTimeAdjustmentRecordBase, IComparable<VuTimeAdjustmentRecord>
	{
		public FullCardNumberAndGeneration WorkshopCardNumberAndGeneration;
		
		public int CompareTo(VuTimeAdjustmentRecord other)
		{
			// A null OldTimeValue.Time sorts first and two nulls compare equal; other must not be
			// null.
			return Nullable.Compare(OldTimeValue.Time, other.OldTimeValue.Time);
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			// This must come after base.Read to match the field order in the stream.
			WorkshopCardNumberAndGeneration = FullCardNumberAndGeneration.Read(r);
		}
		
		public override string  ToString ()
		{
			return string.Format ("[VuTimeAdjustmentRecord: OldTimeValue={0}, NewTimeValue={1}, WorkshopName={2}, WorkshopAddress={3}, WorkshopCardNumberAndGeneration={4}]", OldTimeValue.ToString(), NewTimeValue.ToString(), WorkshopName.ToString(), WorkshopAddress.ToString(), WorkshopCardNumberAndGeneration.ToString());
		}
	}
}
