/*
 * Follows domestic PSV limits one activity slice at a time. DriverHours.activityParse calls
 * activity for each slice, newWeek calls doWeekStart before the new week epoch, and endRun calls
 * fireOutstandingAlarms. A day opens at the first non-break slice and closes when a qualifying
 * rest ends. Drive and duty overruns are held as pending alarms and reported as infringements when
 * the day closes or the run ends. getXml and setXml copy the counters, but not the pending alarms,
 * to and from DomesticPsvXml.
 */
using System;
using telvavel.dh.dh;

namespace telvavel.dh.dh_07
{
	internal class DomesticPsv
	{
		public DomesticPsvXml getXml()
		{
			DomesticPsvXml x = new DomesticPsvXml();
			x.iDrive = iDrive;
			x.iDuty = iDuty;
			x.activityStartDay = activityStartDay;
			x.iShortDayRestCount = iShortDayRestCount;
			x.dtStartOfDay = dtStartOfDay;
			x.iWeek1_24HourRest = iWeek1_24HourRest;
			x.iWeek2_24HourRest = iWeek2_24HourRest;
			x.i24HourRest = i24HourRest;

			return x;
		}

		public void setXml(DomesticPsvXml x)
		{
			if (x == null)
				return;
			iDrive = x.iDrive;
			iDuty = x.iDuty;
			activityStartDay = x.activityStartDay;
			iShortDayRestCount = x.iShortDayRestCount;
			dtStartOfDay = x.dtStartOfDay;
			iWeek1_24HourRest = x.iWeek1_24HourRest;
			iWeek2_24HourRest = x.iWeek2_24HourRest;
			i24HourRest = x.i24HourRest;
		}

		/// <summary>
		/// Holds the moment a limit was judged exceeded; a non-null alarm means one is pending, so
		/// each limit raises at most one alarm per day.
		/// </summary>
		private class PsvAlarm
		{
			public PsvAlarm(DateTime dt) {this.dt = dt;}
			public DateTime dt;
		}

		private PsvAlarm alarmDrive = null;
		private PsvAlarm alarmDuty = null;
		private DriverHours main;

		private int iDrive = 0;
		private int iDuty = 0;
		private long activityStartDay;

		private int iShortDayRestCount = 0;
		private DateTime dtStartOfDay = DateTime.MinValue;
		private int iWeek1_24HourRest = 0;
		private int iWeek2_24HourRest = 0;
		private int i24HourRest = 0;

		public DomesticPsv(DriverHours main)
		{
			this.main = main;
		}

		public void activity(EDrive drive, int iMinutes, ECrew crew, DateTime dt)
		{
			// Runs when work resumes after a break; the length of that break, read from
			// activityLengthLast, decides whether the day ended.
			if (drive != EDrive.Break && main.lastDrive.eNormal == EDrive.Break)
			{
				int iNightRest = main.activityLengthLast.iNormal;
				if (iNightRest >= Const.cDomesticPsvDayRestLong.iValue)
				{
					endDay(iNightRest);
				}
				else
				{
					if (iNightRest >= Const.cDomesticPsvDayRestShort.iValue)
					{
						// At most four short rests per week end a day; a fifth short rest is
						// ignored until doWeekStart clears the count.
						if (iShortDayRestCount < 4)
						{
							endDay(iNightRest);
							iShortDayRestCount++;
						}
					}
				}

				if (iNightRest >= 24 * 60)
				{
					i24HourRest++;
				}
			}

			if (activityStartDay == 0 && drive != EDrive.Break)
			{
				activityStartDay = main.activityExternal;
				iDuty = iDrive = 0;
				dtStartOfDay = main.dtCurrentTime;
			}

			if (activityStartDay == 0)		// ie not yet active : time up until now was ignored
				return;

			switch (drive)
			{
				case EDrive.Drive:
					iDrive += iMinutes;
					iDuty += iMinutes;
					break;
				case EDrive.Other:
					iDuty += iMinutes;
					break;
				// Break minutes inside an open day count toward duty; for example, 60 minutes
				// driving then a 30-minute break gives iDrive 60 and iDuty 90.
				case EDrive.Break:
					iDuty += iMinutes;
					break;
			}

			// dtStartOfDay is only reset when a new day opens. Because activity runs before
			// incrementTime, main.dtCurrentTime is the start of this slice, so subtracting the
			// elapsed minutes reports roughly dtStartOfDay.
			if (dtStartOfDay != DateTime.MinValue && drive != EDrive.Break)
			{
				TimeSpan ts = main.dtCurrentTime - dtStartOfDay;
				if (ts.TotalHours > 24.0)
				{
					int iLength = (int)ts.TotalMinutes;
					main.infinge.DomesticNoDayRestPsv_Infringe(
						main.dtCurrentTime.AddMinutes(-iLength));
				}
			}

			if (drive != EDrive.Break)
			{
				// The alarm time is main.dtCurrentTime moved back by the overrun; for example, 20
				// minutes over the limit gives a time 20 minutes earlier.
				if (iDrive > Const.cDomesticPsvDayDrive.iValue && alarmDrive == null)
				{
					int iOver = iDrive - Const.cDomesticPsvDayDrive.iValue;
					alarmDrive = new PsvAlarm(
						main.dtCurrentTime.AddMinutes(-iOver));
				}

				if (iDuty > Const.cDomesticPsvDayDuty.iValue && alarmDuty == null)
				{
					int iOver = iDuty - Const.cDomesticPsvDayDuty.iValue;
					alarmDuty = new PsvAlarm(
						main.dtCurrentTime.AddMinutes(-iOver));
				}
			}
		}

		public void fireOutstandingAlarms()
		{
			if (alarmDrive != null)
			{
				main.infinge.DomesticDayDrivePsv_Infringe(
					alarmDrive.dt, iDrive, activityStartDay,
					main.activityExternal);
			}

			if (alarmDuty != null)
			{
				main.infinge.DomesticDutyPsv_Infringe(
					alarmDuty.dt, iDuty, activityStartDay, 
					main.activityExternal);
			}

			// Clearing lets the next day raise new alarms.
			alarmDrive = alarmDuty = null;
		}

		public void endDay(int iNightRest)
		{
			fireOutstandingAlarms();

			iDrive = 0;
			iDuty = 0;
			activityStartDay = 0;

			main.infinge.DomesticNoDayRestPsv_SetValid();
		}

		/// <summary>
		/// Shifts the fortnight window: the finished week's 24-hour rest count becomes week 2 and
		/// the older count becomes week 1. If both are zero, the fortnight infringement is raised.
		/// </summary>
		public void doWeekStart()
		{
			iWeek1_24HourRest = iWeek2_24HourRest;
			iWeek2_24HourRest = i24HourRest;
			i24HourRest = 0;

			if (iWeek1_24HourRest + iWeek2_24HourRest < 1)
			{
				main.infinge.DomesticNoFortnightRestPsv(main.dtCurrentTime);
			}

			iShortDayRestCount = 0;
		}
	}

	public class DomesticPsvXml
	{
		public long activityStartDay;
		public int iDrive = 0;
		public int iDuty = 0;

		public int iShortDayRestCount = 0;
		public DateTime dtStartOfDay = DateTime.MinValue;
		public int iWeek1_24HourRest = 0;
		public int iWeek2_24HourRest = 0;
		public int i24HourRest = 0;
	}
}
