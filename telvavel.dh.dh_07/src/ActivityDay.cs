/*
 * Keeps a rolling 24-hour pool of activity blocks for a DriverHours instance, with running minute
 * totals per kind that change whenever blocks are added or trimmed. add(EDrive,...) either extends
 * the tail block or appends a new one, then cuts blocks off the head until nothing starts before
 * the 24-hour mark. findDayRestFlags must be called to refresh the day-rest markers that the
 * ActDay* properties read. The split-rest methods search pairs of rest blocks in the pool, and
 * callers pass ids back to test whether an earlier rest is still inside the window.
 */
namespace telvavel.dh.dh_07
{

	using telvavel.dh.dh;
	using System;
	using System.Collections;
	using System.Diagnostics;

	public class ActivityDay : IEnumerable
	{
		ArrayList alActs=new ArrayList();

		int iDrive24h=0;
		int iRest24h=0;
		int iOther24h=0;
		int iLastRestTime=0;
		/// <summary>
		/// Number of rest blocks in the pool. It rises when a rest block is appended and falls when
		/// one is removed from the head.
		/// </summary>
		int iRestCount=0;

		Activity actDayRestLong=null;
		Activity actDayRestShortFirst=null;
		Activity actDayRestShortLast=null;
		Activity actLastRest=null;
		Activity actDayRestDoubleManned=null;
		DriverHours main;

		internal ActivityDay(DriverHours main)
		{
			this.main = main;
		}

		internal Activity getActivity(ulong iPointer)
		{
			foreach (Activity a in alActs)
			{
				if (a.id == iPointer)
				{
					return a;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Restores only the totals and the rest count; the block list itself is not rebuilt here.
		/// </summary>
		internal void rePop(DHXmlSerializer xml)
		{
			this.iDrive24h = xml.Activity_24hTimeDrive;
			this.iRest24h = xml.Activity_24hTimeRestValid;
			this.iOther24h = xml.Activity_24hTimeOther;
			this.iLastRestTime = xml.Activity_LastRest;
			this.iRestCount = xml.Activity_RestCount;
		}

		internal void add(Activity a)
		{
			alActs.Add(a);
		}

		internal void flushActivities()
		{
			alActs.Clear();
		}
		
		internal void add(EDrive drive, int iTime, long activityExternal)
		{
			Activity tail = getTailActivity();

			// A new block starts at main.TimeAbs. A matching tail just grows, so its current and
			// original lengths rise together.
			if (tail == null || !Activity.isSame(tail.activity, drive))
			{
				EActivity actType = Activity.getActivityType(drive);
				tail = new Activity(actType, iTime, main.TimeAbs, activityExternal);
				if (tail.activity == EActivity.restValid || tail.activity == EActivity.restInvalid)
				{
					iRestCount++;
				}
				alActs.Add(tail);
			}
			else
			{
				tail.iTime += iTime;
				tail.iOrigTime += iTime;
			}

			accountAdd(tail, iTime);

			/* keep only 24h activity pool */
			int iWm24 = main.TimeAbs + iTime - 24 * 60;
			Activity head = getHeadActivity();
			while (head != null && iWm24 > head.iStartTime)
			{
				int iTrim = iWm24 - head.iStartTime;
				if (iTrim >= head.iTime)
				{
					if (head.activity == EActivity.restValid || head.activity == EActivity.restInvalid)
					{
						iRestCount--;
					}
					accountDec(head);
					alActs.RemoveAt(0);
					head = getHeadActivity();
				}
				else
				{
					// Only iTime and the start move. iOrigTime keeps the full length, which the
					// split-rest search uses to recover the original start.
					head.iTime -= iTrim;
					head.iStartTime += iTrim;
					accountDecPart(head, iTrim);
				}
			}
		}

		public Activity getTailActivity()
		{
			if (alActs.Count > 0)
			{
				return (Activity)alActs[alActs.Count-1];
			}
			return null;
		}

		public Activity getHeadActivity()
		{
			if (alActs.Count > 0)
			{
				return (Activity)alActs[0];
			}
			return null;
		}

		public string ShowAll(string pre)
		{
			string r = string.Empty;
			foreach (Activity a in alActs)
			{
				if (r != string.Empty)
				{
					r += "\r\n";
				}
				r += pre + a.ToString(false);
			}
			return r;
		}

		/// <summary>
		/// Uses iOrigTime, so a rest partly trimmed off the window still qualifies by its full
		/// length. The long, short-last and double-manned markers keep the latest qualifying rest,
		/// while short-first keeps the earliest.
		/// </summary>
		public void findDayRestFlags()
		{
			actDayRestLong = null;
			actDayRestShortFirst = null;
			actDayRestShortLast = null;
			actLastRest = null;
			actDayRestDoubleManned=null;
			foreach(Activity a in alActs)
			{
				if (a.isRest())
				{
					actLastRest = a;
					if (a.iOrigTime >= Const.cMinDayRestLong.iValue)
					{
						actDayRestLong = a;
					}
					if (a.iOrigTime >= Const.cMinDayRestShort.iValue && actDayRestShortFirst == null)
					{
						actDayRestShortFirst = a;
					}
					if (a.iOrigTime >= Const.cMinDayRestShort.iValue)
					{
						actDayRestShortLast = a;
					}
					if (a.iOrigTime >= Const.cMultiManMinDayRest.iValue)
					{
						actDayRestDoubleManned = a;
					}
				}
			}
		}

		public bool isAnySplitRestPossible()
		{
			// Looks back 900 minutes and tests each rest's current, possibly trimmed, length
			// against the 180-minute first split part.
			int iTimeLimit = main.TimeAbs - 15 * 60;
			foreach (Activity a in alActs)
			{
				if (a.isRest() && a.iStartTime >= iTimeLimit && a.iTime >= Const.cMinSplitRest1.iValue)
				{
					return true;
				}
			}
			return false;
		}

		public bool isNewSplitRestPossible(ulong iPrevLongSplitRest,
		                                   out Activity actNewSplitRest1,
		                                   out Activity actNewSplitRest2,
		                                   Activity actTail,
		                                   int iStartOfDay)
		{
			int iStart1;
			int iStart2;
			int iStart2s;
			int iDuration;
			foreach (Activity a1 in alActs)
			{
				if (!a1.isRest())
				{
					continue;
				}
				// Undoes any head trimming. A start of 500 with iOrigTime 240 and iTime 200 gives
				// iStart1 460.
				if (a1.iOrigTime == a1.iTime)
				{
					iStart1 = a1.iStartTime;
				}
				else
				{
					iStart1 = a1.iStartTime - (a1.iOrigTime - a1.iTime);
				}

				if (a1.iOrigTime < Const.cMinSplitRest1.iValue)
				{
					continue;
				}
				foreach (Activity a2 in alActs)
				{
					if (!a2.isRest())
					{
						continue;
					}
					if (a2.iStartTime <= a1.iStartTime)
					{
						continue;
					}
					if (a2.iOrigTime < Const.cMinSplitRest2.iValue)
					{
						continue;
					}

					// Example: iStart1 100, a1 length 200 and a2 starting at 800 give iStart2
					// 1340, iStart2s -100 and iDuration 400, which passes the 180 minimum.
					iStart2 = a2.iStartTime + Const.cMinSplitRest2.iValue;
					iStart2s = iStart2 - 24 * 60;
					iDuration = (iStart1 - iStart2s + a1.iOrigTime);

					if (iDuration < Const.cMinSplitRest1.iValue)
					{
						continue;
					}

					// Skips the rest already used as the long part; 0 means there is none, because
					// ids start at 1.
					if (iPrevLongSplitRest != 0 && a2.id == iPrevLongSplitRest)
					{
						continue;
					}

					// When actTail is given, only that block may serve as the second part.
					if (actTail != null && actTail.id != a2.id)
					{
						continue;
					}

					// iStart1 is converted to a DateTime so it can be compared with the end of the
					// last daily rest held on main.Epoch_Day.
					DateTime dtStart = main.convertITime2DateTime(iStart1);

					/* we shouldn't leave too much space for alternate rest */
					if (dtStart < main.Epoch_Day.dtEndLastDailyRest)
					{
						continue;
					}

					actNewSplitRest1 = a1;
					actNewSplitRest2 = a2;
					return true;
				}
			}

			actNewSplitRest1 = null;
			actNewSplitRest2 = null;
			return false;
		}

		/// <summary>
		/// True only while a block with that id is still in the pool; id 0 always gives false.
		/// </summary>
		public bool isSplitRestStillValid(ulong iPrevDaySplitRestLong)
		{
			if (iPrevDaySplitRestLong == 0)
			{
				return false;
			}
			foreach (Activity a1 in alActs)
			{
				if (a1.id == iPrevDaySplitRestLong)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Kinds outside the listed cases fall to default and change nothing. A rest also becomes
		/// the last rest, recorded with its full length.
		/// </summary>
		private void accountAdd(Activity act, int iTime)
		{
			switch(act.activity)
			{
				default:
					return;
				case EActivity.drive:
					iDrive24h += iTime;
					break;
				case EActivity.other:
					iOther24h += iTime;
					break;
				case EActivity.restInvalid:
				case EActivity.restValid:
					iRest24h += iTime;
					iLastRestTime = act.iOrigTime;
					actLastRest = act;
					break;
			}
		}

		private void accountDec(Activity act)
		{
			accountDecPart(act, act.iTime);
		}

		/// <summary>
		/// Each total is clamped at zero after the subtraction, so trimming more than was counted
		/// leaves 0 rather than a negative value.
		/// </summary>
		private void accountDecPart(Activity act, int iTime)
		{
			switch(act.activity)
			{
				case EActivity.drive:
					iDrive24h -= iTime;
					break;
				case EActivity.other:
					iOther24h -= iTime;
					break;
				case EActivity.restInvalid:
				case EActivity.restValid:
					iRest24h -= iTime;
					break;
			}

			if (iDrive24h < 0)
			{
				iDrive24h = 0;
			}
			if (iOther24h < 0)
			{
				iOther24h = 0;
			}
			if (iRest24h < 0)
			{
				iRest24h = 0;
			}
		}

		public int Time24hDrive
		{ get { return iDrive24h;} }

		public int Time24hRestValid
		{ get { return iRest24h;} }

		public int Time24hOther
		{ get { return iOther24h;} }

		/// <summary>
		/// Includes only the three kinds that accountAdd counts.
		/// </summary>
		public int Time24hSum
		{ get { return iDrive24h+ iRest24h+ iOther24h;} }

		public int RestLast
		{ get { return iLastRestTime;} }

		public int RestCount
		{ get { return iRestCount;} }

		public Activity TailActivity
		{ get { return getTailActivity();} }

		public Activity ActDayRestLong
		{
			get
			{
				return actDayRestLong;
			}
			set
			{
			}
		}

		public Activity ActDayRestShortFirst
		{
			get
			{
				return actDayRestShortFirst;
			}
			set
			{
			}
		}

		public Activity ActDayRestShortLast
		{
			get
			{
				return actDayRestShortLast;
			}
			set
			{
			}
		}

		public Activity ActLastRest
		{
			get
			{
				return actLastRest;
			}
			set
			{
			}
		}

		public Activity ActDayRestDoubleManned
		{
			get
			{
				return actDayRestDoubleManned;
			}
			set
			{
			}
		}

		/// <summary>
		/// Enumerates blocks oldest first, in the order they were added.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return alActs.GetEnumerator();
		}
	}
}
