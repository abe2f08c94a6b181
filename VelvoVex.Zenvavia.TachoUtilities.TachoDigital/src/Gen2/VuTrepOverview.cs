/*
 * Reads a Gen2 overview transfer block: member state and unit certificates, VINs, registration
 * numbers, current date and time, downloadable period, card slot status, download activity,
 * company locks and control activity, then an optional signature. Every array reads from the same
 * reader in that order. Only the registration step depends on the transfer ID, and both paths fill
 * the same VuVehicleRegistrationNumberArray field.
 */
using System.Linq;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using VehicleRegistrationNumber = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VehicleRegistrationNumber;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuTrepOverview : VuTrep
	{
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

		/// <summary>
		/// trepIDCheck is consulted only for the registration step; every other step reads the same
		/// way for all IDs.
		/// </summary>
		public static VuTrepOverview Read(PackedAlignedReader r, bool readSig, VUTrepID trepIDCheck)
		{
			VuTrepOverview trep = new VuTrepOverview();

			MemberStateCertificateArray certs = new MemberStateCertificateArray();
			certs.Read(r);
			trep.MemberStateCertificateArray = certs;

			VuCertificateRecordArray vuCerts = new VuCertificateRecordArray();
			vuCerts.Read(r);
			trep.VuCertificateRecordArray = vuCerts;

			VehicleIdentificationNumberRecordArray vins = new VehicleIdentificationNumberRecordArray();
			vins.Read(r);
			trep.VehicleIdentificationNumberRecordArray = vins;
            // For Gen2v2Control the stream holds registration identification records. The array is
            // built from each record's VehicleRegistrationNumber, which ToList collects into a new
            // list.
            if (trepIDCheck == VUTrepID.Gen2v2Control)
            {
                var vehId = new VehicleRegistrationIdentificationRecordArray();
                vehId.Read(r);
                trep.VuVehicleRegistrationNumberArray = new VuVehicleRegistrationNumberArray()
                {
                    Records = vehId.Records.Select(x => x.VehicleRegistrationNumber).ToList()
                };
            }
            else
            {
                // Any other ID reads the registration number array directly through its static
                // Read.
                trep.VuVehicleRegistrationNumberArray = VuVehicleRegistrationNumberArray.Read(r);
            }

			CurrentDateTimeRecordArray currentDate = new CurrentDateTimeRecordArray();
			currentDate.Read(r);
			trep.CurrentDateTimeRecordArray = currentDate;

			VuDownloadalePeriodRecordArray downloadPeriod = new VuDownloadalePeriodRecordArray();
			downloadPeriod.Read(r);
			trep.VuDownloadalePeriodRecordArray = downloadPeriod;

			CardSlotStatusRecordArray cardStatus = new CardSlotStatusRecordArray();
			cardStatus.Read(r);
			trep.CardSlotStatusRecordArray = cardStatus;

			VuDownloadActivityDataRecordArray activityDownloadData = new VuDownloadActivityDataRecordArray();
			activityDownloadData.Read(r);
			trep.VuDownloadActivityDataRecordArray = activityDownloadData;

			VuCompanyLocksRecordArray compLocks = new VuCompanyLocksRecordArray();
			compLocks.Read(r);
			trep.VuCompanyLocksRecordArray = compLocks;

			VuControlActivityRecordArray compActivity = new VuControlActivityRecordArray();
			compActivity.Read(r);
			trep.VuControlActivityRecordArray = compActivity;

			if (readSig)
			{
				trep.SignatureRecordArray = SignatureRecordArray.Read(r);
			}

			return trep;
		}
	}
}
