/*
 * Edits one chart event: its time of day, its activity mode (available, driving, rest, work) and
 * its driver status (single, crew, co-driver). The constructor loads analyser settings through the
 * linkage's SQL connection to preselect the driver status and defaults the mode to Available.
 * SetEvent can then load an existing event's values into the controls. Ok validates the input,
 * then stores the time and mode in fields that EventTime, Mode and EventOk expose. Crew reads the
 * radio buttons directly. The Driving and Co-Driver buttons disable each other, and
 * isEventAfterDuty places times relative to the image's first and last events.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using VelvoVex.Controls.DateTimeCtrl;
using VelvoVex;
using TM.Objects;
using TM.Objects.Tacho;
using TM.Tacho.Analogue;

namespace TM.Tacho.Analogue {
	public class frmEventEdit : System.Windows.Forms.Form {
    /// <summary>
    /// Used here only to reach the SQL connection for loading the analyser settings.
    /// </summary>
    private Linkage L;
    private bool eventOk = false;
    /// <summary>
    /// Supplies the event list and the OverNight flag consulted during validation.
    /// </summary>
    private AnalogueImage anImg = null;
    /// <summary>
    /// Holds the event passed to SetEvent.
    /// </summary>
    AnalogueEvent origEvent = null;
    private AnalyserSettings AnalyserConfig;
    private System.Windows.Forms.Button btnOk;
    private VelvoVex.Controls.DateTimeCtrl.rrTime rrEventTime;
    private System.Windows.Forms.Label lblTime;
    private System.Windows.Forms.Label lblEvent;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.RadioButton radAvailable;
    private System.Windows.Forms.RadioButton radDriving;
    private System.Windows.Forms.RadioButton radRest;
    private System.Windows.Forms.RadioButton radWork;
    private System.Windows.Forms.RadioButton radCoDriver;
    private System.Windows.Forms.RadioButton radCrew;
    private System.Windows.Forms.RadioButton radSingle;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.ComponentModel.Container components = null;
		/// <summary>
		/// Uses the same base date as getEventTime, so stored times differ only by time of day.
		/// </summary>
		private DateTime eventTime = new DateTime(1900, 1, 1);
    private AnalogueEventModes eventMode = AnalogueEventModes.Rest;

    public frmEventEdit(Linkage link, AnalogueImage ai) {
      L = link;
      anImg = ai;
			InitializeComponent();
			if(VelvoVex.ClientSettings.AppIcon != null) {
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
			this.StartPosition = FormStartPosition.CenterScreen;
      AnalyserConfig = AnalyserSettings.Load(L.SqlCon);
			rrEventTime.Value = new DateTime(1900, 1, 1, 0, 0, 0);
      // The mode is set before the driving state, so a CoDriver default from the settings then
      // disables the Driving button.
      setMode(AnalogueEventModes.Available);
			setDrivingState(AnalyserConfig.EventState);
			setLanguageText();
    }




    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEventEdit));
			this.btnOk = new System.Windows.Forms.Button();
			this.rrEventTime = new VelvoVex.Controls.DateTimeCtrl.rrTime();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblEvent = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.radAvailable = new System.Windows.Forms.RadioButton();
			this.radDriving = new System.Windows.Forms.RadioButton();
			this.radRest = new System.Windows.Forms.RadioButton();
			this.radWork = new System.Windows.Forms.RadioButton();
			this.radCoDriver = new System.Windows.Forms.RadioButton();
			this.radCrew = new System.Windows.Forms.RadioButton();
			this.radSingle = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnOk.BackColor = System.Drawing.SystemColors.Control;
			this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOk.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnOk.Location = new System.Drawing.Point(146, 248);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// rrEventTime
			// 
			this.rrEventTime.AllowNullable = false;
			this.rrEventTime.Location = new System.Drawing.Point(136, 16);
			this.rrEventTime.Name = "rrEventTime";
			this.rrEventTime.PaintRightBorder = true;
			this.rrEventTime.ShowNullable = false;
			this.rrEventTime.ShowSeconds = false;
			this.rrEventTime.ShowValidationWarning = false;
			this.rrEventTime.Size = new System.Drawing.Size(104, 20);
			this.rrEventTime.TabIndex = 2;
			this.rrEventTime.ValidationMessage = "";
			this.rrEventTime.Value = ((object)(resources.GetObject("rrEventTime.Value")));
			// 
			// lblTime
			// 
			this.lblTime.Location = new System.Drawing.Point(16, 16);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(100, 20);
			this.lblTime.TabIndex = 1;
			this.lblTime.Text = "Time:";
			this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblEvent
			// 
			this.lblEvent.Location = new System.Drawing.Point(0, 0);
			this.lblEvent.Name = "lblEvent";
			this.lblEvent.Size = new System.Drawing.Size(100, 20);
			this.lblEvent.TabIndex = 0;
			this.lblEvent.Text = "Event:";
			this.lblEvent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnCancel.Location = new System.Drawing.Point(234, 248);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// radAvailable
			// 
			this.radAvailable.Checked = true;
			this.radAvailable.Location = new System.Drawing.Point(120, 0);
			this.radAvailable.Name = "radAvailable";
			this.radAvailable.Size = new System.Drawing.Size(104, 20);
			this.radAvailable.TabIndex = 1;
			this.radAvailable.TabStop = true;
			this.radAvailable.Text = "Available";
			// 
			// radDriving
			// 
			this.radDriving.Location = new System.Drawing.Point(120, 24);
			this.radDriving.Name = "radDriving";
			this.radDriving.Size = new System.Drawing.Size(104, 20);
			this.radDriving.TabIndex = 2;
			this.radDriving.Text = "Driving";
			this.radDriving.CheckedChanged += new System.EventHandler(this.radDriving_CheckedChanged);
			// 
			// radRest
			// 
			this.radRest.Location = new System.Drawing.Point(120, 48);
			this.radRest.Name = "radRest";
			this.radRest.Size = new System.Drawing.Size(104, 20);
			this.radRest.TabIndex = 3;
			this.radRest.Text = "Rest";
			// 
			// radWork
			// 
			this.radWork.Location = new System.Drawing.Point(120, 72);
			this.radWork.Name = "radWork";
			this.radWork.Size = new System.Drawing.Size(104, 20);
			this.radWork.TabIndex = 4;
			this.radWork.Text = "Work";
			// 
			// radCoDriver
			// 
			this.radCoDriver.Location = new System.Drawing.Point(120, 48);
			this.radCoDriver.Name = "radCoDriver";
			this.radCoDriver.Size = new System.Drawing.Size(128, 20);
			this.radCoDriver.TabIndex = 3;
			this.radCoDriver.Text = "(CD) Co-Driver";
			this.radCoDriver.CheckedChanged += new System.EventHandler(this.radCoDriver_CheckedChanged);
			// 
			// radCrew
			// 
			this.radCrew.Location = new System.Drawing.Point(120, 24);
			this.radCrew.Name = "radCrew";
			this.radCrew.Size = new System.Drawing.Size(128, 20);
			this.radCrew.TabIndex = 2;
			this.radCrew.Text = "(DC) Driver Crew";
			// 
			// radSingle
			// 
			this.radSingle.Checked = true;
			this.radSingle.Location = new System.Drawing.Point(120, 0);
			this.radSingle.Name = "radSingle";
			this.radSingle.Size = new System.Drawing.Size(128, 20);
			this.radSingle.TabIndex = 1;
			this.radSingle.TabStop = true;
			this.radSingle.Text = "(DS) Driver Single";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Drive Status:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.radCoDriver);
			this.panel1.Controls.Add(this.radCrew);
			this.panel1.Controls.Add(this.radSingle);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(16, 160);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(264, 72);
			this.panel1.TabIndex = 6;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lblEvent);
			this.panel2.Controls.Add(this.radWork);
			this.panel2.Controls.Add(this.radRest);
			this.panel2.Controls.Add(this.radDriving);
			this.panel2.Controls.Add(this.radAvailable);
			this.panel2.Location = new System.Drawing.Point(16, 56);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(264, 96);
			this.panel2.TabIndex = 5;
			// 
			// frmEventEdit
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(322, 278);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.rrEventTime);
			this.Controls.Add(this.btnOk);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEventEdit";
			this.ShowInTaskbar = false;
			this.Text = "Edit Event";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

    public bool EventOk {
      get {
        return eventOk;
      }
    }

    /// <summary>
    /// Indicates the time of the event
    /// </summary>
    public DateTime EventTime {
      get {
        return eventTime;
      }
    }

    /// <summary>
    /// Indicates the mode of chart
    /// </summary>
    public AnalogueEventModes Mode {
      get {
        return eventMode;
      }
    }

		/// <summary>
		/// Gets the driver status flag of the new event
		/// </summary>
    public ActivityStates Crew {
      // This is read from the radio buttons at call time, not captured on Ok, so it reflects the
      // current selection even after Cancel. When neither Single nor Crew is checked, it falls
      // back to CoDriver.
      get {
        ActivityStates state;
        if(radSingle.Checked) {
          state = ActivityStates.DriverSingle;
        }else if(radCrew.Checked) {
          state = ActivityStates.DriverCrew;
        }else {
          state = ActivityStates.CoDriver;
        }
        return state;
      }
    }

    private void btnCancel_Click(object sender, System.EventArgs e) {
      eventOk = false;
      Close();
    }

    private void btnOk_Click(object sender, System.EventArgs e) {
			string s;
			// An invalid entry shows the reason and returns, leaving the dialog open with eventOk
			// still false.
			if(!valid(out s)) {
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(s, VelvoVex.Language.GetText("tacho.alg.frmevinsrt.ev.nval", "Event not valid"));
				return;
			}
			eventOk = true;
			eventTime = getEventTime();
			eventMode = getMode();
			Close();
			this.rrEventTime.Value = new DateTime(1, 1, 1, 0, 0, 0);
		}

    /// <summary>
    /// Sets the event whose properties are to be edited.
    /// </summary>
    /// <param name="aEvent">The event</param>
    public void SetEvent(AnalogueEvent aEvent) {
      this.origEvent = aEvent;
      // Checking Driving here fires radDriving_CheckedChanged, which disables the Co-Driver button
      // before the driving state is applied.
      this.setMode(aEvent.Mode);
      this.setDrivingState(aEvent.ActivityState);
      this.rrEventTime.Value = aEvent.EventTime;
    }

    private void setMode(AnalogueEventModes mode) {
      switch(mode) {
      case AnalogueEventModes.Available:
      radAvailable.Checked = true;
      break;
      case AnalogueEventModes.Driving:
      radDriving.Checked = true;
      break;
      case AnalogueEventModes.Rest:
      radRest.Checked = true;
      break;
      case AnalogueEventModes.Work:
      radWork.Checked = true;
      break;
      // Any other mode shows as Rest, which matches the fallback in getMode.
      default:
      radRest.Checked = true;
      break;
      }		
    }

    private void setDrivingState(ActivityStates actState) {
      switch(actState) {
      case ActivityStates.DriverSingle:
      radSingle.Checked = true;
      break;
      case ActivityStates.DriverCrew:
      radCrew.Checked = true;
      break;
      case ActivityStates.CoDriver:
      radCoDriver.Checked = true;
      break;
      // Any other state shows as Driver Single.
      default:
      radSingle.Checked = true;
      break;
      }		
    }



    /// <summary>
    /// Runs the checks in order and returns at the first failure, putting a localized reason in
    /// msg; msg stays empty when the input is valid.
    /// </summary>
    private bool valid(out string msg) {
      msg = string.Empty;
      if(this.rrEventTime.ValueIsEmpty) {
        msg = VelvoVex.Language.GetText("tacho.alg.frmevinsrt.ntr.ev.tm", "Please enter a event time.");
				// Moves focus to the empty time control so it can be filled in directly.
				this.rrEventTime.Select();
        return false;
      }		
      if(!radAvailable.Checked && !radDriving.Checked && !radRest.Checked && !radWork.Checked) {
        msg = VelvoVex.Language.GetText("tacho.alg.frmevinsrt.slct.ev.t", "Please select an event type.");
        return false;
      }
      if(!radCoDriver.Checked && !radSingle.Checked && !radCrew.Checked) {
        msg = VelvoVex.Language.GetText("tacho.alg.frmevinsrt.slct.drv.stat", "Please select the driver status.");
        return false;
      }
			if(isEventAfterDuty()) {
				DateTime eventTime = this.getEventTime();
				if(this.anImg.OverNight) {
					eventTime = eventTime.AddDays(1);
				}
			}
      return true;
    }

		/// <summary>
		/// Reports whether the edited time falls after the last event of the duty. It reads the
		/// GetFirst and GetLast results of the image's events without a null check. For example,
		/// with a first event at 08:00 and a last at 17:00, the midpoint is 12:30 and dayStart
		/// becomes 00:30. An event at 18:00 then returns true and one at 10:00 returns false.
		/// </summary>
		private bool isEventAfterDuty () {
			DateTime midNoon = new DateTime(1900, 1, 1, 12, 0, 0);

			TimeSpan diff;
			DateTime firstEvent = this.anImg.Events.GetFirst().EventTime;
			DateTime lastEvent = this.anImg.Events.GetLast().EventTime;
			DateTime dayStart;
			DateTime eventTime = this.getEventTime();

			diff = lastEvent.Subtract(firstEvent);
			dayStart = firstEvent.AddMinutes(diff.TotalMinutes/2);
			// The midpoint ends up 12 hours earlier when it is at or after noon, and 12 hours
			// later when it is before noon. For example, a midpoint of 03:00 gives a dayStart of
			// 15:00 that day.
			if(dayStart < midNoon) {
				dayStart = dayStart.AddDays(1);
			}
			dayStart = dayStart.AddHours(-12);
			// Duty that starts before dayStart is moved to the next day, so that it sorts after
			// times past dayStart.
			if(firstEvent < dayStart) {
				// Duty is until AM
				firstEvent = firstEvent.AddDays(1);
				lastEvent = lastEvent.AddDays(1);
			}
			if(eventTime < dayStart) {
				// Event is in AM
				eventTime = eventTime.AddDays(1);
			}
			if(lastEvent < eventTime) {
				// Event is after duty
				return true;
			}
			return false;
		}

    /// <summary>
    /// Keeps only the time of day, on 1900-01-01; an empty control yields midnight.
    /// </summary>
    private DateTime getEventTime() {
      DateTime time = new DateTime(1900, 1,1);
      if(!this.rrEventTime.ValueIsEmpty) {
        time = time.Add(Convert.ToDateTime(this.rrEventTime.Value).TimeOfDay);
      }
      return time;
    }

    private AnalogueEventModes getMode() {
      if(radAvailable.Checked) {
        return AnalogueEventModes.Available;
      }else if(radDriving.Checked) {
        return AnalogueEventModes.Driving;
      }else if(radRest.Checked) {
        return AnalogueEventModes.Rest;
      }else if(radWork.Checked) {
        return AnalogueEventModes.Work;
      }
      // When no mode button is checked, Rest is returned.
      return AnalogueEventModes.Rest;
    }

    private void radDriving_CheckedChanged(object sender, System.EventArgs e) {
      // Driving cannot be combined with Co-Driver, so each button disables the other while it is
      // checked.
      radCoDriver.Enabled = !radDriving.Checked;
    }

    private void radCoDriver_CheckedChanged(object sender, System.EventArgs e) {
      radDriving.Enabled = !radCoDriver.Checked;
    }

    private void setLanguageText () {
			this.Text = VelvoVex.Language.GetText("anl.fEditEvent.title", "Edit Event");
			this.radSingle.Text = VelvoVex.Language.GetText("tacho.alg.frmevinsrt.ds", "(DS) Driver Single");
			this.radCrew.Text = VelvoVex.Language.GetText("tacho.alg.frmevinsrt.dc", "(DC) Driver Crew");
			this.radCoDriver.Text = VelvoVex.Language.GetText("tacho.alg.frmevinsrt.cd", "(CD) Co-Driver");
      radWork.Text = VelvoVex.Language.GetText("inf-letter_shwevrow_work", "Work");
      radRest.Text = VelvoVex.Language.GetText("inf-letter_shwevrow_rest", "Rest");
      radDriving.Text = VelvoVex.Language.GetText("tacho-dayview_listdata_drvng", "Driving");
      radAvailable.Text = VelvoVex.Language.GetText("tacho-dayview_listdata_avail", "Available");
      lblEvent.Text = VelvoVex.Language.GetText("fastentry-glob_event:", "Event:");
      lblTime.Text = VelvoVex.Language.GetText("fastentry-glob_time:", "Time:");
			this.label1.Text = VelvoVex.Language.GetText("tacho.alg.frmevinsrt.drv.sta", "Drive Status:");
			this.btnOk.Text = VelvoVex.Language.GetText("btn_ok", "Ok");
			this.btnCancel.Text = VelvoVex.Language.GetText("btn_cancel", "Cancel");
    }
	}
}
