/*
 * Base for a card's vehicle unit record. It is read as a timestamp, a manufacturer code, a device
 * byte and a 4-byte software version, and sorted in ascending order of timestamp.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System;

	public abstract class CardVehicleUnitRecordBase:IReadable, IComparable<CardVehicleUnitRecordBase> {
		public TimeReal TimeStamp;
		public ManufacturerCode ManufacturerCode;
		public byte DeviceID;
		public string VuSoftwareVersion;

		public CardVehicleUnitRecordBase(){ }

		public virtual void Read( PackedAlignedReader r ){
			TimeStamp = TimeReal.Read( r, TimeReal.ETimeLength.DateTime );
			ManufacturerCode = ManufacturerCode.Read( r );
			DeviceID = r.ReadByte();
			// Trim removes surrounding whitespace from the fixed-width 4-byte field.
			VuSoftwareVersion = r.ReadString( 4, 1).Trim();
		}

		public int CompareTo (CardVehicleUnitRecordBase other)
		{
			return Nullable.Compare<DateTime> (TimeStamp.Time, other.TimeStamp.Time);
		}
	}
}
