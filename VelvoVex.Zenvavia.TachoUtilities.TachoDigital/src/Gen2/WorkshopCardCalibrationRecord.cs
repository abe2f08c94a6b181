/*
 * Reads a second-generation workshop card calibration record from a packed reader: the base class
 * takes the shared calibration fields, then three Gen2 items follow. Records order by their old
 * time value, and ToString puts every field on one line.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	internal class WorkshopCardCalibrationRecord
		: Shared.WorkshopCardCalibrationRecordBase, Shared.IReadable, IComparable<WorkshopCardCalibrationRecord>
	{
        public ExtendedSerialNumber SensorGNSSSerialNumber;
		public ExtendedSerialNumber RcmSerialNumber;
        public SealDataCard SealDataCard;

		/// <summary>
		/// After the base fields come three Gen2 additions in fixed order: GNSS sensor serial, RCM
		/// serial, then seal data.
		/// </summary>
		public override void Read(PackedAlignedReader r)
		{
			// The reader is positional, so the base fields must be consumed first, or the Gen2
			// items would be read from the wrong bytes.
			base.Read(r);
			SensorGNSSSerialNumber =
				ExtendedSerialNumber.Read(r);
			RcmSerialNumber =
				ExtendedSerialNumber.Read(r);
			SealDataCard =
				SealDataCard.Read(r);
		}

		/// <summary>
		/// Orders by old time value. A null time sorts first.
		/// </summary>
		public int CompareTo(WorkshopCardCalibrationRecord other)
		{
			// Nullable.Compare ranks null below any value and treats two nulls as equal; other
			// itself must be non-null.
			return Nullable.Compare(OldTimeValue.Time, other.OldTimeValue.Time);
		}

		public override string ToString()
		{
			// Arguments map to placeholders 0 through 18 by position, so adding a field means
			// adding both.
			return string.Format(
			"WorkshopCardCalibrationRecord: CalibrationPurpose={0}, VehicleIdentificationNumber={1}, VehicleRegistration={2} W-VehicleCharacteristicConstant={3}, K-ConstantOfRecordingEquipment={4}, L-TyreCircumference={5}, TyreSize={6}, SpeedAuthorised={7},oldOdometerValue={8}, NewOdometerValue={9}, OldTimeValue={10}, NewTimeValue={11},  NextCalibrationDate={12} VuPartNumber={13}, VuSerialNumber={14}, SensorSerialNumber={15}, SensorGNSSSerialNumber={16}, RcmSerialNumber={17}, SealDataCard={18}",
				CalibrationPurpose.ToString(),
				VehicleIdentificationNumber.ToString(),
				VehicleRegistration.ToString(),
				WVehicleCharacteristicConstant.ToString(),
				KConstantOfRecordingEquipment.ToString(),
				LTyreCircumference.ToString(),
				TyreSize,
				AuthorisedSpeed.ToString(),
				OldOdometerValue.ToString(),
				NewOdometerValue.ToString(),
				OldTimeValue.ToString(),
				NewTimeValue.ToString(),
				NextCalibrationDate.ToString(),
				VuPartNumber.ToString(),
				VuSerialNumber.ToString(),
				SensorSerialNumber.ToString(),
				SensorGNSSSerialNumber.ToString(),
				RcmSerialNumber.ToString(),
				SealDataCard.ToString()
            );
		}
	}
}
