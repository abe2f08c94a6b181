/*
 * Extends the WinForms button with its own painting driven by state flags. Mouse enter, leave,
 * down and up and the Space key set or clear mouse_over, mouse_pressed and button_pressed, then
 * invalidate so the next paint reflects them. OnPaint here only fills the background, or keeps the
 * standard painting when FlatStyle is Flat; subclasses call DrawText and DrawFocused to add text
 * and state highlights. DrawText (and DrawIcon in the toolbar button) store a size in the shared w
 * and h fields, and DrawFocused reads those fields rather than the current Width and Height.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace VelvoVex.Controls.Button
{
	/// <summary>
	/// Summary description for rrButtonBase.
	/// </summary>
	public class rrButtonBase : System.Windows.Forms.Button
	{
		protected bool mouse_over;
		protected bool mouse_pressed;
		/// <summary>
		/// Set while Space is held, so a keyboard press is drawn like a mouse press in DrawFocused.
		/// </summary>
		protected bool button_pressed;
		/// <summary>
		/// Paint width and height shared between helpers; DrawText stores Width minus 20 when an
		/// Image is set, so the value depends on which helper ran last.
		/// </summary>
		protected int w;
		protected int h;
		private bool st_george = false;
		/// <summary>
		/// When false, the pressed state draws nothing in DrawFocused.
		/// </summary>
		protected bool OnFocusedRepaintBackground = true;
		/// <summary>
		/// Inset in pixels added to every line and rectangle position in DrawFocused.
		/// </summary>
		private int gap = 1;
		protected Color buttoncolour = SystemColors.Control;
		/// <summary>
		/// Gradient ends kept in step with ButtonColour by its setter: the top is the LightLight
		/// shade of the colour and the bottom is the colour itself.
		/// </summary>
		protected Color buttoncolourtop = SystemColors.ControlLightLight;
		protected Color buttoncolourbottom = SystemColors.Control;
		private bool font_autosize = false;
		/// <summary>
		/// Percentage of the control height that SetAutoFontSize uses as the font size.
		/// </summary>
		private float font_autosize_percent = 35.87f;
		private bool useDefaultScheme = true;

		public rrButtonBase()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			InitializeComponent();
		}
		private void InitializeComponent()
		{
			this.ButtonColour = evsaNorettings.DefaultControlBackGround;
			this.BackColor = evsaNorettings.DefaultBackGround;
			this.ForeColor = SystemColors.WindowText;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			this.mouse_over = true;
			this.Invalidate();
			base.OnMouseEnter(e);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			this.mouse_over = false;
			this.Invalidate();
			base.OnMouseLeave(e);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.mouse_pressed = true;
			this.Invalidate();
			base.OnMouseDown(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.mouse_pressed = false;
			this.Invalidate();
			base.OnMouseUp(e);
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if(e.KeyCode == Keys.Space)
			{
				this.button_pressed = true;
				this.Invalidate();
			}
			
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp (e);
			if(e.KeyCode == Keys.Space)
			{
				this.button_pressed = false;
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Flat style keeps the standard button painting; every other style replaces it with a
			// plain BackColor fill and leaves text and highlights to subclasses.
			if(this.FlatStyle == FlatStyle.Flat)
			{
				base.OnPaint (e);
				return;
			}
			Brush b = new SolidBrush(this.BackColor);
			e.Graphics.FillRectangle(b, 0,0,this.Width-0, this.Height-0);
		}

		protected void DrawText(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			w = this.Width;
			h= this.Height;

			StringFormat format = new StringFormat();
			format.Alignment = this.TextAlignment;
			
			float imageoffset = 0;
			if(this.Image != null)
			{
				// Reserves 20 pixels on the left for the image, which is also the room the toolbar
				// button's 16-pixel icon at x=4 needs.
				imageoffset = 20;
				w -= 20;
			}

			// Measured with wrapping at width w, so long text yields a taller block and a smaller
			// top offset.
			float showheight = e.Graphics.MeasureString(this.Text, this.Font, w).Height;

			// Example: h=24 and a measured height of 13 give 24/2 - 6.5 = 5.5; h/2 is integer
			// division, so an odd height rounds the middle down.
			float centerh = h/2 - showheight/2;

			
			RectangleF rtxt = new RectangleF(imageoffset, centerh, w, h - centerh);
			
			if(this.Enabled)
			{
				Brush b = new SolidBrush(this.ForeColor);
				e.Graphics.DrawString(this.Text,this.Font, b, rtxt,  format);
			}
			else
			{
				// Disabled text uses a fixed colour instead of ForeColor.
				Brush b = new SolidBrush(Color.FromArgb(161,161,146));
				e.Graphics.DrawString(this.Text, this.Font, b, rtxt,  format);
			}
		}

		public Color ButtonColour
		{
			get{return this.buttoncolour;}
			set
			{
				// While UseDefaultScheme is true, which is the default, the setter leaves all
				// three colours unchanged; an equal value also changes nothing.
				if(!this.useDefaultScheme && this.buttoncolour != value)
				{
					this.buttoncolour = value;
					this.buttoncolourtop =ControlPaint.LightLight(value);
					this.buttoncolourbottom = value;
				}
			}
		}

		public StringAlignment TextAlignment
		{
			get
			{
				// Only the horizontal part of TextAlign matters: Left maps to Near, Center to
				// Center and Right to Far whatever the vertical part; any other value falls back
				// to Center.
				switch(this.TextAlign)
				{
					case ContentAlignment.BottomCenter: return StringAlignment.Center;
					case ContentAlignment.BottomLeft: return StringAlignment.Near;
					case ContentAlignment.BottomRight: return StringAlignment.Far;
						
					case ContentAlignment.MiddleCenter: return StringAlignment.Center;
					case ContentAlignment.MiddleLeft: return StringAlignment.Near;
					case ContentAlignment.MiddleRight: return StringAlignment.Far;

					case ContentAlignment.TopCenter: return StringAlignment.Center;
					case ContentAlignment.TopLeft: return StringAlignment.Near;
					case ContentAlignment.TopRight: return StringAlignment.Far;
				}

				return StringAlignment.Center;
			}
		}

		protected void DrawFocused(PaintEventArgs e)
		{
			
			// Side bars 2 pixels wide just inside the left and right edges; with w=75 and h=23
			// they sit at x=2 and x=71 and are 18 pixels tall.
			Rectangle recLeft =  new Rectangle(1 + gap,1 + gap, 2, h-4 - gap);
			Rectangle recRight = new Rectangle(w-3 - gap,1 + gap, 2, h-4 - gap);

			Pen pTopLight = new Pen(Color.FromArgb(255,240,207),1);
			Pen pInnerTopLight = new Pen(Color.FromArgb(253,216,137),1);
			Pen pInnerBottomLight = new Pen(Color.FromArgb(248,178,48),1);
			Pen pBottomLight = new Pen(Color.FromArgb(229,151,0),1);
			LinearGradientBrush brLeft = new LinearGradientBrush(recLeft, Color.FromArgb(253,216,137), Color.FromArgb(248,178,48), LinearGradientMode.Vertical);
			LinearGradientBrush brRight = new LinearGradientBrush(recRight, Color.FromArgb(253,216,137), Color.FromArgb(248,178,48), LinearGradientMode.Vertical);

			
			Pen pFocusedTopLight = new Pen(Color.FromArgb(206,231,255),1);
			Pen pFocusedInnerTopLight = new Pen(Color.FromArgb(188,212,246),1);
			Pen pFocusedInnerBottomLight = new Pen(Color.FromArgb(137,173,228),1);
			Pen pFocusedBottomLight = new Pen(Color.FromArgb(105,130,238),1);
			LinearGradientBrush brFocusedLeft = new LinearGradientBrush(recLeft, Color.FromArgb(188,212,246), Color.FromArgb(137,173,228), LinearGradientMode.Vertical);
			LinearGradientBrush brFocusedRight = new LinearGradientBrush(recRight, Color.FromArgb(188,212,246), Color.FromArgb(137,173,228), LinearGradientMode.Vertical);

			
			// The highlight states are exclusive, checked in order: pressed by mouse or Space,
			// then hover, then focused or default. The dotted focus rectangle below is added
			// separately whenever the control has focus.
			if(this.mouse_pressed || this.button_pressed)
			{
				if(this.OnFocusedRepaintBackground && !StGeorge)
				{
					Rectangle re = new Rectangle(1 + gap,1 + gap, w-4 - gap, h-4 - gap);
					// The colours run reversed here, buttoncolourbottom at the top edge to
					// buttoncolourtop at the bottom.
					LinearGradientBrush lbr = new LinearGradientBrush(re,buttoncolourbottom,buttoncolourtop,LinearGradientMode.Vertical);
					e.Graphics.FillRectangle(lbr, re);
					lbr.Dispose();
				}
			}
			else if(this.mouse_over)
			{
				e.Graphics.DrawLine(pTopLight, 2 + gap, 1 + gap, w-3 - gap, 1 + gap);
				e.Graphics.DrawLine(pInnerTopLight, 2 + gap, 2 + gap, w-3 - gap, 2 + gap);
				e.Graphics.DrawLine(pInnerBottomLight, 2 + gap, h-3 - gap, w-3 - gap, h-3 - gap);
				e.Graphics.DrawLine(pBottomLight,2 + gap, h-2 - gap, w-3 - gap, h-2 - gap);
					
				e.Graphics.FillRectangle(brLeft, recLeft);
				e.Graphics.FillRectangle(brRight, recRight);
			}
			else if(this.Focused || this.IsDefault)
			{
				e.Graphics.DrawLine(pFocusedTopLight,2 + gap, 1 + gap, w-3 - gap, 1 + gap);
				e.Graphics.DrawLine(pFocusedInnerTopLight,2 + gap, 2 + gap, w-3 - gap, 2 + gap);
				e.Graphics.DrawLine(pFocusedInnerBottomLight,2 + gap, h-3 - gap, w-3 - gap, h-3 - gap);
				e.Graphics.DrawLine(pFocusedBottomLight,2 + gap, h-2 - gap, w-3 - gap, h-2 - gap);
					
				e.Graphics.FillRectangle(brFocusedLeft, recLeft);
				e.Graphics.FillRectangle(brFocusedRight, recRight);
			}
			if(this.Focused)
			{
				Pen pFocusRectangle = new Pen(Color.FromArgb(80,61,46),1);
				pFocusRectangle.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				
				Point p1 = new Point(2 + gap,2 + gap);
				Point p2 = new Point(w-3 - gap, 2 + gap);
				Point p3 = new Point(w-3 - gap, h-3 - gap);
				Point p4 = new Point(2 + gap, h-3 - gap);
				// Repeating p1 closes the rectangle, since DrawLines only joins consecutive
				// points.
				Point[] points = new Point[] {p1, p2, p3, p4, p1};
				e.Graphics.DrawLines(pFocusRectangle, points);
				pFocusRectangle.Dispose();
			}
			pTopLight.Dispose(); pInnerTopLight.Dispose(); pInnerBottomLight.Dispose(); pBottomLight.Dispose();
			pFocusedTopLight.Dispose(); pFocusedInnerTopLight.Dispose(); pFocusedInnerBottomLight.Dispose(); pFocusedBottomLight.Dispose();
			brLeft.Dispose(); brRight.Dispose(); brFocusedLeft.Dispose(); brFocusedRight.Dispose();
		}
		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged (e);
			// Only repaints; the BackColor copied in OnParentChanged is not refreshed here.
			if(this.Parent != null)
			{
				this.Invalidate();
			}
		}
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if(this.Parent != null)
			{
				// Takes the parent's colour once, at the moment the control gets a parent.
				this.BackColor = this.Parent.BackColor;
				this.Invalidate();
			}
		}

		/// <summary>
		/// When true, DrawFocused skips the pressed background fill.
		/// </summary>
		public bool StGeorge
		{
			get
			{
				return this.st_george;
			}
			set
			{
				this.st_george = value;
			}
		}

		/// <summary>
		/// Fills r white and draws two red bars through its middle, each 20% of the shorter side
		/// thick; for a 40x30 rectangle the bars are 6 pixels, the vertical one starting at x=17
		/// and the horizontal one at y=12.
		/// </summary>
		protected void PaintStGeorgeFlag(Rectangle r, PaintEventArgs e)
		{
			int size = r.Width;
			
			if(size > r.Height)
				size = r.Height;

			int cwidth = (int)(((float)size)/100*20);

			e.Graphics.FillRectangle(Brushes.White, r);

			int x =0;
			int y = 0;
			
			x = r.Width/2 - cwidth/2;
			e.Graphics.FillRectangle(Brushes.Red, x,y,cwidth,r.Height);

			x = 0;
			y = r.Height/2 - cwidth/2;
			e.Graphics.FillRectangle(Brushes.Red,x,y, r.Width,cwidth);
		}
		#region Auto Font Size
		
		[DefaultValue(false)]
		public bool FontAutoSize
		{
			get
			{
				return this.font_autosize;
			}
			set
			{
				this.font_autosize = value;
			}
		}

		[DefaultValue(35.87f)]
		public float FontAutoSizePercentage
		{
			get
			{
				return this.font_autosize_percent;
			}
			set
			{
				this.font_autosize_percent = value;
			}
		}

		private void SetAutoFontSize()
		{
			if(this.FontAutoSize == true)
			{
				// Example: Height 28 at 35.87 percent gives a size of 10.04; a zero height gives 0
				// and keeps the current font. Because OnSizeChanged calls this, every resize
				// replaces Font while FontAutoSize is on.
				float f = this.Height/100f * this.FontAutoSizePercentage;
				if(f > 0)
					this.Font = new Font(this.Font.FontFamily, f, this.Font.Style);
			}
		}

		#endregion

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			this.SetAutoFontSize();
		}

		/// <summary>
		/// The ButtonColour assignment here takes effect only when UseDefaultScheme is false.
		/// </summary>
		protected virtual void LoadScheme()
		{
			BackColor = rrColours.FormBackground;
			ButtonColour = rrColours.FormBackground;
		}

		/// <summary>
		/// Gates the ButtonColour setter.
		/// </summary>
		[DefaultValue(true)]
		[Browsable(true)]
		public bool UseDefaultScheme
		{
			get
			{
				return this.useDefaultScheme;
			}
			set
			{
				useDefaultScheme = value;
			}
		}
	}
}
