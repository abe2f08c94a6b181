/*
 * Reads a workshop card's calibration file: the base fields, then the given number of Gen2
 * calibration records, which are added to CalibrationRecords and sorted.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class WorkshopCardCalibrationData : Shared.WorkshopCardCalibrationDataBase
	{
		public override void Read(PackedAlignedReader r, int noOfCalibrationRecords)
		{
			base.Read(r, noOfCalibrationRecords);

			var cals =
				Shared.LoopLogic.LoopRead<WorkshopCardCalibrationRecord>(
					r, noOfCalibrationRecords);

			CalibrationRecords.AddDerivedRange<WorkshopCardCalibrationRecordBase, WorkshopCardCalibrationRecord>(cals);
			CalibrationRecords.Sort();
		}
	}
}
