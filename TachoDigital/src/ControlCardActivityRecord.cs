/*
 * Parses one control activity record from consecutive fields of a packed reader: a one-byte
 * control type, the control time, the controlled card's number and vehicle registration, then the
 * begin and end of the download period. Each field is read by its own type's Read, so the order of
 * these calls must match the byte layout.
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
	public class ControlCardActivityRecord {
		[XmlAttribute] public ControlTypeCode controlType;
		public TachoDigital.TimeReal controlTime;
		public TachoDigital.FullCardNumber controlledCardNumber;
		public TachoDigital.VehicleRegistrationIdentification controlledVehicleRegistration;
		public TachoDigital.TimeReal controlDownloadPeriodBegin;
		public TachoDigital.TimeReal controlDownloadPeriodEnd;

		// Parameterless constructor required for XML serialization
		public ControlCardActivityRecord() {}

		public static TachoDigital.ControlCardActivityRecord Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.ControlCardActivityRecord o = new TachoDigital.ControlCardActivityRecord();
			// The byte is cast straight to the enum, so values with no named member are kept as
			// plain numbers rather than rejected.
			o.controlType = (TachoDigital.ControlTypeCode) r.ReadByte();
			o.controlTime = TachoDigital.TimeReal.Read(r);
			o.controlledCardNumber = TachoDigital.FullCardNumber.Read(r);
			o.controlledVehicleRegistration = TachoDigital.VehicleRegistrationIdentification.Read(r);
			o.controlDownloadPeriodBegin = TachoDigital.TimeReal.Read(r);
			o.controlDownloadPeriodEnd = TachoDigital.TimeReal.Read(r);
			return o;
		}
	}
}
