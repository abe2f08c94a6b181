/*
 * Reads a workshop card's calibration block: a two-byte total calibration count, then a one-byte
 * pointer to the newest record, then the records. The number of records comes from the caller
 * rather than from the data. After reading, the records are sorted by old time value.
 */
using System;
using System.Collections.Generic;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;

using System.Xml.Serialization;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	/// see Annex 1C, Appendix 2– Card application, section A.5.3.4	Calibration data
	/// </summary>
	[Serializable]
	public class WorkshopCardCalibrationData // newer.
    {
		[XmlAttribute]
        public UInt16 CalibrationTotalNumber;

		[XmlAttribute]
        public byte CalibrationPointerNewestRecord; // 0-3
		
        public List<WorkshopCardCalibrationRecord> CalibrationRecords;

		public WorkshopCardCalibrationData()
		{
		}
 

		/// <summary>
		/// noOfCalibrationRecords alone decides how many records are consumed from the reader; with
		/// 0 the list stays empty.
		/// </summary>
		public static WorkshopCardCalibrationData Read(PackedAlignedReader r, int noOfCalibrationRecords)
		{
			WorkshopCardCalibrationData sec = new WorkshopCardCalibrationData();
			sec.CalibrationTotalNumber = r.ReadUInt16();
			sec.CalibrationPointerNewestRecord = r.ReadByte();

			sec.CalibrationRecords = new List<WorkshopCardCalibrationRecord>();

			for (int i = 0; i < noOfCalibrationRecords ; i++)
			{
				WorkshopCardCalibrationRecord record = new WorkshopCardCalibrationRecord();
				record.Read(r);
				sec.CalibrationRecords.Add(record);
				
			}
			if (sec.CalibrationRecords.Count > 0)
			{
				// After sorting, list positions no longer follow the order in the data, so
				// CalibrationPointerNewestRecord refers to the read order, not to an index in
				// CalibrationRecords.
				sec.CalibrationRecords.Sort();
			}
			return sec;
		}

		public override String ToString()
		{
			String theRecords = "";
			for (int i = 0; i < this.CalibrationRecords.Count; i++)
			{
				theRecords += string.Format("CalibrationRecord{0}:{1}]\r\n", i, CalibrationRecords[i].ToString());
			}
			// Only the pointer and the records are printed; CalibrationTotalNumber is left out.
			return String.Format("[WorkshopCardCalibrationData: CalibrationPointerNewestRecord={0} \r\n", CalibrationPointerNewestRecord.ToString()) + theRecords;
		}


    }
}
