/*
 * Holds one Gen2 calibration record from a vehicle unit. The shared base reads the common
 * calibration fields, and this class then reads seal data from the same stream. Records compare by
 * workshop name.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuCalibrationRecord : Shared.VuCalibrationRecordBase, Shared.IReadable, IComparable<VuCalibrationRecord>
	{
		public SealDataVu SealDataVu;

        /// <summary>
        /// Orders records by the workshop name's Val, using that type's own CompareTo.
        /// VuCalibrationRecordArray relies on this ordering when it sorts. other must not be null,
        /// because its WorkshopName is read directly.
        /// </summary>
        public int CompareTo(VuCalibrationRecord other)
        {
            return this.WorkshopName.Val.CompareTo(other.WorkshopName.Val);
        }

        /// <summary>
        /// base.Read must run first: the base fields come earlier in the stream, and SealDataVu
        /// reads the bytes that follow them.
        /// </summary>
        public override void Read(PackedAlignedReader r)
		{
			base.Read(r);
            SealDataVu = SealDataVu.Read(r);
		}

		public override string ToString()
		{
			// TyreSize is passed without ToString, so string.Format formats it itself; every other
			// value is turned into a string first.
			return string.Format("[VuCalibrationRecord: CalibrationPurpose={0}, WorkshopName={1}, WorkshopAddress={2},WorkshopCardNumber={3}, WorkshopCardExpiryDate={4}, VehicleIdentificationNumber={5}VehicleRegistrationIdentification={6}" +
								 ", WVehicleCharacteristicConstant={7}, KConstantOfRecordingEquipment={8}, LTyreCircumference={9}, TyreSize={10},AuthorisedSpeed={11},OldOdometerValue={12}, NewOdometerValue={13}], OldTimeValue={14}, " +
								 "NewTimeValue={15}, NextCalibrationDate={16}, SealDataVu={17}",
								 new Object[] {
													   CalibrationPurpose.ToString(),WorkshopName.ToString(), WorkshopAddress.ToString(), WorkshopCardNumber.ToString(), WorkshopCardExpiryDate.ToString(),
													   VehicleIdentificationNumber.ToString(), VehicleRegistrationIdentification.ToString(),WVehicleCharacteristicConstant.ToString(), KConstantOfRecordingEquipment.ToString(), LTyreCircumference.ToString(),
													   TyreSize, AuthorisedSpeed.ToString(), OldOdometerValue.ToString(), NewOdometerValue.ToString(), OldTimeValue.ToString(),NewTimeValue.ToString(), NextCalibrationDate.ToString(),
													   SealDataVu.ToString()
											   }
								);
		}
	}
}
