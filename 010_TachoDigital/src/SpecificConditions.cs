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
	/// <summary>
	/// Specific condition records from the card, keeping only the slots that are in use.
	/// </summary>
	public class SpecificConditions {
		[XmlArrayItem(typeof(TachoDigital.SpecificConditionRecord))] public List<TachoDigital.SpecificConditionRecord> specificConditionRecord;

		// Parameterless constructor required for XML serialization
		public SpecificConditions() {}

		public static TachoDigital.SpecificConditions Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.SpecificConditions o = new TachoDigital.SpecificConditions();
			// Always reads 56 slots so the reader ends after the whole file, whatever number of
			// them is filled.
			o.specificConditionRecord = new List<TachoDigital.SpecificConditionRecord>(56);
			for (int i = 0; i < 56; i++) {
				TachoDigital.SpecificConditionRecord a = TachoDigital.SpecificConditionRecord.Read(r);
				// A zero time marks an empty slot, which is skipped. The list may end up empty.
				if (a.entryTime.val != 0)
					o.specificConditionRecord.Add(a);
			}
			return o;
}	}	}
