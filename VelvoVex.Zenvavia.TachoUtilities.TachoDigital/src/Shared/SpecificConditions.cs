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

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	/// <summary>
	/// Specific condition records from the card, keeping only the slots that are in use.
	/// </summary>
	public class SpecificConditions {
		[XmlArrayItem(typeof(SpecificConditionRecord))] public List<SpecificConditionRecord> SpecificConditionRecords;

		// Parameterless constructor required for XML serialization
		public SpecificConditions() {}

		public void Read(PackedAlignedReader r, int noOfRecords) {
			// Always reads every slot so the reader ends after the whole file, whatever number of
			// them is filled.
			SpecificConditionRecords = new List<SpecificConditionRecord>(noOfRecords);
			for (int i = 0; i < noOfRecords; i++) {
				SpecificConditionRecord a = new SpecificConditionRecord();
				a.Read(r);
				// A zero time marks an empty slot, which is skipped. The list may end up empty.
				if (a.EntryTime.Val != 0)
					SpecificConditionRecords.Add(a);
			}
}	}	}
