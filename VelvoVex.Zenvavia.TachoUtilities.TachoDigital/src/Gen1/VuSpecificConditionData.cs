using System;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    /// <summary>
    /// see EC_Regulation/165_20142044/
    ///		- Appendix 1 -- Requirements common to all parts of the recording equipment
    ///     - Annex I C Requirements for electronic data exchange between recording equipment and smart tachograph cards
    ///			-Appendix 2– Card application
	///        A.5.1.3	Specific conditions data
	///        A.5.2.2	Specific conditions data
	/// </summary>
	[Serializable]
	public class VuSpecificConditionData 
	{
		[XmlAttribute]
		 public int NoOfSpecificConditionRecords;
		[XmlArray("SpecificConditionRecords"), XmlArrayItem(typeof(SpecificConditionRecord))]
		public List<SpecificConditionRecord> SpecificConditionRecords;

		/// <summary>
		/// Reads a two-byte count followed by that many specific condition records.
		/// </summary>
		public static VuSpecificConditionData Read(PackedAlignedReader r)
		{
			VuSpecificConditionData sec = new VuSpecificConditionData();
            // Unlike the other VU sections, this count is two bytes, so up to 65535 records are
            // read.
            sec.NoOfSpecificConditionRecords = (int)r.ReadUInt16();
			sec.SpecificConditionRecords = new List<SpecificConditionRecord>(sec.NoOfSpecificConditionRecords);

			for (int i = 0; i < sec.NoOfSpecificConditionRecords; i++)
			{
				SpecificConditionRecord eventRec = new SpecificConditionRecord();
				eventRec.Read(r);
				sec.SpecificConditionRecords.Add(eventRec);
			}

			if (sec.SpecificConditionRecords.Count > 0)
			{
				// Sorted by the record's own comparison after reading.
				sec.SpecificConditionRecords.Sort();
			}
			return sec;
		}

		public override String ToString()
		{
			String theSpeCons = "";
			for (int i = 0; i < this.SpecificConditionRecords.Count; i++)
			{
				theSpeCons += string.Format("SpecificConditionRecord{0}:{1}]\r\n", i, SpecificConditionRecords[i].ToString());
			}
			return String.Format("[VuSpecificConditionData: NoOfSpecificConditionRecords={0} \r\n", NoOfSpecificConditionRecords.ToString()) + theSpeCons;
		}
	}
}
