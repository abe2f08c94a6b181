/*
 * Reads a Gen2 technical data transfer block: unit identification, paired sensors, externally
 * coupled GNSS sensors, calibrations, cards, ITS consent and power supply interruptions, then an
 * optional signature. The arrays consume the reader in that order. The Gen2v2Calibration ID sets
 * the v2 flag on the identification and calibration arrays.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuTrepTechnicalData : VuTrep
	{
		public VuIdentificationRecordArray VuIdentificationRecordArray;
		public VuSensorPairedRecordArray VuSensorPairedRecordArray;
		public VuSensorExternalGNSSCoupledRecordArray VuSensorExternalGNSSCoupledRecordArray;
		public VuCalibrationRecordArray VuCalibrationRecordArray;
		public VuCardRecordArray VuCardRecordArray;
		public VuITSConsentRecordArray VuITSConsentRecordArray;
		public VuPowerSupplyInterruptionRecordArray VuPowerSupplyInterruptionRecordArray;


		public static VuTrepTechnicalData Read(PackedAlignedReader r, bool readSig, VUTrepID trepIDCheck)
		{
			VuTrepTechnicalData trep = new VuTrepTechnicalData();

			// Only Gen2v2Calibration sets this flag. For the calibration array the same flag makes
			// LoopRead receive 30 as its extra argument instead of 0.
			VuIdentificationRecordArray vuIdent = new VuIdentificationRecordArray(trepIDCheck == VUTrepID.Gen2v2Calibration);
			vuIdent.Read(r);
			trep.VuIdentificationRecordArray = vuIdent;

			VuSensorPairedRecordArray sensorPaired = new VuSensorPairedRecordArray();
			sensorPaired.Read(r);
			trep.VuSensorPairedRecordArray = sensorPaired;

			VuSensorExternalGNSSCoupledRecordArray sensorExtGNSSCoupled = new VuSensorExternalGNSSCoupledRecordArray();
			sensorExtGNSSCoupled.Read(r);
			trep.VuSensorExternalGNSSCoupledRecordArray = sensorExtGNSSCoupled;


			VuCalibrationRecordArray calib = new VuCalibrationRecordArray(trepIDCheck == VUTrepID.Gen2v2Calibration);
			calib.Read(r);
			trep.VuCalibrationRecordArray = calib;

			VuCardRecordArray cards = new VuCardRecordArray();
			cards.Read(r);
			trep.VuCardRecordArray = cards;

			VuITSConsentRecordArray vuITSConsent = new VuITSConsentRecordArray();
			vuITSConsent.Read(r);
			trep.VuITSConsentRecordArray = vuITSConsent;

			VuPowerSupplyInterruptionRecordArray powerSupplyInterruption = new VuPowerSupplyInterruptionRecordArray();
			powerSupplyInterruption.Read(r);
			trep.VuPowerSupplyInterruptionRecordArray = powerSupplyInterruption;

			// When readSig is false, SignatureRecordArray stays unset.
			if (readSig)
			{
				trep.SignatureRecordArray = SignatureRecordArray.Read(r);
			}

			return trep;
		}
	}
}
