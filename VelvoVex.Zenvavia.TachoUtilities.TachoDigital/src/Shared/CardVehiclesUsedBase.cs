/*
 * Holds vehicle records and a 16-bit newest-record pointer. The base Read reads only the pointer,
 * so the list built by the constructor stays empty.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Collections.Generic;
	using System.Xml.Serialization;

	public class CardVehiclesUsedBase {
		[XmlAttribute]
		public int VehiclePointerNewestRecord;
		public List<CardVehicleRecordBase> CardVehicleRecords;

		public CardVehiclesUsedBase( ){
			CardVehicleRecords = new List<CardVehicleRecordBase>();
		}

		public virtual void Read( PackedAlignedReader r, int noOfRecords ){
			VehiclePointerNewestRecord = r.ReadUInt16();
		}
	}
}
