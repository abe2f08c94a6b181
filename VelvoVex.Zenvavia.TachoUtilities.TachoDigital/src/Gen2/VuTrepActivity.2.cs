/*
 * Reads the Gen2 activity section: seven record arrays taken from one reader in a fixed sequence,
 * each built, read and then stored on a new VuTrepActivity, followed by an optional signature. The
 * sequence must match the stream, since each Read continues where the previous one stopped.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuTrepActivity : VuTrep {
		public DateOfDayDownloadedRecordArray DateOfDayDownloadedRecordArray;
		public OdometerValueMidnightRecordArray OdometerValueMidnightRecordArray;
		public VuCardIWRecordArray VuCardIWRecordArray;
		public VuActivityDailyRecordArray VuActivityDailyRecordArray;
		public VuPlaceDailyWorkPeriodRecordArray VuPlaceDailyWorkPeriodRecordArray;
		public VuGNSSADRecordArray VuGNSSADRecordArray;
		public VuSpecificConditionRecordArray VuSpecificConditionRecordArray;
		
		public VuTrepActivity () {}
		
		/// <summary>
		/// readSig decides whether a signature block follows the last array; when it is false,
		/// SignatureRecordArray stays null and ValString returns null.
		/// </summary>
		public static VuTrepActivity Read(PackedAlignedReader r, bool readSig) {
			VuTrepActivity o = new VuTrepActivity();
			
			DateOfDayDownloadedRecordArray dateOfDayDownloadedRecordArray = new DateOfDayDownloadedRecordArray();
			dateOfDayDownloadedRecordArray.Read(r);
			o.DateOfDayDownloadedRecordArray = dateOfDayDownloadedRecordArray;
			
			OdometerValueMidnightRecordArray odometerValueMidnightRecordArray = new OdometerValueMidnightRecordArray();
			odometerValueMidnightRecordArray.Read(r);
			o.OdometerValueMidnightRecordArray = odometerValueMidnightRecordArray;
			
			VuCardIWRecordArray vuCardIWRecordArray = new VuCardIWRecordArray();
			vuCardIWRecordArray.Read(r);
			o.VuCardIWRecordArray = vuCardIWRecordArray;
			
			// This array is produced by its own static Read rather than through a constructor and
			// an instance Read.
			o.VuActivityDailyRecordArray = Gen2.VuActivityDailyRecordArray.Read(r);
			
			VuPlaceDailyWorkPeriodRecordArray vuPlaceDailyWorkPeriodRecordArray = new VuPlaceDailyWorkPeriodRecordArray();
			vuPlaceDailyWorkPeriodRecordArray.Read(r);
			o.VuPlaceDailyWorkPeriodRecordArray = vuPlaceDailyWorkPeriodRecordArray;
			
			VuGNSSADRecordArray vuGNSSADRecordArray = new VuGNSSADRecordArray();
			vuGNSSADRecordArray.Read(r);
			o.VuGNSSADRecordArray = vuGNSSADRecordArray;
			
			VuSpecificConditionRecordArray vuSpecificConditionRecordArray = new VuSpecificConditionRecordArray();
			vuSpecificConditionRecordArray.Read(r);
			o.VuSpecificConditionRecordArray = vuSpecificConditionRecordArray;
			
			if(readSig) {
				o.SignatureRecordArray = Gen2.SignatureRecordArray.Read(r);
			}
			// If any Read throws, the exception propagates and no partly filled object is
			// returned.
			return o;
		}
	}
}
