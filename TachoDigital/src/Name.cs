/*
 * Parses a name field: one code page byte followed by 35 bytes of text decoded with that code
 * page.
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
	public class Name {
		[XmlAttribute] public byte codePage;
		[XmlAttribute] public string val;

		// Parameterless constructor required for XML serialization
		public Name() {}

		public Name(byte newCodePage, string newAddress) {
			this.codePage = newCodePage;
			this.val = newAddress;
		}

		public static new TachoDigital.Name Read(TachoDigital.PackedAlignedReader r){
			byte cp = r.ReadByte();
			// The code page byte just read selects the decoding; the reader cuts at the first NUL
			// and Trim then drops padding spaces, so a blank field gives an empty string.
			string n = r.ReadString(35, cp).Trim();
			return new TachoDigital.Name(cp,n);
}	}	}
