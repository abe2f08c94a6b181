using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

using telvavel.dh.dh;

namespace telvavel.dh.dh_07
{
	public class DriverHours : DriverHoursBase
	{
		public static int UseCounter { get { return iUseCounter; } }
		
		#region infrastructure things
		/// <summary>
		/// -1 and MinValue mean "no previous step". The first increment skips the consistency
		/// checks.
		/// </summary>
		private int iLastTime = -1;
		private DateTime dtLastTime = DateTime.MinValue;

		/// <summary>Time now, in minutes</summary>
		private int iTimeAbs = 0;
		public int TimeAbs { get { return iTimeAbs; } }
		public void setTime(int iTime) { iTimeAbs = iTime; }

		private void incrementTime(int iMinutes)
		{
			if (iMinutes < 0)
				throw new Exception("Cannot decrement time: iMinutes = " + iMinutes);

			dtCurrentTime += TimeSpan.FromMinutes(iMinutes);
			iTimeAbs += iMinutes;

			// Checks that iTimeAbs and dtCurrentTime advance together by exactly iMinutes. Any
			// drift throws.
			if (iLastTime != -1 && iTimeAbs - iLastTime != iMinutes)
				throw new Exception("Time error.  Last: " + iLastTime +
					", This: " + iTimeAbs + ", Diff: " + (iTimeAbs - iLastTime) +
					", Expected: " + iMinutes);

			if (dtLastTime != DateTime.MinValue)
			{
				TimeSpan tsDiff = dtCurrentTime.Subtract(dtLastTime);
				if ((int)tsDiff.TotalMinutes != iMinutes)
					throw new Exception("Time error.  Last: " + dtLastTime.ToString("yyyy-MM-dd HH:mm")
						+ ", This: " + dtCurrentTime.ToString("yyyy-MM-dd HH:mm") + ", Diff: " +
						tsDiff.TotalMinutes + ", Expected: " + iMinutes);
			}

			iLastTime = iTimeAbs;
			dtLastTime = dtCurrentTime;
		}

		internal string GetTime()
		{
			return GetTime(TimeAbs);
		}

		/// <summary>
		/// Formats absolute minutes as week/day/hour/minute. For example, 11,610 gives 1w1d01h30m.
		/// </summary>
		internal static string GetTime(int t)
		{
			return string.Format("{0}w{1}d{2:00}h{3:00}m",
				t / (7 * 1440),
				(t / 1440) % 7,
				(t / 60) % 24,
				t % 60);
		}

		public override void Xml2File(string sFileName)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(DHXmlSerializer));
			TextWriter tw = new StreamWriter(sFileName);
			serializer.Serialize(tw, xml);
			tw.Close();
		}

		public override string Xml2String()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(DHXmlSerializer));
			StringWriter str = new StringWriter();
			serializer.Serialize(str, xml);
			return str.ToString();
		}

		private void loadXmlFile(string sFileName)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(DHXmlSerializer));
			// Unknown nodes and attributes are ignored, so older or newer XML still loads.
			serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
			serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);

			using (FileStream fs = new FileStream(sFileName, FileMode.Open))
			{
				DHXmlSerializer xml = (DHXmlSerializer)serializer.Deserialize(fs);
				xml.WriteBack(this);
			}
		}


		private void loadXmlString(string sXML)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(DHXmlSerializer));
			serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
			serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);

			StringReader str = new StringReader(sXML);
			DHXmlSerializer xml = (DHXmlSerializer)serializer.Deserialize(str);
			xml.WriteBack(this);
		}

		private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
		{
		}

		private void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
		{
		}

		#endregion

		#region Public properties
		internal DomesticHgv domesticHgv;
		internal DomesticPsv domesticPsv;
		internal ActivityDay activities;
		internal Ep1_Period ePeriod;
		internal Ep2_Day eDay;
		internal Ep3_Week eWeek;
		internal RestCompensation restCompensation;
		internal ECrew crew;
		internal long activityExternal;
		internal long activityExternalPrev;
		internal Infringments infinge;
		private ERuleType eRuleType;
		internal TDrive lastDrive = new TDrive();
		internal TDrive thisDrive = new TDrive();
		internal int iRestThisActivity = 0;
		internal bool bFirstPeriodThisWeek = false;		// Required for rest in 1st drive period
		internal TTime activityLength = new TTime();

	
		public Alarms getAlarms(){ return alarms; }

		public EDrive CurrentActivity{ get { return thisDrive.eNormal; } }

		internal TTime activityLengthLast = new TTime();
		
		/// <summary>Epoch 1 - period, e.g rest, drive or other</summary>
		public Epoch EpPeriod{get{return ePeriod;}}
		/// <summary>Epoch 2 - day, e.g rest, drive or other</summary>
		public Epoch EpDay	{get{return eDay;}}
		/// <summary>Epoch 3 - week, e.g rest, drive or other</summary>
		public Epoch EpWeek	{get{return eWeek;}}

		/// <summary>
		/// Builds a new snapshot on each read, capturing the current state.
		/// </summary>
		public DHXmlSerializer xml{get{return new DHXmlSerializer(this);}}
		public ActivityDay Activities {get{return activities;}}
		internal uint iPrevAlarms = 0;

		internal WeekRestStats weekRestStats = new WeekRestStats();
		public override EpochBase Epoch_Day {get {return eDay;}}
		public override EpochBase Epoch_Period {get { return ePeriod;}}
		public override EpochBase Epoch_Week {get {return eWeek;}}

		internal System.DateTime convertITime2DateTime(int iTime)
		{
			// Converts absolute minutes to a date by taking the offset from now. For example,
			// iTime 30 below iTimeAbs gives 30 minutes earlier.
			int iDeltaTime = iTime - iTimeAbs;
			return dtCurrentTime.AddMinutes(iDeltaTime);
		}

		public ERuleType RuleType { get { return eRuleType; } }
		#endregion

		#region Constructors

		public DriverHours(string sXML, EXmlType xType)
		{
			activities = new ActivityDay(this);
			ePeriod = new Ep1_Period(0, 0, 0, this, 0);
			eDay = new Ep2_Day(0, 0, 0, this, 0);
			eWeek = new Ep3_Week(0, 0, 0, this, 0);
			restCompensation = new RestCompensation(this);
			infinge = new Infringments(this);
			domesticHgv = new telvavel.dh.dh_07.DomesticHgv(this);
			domesticPsv = new telvavel.dh.dh_07.DomesticPsv(this);
			// Every sub-object must exist before the load, because WriteBack writes into them.
			alarms.clear();

			if (xType == EXmlType.File)
			{
				loadXmlFile(sXML);
			}
			else
			{
				loadXmlString(sXML);
			}

			iUseCounter++;
		}

		/// <summary>
		/// The dtStart parameter must refer to the time at the beginning of
		/// the week, e.g. Monday 0000, local.
		/// </summary>
		public DriverHours(DateTime dtStart)
		{
			dtCurrentTime = dtStart;
			infinge = new Infringments(this);
			activities = new ActivityDay(this);
			ePeriod = new Ep1_Period(0, 0, 0, this, 0);
			eDay = new Ep2_Day(0, 0, 0, this, 0);
			eWeek = new Ep3_Week(0, 0, 0, this, 0);
			domesticHgv = new telvavel.dh.dh_07.DomesticHgv(this);
			domesticPsv = new telvavel.dh.dh_07.DomesticPsv(this);
			alarms.clear();
			restCompensation = new RestCompensation(this);
			iUseCounter++;
		}

		#endregion

		#region Endrun stuff

		/// <summary>
		/// Call at the end of a run.
		/// </summary>
		public override void endRun()
		{
			alarms.clear();
			ePeriod.endRun();
			domesticPsv.fireOutstandingAlarms();
		}
		#endregion

		#region Epoch methods
		public void ClearDown() { activities.flushActivities(); }
		private static int iUseCounter = 0;
		#endregion

		#region Assorted methods and properties

		public override int Metric_DailyDriveDaysAvailable { get { return 0; } }
		public override int Metric_DriveAvailableToday
		{
			get
			{
				int iToday = 0;
				// Once the week's extended days are used, today falls back to the normal daily
				// limit.
				if (eWeek.iExtDayCount >= Const.cMaxExtDriveCount.iValue)
				{
					iToday = Const.cMaxDriveDay.iValue - eDay.TimeDrive;
				}
				else
				{
					iToday = Const.cMaxDriveDayExt.iValue - eDay.TimeDrive;
				}
                // Cannot return drive available today greater than what is available this fortnight!
                int iFort = Metric_DriveAvailableFortnight;
                if (iToday > iFort)
                    iToday = iFort;

				if (iToday < 0)
					iToday = 0;
				return iToday;
			}
		}

		public override int Metric_DriveAvailableTomorrow
		{
			get
			{
                int iTom = 0;
				if (eWeek.iExtDayCount >= Const.cMaxExtDriveCount.iValue)
				{
					iTom = Const.cMaxDriveDay.iValue;
				}
				else
				{
                    iTom = Const.cMaxDriveDayExt.iValue;
				}
                // Cannot return drive available tomorrow greater than what is available this fortnight!!
                int iFort = Metric_DriveAvailableFortnight;
                if(iTom > iFort)
                    iTom = iFort;
				if (iTom < 0)
					iTom = 0;
				return iTom;
			}
		}

		public override int Metric_DriveAvailableFortnight
		{
			get
			{
				// The fortnight allowance is the limit minus last week's drive and this week's
				// drive, floored at 0.
				int iFort = Const.cMaxDriveFort.iValue - eWeek.iDriveLast - eWeek.TimeDrive;
				if (iFort < 0)
					iFort = 0;

				return iFort;
			}
		}

		public override int Metric_WeekRestRequiredThisWeek
		{
			get
			{
				DateTime dtSunday = dtCurrentTime;
				// Strips the hours and minutes to reach midnight today. Seconds and smaller parts
				// are kept.
				dtSunday = dtSunday.AddHours(-dtCurrentTime.Hour);		// midnight today
				dtSunday = dtSunday.AddMinutes(-dtCurrentTime.Minute);	// midnight today

				// I want the value of 'first day of this week', where everything after 'today' is in the
				// future, & therefore restCompensation values don't count.  In order to get this, I first
				// get the upcoming saturday, then subtract three weeks.  Then calculate the difference
				// between these two dates.
				DateTime dtSat = dtSunday.AddDays(6 - (int)dtSunday.DayOfWeek);
				DateTime dtLim = dtSat.AddDays(-21);	// three weeks ago

				// Find the relevant restCompensation values
				int iComp = 0;
				foreach (RestCompensationPeriod rcp in restCompensation.restCompPeriods)
				{
					// Only compensation periods with a set type that ended before dtLim are
					// counted.
					if (rcp.compType != default(ERestCompensationType) &&
						rcp.tStart.AddMinutes(rcp.iLength) < dtLim)
					{
						iComp += rcp.iLength;
					}
				}

				// Find required rest
				if (iComp == 0)
					return Const.cMinWeeklyRestReduced.iValue;
				return Const.cMinWeeklyRest.iValue + iComp;
			}
		}

		public override int Metric_LongDaysWorkedThisWeek
		{
			get{return eWeek.iExtDayCount;}
		}

		public override int Metric_ShortDayRestTakenThisWeek
		{
			get{return eWeek.iShortDayRestCount;}
		}

		public DateTime StartOfDay { get { return eDay.StartOfDay; } }

		public EDayStartEvent DayStartEvent { get { return eDay.DayStartEvent; } }

		#endregion


		//used to alltow for formattting times into NZST, ie converting minutes to acutal datetime.
		internal string timeConvert(int t)
		{
			// Offset from now in minutes. For example, t = iTimeAbs - 60 shows the time an hour
			// ago.
			TimeSpan ts = new TimeSpan(0, 0, t - iTimeAbs, 0, 0);
			return (this.dtCurrentTime + ts).ToString("yyyy-MM-dd HH:mm");
		}
		internal string timeNice(int t)
		{
			TimeSpan ts = new TimeSpan(0, 0, t, 0, 0);
			// Total hours can exceed 24. For example, 1,530 minutes gives 25:30.
			return string.Format("{0:0}:{1:00}", (int)ts.TotalHours, ts.Minutes);
		}

		public override int MeanWeekRestInterval { get { return weekRestStats.getAverageInterval; } }
		public override int MeanWeekRestLength { get { return weekRestStats.getAverageLength; } }
		internal ArrayList alWeekRestTests = new ArrayList();
		public override IWeekRestTest[] WeekRestTests { get { return (IWeekRestTest[])alWeekRestTests.ToArray(typeof(IWeekRestTest)); } }

		public WeekRestLog weekRestLog = new WeekRestLog();	// Just used for logging reporting
		public DayRestLog dayRestLog = new DayRestLog();			// used for logging purposes
		internal bool ferryFlag = false;
		internal PeriodEndLog periodEndLog = new PeriodEndLog();

		public PeriodEnd[] getPeriodEnds { get { return periodEndLog.getBreaks; } }
		internal bool bFirstDayAfterChange = false;

		#region Activity code
		/// <summary>
		/// Makes the activity occur for a specified number of minutes.
		/// 
		/// Sequentially guarantees that time is sequential, guarantees that a time
		/// increment passes at the end.
		/// </summary>
		/// <param name="drive">drive | duty activity?</param>
		/// <param name="iMinutes">Number of minutes for which the activity occurs</param>
		/// <param name="crew">are they the only person operating the vehicle?</param>
		public override void activity(EDrive drive, int iMinutes, ECrew crew, 
			long activityExternal, ERuleType eRuleType, bool ferryFlag, string compCode, int memCode)
		{
			// Arg check
			if (iMinutes < 0)
				throw new Exception("Bad activity passed with time of " + iMinutes +
					" minutes.\r\nDrive = " + drive + ", crew = " + crew +
					", activity = " + activityExternal + "\r\ncompCode = " + compCode +
					", memCode = " + memCode);

			this.eRuleType = eRuleType;
			this.ferryFlag = ferryFlag;

			this.crew = crew;
			activityExternalPrev = this.activityExternal;
			this.activityExternal = activityExternal;

			// Import bit
			iPrevAlarms = alarms.intAlarms;
			alarms.clear();

			DateTime endDt = dtCurrentTime.AddMinutes(iMinutes);

			// Might contains a week transition, so need to check for this ...
			// Cases:  Both times are Sunday, new week starts.
			//		   Original time is saturday, splices to next week
			int iDayOfWeek = (int)endDt.DayOfWeek;
			// Shifts DayOfWeek so that Monday is 0 and Sunday is 6.
			iDayOfWeek -= 1;
			if (iDayOfWeek < 0)
				iDayOfWeek += 7;					
			DateTime dtMonday = endDt.Date.Subtract(new System.TimeSpan(iDayOfWeek,0,0,0));
			dtMonday = new DateTime(dtMonday.Year, dtMonday.Month, dtMonday.Day);
			// The activity ends in a new week. newWeek splits it, and the weekly rest check runs
			// later.
			if (endDt.Date != dtCurrentTime.Date && endDt >= dtMonday && dtCurrentTime < dtMonday)
			{
				// Spans at least two weeks
				newWeek(dtMonday, endDt, drive, iMinutes);
				// This returns before the weekly rest check below, so that check waits for the
				// next non-break activity.
				return;
			}
			else
			{
				// Normal operation
				activityParse(drive, iMinutes, crew);
			}

                // The weekly rest check is deferred until work resumes after a week change, so the
                // rest is measured complete.
                if (bCheckWeeklyRestNeeded && drive != EDrive.Break)
                {
                    eWeek.checkWeeklyRest();
                    bCheckWeeklyRestNeeded = false;
                    restCompensation.testRestCompensation();
                }
		}
        internal bool bCheckWeeklyRestNeeded = false;

		private void newWeek(DateTime dtMonday, DateTime endDt, EDrive drive, int iMinutes)
		{
			// Minutes after Monday 00:00 go to the new week. The remainder goes to the old week.
			int iMinutes2 = (int)endDt.Subtract(dtMonday).TotalMinutes;

			bCheckWeeklyRestNeeded = true;

			activityParse(drive, iMinutes - iMinutes2, crew);			// This applies to old week
			// Must run after the old week's share has been parsed and before newEpoch resets the
			// week.
			domesticPsv.doWeekStart();			// Must happen before new week is created
			if (eWeek.dtWeekError != DateTime.MinValue)
				infinge.WeekDriveHours_Infringe(
					eWeek.dtWeekError, eWeek.TimeDrive);
			if (eWeek.dtFortnightError != DateTime.MinValue)
				infinge.FortDrive_Infringe(eWeek.dtFortnightError, eWeek.TimeDrive + eWeek.iDriveLast);
			// Cleared so that errors already reported are not raised again in the new week.
			eWeek.dtWeekError = DateTime.MinValue;				// Clear these two values
			eWeek.dtFortnightError = DateTime.MinValue;
			eWeek.newEpoch(0, 0, 0, activityExternal);

			eWeek.iTimeAtStartOfWeek = iTimeAbs;


			bFirstPeriodThisWeek = true;
			activityParse(drive, iMinutes2, crew);					// This applies to new week
		}

		/// <summary>Does vanilla work on the activity.  Small details, or inherently 'small' details
		/// may be reserved for resetDriveHours()</summary>
		private void activityParse(EDrive drive, int iMinutes, ECrew crew)
		{
			if (iMinutes < 0)
				throw new Exception("Denied request to decrement time by " + iMinutes + " minutes.");

			// lastDrive must be shifted before thisDrive is set. The domestic PSV code and the
			// run-length logic read it.
			lastDrive.eNormal = thisDrive.eNormal;
			lastDrive.eFerry = thisDrive.eFerry;
			thisDrive.eNormal = drive;
			// On a ferry, time counts as a break for the day and ferry totals. The eNormal value
			// still records the real activity.
			if (ferryFlag)
				thisDrive.eFerry = EDrive.Break;
			else
				thisDrive.eFerry = drive;


			// Epochs that are not yet tagged take the current external activity id.
			if (ePeriod.ActivityExternal == 0)
				ePeriod.ActivityExternal = activityExternal;
			if (eWeek.ActivityExternal == 0)
				eWeek.ActivityExternal = activityExternal;
			if (eDay.ActivityExternal == 0)
				eDay.ActivityExternal = activityExternal;

			eWeek.allocateWeeklyRest();
			eDay.checkDayLength();
			eDay.checkAndTakeDailyRest();

			activities.add(thisDrive.eFerry, iMinutes, activityExternal);


			if (drive == EDrive.Break)
				iRestThisActivity += iMinutes;
			else
				iRestThisActivity = 0;

			// In UK scope, run lengths are accumulated. When the activity changes, the finished
			// run is saved to activityLengthLast, which DomesticPsv reads as the rest length.
			if (scope == EScope.Uk)
            {
                if (thisDrive.eNormal == lastDrive.eNormal)        // normal activity same as last one
                    activityLength.iNormal += iMinutes;
                else
                {
                    activityLengthLast.iNormal = activityLength.iNormal;
                    activityLength.iNormal = iMinutes;
                }
            }
            else
            {
                if (thisDrive.eNormal != lastDrive.eNormal)
                    activityLength.iNormal = 0;
            }

            if (scope == EScope.Uk)
            {
                if (thisDrive.eFerry == lastDrive.eFerry)        // ferry activity same as last one
                    activityLength.iFerry += iMinutes;
                else
                {
                    activityLengthLast.iFerry = activityLength.iFerry;
                    activityLength.iFerry = iMinutes;
                }
            }
            else
            {
                if (thisDrive.eFerry != lastDrive.eFerry)
                    activityLength.iFerry = 0;
            }
			ePeriod.activity(thisDrive.eNormal, iMinutes, crew, dtCurrentTime);
			eDay.activity(thisDrive.eFerry, iMinutes, crew, dtCurrentTime);
			eWeek.activity(thisDrive.eNormal, iMinutes, crew, dtCurrentTime);

			domesticHgv.checkDomestic();
			domesticPsv.activity(thisDrive.eNormal, iMinutes, crew, dtCurrentTime);

			// Time advances only after all the rule checks, so they see dtCurrentTime as the start
			// of this activity.
			incrementTime(iMinutes);
			bFirstPeriodThisWeek = false;
		}
		#endregion
        internal ShortRestRegister shortRestRegister = new ShortRestRegister();
    }
}
