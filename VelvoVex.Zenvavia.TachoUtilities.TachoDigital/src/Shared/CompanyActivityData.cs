/*
 * Holds a block of company activity records and a 16-bit pointer to the newest one, read in
 * sequence from a PackedAlignedReader. The number of records comes from the caller rather than
 * from the stream.
 */
using System.Collections.Generic;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CompanyActivityData
	{
		public int CompanyPointerNewestRecord; //	Pointer to the newest CompanyActivityRecord
		[System.Xml.Serialization.XmlArrayItem(typeof(CompanyActivityRecord))]
		public List<CompanyActivityRecord> CompanyActivityRecords;

		public CompanyActivityData()
		{
		}

		/// <summary>
		/// The pointer is read before the records; a count of zero still produces an empty,
		/// non-null list.
		/// </summary>
		public static CompanyActivityData Read(PackedAlignedReader r, int noOfCompanyActivityRecords)
		{
			CompanyActivityData o = new CompanyActivityData();
			o.CompanyPointerNewestRecord = r.ReadUInt16();
			o.CompanyActivityRecords = new List<CompanyActivityRecord>();
			for (int i = 0; i < noOfCompanyActivityRecords; i++)
			{
				var cardIWRec = CompanyActivityRecord.Read(r);
				o.CompanyActivityRecords.Add(cardIWRec);
			}
			return o;
		}

		public override string ToString()
		{
			// A default-constructed instance has a null list, which is reported as a count of 0
			// with no record lines.
			string s = $"[CompanyActivityData: companyPointerNewestRecord:{CompanyPointerNewestRecord.ToString()}, NoOfCompanyActivityRecords:{(CompanyActivityRecords != null ? CompanyActivityRecords.Count.ToString() : "0")}]";
			for (int i = 0; CompanyActivityRecords != null && i < CompanyActivityRecords.Count; i++)
			{
				s += $"\r\n[CompanyActivityRecord{i}:{CompanyActivityRecords[i].ToString()}]";
			}
			return s;
		}

	}
}
