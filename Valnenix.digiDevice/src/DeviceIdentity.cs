/*
 * Parses and rebuilds a device identity record. The serial number is read from the first 26 bytes
 * and cut at its first NUL, the build date is a TimeReal at offset 26, and an optional
 * connectivity byte sits at offset 30. The DeviceType and Connectivity setters turn any value not
 * defined in their enum into Unsupported. ToBytes writes only the serial and the date into 30
 * bytes, so connectivity is not written back.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Valnenix.System;

namespace Valnenix.digiDevice{

public class DeviceIdentity 
{
	public string SerialNumber;
	public Valnenix.System.TimeReal BuildDate;
	private DeviceTypes _deviceType;
	public DeviceTypes DeviceType {
		get {
			return _deviceType;
		}set {
			if (Enum.IsDefined(typeof (DeviceTypes), value)) {
				_deviceType = value;
			} else {
				_deviceType = DeviceTypes.Unsupported;
			}
		}
	}
	private ConnectivityTypes _connectivity;
	public ConnectivityTypes Connectivity {
		get {
			return _connectivity;
		}set {
			if (Enum.IsDefined(typeof (ConnectivityTypes), value)) {
				_connectivity = value;
			} else {
				_connectivity = ConnectivityTypes.Unsupported;
			}
		}
	}

	
	internal DeviceIdentity (byte[] b)
	{
		SerialNumber = ByteArray.ToIA5String(b, 0, 26);
		if (SerialNumber.IndexOf("\0") >= 0) {
			SerialNumber = SerialNumber.Substring(0, SerialNumber.IndexOf("\0"));
		}

		// The device type is taken from the serial's first character when it is numeric. For
		// example, a serial starting with "3" gives (DeviceTypes)3, which the setter keeps only if
		// that value is defined.
		DeviceType = Information.IsNumeric(SerialNumber.Substring(0, 1)) ? (DeviceTypes)Conversions.ToInteger(SerialNumber.Substring(0, 1)) : DeviceTypes.Unsupported;
		
		BuildDate = ByteArray.ToTimeReal(b, 26);
		Connectivity = ConnectivityTypes.Unsupported;
		
		if (b.Length > 30) {
			Connectivity = (ConnectivityTypes)b[30];
		}
	}
	
	internal byte[] ToBytes {
		get {
			ByteArray ba = new ByteArray(30);
		
			ba.SetRange(0, ByteArray.FromIA5String(SerialNumber));
			ba.SetRange(26, Valnenix.System.ByteArray.FromTimeReal(BuildDate));
		
			return ba.ToBytes();
		}
	}
}

}
