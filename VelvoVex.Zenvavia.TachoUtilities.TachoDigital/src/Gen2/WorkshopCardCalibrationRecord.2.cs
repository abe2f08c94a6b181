/*
 * Gen2 workshop calibration record that reads two extended serial numbers and seal data after the
 * base fields. Records are ordered by OldTimeValue.Time, and ToString formats every field into one
 * line of text.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// There is no access modifier, so the class is internal to its assembly.
    /// </summary>
    class WorkshopCardCalibrationRecord :  WorkshopCardCalibrationRecordBase
        , IReadable
        ,IComparable<WorkshopCardCalibrationRecord>
    {
        public ExtendedSerialNumber SensorGNSSSerialNumber;
        public ExtendedSerialNumber RcmSerialNumber;
        public SealDataCard SealDataCard;

        public override void Read(PackedAlignedReader r)
        {
            // The three Gen2 fields follow the base fields in this order on the same reader.
            base.Read(r);

            SensorGNSSSerialNumber = ExtendedSerialNumber.Read(r);
            RcmSerialNumber = ExtendedSerialNumber.Read(r);

            // SealDataCard here binds to the type's static Read, not the field, because C#
            // resolves a member whose name equals its type this way.
            this.SealDataCard = SealDataCard.Read(r);
        }

        public int CompareTo(WorkshopCardCalibrationRecord other)
        {
            // A null OldTimeValue.Time sorts before any set time.
            return Nullable.Compare(this.OldTimeValue.Time, other.OldTimeValue.Time);
        }

        public override string ToString()
        {
            // Eighteen placeholders, 0 to 17, are each matched by one argument below. Read must
            // have run first so that the Gen2 fields are not null.
            return string.Format("WorkshopCardCalibrationRecord: CalibrationPurpose={0}, VehicleIdentificationNumber={1}, VehicleRegistration={2} W-VehicleCharacteristicConstant={3}, K-ConstantOfRecordingEquipment={4}, L-TyreCircumference={5}, TyreSize={6}, SpeedAuthorised={7},oldOdometerValue={8}, NewOdometerValue={9}, OldTimeValue={10}, NewTimeValue={11}, VuPartNumber={12}, VuSerialNumber={13}, SensorSerialNumber={14}, SensorGNSSSerialNumber={15}, RcmSerialNumber={16}, SealDataCard={17}",

            this.CalibrationPurpose.ToString(),
            this.VehicleIdentificationNumber.ToString(),
            this.VehicleRegistration.ToString(),
            this.WVehicleCharacteristicConstant.ToString(),
            this.KConstantOfRecordingEquipment.ToString(),
            this.LTyreCircumference.ToString(),
            this.TyreSize,
            this.AuthorisedSpeed.ToString(),
            this.OldOdometerValue.ToString(),
            this.NewOdometerValue.ToString(),
            this.OldTimeValue.ToString(),
            this.NewTimeValue.ToString(),
            this.VuPartNumber.ToString(),
            this.VuSerialNumber.ToString(),
            this.SensorSerialNumber.ToString(),
            this.SensorGNSSSerialNumber.ToString(),
            this.RcmSerialNumber.ToString(),
            this.SealDataCard.ToString());
                                
        }
    }


}
