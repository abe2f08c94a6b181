/*
 * Parses paired-sensor data: the sensor's extended serial number, an 8-byte approval number and
 * the time of the first pairing.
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
	public class SensorPaired {
		public TachoDigital.ExtendedSerialNumber sensorSerialNumber;
		[XmlAttribute] public string sensorApprovalNumber;
		public TachoDigital.TimeReal sensorPairingDateFirst;

		public SensorPaired() {}

		public static TachoDigital.SensorPaired Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.SensorPaired o = new TachoDigital.SensorPaired();
			o.sensorSerialNumber = TachoDigital.ExtendedSerialNumber.Read(r);
			// Decoded with code page 1 and cut at the first NUL character.
			o.sensorApprovalNumber = r.ReadString(8, 1);
			o.sensorPairingDateFirst = TachoDigital.TimeReal.Read(r);
			return o;
}	}	}
