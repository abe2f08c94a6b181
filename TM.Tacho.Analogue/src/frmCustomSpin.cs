/*
 * Shows a modal dialog that asks for an hour and minute offset and a direction, and turns them
 * into a signed rotation angle for a chart. The constructor builds and localizes the controls,
 * loads the current field values into them, and then blocks in ShowDialog. The caller therefore
 * reads SpinApplied and SpinDegrees only after construction returns. Apply validates the input and
 * copies it into the fields; Cancel resets the fields to zero and forward.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VelvoVex;

namespace TM.Tacho.Analogue {
	public class frmCustomSpin : System.Windows.Forms.Form {
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.GroupBox grhTime;
		private System.Windows.Forms.GroupBox grhDirection;
		private System.Windows.Forms.NumericUpDown numHour;
		private System.Windows.Forms.NumericUpDown numMin;
		private System.Windows.Forms.RadioButton radForward;
		private System.Windows.Forms.RadioButton radBackward;
		private System.Windows.Forms.Label lblMin;
		private System.Windows.Forms.Label lblHour;
		private System.ComponentModel.Container components = null;
		private int spinHours = 0;
		private int spinMinutes = 0;
		private bool spinForward = true;
		/// <summary>
		/// 0.25 is 15 / 60, so 60 minutes turn the chart as far as one hour, and 24 hours make 360
		/// degrees.
		/// </summary>
		private const float degreePerMin = 0.25f;
		private const float degreePerHour = 15;

		public frmCustomSpin() {
			InitializeComponent();
			setLanguageText();
			if(VelvoVex.ClientSettings.AppIcon != null) {
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
			this.StartPosition = FormStartPosition.CenterScreen;
			radForward.Checked = spinForward;
			radBackward.Checked = !spinForward;
			numHour.Value = spinHours;
			numMin.Value = spinMinutes;
			// Because the dialog is shown here, the expression that creates this form does not
			// return until the dialog is hidden or closed.
			this.ShowDialog();
		}




    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

		private void InitializeComponent()
		{
			this.grhTime = new System.Windows.Forms.GroupBox();
			this.grhDirection = new System.Windows.Forms.GroupBox();
			this.lblMin = new System.Windows.Forms.Label();
			this.lblHour = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.numHour = new System.Windows.Forms.NumericUpDown();
			this.numMin = new System.Windows.Forms.NumericUpDown();
			this.radForward = new System.Windows.Forms.RadioButton();
			this.radBackward = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// grhTime
			// 
			this.grhTime.Location = new System.Drawing.Point(16, 136);
			this.grhTime.Name = "grhTime";
			this.grhTime.Size = new System.Drawing.Size(240, 16);
			this.grhTime.TabIndex = 4;
			this.grhTime.TabStop = false;
			this.grhTime.Text = "Time";
			// 
			// grhDirection
			// 
			this.grhDirection.Location = new System.Drawing.Point(16, 56);
			this.grhDirection.Name = "grhDirection";
			this.grhDirection.Size = new System.Drawing.Size(240, 16);
			this.grhDirection.TabIndex = 1;
			this.grhDirection.TabStop = false;
			this.grhDirection.Text = "Direction";
			// 
			// lblMin
			// 
			this.lblMin.Location = new System.Drawing.Point(16, 176);
			this.lblMin.Name = "lblMin";
			this.lblMin.Size = new System.Drawing.Size(72, 20);
			this.lblMin.TabIndex = 7;
			this.lblMin.Text = "Minutes:";
			this.lblMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHour
			// 
			this.lblHour.Location = new System.Drawing.Point(16, 152);
			this.lblHour.Name = "lblHour";
			this.lblHour.Size = new System.Drawing.Size(72, 20);
			this.lblHour.TabIndex = 5;
			this.lblHour.Text = "Hours:";
			this.lblHour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHeader
			// 
			this.lblHeader.Location = new System.Drawing.Point(8, 8);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(248, 40);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "Enables you to spin the chart by a given  number of hours & minutes.";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeader.UseMnemonic = false;
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnApply.BackColor = System.Drawing.SystemColors.Control;
			this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnApply.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnApply.Location = new System.Drawing.Point(104, 230);
			this.btnApply.Name = "btnApply";
			this.btnApply.TabIndex = 9;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnCancel.Location = new System.Drawing.Point(184, 230);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// numHour
			// 
			this.numHour.DecimalPlaces = 0;
			this.numHour.Location = new System.Drawing.Point(80, 152);
			this.numHour.Maximum = new System.Decimal(new int[] {
																    23,
																    0,
																    0,
																    0});
			this.numHour.Minimum = new System.Decimal(new int[] {
																    0,
																    0,
																    0,
																    0});
			this.numHour.Name = "numHour";
			this.numHour.Size = new System.Drawing.Size(100, 20);
			this.numHour.TabIndex = 6;
			this.numHour.Value = new System.Decimal(new int[] {
																  0,
																  0,
																  0,
																  0});
			// 
			// numMin
			// 
			this.numMin.DecimalPlaces = 0;
			this.numMin.Location = new System.Drawing.Point(80, 176);
			this.numMin.Maximum = new System.Decimal(new int[] {
																   59,
																   0,
																   0,
																   0});
			this.numMin.Minimum = new System.Decimal(new int[] {
																   0,
																   0,
																   0,
																   0});
			this.numMin.Name = "numMin";
			this.numMin.Size = new System.Drawing.Size(100, 20);
			this.numMin.TabIndex = 8;
			this.numMin.Value = new System.Decimal(new int[] {
																 0,
																 0,
																 0,
																 0});
			// 
			// radForward
			// 
			this.radForward.Location = new System.Drawing.Point(80, 80);
			this.radForward.Name = "radForward";
			this.radForward.TabIndex = 2;
			this.radForward.Text = "Forward";
			// 
			// radBackward
			// 
			this.radBackward.Location = new System.Drawing.Point(80, 104);
			this.radBackward.Name = "radBackward";
			this.radBackward.TabIndex = 3;
			this.radBackward.Text = "Backward";
			// 
			// frmCustomSpin
			// 
			this.AcceptButton = this.btnApply;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(272, 260);
			this.Controls.Add(this.radBackward);
			this.Controls.Add(this.radForward);
			this.Controls.Add(this.numMin);
			this.Controls.Add(this.numHour);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.grhTime);
			this.Controls.Add(this.grhDirection);
			this.Controls.Add(this.lblMin);
			this.Controls.Add(this.lblHour);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCustomSpin";
			this.Text = "Custom Spin";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Indicates whether user want spinning the chart by custom spin
		/// </summary>
		public bool SpinApplied {
			get {
				// Direction plays no part here: a zero offset counts as no spin even when Backward
				// is selected.
				if(spinHours == 0 && spinMinutes == 0) {
					return false;
				} else {
					return true;
				}
			}
		}

		/// <summary>
		/// Indicates the number of degrees by which the chart is to be spun.
		/// </summary>
		public int SpinDegrees {
			get {
				int spinDeg = 0;
				// Each part is truncated on its own. For example, 2 h 7 min gives 30 + (int)1.75 =
				// 31 degrees, or -31 when backward, so only every fourth minute adds a whole
				// degree.
				spinDeg += (int)(spinHours * degreePerHour);
				spinDeg += (int)(spinMinutes * degreePerMin);
				if(!spinForward) {
					spinDeg = -spinDeg;
				}
				return spinDeg;
			}
		}

		private bool ValidateSettings() {
			try {
				int hour = Convert.ToInt32(numHour.Value);
				int min = Convert.ToInt32(numMin.Value);
				if(hour > 23) {
					VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("custspin.val.hour", "Hour cannot be greater than 23."));
					return false;
				}
				if(min > 59) {
					VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("custspin.val.min", "Minutes cannot be greater than 59."));
					return false;
				}
				return true;
			}catch {
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("custspin.val.err", "Cannot determine the specified time."));
				return false;
			}
		}



		private void btnApply_Click(object sender, System.EventArgs e) {
			if(ValidateSettings()) {
				spinForward = radForward.Checked;
				spinHours = Convert.ToInt32(numHour.Value);
				spinMinutes = Convert.ToInt32(numMin.Value);
				// Hiding the modal form ends the ShowDialog call made in the constructor, with the
				// new values already stored.
				this.Hide();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			// initialise the spin directions to defaults
			spinForward = true;
			// Zero hours and minutes make SpinApplied return false after a cancel.
			spinHours = 0;
			spinMinutes = 0;
			this.Hide();
		}

		/// <summary>
		/// Each lookup key is paired with the same English text that InitializeComponent sets.
		/// </summary>
		private void setLanguageText() {
			this.Text = VelvoVex.Language.GetText("custspin.header", "Custom Spin");
			lblHeader.Text = VelvoVex.Language.GetText("custspin.label", "Enables you to spin the chart by a given  number of hours & minutes.");
			grhDirection.Text = VelvoVex.Language.GetText("custspin.direction", "Direction");
			grhTime.Text = VelvoVex.Language.GetText("custspin.time", "Time");
			radForward.Text = VelvoVex.Language.GetText("custspin.forward", "Forward");
			radBackward.Text = VelvoVex.Language.GetText("custspin.backward", "Backward");
			lblHour.Text = VelvoVex.Language.GetText("custspin.hours:", "Hours:");
			lblMin.Text = VelvoVex.Language.GetText("custspin.mins:", "Minutes:");
			btnApply.Text = VelvoVex.Language.GetText("btn.glob.apply", "Apply");
			btnCancel.Text = VelvoVex.Language.GetText("agreement-cancel", "Cancel");
		}
	}
}
