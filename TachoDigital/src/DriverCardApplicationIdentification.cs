/*
 * Parses a driver card's application identification: the shared card type and structure version,
 * then five counts that DriverCard.Read passes on to size the events, faults, activity, vehicles
 * used and places files.
 */
using System.Xml;
using System.Xml.Serialization;

using System.Security.Cryptography;

using System.Configuration.Assemblies;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Services;

namespace TachoDigital
{
	public class DriverCardApplicationIdentification : TachoDigital.ApplicationIdentification {
		[XmlAttribute] public int noEventsPerType;
		[XmlAttribute] public int noFaultsPerType;
		[XmlAttribute] public int cardActivityLengthRange;
		[XmlAttribute] public int noOfCardVehicleRecords;
		[XmlAttribute] public int noOfPlaceRecords;

		// Parameterless constructor required for XML serialization
		public DriverCardApplicationIdentification() {}

		public static TachoDigital.DriverCardApplicationIdentification Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.DriverCardApplicationIdentification o = new TachoDigital.DriverCardApplicationIdentification();
			o.typeOfTachographCardId = TachoDigital.EquipmentType.Read(r);
			o.cardStructureVersion = TachoDigital.CardStructureVersion.Read(r);
			// Layout after the structure version: one byte each for events and faults per type,
			// two bytes for the activity length range, two for vehicle records and one for place
			// records; widened to int, the one-byte counts are 0 to 255 and the two-byte ones 0 to
			// 65535.
			o.noEventsPerType = (int) r.ReadByte();
			o.noFaultsPerType = (int) r.ReadByte();
			o.cardActivityLengthRange = (int) r.ReadUInt16();
			o.noOfCardVehicleRecords = (int) r.ReadUInt16();
			o.noOfPlaceRecords = (int) r.ReadByte();
			return o;
		}
	}
}
