/*
 * Parses a control card's activity file from a packed reader into an XML-serialisable object: a
 * 16-bit newest-record pointer followed by a caller-given number of activity records, each parsed
 * in turn by ControlCardActivityRecord.Read from the same reader.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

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
	public class ControlCardActivityData {
		/// <summary>
		/// Read from the first two bytes as an unsigned 16-bit value, so 0 to 65535; it is only
		/// stored and never used to reorder the list, which keeps file order.
		/// </summary>
		[XmlAttribute] public int controlCardPointerNewestRecord;
		[XmlArrayItem(typeof(TachoDigital.ControlCardActivityRecord))] public List<TachoDigital.ControlCardActivityRecord> controlCardActivityRecords;

		// Parameterless constructor required for XML serialization
		public ControlCardActivityData() {}

		public static TachoDigital.ControlCardActivityData Read(TachoDigital.PackedAlignedReader r, int noOfControlCardActivityRecords) {
			TachoDigital.ControlCardActivityData o = new TachoDigital.ControlCardActivityData();
			o.controlCardPointerNewestRecord = (int) r.ReadUInt16();
			o.controlCardActivityRecords = new List<TachoDigital.ControlCardActivityRecord>();
			// The count comes from the caller, not from the data, so every slot is read whether
			// filled or not; a count of 0 gives an empty list.
			for (int i = 0; i < noOfControlCardActivityRecords; i++) {
				TachoDigital.ControlCardActivityRecord p = TachoDigital.ControlCardActivityRecord.Read(r);
				o.controlCardActivityRecords.Add(p);
			}
			return o;
		}
	}
}
