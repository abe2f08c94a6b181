/*
 * Holds a card's place records and the pointer to the newest one. The list starts empty, and the
 * base Read adds nothing to it.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;
	using System.Collections.Generic;

	public class CardPlaceDailyWorkPeriodBase {
		[XmlAttribute]
		public int PlacePointerNewestRecord;
		
		public List<PlaceRecordBase> PlaceRecords;

		public CardPlaceDailyWorkPeriodBase(){
			PlaceRecords = new List<PlaceRecordBase> ();
		}

		public virtual void Read( PackedAlignedReader r, int noOfPlaceRecords, int sizeOfNewestPlaceRecord){
			// The caller chooses the pointer width: a size of 1 reads one byte, and any other
			// value reads a 16-bit value.
			if (sizeOfNewestPlaceRecord == 1) {
				PlacePointerNewestRecord = r.ReadByte ();
			} else {
				PlacePointerNewestRecord = r.ReadUInt16 ();
			}
		}
	}
}
