/*
 * Measures how long the application spends busy and idle and counts finished tasks, appending one
 * CSV row per interval to a log file in a folder beside the executable. Callers report state
 * changes with SetToBusy and SetToIdle and completions with DoneTask. Each state change adds the
 * time since the previous event to the counter of the state being left. A row is written only from
 * inside one of those calls once the interval has passed, and the counters then restart at zero.
 */
using System;
using System.IO;

namespace VelvoVex
{
	/// <summary>
	/// Summary description for PerformanceLogger.
	/// </summary>
	public class PerformanceLogger
	{
		private StreamWriter swLogFile;
		private string ApplicationName = "";
		private string ApplicationPath = "";
		private string LogDirectoryName = "PerformanceLog";

		private DateTime dtLastLog = new DateTime(1,1,1);

		private int mLogFrequency = 1800000; // 30 mins in milliseconds

		private int mIdle;
		private int mBusy;
		private int tasks;

		/// <summary>
		/// Timing starts in the busy state, so a first SetToBusy does nothing and a first SetToIdle
		/// counts the time since construction as busy.
		/// </summary>
		private bool is_busy = true;
		private DateTime dtLastEvent;

		public PerformanceLogger(int LogFrequency) : this()
		{
			mLogFrequency = LogFrequency;
		}
		public PerformanceLogger()
		{
			// setup file name
			ApplicationName = System.Windows.Forms.Application.ProductName;
			ApplicationPath = System.Windows.Forms.Application.ExecutablePath;
			// Cuts the executable name off at the last backslash; a path without one would make
			// Substring throw.
			ApplicationPath = ApplicationPath.Substring(0,ApplicationPath.LastIndexOf("\\"));

			// setup variable
			dtLastLog = DateTime.Now;
			dtLastEvent = DateTime.Now;

			InitializeFileLog();
		}

		private void InitializeFileLog()
		{
			// setup log file
			string sLogPath = ApplicationPath + "\\" + LogDirectoryName;

			if (!Directory.Exists(sLogPath))
			{
				Directory.CreateDirectory(sLogPath);	
			}

			string sLogFile = sLogPath + "\\" + ApplicationName + "_PerformanceLog.txt";

			// does it already exist
			bool bExists = File.Exists(sLogFile);

			// Opened in append mode and held open until Close, so the header line is written only
			// when the file did not exist before.
			swLogFile = new StreamWriter(sLogFile,true);

			// is it a new file
			if (!bExists)
			{
				// write out headings
				swLogFile.WriteLine("datetime,idle,busy,tasks");
				swLogFile.Flush();
			}
		}

		public void Close()
		{
			swLogFile.Close();
		}

		private void ResetCounters()
		{
			mIdle = 0;
			mBusy = 0;
			tasks = 0;
		}

		public void SetToIdle()
		{
			if (is_busy)
			{
				TimeSpan ts = DateTime.Now.Subtract(dtLastEvent);
				// Convert.ToInt32 rounds to whole milliseconds; the counters are int, so one
				// interval can hold about 24.8 days (2147483647 ms) before overflowing.
				mBusy = mBusy + Convert.ToInt32(ts.TotalMilliseconds);
				dtLastEvent = DateTime.Now;
				is_busy = false;
				if (CheckTimeToLog())
				{
					WriteToLog();
				}
			}
		}
		public void SetToBusy()
		{
			if (!is_busy)
			{
				TimeSpan ts = DateTime.Now.Subtract(dtLastEvent);
				mIdle = mIdle + Convert.ToInt32(ts.TotalMilliseconds);
				dtLastEvent = DateTime.Now;
				is_busy = true;
				if (CheckTimeToLog())
				{
					WriteToLog();
				}
			}
		}

		public void DoneTask()
		{
			tasks++;
			// With the default 1800000 ms, a task finishing 31 minutes after the last row adds the
			// time spent in the current state up to now and writes a row; the busy or idle state
			// itself stays the same.
			if (CheckTimeToLog())
			{
				// increment with remainder time
				TimeSpan ts = DateTime.Now.Subtract(dtLastEvent);
				dtLastEvent = DateTime.Now;
				if (is_busy)
				{
					mBusy = mBusy + Convert.ToInt32(ts.TotalMilliseconds);
				}
				else
				{
					mIdle = mIdle + Convert.ToInt32(ts.TotalMilliseconds);
				}

				WriteToLog();
			}
		}

		private bool CheckTimeToLog()
		{
			TimeSpan ts = DateTime.Now.Subtract(dtLastLog);
			// Strictly greater, so a call exactly at the interval does not write yet.
			if (ts.TotalMilliseconds > mLogFrequency)
			{
				return true;
			}
			return false;
		}

		private void WriteToLog()
		{
			string Item = string.Empty;

			Item += CommonFunctions.DateTimeToString(System.DateTime.Now);
			Item += ",";
			Item += mIdle.ToString();
			Item += ",";
			Item += mBusy.ToString();
			Item += ",";
			Item += tasks.ToString();

			swLogFile.WriteLine(Item);
			swLogFile.Flush();
			// Counters restart after each row, so every row covers only the time since the row
			// before it.
			ResetCounters();

			dtLastLog = DateTime.Now;
		}
	}
}
