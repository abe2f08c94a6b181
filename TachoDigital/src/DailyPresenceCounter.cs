/*
 * Wraps a BCD-coded counter read from a packed reader, reusing BCDString's parsing and only
 * rewrapping the result in this subtype.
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
	public class DailyPresenceCounter : TachoDigital.BCDString {

		// Parameterless constructor required for XML serialization
		public DailyPresenceCounter() {}

		/// <summary>
		/// Copies only the parsed value into the new object through the base constructor.
		/// </summary>
		private DailyPresenceCounter(TachoDigital.BCDString r) : base(r.val) {}

		public static TachoDigital.DailyPresenceCounter Read(TachoDigital.PackedAlignedReader r) {
			// The length argument 4 is passed to BCDString.Read unchanged, which decides how many
			// bytes that consumes.
			TachoDigital.BCDString o = TachoDigital.BCDString.Read(r, 4);
			return new TachoDigital.DailyPresenceCounter(o);
		}
	}
}
