/*
 * Tracks one driver day. activity adds minutes to the drive, other and rest counters, marks the
 * day as worked in the week epoch and raises the day type through checkLengthDayDrive when daily
 * drive limits are passed. checkAndTakeDailyRest inspects rests flagged by main.activities
 * (double-manned, split, long, short) to decide whether a valid daily rest was taken; it then
 * calls newDay or reports DayRest_Infringe. checkDayLength reports when drive plus rest plus other
 * exceeds the largest allowed day span. State is shared through main: eWeek counters, ePeriod,
 * infinge, the activity register and the logs.
 */
using System;
using telvavel.dh.dh;
namespace telvavel.dh.dh_07 { public class Ep2_Day : Epoch
		{
		/// <summary>
		/// Raised from normal to ext1 or ext by checkLengthDayDrive; reset to normal when a new
		/// epoch starts.
		/// </summary>
		internal EDayType dayType = EDayType.normal;
		/// <summary>
		/// Day start in main.TimeAbs units; checkInvariant measures the rest window from it, and
		/// StartOfDay turns it into a DateTime.
		/// </summary>
		internal int	iStartOfDay = 0;
		/// <summary>
		/// Set by the first drive of the day so eWeek.iWorkedDays rises once per day; while false,
		/// rests move the day start forward.
		/// </summary>
		internal bool	bWorkingDay = false;
		internal int	iRestThisActivity = 0;
		internal ulong iNewDayRestPointer =0;
		/// <summary>
		/// Id of the activity registered as the latest daily rest, with eLastDayRest its type; zero
		/// means none, and isValidRest accepts a match without testing it again.
		/// </summary>
		internal ulong iDayRestActivityId =0;
		internal EDayRestSimple eLastDayRest = EDayRestSimple.rNull;
		/// <summary>
		/// Snapshot of the previous day's counters and external id; iRestLast is added to iRest in
		/// day-rest infringements.
		/// </summary>
		internal int	iDriveLast = 0;
		internal long	activityExternalLast = 0;
		internal int	iRestLast = 0;
		/// <summary>
		/// Id of the rest taken as a split's second part, handed to the activity register to see
		/// whether the split still holds; zero when no split is active.
		/// </summary>
		internal ulong iSplitRestPointer = 0;
		/// <summary>
		/// Set by checkDayLength when the crew is multi; selects the double-manned rest rules in
		/// checkAndTakeDailyRest until newDay clears it.
		/// </summary>
		internal bool	bDayWithCrew = false;
		/// <summary>
		/// Set once checkDayLength reports, so neither it nor the missing-rest check reports again
		/// before newDay.
		/// </summary>
		internal bool	bRestTooLateInfringement = false;
		private	EDayStartEvent eDayStartEvent = EDayStartEvent.notSet;
		/// <summary>
		/// End time of the latest non-rest activity, where a following rest would begin; newDay
		/// moves it to dtStartLastDailyRest.
		/// </summary>
		internal DateTime	dtStartDailyRest;
		internal DateTime	dtStartLastDailyRest;
		public EDayStartEvent DayStartEvent
		{
			get {return eDayStartEvent;}
		}
		public DateTime StartOfDay
		{
			// Example: TimeAbs 2000 and iStartOfDay 1900 give dtCurrentTime minus 100 minutes.
			get {return main.dtCurrentTime.AddMinutes(iStartOfDay-main.TimeAbs);}
		}

		public EDayType DayType
		{
			get {return dayType;}
		}
		// True for day were rest is attempted after dailyRest is valid, but rest was too short
		internal bool	bDayRestAttempted = false;
		/// <summary>
		/// Set when a rest's iFerry length reaches 1440; checkAndTakeDailyRest consumes it to start
		/// a new day.
		/// </summary>
		public bool	bNewDayByWeekChangeNeed = false;
		/// <summary>
		/// Recomputed on each checkAndTakeDailyRest; true while main.TimeAbs is below 1440,
		/// suppressing day-rest reports and accepting any rest in isValidRest.
		/// </summary>
		private bool	bFirstEverDay = false;

		internal override void rePop(DHXmlSerializer xml)
		{
			this.iDrive = xml.Day_Drive;
			this.iRest = xml.Day_Rest;
			this.iOther = xml.Day_Other;
			this.iEpochNo = xml.Day_EpochNo;
			this.dayType = xml.Day_Type;
			this.iStartOfDay = xml.Day_StartOfDay;
			this.iDayRestActivityId = xml.Day_RestActivityId;
			this.eLastDayRest = xml.Day_LastRestType;
			this.iSplitRestPointer = xml.Day_SplitRestPointer;
			this.bWorkingDay = xml.Day_WorkingDay;
			this.iNewDayRestPointer = xml.Day_NewDayRestPointer;
			this.activityExternal = xml.Day_ActivityExternal;
			this.iDriveLast = xml.Day_DriveLast;
			this.iRestLast = xml.Day_RestLast;
			this.activityExternalLast = xml.Day_ActivityExternalLast;
			this.bDayWithCrew = xml.Day_WithCrewActivities;
			this.bRestTooLateInfringement = xml.Day_RestTooLateInfringement;
			this.dtStartDailyRest = xml.Day_StartDailyRest;
			this.dtStartLastDailyRest = xml.Day_StartLastDailyRest;
			if (xml.Main_LegislationVersion != 7)
			{
				// Version 8 change identfyer types. Allow import of version 7 data
				//  but do not read ident variables.
				this.iDayRestActivityId = 0;
				this.eLastDayRest = EDayRestSimple.rNull;
			}
			
		}
		public Ep2_Day(int iDrive, int iRest, int iOther, DriverHours main, long activityExternal) : 
			base(iDrive, iRest, iOther, main, activityExternal)
		{
			// The day starts at the engine's current absolute time.
			iStartOfDay= main.TimeAbs;
		}
		/// <summary>
		/// Order matters: the pending rest start is retired from periodEndLog before the day change
		/// is logged, and the counters are zeroed after. The period is reset only when asked, and
		/// day-rest infringement state is cleared only with bRestDayInfringe; the four other
		/// infringement states are always cleared.
		/// </summary>
		public void newDay(EDayStartEvent eEvent, bool bSetNewDrivingPeriod, bool bRestDayInfringe)
		{
			eDayStartEvent = eEvent;

			if (this.dtStartDailyRest!= DateTime.MinValue)
			{
				main.periodEndLog.remove(this.dtStartDailyRest,main.dtCurrentTime);
				this.dtStartLastDailyRest = this.dtStartDailyRest;
			}
			main.dayRestLog.logNewDay(eDayStartEvent, 
				main.activities.RestLast,
				main.dtCurrentTime, main.activityExternal, main.TimeAbs);

			newEpoch(0,0,0,main.activityExternal);
			if (bSetNewDrivingPeriod)
			{
				main.ePeriod.reset(0,0,0,main.activityExternal);
			}
			// An extended-day reset that was deferred until the next valid rest is applied here.
			if (main.eWeek.bExtDayResetOnNextValidRest)
			{
				main.eWeek.bExtDayResetOnNextValidRest = false;
				main.eWeek.iExtDayCount =0;
			}
			if (bRestDayInfringe)
			{
				main.infinge.DayRest_SetValid();
			}
			main.infinge.DayDrive_SetValid();
			main.infinge.DomesticDriveHgv_SetValid();
			main.infinge.DomesticDuty_SetValid();
			main.infinge.DomesticDrivePsv_SetValid();

			main.bFirstDayAfterChange = false;
			bDayWithCrew = false;
			bRestTooLateInfringement = false;
			bDayRestAttempted = false;
		}
		/// <summary>
		/// The switch reads main.thisDrive.eNormal, so the drive argument only sets
		/// dtStartDailyRest and the ferry check. Drive counts only outside single scope, while
		/// other and rest always count.
		/// </summary>
		public override void activity(EDrive drive, int iMinutes, ECrew crew, DateTime dt)
		{
			if (activityExternal == 0)
			{
				activityExternal = main.activityExternal;
			}
			if (activityExternalLast == 0)
			{
				activityExternalLast = main.activityExternal;
			}
			if (drive != EDrive.none)
			{
				this.dtStartDailyRest = dt.AddMinutes(iMinutes);
			}
			if (drive == EDrive.none
				&& main.activityLength.iFerry >= 1440)
			{
				this.bNewDayByWeekChangeNeed = true;
			}
			switch(main.thisDrive.eNormal)
			{
				case EDrive.daily:
					if (main.scope!=EScope.single)
					{
						iDrive+=iMinutes;
						if (!bWorkingDay)
						{
							bWorkingDay = true;
							main.eWeek.iWorkedDays++;
						}
					}
					iRestThisActivity  =0;
					break;
				case EDrive.other:
					iOther+=iMinutes;
					iRestThisActivity  =0;
					break;
				case EDrive.none:
					iRest+=iMinutes;
					if (!bWorkingDay)
					{
						// Until drive starts, each rest pushes the day start to its end, so the
						// day begins after the last rest before the first drive.
						this.iStartOfDay = main.TimeAbs+iMinutes;
					}
					// A rest of iFerry 300 or more marks an attempted rest, which checkDayLength
					// treats as a partial day rest.
					if (main.activityLength.iFerry >= 300)
					{
						bDayRestAttempted = true;
					}

					break;

			}
			if (main.thisDrive.eNormal == EDrive.daily)
			{
				checkLengthDayDrive(iMinutes);
			}
		}

		/// <summary>
		/// Escalates the day type with goto so one call can go normal → ext1 → ext. Each drive on
		/// an ext day reports again unless neither ferry drive is set and iFerry is at least 540.
		/// Example: with a limit of 100 and iDrive 130 after 40 minutes, the time becomes current +
		/// 40 + 100 - 130 = +10.
		/// </summary>
		private void checkLengthDayDrive(int iMinutes)
		{
			DateTime	dtInfrigementDrivingStart = main.dtCurrentTime;
			switch (dayType)
			{
				case EDayType.ext:
					if (main.thisDrive.eFerry != EDrive.none 
						|| main.lastDrive.eFerry != EDrive.none 
						|| main.activityLength.iFerry < 540)
					{
						main.infinge.DayDrive_Infringe(dtInfrigementDrivingStart, iDrive,
							iRest, activityExternalLast);
					}
					break;
				case EDayType.ext1:
					if (iDrive > Const.cMaxDriveDayExt.iValue)
					{
						// Extended too much - infringe and go to> ext.
						dtInfrigementDrivingStart = dtInfrigementDrivingStart.AddMinutes(
							iMinutes+Const.cMaxDriveDayExt.iValue-iDrive);
						dayType = EDayType.ext;
						goto case EDayType.ext;
					}
					break;
				case EDayType.normal:
					if (iDrive > Const.cMaxDriveDay.iValue)
					{
						// Was normal day. Extended drive?
						if (main.eWeek.iExtDayCount<Const.cMaxExtDriveCount.iValue)
						{
							main.eWeek.iExtDayCount++;
							dayType = EDayType.ext1;
							goto case EDayType.ext1;
						}
						else
						{
							// Ext day limmit to miss.
							// Dirve to extended.
							dtInfrigementDrivingStart = dtInfrigementDrivingStart.AddMinutes(
								iMinutes+Const.cMaxDriveDay.iValue-iDrive);
							dayType = EDayType.ext;
							goto case EDayType.ext;
						}
					}
					break;
			}
		}
		public override DateTime dtEndLastDailyRest
		{
			// Based on dtStartLastDailyRest, which newDay sets from the pending rest start.
			get 
			{
				DateTime dtEndDailyRest;
				switch(eLastDayRest)
				{
					case EDayRestSimple.rLong: 
						// A long rest ends 11 hours after its start, any other rest 9 hours after.
						dtEndDailyRest = this.dtStartLastDailyRest.AddHours(11);
						break;
					default:
						dtEndDailyRest = this.dtStartLastDailyRest.AddHours(9);
						break;
				}
				return dtEndDailyRest;
			}
		}
		public void checkAndTakeDailyRest()
		{
			bool bTooManyShortRest = false;

			// Work after a rest of at least cMinWeeklyRestReduced resets the week's short-rest
			// count; the flag then keeps the short rest found below from being counted again.
			if (main.thisDrive.eNormal != EDrive.none
				&& main.lastDrive.eNormal == EDrive.none
				&& main.iRestThisActivity >= Const.cMinWeeklyRestReduced.iValue)
			{
				// D13 regular week completed.
				main.eWeek.iShortDayRestCount = 0;
				bTooManyShortRest = true;
			}

			if (main.thisDrive.eFerry != EDrive.none
				&& bNewDayByWeekChangeNeed)
			{
				// D13 reduced week completed.
				main.eDay.newDay(EDayStartEvent.weeklyRestReduced, true, true);
				bNewDayByWeekChangeNeed = false;
				return;
			}
			bool bRestTooLate = false;
			bool bRestInfrange = false;
			bool	bDayRestTaken = true;
			bool	bSplitRestTakenDayChanged = false;
			if (main.TimeAbs < 1440)
			{
				// First ever day.
				// Do not infringe Daily Rest.
				this.bFirstEverDay = true;
			}
			else
			{
				this.bFirstEverDay = false;
			}
			// Nothing to decide unless this or the last ferry drive is set.
			if (main.thisDrive.eFerry == EDrive.none
				&& main.lastDrive.eFerry == EDrive.none)
			{
				return;
			}
			// Find flags in Activity register.
			main.activities.findDayRestFlags();
			Activity actLast = main.activities.getTailActivity();

			// Crew days are decided only by the double-manned rest in a window of 1800, and both
			// outcomes return. Success registers the rest but starts a new day only when that rest
			// is the last activity; failure clears the registration, reports unless first day and
			// restarts the day now.
			if (this.bDayWithCrew)
			{
				if (
						isValidRest(
							main.activities.ActDayRestDoubleManned, 
							false,Const.cMultiManMinDayRest.iValue, 1800,
							ref bRestTooLate, ref bRestInfrange,
							EDayRestSimple.rCrew)
					)
				{
					this.iSplitRestPointer = 0;
					this.eLastDayRest = EDayRestSimple.rCrew;
					if (main.activities.ActDayRestDoubleManned.id == actLast.id)
					{
						// Day rest at end of activities.
						newDay(EDayStartEvent.shortCoDriver, true, false);
					}
					return;
				}
				else
				{
					this.iDayRestActivityId = 0;
					this.eLastDayRest = EDayRestSimple.rNull;
					this.iSplitRestPointer = 0;
					if (!bFirstEverDay)
					{
						main.infinge.DayRest_Infringe(main.dtCurrentTime,iDrive,
							iRest+iRestLast,activityExternalLast,bRestTooLate,bRestInfrange);
					}
					iStartOfDay = main.TimeAbs;
					return;
				}

			}	

			
			// A split that still holds counts as a daily rest for the final check.
			if (main.activities.isSplitRestStillValid(this.iSplitRestPointer))
			{
				bDayRestTaken = false;
			}
			Activity actLastDayRest;
			Activity actLastDayRestShortLast;
			// A newly completed split starts the new day and registers its second part, which
			// blocks later day changes in this call.
			if (main.activities.isNewSplitRestPossible(
					this.iSplitRestPointer,
					out actLastDayRest,out actLastDayRestShortLast,actLast, iStartOfDay))
			{
				bSplitRestTakenDayChanged = true;
				bDayRestTaken = false;
				newDay(EDayStartEvent.longDaySplitRest, true,true );
				this.iDayRestActivityId = actLastDayRestShortLast.id;
				this.eLastDayRest = EDayRestSimple.rSplit;
				this.iSplitRestPointer = actLastDayRestShortLast.id;
			}


				  
			if (
					isValidRest(  main.activities.ActDayRestLong,
					false,Const.cMinDayRestLong.iValue, 1440,
						ref bRestTooLate,ref bRestInfrange,
						EDayRestSimple.rLong)
				)
			{
				// A valid long rest suppresses the missing-rest report only when the last
				// registered rest was not short.
				if (this.eLastDayRest != EDayRestSimple.rShort)
				{
					bDayRestTaken = false;
				}

				if (main.activities.ActDayRestLong.id == actLast.id
					&& !bSplitRestTakenDayChanged )
				{
					// Day rest at end of activities.
					newDay(EDayStartEvent.longDay, true,true );
					bSplitRestTakenDayChanged = true;
					eLastDayRest = EDayRestSimple.rLong;
					this.iSplitRestPointer = 0;
					bDayRestTaken = false;
				}
			}



			// Short rests are limited by cMaxShortDayRestCount inside isValidRest. Only a short
			// rest that is the last activity, with no day change yet in this call, changes the
			// day; the week count picks the start event.
			if (
				isValidRest(main.activities.ActDayRestShortLast,
				true,Const.cMinDayRestShort.iValue,1440,
					ref bRestTooLate,ref bRestInfrange,
				EDayRestSimple.rShort)
				)
			{
				bDayRestTaken = false;

				if (main.activities.ActDayRestShortLast.id == actLast.id
					&& !bSplitRestTakenDayChanged)
				{
					// Day rest at end of activities.

					bSplitRestTakenDayChanged = true;
					if (eLastDayRest == EDayRestSimple.rShort)
					{
						// A second short rest within 24 hours of the last daily rest start is
						// treated as the same rest.
						if ((main.dtCurrentTime - this.dtStartLastDailyRest).TotalHours<24)
						{
							// double short daily rest within 24 hours.
							// Do not increment short day rest count
							// It is the same logical daily rest,
							// 30/10/2007 case:
							// 3000000512 time for daily Rest 5:00:00 to 6:38:00
							// 3000000517 time for daily Rest 6:38:00 to 7:11:00
							bTooManyShortRest = true;
						}

					}
					if (!bTooManyShortRest)
					{
						main.eWeek.iShortDayRestCount++;
					}
					main.shortRestRegister.takeShortRest((ulong)this.activityExternal);
					switch (main.eWeek.iShortDayRestCount)
					{
						case 1:
							newDay(EDayStartEvent.shortDay1, true,true );
							break;
						case 2:
							newDay(EDayStartEvent.shortDay2, true,true );
							break;
						case 3:
							newDay(EDayStartEvent.shortDay3, true,true );
							break;
						default:
							newDay(EDayStartEvent.shortDay, true,true );
							break;
					}
					this.iDayRestActivityId = main.activities.ActDayRestShortLast.id;
					this.eLastDayRest = EDayRestSimple.rShort;
					this.iSplitRestPointer = 0;
				}
			}
			// No qualifying rest after drive. Only when the last ferry drive is none and the rest
			// in this activity reaches 360, with the whole rest below cMinDayRestShort, is the
			// report a short rest rather than a late one.
			if (bDayRestTaken && iDrive >0)
			{
				int iMinToInfringed;
				if (
					main.lastDrive.eFerry != EDrive.none
					|| main.iRestThisActivity < 360
					)
				{
					iMinToInfringed = 0;
				}
				else
				{
					iMinToInfringed = 1;
				}
				bool bMinimunRestTime = (iMinToInfringed>0);

				if (bMinimunRestTime && iRest <Const.cMinDayRestShort.iValue)
				{
					// Whole rest shorter than 9 hours
					// Is infringed as cMinDayRestShort.
					bRestTooLate = false;
				}
			

				// Registration is cleared and the day restarts now; the report is skipped on the
				// first day or after checkDayLength reported.
				this.iDayRestActivityId = 0;
				this.iSplitRestPointer = 0;
				this.eLastDayRest = EDayRestSimple.rNull;
				if (!bFirstEverDay && !bRestTooLateInfringement)
				{
					main.infinge.DayRest_Infringe(main.dtCurrentTime,iDrive,
						iRest+iRestLast,activityExternalLast,bRestTooLate,bRestInfrange);
				}
				iStartOfDay = main.TimeAbs;
			}
		}
		/// <summary>
		/// The limit is the largest that applies: 1260 for a crew day, 900 when under three short
		/// rests were used or a split is possible, else 780. Example: crew day, 1300 worked →
		/// reported 40 minutes before now.
		/// </summary>
		public void checkDayLength()
		{
			if (main.lastDrive.eFerry == EDrive.none)
			{
				return;
			}
			int iTotalLimit = 0;
			int iHoursWorked = iDrive+iRest + iOther;
			if (main.crew == ECrew.multi)
			{
				bDayWithCrew = true;
			}
			string sMessage = string.Empty;
			if (bDayWithCrew)
			{
				iTotalLimit = 1260;
				if (sMessage !=string.Empty)
				{
					sMessage+=", ";
				}
				sMessage+="Crew";
			}
			if (main.eWeek.iShortDayRestCount<3)
			{
				if (iTotalLimit < 900)
				{
					iTotalLimit = 900;
				}
				if (iTotalLimit>=iHoursWorked)
				{
					if (sMessage !=string.Empty)
					{
						sMessage+=", ";
					}
					sMessage+="Short";
				}
			}
			if (main.activities.isAnySplitRestPossible())
			{
				if (iTotalLimit < 900)
				{
					iTotalLimit = 900;
				}
				if (iTotalLimit>=iHoursWorked)
				{
					if (sMessage !=string.Empty)
					{
						sMessage+=", ";
					}
					sMessage+="Split";
				}
			}
			
			if (iTotalLimit < 780)
			{
				iTotalLimit = 780;
			}
			if (iHoursWorked <=780)
			{
				if (sMessage !=string.Empty)
				{
					sMessage+=", ";
				}
				sMessage+="Long";
			}

			if (iTotalLimit >= iHoursWorked)
			{
				return;
			}
			if (bFirstEverDay)
			{
				return;
			}
			if (this.iDrive == 0 && main.thisDrive.eFerry != EDrive.daily)
			{
				// FERRY or TUNNEL crossing
				// when setting driver to check shift control.
				return;
			}

			if (bRestTooLateInfringement)
			{
				// Rest Too Late infringement already has occured.
				// Do not report another.
				return;
			}


			int iCurrentDrive = iDrive;
			if (main.thisDrive.eFerry == EDrive.daily && iCurrentDrive==0)
			{
				// Before this loop there is drive time
				// driver probably sett driver to check shift control.
				// 0 Driving minutes will desteroy the Infringement in WD.
				iCurrentDrive=1;
			}
			// With a partial rest the time is the start of that rest and both flags are false;
			// otherwise it is the moment the limit was crossed, reported as rest too late.
			if (this.bDayRestAttempted && iHoursWorked>540)
			{
				// Partial day rest.
				// Use Main Restart Counter for Infringement.
				// ActivityLength.iFerry is the rest
				main.infinge.DayRest_Infringe(
					main.dtCurrentTime.AddMinutes(-main.activityLength.iFerry),
					iCurrentDrive,
					iRest+iRestLast,activityExternalLast,false,false);
			}
			else
			{
				// No Day rest.
				// Use this Epoch count for infringement
				main.infinge.DayRest_Infringe(
					main.dtCurrentTime.AddMinutes(iTotalLimit - iHoursWorked),
					iCurrentDrive,
					iRest+iRestLast,activityExternalLast,true,false, iTotalLimit,iHoursWorked);
					
			}
			// Blocks further day-length and missing-rest reports until newDay.
			bRestTooLateInfringement = true;
			this.iStartOfDay = main.TimeAbs; // Start a new period to avoid double infringements.
		}

		/// <summary>
		/// Callers pass bRestInfrange as the second ref argument, so it is set when too many short
		/// rests were used. The checks run in order: null fails, an already registered rest passes,
		/// a short rest at the count limit fails, and the first day passes before the window check.
		/// </summary>
		private bool isValidRest(Activity actCandidateRest, bool bShortRest, int iValidRestTime, int iDayLength,
			ref bool bRestTooLate, ref bool bTooManyShortRest,
			EDayRestSimple eRestType)
		{
			bRestTooLate = false;
			if (actCandidateRest == null)
			{
				return false;
			}
			if (actCandidateRest.id == iDayRestActivityId
				&& iDayRestActivityId !=0
				&& this.eLastDayRest == eRestType)
			{
				// Rest already registered.
				return true;
			}
			if (bShortRest && main.eWeek.iShortDayRestCount>= Const.cMaxShortDayRestCount.iValue)
			{
				// To many Short .
				bTooManyShortRest = true;
				return false;
			}
			if (bFirstEverDay)
			{
				// Short rest OK 
				return true;
			}
			if (main.dtCurrentTime.Year == 2007
				&& main.dtCurrentTime.Month == 4
				&& main.dtCurrentTime.Day < 13)
			{
				// Law change 1/1/2007
				// Raise the white flag 
				// !!!!!!
				// ignore all short rest taken up to the 12 of April 2007
				// to make the Delphic ignore flaw in this code.
				return true;
			}

			if (!checkInvariant(actCandidateRest,iValidRestTime,iDayLength,ref bRestTooLate))
			{
				// Passed tests so far
				// and is too late (Misser day rest infringement)
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rest start is iStartTime + iTime - iOrigTime; latest allowed start is iStartOfDay +
		/// iDayLength - iValidRestTime, e.g. 1000 + 1440 - 540 = 1900, so a rest starting at 1901
		/// fails and sets bRestTooLate.
		/// </summary>
		protected bool checkInvariant(Activity act,int iValidRestTime, int iDayLength,ref bool bRestTooLate)
		{
			int iRestStartTime = act.iStartTime + act.iTime - act.iOrigTime;
				
			int iRestMaxStart = iStartOfDay +iDayLength -iValidRestTime;
			if (iRestStartTime > iRestMaxStart)
			{
				// Miss extended recovery window
				// for MinimumDayRest. Violation. Not a valid day rest.
				bRestTooLate = true;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Copies this day's drive and rest and the current external id into the Last fields used
		/// in day-rest reports.
		/// </summary>
		protected override void newEpochPreExtra()
		{
			iDriveLast = iDrive;
			iRestLast = iRest;
			activityExternalLast = main.activityExternal;
		}
		/// <summary>
		/// Same resets as newEpochExtra: day start now, normal type, no rest this activity, not a
		/// working day.
		/// </summary>
		protected override void resetExtras()
		{
			this.iStartOfDay = main.TimeAbs;
			this.dayType = EDayType.normal;
			this.iRestThisActivity = 0;
			this.bWorkingDay = false;
		}
		protected override void newEpochExtra()
		{
			iStartOfDay = main.TimeAbs;
			dayType = EDayType.normal;
			iRestThisActivity  =0;
			bWorkingDay = false;
		}
		/// <summary>
		/// A day epoch reports no excess drive or rest; limits are enforced in checkLengthDayDrive
		/// and checkDayLength instead.
		/// </summary>
		public override int getExcessDrive()
		{
			return 0;
		}
		public override int getExcessRest()
		{
			return 0;
		}





	}
}
