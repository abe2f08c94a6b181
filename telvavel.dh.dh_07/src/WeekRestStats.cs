using System;
using System.Collections;

namespace telvavel.dh.dh_07
{
	/// <summary>
	/// Summary description for WeekRestStats.
	/// </summary>
	public class WeekRestStats
	{
		public const int MaxStats = 10;
		private ArrayList al = new ArrayList();

		public WeekRestStats()
		{
		}

		/// <summary>
		/// Only weekly rests from 45 to 135 hours are kept.
		/// </summary>
		public void add(telvavel.dh.dh.TWeekRestStats wrs)
		{
			//filtering by length
			if ((wrs.weekRestLength < 45*60) || (wrs.weekRestLength > 135*60))
			{
				return;
			}
			//filtering by length - end
			while (this.al.Count > MaxStats)
			{
				this.al.RemoveAt(0);
			}
			this.al.Add(wrs);
		}

		public int getAverageLength
		{
			get
			{
				int iCount = 0;
				int iTotal = 0;
				foreach (telvavel.dh.dh.TWeekRestStats wrs in this.al)
				{
					iTotal += wrs.weekRestLength;
					iCount++;
				} // foreach (rt.dh.dh.TWeekRestStats wrs in this.al)

				if (iCount == 0)
				{
					return 0;
				}
				// Integer division truncates; 0 is returned when empty.
				return iTotal/iCount;
			}
		}

		/// <summary>
		/// Dataflow is in a serializable format to be accepted by XmlSerializer
		/// </summary>
		public telvavel.dh.dh.TWeekRestStats[] data
		{
			get
			{
				return (telvavel.dh.dh.TWeekRestStats[])al.ToArray(typeof(telvavel.dh.dh.TWeekRestStats));
			}

			set
			{
				al.Clear();
				foreach (telvavel.dh.dh.TWeekRestStats wr in value)
				{
					al.Add(wr);
				}
			}
		}

		/// <summary>
		/// Average distance between the starts of consecutive weekly rests;
		/// gaps longer than 14 days are skipped.
		/// </summary>
		public int getAverageInterval
		{
			get
			{
				int iCount = 0;
				int iTotal = 0;
				DateTime dtLast = DateTime.MinValue;

				// Assumes entries are in start order; a negative gap is still counted.
				foreach (telvavel.dh.dh.TWeekRestStats wrs in this.al)
				{
					if (dtLast == DateTime.MinValue)
					{
						dtLast = wrs.startRest;
						continue;
					}

					TimeSpan ts = wrs.startRest - dtLast;
					// A gap over 14 days restarts the chain instead of being averaged in.
					if (ts.TotalDays > 14)
					{
						//consider dtLast invalid
						dtLast = wrs.startRest;
						continue;
					}

					//else:
					iTotal += (int)ts.TotalMinutes;
					iCount++;
				} // end of foreach

				if (iCount == 0)
				{
					return 0;
				}
				return iTotal/iCount;
			} //end of get	
		} // end of prop
	} // end of class
} // end of namespace
