/*
 * Parses a sensor's identification: its extended serial number, an 8-byte approval number, an
 * 8-byte SC identifier and a 2-byte OS identifier, in that order.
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
	public class SensorIdentification {
		public TachoDigital.ExtendedSerialNumber sensorSerialNumber;
		[XmlAttribute] public string sensorApprovalNumber;
		[XmlAttribute] public string sensorSCIdentifier;
		[XmlAttribute] public string sensorOSIdentifier;

		public SensorIdentification() {}

		public static TachoDigital.SensorIdentification Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.SensorIdentification o = new TachoDigital.SensorIdentification();
			o.sensorSerialNumber = TachoDigital.ExtendedSerialNumber.Read(r);
			// All three strings are decoded with code page 1 and cut at the first NUL; the cyclic
			// reader keeps trailing spaces while the stream reader trims them.
			o.sensorApprovalNumber = r.ReadString(8, 1);
			o.sensorSCIdentifier = r.ReadString(8, 1);
			o.sensorOSIdentifier = r.ReadString(2, 1);
			return o;
		}
	}
}
