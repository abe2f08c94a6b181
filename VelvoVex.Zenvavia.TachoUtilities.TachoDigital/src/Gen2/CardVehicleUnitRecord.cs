/*
 * Gen2 card vehicle unit record. Reading is left wholly to the base, and records order by
 * TimeStamp, with an unset time sorting before any set one.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Card vehicle unit record - CSN1049504 150
	/// </summary>
	public class CardVehicleUnitRecord : CardVehicleUnitRecordBase, IReadable, IComparable<CardVehicleUnitRecord>
	{
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
		}
		
		#region ToString
		public override string ToString()
		{
			// Formats the four base fields into one bracketed line.
			return (
					string.Format("[CardVehicleUnitRecord: TimeStamp={0}, ManufacturerCode={1}, DeviceID={2}, VuSoftwareVersion={3}]", TimeStamp.ToString(), ManufacturerCode.ToString(), DeviceID.ToString(), VuSoftwareVersion)
					);
		}
		#endregion

		public int CompareTo (CardVehicleUnitRecord other)
		{
			return (Nullable.Compare(this.TimeStamp.Time, other.TimeStamp.Time));
		}		
	}
}
