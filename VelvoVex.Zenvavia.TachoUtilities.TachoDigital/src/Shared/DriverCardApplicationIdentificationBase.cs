/*
 * Adds driver card capacity figures to ApplicationIdentification. PopulateDcAi reads event, fault
 * and place counts as single bytes, and the activity length and vehicle record count as 16-bit
 * values.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;

	public class DriverCardApplicationIdentificationBase:ApplicationIdentification {
		[XmlAttribute]
		public int NoEventsPerType;
		[XmlAttribute]
		public int NoFaultsPerType;
		[XmlAttribute]
		public int CardActivityLengthRange;
		[XmlAttribute]
		public int NoOfCardVehicleRecords;
		[XmlAttribute]
		public int NoOfPlaceRecords;

		public DriverCardApplicationIdentificationBase(){ }

		/// <summary>
		/// Reads 7 bytes in total (1+1+2+2+1), so the reader must be positioned at these fields
		/// when this is called.
		/// </summary>
		public void PopulateDcAi( PackedAlignedReader r ){
			NoEventsPerType = r.ReadByte();
			NoFaultsPerType = r.ReadByte();
			CardActivityLengthRange = r.ReadUInt16();
			NoOfCardVehicleRecords = r.ReadUInt16();
			NoOfPlaceRecords = r.ReadByte();
		}
	}
}
