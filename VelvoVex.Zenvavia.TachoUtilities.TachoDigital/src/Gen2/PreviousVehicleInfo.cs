/*
 * Extends the shared previous-vehicle record with a generation byte read right after the base
 * fields, and orders instances by card withdrawal time.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class PreviousVehicleInfo : Shared.PreviousVehicleInfoBase, IComparable<PreviousVehicleInfo>
	{
		public Generation VuGeneration;

		/// <summary>
		/// Reads fields from stream.
		/// </summary>
		/// <param name="r">The input stream to be read</param>
		public override void Read (PackedAlignedReader r)
		{
			// The base fields must be read first, because the generation byte follows them in the
			// stream.
			base.Read (r);
			VuGeneration = Generation.Read (r);
		}

		public override string ToString ()
		{
			return string.Format ("[PreviousVehicleInfo: VehicleRegistrationIdentification:{0},CardWithdrawalTime={1}, VuGeneration={2}]", VehicleRegistrationIdentification.ToString (), CardWithdrawalTime.ToString (), VuGeneration.Val.ToString ());
		}

		/// <summary>
		/// Nullable.Compare ranks a null withdrawal time below any value, so records without a time
		/// sort first.
		/// </summary>
		public int CompareTo (PreviousVehicleInfo other)
		{
			return Nullable.Compare (this.CardWithdrawalTime.Time, other.CardWithdrawalTime.Time);
		}
	}
}
