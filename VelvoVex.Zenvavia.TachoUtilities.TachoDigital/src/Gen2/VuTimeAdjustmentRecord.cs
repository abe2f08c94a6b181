/*
 * Gen2 VU time adjustment record. After the base fields it reads the workshop card number and
 * generation. Records order by OldTimeValue, with unset times first.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuTimeAdjustmentRecord : VuTimeAdjustmentRecordBase, IComparable<VuTimeAdjustmentRecord>
	{
		public FullCardNumberAndGeneration WorkshopCardNumberAndGeneration;

		public int CompareTo (VuTimeAdjustmentRecord other)
		{
			return (Nullable.Compare(this.OldTimeValue.Time, other.OldTimeValue.Time));
		}
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			// This field follows every base field in the stream, so it must be read after
			// base.Read.
			WorkshopCardNumberAndGeneration = FullCardNumberAndGeneration.Read(r);
		}
		

		public override string ToString ()
		{
			return string.Format("[VuTimeAdjustmentRecord: OldTimeValue={0}, NewTimeValue={1}, WorkshopName={2}, WorkshopAddress={3}, WorkshopCardNumberAndGeneration={4}]", OldTimeValue.ToString(), NewTimeValue.ToString(), WorkshopName.ToString(), WorkshopAddress.ToString(), WorkshopCardNumberAndGeneration.ToString());
		}
	}
}
