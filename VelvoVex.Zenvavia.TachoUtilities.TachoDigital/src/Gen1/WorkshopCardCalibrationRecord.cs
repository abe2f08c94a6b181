/*
 * Builds on WorkshopCardCalibrationRecordBase, which reads and holds all the calibration fields.
 * It adds an ordering by the time before calibration, so WorkshopCardCalibrationData can sort its
 * list.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	/// see Annex 1C, Appendix 2– Card application, section A.5.3.4	Calibration data 
	/// </summary>

	[Serializable]

    public class WorkshopCardCalibrationRecord : WorkshopCardCalibrationRecordBase, IReadable, IComparable<WorkshopCardCalibrationRecord>
    {

        public WorkshopCardCalibrationRecord()
		{
		}
 

		/// <summary>
		/// All fields are read by the base class; this override adds nothing to it.
		/// </summary>
		public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
		}

		public int CompareTo(WorkshopCardCalibrationRecord other)
		{
			// A record with a null old time sorts ahead of all dated ones.
			return Nullable.Compare(this.OldTimeValue.Time, other.OldTimeValue.Time);
		}

		public override string ToString()
		{
			// TyreSize is passed as it is, so a null prints as empty, while every other field has
			// ToString called on it and throws if null.
			return String.Format("[WorkshopCardCalibrationRecord: calibrationPurpose={0}, VehicleIdentificationNumber={1}, VehicleRegistration={2}W-VehicleCharacteristicConstant={3}, K-ConstantOfRecordingEquipment={4}, L-TyreCircumference={5}, TyreSize={6},SpeedAuthorised={7},oldOdometerValue={8},newOdometerValue={9},oldTimeValue={10},newTimeValue={11}]vuPartNumber={12},vuSerialNumber={13}, sensorSerialNumber={14}",
				this.CalibrationPurpose.ToString(), VehicleIdentificationNumber.ToString(), VehicleRegistration.ToString(), WVehicleCharacteristicConstant.ToString(), KConstantOfRecordingEquipment.ToString(), LTyreCircumference.ToString(), TyreSize, AuthorisedSpeed.ToString(),
				OldOdometerValue.ToString(), NewOdometerValue.ToString(), OldTimeValue.ToString(), NewTimeValue.ToString(),
				VuPartNumber.ToString(), VuSerialNumber.ToString(), SensorSerialNumber.ToString());
		}

     
    }
}
