/*
 * Gen2 card vehicle record. The base fields are read first, then a 17-character
 * VehicleIdentificationNumber that follows them in the stream. Records order by VehicleFirstUse
 * time.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Card vehicle record - CSN1049504 148 
	///  - Defined under: Ch 3.30 Card Vehicle Used
	/// </summary>
	public class CardVehicleRecord : CardVehicleRecordBase, IReadable, IComparable<CardVehicleRecord>
	{
		public string VehicleIdentificationNumber;

		// VuDataBlockCounter c37 - in Base

		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
			
			// This must come after base.Read, because the identification number follows the base
			// fields in the stream.
			VehicleIdentificationNumber = r.ReadString(17, 1);
		}
		
		#region ToString
		public override string ToString()
		{
			return (
					string.Format("[CardVehicleRecord: VehicleOdometerBegin={0}, VehicleOdometerEnd={1}, VehicleFirstUse={2}, VehicleLastUse={3}, VehicleRegistration={4}, VuDataBlockCounter={5},  VehicleIdentificationNumber={6}]", VehicleOdometerBegin.Val, VehicleOdometerEnd.Val, VehicleFirstUse.Val, VehicleLastUse.Val, VehicleRegistration.ToString(), VuDataBlockCounter.Val, VehicleIdentificationNumber)
					);
		}
		#endregion

		public int CompareTo (CardVehicleRecord other)
		{
			// Nullable.Compare puts a record with no first-use time before any dated one and
			// treats two undated records as equal.
			return (Nullable.Compare(this.VehicleFirstUse.Time, other.VehicleFirstUse.Time));
		}		
	}
}
