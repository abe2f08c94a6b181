/*
 * Parses a vehicle registration as a one-byte nation code followed by the registration number with
 * its own code page byte.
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
	public class VehicleRegistrationIdentification {
		public TachoDigital.NationNumeric vehicleRegistrationNation;
		public TachoDigital.VehicleRegistrationNumber vehicleRegistrationNumber;

		// Parameterless constructor required for XML serialization
		public VehicleRegistrationIdentification() {}

		public static TachoDigital.VehicleRegistrationIdentification Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.VehicleRegistrationIdentification o = new TachoDigital.VehicleRegistrationIdentification();
			// Nation must come first; VehicleRegistrationNumber.Read then consumes the following
			// 14 bytes.
			o.vehicleRegistrationNation = TachoDigital.NationNumeric.Read(r);
			o.vehicleRegistrationNumber = TachoDigital.VehicleRegistrationNumber.Read(r);
			return o;
		}
	}
}
