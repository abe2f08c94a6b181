using System;

namespace telvavel.dh.dh
{
	/// <summary>
	/// Minute totals for one epoch. The epoch number is not set by the constructor, so it stays 0
	/// unless a derived class assigns it.
	/// </summary>
	public class EpochBase
	{ 
		public EpochBase( int iDrive, int iRest, int iOther, long activityExternal )
		{
			this.iDrive = iDrive;
			this.iRest  = iRest;
			this.iOther = iOther;

			// Opaque caller handle carried through so alarms can be tied back to the caller's
			// record; it is settable after construction.
			this.activityExternal = activityExternal;
		}

		protected int       iDrive;	//minutes of drive time in the current epoch
		protected int       iRest;	//minutes of driver rest time in the current epoch
		protected int       iOther;	//minutes of other activity time in the current epoch
		protected int       iEpochNo;	//epoch number from start of the run.

		protected long		activityExternal;	//external activity object associated with the current epoch

		public int   TimeDrive { get { return iDrive; } }
		public int   TimeRest { get { return iRest; } }
		public int   TimeOther { get { return iOther; } }
		public int   EpochNo { get { return iEpochNo; } }
		public virtual DateTime dtEndLastDailyRest { get { return DateTime.MinValue; } }	// overridden by the day epoch

		public long  ActivityExternal 
		{
			get { return activityExternal; }
			set { activityExternal = value; }
		}

	}
}
