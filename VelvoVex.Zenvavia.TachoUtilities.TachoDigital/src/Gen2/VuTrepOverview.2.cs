/*
 * Reads the overview section into a new VuTrepOverview: ten arrays covering member state and VU
 * certificates, vehicle identification and registration, current date and time, downloadable
 * period, card slot status, download activity, company locks and control activity, then an
 * optional signature. All come from one reader in exactly this sequence, so each block starts
 * where the previous Read stopped and reordering the steps would misread every later array.
 */
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuTrepOverview : VuTrep {

		public MemberStateCertificateArray MemberStateCertificateArray;
		public VuCertificateRecordArray VuCertificateRecordArray;
		public VehicleIdentificationNumberRecordArray VehicleIdentificationNumberRecordArray;
		public VuVehicleRegistrationNumberArray VuVehicleRegistrationNumberArray;
		public CurrentDateTimeRecordArray CurrentDateTimeRecordArray;
		public VuDownloadalePeriodRecordArray VuDownloadalePeriodRecordArray;
		public CardSlotStatusRecordArray CardSlotStatusRecordArray;
		public VuDownloadActivityDataRecordArray VuDownloadActivityDataRecordArray;
		public VuCompanyLocksRecordArray VuCompanyLocksRecordArray;
		public VuControlActivityRecordArray VuControlActivityRecordArray;

		public VuTrepOverview () {}
		
		/// <summary>
		/// readSig selects whether a signature array follows the control activity array; without it
		/// SignatureRecordArray remains null.
		/// </summary>
		public static VuTrepOverview Read(PackedAlignedReader r, bool readSig) {
			VuTrepOverview o = new VuTrepOverview();
			
			MemberStateCertificateArray memberStateCertificateArray = new MemberStateCertificateArray();
			memberStateCertificateArray.Read(r);
			o.MemberStateCertificateArray = memberStateCertificateArray;
			
			VuCertificateRecordArray vuCertificateRecordArray = new VuCertificateRecordArray();
			vuCertificateRecordArray.Read(r);
			o.VuCertificateRecordArray = vuCertificateRecordArray;
			
			VehicleIdentificationNumberRecordArray vehicleIdentificationNumberRecordArray = new VehicleIdentificationNumberRecordArray();
			vehicleIdentificationNumberRecordArray.Read(r);
			o.VehicleIdentificationNumberRecordArray = vehicleIdentificationNumberRecordArray;
			
			// Unlike the other arrays here, the registration number array comes from a static Read
			// that returns the instance.
			o.VuVehicleRegistrationNumberArray = Gen2.VuVehicleRegistrationNumberArray.Read(r);
			
			// Current date and time follow the registration number array in the stream.
			CurrentDateTimeRecordArray ct = new CurrentDateTimeRecordArray();
			ct.Read(r);
			o.CurrentDateTimeRecordArray = ct;
			
			VuDownloadalePeriodRecordArray vuDownloadalePeriodRecordArray = new VuDownloadalePeriodRecordArray();
			vuDownloadalePeriodRecordArray.Read(r);
			o.VuDownloadalePeriodRecordArray = vuDownloadalePeriodRecordArray;
			
			CardSlotStatusRecordArray cardSlotStatusRecordArray = new CardSlotStatusRecordArray();
			cardSlotStatusRecordArray.Read(r);
			o.CardSlotStatusRecordArray = cardSlotStatusRecordArray;
			
			VuDownloadActivityDataRecordArray vuDownloadActivityDataRecordArray = new VuDownloadActivityDataRecordArray();
			vuDownloadActivityDataRecordArray.Read(r);
			o.VuDownloadActivityDataRecordArray = vuDownloadActivityDataRecordArray;
			
			VuCompanyLocksRecordArray vuCompanyLocksRecordArray = new VuCompanyLocksRecordArray();
			vuCompanyLocksRecordArray.Read(r);
			o.VuCompanyLocksRecordArray = vuCompanyLocksRecordArray;
			
			VuControlActivityRecordArray vuControlActivityRecordArray = new VuControlActivityRecordArray();
			vuControlActivityRecordArray.Read(r);
			o.VuControlActivityRecordArray = vuControlActivityRecordArray;
			
			if(readSig) {
				o.SignatureRecordArray = Gen2.SignatureRecordArray.Read(r);
			}
			// Any exception from a Read propagates, so the caller never receives a partly filled
			// overview.
			return o;
		}
	}
}
