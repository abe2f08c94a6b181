using System;

namespace telvavel.dh.dh
{
	/// <summary>
	/// Base for a rules engine. Callers feed activity in time order, then call endRun; alarms
	/// accumulate in the meantime.
	/// </summary>
	public abstract class DriverHoursBase
	{
		public DriverHoursBase()
		{
			// Alarms starts empty and non-null, so callers can enumerate or add before any
			// activity is fed.
			alarms = new Alarms();
		}

		//===========================================================================================
		public abstract void activity( 
			EDrive		 drive,
			int			 iMinutes,
			ECrew		 crew,
			long		 activityExternal,
			ERuleType	 eRuleType,
			bool		 ferryFlag
			,string compCode
			,int memCode
			);

		//===========================================================================================
		public abstract void endRun();


		//-------------------------------------------------------------------------------------------
		public abstract int Metric_DriveAvailableToday { get; }             //minutes remaining drive today
		/// <summary>
		/// Counts of days rather than minutes, unlike the drive-time metrics around it.
		/// </summary>
		public abstract int Metric_DailyDriveDaysAvailable { get; }			//# drive days remaining this week
		public abstract int Metric_DriveAvailableTomorrow { get; }			//minutes remaining tomorrow
		public abstract int Metric_DriveAvailableFortnight { get; }			//mins left in fortnight incl. today
		public abstract int Metric_WeekRestRequiredThisWeek { get; }		//mins left in reg week rest required
		public abstract int Metric_LongDaysWorkedThisWeek { get; }			//# long days worked incl. today
		public abstract int Metric_ShortDayRestTakenThisWeek { get; }		//minutes of short day rest taken
		//-------------------------------------------------------------------------------------------
		public Alarms alarms;


        //=========================================================================================
        public abstract void Xml2File(string sFileName);

        //=========================================================================================
        abstract public string Xml2String();


        //===========================================================================================
        public EScope scope;
        /// <summary>
        /// Current time of the run as set by the caller or the derived engine; alarm timestamps
        /// would come from this.
        /// </summary>
        public DateTime dtCurrentTime;

        //===========================================================================================
		abstract public EpochBase Epoch_Period { get; }		// used internally for drive duties and daily drive limit
		/// <summary>
		/// Epochs nest from period to day to week; each one reports its own drive, rest and other
		/// minutes.
		/// </summary>
		abstract public EpochBase Epoch_Day { get;}			// used internally for periodDrive Limit
		abstract public EpochBase Epoch_Week { get; }		// indicates latest week rest taken

		//============================================================================================
		abstract public int MeanWeekRestLength { get;}
		/// <summary>
		/// Both values are derived from week rests recorded during the run.
		/// </summary>
		abstract public int MeanWeekRestInterval { get;}

		//============================================================================================
		abstract public IWeekRestTest[] WeekRestTests { get; }
	}
}
