/*
 * Holds one new-day record: what started the day, its time, the preceding rest in minutes and as
 * text; ToString renders an XML-like element that leaves out activityExternal and iTime.
 */
using System;
using telvavel.dh.dh;

namespace telvavel.dh.dh_07
{
	/// <summary>
	/// Summary description for TLogNewDay.
	/// </summary>
	public struct TLogNewDay
	{
		public EDayStartEvent startEvent;
		public DateTime dt;
		public int iMinutesRest;
		public string sRest;
		public long activityExternal;
		public int iTime;

	    public override string ToString()
        {
			return   "<LogNewDay start=\""+this.startEvent.ToString()+"\" dt=\""+this.dt.ToString("yyyy-MM-dd HH:mm")+
				"\" l=\"" + this.iMinutesRest.ToString() 
				+ "\" sRest=\"" + sRest + "\" />";
        }
	}
} // end of namespace
