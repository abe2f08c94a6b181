/*
 * A bordered status panel shows a description line, a status line, an optional progress bar and an
 * Ok button while work runs on the UI thread. Display centres it on its form and hides the Ok
 * button; the caller then sets text, resets and advances the progress bar, and calls
 * EnableOkButton when done. The text and progress setters pump the message loop so each change
 * paints at once. Clicking Ok raises Stop and hides the panel, and hiding clears both lines.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TM.Tacho.Analogue
{
	/// <summary>
	/// Summary description for TachoStatusControl.
	/// </summary>
	public class TachoStatusControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.ProgressBar progress;
		private System.ComponentModel.Container components = null;

		//-----------------------------------------------------------------------------------------
		public TachoStatusControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			tachoStatusControl_SetText();
		}

		//-----------------------------------------------------------------------------------------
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

		//-----------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.btnStop = new System.Windows.Forms.Button();
			this.progress = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(32, 40);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(456, 20);
			this.lblStatus.TabIndex = 12;
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(32, 16);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(456, 20);
			this.lblDescription.TabIndex = 13;
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnStop
			// 
			this.btnStop.BackColor = System.Drawing.Color.Azure;
			this.btnStop.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnStop.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnStop.Location = new System.Drawing.Point(224, 96);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(75, 24);
			this.btnStop.TabIndex = 14;
			this.btnStop.Text = "Ok";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// progress
			// 
			this.progress.Location = new System.Drawing.Point(32, 64);
			this.progress.Name = "progress";
			this.progress.Size = new System.Drawing.Size(456, 20);
			this.progress.TabIndex = 15;
			this.progress.Visible = false;
			// 
			// TachoStatusControl
			// 
			this.BackColor = System.Drawing.Color.Azure;
			this.Controls.Add(this.progress);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblStatus);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TachoStatusControl";
			this.Size = new System.Drawing.Size(512, 136);
			this.ResumeLayout(false);

		}

		//-----------------------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// Paint the border
			int x = 0;
			int y = 0;
			// DrawRectangle's outline covers width + 1 pixels, so one is subtracted: a 512 by 136
			// panel gets its right edge at x = 511 and its bottom edge at y = 135.
			int h = this.Height - 1;
			int w = this.Width - 1;
			Pen p = Pens.Black;
			e.Graphics.DrawRectangle(p, x, y, w, h);
		}
		
		//-----------------------------------------------------------------------------------------
		public string Status
		{
			get {return lblStatus.Text;}
			set 
			{
				lblStatus.Text = value;
				// Application.DoEvents handles waiting messages, so the new text paints even while
				// the caller's loop keeps the UI thread busy.
				Application.DoEvents();
			}
		}

		//-----------------------------------------------------------------------------------------
		public string Description
		{
			get {return lblDescription.Text;}
			set
			{
				lblDescription.Text = value;
				Application.DoEvents();
			}
		}

		//-----------------------------------------------------------------------------------------
		public void ShowProgress()
		{
			progress.Visible = true;
			Application.DoEvents();
		}

		//-----------------------------------------------------------------------------------------
		public void HideProgress()
		{
			progress.Visible = false;
			Application.DoEvents();
		}

		//-----------------------------------------------------------------------------------------
		public void EnableOkButton()
		{
			btnStop.Visible = true;
		}
		
		//-----------------------------------------------------------------------------------------
		public void ResetProgress(int maxValue)
		{
			// Value is zeroed before Maximum changes, so it never sits above the new maximum.
			progress.Value = 0;
			progress.Maximum = maxValue;
		}

		//-----------------------------------------------------------------------------------------
		public void IncrementProgress()
		{
			// Stops at the maximum: with a maximum of 3, the fourth call does nothing and also
			// skips the message pump.
			if (progress.Value < progress.Maximum)
			{
				progress.Increment(1);
				Application.DoEvents();
			}
		}
		
		//-----------------------------------------------------------------------------------------
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			if (Visible == false)
			{
				// Cleared on hide so the next Display starts with empty lines.
				Description = string.Empty;
				Status = string.Empty;
			}
		}
		
		//-----------------------------------------------------------------------------------------
		public void Display()
		{
			// Ok stays hidden until EnableOkButton is called, so the panel cannot be dismissed
			// before the task ends.
			btnStop.Visible = false;
			if (this.ParentForm != null)
			{
				// Centres using the form's outer size: a form 800 pixels wide and this 512-pixel
				// panel give x = 144.
				int x = (this.ParentForm.Width - this.Width) / 2;
				int y = (this.ParentForm.Height - this.Height) / 2;
				this.Location = new Point(x, y);
			}
			this.Cursor = Cursors.Default;
			this.Show();
			this.BringToFront();
		}

		//--------------------------------------------------------------------------
		#region Stop Event
		
		/// <summary>
		/// Occurs when the Ok button is clicked.
		/// </summary>
		public event EventHandler Stop;

		//-----------------------------------------------------------------------------------------
		/// <summary>
		/// Raises the Stop event.
		/// </summary>
        protected void OnStop()
		{
			if (Stop != null)
				Stop(this, new EventArgs());
		}
		#endregion
		//--------------------------------------------------------------------------


		//-----------------------------------------------------------------------------------------
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("STOP!");
			// Stop is raised before hiding, so handlers run while the panel is still visible;
			// hiding then clears its text.
			OnStop();
			this.Hide();
		}

		//-----------------------------------------------------------------------------------------
		private void tachoStatusControl_SetText()
		{
			this.btnStop.Text = VelvoVex.Language.GetText("btn.glob.ok", "Ok");
		}
	}
}
