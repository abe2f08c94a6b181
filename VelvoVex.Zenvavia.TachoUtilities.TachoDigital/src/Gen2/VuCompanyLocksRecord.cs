/*
 * Holds one Gen2 company lock record. After the shared base fields it reads the company card
 * number and generation, and records compare by lock-in time.
 */
using System;

using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuCompanyLocksRecord : Shared.VuCompanyLocksRecordBase, Shared.IReadable, IComparable<VuCompanyLocksRecord>
	{
		public Shared.FullCardNumberAndGeneration CompanyCardNumberAndGeneration;

        public int CompareTo(VuCompanyLocksRecord other)
        {
            // Nullable.Compare puts a record whose LockInTime.Time is null before any record with
            // a value, and it treats two nulls as equal.
            return Nullable.Compare<DateTime>(LockInTime.Time, other.LockInTime.Time);
        }

        public override void Read(PackedAlignedReader r)
		{
			// The card number is read after the base fields, in the order they appear in the
			// stream.
			base.Read(r);

            CompanyCardNumberAndGeneration = Shared.FullCardNumberAndGeneration.Read(r);
		}

		public override string ToString()
		{
			return string.Format("[VuCompanyLocksRecord: LockInTime={0}, LockOutTime={1}, CompanyName={2}, CompanyAddress={3}, CompanyCardNumberAndGeneration={4}",
				new Object[] { LockInTime.ToString(), LockOutTime.ToString(), CompanyName.ToString(), CompanyAddress.ToString(), CompanyCardNumberAndGeneration.ToString() }
				);
		}
	}
}
