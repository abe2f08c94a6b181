using System;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	/// see section A.3	VU data memory overview, Table3.53
	/// VuPlaceDailyWorkPeriodRecords (sometimes called locations)
	/// Contains the places where driver0 and/or driver1 worked, specified by the driver with CountryCode, RegionCode
	/// Must not confuse with tachocard places (or locations) which are singular per cardnumber
	/// </summary>
	[Serializable]
	public class VuPlaceDailyWorkPeriodData  
	{
		[XmlAttribute]
		 public int NoOfPlaceRecords;
		[XmlArray("VuPlaceDailyWorkPeriodRecords"), XmlArrayItem(typeof(VuPlaceDailyWorkPeriodRecord))]
		public List<VuPlaceDailyWorkPeriodRecord> VuPlaceDailyWorkPeriodRecords;


		/// <summary>
		/// Reads the count then each record; each record is a card number followed by a place
		/// record.
		/// </summary>
		public static VuPlaceDailyWorkPeriodData Read(PackedAlignedReader r)
		{
			VuPlaceDailyWorkPeriodData sec = new VuPlaceDailyWorkPeriodData();
			
			// One-byte count, so up to 255 place records.
			sec.NoOfPlaceRecords = (int)r.ReadByte();
			sec.VuPlaceDailyWorkPeriodRecords = new List<VuPlaceDailyWorkPeriodRecord>(sec.NoOfPlaceRecords);

			for (int i = 0; i < sec.NoOfPlaceRecords; i++)
			{
				VuPlaceDailyWorkPeriodRecord record = VuPlaceDailyWorkPeriodRecord.Read(r);
				sec.VuPlaceDailyWorkPeriodRecords.Add(record);
			}
			if (sec.VuPlaceDailyWorkPeriodRecords.Count > 0)
			{
				// Sorted by the place entry time, so output order follows time rather than stream
				// position.
				sec.VuPlaceDailyWorkPeriodRecords.Sort();
			}
			return sec;
		}

		public override String ToString()
		{
			String thePlaces = "";
			for (int i = 0; i < this.VuPlaceDailyWorkPeriodRecords.Count; i++)
			{
				thePlaces += string.Format("VuPlaceDailyWorkPeriodRecord{0}:{1}]\r\n", i, VuPlaceDailyWorkPeriodRecords[i].ToString());
			}

			return String.Format("[VuPlaceDailyWorkPeriodData: NoOfPlaceRecords={0} \r\n", NoOfPlaceRecords.ToString()) + thePlaces;
		}
	}
}
