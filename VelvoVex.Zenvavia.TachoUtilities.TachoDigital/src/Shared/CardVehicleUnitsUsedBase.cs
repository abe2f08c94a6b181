/*
 * Holds vehicle unit records and the newest-record pointer. The base Read takes only the 16-bit
 * pointer and does not use the record count, so the list stays empty.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Collections.Generic;
	using System.Xml.Serialization;

	public class CardVehicleUnitsUsedBase {
		[XmlAttribute]
		public int VehicleUnitPointerNewestRecord;
		public List<CardVehicleUnitRecordBase> CardVehicleUnitRecords;

		public CardVehicleUnitsUsedBase( ){
			CardVehicleUnitRecords = new List<CardVehicleUnitRecordBase>();
		}

		public virtual void Read( PackedAlignedReader r, int noOCardVehicleUnitRecords ){
			VehicleUnitPointerNewestRecord = r.ReadUInt16();
		}
	}
}
