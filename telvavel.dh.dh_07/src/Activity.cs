/*
 * Holds one timed driver activity block (its kind, minutes, start minute and an external
 * reference) and formats it as an XML-like element. Each construction or reAssign takes the next
 * value of a shared static counter as its id. Static helpers map an EDrive input onto an EActivity
 * kind and decide whether an EDrive input continues an existing block.
 */
namespace telvavel.dh.dh_07
{

	using telvavel.dh.dh;
	using System;

	public class Activity
	{
		/// <summary>
		/// Shared by all instances and starts at 1, so id 0 is never issued; ActivityDay relies on
		/// this by treating 0 as "no activity".
		/// </summary>
		private static ulong iCount=1;

		public EActivity activity;
		public int iTime;
		/// <summary>
		/// Full length of the block. iTime can later be trimmed below it, but iOrigTime keeps the
		/// untrimmed total.
		/// </summary>
		public int iOrigTime;
		public int iStartTime;
		public ulong id;
		public long activityExternal;

		public static string ShowActivity(Activity a)
		{
			if (a == null)
			{
				return "<Act null=\"true\" />";
			}
			else
			{
				return a.ToString(false);
			}
		}

		public Activity()
		{
		}

		public bool isRest()
		{
			if (activity==EActivity.restInvalid || activity==EActivity.restValid)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private static String formatMinutes(int iMinutes)
		{
			TimeSpan ts=new TimeSpan(0, 0, iMinutes, 0, 0);
			// Hours come from TotalHours, so they can exceed 23: 90 gives 01:30 and 1500 gives
			// 25:00.
			return String.Format("{0:00}:{1:00}", (int) ts.TotalHours, ts.Minutes);
		}

		public override string ToString()
		{
			throw new Exception("User ToString(bool) please.");
		}


		public string ToString(bool bLong)
		{
			string sAct=activity.ToString();

			// The short form cuts the kind name to five characters, so restValid becomes restV.
			if (sAct.Length > 5 && bLong == false)
			{
				sAct=sAct.Substring(0, 5);
			}

			string s;
			s="<Act act=\"{0}\" len=\"{1,4}\" len_h=\"{2}\" len_orig=\"{3,4}\" len_orig_h=\"{4}\" t_start=\"{5,5}\"";
			s=String.Format(s, sAct, iTime, formatMinutes(iTime), iOrigTime, formatMinutes(iOrigTime), iStartTime);

			if (bLong)
			{
				s += " id=\"" + id + "\" extern=\"" + activityExternal + "\"";
			}

			s += " />";

			return s;
		}

		public Activity(EActivity activity, int iTime, int iStartTime, long activityExternal)
		{
			this.activity = activity;
			this.iTime = iTime;
			this.iOrigTime = iTime;
			this.iStartTime = iStartTime;
			this.activityExternal = activityExternal;
			this.id = iCount++;
		}

		public void reAssign(EActivity activity, int iTime, int iStartTime, long activityExternal)
		{
			this.activity = activity;
			this.iTime = iTime;
			this.iOrigTime = iTime;
			this.iStartTime = iStartTime;
			this.activityExternal = activityExternal;
			// A reassigned block gets a fresh id, so lookups by its old id no longer find it.
			this.id = iCount++;
		}

		/// <summary>
		/// EDrive.rest always maps to restValid, never to restInvalid, and unknown values map to
		/// other.
		/// </summary>
		public static EActivity getActivityType(EDrive drive)
		{
			switch (drive)
			{
				case EDrive.normal:
					return EActivity.drive;
				case EDrive.other:
					return EActivity.other;
				case EDrive.rest:
					return EActivity.restValid;
				default:
					return EActivity.other;
			}
		}

		public static bool isSame(EActivity a1, EActivity a2)
		{
			if (a1 == a2)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Both rest kinds match EDrive.rest, and any kind outside the listed cases matches
		/// nothing.
		/// </summary>
		public static bool isSame(EActivity a1, EDrive a2)
		{
			switch (a1)
			{
				case EActivity.drive:
					if (a2 != EDrive.normal)
					{
						return false;
					}
					else
					{
						return true;
					}
				case EActivity.other:
					if (a2 != EDrive.other)
					{
						return false;
					}
					else
					{
						return true;
					}
				case EActivity.restInvalid:
				case EActivity.restValid:
					if (a2 != EDrive.rest)
					{
						return false;
					}
					else
					{
						return true;
					}
				default:
					return false;
			}
		}

	}
}
