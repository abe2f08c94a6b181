/*
 * Converts a DriverHours state into a flat set of public fields and lists that XmlSerializer can
 * write and read, and puts such a state back into a DriverHours. The constructor that takes a
 * DriverHours reads the main values, the week, day and period epoch data, the activity totals and
 * several logs, and lets infinge.upPop fill the Infringe_ fields. WriteBack goes the other way: it
 * sets the top-level values and the time first, then lets the week, day and period epochs, the
 * activity store and infinge pull their fields back through rePop, and finally reattaches the
 * shared lists and objects. Several lists and objects are passed by reference in both directions,
 * so the snapshot and the DriverHours share them rather than holding separate copies.
 */
namespace telvavel.dh.dh_07
{
	using telvavel.dh.dh;
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.Xml.Serialization;

	/// <summary>
	/// Flat snapshot of DriverHours for XmlSerializer; fields must stay public to be written.
	/// </summary>
	public class DHXmlSerializer
	{
		/// <summary>
		/// Only the normal-mode drive values are stored, and WriteBack copies each one into both
		/// the normal and the ferry slot.
		/// </summary>
		public EDrive Main_LastDrive;
		public EDrive Main_ThisDrive;
		public uint Main_Alarms;
		public DateTime Main_DateTime;
		public int Main_TimeAbs;
		public int Main_RestThisActivity;
		public int Main_RestThisActivityValid;
		public int Main_RestChangeValid;
		/// <summary>
		/// Stays 0 on an instance made by the parameterless constructor unless the XML supplies a
		/// value; the DriverHours constructor sets it to 7.
		/// </summary>
		public int Main_LegislationVersion = 0;
		public int Main_ActivityLength;
		public EScope Main_scope;
		public ECrew Main_crew;
		public long Main_ActivityExternal;
		public bool Main_CheckWeeklyRestNeeded;

		public EDayType Day_Type = EDayType.noInformation;
		public int Day_Drive;
		public int Day_Rest;
		public int Day_Other;
		public int Day_EpochNo;
		public int Day_StartOfDay;
		public ulong Day_RestActivityId;
		public bool Day_WorkingDay;
		public ulong Day_NewDayRestPointer;
		public long Day_ActivityExternal;
		public int Day_DriveLast;
		public int Day_RestLast;
		public long Day_ActivityExternalLast;
		public ulong Day_SplitRestPointer;
		public bool Day_WithCrewActivities;
		public bool Day_RestTooLateInfringement;
		public EDayRestSimple Day_LastRestType;
		public DateTime Day_StartDailyRest;
		public DateTime Day_StartLastDailyRest;

		public int Week_Drive;
		public int Week_Rest;
		public int Week_Other;
		public int Week_EpochNo;
		public int Week_ExtDayCount;
		public bool Week_ExtDayResetOnNextValidRest;
		public int Week_WorkedDays;
		public int Week_DriveLastWeek;
		public int Week_ShortDayReatCount;
		public int Week_WeeklyRestTaken;
		public int Week_WeeklyRestTakenLast;
		public int Week_WeekShortRestComensationPointer;
		public long Week_ActivityExternal;
		public int Week_RestLast;
		public int Week_DriveLast;
		public int Week_EndLastWeekRestTime;
		public int Week_TimeStartOfWeek;
		public int Week_RestToAllocate;
		public DateTime Week_Last_Check_Of_Weekly_Rest;
		public DateTime Week_Last_Allocation_Of_Weekly_Rest;
		public DateTime Week_FortnightError = DateTime.MinValue;
		public DateTime Week_WeekError = DateTime.MinValue;
		/// <summary>
		/// Starts as an empty array rather than null, so WriteBack hands weekRestStats a non-null
		/// array when the XML has no element for it.
		/// </summary>
		public TWeekRestStats[] Week_RestStats = new TWeekRestStats[0];

		public int Activity_24hTimeDrive;
		public int Activity_24hTimeRestValid;
		public int Activity_24hTimeRestInvalid;
		public int Activity_24hTimeOther;
		public int Activity_24hTimeSum;

		public int Activity_LastRest;
		public int Activity_LastRestValid;
		public int Activity_RestCount;

		public int Period_Drive;
		public int Period_Rest;
		public int Period_RestAllocatable;
		public int Period_Other;
		public ECrew Period_Crew;
		public int Period_EpochNo;
		public DateTime Period_StartEvent;
		public DateTime Period_StartPeriod;
		public DateTime Period_EndEvent;
		public int Period_DriveSum;
		public int Period_RestValidSum;
		public int Period_PrevDrive;
		public int Period_PrevRest;
		public long Period_ActivityExternal;
		public EPeriodStage Period_Stage;
		public DateTime Infringe_dtDayRest;
		/// <summary>
		/// The Infringe_ flags and times are filled by dh.infinge.upPop and read back by
		/// dh.infinge.rePop; this class never sets them directly.
		/// </summary>
		public bool Infringe_bDayRest = false;
		public DateTime Infringe_dtWeekRest;
		public bool Infringe_bWeekRest = false;
		public DateTime Infringe_dtFortDrive;
		public bool Infringe_bFortDrive = false;
		public DateTime Infringe_dtWeekDrive;
		public bool Infringe_bWeekDrive = false;
		public DateTime Infringe_dtDayDrive;
		public bool Infringe_bDayDrive = false;
		public bool Infringe_bDomesticDrive = false;
		public bool Infringe_bDomesticDuty = false;
		public bool Infringe_bPeriodRest = false;
		public bool Infringe_bWeekRestLate = false;
		public bool Infringe_bDomesticNoDayRestPsv = false;
		/// <summary>
		/// ArrayList items are untyped, so each XmlArrayItem attribute names the element type the
		/// serializer writes and expects for that list.
		/// </summary>
		[XmlArrayItem(typeof(Message))]
		public ArrayList Period_Infringements = new ArrayList();
		[XmlArrayItem(typeof(Activity))]
		public ArrayList Activity_ActivitesUsed = new ArrayList();
		[XmlArrayItem(typeof(Activity))]
		ArrayList Activity_ActivitesSpare = new ArrayList();
		public DomesticPsvXml DomesticPsv;
		public RestCompensation Rest_CompensationArray;
		[XmlArrayItem(typeof(TLogNewDay))]
		public ArrayList InfoLogNewDay = new ArrayList();
		[XmlArrayItem(typeof(ulong))]
		public ArrayList ShortRest;
		[XmlArrayItem(typeof(TWeekMark))]
		public ArrayList WeekMark;
		[XmlArrayItem(typeof(TWeeklyRest))]
		public ArrayList CandidateWeeklyRest;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the object before it
		/// fills the fields during deserialization.
		/// </summary>
		public DHXmlSerializer()
		{
		}
		
		/// <summary>
		/// Restores a saved snapshot into an existing DriverHours, and later steps depend on state
		/// set by earlier ones. Example: with Main_TimeAbs 1000, an activity starting at 1000 is
		/// re-added and one starting at 1200 is dropped.
		/// </summary>
		public void WriteBack(DriverHours dh)
		{
			dh.lastDrive.eNormal = Main_LastDrive;
			dh.thisDrive.eNormal = Main_ThisDrive;
			dh.lastDrive.eFerry = Main_LastDrive;
			dh.thisDrive.eFerry = Main_ThisDrive;
			dh.dtCurrentTime = Main_DateTime;
			// Set before the epochs and activities are restored, since they read TimeAbs.
			dh.setTime(Main_TimeAbs);
			dh.iRestThisActivity = Main_RestThisActivity;
			// Only one activity length is saved, so the normal and ferry lengths both restart from
			// it.
			dh.activityLength.iFerry = Main_ActivityLength;
			dh.activityLength.iNormal = Main_ActivityLength;
			dh.scope = Main_scope;
			dh.crew = Main_crew;
			dh.activityExternal = Main_ActivityExternal;
			dh.bCheckWeeklyRestNeeded = Main_CheckWeeklyRestNeeded;
			// Extract scope is not carried over a reload.
			if (dh.scope == EScope.extract)
			{
				dh.scope = EScope.none;
			}

			// Each epoch reads its own fields from this snapshot; this runs after setTime so the
			// epochs see the restored time.
			dh.EpWeek.rePop(this);
			dh.EpDay.rePop(this);
			dh.EpPeriod.rePop(this);
			// Clears before refilling so a reload does not duplicate entries.
			dh.activities.flushActivities();
			foreach(Activity a in Activity_ActivitesUsed)
			{
				// Activities starting after the saved time are dropped.
				if (a.iStartTime <= Main_TimeAbs)
				{
					dh.activities.add(a);
				}
			}
			// Must follow the refill: adding items one by one does not touch the totals, so the
			// saved totals are copied in afterwards.
			dh.activities.rePop(this);
			// DriverHours now refers to this snapshot's RestCompensation object directly rather
			// than to a copy.
			dh.restCompensation = Rest_CompensationArray;
			// The back reference is not serialized and has to be set again.
			dh.restCompensation.main = dh;
			dh.infinge.rePop(this);
			// These lists are assigned, not copied, so DriverHours and this snapshot share them
			// afterwards; ShortRest is null here if the XML held no such list.
			dh.dayRestLog.alLogNewDay = InfoLogNewDay;
			dh.shortRestRegister.alShortRest = ShortRest;
			// DomesticPsv is carried through its own getXml and setXml pair instead of
			// field-by-field copies.
			dh.domesticPsv.setXml(this.DomesticPsv);
			dh.weekRestStats.data = Week_RestStats;
		}

		/// <summary>
		/// Builds a snapshot from a live DriverHours. Several list fields end up referring to dh's
		/// own lists, so changes made to dh before serialization still show in the snapshot.
		/// </summary>
		public DHXmlSerializer(DriverHours dh)
		{
			Main_LastDrive = dh.lastDrive.eNormal;
			Main_ThisDrive = dh.thisDrive.eNormal;
			Main_Alarms = dh.alarms.intAlarms;
			Main_DateTime = dh.dtCurrentTime;
			Main_TimeAbs = dh.TimeAbs;
			Main_RestThisActivity = dh.iRestThisActivity;
			// These fields are written as fixed zeros rather than read from dh.
			Main_RestThisActivityValid = 0;
			Main_RestChangeValid = 0;
			Main_ActivityLength = dh.activityLength.iNormal;
			Main_scope = dh.scope;
			Main_crew = dh.crew;
			Main_ActivityExternal = dh.activityExternal;
			Main_CheckWeeklyRestNeeded = dh.bCheckWeeklyRestNeeded;
			// Stamps the saved state with rules version 7.
			Main_LegislationVersion = 7;

			Week_Drive = dh.EpWeek.TimeDrive;
			Week_Rest = dh.EpWeek.TimeRest;
			Week_Other = dh.EpWeek.TimeOther;
			Week_EpochNo = dh.EpWeek.EpochNo;
			Week_ExtDayCount = dh.eWeek.iExtDayCount; 
			Week_ExtDayResetOnNextValidRest = dh.eWeek.bExtDayResetOnNextValidRest; 
			Week_WorkedDays = dh.eWeek.iWorkedDays; 
			Week_ShortDayReatCount = dh.eWeek.iShortDayRestCount; 
			// The weekly rest taken counters and the compensation pointer are written as fixed
			// zeros, not taken from dh.eWeek.
			Week_WeeklyRestTaken = 0;
			Week_WeeklyRestTakenLast = 0;
			Week_WeekShortRestComensationPointer = 0;
			Week_ActivityExternal = dh.eWeek.ActivityExternal;
			Week_DriveLast = dh.eWeek.iDriveLast;
			Week_RestLast = dh.eWeek.iRestLast;
			Week_EndLastWeekRestTime = dh.eWeek.iEndLastWeekRestTime;
			Week_TimeStartOfWeek = dh.eWeek.iTimeAtStartOfWeek;
			Week_RestToAllocate = dh.eWeek.iRestToAllocate; 
			Week_Last_Check_Of_Weekly_Rest = dh.eWeek.dtWeekRestCheck; 
			Week_Last_Allocation_Of_Weekly_Rest = dh.eWeek.dtLastRestAllocated; 
			Week_FortnightError = dh.eWeek.dtFortnightError; 
			Week_WeekError = dh.eWeek.dtWeekError; 
			Week_RestStats = dh.weekRestStats.data;

			Day_Drive = dh.EpDay.TimeDrive;
			Day_Rest = dh.EpDay.TimeRest;
			Day_Other = dh.EpDay.TimeOther;
			Day_EpochNo = dh.EpDay.EpochNo;
			Day_Type = dh.eDay.dayType; 
			Day_StartOfDay = dh.eDay.iStartOfDay; 
			Day_RestActivityId = dh.eDay.iDayRestActivityId; 
			// Always written as 0, overriding the line above.
			Day_RestActivityId = 0; 
			Day_WorkingDay = dh.eDay.bWorkingDay; 
			Day_NewDayRestPointer = dh.eDay.iNewDayRestPointer; 
			Day_ActivityExternal = dh.eDay.ActivityExternal;
			Day_DriveLast = dh.eDay.iDriveLast;
			Day_RestLast = dh.eDay.iRestLast;
			Day_ActivityExternalLast = dh.eDay.activityExternalLast;
			Day_SplitRestPointer = dh.eDay.iSplitRestPointer;
			Day_WithCrewActivities = dh.eDay.bDayWithCrew;
			Day_RestTooLateInfringement = dh.eDay.bRestTooLateInfringement;
			Day_LastRestType = dh.eDay.eLastDayRest;
			Day_StartDailyRest = dh.eDay.dtStartDailyRest;
			Day_StartLastDailyRest = dh.eDay.dtStartLastDailyRest;

			Period_Drive = dh.EpPeriod.TimeDrive;
			Period_Rest = dh.EpPeriod.TimeRest;
			Period_Other = dh.EpPeriod.TimeOther;
			Period_EpochNo = dh.EpPeriod.EpochNo;
			// Period_PrevDrive, Period_PrevRest, Period_EndEvent and Period_DriveSum are written
			// as fixed values, not read from dh.ePeriod.
			Period_PrevDrive = 0; 
			Period_PrevRest = 0; 
			Period_Crew = dh.ePeriod.Crew; 
			Period_StartEvent = dh.ePeriod.StartEvent; 
			Period_EndEvent = DateTime.MinValue;
			Period_DriveSum = 0; 
			Period_RestValidSum = dh.ePeriod.RestValidSum;
			Period_ActivityExternal = dh.ePeriod.ActivityExternal;
			Period_StartPeriod = dh.ePeriod.StartPeriod;
			Period_Stage = dh.ePeriod.PeriodStage;
			Period_RestAllocatable = dh.ePeriod.iRestAllocatable;
			// Refers to the period's own infringement list rather than to a copy.
			Period_Infringements = dh.ePeriod.alInfringments;

			Activity_24hTimeDrive = dh.activities.Time24hDrive;
			Activity_24hTimeRestValid = dh.activities.Time24hRestValid;
			// Invalid 24h rest and the last valid rest are written as 0; WriteBack later hands the
			// totals back through activities.rePop.
			Activity_24hTimeRestInvalid = 0;
			Activity_24hTimeOther = dh.activities.Time24hOther;
			Activity_24hTimeSum = dh.activities.Time24hSum;
			Activity_LastRest = dh.activities.RestLast;
			Activity_LastRestValid = 0;
			Activity_RestCount = dh.activities.RestCount;

			// Holds references to the live activities, not copies.
			foreach(Activity act in dh.activities)
			{
				Activity_ActivitesUsed.Add(act);
			}

			Rest_CompensationArray = dh.restCompensation;
			// infinge writes its infringement flags and times into this snapshot's Infringe_
			// fields.
			dh.infinge.upPop(this);

			InfoLogNewDay = dh.dayRestLog.alLogNewDay;

			ShortRest = dh.shortRestRegister.alShortRest;

			// The collection's Values are copied into a fresh list in enumeration order, so the
			// XML holds a plain list of TWeeklyRest items.
			CandidateWeeklyRest = new ArrayList();
			foreach(TWeeklyRest bookmarks in dh.eWeek.slCandidateWeeklyRest.Values)
			{
				CandidateWeeklyRest.Add(bookmarks);
			}

			// getXml supplies the DomesticPsvXml form that WriteBack passes back through setXml.
			DomesticPsv = dh.domesticPsv.getXml();
		}
	}
}
