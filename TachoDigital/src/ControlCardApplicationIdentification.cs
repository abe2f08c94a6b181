/*
 * Parses the application identification of a control card, filling the base class fields for card
 * type and structure version and adding a 16-bit count of control activity records.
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
	public class ControlCardApplicationIdentification : TachoDigital.ApplicationIdentification {
		[XmlAttribute] public int noEventsPerType;
		[XmlAttribute] public int noFaultsPerType;
		[XmlAttribute] public int noOfControlActivityRecords;

		// Parameterless constructor required for XML serialization
		public ControlCardApplicationIdentification() {}

		public static TachoDigital.ControlCardApplicationIdentification Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.ControlCardApplicationIdentification o = new TachoDigital.ControlCardApplicationIdentification();
			// Order matters: type byte first, then structure version, then the two-byte count;
			// moving any of these reads shifts every later field.
			o.typeOfTachographCardId = TachoDigital.EquipmentType.Read(r);
			o.cardStructureVersion = TachoDigital.CardStructureVersion.Read(r);
			o.noOfControlActivityRecords = (int) r.ReadUInt16();
			return o;
		}
	}
}
