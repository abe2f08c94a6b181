/*
 * A lookup box with a drop-down button on its right edge that opens the list using the current
 * text. The button's visibility comes from ShowButton, ShowButtonOnFocus and a focus flag. That
 * flag is updated both by the control's own focus events and by the button's, which are forwarded
 * to it. The control paints its own background and an optional one-pixel border, with the colours
 * depending on the validation warning, enabled and read-only states.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VelvoVex.Controls.Button;

namespace VelvoVex.Controls.LookupCtrl
{
	public class rrDropDownBox : rrLookupBox
	{		
		private rrButtonDown btnDrop;
		private System.ComponentModel.IContainer components;

		private bool showButton = true;
		[DefaultValue(true)]
		public bool ShowButton
		{
			get {return this.showButton;}
			set
			{
				this.showButton = value;
				this.setButtonDisplay();
			}
		}

		private bool showButtonOnFocus = false;
		[DefaultValue(false)]
		public bool ShowButtonOnFocus
		{
			get {return this.showButtonOnFocus;}
			set
			{
				this.showButtonOnFocus = value;
				this.setButtonDisplay();
			}
		}

		/// <summary>
		/// The button shows whenever ShowButton is set; otherwise, with ShowButtonOnFocus set, it
		/// shows only while the focus flag is true, and in every other case it is hidden.
		/// </summary>
		private void setButtonDisplay() 
		{
			bool btnvisible = this.ShowButton;
			if (!btnvisible && this.ShowButtonOnFocus) btnvisible = this.hasFocus; 
			this.btnDrop.Visible = btnvisible;
		}

		private bool hasFocus = false;
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			this.hasFocus = true;
			this.setButtonDisplay();
		}
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			this.hasFocus = false;
			this.setButtonDisplay();
		}

		protected override void OnResize(EventArgs e)
		{
			// Repaints the whole surface so the border drawn at the new right and bottom edges
			// replaces the old one.
			this.Invalidate(false);
			base.OnResize (e);
		}

		public rrDropDownBox()
		{
			InitializeComponent(); 
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (this.components != null) 
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		private void InitializeComponent()
		{
			this.btnDrop = new VelvoVex.Controls.Button.rrButtonDown();
			this.SuspendLayout();
			// 
			// txtBox
			// 
			this.txtBox.Name = "txtBox";
			this.txtBox.PaintRightBorder = false;
			this.txtBox.SelectionLength = 0;
			this.txtBox.SelectionStart = 0;
			this.txtBox.Size = new System.Drawing.Size(216, 20);
			// 
			// btnDrop
			// 
			this.btnDrop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnDrop.Location = new System.Drawing.Point(215, 2);
			this.btnDrop.Name = "btnDrop";
			this.btnDrop.ReadOnly = false;
			this.btnDrop.Size = new System.Drawing.Size(15, 16);
			this.btnDrop.TabIndex = 8;
			this.btnDrop.TabStop = false;
			this.btnDrop.Text = "rrButtonDown1";
			this.btnDrop.Click += new System.EventHandler(this.btnDrop_Click);
			this.btnDrop.GotFocus += new System.EventHandler(this.btnDrop_GotFocus);
			this.btnDrop.LostFocus += new System.EventHandler(this.btnDrop_LostFocus);
			this.btnDrop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDrop_KeyDown);
			// 
			// rrDropDownBox
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.btnDrop);
			this.Name = "rrDropDownBox";
			this.Controls.SetChildIndex(this.txtBox, 0);
			this.Controls.SetChildIndex(this.btnDrop, 0);
			this.ResumeLayout(false);

		}

		private void btnDrop_Click(object sender, System.EventArgs e)
		{
			// Opening the list is ignored while the lookup is off or the control is read-only.
			if (this.LookupOn && !this.ReadOnly)
			{
				this.txtBox.GetPreviousValue();
				this.DropList(this.txtBox.Text);
			}
		}

		public override void SetToolTip(string tip)
		{
			base.SetToolTip (tip);
			tooltip.SetToolTip(this.btnDrop, tip);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.Width > 0 && this.Height > 0)
			{
				Brush bkBrush;
				Pen penColor;				
				
				if (this.ShowValidationWarning) 
				{
					 penColor = new Pen(evsaNorettings.WarningControlBorder, 1.0f);					
				}
				else
				{
					 penColor = new Pen(evsaNorettings.DefaultControlBorder, 1.0f);					
				}

				if (this.Enabled && !this.ReadOnly) bkBrush = System.Drawing.SystemBrushes.Window;
				else bkBrush = System.Drawing.SystemBrushes.Control;
				
				int height = this.Height - 1;
				// The edges are drawn at Width-1 and Height-1 so they fall inside the surface, for
				// example at x=229 on a control 230 wide.
				int width = this.Width - 1;
				e.Graphics.FillRectangle(bkBrush ,0,0,this.Width,this.Height);
				
				// Draw the lines
				if (this.ShowBorder) 
				{
					e.Graphics.DrawLine(penColor,0,0,width,0);
					e.Graphics.DrawLine(penColor,0,0,0,height);
					e.Graphics.DrawLine(penColor,width, 1,width,height);
					e.Graphics.DrawLine(penColor,1,height,width,height);
				}
			}
			base.OnPaint (e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
			if (this.Enabled) this.BackColor = System.Drawing.SystemColors.Window;
			else this.BackColor = System.Drawing.SystemColors.Control;

		}	
		
		public override bool ReadOnly
		{
			set
			{
				// The button is updated too, so it follows the same read-only state as the box.
				this.btnDrop.ReadOnly = value;
				base.ReadOnly = value;
			
			}
			get  {return base.ReadOnly;}
		}

		private void btnDrop_GotFocus(object sender, System.EventArgs e)
		{
			// Focus on the button counts as focus on the control, so under ShowButtonOnFocus the
			// button stays visible while it holds focus.
			this.OnGotFocus(e);
		}

		private void btnDrop_LostFocus(object sender, System.EventArgs e)
		{
			this.OnLostFocus(e);			
		}

		private void btnDrop_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keys pressed while the button has focus go through the control's own key handling.
			OnKeyDown(e);
		}
	}
}
