/*
 * Tracks one driving period for the driver-hours engine, adding each activity's minutes to the
 * inherited drive, rest and other counters and to a separate domestic PSV drive/rest pair. Drive
 * over Const.cMaxDrivePeriod is either reported at once (old rule type, with the current activity
 * already over the limit) or queued in alInfringments. Queued messages go to main.alarms only when
 * a rest closes the period or endRun is called. A period closes on one rest reaching
 * cMinValidRestPeriod or on a two-part split break, after which periodEndLog records it and
 * newPeriod starts a fresh epoch.
 */
using System;
using System.Collections;
using telvavel.dh.dh;
namespace telvavel.dh.dh_07 { public class Ep1_Period : Epoch
		{
		/// <summary>
		/// Crew of the latest activity; newPeriod reuses it when replaying carried-over drive.
		/// </summary>
		private ECrew	crew;
		private DateTime	dtStartEvent;
		/// <summary>
		/// End of the latest activity (start plus its minutes); passed to newPeriod as the next
		/// period's start.
		/// </summary>
		private DateTime	dtEndEvent;
		/// <summary>
		/// Set on the first drive of a period from main.dtCurrentTime, or by newPeriod; becomes the
		/// start entry in periodEndLog.
		/// </summary>
		private DateTime	dtStartPeriod;
		private EPeriodStage	ePeriodStage = EPeriodStage.period_new;
		/// <summary>
		/// Rest minutes collected since the last drive or other work; any drive or other zeroes it,
		/// and reaching break_1 also zeroes it so the second split part is counted on its own.
		/// </summary>
		public int	iRestAllocatable = 0;
		/// <summary>
		/// Messages held back until the period closes, so fireOutstandingInfringements can add the
		/// drive and rest totals known at that point.
		/// </summary>
		internal ArrayList	alInfringments = new ArrayList();
		private int	iDomesticPsvRest = 0;
		private int	iDomesticPsvDrive = 0;
		private long	activityExternalPsv = 0;
		/// <summary>
		/// Counters are passed straight to Epoch; the stage starts at period_new from its
		/// initializer.
		/// </summary>
		public Ep1_Period(int iDrive, int iRest, int iOther, DriverHours main, long activityExternal) : 
			base(iDrive, iRest, iOther, main, activityExternal)
		{
		}

		internal override void rePop(DHXmlSerializer xml)
		{
			this.iDrive = xml.Period_Drive;
			this.iRest = xml.Period_Rest;
			this.iOther = xml.Period_Other;
			this.iEpochNo = xml.Period_EpochNo;
			this.crew = xml.Period_Crew;
			this.dtStartEvent = xml.Period_StartEvent;
			this.dtStartPeriod = xml.Period_StartPeriod;
			this.dtEndEvent = xml.Period_EndEvent;
			this.activityExternal = xml.Period_ActivityExternal;
			this.ePeriodStage = xml.Period_Stage;
			this.iRestAllocatable = xml.Period_RestAllocatable;
			this.alInfringments = xml.Period_Infringements;
		}
		/// <summary>
		/// With scope single nothing is counted. When no drive has happened yet, rest and other are
		/// zeroed first, so minutes before the first drive never build up in the period; a rest
		/// then holds only the latest chunk.
		/// </summary>
		public override void activity(EDrive drive, int iMinutes, ECrew crew, DateTime dt)
		{
			if (this.main.scope==EScope.single)
			{
				return;
			}
			if (iDrive==0)
			{
				iRest = iOther = 0;
			}
			this.crew = crew;
			dtStartEvent = dt;
			// Computed before the switch because doDrive and doRest pass dtEndEvent to newPeriod.
			dtEndEvent = dtStartEvent.AddMinutes(iMinutes);
			switch(drive)
			{
				case EDrive.daily:
					doDrive(iMinutes);
					doDrive_DomesticPsv(iMinutes);
					break;
				case EDrive.other:
					doOther(iMinutes);
					break;

				case EDrive.none:
					doRest(iMinutes);
					doRest_DomesticPsv(iMinutes);
					break;
			}
		}
		private void doOther(int iMinutes)
		{
			iOther+= iMinutes;
			iRestAllocatable = 0;
		}
		/// <summary>
		/// The first drive of a period captures the external activity id and the period start.
		/// Example for the queued branch: with a limit of 100 and iDrive reaching 130 after a
		/// 40-minute chunk, the message time is dtCurrentTime + 40 + 100 - 130 = +10 minutes.
		/// </summary>
		private void doDrive(int iMinutes)
		{
			if (iDrive==0)
			{
				activityExternal = main.activityExternal;
				dtStartPeriod= main.dtCurrentTime;
			}
			iDrive+= iMinutes;
			iRestAllocatable = 0;
			// When the current activity alone is already over the limit, only old rules report,
			// and newPeriod then zeroes iDrive so the same drive is not reported again; either way
			// the queue below is skipped.
			if (main.activityLength.iNormal > Const.cMaxDrivePeriod.iValue)
			{
				if ( (main.RuleType & ERuleType.eOld ) != 0 )
				{
					main.infinge.PeriodDrive_TooLong(main.dtCurrentTime.AddMinutes(
						iMinutes + Const.cMaxDrivePeriod.iValue -main.activityLength.iNormal)
						,main.activityLength.iNormal,activityExternal );
					// Skip inf reporting for another Drive infracton this period.
					newPeriod(0, dtEndEvent, main.activityExternal);
				}
				return;
			}
			if (iDrive > Const.cMaxDrivePeriod.iValue)
			{
				Message msg = main.infinge.PeriodRest_Infringe(main.dtCurrentTime.AddMinutes(
					iMinutes + Const.cMaxDrivePeriod.iValue -iDrive)
					,activityExternal );
				// A null message from PeriodRest_Infringe means nothing is queued.
				if (msg != null)
				{
					alInfringments.Add(msg);
				}
				return;
			}
		}
		/// <summary>
		/// Each queued message gets the drive total at firing time, so this must run before
		/// newPeriod zeroes iDrive; clearing the list makes every message go out once.
		/// </summary>
		private void fireOutstandingInfringements(int iRestToUse,long iActExternalToUse)
		{
			foreach (Message msg in alInfringments)
			{
				msg.addExtraDetail("drive",this.iDrive);
				msg.addExtraDetail("rest",iRestToUse);
				msg.addExtraDetail("act_end",iActExternalToUse);
				main.alarms.add(msg);
			}
			alInfringments.Clear();
		}
		public void endRun()
		{
			// Flushes with the whole rest total and the current external activity id.
			fireOutstandingInfringements(iRest,main.activityExternal);
		}
		private void doRest(int iMinutes)
		{
			iRest+=iMinutes;
			iRestAllocatable+=iMinutes;
			// A single rest reaching cMinValidRestPeriod after some drive ends the period. Valid
			// time is current + (min - restThisActivity + iMinutes); e.g. min 45, restThisActivity
			// 50, chunk 20 gives +15 minutes.
			if (
				main.iRestThisActivity >= Const.cMinValidRestPeriod.iValue
				&& iDrive>0
				)
			{
				TimeSpan timeValid = new TimeSpan(0,0,Const.cMinValidRestPeriod.iValue -main.iRestThisActivity+iMinutes,0,0);
				main.periodEndLog.add(EPeriodEndType.bySingle,dtStartPeriod,main.dtCurrentTime+timeValid);

				// Uses the rest before this chunk and the previous external id, since the chunk
				// itself is the closing rest.
				fireOutstandingInfringements(iRest-iMinutes,main.activityExternalPrev);

				newPeriod(0, dtEndEvent,0);
				return;
			}
			// Split break: the first part moves the stage to break_1, the second part closes the
			// period; drive or other between parts zeroes iRestAllocatable but keeps the stage.
			switch (ePeriodStage)
			{
				case EPeriodStage.period_new:
					if (
						iRestAllocatable >= Const.cMinPeriodBreak1.iValue
						&& iDrive>0
						)
					{
						ePeriodStage = EPeriodStage.break_1;
						iRestAllocatable = 0;
					}
					break;
				case EPeriodStage.break_1:
					if (iRestAllocatable >= Const.cMinPeriodBreak2.iValue)
					{
						TimeSpan timeValid = new TimeSpan(0,0,Const.cMinPeriodBreak2.iValue,0,0);
						main.periodEndLog.add(EPeriodEndType.bySplit,dtStartPeriod,main.dtCurrentTime+timeValid);

						fireOutstandingInfringements(iRest-iMinutes,main.activityExternalPrev);

						newPeriod(0, dtEndEvent,0);
					}
					break;
			}
		}
		protected override void resetExtras()
		{
			iRestAllocatable = 0;
			ePeriodStage = EPeriodStage.period_new;
		}
		/// <summary>
		/// newEpoch zeroes the counters, which also resets the split stage. A positive carry-over
		/// is replayed through activity, where doDrive finds iDrive zero and resets dtStartPeriod
		/// to main.dtCurrentTime.
		/// </summary>
		public void newPeriod(int iCarrieOverDrive, DateTime dtStart, long activityExternal)
		{
			newEpoch(0,0,0,activityExternal);
			dtStartPeriod = dtStart;
			main.infinge.PeriodRest_SetValid();
			if (iCarrieOverDrive>0)
			{
				activity(EDrive.daily, iCarrieOverDrive, crew, dtStart);
			}
		}
		protected override void newEpochExtra()
		{
			iRestAllocatable = 0;
			ePeriodStage = EPeriodStage.period_new;
		}
		/// <summary>
		/// Example: drive 25 minutes above cMaxDrivePeriod gives 25; at or below the limit gives 0.
		/// </summary>
		public override int getExcessDrive()
		{
			if (iDrive > Const.cMaxDrivePeriod.iValue)
			{
				return iDrive - Const.cMaxDrivePeriod.iValue;
			}
			return 0;
		}
		public override int getExcessRest()
		{
			if (iRest > Const.cMinValidRestPeriod.iValue)
			{
				return iRest - Const.cMinValidRestPeriod.iValue;
			}
			return 0;
		}
		public ECrew Crew
		{
			get {return crew;}
		}
		public DateTime StartEvent
		{
			get {return dtStartEvent;}
		}
		public DateTime StartPeriod
		{
			get {return dtStartPeriod;}
		}
		public DateTime EndEvent
		{
			get {return dtEndEvent;}
		}
		// Day after driving can collect Alloclatable rest for DailyPeriod rest calculcation.
		public int RestValidSum
		{
			get {return iRestAllocatable;}
		}

		public EPeriodStage PeriodStage
		{
			get {return ePeriodStage;}
		}

		/// <summary>
		/// The first PSV drive captures the external id later passed with an infringement.
		/// </summary>
		private void doDrive_DomesticPsv(int iMinutes)
		{
			if(iDomesticPsvDrive == 0)
			{
				activityExternalPsv = main.activityExternal;
			}
			iDomesticPsvDrive += iMinutes;
		}
		/// <summary>
		/// Only one rest chunk of at least cDomesticPsvPeriodEndRest can end the PSV period. The
		/// long-rest test uses rest collected from earlier chunks, not this one; drive between the
		/// short and long limits with too little earlier rest falls through to be counted.
		/// </summary>
		private void doRest_DomesticPsv(int iMinutes)
		{
			if (iMinutes >= Const.cDomesticPsvPeriodEndRest.iValue)
			{
				//Short rest
				if (iDomesticPsvDrive <= Const.cDomesticPsvPeriodShortDrive.iValue)
				{
					domesticPsvNewPeriod();
					return;
				}
				else if (
					iDomesticPsvRest >= Const.cDomesticPsvPeriodLongRest.iValue
					&& iDomesticPsvDrive <= Const.cDomesticPsvPeriodLongDrive.iValue
					)
				{
					//Long rest
					domesticPsvNewPeriod();
					return;
				}
				else if (iDomesticPsvDrive > Const.cDomesticPsvPeriodLongDrive.iValue)
				{
					//Domestic Drive PSV allowed drive exceeded
					int iMinutesExcess = iDomesticPsvDrive - Const.cDomesticPsvPeriodLongDrive.iValue;
					// Time is moved back by the excess, e.g. drive 20 over the long limit gives
					// dtCurrentTime - 20 minutes.
					main.infinge.DomesticDrivePsv_PeriodInfringe(
						main.dtCurrentTime.AddMinutes(-iMinutesExcess),
						iDomesticPsvDrive,iDomesticPsvRest,activityExternalPsv);
					domesticPsvNewPeriod();
					return;
				}	
			}
			//is rest when driving?
			if (iDomesticPsvDrive >0)
			{
				// Rest before any PSV drive is not collected.
				iDomesticPsvRest +=iMinutes;
			}
		}
		/// <summary>
		/// Clears the PSV counters and the PSV infringement state so the next drive starts a new
		/// PSV period.
		/// </summary>
		private void domesticPsvNewPeriod()
		{
			iDomesticPsvRest = 0;
			iDomesticPsvDrive = 0;
			activityExternalPsv= 0;
			main.infinge.DomesticDrivePsv_SetValid();
		}

	}
}
