/*
 * Draws a header label over a thin horizontal rule and passes focus on when entered, so the
 * control acts as a divider that keeps no focus. HeaderText and TextColour expose the label's text
 * and colour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelvoVex.Controls.GroupBox
{
	[Obsolete("This rrGroupHeader is obsolete; use System.Windows.Forms.GroupBox instead")]
	public class rrGroupHeader : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblHeader;
		private System.ComponentModel.Container components = null;

		public rrGroupHeader()
		{
			// Makes the background erase happen within WM_PAINT rather than as a separate step.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			InitializeComponent();
			this.TabStop = false; //we don't want tabstop on
		}

		//******************************************************************************
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//******************************************************************************
		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.ForeColor = System.Drawing.Color.Red;
			this.lblHeader.Location = new System.Drawing.Point(0, 0);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(41, 16);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "Header";
			// 
			// rrGroupHeader
			// 
			this.Controls.Add(this.lblHeader);
			this.Name = "rrGroupHeader";
			this.Size = new System.Drawing.Size(160, 16);
			this.Enter += new System.EventHandler(this.rrGroupHeader_Enter);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.rrGroupHeader_Paint);
			this.ResumeLayout(false);

		}

		//******************************************************************************
		private void rrGroupHeader_Enter(object sender, EventArgs e)
		{
			// we don't want user to get focus to rrGroupHeader.
			// Select next control in tab order
			this.SelectNextControl(this, true, true, true, false);
		}

		/// <summary>
		/// Draws the rule across the full width at y = 8, about the vertical middle of the 16-pixel
		/// default height, behind the label's text. Nothing is drawn when the width is zero.
		/// </summary>
		private void rrGroupHeader_Paint(object sender, PaintEventArgs e)
		{
			if(this.Width > 0)
			{
				System.Drawing.Pen p = new Pen(System.Drawing.SystemColors.ControlDark, 1);
				e.Graphics.DrawLine(p, 0, 8, this.Width, 8);
			}
		}

		public string HeaderText
		{ 
			get{return lblHeader.Text;}
			set {lblHeader.Text = value;}
		}

		public System.Drawing.Color TextColour	
		{ 
			get{return lblHeader.ForeColor;}
			set {lblHeader.ForeColor = value;}
		}
	}
}
