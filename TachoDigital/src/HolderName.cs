/*
 * Parses a holder's name as two consecutive Name fields, surname first and then first names, each
 * with its own code page byte.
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
	public class HolderName {
		public TachoDigital.Name holderSurname;
		public TachoDigital.Name holderFirstNames;

		// Parameterless constructor required for XML serialization
		public HolderName() {}

		public static TachoDigital.HolderName Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.HolderName o = new TachoDigital.HolderName();
			// Each Name consumes one code page byte plus 35 text bytes, so this pair takes 72
			// bytes.
			o.holderSurname = TachoDigital.Name.Read(r);
			o.holderFirstNames = TachoDigital.Name.Read(r);
			return o;
}	}	}
