using System;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	/// see section A.3	VU data memory overview, Table3.53
	/// These records are held by the tachograph itself. See Appendix I; A.9 for a vu_over_speeding_records
	/// Must not confuse with tachocard events (CardEventData) which are singular per cardnumber
	/// </summary>
	[Serializable]
	public class VuOverSpeedingEventData  
	{
		[XmlAttribute]
		 public int NoOfVuOverSpeedingEvents;
		[XmlArray("VuOverSpeedingEventRecords"), XmlArrayItem(typeof(VuOverSpeedingEventRecord))]
		public List<VuOverSpeedingEventRecord> VuOverSpeedingEventRecords;


		/// <summary>
		/// Count byte first, then that many records back to back; the reader must sit at the count
		/// byte.
		/// </summary>
		public static VuOverSpeedingEventData Read(PackedAlignedReader r)
		{
			VuOverSpeedingEventData sec = new VuOverSpeedingEventData();

			// The count is a single byte, so at most 255 records are read; a count of 0 yields an
			// empty list.
			sec.NoOfVuOverSpeedingEvents = (int)r.ReadByte();
			sec.VuOverSpeedingEventRecords = new List<VuOverSpeedingEventRecord>(sec.NoOfVuOverSpeedingEvents);

			for (int i = 0; i < sec.NoOfVuOverSpeedingEvents; i++ )
			{
				VuOverSpeedingEventRecord eventRec = new VuOverSpeedingEventRecord();
				eventRec.Read(r);
				sec.VuOverSpeedingEventRecords.Add(eventRec);
			}
			if (sec.VuOverSpeedingEventRecords.Count > 0)
			{
				// Records are sorted by event begin time after reading, so list order no longer
				// matches stream order.
				sec.VuOverSpeedingEventRecords.Sort();
			}
			return sec;
		}

		public override String ToString()
		{
			String theEvents = "";
			for (int i = 0; i < this.VuOverSpeedingEventRecords.Count; i++)
			{
				// Each line ends in a closing bracket that has no opening one of its own.
				theEvents += string.Format("VuOverSpeedingEventRecord{0}:{1}]\r\n", i, VuOverSpeedingEventRecords[i].ToString());
			}

			return String.Format("[VuOverSpeedingEventData: NoOfVuOverSpeedingEvents={0} \r\n", NoOfVuOverSpeedingEvents.ToString()) + theEvents;
		}

	}


}
