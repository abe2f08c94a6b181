/*
 * Parses a sensor's installation data: the first pairing, as time, VU approval number and VU
 * serial number, then the same three fields for the current pairing.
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
	public class SensorInstallation {
		public TachoDigital.TimeReal sensorPairingDateFirst;
		[XmlAttribute] public string firstVuApprovalNumber;
		public TachoDigital.ExtendedSerialNumber firstVuSerialNumber;
		public TachoDigital.TimeReal sensorPairingDateCurrent;
		[XmlAttribute] public string currentVuApprovalNumber;
		public TachoDigital.ExtendedSerialNumber currentVUSerialNumber;

		public SensorInstallation() {}

		public static TachoDigital.SensorInstallation Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.SensorInstallation o = new TachoDigital.SensorInstallation();
			// Both pairings share one layout: four-byte time, 8-byte approval number, then the
			// extended serial number, so the reads for each half must stay in this order.
			o.sensorPairingDateFirst = TachoDigital.TimeReal.Read(r);
			o.firstVuApprovalNumber = r.ReadString(8, 1);
			o.firstVuSerialNumber = TachoDigital.ExtendedSerialNumber.Read(r);
			o.sensorPairingDateCurrent = TachoDigital.TimeReal.Read(r);
			o.currentVuApprovalNumber = r.ReadString(8, 1);
			o.currentVUSerialNumber = TachoDigital.ExtendedSerialNumber.Read(r);
			return o;
}	}	}
