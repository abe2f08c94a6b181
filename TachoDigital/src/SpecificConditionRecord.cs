/*
 * Parses one specific condition record: a four-byte entry time followed by a one-byte condition
 * type.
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
	public class SpecificConditionRecord {
		public TachoDigital.TimeReal entryTime;
		[XmlAttribute] public TachoDigital.SpecificConditionType specificConditionType;

		// Parameterless constructor required for XML serialization
		public SpecificConditionRecord() {}

		public static TachoDigital.SpecificConditionRecord Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.SpecificConditionRecord o = new TachoDigital.SpecificConditionRecord();
			o.entryTime = TachoDigital.TimeReal.Read(r);
			// The type byte is cast to the enum without checks, so unknown values are kept raw.
			o.specificConditionType = (TachoDigital.SpecificConditionType) r.ReadByte();
			return o;
} } }
