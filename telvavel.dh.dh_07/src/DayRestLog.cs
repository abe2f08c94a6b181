/*
 * Records each detected start of a new day and back-dates it by the rest that just ended: a
 * 660-minute rest at 06:00 gives 19:00 the previous day and sRest 11:00:00. alLogNewDay is created
 * on first use and keeps only the newest 30 entries. Enumeration returns alJustThisSession, which
 * holds every entry logged through this instance and is not capped.
 */
namespace telvavel.dh.dh_07
{

	using telvavel.dh.dh;
	using System;
	using System.Collections;
	using System.Xml.Serialization;

	public class DayRestLog : IEnumerable
	{
		internal ArrayList alLogNewDay = null;
		private ArrayList alJustThisSession = new ArrayList();

		public DayRestLog()
		{
		}


		internal void logNewDay (EDayStartEvent type, int iMinutesRest, DateTime dtCurrentTime, long activityExternal, int iTime)
		{
			TLogNewDay newday = default(TLogNewDay);
			newday.dt = dtCurrentTime - new TimeSpan(0, 0, iMinutesRest, 0, 0);
			newday.startEvent = type;
			newday.iMinutesRest = iMinutesRest;
			newday.sRest = new TimeSpan(0, 0, iMinutesRest, 0, 0).ToString();
			newday.activityExternal = activityExternal;
			newday.iTime = iTime - iMinutesRest;
			if (alLogNewDay == null)
			{
				alLogNewDay = new ArrayList();
			}
			alLogNewDay.Add(newday);
			while (alLogNewDay.Count > 30)
			{
				alLogNewDay.RemoveAt(0);
			}
			alJustThisSession.Add(newday);
		}

		public IEnumerator GetEnumerator()
		{
			return alJustThisSession.GetEnumerator();
		}
	}
}
