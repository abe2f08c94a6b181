using System;
using VelvoVex;
using VelvoVex.Controls.MessageBox;

namespace VelvoVex.Controls.Timer
{
	/// <summary>
	/// Base for a timer job; Main runs on its own thread when IsReady is true.
	/// </summary>
	public abstract class TimerEvent
	{
		int IntervalSeconds;
		DateTime dtLastEvent=DateTime.Now;

		public abstract void Main();

		public TimerEvent()
		{
		}

		public TimerEvent(int intervalseconds)
		{
			IntervalSeconds = intervalseconds;
		}

		public int EventInterval
		{
			get{ return IntervalSeconds; }
			set{ IntervalSeconds = value; }
		}

		public virtual bool IsReady(DateTime dtNow)
		{
			// An interval of zero, the parameterless constructor's default, switches the event
			// off.
			if(IntervalSeconds == 0 ) return false;  // turn of the event

			// if the user sets the clock on the computer backwards
			// the times get out of step, so run now and start again
			if(dtNow < dtLastEvent )
			{
				SetEventLastRunToNow();
				return true;
			}

			// Strictly later: with a 60-second interval last run at 12:00:00, it is ready at
			// 12:00:01 past the minute, checked on the next 10-second tick.
			if(dtLastEvent.AddSeconds(IntervalSeconds) < dtNow) return true;
			return false;
		}

		public void SetEventLastRunToNow()
		{
			dtLastEvent= DateTime.Now;
		}
	}
}
