/*
 * Reads the workshop calibration records. The base read goes first on the shared reader. The given
 * number of Gen2 calibration records are then read, added to the base-typed CalibrationRecords and
 * sorted.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class WorkshopCardCalibrationData : WorkshopCardCalibrationDataBase {
        public override void Read(PackedAlignedReader r, int noOfCalibrationRecords)
        {
            base.Read(r, noOfCalibrationRecords);

            var calibrationRecords = LoopLogic.LoopRead<WorkshopCardCalibrationRecord>(
                                r, noOfCalibrationRecords);

            CalibrationRecords.AddDerivedRange<
                    WorkshopCardCalibrationRecordBase,
                    WorkshopCardCalibrationRecord>(calibrationRecords);

            CalibrationRecords.Sort();
        }

    }
}
