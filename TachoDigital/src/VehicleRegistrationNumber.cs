/*
 * Parses a vehicle registration number: one code page byte then 13 text bytes.
 */
using System;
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
	public class VehicleRegistrationNumber {
		[XmlAttribute] public byte codePage;
		[XmlAttribute] public string val;

		// Parameterless constructor required for XML serialization
		public VehicleRegistrationNumber() {}

		private VehicleRegistrationNumber(byte c, string v) {
			codePage = c;
			val = v.Trim();
		}

		public static TachoDigital.VehicleRegistrationNumber Read(TachoDigital.PackedAlignedReader r) {
			byte c = r.ReadByte();
			// The 13 bytes are decoded with code page 1, while the leading byte c is only stored
			// in codePage; the constructor then trims surrounding spaces.
			String v = r.ReadString(13, 1);
			return new TachoDigital.VehicleRegistrationNumber(c, v);
}	}	}
