/*
 * Reads the technical data section into a new VuTrepTechnicalData: seven arrays for VU
 * identification, paired sensors, external GNSS coupling, calibrations, cards, ITS consents and
 * power supply interruptions, followed by an optional signature. Each array is created, filled
 * from the shared reader and stored before the next one, so the sequence must match the stream
 * layout.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuTrepTechnicalData : VuTrep {
		public VuIdentificationRecordArray VuIdentificationRecordArray;
		public VuSensorPairedRecordArray VuSensorPairedRecordArray;
		public VuSensorExternalGNSSCoupledRecordArray VuSensorExternalGNSSCoupledRecordArray;
		public VuCalibrationRecordArray VuCalibrationRecordArray;
		public VuCardRecordArray VuCardRecordArray;
		public VuITSConsentRecordArray VuITSConsentRecordArray;
		public VuPowerSupplyInterruptionRecordArray VuPowerSupplyInterruptionRecordArray;
		
		public VuTrepTechnicalData () {}
		
		/// <summary>
		/// When readSig is false no signature is consumed and SignatureRecordArray stays null.
		/// </summary>
		public static VuTrepTechnicalData Read(PackedAlignedReader r, bool readSig) {
			VuTrepTechnicalData o = new VuTrepTechnicalData();
			
			// Identification records come back sorted by manufacturer name.
			VuIdentificationRecordArray vuIdentificationRecordArray = new VuIdentificationRecordArray();
			vuIdentificationRecordArray.Read(r);
			o.VuIdentificationRecordArray = vuIdentificationRecordArray;
			
			VuSensorPairedRecordArray vuSensorPairedRecordArray = new VuSensorPairedRecordArray();
			vuSensorPairedRecordArray.Read(r);
			o.VuSensorPairedRecordArray = vuSensorPairedRecordArray;

			VuSensorExternalGNSSCoupledRecordArray vuSensorExternalGNSSCoupledRecordArray = new VuSensorExternalGNSSCoupledRecordArray();
			vuSensorExternalGNSSCoupledRecordArray.Read(r);
			o.VuSensorExternalGNSSCoupledRecordArray = vuSensorExternalGNSSCoupledRecordArray;

			VuCalibrationRecordArray vuCalibrationRecordArray = new VuCalibrationRecordArray();
			vuCalibrationRecordArray.Read(r);
			o.VuCalibrationRecordArray = vuCalibrationRecordArray;

			VuCardRecordArray vuCardRecordArray = new VuCardRecordArray();
			vuCardRecordArray.Read(r);
			o.VuCardRecordArray = vuCardRecordArray;

			// Consent records keep their stream order, since their array does not sort.
			VuITSConsentRecordArray vuITSConsentRecordArray = new VuITSConsentRecordArray();
			vuITSConsentRecordArray.Read(r);
			o.VuITSConsentRecordArray = vuITSConsentRecordArray;

			// Power supply interruptions are the last array before the signature.
			VuPowerSupplyInterruptionRecordArray vuPowerSupplyInterruptionRecordArray = new VuPowerSupplyInterruptionRecordArray();
			vuPowerSupplyInterruptionRecordArray.Read(r);
			o.VuPowerSupplyInterruptionRecordArray = vuPowerSupplyInterruptionRecordArray;
			
			if(readSig) {
				o.SignatureRecordArray = Gen2.SignatureRecordArray.Read(r);
			}
			// Exceptions from any Read propagate, so no partly read object is returned.
			return o;
		}
	}
}
