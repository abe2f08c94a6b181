/*
 * Declares a day-number handler delegate and a drawing style enum: Disc or Flat.
 */
using System;
using System.Windows.Forms;
using TM.Tacho.Driver;

namespace TM.Tacho.WorkerCalendar
{
	public delegate void TachoCalendarDayHandler(object sender, EventArgs e, int Day);
	public enum ChartDrawType
	{
		Disc,
		Flat
	}
}
