/*
 * Holds a one-byte equipment type code; its value chooses the identification parser in
 * DriverCard.Read and the card number parser in FullCardNumber.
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
	public class EquipmentType {
		[XmlAttribute] public TachoDigital.EquipmentTypeCode val;

		// Parameterless constructor required for XML serialization
		public EquipmentType() {}

		private EquipmentType(TachoDigital.EquipmentTypeCode c) {
			this.val = c;
		}

		public static TachoDigital.EquipmentType Read(TachoDigital.PackedAlignedReader r) {
			// The byte is cast without a range check, so unknown codes pass through and only fail
			// later where a switch rejects them, as in Identification.Read.
			TachoDigital.EquipmentTypeCode v = (TachoDigital.EquipmentTypeCode) r.ReadByte();
			return new TachoDigital.EquipmentType(v);
		}
	}
}
