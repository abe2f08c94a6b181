/*
 * Holds the one-byte entry type of a daily work period place record, stored as an enum and written
 * to XML as an attribute.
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
	public class EntryTypeDailyWorkPeriod {
		[XmlAttribute] public TachoDigital.EntryTypeDailyWorkPeriodCode val;

		// Parameterless constructor required for XML serialization
		public EntryTypeDailyWorkPeriod() {}

		public static new TachoDigital.EntryTypeDailyWorkPeriod Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.EntryTypeDailyWorkPeriod o = new TachoDigital.EntryTypeDailyWorkPeriod();
			// Any byte value is accepted; values without a named enum member stay as raw numbers.
			o.val = (TachoDigital.EntryTypeDailyWorkPeriodCode) r.ReadByte();
			return o;
		}
	}
}
