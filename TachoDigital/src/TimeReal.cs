/*
 * Holds a timestamp as seconds counted from 1970-01-01 00:00:00 and converts it to a DateTime for
 * XML and display.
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
	public class TimeReal {
		[XmlAttribute] public Int64 val;
		/// <summary>
		/// Computed from val on each read; the empty setter means XML reading fills only val.
		/// </summary>
		[XmlAttribute] public DateTime Time { get { return this.cl(); } set { } }
		public override string ToString() { return Time.ToString("ddd dd MMM yyyy HH:mm:ss K"); }

		// Parameterless constructor required for XML serialization
		public TimeReal() {}

		private TimeReal(Int64 t) {
			this.val = t;
		}

		public TimeReal clone() { return new TachoDigital.TimeReal(this.val); }

		public static TimeReal Read(TachoDigital.PackedAlignedReader r) {
			// The unsigned 32-bit value is widened to Int64, so it never turns negative; 0 gives
			// midnight of 1970-01-01.
			Int64 v = r.ReadUInt32();
			return new TimeReal(v);
		}

		internal DateTime cl() {
			DateTime d = new DateTime(1970, 1, 1, 0
				, 0, 0, 0);
			d = d.AddSeconds(val);
			return d;
		}

		/// <summary>
		/// Minutes past midnight of the converted time: 13:05:59 gives 13 × 60 + 5 = 785, with the
		/// seconds dropped.
		/// </summary>
		public uint MinsSinceMidnight {
			get { DateTime d = cl();
				uint m = (uint) d.Hour * 60 + (uint) d.Minute;
				return m;
}	}	} }
