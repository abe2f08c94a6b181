/*
 * Reads a control card's identification file as the common card identification block followed by
 * the control card holder block.
 */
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
	public class ControlCardIdentification : TachoDigital.Identification {
		public TachoDigital.ControlCardHolderIdentification controlCardHolderIdentification;

		// Parameterless constructor required for XML serialization
		public ControlCardIdentification() {}

		public static TachoDigital.ControlCardIdentification Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.ControlCardIdentification o = new TachoDigital.ControlCardIdentification();
			// The equipment type passed here is always ControlCard, whatever type the file itself
			// holds, so CardIdentification.Read parses this block as a control card.
			o.cardIdentification = TachoDigital.CardIdentification.Read(r, TachoDigital.EquipmentTypeCode.ControlCard);
			o.controlCardHolderIdentification = TachoDigital.ControlCardHolderIdentification.Read(r);
			return o;
		}
	}
}
