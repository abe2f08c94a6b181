/*
 * Shows an employment map as a month calendar in which each day control is tied to that date's
 * EmployMapDay. The month control builds EmployMapCalendarDay controls through NewDayControl and
 * hands each one its day's entry in LoadCalendarData. Each day control then decides from that
 * entry whether it can be edited and how to paint it. Clicking an editable day flips its Employed
 * flag directly on the shared EmployMapDay object.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TM.Objects.Calendar;
using TM.Objects.Tacho.EmployMap;

namespace TM.Tacho.EmploymentMap
{
	/// <summary>
	/// Summary description for TachoCalendar.
	/// </summary>
	public class EmployMapCalendar : CalendarMonth
	{
		/// <summary>
		/// Stays null until SetCardEmployMap is called; while it is null, every day is loaded as
		/// having no data.
		/// </summary>
		private EmployMap cardEmployMap = null;

		public EmployMapCalendar()
		{
			MinDaySize = 4;
			DaySize = 30;
			CalendarBorder = 1;
		}


		protected override CalendarDay NewDayControl(DateTime dayDate)
		{
			return new EmployMapCalendarDay(this, dayDate);
		}

		public void SetCardEmployMap(EmployMap empMap, DateTime date)
		{
			// The map is stored before SetCalendar so that any reload during that call already
			// sees it.
			cardEmployMap = empMap;
			this.SetCalendar(date);
		}
		public void detachCalendarData()
		{
			// The cast is valid because NewDayControl only creates EmployMapCalendarDay controls.
			foreach (EmployMapCalendarDay day in DayControlList.Values)
				day.SetEmployMapDay(null);
		}

		/// <summary>
		/// Days absent from the map, or every day when there is no map, receive null and so show as
		/// read-only with the no-data colour.
		/// </summary>
		public override void LoadCalendarData()
		{
			foreach (EmployMapCalendarDay day in DayControlList.Values)
			{
				EmployMapDay dayMap = null;
				if (cardEmployMap != null && cardEmployMap.Contains(day.DayDate))
				{
					dayMap = (EmployMapDay)cardEmployMap[day.DayDate];
				}
				day.SetEmployMapDay(dayMap);
			}
		}
	}

	public class EmployMapCalendarDay : CalendarDay
	{
        #region Colours
        static Color colourNoDataDay = Color.FromArgb(238,238,238);
        static Color colourReadOnlyDayText = Color.FromArgb(199,199,199);
        static Color colourPotential = Color.FromArgb(214,235,218);
        static Color colourActual = Color.FromArgb(255,153,0);
        static Color colourEmploymentMapText = Color.FromArgb(84,84,84);
        #endregion

		private EmployMapDay empMapDay = null;

		public EmployMapCalendarDay()
			: this( null, new DateTime(2000, 1, 1) )
		{
		}

		public EmployMapCalendarDay(
			EmployMapCalendar cal, DateTime dayDate)
			: base ( cal, dayDate )
		{
			TextHeightPercentage = 35;
			// A one-pixel gap means a 30 by 30 day paints a 28 by 28 background.
			borderGap = 1;
			InitializeComponent();
			this.Cursor = Cursors.No;
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// EmployMapCalendarDayControl
			// 
			this.Name = "EmployMapCalendarDayControl";
			this.ResumeLayout(false);

		}
		#endregion

		#region public methods
		/// <summary>
		/// A day is editable only when it has data, its ServerState is Initial and VehicleMatch is
		/// false. Every other case, including null, is read-only with the No cursor.
		/// </summary>
		public void SetEmployMapDay(EmployMapDay empMapDay)
		{
			this.empMapDay = empMapDay;
			if (empMapDay != null && empMapDay.ServerState == MapServerStates.Initial
				&& empMapDay.VehicleMatch == false)
			{
				ReadOnly = false;
				this.Cursor = Cursors.Hand;
			}
			else
			{
				ReadOnly = true;
				this.Cursor = Cursors.No;
			}
			this.Invalidate();
		}

		public EmployMapDay MapDay { get { return empMapDay; }}
		#endregion

		protected override void paintDayNumber(System.Drawing.Graphics g)
		{
			// Draw the day number
			float textHeight = getTextHeight();
			Font f;
			// Days with tachograph data draw their number in bold.
			if (empMapDay != null && empMapDay.TachoData){
                f = new Font(Font.FontFamily, textHeight, FontStyle.Bold);
            }
            else{
                f = new Font(Font.FontFamily, textHeight, FontStyle.Regular);
            
            }
            
			

			Brush danb;
			// Read-only takes priority, so an editable day without tachograph data uses the
			// employment-map text colour and all others use colourDayText.
			if (ReadOnly){
                danb = new SolidBrush(colourReadOnlyDayText);
            }
			else if(empMapDay != null && empMapDay.TachoData == false)
				danb = new SolidBrush(colourEmploymentMapText);
			else{
				danb = new SolidBrush(colourDayText);
			}
			// write text centered in the middle of the control 
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			int x = this.Width / 2;
			int y = this.Height / 2;
			g.DrawString(this.DayNumber.ToString(), f, danb, x, y, sf);
		}

		protected override void paintBackground(System.Drawing.Graphics g)
		{
			// do nothing here!!
		}

		protected override void paintDayDataBackground(System.Drawing.Graphics g)
		{
			// Draw the background
			// paint the background
			int bgWidth = this.Width - (borderGap * 2);
			int bgHeight = this.Height - (borderGap * 2);

			Color c;
			// With data, a day is blank unless Employed; an employed day is light green when
			// Potential and orange for any other server state.
			if (empMapDay != null)
			{
				c = colourBlankDay;
				if (empMapDay.Employed)
				{
					if (empMapDay.ServerState == MapServerStates.Potential)
					{
                        c = colourPotential;
					}
					else
					{
                        c = colourActual;
					}
				}
				
			}
			else
			{
				c = colourNoDataDay;
			}

			Brush b = new SolidBrush(c);
			g.FillRectangle(b, borderGap, borderGap, bgWidth, bgHeight);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// Editable days always have a non-null empMapDay, so the toggle below can dereference
			// it; the change goes to the map's own object.
			if (ReadOnly)
			{
				return;
			}
			empMapDay.Employed = !empMapDay.Employed;
			this.Invalidate();
		}
	}
}
