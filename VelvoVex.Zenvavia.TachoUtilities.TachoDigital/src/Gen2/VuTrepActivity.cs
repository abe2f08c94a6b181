/*
 * Reads one Gen2 activity transfer block in a fixed stream order: downloaded day, midnight
 * odometer, card insertions and withdrawals, daily activity, places, GNSS records and specific
 * conditions. For the v2 variant two extra records follow, and a signature can come last. Every
 * part reads from the same reader, so the order of the calls is what keeps the fields aligned.
 */
using System.Collections.Generic;
using System.Linq;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuTrepActivity : VuTrep, IVuTrepAct
	{
		public DateOfDayDownloadedRecordArray DateOfDayDownloadedRecordArray;
		public OdometerValueMidnightRecordArray OdometerValueMidnightRecordArray;
		public VuCardIWRecordArray VuCardIWRecordArray;
		public VuActivityDailyRecordArray VuActivityDailyRecordArray;
		public VuPlaceDailyWorkPeriodRecordArray VuPlaceDailyWorkPeriodRecordArray;
		public VuGNSSADRecordArray VuGNSSADRecordArray;
		public VuSpecificConditionRecordArray VuSpecificConditionRecordArray;

        public IEnumerable<ICardIWRecord> GetIwRecords()
        {
            // Requires VuCardIWRecordArray to be set, as Read does. Each record is cast lazily as
            // the result is enumerated.
            return VuCardIWRecordArray.Records.Select(x => (ICardIWRecord)x);
        }
		public static VuTrepActivity Read(PackedAlignedReader r, bool readSig, VUTrepID trepIDCheck)
		{
			// Only the Gen2v2Activity ID selects the v2 layout; any other ID is read without the
			// v2 extras.
			bool isG2V2 = (trepIDCheck == VUTrepID.Gen2v2Activity);
			VuTrepActivity trep = new VuTrepActivity();

			DateOfDayDownloadedRecordArray dateOfLastDown = new DateOfDayDownloadedRecordArray();
			dateOfLastDown.Read(r);
			trep.DateOfDayDownloadedRecordArray = dateOfLastDown;

			OdometerValueMidnightRecordArray odometerValue = new OdometerValueMidnightRecordArray();
			odometerValue.Read(r);
			trep.OdometerValueMidnightRecordArray = odometerValue;

			VuCardIWRecordArray insertCards = new VuCardIWRecordArray();
			insertCards.Read(r);
			trep.VuCardIWRecordArray = insertCards;

			trep.VuActivityDailyRecordArray = VuActivityDailyRecordArray.Read(r);

			// The place and GNSS arrays receive the same v2 flag through their constructors.
			VuPlaceDailyWorkPeriodRecordArray vuPlaceDaily = new VuPlaceDailyWorkPeriodRecordArray(trepIDCheck == VUTrepID.Gen2v2Activity);
			vuPlaceDaily.Read(r);
			trep.VuPlaceDailyWorkPeriodRecordArray = vuPlaceDaily;

			VuGNSSADRecordArray gnssad = new VuGNSSADRecordArray(trepIDCheck == VUTrepID.Gen2v2Activity);
			gnssad.Read(r);
			trep.VuGNSSADRecordArray = gnssad;

			VuSpecificConditionRecordArray specCondition = new VuSpecificConditionRecordArray();
			specCondition.Read(r);
			trep.VuSpecificConditionRecordArray = specCondition;
			// In v2 two more records follow. Each one is read and then passed to SkipOver, and
			// neither is stored on trep.
			if (isG2V2)
			{
				GenericRecord startedHere = new GenericRecord();
				startedHere.Read(r);
				startedHere.SkipOver(r);

				GenericRecord endedHere = new GenericRecord();
				endedHere.Read(r);
				endedHere.SkipOver(r);
			}

			// When readSig is false, SignatureRecordArray is left unset and no signature is read.
			if (readSig)
			{
				trep.SignatureRecordArray = SignatureRecordArray.Read(r);
			}

			return trep;
		}
	}
}
