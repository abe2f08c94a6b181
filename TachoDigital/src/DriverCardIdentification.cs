/*
 * Reads a driver card's identification file as the common card identification block followed by
 * the driver holder block; Identification.Read sends driver card types here.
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
	public class DriverCardIdentification : TachoDigital.Identification {
		public TachoDigital.DriverCardHolderIdentification driverCardHolderIdentification;

		// Parameterless constructor required for XML serialization
		public DriverCardIdentification() {}

		public static TachoDigital.DriverCardIdentification Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.DriverCardIdentification o = new TachoDigital.DriverCardIdentification();
			// The equipment type is always DriverCard here, so the card block is parsed as a
			// driver card whatever the data holds.
			o.cardIdentification = TachoDigital.CardIdentification.Read(r, TachoDigital.EquipmentTypeCode.DriverCard);
			o.driverCardHolderIdentification = TachoDigital.DriverCardHolderIdentification.Read(r);
			return o;
		}
	}
}
