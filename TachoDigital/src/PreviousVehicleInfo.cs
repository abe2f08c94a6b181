/*
 * Parses information on the previously used vehicle: its registration, as nation and number, and
 * the time the card was withdrawn.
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
	public class PreviousVehicleInfo {
		public TachoDigital.VehicleRegistrationIdentification vehicleRegistrationIdentification;
		public TachoDigital.TimeReal cardWithdrawalTime;

		// Parameterless constructor required for XML serialization
		public PreviousVehicleInfo() {}

		public static TachoDigital.PreviousVehicleInfo Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.PreviousVehicleInfo o = new TachoDigital.PreviousVehicleInfo();
			// The registration takes one nation byte, one code page byte and 13 text bytes; the
			// four-byte withdrawal time follows.
			o.vehicleRegistrationIdentification = TachoDigital.VehicleRegistrationIdentification.Read(r);
			o.cardWithdrawalTime = TachoDigital.TimeReal.Read(r);
			return o;
		}
	}
}
