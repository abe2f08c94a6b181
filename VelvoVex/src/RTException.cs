/*
 * Static hub for reporting exceptions: each On method prints the location, message and stack trace
 * to the console, then raises its event, if anyone has subscribed, with a new EventArgs, the
 * exception and the location.
 */
using System;

namespace VelvoVex
{
	/// <summary>
	/// Summary description for RTException.
	/// </summary>
	public class RTException
	{
		public delegate void RTExceptionEventHandler(EventArgs e, Exception x,string location);

		/// <summary>
		/// Static, so subscribers stay attached for the life of the process.
		/// </summary>
		public static event RTExceptionEventHandler ExceptionFired;
		public static event RTExceptionEventHandler WarningFired;

		public static void OnExceptionFired(Exception x, string location)
		{
			Console.WriteLine();
			Console.WriteLine("EXCEPTION : " + location);
			Console.WriteLine(x.Message);
			Console.WriteLine(x.StackTrace);
			Console.WriteLine();

			if(ExceptionFired!=null)
			{
				ExceptionFired(new EventArgs(), x, location);
			}
		}

		public static void OnWarningFired(Exception x, string location)
		{
			Console.WriteLine();
			Console.WriteLine("EXCEPTION : " + location);
			Console.WriteLine(x.Message);
			Console.WriteLine(x.StackTrace);
			Console.WriteLine();

			if(WarningFired!=null)
			{
				WarningFired(new EventArgs(), x, location);
			}
		}
	}
}
