/*
 * Declares a handler that passes a day number, a two-member event kind, and a value struct for one
 * timed event.
 */
using System;
using System.Windows.Forms;
using TM.Tacho.Driver;

using TM.Tacho;

namespace TM.Tacho.WorkerCalendar
{
	public delegate void CalendarDayControlHandler(object sender, EventArgs e, int Day);

	public enum TachoEventType
	{
		Activity,
		DailyPlace,
	}

    public struct TachoEvent
    {
        public DateTime Time;
        public String Activity;
        public String DrivingStatus;
        public Boolean Manual;
		/// <summary>
		/// Defaults to Activity, the zero member, when left unset.
		/// </summary>
		public TachoEventType Type;
    }
}
