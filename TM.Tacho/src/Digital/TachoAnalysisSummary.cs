/*
 * Shows a read-only summary of one driver's hours, filled from a DriverHoursCalculator.
 * SetDriverHoursResult blanks every box, then fills each group only when the last driver activity,
 * in local time, falls on today, on yesterday, or in the week starting this Monday. Older figures
 * stay blank. thisDay, thisDayMinus1 and thisWeek each read DateTime.Now on every call.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TM.Tacho.Driver;
using TM.Settings;


namespace TM.Tacho.Digital
{
	/// <summary>
	/// Display and manage Shortcut panel in Analysis UI
	/// </summary>
	public class TachoAnalysisSummary : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Shows WeekRestRequiredThisWeek, but this box and label5 start hidden, so the value is
		/// set without being seen.
		/// </summary>
		private System.Windows.Forms.TextBox DriveAvailableFortnightBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox label10Box;
		private System.Windows.Forms.Label lab_weekRest;
		/// <summary>
		/// Shows DriveAvailableFortnight beside the "Driving Fortnight Available" label.
		/// </summary>
		private System.Windows.Forms.TextBox weekRestBox;
		private System.Windows.Forms.Label labLongDaysThisWeek;
		private System.Windows.Forms.TextBox labLongDaysThisWeekBox;
		/// <summary>
		/// Shows the local date and time of the last activity.
		/// </summary>
		private System.Windows.Forms.TextBox label4Box;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lab_driverTime;
		private System.Windows.Forms.TextBox labDriveTodayHrsBox;
		private System.Windows.Forms.Label label17;
		/// <summary>
		/// Shows DriveAvailableTomorrow beside the tomorrow label.
		/// </summary>
		private System.Windows.Forms.TextBox lastEventBox;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Panel panel3;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components;

		public TachoAnalysisSummary()
		{

			// Required designer initialisation
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label5 = new System.Windows.Forms.Label();
			this.DriveAvailableFortnightBox = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10Box = new System.Windows.Forms.TextBox();
			this.lab_weekRest = new System.Windows.Forms.Label();
			this.weekRestBox = new System.Windows.Forms.TextBox();
			this.labLongDaysThisWeek = new System.Windows.Forms.Label();
			this.labLongDaysThisWeekBox = new System.Windows.Forms.TextBox();
			this.label4Box = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.lab_driverTime = new System.Windows.Forms.Label();
			this.labDriveTodayHrsBox = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.lastEventBox = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(208, 20);
			this.label5.TabIndex = 30;
			this.label5.Text = "Under Weekly Rest Requirement (Hours):";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label5.Visible = false;
			// 
			// DriveAvailableFortnightBox
			// 
			this.DriveAvailableFortnightBox.BackColor = System.Drawing.SystemColors.Control;
			this.DriveAvailableFortnightBox.Location = new System.Drawing.Point(224, 160);
			this.DriveAvailableFortnightBox.Name = "DriveAvailableFortnightBox";
			this.DriveAvailableFortnightBox.ReadOnly = true;
			this.DriveAvailableFortnightBox.Size = new System.Drawing.Size(80, 21);
			this.DriveAvailableFortnightBox.TabIndex = 31;
			this.DriveAvailableFortnightBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.DriveAvailableFortnightBox.Visible = false;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 136);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(208, 20);
			this.label11.TabIndex = 28;
			this.label11.Text = "Short Day Rests This Week:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10Box
			// 
			this.label10Box.BackColor = System.Drawing.SystemColors.Control;
			this.label10Box.Location = new System.Drawing.Point(224, 136);
			this.label10Box.Name = "label10Box";
			this.label10Box.ReadOnly = true;
			this.label10Box.Size = new System.Drawing.Size(80, 21);
			this.label10Box.TabIndex = 29;
			this.label10Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lab_weekRest
			// 
			this.lab_weekRest.Location = new System.Drawing.Point(8, 112);
			this.lab_weekRest.Name = "lab_weekRest";
			this.lab_weekRest.Size = new System.Drawing.Size(210, 20);
			this.lab_weekRest.TabIndex = 26;
			this.lab_weekRest.Text = "Driving Fortnight Available (Hours):";
			this.lab_weekRest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// weekRestBox
			// 
			this.weekRestBox.BackColor = System.Drawing.SystemColors.Control;
			this.weekRestBox.Location = new System.Drawing.Point(224, 112);
			this.weekRestBox.Name = "weekRestBox";
			this.weekRestBox.ReadOnly = true;
			this.weekRestBox.Size = new System.Drawing.Size(80, 21);
			this.weekRestBox.TabIndex = 27;
			this.weekRestBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labLongDaysThisWeek
			// 
			this.labLongDaysThisWeek.Location = new System.Drawing.Point(8, 88);
			this.labLongDaysThisWeek.Name = "labLongDaysThisWeek";
			this.labLongDaysThisWeek.Size = new System.Drawing.Size(208, 20);
			this.labLongDaysThisWeek.TabIndex = 24;
			this.labLongDaysThisWeek.Text = "Long Days Worked This Week:";
			this.labLongDaysThisWeek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labLongDaysThisWeekBox
			// 
			this.labLongDaysThisWeekBox.BackColor = System.Drawing.SystemColors.Control;
			this.labLongDaysThisWeekBox.Location = new System.Drawing.Point(224, 88);
			this.labLongDaysThisWeekBox.Name = "labLongDaysThisWeekBox";
			this.labLongDaysThisWeekBox.ReadOnly = true;
			this.labLongDaysThisWeekBox.Size = new System.Drawing.Size(80, 21);
			this.labLongDaysThisWeekBox.TabIndex = 25;
			this.labLongDaysThisWeekBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label4Box
			// 
			this.label4Box.BackColor = System.Drawing.SystemColors.Control;
			this.label4Box.Location = new System.Drawing.Point(136, 16);
			this.label4Box.Name = "label4Box";
			this.label4Box.ReadOnly = true;
			this.label4Box.Size = new System.Drawing.Size(168, 21);
			this.label4Box.TabIndex = 18;
			this.label4Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(208, 20);
			this.label13.TabIndex = 17;
			this.label13.Text = "Last Activity:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lab_driverTime
			// 
			this.lab_driverTime.Location = new System.Drawing.Point(8, 40);
			this.lab_driverTime.Name = "lab_driverTime";
			this.lab_driverTime.Size = new System.Drawing.Size(208, 20);
			this.lab_driverTime.TabIndex = 16;
			this.lab_driverTime.Text = "Driving Time Today Available (Hours):";
			this.lab_driverTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labDriveTodayHrsBox
			// 
			this.labDriveTodayHrsBox.BackColor = System.Drawing.SystemColors.Control;
			this.labDriveTodayHrsBox.Location = new System.Drawing.Point(224, 40);
			this.labDriveTodayHrsBox.Name = "labDriveTodayHrsBox";
			this.labDriveTodayHrsBox.ReadOnly = true;
			this.labDriveTodayHrsBox.Size = new System.Drawing.Size(80, 21);
			this.labDriveTodayHrsBox.TabIndex = 19;
			this.labDriveTodayHrsBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 64);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(208, 20);
			this.label17.TabIndex = 21;
			this.label17.Text = "Driving Time Tomorrow Available (Hours):";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lastEventBox
			// 
			this.lastEventBox.BackColor = System.Drawing.SystemColors.Control;
			this.lastEventBox.Location = new System.Drawing.Point(224, 64);
			this.lastEventBox.Name = "lastEventBox";
			this.lastEventBox.ReadOnly = true;
			this.lastEventBox.Size = new System.Drawing.Size(80, 21);
			this.lastEventBox.TabIndex = 23;
			this.lastEventBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.BackColor = System.Drawing.Color.LightGray;
			this.label21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label21.Location = new System.Drawing.Point(8, 0);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(104, 15);
			this.label21.TabIndex = 35;
			this.label21.Text = "(Driver activity only!)";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.DriveAvailableFortnightBox);
			this.panel3.Controls.Add(this.label11);
			this.panel3.Controls.Add(this.label10Box);
			this.panel3.Controls.Add(this.weekRestBox);
			this.panel3.Controls.Add(this.labLongDaysThisWeek);
			this.panel3.Controls.Add(this.labLongDaysThisWeekBox);
			this.panel3.Controls.Add(this.label4Box);
			this.panel3.Controls.Add(this.label13);
			this.panel3.Controls.Add(this.lastEventBox);
			this.panel3.Controls.Add(this.lab_driverTime);
			this.panel3.Controls.Add(this.labDriveTodayHrsBox);
			this.panel3.Controls.Add(this.label17);
			this.panel3.Controls.Add(this.lab_weekRest);
			this.panel3.Location = new System.Drawing.Point(0, 8);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(312, 164);
			this.panel3.TabIndex = 34;
			// 
			// TachoAnalysisSummary
			// 
			this.Controls.Add(this.label21);
			this.Controls.Add(this.panel3);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TachoAnalysisSummary";
			this.Size = new System.Drawing.Size(312, 172);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region READ EVENTS

		/// <summary>
		/// Clears every box first, so a figure that the branches below skip never keeps a value
		/// from the previous driver. Only driver activity is used; an empty ActivityList leaves all
		/// boxes blank.
		/// </summary>
		public void SetDriverHoursResult(DriverHoursCalculator dhc)
		{
			ClearDriversHours();

			if(dhc.ActivityList.Count > 0)
			{
				this.label4Box.Text = dhc.LastActivity.ToLocalTime().ToString();

                // Cutting the time to midnight leaves only the local calendar day for the checks
                // below.
                System.DateTime t = dhc.LastActivity.ToLocalTime();
                t = t.Date;
				// Compares local calendar dates only, so the time of the last activity does not
				// matter.
				if(thisDay(t))
				{
					this.labDriveTodayHrsBox.Text = tmFunctions.FormatTimeSpanMin(dhc.DriveAvailableToday,false);
					this.lastEventBox.Text = tmFunctions.FormatTimeSpanMin(dhc.DriveAvailableTomorrow,false);
				}
				else if(thisDayMinus1(t)) // 1 day behind today (ie. yesterday), so todays data is tommorrow
				{
					// The tomorrow box stays blank here. For example, with the last activity on
					// Tuesday and the panel viewed on Wednesday, Tuesday's tomorrow figure fills
					// the today box. Activity two or more days back leaves both boxes blank.
					this.labDriveTodayHrsBox.Text = tmFunctions.FormatTimeSpanMin(dhc.DriveAvailableTomorrow,false);
				}
				// week rest symbols
				if(thisWeek(t))
				{ 
					// The weekly figures are shown only when the last activity is on or after this
					// Monday. On a Monday, yesterday's activity fills the today box but leaves
					// these four blank.
					this.labLongDaysThisWeekBox.Text = dhc.LongDaysWorkedThisWeek.ToString();
					this.weekRestBox.Text = tmFunctions.FormatTimeSpanMin(dhc.DriveAvailableFortnight,false);
					this.label10Box.Text = dhc.ShortDayRestTakenThisWeek.ToString();
					this.DriveAvailableFortnightBox.Text = tmFunctions.FormatTimeSpanMin(dhc.WeekRestRequiredThisWeek,false);
				}
			}

		}
		/// <summary>
		/// This method is public so the panel can be blanked with no data, and SetDriverHoursResult
		/// calls it first.
		/// </summary>
		public void ClearDriversHours()
		{
			this.label4Box.Text = string.Empty;
			this.labDriveTodayHrsBox.Text = string.Empty;
			this.lastEventBox.Text = string.Empty;
			this.labLongDaysThisWeekBox.Text = string.Empty;
			this.weekRestBox.Text = string.Empty;
			this.label10Box.Text = string.Empty;
			this.DriveAvailableFortnightBox.Text = string.Empty;
		}

        bool thisDay(System.DateTime tst)
        {
            if (tst.Date != System.DateTime.Now.Date)
                return false;
            else
                return true;
        }
        bool thisDayMinus1(System.DateTime tst)
        {
            if (tst.Date != System.DateTime.Now.AddDays(-1.0).Date)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Walks back from today to the most recent Monday, at most six steps. For example, on a
        /// Wednesday the start is two days back, and any date from that Monday onward counts as
        /// this week.
        /// </summary>
        bool thisWeek(System.DateTime tst)
		{
			// Local time is used here to match the ToLocalTime conversion in SetDriverHoursResult.
			// On a Monday the loop below does not run.
			System.DateTime thisWeekStart = System.DateTime.Now.Date;
			while(thisWeekStart.DayOfWeek != DayOfWeek.Monday)
			{
				thisWeekStart = thisWeekStart.AddDays(-1);
			}
			// Only a lower bound is checked, so a date later than today also counts as this week.
			if(tst.Date < thisWeekStart)
				return false;
			else
				return true;
		}
		#endregion
	}
}
