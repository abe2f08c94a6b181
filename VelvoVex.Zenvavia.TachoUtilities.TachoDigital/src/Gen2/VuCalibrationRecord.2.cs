using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// VuCalibrationRecord
    /// </summary>
    public class VuCalibrationRecord : VuCalibrationRecordBase, IReadable, IComparable<VuCalibrationRecord>
    {
        /// <summary>
        /// SealDataVu
        /// </summary>
        public SealDataVu SealDataVu;

        /// <summary>
        /// CompareTo compares the workshop name of this record with the workshop name of the passed other record.
        /// </summary>
        /// <param name="other">A VuCalibrationRecord object</param>
        /// <returns>-1, 0 or 1</returns>
        public int CompareTo(VuCalibrationRecord other)
        {
            // Calibration records sort by workshop name, not by time. A null WorkshopName, or a
            // null Val on this record, throws during the sort.
            return this.WorkshopName.Val.CompareTo(other.WorkshopName.Val);
        }

        /// <summary>
        /// Read VuCalibrationRecord
        /// </summary>
        /// <param name="r">byte reader</param>
        public override void Read(PackedAlignedReader r)
        {
            // The fields of the base record come first in the stream, and the seal data follows
            // them.
            base.Read(r);

            this.SealDataVu = SealDataVu.Read(r);
        }

        /// <summary>
        /// Return a string that represents the current object.
        /// </summary>
        /// <returns>a string that represents the current object</returns>
        public override string ToString()
        {
            return string.Format(
                "[VuCalibrationRecord: CalibrationPurpose={0}, WorkshopName={1}, WorkshopAddress={2}," +
                "WorkshopCardNumber={3}, WorkshopCardExpiryDate={4}, VehicleIdentificationNumber={5}" +
                "VehicleRegistrationIdentification={6}, WVehicleCharacteristicConstant={7}, KConstantOfRecordingEquipment={8}, " +
                "LTyreCircumference={9}, TyreSize={10},AuthorisedSpeed={11},OldOdometerValue={12}, NewOdometerValue={13}]," +
                " OldTimeValue={14}, NewTimeValue={15}, NextCalibrationDate={16}, SealDataVu={17}",
                this.CalibrationPurpose.ToString(),
                this.WorkshopName.ToString(),
                this.WorkshopAddress.ToString(),
                this.WorkshopCardNumber.ToString(),
                this.WorkshopCardExpiryDate.ToString(),
                this.VehicleIdentificationNumber.ToString(),
                this.VehicleRegistrationIdentification.ToString(),
                this.WVehicleCharacteristicConstant.ToString(),
                this.KConstantOfRecordingEquipment.ToString(),
                this.LTyreCircumference.ToString(),
                this.TyreSize,
                this.AuthorisedSpeed.ToString(),
                this.OldOdometerValue.ToString(),
                this.NewOdometerValue.ToString(),
                this.OldTimeValue.ToString(),
                this.NewTimeValue.ToString(),
                this.NextCalibrationDate.ToString(),
                this.SealDataVu.ToString());
        }
    }
}
