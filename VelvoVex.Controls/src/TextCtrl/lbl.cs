/*
 * A Label that draws a one-pixel border in a settable colour and can size its font as a percentage
 * of its own height. The font is recomputed whenever the flag, the percentage or the control's
 * size changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VelvoVex.Controls;

namespace VelvoVex.Controls.TextCtrl
{
	public class lbl: System.Windows.Forms.Label
	{
		bool font_autosize = false;

		/// <summary>
		/// The shared default is read once, when the label is built, so later changes to it do not
		/// reach an existing label.
		/// </summary>
		Color border_colour = evsaNorettings.DefaultControlBorder;
		/// <summary>
		/// Font size in points is Height / 100 * this value; for example, a height of 40 gives 40 /
		/// 100 * 41.25 = 16.5.
		/// </summary>
		float font_autosize_percent=41.25f;

		public lbl()
		{
			this.Text = "";
			TextAlign = ContentAlignment.MiddleLeft;
		}

		private void InitializeComponent()
		{
			UseMnemonic = false;
		}

		public Color BorderColour
		{
			get{ return border_colour; }
			set {
				border_colour = value;
				this.Invalidate();
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// The size check skips drawing on a zero-sized control. The minus one keeps the right
			// and bottom edges on the last pixel inside the control.
			if(this.Width > 0 && this.Height > 0)
			{
				Pen p = new Pen(BorderColour);
				int height	= this.Height - 1;
				int width	= this.Width - 1;

				e.Graphics.DrawRectangle(p,0,0,width,height);
			}
			base.OnPaint (e);
		}

		[DefaultValue(false)]
		public bool FontAutoSize
		{
			get{ return font_autosize ;}
			set
			{
				font_autosize = value;
				SetAutoFontSize();
			}
		}

		[DefaultValue(41.25f)]
		public float FontAutoSizePercentage
		{
			get{ return font_autosize_percent ;}
			set{
				font_autosize_percent = value;
				SetAutoFontSize();
			}
		}

		private void SetAutoFontSize()
		{
			if(FontAutoSize)
			{
				float f = this.Height / 100f * FontAutoSizePercentage;
				// A zero height gives a size of 0, which the Font constructor rejects, so the font
				// is only replaced when the size is positive.
				if(f>0)this.Font = new Font(Font.FontFamily,f,Font.Style);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			// This runs after the base call so the height read is the new one.
			SetAutoFontSize();
		}
	}
}
