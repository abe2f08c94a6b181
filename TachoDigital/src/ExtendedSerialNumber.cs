/*
 * Parses an extended serial number: a four-byte serial, a BCD month and year, a one-byte type and
 * a one-byte manufacturer code, read in that order and handed to a private constructor.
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
	public class ExtendedSerialNumber {
		[XmlAttribute] public uint serialNumber;
		public TachoDigital.BCDString monthYear;
		[XmlAttribute] public byte type;
		public TachoDigital.ManufacturerCode manufacturerCode;

		// Parameterless constructor required for XML serialization
		public ExtendedSerialNumber() {}

		private ExtendedSerialNumber(uint sn, TachoDigital.BCDString my, byte t, TachoDigital.ManufacturerCode mc) {
			this.serialNumber = sn;
			this.monthYear = my;
			this.type = t;
			this.manufacturerCode = mc;
		}

		public static TachoDigital.ExtendedSerialNumber Read(TachoDigital.PackedAlignedReader r) {
			// Read as one unsigned 32-bit value, so the full range 0 to 4294967295 is kept.
			uint sn = r.ReadUInt32();
			// The length argument 4 goes to BCDString.Read, which decides how many bytes that
			// takes before the type byte.
			TachoDigital.BCDString my = TachoDigital.BCDString.Read(r, 4);
			byte t = r.ReadByte();
			TachoDigital.ManufacturerCode mc = TachoDigital.ManufacturerCode.Read(r);
			return new TachoDigital.ExtendedSerialNumber(sn, my, t, mc);
		}
	}
}
