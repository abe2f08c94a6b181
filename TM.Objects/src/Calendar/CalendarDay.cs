/*
 * Draws one day cell of a month calendar as a user control and reports clicks back to the owning
 * CalendarMonth. Painting runs through a fixed series of virtual steps (background, day-data
 * background, outline, day number), so a subclass can replace any layer, and each step draws over
 * the ones before it. Hover state lives in a flag that the mouse enter and leave handlers set, and
 * both handlers repaint the control so the background and outline follow it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TM.Objects.Calendar
{
	public class CalendarDay : System.Windows.Forms.UserControl
	{
		private System.DateTime dayDate;
		private CalendarMonth calMonth;
		/// <summary>
		/// Inset in pixels kept clear on every side; the paint steps shrink the drawing rectangle
		/// by twice this value, and getTextHeight subtracts it once.
		/// </summary>
		protected int borderGap = 2;
		private bool mouseOver;
		private bool readOnly = true;
		protected Color colourOutline = Color.SteelBlue;
		protected Color colourBlankDay = Color.FromArgb(255, 255, 255);
		protected Color colourDataText = Color.FromArgb(0, 0, 85);
		protected Color colourDayText = Color.FromArgb(0, 0, 85);
		/// <summary>
		/// Font size of the day number as a percentage of the control height less borderGap; see
		/// getTextHeight.
		/// </summary>
		protected float TextHeightPercentage = 10F;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		/// <summary>
		/// calMonth may be null, in which case clicks notify nothing and ReadOnly depends only on
		/// the day's own flag.
		/// </summary>
		public CalendarDay(CalendarMonth calMonth, DateTime dayDate)
		{
			this.calMonth = calMonth;
			this.dayDate = dayDate;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "CalendarDay";
			this.Size = new System.Drawing.Size(112, 112);
		}
		#endregion

		public int DayNumber
		{ get { return this.dayDate.Day; } }

		public DateTime DayDate
		{ get { return this.dayDate; } }

		public bool ReadOnly
		{
			// A read-only month makes every day read-only; otherwise the day's own flag decides,
			// and it is true by default.
			get
			{
				if (this.calMonth != null)
				{
					if (this.calMonth.ReadOnly)
						return true;
				}
				return this.readOnly;
			}
			set
			{
				this.readOnly = value;
			}
		}

		protected bool MouseOver
		{
			get { return this.mouseOver; }
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
			this.mouseOver = true;
			this.Cursor = Cursors.Hand;

			// Repaints so the hover colours in paintBackground and paintDayOutline take effect.
			this.Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			this.mouseOver = false;
			this.Cursor = Cursors.Default;
			this.Invalidate();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);

			// Passes only the day of the month, not the full date.
			if (this.calMonth != null)
				this.calMonth.OnDaySelected(this.DayNumber);
		}

		protected float getTextHeight()
		{
			// With the default 112-pixel height and a gap of 2, (112 - 2) / 100 * 10 gives 11,
			// which paintDayNumber uses as the font size.
			return ((this.Height - this.borderGap) / 100F) * this.TextHeightPercentage;
		}

		protected virtual void paintBackground(Graphics g)
		{
			Brush b;
			// For a 112 by 112 control with a gap of 2, the filled area is 108 by 108 starting at
			// (2, 2).
			int width = this.Width - (this.borderGap * 2);
			int height = this.Height - (this.borderGap * 2);

			if (this.MouseOver)
			{
				b = new SolidBrush(this.BackColor);
			}
			else
			{
				b = new SolidBrush(this.colourBlankDay);
			}
			g.FillRectangle(b, this.borderGap, this.borderGap, width, height);
		}
		protected virtual void paintDayDataBackground(Graphics g)
		{
			Brush b;
			int width = this.Width - (this.borderGap * 2);
			int height = this.Height - (this.borderGap * 2);

			b = new SolidBrush(this.getDayBackColour());

			g.FillRectangle(b, this.borderGap, this.borderGap, width, height);
		}
		protected virtual void paintDayOutline(Graphics g)
		{
			Pen p;
			int width = this.Width - (this.borderGap * 2);
			int height = this.Height - (this.borderGap * 2);

			if (this.MouseOver)
			{
				// The hover outline is 2 pixels wide, grey when the day's own readOnly field is
				// set and red otherwise.
				if (this.readOnly)
					p = new Pen(Color.Gray, 2);
				else
					p = new Pen(Color.Red, 2);
			}
			else
			{
				p = new Pen(this.colourOutline, 1);
			}
			g.DrawRectangle(p, this.borderGap, borderGap, width, height);
		}

		protected virtual void paintDayNumber(Graphics g)
		{
			float textHeight = this.getTextHeight();
			Font f = new System.Drawing.Font(this.Font.FontFamily, textHeight, this.Font.Style);
			Brush b = new SolidBrush(colourDayText);
			// Drawn at a fixed (4, 4) offset from the control's corner.
			g.DrawString(this.DayNumber.ToString(), f, b, 4, 4);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			this.paintBackground(e.Graphics);
			this.paintDayDataBackground(e.Graphics);
			this.paintDayOutline(e.Graphics);
			this.paintDayNumber(e.Graphics);
		}
		/// <summary>
		/// Default colour for paintDayDataBackground; a subclass can override it to tint a day by
		/// its data.
		/// </summary>
		protected virtual Color getDayBackColour()
		{
			return this.BackColor;
		}
	}
}
