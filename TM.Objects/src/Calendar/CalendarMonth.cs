/*
 * Lays out a month as a Monday-first grid of square day cells under a header with the month name
 * and previous/next links, and an optional row of week-day names. SetCalendar rebuilds one cell
 * per day, keyed by day of month, lays them out and then calls LoadCalendarData so a subclass can
 * fill the cells it built through NewDayControl. The links, resizing and most layout properties go
 * back through SetCalendar or layoutCalendar, which places header, labels and cells from the
 * current fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TM.Objects.Calendar
{
	/// <summary>
	/// None hides the week-day label row and gives it no height in the layout; Short shows the
	/// culture's abbreviated names.
	/// </summary>
	public enum WeekDayLabelTypes
	{
		None,
		Short
	}

	/// <summary>
	/// A month shown as a grid of day cells (Monday first) under a header with the month's name,
	/// optional links to the month before and after, and the week-day names. A subclass builds
	/// its own cells (NewDayControl) and fills them with its data (LoadCalendarData).
	/// </summary>
	public class CalendarMonth : UserControl
	{
		private DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
		/// <summary>
		/// Day cells of the month shown, keyed by day of month; SetCalendar disposes and replaces
		/// them on each call.
		/// </summary>
		private readonly SortedList<int, CalendarDay> dayControls = new SortedList<int, CalendarDay>();
		private readonly Label lblMonth = new Label();
		private readonly LinkLabel lnkPrevious = new LinkLabel();
		private readonly LinkLabel lnkNext = new LinkLabel();
		private readonly Label[] lblWeekDays = new Label[7];
		private WeekDayLabelTypes weekDayLabel = WeekDayLabelTypes.Short;
		private bool readOnly;
		private bool daysEnabled = true;
		private bool fixedWeekRows;
		private bool showYear = true;
		private int headerHeight = 24;
		private int daySize = 40;
		private int minDaySize = 4;
		private int calendarBorder = 2;
		private Font weekDayFont;

		/// <summary>Raised with the day of the month when a day cell is clicked.</summary>
		public event EventHandler<int> DaySelected;

		public CalendarMonth()
		{
			lblMonth.TextAlign = ContentAlignment.MiddleCenter;
			lnkPrevious.Text = "<";
			lnkNext.Text = ">";
			lnkPrevious.AutoSize = lnkNext.AutoSize = true;
			lnkPrevious.LinkClicked += delegate { SetCalendar(month.AddMonths(-1)); };
			lnkNext.LinkClicked += delegate { SetCalendar(month.AddMonths(1)); };
			Controls.Add(lnkPrevious);
			Controls.Add(lnkNext);
			Controls.Add(lblMonth);
			DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
			for (int i = 0; i < 7; i++)
			{
				lblWeekDays[i] = new Label();
				// AbbreviatedDayNames starts with Sunday, so (i + 1) % 7 puts Monday in column 0
				// and Sunday in column 6, as the grid's offset does.
				lblWeekDays[i].Text = dtf.AbbreviatedDayNames[(i + 1) % 7];
				lblWeekDays[i].TextAlign = ContentAlignment.MiddleCenter;
				Controls.Add(lblWeekDays[i]);
			}
			SetCalendar(month);
		}

		public bool ReadOnly { get { return readOnly; } set { readOnly = value; Invalidate(true); } }
		public bool DaysEnabled { get { return daysEnabled; } set { daysEnabled = value; foreach (CalendarDay d in dayControls.Values) d.Enabled = value; } }
		public bool FixedWeekRows { get { return fixedWeekRows; } set { fixedWeekRows = value; layoutCalendar(); } }
		public bool ShowYear { get { return showYear; } set { showYear = value; setMonthText(); } }
		public bool ShowPreviousLink { get { return lnkPrevious.Visible; } set { lnkPrevious.Visible = value; } }
		public bool ShowNextLink { get { return lnkNext.Visible; } set { lnkNext.Visible = value; } }
		public int HeaderHeight { get { return headerHeight; } set { headerHeight = value; layoutCalendar(); } }
		public int DaySize { get { return daySize; } set { daySize = value; layoutCalendar(); } }
		public int MinDaySize { get { return minDaySize; } set { minDaySize = value; layoutCalendar(); } }
		public int CalendarBorder { get { return calendarBorder; } set { calendarBorder = value; layoutCalendar(); } }
		public Font MonthLabelFont { get { return lblMonth.Font; } set { lblMonth.Font = value; } }
		/// <summary>
		/// Without a font of its own, the week-day row takes its height from the control's Font.
		/// </summary>
		public Font WeekDayFont { get { return weekDayFont ?? Font; } set { weekDayFont = value; foreach (Label l in lblWeekDays) l.Font = value; } }
		public WeekDayLabelTypes WeekDayLabel { get { return weekDayLabel; } set { weekDayLabel = value; layoutCalendar(); } }

		/// <summary>The first day of the month shown.</summary>
		public DateTime Month { get { return month; } }

		/// <summary>The day cells of the month shown, by day of the month.</summary>
		public SortedList<int, CalendarDay> DayControlList { get { return dayControls; } }
		public SortedList<int, CalendarDay> CalendarDayControls { get { return dayControls; } }

		/// <summary>Shows the month of the date: new day cells, then the subclass's data.</summary>
		public void SetCalendar(DateTime date)
		{
			month = new DateTime(date.Year, date.Month, 1);
			SuspendLayout();
			foreach (CalendarDay d in dayControls.Values)
			{
				Controls.Remove(d);
				d.Dispose();
			}
			dayControls.Clear();
			// Walks from the 1st until the month changes, so there is one cell for each of the
			// month's 28 to 31 days.
			for (DateTime day = month; day.Month == month.Month; day = day.AddDays(1))
			{
				CalendarDay d = NewDayControl(day);
				d.Enabled = daysEnabled;
				dayControls.Add(day.Day, d);
				Controls.Add(d);
			}
			setMonthText();
			layoutCalendar();
			ResumeLayout();
			// Runs after layout and ResumeLayout, so a subclass finds every cell created and
			// placed when it loads its data.
			LoadCalendarData();
			Invalidate(true);
		}

		protected virtual CalendarDay NewDayControl(DateTime dayDate)
		{
			return new CalendarDay(this, dayDate);
		}

		/// <summary>Fills the day cells with the subclass's data; the plain month has none.</summary>
		public virtual void LoadCalendarData()
		{
		}

		/// <summary>
		/// Raises DaySelected only when a handler is attached; it is public so other code can
		/// report a click on a cell.
		/// </summary>
		public void OnDaySelected(int day)
		{
			if (DaySelected != null)
				DaySelected(this, day);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			layoutCalendar();
		}

		private void setMonthText()
		{
			lblMonth.Text = month.ToString(showYear ? "MMMM yyyy" : "MMMM");
		}

		private void layoutCalendar()
		{
			// Days before the 1st in a Monday-first week: a month starting on Monday gives 0, one
			// starting on Sunday gives 6.
			int offset = ((int)month.DayOfWeek + 6) % 7;
			// Rounds up to whole weeks, or always six rows when FixedWeekRows is set; a 31-day
			// month starting on Sunday needs (6 + 31 + 6) / 7 = 6 rows.
			int rows = fixedWeekRows ? 6 : (offset + DateTime.DaysInMonth(month.Year, month.Month) + 6) / 7;
			int labelHeight = weekDayLabel == WeekDayLabelTypes.None ? 0 : WeekDayFont.Height + 2;
			int top = headerHeight + labelHeight;
			// The largest square that fits both seven columns and all rows; a width of 284 with a
			// border of 2 gives (284 - 4) / 7 = 40 across.
			int size = Math.Min((Width - 2 * calendarBorder) / 7, (Height - top - calendarBorder) / rows);
			if (size < minDaySize)
				size = Math.Max(minDaySize, daySize);
			lnkPrevious.Location = new Point(calendarBorder, (headerHeight - lnkPrevious.Height) / 2);
			lnkNext.Location = new Point(Width - calendarBorder - lnkNext.Width, (headerHeight - lnkNext.Height) / 2);
			// The month name sits between the links, with the previous link's width kept clear on
			// both sides, and its width never goes below zero.
			lblMonth.SetBounds(calendarBorder + lnkPrevious.Width, 0, Math.Max(0, Width - 2 * (calendarBorder + lnkPrevious.Width)), headerHeight);
			for (int i = 0; i < 7; i++)
			{
				lblWeekDays[i].Visible = labelHeight > 0;
				lblWeekDays[i].SetBounds(calendarBorder + i * size, headerHeight, size, labelHeight);
			}
			foreach (CalendarDay d in dayControls.Values)
			{
				// Grid position of the day: in a month starting on Wednesday (offset 2) the 10th
				// is cell 11, so column 4 (Friday) of row 1.
				int cell = offset + d.DayNumber - 1;
				d.SetBounds(calendarBorder + (cell % 7) * size, top + (cell / 7) * size, size, size);
			}
		}
	}
}
