/*
 * Each class parses one vehicle unit download transfer from a PackedAlignedReader. It calls the
 * Read methods of its parts in a fixed sequence on the same reader, so each part starts where the
 * previous one ended. When readSig is true, the 128 bytes that follow the data are kept in the
 * inherited signature field. When it is false, signature stays unset and the reader stops just
 * after the data.
 */
using System.Xml.Serialization;

namespace TachoDigital
{
	public class VuTrepDetailedSpeed : VuTrep
	{
		public VuDetailedSpeedData vuDetailedSpeedData;

		public VuTrepDetailedSpeed ()
		{
		}

		/// <summary>
		/// Reads only the detailed speed block, so the signature, when asked for, directly follows
		/// that block.
		/// </summary>
		public static VuTrepDetailedSpeed Read (PackedAlignedReader r, bool readSig = false)
		{
			VuTrepDetailedSpeed t = new VuTrepDetailedSpeed ();
			t.vuDetailedSpeedData = VuDetailedSpeedData.Read (r);
			if (readSig) {
				t.signature = r.ReadBytes(128);
			}
			return t;
		}

	}

	public class VuTrepEventsFaults : VuTrep
	{
		public VuFaultData vuFaultData;
		public VuEventData vuEventData;
		public VuOverSpeedingControlData vuOverSpeedingControlData;
		public VuOverSpeedingEventData vuOverSpeedingEventData;
		public VuTimeAdjustmentData vuTimeAdjustmentData;

		public VuTrepEventsFaults ()
		{
		}

		/// <summary>
		/// The five blocks are read back to back, so this call order must match the byte order of
		/// the transfer; swapping two reads would misparse every block after them.
		/// </summary>
		public static VuTrepEventsFaults Read (PackedAlignedReader r, bool readSig = false)
		{
			VuTrepEventsFaults t = new VuTrepEventsFaults ();
			t.vuFaultData = VuFaultData.Read (r);
			t.vuEventData = VuEventData.Read (r);
			t.vuOverSpeedingControlData = VuOverSpeedingControlData.Read (r);
			t.vuOverSpeedingEventData = VuOverSpeedingEventData.Read (r);
			t.vuTimeAdjustmentData = VuTimeAdjustmentData.Read (r);
			if (readSig) {
				t.signature = r.ReadBytes(128);
			}
			return t;
		}
	}

	public class VuTrepOverview : VuTrep
	{
		public Certificate memberStateCertifate;
		public Certificate vuCertificate;
		public string vehicleIdentificationNumber;
		public VehicleRegistrationIdentification vehicleRegistrationIdentification;
		public TimeReal currentDateTime;
		public VuDownloadablePeriod vuDownloadablePeriod;
		public CardSlotStatus cardSlotStatus;
		public VuDownloadActivityData vuDownloadActivityData;
		public VuCompanyLocksData vuCompanyLocksData;
		public VuControlActivityData vuControlActivityData;

		public VuTrepOverview ()
		{
		}

		public static VuTrepOverview Read (PackedAlignedReader r, bool readSig = false)
		{
			VuTrepOverview t = new VuTrepOverview ();
			t.memberStateCertifate = Certificate.Read (r);
			t.vuCertificate = Certificate.Read(r);
			// The vehicle identification number is a fixed 17-character field between the
			// certificates and the registration, so its width fixes where every later field
			// starts.
			t.vehicleIdentificationNumber = r.ReadString (17, 1);
			t.vehicleRegistrationIdentification = VehicleRegistrationIdentification.Read (r);
			t.currentDateTime = TimeReal.Read (r);
			t.vuDownloadablePeriod = VuDownloadablePeriod.Read (r);
			t.cardSlotStatus = CardSlotStatus.Read (r);
			t.vuDownloadActivityData = VuDownloadActivityData.Read (r);
			t.vuCompanyLocksData = VuCompanyLocksData.Read (r);
			t.vuControlActivityData = VuControlActivityData.Read (r);
			if (readSig) {
				// The signature is taken only after the control activity data, the last block of
				// the overview.
				t.signature = r.ReadBytes (128);
			}
			return t;
		}
	}
		
	public class VuTrepTechnicalData : VuTrep
	{
		public VuIdentification vuIdentification;
		public SensorPaired sensorPaired;
		public VuCalibrationData vuCalibrationData;

		public VuTrepTechnicalData ()
		{
		}

		public static VuTrepTechnicalData Read (PackedAlignedReader r, bool readSig = false)
		{
			VuTrepTechnicalData t = new VuTrepTechnicalData ();
			// Identification, paired sensor and calibration data are read in this order from the
			// one reader, with nothing between them.
			t.vuIdentification = VuIdentification.Read (r);
			t.sensorPaired = SensorPaired.Read (r);
			t.vuCalibrationData = VuCalibrationData.Read (r);
			if (readSig) {
				t.signature = r.ReadBytes(128);
			}
			return t;
		}
	}
}
