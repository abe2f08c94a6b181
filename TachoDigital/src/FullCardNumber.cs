/*
 * Parses a full card number: the card type, the issuing member state and a card number whose form
 * depends on that type.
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
	public class FullCardNumber {
		public TachoDigital.EquipmentType cardType;
		public TachoDigital.NationNumeric cardIssuingMemberState;
		/// <summary>
		/// The two XmlElement attributes let the serializer write either CardNumber subtype under
		/// its own element name.
		/// </summary>
		[XmlElement(typeof(TachoDigital.CardNumberOwner))] [XmlElement(typeof(TachoDigital.CardNumberDriver))] public TachoDigital.CardNumber cardNumber;

		// Parameterless constructor required for XML serialization
		public FullCardNumber() {}

		public static TachoDigital.FullCardNumber Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.FullCardNumber o = new TachoDigital.FullCardNumber();
			o.cardType = TachoDigital.EquipmentType.Read(r);
			o.cardIssuingMemberState = TachoDigital.NationNumeric.Read(r);
			// cardType must be read before this call, because its value chooses how
			// CardNumber.Read parses the remaining bytes.
			o.cardNumber = TachoDigital.CardNumber.Read(r, o.cardType.val);
			return o;
}	}	}
