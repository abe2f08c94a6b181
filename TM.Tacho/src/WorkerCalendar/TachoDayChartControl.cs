/*
 * Paints one day of tachograph story records. In Flat mode it draws a horizontal 24-hour bar; in
 * any other mode it draws a 24-hour clock dial with rings for activities, ticks for events and
 * hour labels. A caller first passes in the member, day and StoryList through SetTachoEvent.
 * OnPaint then draws the frame and title and hands off to the flat or circular drawing method. The
 * m_barWidth margin that OnPaint works out in Flat mode sets where every later shape goes. The
 * link label is shown only in Flat mode and opens a detailed chart form for the same data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VelvoVex;

using TM.Tacho.Story;

namespace TM.Tacho.WorkerCalendar
{
	public class TachoDayChartControl : UserControl 
	{
		/// <summary>
		/// Kept only so OnLinkClick can pass it on to the detail form; nothing in this control
		/// draws it.
		/// </summary>
		private int memberCode;
		private DateTime dayDate;
		
		/// <summary>
		/// Records in time order as the drawing code reads them: each segment runs from the
		/// previous qualifying record to the next one, and element 0 gives the midnight that all
		/// offsets count from.
		/// </summary>
		private StoryList storyList;
		
		private LinkLabel link;
		
		private Container components = null;
		private string memberName = string.Empty;
		private string siteName = string.Empty;
		/// <summary>
		/// Starts as Flat, so the link label is visible and OnPaint works out the margin on the
		/// first paint.
		/// </summary>
		private ChartDrawType m_chartType = ChartDrawType.Flat;

		private string l_Timeline = Language.GetText("Timeline","TimelineforTacho");
		private string l_DrivingTime = Language.GetText("DrivingTime","DrivingTimeforTacho");
		private string l_DrivingTimeDsc = Language.GetText("DrivingTimeDsc","DrivingTimeDsc");

		private string l_Driving = Language.GetText("TACHODRIVING","Driving");
		private string l_Rest = Language.GetText("TACHOREST","REST");
		private string l_Available = Language.GetText("TACHOAVAILABLE","Available");
		private string l_OtherWorks	= Language.GetText("TACHOOTHERWORKS","OtherWorks");
		

		private Color l_rgbDriving		= Color.FromArgb(35,176,62);
		private Color l_rgbOtherWorks	= Color.FromArgb(232,147,121);
		private Color l_rgbAvailable	= Color.FromArgb(235,184,83);
		private Color l_rgbTransfer		= Color.FromArgb(96,148,237);
		private Color l_bkShaftWide		= Color.FromArgb(249,249,255);
		private Color l_bkWhite			= Color.FromArgb(240,240,240);
		private Color l_rgbWarning		= Color.FromArgb(255,120,0);
		private Color l_rgbInfrange		= Color.FromArgb(255,120,120);
		private Color l_GrayDateBack	= Color.FromArgb(112,128,144);
		private Color l_rgbBlack		= Color.FromArgb(0,0,85);
		private Color l_rgbFlatBack		= Color.FromArgb(221,221,221);
		/// <summary>
		/// Side margin in pixels; OnPaint sets it only in Flat mode. In other modes it keeps the
		/// last Flat value, or 10 if Flat was never painted.
		/// </summary>
		private int m_barWidth = 10;
		public TachoDayChartControl()
		{
			// FixedHeight plus double buffering keep the fixed layout steady and stop flicker when
			// the control repaints on every resize.
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			InitializeComponent();
			this.BackColor = l_rgbFlatBack;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.link = new LinkLabel();
			this.SuspendLayout();

			// 
			// link
			// 
			this.link.Anchor =  AnchorStyles.Bottom | AnchorStyles.Right;
			this.link.Location = new System.Drawing.Point(216,90);
			this.link.Name = ("link");
			this.link.Size = new System.Drawing.Size(96,20);
			this.link.TabIndex = 0;
			this.link.TabStop = true;
			this.link.Text = VelvoVex.Language.GetText("ExpandSmall","LINK Detail");
			this.link.TextAlign = ContentAlignment.MiddleRight;
			this.link.LinkClicked +=new LinkLabelLinkClickedEventHandler(OnLinkClick);
			Controls.Add(this.link);

			// TachoChartControl
			this.Font = new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.Name = ("daychart1");
			this.Size = new System.Drawing.Size(336,112);
			this.ResumeLayout(false);

		}

		public ChartDrawType ChartType
		{
			get
			{
				return m_chartType;
			}
			set
			{
				if(m_chartType != value)
				{
					// The assignment sits inside the condition, so the field is stored first and
					// then compared; the link label is shown only for the Flat chart.
					if((m_chartType = value) == ChartDrawType.Flat)
						link.Visible = true;
					else
						link.Visible = false;
					// Invalidate is called only when the mode really changes, so setting the same
					// value again causes no repaint.
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Only stores the data and does not invalidate, so the new records appear on the next
		/// paint.
		/// </summary>
		public void SetTachoEvent(int memcode, string memname, string sitename, DateTime date, StoryList storylist)
		{
			memberCode = memcode;
			memberName = memname;
			siteName = sitename;
			dayDate = date;
			storyList = storylist;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			int	w, h, x, y;
			StringFormat format;

			w = Width;

			x = 0;
			y = 0;

			h = 22;
			SolidBrush pPicenBrush = new SolidBrush(l_rgbBlack);

			if(ChartType == ChartDrawType.Flat)
			{
				// Picks a margin so that the width minus both margins is a whole multiple of 24
				// pixels whenever the leftover is even. For the default width of 336: 316/24=13,
				// 13*24=312, 336-312=24, 24/2=12, leaving 312 px, or 13 px per hour.
				m_barWidth = w - 20;
				m_barWidth /= 24;
				m_barWidth *= 24;
				m_barWidth = (w - m_barWidth);
				m_barWidth /= 2;
			}

			Pen blackpen = new Pen(l_GrayDateBack, 1);
			e.Graphics.DrawRectangle(blackpen, x, y, w - 1, Height - 1);

			SolidBrush whiteBrush = new SolidBrush(l_bkWhite);
			// Light band between the margins, with a 22 px strip left at the top for the title and
			// at the bottom.
			e.Graphics.FillRectangle(whiteBrush, m_barWidth, h, w - (m_barWidth * 2), Height - h * 2);

			// Centres the title vertically inside the 22 px header strip.
			int height = (int)e.Graphics.MeasureString(l_Timeline, Font).Height;
			int top = (h - height) / 2;

			format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			
			string text = l_Timeline;
			
			RectangleF rect = new RectangleF(x, top, w, h);
			e.Graphics.DrawString(text, Font, pPicenBrush, rect, format);

			DrawChartLine(e);
		}
		
		private void DrawChartLine(PaintEventArgs e)
		{
			if(ChartType == ChartDrawType.Flat)
			{
				DrawFlatChartLine(e);
			}
			else
			{
				DrawChartAndText(e);
			}
		}
		
		private void DrawChartAndText(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Brush pBrush;
			int x, y, r, ir;
			Brush brush;
			int w, cx, cy;
			float startAngle, sweepAngle;
			Font font;

			int cw = Width;
			int ch = Height;
			
			x = 0;
			y = 0;
			ir = 0;
			w = 0;
			// GDI+ angles run clockwise from the positive x axis, so 180 puts midnight on the
			// left. Six hours (90 degrees) then lands at the top, which matches the labels from
			// DrawTextUnderClock.
			startAngle = 180f;

			// ir is the dial's diameter, not its radius. Every ring below is inset from the square
			// at (x, y) of size ir, so an inset of w shrinks the diameter by 2*w.
			ir = Math.Min(cw, ch - 40) - (m_barWidth * 4);			
			x = (Width - ir) / 2;
			y = (Height - ir) / 2;
				
			sweepAngle = 0;

			if(storyList != null && storyList.Count > 0)
			{
				StoryBase prev = storyList[0];
				DateTime prevdate = prev.AtTimeDate;
				prevdate = prevdate.ToLocalTime();
				DateTime start = prevdate.Date;

				// 1440 minutes * 0.25 = 360 degrees, so a full day is one turn.
				float perratio = 0.25f; // 360 / 24h / 60; // 1 minute = 0.25
				
				foreach ( StoryBase story in storyList )
				{
					if((int)story.RecType == 0 || story.RecType == StoryRecordTypes.PlaceDaily)
					{
						// The activity that ends at this record (prev) sets the ring size. For
						// example, Available gives a width of 40, so the inset is 0 and the wedge
						// fills the full diameter; Working gives 10, so the inset is 30 and the
						// diameter is ir-60. The inner circle drawn later hides the centre, which
						// leaves rings of different thickness.
						w = 40 - GetCircleWidth(prev);
						cx = x + w;
						cy = y + w;
						r = ir - (w * 2);

						DateTime next = story.LocalTime;
						sweepAngle = (float)next.Subtract(start).TotalMinutes * perratio;

						brush = GetFlatChartBrush(prev);
						
						e.Graphics.FillPie(brush, cx, cy, r, r, startAngle, sweepAngle);	
						
						prev = story;
						start = story.LocalTime;
						startAngle += sweepAngle;
					}
				}

				w = 40 - GetCircleWidth(prev);
				cx = x + w;
				cy = y + w;
				r = ir - (w * 2);
				
				// Closes the day from the current angle round to 540 (180+360) with the last
				// activity's brush. If no record qualified, this draws a full circle.
				sweepAngle = 540f - startAngle;		

				brush = GetFlatChartBrush(prev);
					
				// Draw rest of Piece.
				e.Graphics.FillPie(brush, cx, cy, r, r, startAngle, sweepAngle);
			}
							
			// Draw Inner Big circle
			cx = x + 40;
			cy = y + 40;
			r = ir - 80;
			brush = new SolidBrush(l_bkWhite);
			// Blanks the middle of the dial so the activity wedges show only as an outer ring at
			// least 40 px deep.
			e.Graphics.FillPie(brush, cx, cy, r, r, 0, 360);
					
			// Markup Line
			if(storyList != null && storyList.Count > 0)
			{
				cx = x - 10;
				cy = y - 10;
				// Event ticks are 0.5 degree wedges that reach 10 px past the dial. The smallest
				// circle drawn afterwards cuts them back to short ticks across the ring.
				r = ir + 20;
					
				startAngle = 180f;
				sweepAngle = 0.5f;
					
				StoryBase prev = storyList[0];
				DateTime prevMiddle = prev.AtTimeDate;
				prevMiddle = prevMiddle.ToLocalTime();
				DateTime prevdate = prevMiddle.Date;

				float perratio = 0.25f; // 360 / 24h / 60; // 1 minute = 0.25 
					
				foreach ( StoryBase story in storyList )
				{
					if( story.RecType == StoryRecordTypes.PlaceDaily || story.RecType == StoryRecordTypes.Infringe || story.RecType == StoryRecordTypes.Warning )
					{
						DateTime mDate = story.LocalTime;
						TimeSpan t = mDate.Subtract(prevdate);

						// startAngle adds up the time since the previous event, so each tick lands
						// at its own time of day counted from midnight.
						startAngle += (float)t.TotalMinutes * perratio;

						pBrush = GetMiddleBrush(story);

						e.Graphics.FillPie(pBrush, cx, cy, r, r, startAngle, sweepAngle);	
								
						prev = story;
						prevdate = story.LocalTime;
					}
				}
			}
				
			// Draw Inner Smallest circle
			cx = x + 50;
			cy = y + 50;
			r = ir - 100;
			brush = new SolidBrush(l_bkWhite);
			e.Graphics.FillPie(brush, cx, cy, r, r, 0, 360);
			
			// Mark Hour Line
			pBrush = Brushes.Black;
			int rr = 20;
			Point[] p = new Point[4];

			// Centres a 40 px black disc on the dial, then adds a 20 px disc to its right joined
			// by a trapezoid (p[0..3] are the two vertical diameters). The pointer faces the 12
			// label.
			w = ir / 2 - rr;
			cx = x + w;
			cy = y + w;
			r = rr * 2;
			p[0] = new Point(cx + rr, cy + rr * 2);
			p[1] = new Point(cx + rr, cy);
			e.Graphics.FillPie(pBrush, cx, cy, r, r, 0, 360);
				
			cx += rr * 2;
			cy += rr / 2;
			r = rr;
			p[2] = new Point(cx + rr / 2, cy);
			p[3] = new Point(cx + rr / 2, cy + rr);
			e.Graphics.FillPie(pBrush, cx, cy, r, r, 0, 360);
			e.Graphics.FillPolygon(pBrush , p);

			DrawTextUnderClock(e);
						
			// Text Summary
			font = new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

			// Driving Time
			brush = new SolidBrush(Color.Blue);
			x = m_barWidth;
			// The summary text sits in the lowest 55 px above the margin, with the legend in two
			// columns 180 and 100 px from the right edge.
			y = ch - m_barWidth - 55;
				
			e.Graphics.DrawString(l_DrivingTime, font, brush, x, y);
			
			y = ch - m_barWidth - 35;
			brush = new SolidBrush(Color.Black);
			e.Graphics.DrawString(l_DrivingTimeDsc, font, brush, x, y);

			// Transfer Time
			brush = new SolidBrush(l_rgbDriving);
			y = ch - m_barWidth - 55;
			x = cw - 180;
			e.Graphics.DrawString(l_Driving, font, brush, x, y);
			
			x = cw - 100;
			brush = new SolidBrush(l_rgbTransfer);
			e.Graphics.DrawString(l_Rest, font, brush, x, y);
			
			y = ch - m_barWidth - 35;

			x = cw - 180;
			brush = new SolidBrush(l_rgbAvailable);
			e.Graphics.DrawString(l_Available, font, brush, x, y);

			x = cw - 100;
			brush = new SolidBrush(l_rgbOtherWorks);
			e.Graphics.DrawString(l_OtherWorks, font, brush, x, y);
		}
		
		private void DrawTextUnderClock( PaintEventArgs e )
		{
			int centerx, y;
			string str;		
			int cx, cy, ir;
			double degToRad;
			Font textFont = new Font("Tahoma",9F,FontStyle.Regular,GraphicsUnit.Point,((Byte)(0)));
			int x, dayx;
			double rd;
			SizeF size;
			Brush brush = Brushes.Black;
						
			int count = 24;

			cx = this.Width / 2;
			cy = this.Height / 2;
			// This radius is worked out separately from the dial in DrawChartAndText: it takes
			// half the width or half the height less 20, whichever is smaller, then moves in by
			// four margins.
			ir = Math.Min(cx,cy-20);

			int angleStart = 180;
	
			int angleEnd = -180;
			dayx = m_barWidth * 4;
			degToRad = 57.29577951308232; // 180 / PI
			
			for(x = 0; x < count; x++)
			{
				// Moves evenly from 180 to -180 degrees in 15 degree steps (360*x/24 is exact for
				// these integers). So 0 is drawn as "24" on the left, 6 at the top, 12 on the
				// right and 18 at the bottom.
				rd = (angleStart * (count - x) + angleEnd * x) / count;
			
				// Despite their names, y holds the horizontal position and centerx the vertical
				// one. Sine is subtracted because screen y grows downward.
				y = cx + (int)((double)(ir - dayx) * Math.Cos(rd / degToRad));
				centerx = cy - (int)((double)(ir - dayx) * Math.Sin(rd / degToRad));
			
				switch (x)
				{
					case 0:
						str = "24";
						break;
					default:
						str = x.ToString();
						break;
				}
					
				size = e.Graphics.MeasureString(str,textFont);
				// Shifts the label by half its measured size so the text is centred on the point
				// on the circle.
				y = y - (int)size.Width / 2;
				centerx = centerx - (int)size.Height / 2;
				
				e.Graphics.DrawString(str, textFont, brush, y, centerx);
			}
		}
		
		private void DrawFlatChartLine(PaintEventArgs e)
		{
			int x, y;
			float tx;
			Brush pBrush;
			float barx = m_barWidth;
			int timey = 60;
			int timecx = Width - m_barWidth * 2;
			int hourhy = 30;

			tx = 0;

			// Pixels per minute of the day; with a 312 px bar, 312/1440 is about 0.2167.
			decimal mmRatio = (decimal)timecx / (decimal)1440;

			if(storyList != null && storyList.Count > 0)
			{
				StoryBase prev = storyList[0];
				DateTime date = prev.AtTimeDate;
				date = date.ToLocalTime();
				DateTime start = date.Date;
				
				foreach ( StoryBase story in storyList )
				{
					if((int)story.RecType == 0 || story.RecType == StoryRecordTypes.PlaceDaily)
					{
						date = story.AtTimeDate;
						date = date.ToLocalTime();
						TimeSpan t = date.Subtract(start);

						tx = (float)((decimal)t.TotalMinutes * mmRatio);
						// Turns the event's absolute x into a width measured from where the last
						// segment ended. For example, with a 12 px margin, 06:00 gives 78 px from
						// 12; a following 08:00 record gives 104+12-90 = 26 px.
						tx = tx + m_barWidth - barx;
						
						// Rounding up stops sub-pixel gaps from showing between neighbouring
						// segments.
						int nCount = (int)Math.Ceiling((double)tx);
						pBrush = GetFlatChartBrush(prev);
						
						e.Graphics.FillRectangle (pBrush, barx, timey, nCount, hourhy);
					
						prev = story;
						barx += tx;
					}
				}
					
				// Fills from the end of the last segment to the bar's right edge (margin plus
				// timecx) in the last activity's colour.
				tx = timecx - barx + m_barWidth;						
				pBrush = GetFlatChartBrush(prev);
				// Draw
				e.Graphics.FillRectangle (pBrush, barx, timey, tx, hourhy);
				
				barx = m_barWidth;
				x = 0;

				int h = hourhy / 2;
			
				prev = storyList[0];
				date = prev.AtTimeDate;
				date = date.ToLocalTime();
				start = date.Date;
					
				// Draw story event line.
				foreach ( StoryBase story in storyList )
				{
					if( story.RecType == StoryRecordTypes.PlaceDaily || story.RecType == StoryRecordTypes.Infringe || story.RecType == StoryRecordTypes.Warning )
					{
						date = story.AtTimeDate;
						date = date.ToLocalTime();
						TimeSpan t = date.Subtract(start);

						// Event positions are measured from the bar's left edge and are not
						// accumulated. A negative offset, from an event before the first record's
						// midnight, is skipped by the check below.
						tx = barx + (int)((decimal)t.TotalMinutes * mmRatio);

						if(tx > 0)
						{
							Pen pen = GetFlatStoryEventPen(story);
							// Each tick is half the bar height tall. Transfer ticks hang below the
							// bar (90 to 105 with these values); all others sit above it (45 to
							// 60).
							x = GetStoryEventPenY(story, timey, hourhy);

							e.Graphics.DrawLine(pen, tx, x, tx, x + h);	
						}
					}
				}
			}

			// Draw Hour
			x = 0;
			y = 0;
			// Integer width of one hour, exact when the margin made timecx a multiple of 24.
			int mmDay = timecx / 24;

			string str;
			SizeF size;
					
			Font textFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)0));

			Brush brush = Brushes.Black;
					
			Font hourFont = new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
				
			// Driving Time
			Brush hBrush = new SolidBrush(Color.Blue);
			x = m_barWidth;
			y = 30;

			e.Graphics.DrawString(l_DrivingTime, hourFont, hBrush, x, y);

				
			// The description and legend rows sit below the bar, which runs from 60 to 90.
			y = hourhy + 60 + 10;
			hBrush = new SolidBrush(Color.Black);
				
			e.Graphics.DrawString(l_DrivingTimeDsc, hourFont, hBrush, x, y);

			// Transfer Time
			hBrush = new SolidBrush(l_rgbDriving);
			y = hourhy + 60 + 15;
			x = (timecx - 80) - 80;
			e.Graphics.DrawString(l_Driving, hourFont, hBrush, x, y);

			x = timecx - 80;
			hBrush = new SolidBrush(Color.FromArgb(96,148,237));
			e.Graphics.DrawString(l_Rest, hourFont, hBrush, x, y);

			y = hourhy + 60 + 35;
			x = (timecx - 80) - 80;

			hBrush = new SolidBrush(Color.FromArgb(235,184,83)); 
			e.Graphics.DrawString(l_Available, hourFont, hBrush, x, y);

			x = timecx - 80;
			hBrush = new SolidBrush(Color.FromArgb(232,147,121)); 
			e.Graphics.DrawString(l_OtherWorks, hourFont, hBrush, x, y);

			// Draw Hours..
			for(int i = 1; i < 24; i++)
			{
				str = i.ToString();

				size = e.Graphics.MeasureString(str, textFont);
					
				y = timey + (int)((decimal)(hourhy - size.Height) / 2);
				x = m_barWidth + (i * mmDay) - (int)((decimal)size.Width / 2);

				e.Graphics.DrawString(str, textFont, brush, x, y);
			}
		}
		
		/// <summary>
		/// Off-duty records use the other-works colour whatever their activity. Activity text is
		/// matched exactly, including several language spellings; unknown text falls back to the
		/// light background colour. A new brush is made on each call.
		/// </summary>
		private Brush GetFlatChartBrush(StoryBase story)
		{
			if(!story.IsOnDuty)
			{
				return new SolidBrush(l_rgbOtherWorks);
			}
			
			string act = story.C0;

			switch(act)
			{
			case "Available":
				return new SolidBrush(l_rgbAvailable);
			case "Working":
			case "Arbeiten":
			case "Travail":
			case "Trabalho":
			case "Lavoro":
				return new SolidBrush(l_rgbOtherWorks);
			case "Driving":
			case "Fahren":
			case "Conduire":
			case "Guiar":
			case "Guidare":
				return new SolidBrush(l_rgbDriving);
			case "Break/Rest":
				return new SolidBrush(l_rgbTransfer);
			default:				
				return new SolidBrush(l_bkShaftWide);
			}
		}
		
		/// <summary>
		/// Gives how far in from the inner circle the ring reaches: 40 fills the whole band and 5
		/// leaves only a 5 px sliver. Off-duty counts the same as Working.
		/// </summary>
		private int GetCircleWidth(StoryBase story)
		{
			if(!story.IsOnDuty)
			{
				return 10;
			}

			string act = story.C0;

			switch(act)
			{
			case "Available":
				return 40;
			case "Break/Rest":
				return 30;
			case "Driving":
			case "Fahren":
			case "Conduire":
			case "Guiar":
			case "Guidare":
				return 20;
			case "Working":
			case "Arbeiten":
			case "Travail":
			case "Trabalho":
			case "Lavoro":
				return 10;
			default:
				return 5;
			}
		}
		
		/// <summary>
		/// Transfer places are marked in black and other places in blue; infringements and warnings
		/// use their own colours.
		/// </summary>
		private Pen GetFlatStoryEventPen(StoryBase i_pStory)
		{
			switch(i_pStory.RecType)
			{
			case StoryRecordTypes.PlaceDaily:
				
				if(i_pStory.C0.StartsWith("Transfer"))
					return new Pen(Color.Black, 1);
				return new Pen(Color.Blue, 1);

			case StoryRecordTypes.Infringe:
				return new Pen(l_rgbInfrange, 1);

			case StoryRecordTypes.Warning:
				return new Pen(l_rgbWarning, 1);	
			default:
				return new Pen(Color.Yellow, 1);
			}
		}
		
		/// <summary>
		/// Gives the same colour choices as GetFlatStoryEventPen, as brushes for the tick wedges on
		/// the dial.
		/// </summary>
		private Brush GetMiddleBrush(StoryBase i_pStory)
		{
			switch(i_pStory.RecType)
			{
				case StoryRecordTypes.PlaceDaily:
					if(i_pStory.C0.StartsWith("Transfer"))
						return new SolidBrush(Color.Black);
					return new SolidBrush(Color.Blue);
					
				case StoryRecordTypes.Infringe:
					return new SolidBrush(l_rgbInfrange);
					
				case StoryRecordTypes.Warning:
					return new SolidBrush(l_rgbWarning);	
				default:
					return new SolidBrush(Color.Yellow);
			}
		}
		
		/// <summary>
		/// Gives the top y of an event tick: just under the bar for Transfer places and half a bar
		/// height above it for every other case.
		/// </summary>
		private int GetStoryEventPenY(StoryBase story, int y, int h)
		{
			switch(story.RecType)
			{
				case StoryRecordTypes.PlaceDaily:
					if(story.C0.StartsWith("Transfer"))
						return y + h;
					
					return y - (h / 2);
					
				case StoryRecordTypes.Infringe:
				case StoryRecordTypes.Warning:
					return y - h / 2;
				default:
					return y - (h / 2);
			}
		}
		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The margin and all positions depend on Width, so a full repaint is needed after each
			// resize.
			Invalidate();
		}
		
		/// <summary>
		/// Opens the detail chart as a child of the main MDI form, passing on the stored member and
		/// day data.
		/// </summary>
		private void OnLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Cursor = System.Windows.Forms.Cursors.WaitCursor;
				frmTachoChart frm = new frmTachoChart(memberCode, dayDate, memberName, siteName, storyList);
				frm.MdiParent = ClientSettings.MainForm;
				frm.Show();
			}
			finally
			{
				// Runs in finally so the wait cursor is reset even if building or showing the form
				// throws.
				Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
	}
}
