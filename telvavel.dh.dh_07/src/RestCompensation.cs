using System;

namespace telvavel.dh.dh_07
{
	/// <summary>
	/// Summary description for RestCompensation.
	/// </summary>
	public class RestCompensation 
	{
		/// <summary>
		/// Fixed capacity of the compensation table; when every slot is in use, addToBeCompensated
		/// drops the new entry silently.
		/// </summary>
		public static int iMax = 32;

		internal DriverHours main;
		public RestCompensationPeriod[] restCompPeriods = new RestCompensationPeriod[iMax];
		private static TimeSpan ts4weeks = new TimeSpan(4*7,0,0,0);

		/// <summary>
		/// Fills every slot with an unused period, so later loops never meet a null entry.
		/// </summary>
		public RestCompensation(DriverHours main)
		{
			if (main == null)
			{
				throw new Exception("parameter 'main' is null!");
			}
			this.main = main;
			for (int i=0; i<iMax; i++)
			{
				this.restCompPeriods[i] = new RestCompensationPeriod();
			}
		}

		/// <summary>
		/// Leaves main null and the array full of nulls; only usable as an empty shell, for example
		/// for deserialization.
		/// </summary>
		public RestCompensation()
		{
		}

		/// <summary>
		/// Amount of outstanding weekly rest compensation in minutes.
		/// </summary>
		public int OutstandingWeekCompensation 
		{
			get 
			{
				int iResult = 0;

				foreach (RestCompensationPeriod rcp in this.restCompPeriods)
				{
					if (rcp.compType == telvavel.dh.dh.ERestCompensationType.week)
					{
						iResult += rcp.iLength;
					}
				}
				return iResult;
			}
		}

		/// <summary>
		/// Owed minutes are the shortfall against the minimum weekly rest, stored in the first free
		/// slot; nothing is recorded when all slots are taken.
		/// </summary>
		public void addToBeCompensated(TWeeklyRest wr)
		{
			int iReduction = Const.cMinWeeklyRest.iValue - wr.iLength;

			foreach (RestCompensationPeriod rcp in restCompPeriods) 
			{
				if (rcp.compType == telvavel.dh.dh.ERestCompensationType.none) 
				{
					rcp.iStart = wr.iTime;
					rcp.iLength = iReduction;
					rcp.compType = telvavel.dh.dh.ERestCompensationType.week;
					rcp.tStart = wr.dtTime;
					rcp.activityExternal = wr.activityExternal;
					break;
				}
			}
		}

		public void clearAll()
		{
			foreach (RestCompensationPeriod rcp in restCompPeriods)
			{
				rcp.setUnused();
			}
		}

		public int Count 
		{
			get 
			{
				int i = 0;
				foreach (RestCompensationPeriod rcp in restCompPeriods)
				{
					if (rcp.compType == telvavel.dh.dh.ERestCompensationType.week)
					{
						i++;
					}
				}
				return i;
			}
		}

		/// <summary>
		/// Finds last reduced rest on the offset of this week rest goes into + 9 hours. 
		/// If found, it will abolish compensation of iMinutes by iMinutes and return true.
		/// </summary>
		public bool compensatePreviousReduced(TWeeklyRest wr)
		{
			bool bResult = false;
			int iOutstanding;
			DateTime dtCompTime;
			if (wr.bUsedForWeeklyRest)
			{
				//rest is not yet accounted against pay-back, so we want only the overhour
				dtCompTime = wr.dtTime.AddMinutes(Const.cMinWeeklyRest.iValue);
				iOutstanding = wr.iLength - Const.cMinWeeklyRest.iValue;
			}
			else
			{
				//rest is already accounted as eg. weekly rest and thus 9 hours are already reserved:
				dtCompTime = wr.dtTime.AddMinutes(9*60);
				iOutstanding = wr.iLength - 9*60;
			}
			// Returns early when the rest has no surplus minutes left to offer.
			if (iOutstanding <= 0)
			{
				return false;
			}

			int iLen = 0;
			// Each pass removes one whole entry and moves the window start past the minutes it
			// used, stopping once nothing more fits or the surplus is used up.
			do
			{
				iLen = removeSingleComp(iOutstanding, dtCompTime);
				if (iLen != 0)
				{
					iOutstanding -= iLen;
					//move chasing index:
					dtCompTime = dtCompTime.AddMinutes(iLen);
					//remember that something has been compensated:
					bResult = true;
					// => check if still outstanding
				}
			} while (iLen != 0 && iOutstanding > 0);
			return bResult;
		}

		/// <summary>
		/// Finds and abolishes compensation of maximum iCompLen minutes that overlap with an inteval 
		/// that begins at dtCompTime (in the past) and ends not earlier than dtComtTime.
		/// Compensations that will be abolished are those, which are at least 4 weeks old from 
		/// the start of week in which dtCompTime occurs.
		/// Return minutes of abolished compensation.
		/// </summary>
		public int removeSingleComp(int iCompLen, DateTime dtCompTime)
		{
			if ((this.main.TimeAbs < 1440) || (iCompLen <= 0))
			{
				return 0;
			}

			// Day-type entries are dropped first so that only week entries are looked at.
			removeOldDayRestCompensation();

			//first, find all relevant positions in array and write them down into ArrayList alpos:
			System.Collections.ArrayList alpos = findRCPInRange(dtCompTime, iCompLen);
			if (alpos.Count == 0)
			{
				return 0;
			}

			//next, find the earliest comp period
			RestCompensationPeriod rret = null;
			foreach (RestCompensationPeriod r in alpos)
			{
				// Skips entries that end after the window start or that are longer than the
				// remaining surplus, since partial payback is not supported.
				if ((dtCompTime < r.tStart.AddMinutes(r.iLength))||(r.iLength > iCompLen))
				{
					continue;
				}

				if (rret == null)
				{
					rret = r;
				}
				else if (rret.iStart > r.iStart)
				{
					rret = r;
				}
			}
			if (rret == null)
			{
				return 0;
			}

			// Length is read before setUnused zeroes it.
			int riLength = rret.iLength;
			// The log entry is matched by iStart, so iStart must equal the TWeeklyRest.iTime used
			// as the log key.
			this.main.weekRestLog.setCompensated(rret.iStart,EWeekCompensation.matched);
			rret.setUnused();

			return riLength;
		} // end of method

		/// <summary>
		/// Drop all comp entires assigned to one day rest that can not be abolished.
		/// </summary>
		private void removeOldDayRestCompensation()
		{
			foreach (RestCompensationPeriod rcp in restCompPeriods)
			{
				if (rcp.compType == telvavel.dh.dh.ERestCompensationType.day)
				{
					rcp.setUnused();
				}
			}
		}

		private System.Collections.ArrayList findRCPInRange(System.DateTime dtComp, int iCompLen)
		{
			System.Collections.ArrayList result = new System.Collections.ArrayList();
			DateTime dtInterEnd = dtComp.AddMinutes(iCompLen);
			DateTime dtMonday;
			DateTime dtNextMonday;

			foreach (RestCompensationPeriod rcp in restCompPeriods)
			{
				if (rcp.compType != telvavel.dh.dh.ERestCompensationType.week)
					continue;
				dtMonday = Ep3_Week.getMonday(rcp.tStart);
				// An entry qualifies only when the window end is at least four weeks after the
				// Monday of the week the owed rest started.
				dtNextMonday = dtMonday + ts4weeks;
				if (dtInterEnd < dtNextMonday)
					continue;
				result.Add(rcp);
			}
			return result;
		}

		/// <summary>
		/// Any week entry that started more than 28 days before the week-rest check date is
		/// reported as an infringement and freed.
		/// </summary>
		public void testRestCompensation()
		{
 			//1 day may be compensated first after 4rd week:
 			DateTime dtTest = this.main.eWeek.dtWeekRestCheck.AddDays(-7);
 			DateTime dtTestMin = dtTest.AddDays(-21);
 
 			//if nothing to test return
 			int count = 0;
 			foreach (RestCompensationPeriod rcp in restCompPeriods)
 			{
 				if (rcp.compType == telvavel.dh.dh.ERestCompensationType.week)
 				{
 					count++;
 				}
 			}
 			//no compenstions left to be tested
 			if (count == 0) return;
 
			//4 week timeframe
			foreach (RestCompensationPeriod rcp in restCompPeriods)
			{
				if (rcp.compType != telvavel.dh.dh.ERestCompensationType.week)
					continue;
				if (rcp.tStart < dtTestMin)
				{
					main.infinge.RestCompensation_Infringe(this.main.dtCurrentTime, rcp.activityExternal, rcp.tStart, rcp.iLength);
					// Only the first log rest with the same activityExternal is marked.
					foreach(TWeeklyRest w in this.main.weekRestLog.log.Values)
					{
						if (w.activityExternal == rcp.activityExternal)
						{
							w.eWeekCompensation = EWeekCompensation.infringe;
							break;
						}
					}
					rcp.setUnused();
				}
			} //foreach
		} // end of method
	} // end of class

	/// <summary>
	/// Summary description for RestCompensationPeriod.
	/// </summary>
	public class RestCompensationPeriod
	{
		public telvavel.dh.dh.ERestCompensationType compType;
		public int iLength;
		public int iStart;
		public DateTime tStart;
		public long activityExternal;

		public override string ToString()
		{
			string s = "<RCP Type=\""+this.compType.ToString()+"\"";
			if (this.compType == telvavel.dh.dh.ERestCompensationType.none)
			{
				s += " />";
			}
			else
			{
				s += " Start=\""+this.tStart.ToString("yyyy-MM-dd HH:mm")+"\" Length=\""+this.iLength.ToString()+"\" />";
			}
			return s;
		}


		public RestCompensationPeriod(int iTime, int iStart, telvavel.dh.dh.ERestCompensationType compType, 
			DateTime tStart, long activityExternal, TWeeklyRest wr)
		{
			// iLength and iTime are not stored from the parameters here; iLength is assigned to
			// itself.
			this.iStart = iStart;
			this.iLength = iLength;
			this.compType = compType;
			this.tStart = tStart;
			this.activityExternal = activityExternal;
		}

		public RestCompensationPeriod()
		{
			setUnused();
		}

		public void setUnused()
		{
			this.iLength = this.iStart = 0;
			this.compType = telvavel.dh.dh.ERestCompensationType.none;
			this.activityExternal = 0;
			this.tStart = DateTime.MinValue;
		}
	}
} // end of namespace
