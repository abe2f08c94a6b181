/*
 * Holds a manufacturer code as one raw byte read from a packed reader and written to XML as an
 * attribute.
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
	public class ManufacturerCode
	{
		[XmlAttribute] public byte val;

		// Parameterless constructor required for XML serialization
		public ManufacturerCode() {}

		private ManufacturerCode(byte c) {
			this.val = c;
		}

		public static TachoDigital.ManufacturerCode Read(TachoDigital.PackedAlignedReader r) {
			// The byte is stored as read; no lookup or validation is done here.
			return new TachoDigital.ManufacturerCode(r.ReadByte());
		}
	}
}
