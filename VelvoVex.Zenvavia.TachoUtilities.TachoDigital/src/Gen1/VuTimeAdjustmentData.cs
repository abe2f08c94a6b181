/*
 * Reads the Gen1 vehicle unit time adjustment list: a one-byte count, then that many records. The
 * records are then sorted by their old time value through VuTimeAdjustmentRecord.CompareTo.
 */
using System;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	/// see section A.3	VU data memory overview, Table3.53
	/// </summary>
	[Serializable]
	public class VuTimeAdjustmentData 
	{
		#region methods
		[XmlAttribute]
		 public int NoOfVuTimeAdjRecords;

		[XmlArray("VuTimeAdjustmentRecords"), XmlArrayItem(typeof(VuTimeAdjustmentRecord))]
		public List<VuTimeAdjustmentRecord> VuTimeAdjustmentRecords;

		#endregion
		#region other
		public VuTimeAdjustmentData()
		{
		}
		#endregion



		public static VuTimeAdjustmentData Read(PackedAlignedReader r)
		{
			VuTimeAdjustmentData sec = new VuTimeAdjustmentData();
			// The count is one byte, so there are at most 255 records; a count of 0 leaves an
			// empty list.
			sec.NoOfVuTimeAdjRecords = (int)r.ReadByte();
			sec.VuTimeAdjustmentRecords = new List<VuTimeAdjustmentRecord>(sec.NoOfVuTimeAdjRecords);

			for (int i = 0; i < sec.NoOfVuTimeAdjRecords; i++)
			{
				VuTimeAdjustmentRecord rec = new VuTimeAdjustmentRecord();
				rec.Read(r);
				sec.VuTimeAdjustmentRecords.Add(rec);
				
			}
			if (sec.VuTimeAdjustmentRecords.Count > 0)
			{
				// List.Sort is not stable, so records with the same old time may change order
				// relative to the data.
				sec.VuTimeAdjustmentRecords.Sort();
			}
			return sec;
		}

		/// <summary>
		/// NoOfVuTimeAdjRecords is printed as read; after Read it equals the list length.
		/// </summary>
		public override String ToString()
		{
			String theRecords = "";
			for (int i = 0; i < this.VuTimeAdjustmentRecords.Count; i++)
			{
				theRecords += string.Format("VuTimeAdjustmentRecord{0}:{1}]\r\n", i, VuTimeAdjustmentRecords[i].ToString());
			}

			return String.Format("[VuTimeAdjustmentRecords: NoOfRecords={0} \r\n", NoOfVuTimeAdjRecords.ToString()) + theRecords;
		}




	}
}
