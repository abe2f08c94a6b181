using System;
using System.Collections;
using System.Threading;
using VelvoVex;

namespace VelvoVex.Controls.Timer
{
	/// <summary>
	/// 
	/// a timer thread that can have interval timer 'events' added to it
	/// 
	/// NOT an event loop, ideally a timer loop that runs off in intervals
	/// 
	/// event intervals are in seconds
	/// the controller ticks every 10 seconds
	/// and runs through the list of events
	/// checking if they are due and running the ones that are,
	/// each on its own thread
	/// </summary>
	public class rrTimer
	{
		int interval_secs;
		bool running =false;

		ArrayList TimerEvents = new ArrayList();
		ArrayList ChildThreads = new ArrayList();

		Thread TimerThread;
		DateTime dtLast = DateTime.Now;


		string error_msg = "Not yet started";
		string error_time = string.Empty;

		public rrTimer()
		{
		}

		public rrTimer(TimerEvent timerevent)
		{
			AddEvent (timerevent);
		}

		public int IntervalSeconds
		{
			get{ return interval_secs;}
			set { interval_secs = value; }
		}

		public void AddEvent(TimerEvent timerevent)
		{
			TimerEvents.Add(timerevent);
		}

		public void Start()
		{
			if(!running)
			{
				Log ("Starting Timer...");
				
				// One low-priority background thread runs the loop; each due event gets its own
				// thread too.
				TimerThread = new Thread(new ThreadStart(TimerMethod));
				TimerThread.Priority = ThreadPriority.Lowest;
				
				running =true;
				TimerThread.Start();

				error_msg = "Started";
				error_time = System.DateTime.Now.ToString();
				Log ("Started Timer");
			}
		}

		public void Stop()
		{
			if(running)
			{
				Log ("Stopping Timer...");
				// Thread.Abort throws ThreadAbortException inside the loop, which the catch there
				// records as an error.
				TimerThread.Abort();
				AbortChildThreads();

				running=false;

				error_msg = "Stopped Timer";
				error_time = System.DateTime.Now.ToString();
				Log ("Stopped Timer");
			}
		}

		private void TimerMethod()
		{
			int LongestSleep = 10000; //10 seconds

			dtLast = System.DateTime.Now;
			
			while(running)
			{
				try
				{
					Log(running.ToString());
					// Fixed 10-second tick; IntervalSeconds is not read by the loop, so events are
					// checked at best every 10 seconds.
					Thread.Sleep(LongestSleep);

					Log(DateTime.Now.ToString("u") + " : tick");
					
					DateTime dtNow = DateTime.Now;
					TimeSpan DiffTime = dtNow.Subtract(dtLast);

					// The elapsed time normally exceeds one second after a 10-second sleep; if it
					// does not, this tick skips the events.
					if(DiffTime.TotalSeconds > 1 ) // just incase we've differed our time from the last sleep 
					{
						CleanThreadArray();
						foreach(TimerEvent eve in TimerEvents )
						{
							if(eve.IsReady(dtNow))
							{
								// Marked run before starting the thread, so a slow job is not
								// started again on the next tick.
								eve.SetEventLastRunToNow();

								Log (DateTime.Now.ToString("u") + " : event");

								Thread thr = new Thread(new ThreadStart(eve.Main));
								thr.Priority = ThreadPriority.Lowest;
								ChildThreads.Add(thr);
								thr.Start();
							}
						}
					}
		
					// set the last tick time
					dtLast = dtNow;
				
				}catch(Exception e)
				{	
					Log (DateTime.Now.ToString("u") + " : ERROR");
					Log (e.Message);
					string s = CommonFunctions.ExceptionToString(e);
					error_msg = s;
					error_time= DateTime.Now.ToString();
					
					ClientSettings.Log.LogEvent("Timer Error: stopped timer.");
					ClientSettings.Log.LogEvent(s);
				
					RTException.OnExceptionFired(e, "rrTimer.TimerMethod");
				}
			}

			running=false;
			error_msg = "Fell out of loop....";
			error_time= DateTime.Now.ToString();
			Log (DateTime.Now.ToString("u") + " : Fell out of loop");
		}

		private void CleanThreadArray()
		{
			Log ("CleanThreadArray");

			int i=0;
			// i advances only when nothing is removed, because RemoveAt shifts later items down.
			while(i < ChildThreads.Count )
			{
				if(ChildThreads[i]== null )
				{
					ChildThreads.RemoveAt(i);
				} 
				else if (!((Thread) ChildThreads[i]).IsAlive)
				{
					ChildThreads.RemoveAt(i);
				}
				else i++;
			}
		}

		private void AbortChildThreads()
		{
			for(int i=0; i < ChildThreads.Count; i++)
			{
				if(ChildThreads[i] != null ) ((Thread)ChildThreads[i]).Abort();
			}
		}

		public DateTime LastTick
		{
			get{ return dtLast; }
		}

		public string ErrorMessage
		{
			get{ return error_msg; }
		}
		public string ErrorTime
		{
			get{ return error_time; }
		}

		public bool Running
		{
			get{ return running; }
		}

		bool consoleLog = false;
		public bool ConsoleLog
		{
			get{ return consoleLog; }
			set{ consoleLog = value; }
		}

		private void Log(string s)
		{
			if(consoleLog) Console.WriteLine("TIMER : " + s);
		}
	}
}
