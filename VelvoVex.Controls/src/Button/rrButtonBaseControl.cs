/*
 * Paints a small gradient button: OnPaint fills the parent's back colour, picks a gradient for the
 * current state, draws the border through Outline and, when ShowText is set, the text through the
 * base DrawText. ReadOnly blocks the Click event and the pressed and hover gradients. Pushed gives
 * a latched pressed gradient that only a Pushable button accepts.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace VelvoVex.Controls.Button
{
	/// <summary>
	/// Summary description for rrButtonBaseControl.
	/// </summary>
	public class rrButtonBaseControl : rrButtonBase
	{
		protected bool read_only = false;
		protected bool show_text = false;

		/// <summary>
		/// Latched pressed state, changed only through the Pushed setter while Pushable is true.
		/// </summary>
		private bool pushed = false;
		private bool pushable = false;

		private System.Drawing.Pen pOutlineEnabled = new Pen(Color.FromArgb(184,201,242), 1);
		private System.Drawing.Pen pOutlineDisabled = new Pen(Color.FromArgb(201,201,194), 1);

		private System.Drawing.Pen pShadingEnabled = new Pen(Color.FromArgb(219,227,248), 1);
		private System.Drawing.Pen pShadingDisabled = new Pen(Color.FromArgb(243,243,238), 1);

		private Brush bBackGround = SystemBrushes.Control;

		public rrButtonBaseControl()
		{
			InitializeComponent();
		}
		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(15, 16);
		}

		[DefaultValue(false)]
		public bool ReadOnly
		{
			get{return this.read_only;}
			set{this.read_only = value;}
		}

		[DefaultValue(false)]
		public bool ShowText
		{
			get{return this.show_text;}
			set{this.show_text = value;}
		}

		public bool Pushed
		{
			get
			{
				return this.pushed;
			}
			set
			{
				// Ignored unless Pushable is true; an unchanged value skips the repaint.
				if(this.pushed != value && this.Pushable)
				{
					this.pushed = value;
					this.Invalidate();
				}
			}
		}

		public bool Pushable
		{
			get{return this.pushable;}
			set
			{
				if(this.pushable != value)
				{
					// Pushed is cleared before pushable changes, because the Pushed setter refuses
					// any change once Pushable is false.
					if(!value)
					{
						this.Pushed = false;
					}
					this.pushable = value;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{

			// A size below two pixels skips all painting, which also keeps the gradient brush from getting an
			// empty rectangle.
			if(this.Width > 1 && this.Height > 1)
			{
				int x = this.Width;
				int y = this.Height;
				
				//Draw the background
				Brush backBrush;
				if(this.Parent != null)
				{
					backBrush = new SolidBrush(this.Parent.BackColor);
				}
				else
				{
					// Without a parent the system control brush is used.
					backBrush = SystemBrushes.Control;
				}

				e.Graphics.FillRectangle(backBrush, 0,0,x,y);

				Rectangle r = new Rectangle(1,1,x-1,y-1);

				//Set the gradient
				LinearGradientBrush gradientBrush;
				//Highlight the buttons
				if(this.Enabled == false)
				{
					// First of the gradient cases, checked in order: disabled, mouse press,
					// Pushed, hover, normal. ReadOnly skips the press and hover cases but not
					// Pushed.
					gradientBrush = new LinearGradientBrush(r, Color.FromArgb(247,247,244),
					Color.FromArgb(230,230,221),LinearGradientMode.ForwardDiagonal);
				}
				else if(this.ReadOnly == false && this.mouse_pressed == true)
				{
					gradientBrush = new LinearGradientBrush(r, Color.FromArgb(110,142,241),
						Color.FromArgb(210,222,235),LinearGradientMode.ForwardDiagonal);
				}
				else if(this.Pushed == true)
				{
					gradientBrush = new LinearGradientBrush(r,Color.FromArgb(110,142,241),
						Color.FromArgb(210,222,235), LinearGradientMode.ForwardDiagonal);
				}
				else if(this.ReadOnly == false && this.mouse_over == true)
				{
					gradientBrush = new LinearGradientBrush(r,Color.FromArgb(253,255,255),
						Color.FromArgb(185,218,251),LinearGradientMode.ForwardDiagonal);
				}
				else
				{
					gradientBrush = new LinearGradientBrush(r,Color.FromArgb(225,234,254),
						Color.FromArgb(174,200,247),LinearGradientMode.ForwardDiagonal);
				}

				//Draw the gradient
				e.Graphics.FillRectangle(gradientBrush, r);

				//draw the outline
				this.Outline(e);

				if(this.show_text)
				{
					this.DrawText(e);
				}
			}
		}
		
		/// <summary>
		/// Draws a one-pixel border on the four edges, stopping a pixel short of each corner, then
		/// short shading strokes at the corners; for 15x16 the top edge runs from (1,0) to (13,0).
		/// </summary>
		protected void Outline (PaintEventArgs e)
		{
			int x = this.Width;
			int y = this.Height;
			//create the pens
			Pen outline;
			Pen shading;
			// The disabled pens are used whenever Enabled is false.
			if(this.Enabled == true)
			{
				outline = this.pOutlineEnabled;
				shading = this.pShadingEnabled;
			}
			else
			{
				outline = this.pOutlineDisabled;
				shading = this.pShadingDisabled;
			}
			
			//Draw the outline
			e.Graphics.DrawLine(outline, 1,0,x-2,0);
			e.Graphics.DrawLine(outline, 1, y-1, x-2, y-1 );
			e.Graphics.DrawLine(outline, 0, 1, 0, y-2);
			e.Graphics.DrawLine(outline, x-1, 1, x-1, y-2);

			//Draw shading
			e.Graphics.DrawLine(shading,0,0,0,1);
			e.Graphics.DrawLine(shading,x-1,0,x-1,1);
			e.Graphics.DrawLine(shading,0,y-1,0,y-2 );
			e.Graphics.DrawLine(shading,x-1,y-1,x-1,y-2 );

		}
		protected override void OnClick(EventArgs e)
		{
			// Skipping base.OnClick suppresses the Click event while ReadOnly is set.
			if(this.ReadOnly == false)
			{
				base.OnClick (e);
			}
		}


	}
}
