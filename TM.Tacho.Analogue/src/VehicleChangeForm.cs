/*
 * Collects a vehicle change for an analogue chart. The user picks a vehicle from a lookup filtered
 * by company, chart date and site access, or finds or creates one through other forms, then enters
 * a change time and finish and start odometer readings. Editing either odometer refreshes a
 * read-only distance box, and a vehicle selection fills a read-only depot box. Ok runs
 * validateVehicle against the chart's events and infringement list, and only a pass sets the flag
 * the caller checks before reading the properties. StartTime and the validation share one next-day
 * rollover rule against the chart's first event.
 */
using System;

using System.Windows.Forms;

using VelvoVex;

using TM.Admin.Forms.Vehicle;
using TM.Settings;
using TM.Server;

namespace TM.Tacho.Analogue
{
    /// <summary>
    /// Dialog that records a mid-duty vehicle change on an analogue chart. The caller shows it
    /// modally and reads VehicleOk before using VehicleCode, StartTime or the odometer properties.
    /// </summary>
    public class VehicleChangeForm : Form
    {
        #region Control definition

        private TextBox txtVehicleDepot;
        private GroupBox rrGroupHeader3;
        private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddbVehicle;
        private Button btnVehicleNew;
        private Button btnVehicleSearch;
        private GroupBox grhStart;
        private GroupBox rrGroupHeader4;
        private NumericUpDown numStartOdo;
        private NumericUpDown numEndOdo;
        private Label lblStartOdo;
        private Label lblDistance;
        /// <summary>
        /// Disabled and read-only. It is written only by CalculateActualDistance, so it shows a
        /// derived value and never takes user input.
        /// </summary>
        private NumericUpDown numDistance;
        private Label lblOdo;
        private Button btnCancel;
        private Button btnOk;
        /// <summary>
        /// Only its time of day is used; StartTime and validateVehicle discard any date part its
        /// value carries.
        /// </summary>
        private VelvoVex.Controls.DateTimeCtrl.rrTime rrChangeTime;
        private Label lblChartDate;
        private System.ComponentModel.Container components = null;

        #endregion

        #region Private vars

        /// <summary>
        /// Supplies the SQL connection for the lookup, vehicle creation and search, and the depot
        /// name query.
        /// </summary>
        Linkage L;

        /// <summary>
        /// Set true only by btnOk_Click after validateVehicle passes; Cancel and closing with the
        /// window button leave it false.
        /// </summary>
        bool vehicleOk = false;

        /// <summary>
        /// The chart being edited. Its events bound the change time, and its infringement list
        /// relaxes the odometer checks. StartTime and validateVehicle dereference it, so it must
        /// not be null.
        /// </summary>
        TM.Objects.Tacho.AnalogueImage anImg;
        /// <summary>
        /// Chooses the lookup filter in InitialiseLookup and the search date in
        /// SerachExistingVehicle, which falls back to today when it is null.
        /// </summary>
        DateTime? chartDate;

        #endregion

        #region Constructors

        /// <summary>
        /// chartDate may be null, in which case the vehicle lookup is limited to vehicles that have
        /// not left as of the current date and are analogue.
        /// </summary>
        public VehicleChangeForm(Linkage link, TM.Objects.Tacho.AnalogueImage ai, DateTime? chartDate)
        {
            L = link;
            anImg = ai;

            this.chartDate = chartDate;

            // Creates every control, so each control access below must come after this call.
            InitializeComponent();
            // Replaces the designer's English texts with texts from Language.GetText before the
            // form is shown.
            frmVehicleChange_setLanguageText();

            // Without an application icon the form keeps its default icon.
            if (ClientSettings.AppIcon != null)
            {
                this.Icon = ClientSettings.AppIcon;
            }

            this.StartPosition = FormStartPosition.CenterScreen;

            // Blanking the text leaves Value at the control minimum, so an untouched odometer
            // reads as 0 and fails the "must be greater than zero" checks in validateVehicle.
            numStartOdo.Text = string.Empty;
            numEndOdo.Text = string.Empty;

            numDistance.Text = string.Empty;

            // Workers may pick existing vehicles but cannot create new ones from here.
            if (tmSession.AccessRights.IsWorker == true)
            {
                btnVehicleNew.Enabled = false;
            }

            // Must run after InitializeComponent, since it configures controls created there and
            // reads chartDate set above.
            InitialiseLookup();
        }

        /// <summary>
        /// Releases the designer container if there is one, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer code

        /// <summary>
        /// Besides layout, this wires the odometer, vehicle and button handlers. It also makes
        /// Enter trigger btnOk and Escape trigger btnCancel, and caps each odometer at 9999999 so
        /// its value fits an int.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VehicleChangeForm));
            this.txtVehicleDepot = new System.Windows.Forms.TextBox();
            this.rrGroupHeader3 = new System.Windows.Forms.GroupBox();
            this.ddbVehicle = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
            this.btnVehicleNew = new System.Windows.Forms.Button();
            this.btnVehicleSearch = new System.Windows.Forms.Button();
            this.grhStart = new System.Windows.Forms.GroupBox();
            this.rrGroupHeader4 = new System.Windows.Forms.GroupBox();
            this.numStartOdo = new System.Windows.Forms.NumericUpDown();
            this.numEndOdo = new System.Windows.Forms.NumericUpDown();
            this.lblStartOdo = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.numDistance = new System.Windows.Forms.NumericUpDown();
            this.lblOdo = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblChartDate = new System.Windows.Forms.Label();
            this.rrChangeTime = new VelvoVex.Controls.DateTimeCtrl.rrTime();
            this.rrGroupHeader3.SuspendLayout();
            this.grhStart.SuspendLayout();
            this.rrGroupHeader4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartOdo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndOdo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).BeginInit();
            this.SuspendLayout();
            // 
            // txtVehicleDepot
            // 
            this.txtVehicleDepot.Location = new System.Drawing.Point(6, 44);
            this.txtVehicleDepot.Name = "txtVehicleDepot";
            this.txtVehicleDepot.ReadOnly = true;
            this.txtVehicleDepot.Size = new System.Drawing.Size(184, 21);
            this.txtVehicleDepot.TabIndex = 4;
            this.txtVehicleDepot.TabStop = false;
            // 
            // rrGroupHeader3
            // 
            this.rrGroupHeader3.Controls.Add(this.ddbVehicle);
            this.rrGroupHeader3.Controls.Add(this.btnVehicleSearch);
            this.rrGroupHeader3.Controls.Add(this.btnVehicleNew);
            this.rrGroupHeader3.Controls.Add(this.txtVehicleDepot);
            this.rrGroupHeader3.Location = new System.Drawing.Point(12, 12);
            this.rrGroupHeader3.Name = "rrGroupHeader3";
            this.rrGroupHeader3.Size = new System.Drawing.Size(272, 75);
            this.rrGroupHeader3.TabIndex = 0;
            this.rrGroupHeader3.TabStop = false;
            this.rrGroupHeader3.Text = "Vehicle";
            // 
            // ddbVehicle
            // 
            this.ddbVehicle.BackColor = System.Drawing.SystemColors.Control;
            this.ddbVehicle.Location = new System.Drawing.Point(6, 20);
            this.ddbVehicle.Name = "ddbVehicle";
            this.ddbVehicle.ShowValidationWarning = false;
            this.ddbVehicle.Size = new System.Drawing.Size(184, 20);
            this.ddbVehicle.TabIndex = 1;
            this.ddbVehicle.ValidationMessage = "";
            this.ddbVehicle.ValueChanged += new System.EventHandler(this.ddbVehicle_ValueChanged);
            // 
            // btnVehicleNew
            // 
            this.btnVehicleNew.BackColor = System.Drawing.SystemColors.Control;
            this.btnVehicleNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVehicleNew.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnVehicleNew.Location = new System.Drawing.Point(198, 44);
            this.btnVehicleNew.Name = "btnVehicleNew";
            this.btnVehicleNew.Size = new System.Drawing.Size(64, 20);
            this.btnVehicleNew.TabIndex = 3;
            this.btnVehicleNew.Text = "New";
            this.btnVehicleNew.UseVisualStyleBackColor = true;
            this.btnVehicleNew.Click += new System.EventHandler(this.btnVehicleNew_Click);
            // 
            // btnVehicleSearch
            // 
            this.btnVehicleSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnVehicleSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVehicleSearch.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnVehicleSearch.Location = new System.Drawing.Point(198, 20);
            this.btnVehicleSearch.Name = "btnVehicleSearch";
            this.btnVehicleSearch.Size = new System.Drawing.Size(64, 20);
            this.btnVehicleSearch.TabIndex = 2;
            this.btnVehicleSearch.Text = "Search";
            this.btnVehicleSearch.UseVisualStyleBackColor = true;
            this.btnVehicleSearch.Click += new System.EventHandler(this.btnVehicleSearch_Click);
            // 
            // grhStart
            // 
            this.grhStart.Controls.Add(this.rrChangeTime);
            this.grhStart.Controls.Add(this.lblChartDate);
            this.grhStart.Location = new System.Drawing.Point(12, 93);
            this.grhStart.Name = "grhStart";
            this.grhStart.Size = new System.Drawing.Size(272, 53);
            this.grhStart.TabIndex = 5;
            this.grhStart.TabStop = false;
            this.grhStart.Text = "Time";
            // 
            // rrGroupHeader4
            // 
            this.rrGroupHeader4.Controls.Add(this.lblOdo);
            this.rrGroupHeader4.Controls.Add(this.numDistance);
            this.rrGroupHeader4.Controls.Add(this.lblDistance);
            this.rrGroupHeader4.Controls.Add(this.lblStartOdo);
            this.rrGroupHeader4.Controls.Add(this.numStartOdo);
            this.rrGroupHeader4.Controls.Add(this.numEndOdo);
            this.rrGroupHeader4.Location = new System.Drawing.Point(12, 152);
            this.rrGroupHeader4.Name = "rrGroupHeader4";
            this.rrGroupHeader4.Size = new System.Drawing.Size(272, 97);
            this.rrGroupHeader4.TabIndex = 9;
            this.rrGroupHeader4.TabStop = false;
            this.rrGroupHeader4.Text = "Odometer";
            // 
            // numStartOdo
            // 
            this.numStartOdo.Location = new System.Drawing.Point(86, 41);
            this.numStartOdo.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numStartOdo.Name = "numStartOdo";
            this.numStartOdo.Size = new System.Drawing.Size(104, 21);
            this.numStartOdo.TabIndex = 12;
            this.numStartOdo.ValueChanged += new System.EventHandler(this.numStartOdo_ValueChanged);
            // 
            // numEndOdo
            // 
            this.numEndOdo.Location = new System.Drawing.Point(86, 17);
            this.numEndOdo.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numEndOdo.Name = "numEndOdo";
            this.numEndOdo.Size = new System.Drawing.Size(104, 21);
            this.numEndOdo.TabIndex = 10;
            this.numEndOdo.ValueChanged += new System.EventHandler(this.numEndOdo_ValueChanged);
            // 
            // lblStartOdo
            // 
            this.lblStartOdo.Location = new System.Drawing.Point(6, 41);
            this.lblStartOdo.Name = "lblStartOdo";
            this.lblStartOdo.Size = new System.Drawing.Size(72, 20);
            this.lblStartOdo.TabIndex = 11;
            this.lblStartOdo.Text = "Start:";
            this.lblStartOdo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(6, 65);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(72, 20);
            this.lblDistance.TabIndex = 13;
            this.lblDistance.Text = "Distance:";
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numDistance
            // 
            this.numDistance.Enabled = false;
            this.numDistance.Location = new System.Drawing.Point(86, 65);
            this.numDistance.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numDistance.Name = "numDistance";
            this.numDistance.ReadOnly = true;
            this.numDistance.Size = new System.Drawing.Size(104, 21);
            this.numDistance.TabIndex = 14;
            // 
            // lblOdo
            // 
            this.lblOdo.Location = new System.Drawing.Point(6, 17);
            this.lblOdo.Name = "lblOdo";
            this.lblOdo.Size = new System.Drawing.Size(72, 20);
            this.lblOdo.TabIndex = 8;
            this.lblOdo.Text = "Finish:";
            this.lblOdo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCancel.Location = new System.Drawing.Point(208, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOk.Location = new System.Drawing.Point(127, 262);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 15;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblChartDate
            // 
            this.lblChartDate.Location = new System.Drawing.Point(6, 20);
            this.lblChartDate.Name = "lblChartDate";
            this.lblChartDate.Size = new System.Drawing.Size(80, 20);
            this.lblChartDate.TabIndex = 6;
            this.lblChartDate.Text = "Changed at:";
            this.lblChartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rrChangeTime
            // 
            this.rrChangeTime.BackColor = System.Drawing.SystemColors.Control;
            this.rrChangeTime.Location = new System.Drawing.Point(86, 20);
            this.rrChangeTime.Name = "rrChangeTime";
            this.rrChangeTime.ShowSeconds = true;
            this.rrChangeTime.ShowValidationWarning = false;
            this.rrChangeTime.Size = new System.Drawing.Size(104, 20);
            this.rrChangeTime.TabIndex = 7;
            this.rrChangeTime.ValidationMessage = "";
            this.rrChangeTime.Value = resources.GetObject("rrChangeTime.Value");
            // 
            // VehicleChangeForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(295, 297);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.rrGroupHeader4);
            this.Controls.Add(this.rrGroupHeader3);
            this.Controls.Add(this.grhStart);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(301, 323);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(301, 323);
            this.Name = "VehicleChangeForm";
            this.ShowInTaskbar = false;
            this.Text = "Vehicle Change";
            this.rrGroupHeader3.ResumeLayout(false);
            this.rrGroupHeader3.PerformLayout();
            this.grhStart.ResumeLayout(false);
            this.rrGroupHeader4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numStartOdo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndOdo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// Stays false after Cancel, Escape or the window's close button, so callers must check it
        /// rather than assume the properties hold accepted input.
        /// </summary>
        public bool VehicleOk
        {
            get
            {
                return vehicleOk;
            }
        }

        public string VehicleCode
        {
            get
            {
                // Returns the lookup's value column, veh_code as set in InitialiseLookup, not the
                // displayed registration number.
                return ddbVehicle.Value.ToString();
            }
        }

        /// <summary>
        /// Change time anchored on 1 Jan 1900 plus the entered time of day, which implies event
        /// times on the chart use the same base date. A time earlier than the first event is taken
        /// as the following day; for example, first event 1900-01-01 22:00 and entry 02:30 give
        /// 1900-01-02 02:30.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                DateTime result = new DateTime(1900, 1, 1);
                // Throws if the chart has no events, because GetFirst's result is dereferenced
                // directly.
                DateTime firstEventTime = anImg.Events.GetFirst().EventTime;

                result = result.Add(Convert.ToDateTime(rrChangeTime.Value).TimeOfDay);

                // Check if the time is on next day of the first event time
                if (result < firstEventTime)
                {
                    // At most one day is added, so a change more than 24 hours after the first
                    // event cannot be expressed.
                    result = result.AddDays(1);
                }

                return result;
            }
        }

        public int StartOdometer
        {
            get
            {
                // The designer maximum of 9999999 keeps this conversion within int range.
                return Convert.ToInt32(numStartOdo.Value);
            }
        }

        public int EndOdometer
        {
            get
            {
                return Convert.ToInt32(numEndOdo.Value);
            }
        }

        /// <summary>
        /// Can be negative; validateVehicle rejects that unless an odometer infringement is already
        /// recorded on the chart.
        /// </summary>
        public int ActualDistance
        {
            get
            {
                // Example: finish 120500 and start 120000 give 500; swapping the two readings
                // gives -500.
                return (EndOdometer - StartOdometer);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds the vehicle lookup filter. With a chart date, vehicles still present on that date
        /// qualify, including digital vehicles converted on or after it; without one, only current
        /// analogue vehicles qualify.
        /// </summary>
        void InitialiseLookup()
        {
            // The change time is configured so the user cannot leave it null, which keeps
            // StartTime's conversion from receiving an empty value.
            rrChangeTime.ShowNullable = false;
            rrChangeTime.ShowButton = true;

            VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails d = new VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails();

            // The stored value is veh_code while the user sees reg_no.
            d.ColValueCode = "veh_code";
            d.ColDisplayCode = "reg_no";
            d.SqlSELECT = "SELECT veh_code, reg_no";
            d.SqlFromTable = "tg_vehicle";
            // The company code and the site list are concatenated straight into the WHERE text, so
            // their values must already be in a form the SQL accepts.
            d.SqlWHERE = "WHERE comp_code = '" + tmCompany.CompanyCode + "' ";

            // Without a chart date, only analogue vehicles that have not left by today are
            // offered.
            if (!chartDate.HasValue)
            {
                d.SqlWHERE += "AND tacho_media = 'a' ";
                d.SqlWHERE += " AND (tg_vehicle.date_left >= CURRENT_DATE OR tg_vehicle.date_left IS NULL) ";
            }
            else
            {
                DateTime dt = Convert.ToDateTime(chartDate.Value);

                // Example: for chart day D, a vehicle that left on D or later stays in the list,
                // as does a digital vehicle converted on or after D.
                d.SqlWHERE += " AND (tg_vehicle.date_left >= '" + CommonFunctions.DateToString(dt) + "' OR tg_vehicle.date_left IS NULL) ";
                d.SqlWHERE += " AND (tacho_media = 'a' OR (tacho_media = 'd' AND tacho_digital_convert_date >='" + CommonFunctions.DateToString(dt) + "')) ";
            }

            // The site restriction applies only when the user is limited to sites and is not
            // allowed to chart any vehicle.
            if (!TM.Settings.tmSession.AccessRights.ChartAnyVehicle && TM.Settings.tmSession.AccessRights.LimitedSiteAccess)
            {
                // GetSiteAccessInStatement supplies the rest of the condition, appended directly
                // after the column name.
                d.SqlWHERE += " AND lk_site_no " + TM.Settings.tmSession.AccessRights.GetSiteAccessInStatement();
            }

            d.sqlCon = L.SqlCon;

            // Runs only after the WHERE text is complete.
            ddbVehicle.SetupLookup(d);
        }

        /// <summary>
        /// Prefills the dialog from an existing change so it can be edited; the odometer
        /// assignments also trigger the distance recalculation.
        /// </summary>
        public void SetVehicle(TM.Objects.Tacho.AnalogueVehicle av)
        {
            ddbVehicle.Value = av.VehicleCode;
            rrChangeTime.Value = av.StartTime;
            // NumericUpDown throws if a stored odometer lies outside 0 to 9999999, so prefilled
            // values must be within that range.
            numStartOdo.Value = av.StartOdometer;
            numEndOdo.Value = av.EndOdometer;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if(validateVehicle())
            {
                vehicleOk = true;
                // btnOk has no DialogResult, so closing a modal dialog this way still reports
                // Cancel; VehicleOk is the only success signal.
                Close();
            }
        }

        /// <summary>
        /// The button's DialogResult of Cancel also ends a modal display, and Close covers the
        /// non-modal case.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            vehicleOk = false;
            Close();
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, focusing the offending
        /// control. Odometer checks are skipped when the chart already carries the matching
        /// odometer infringement, so zero or reversed readings are accepted in that case.
        /// </summary>
        private bool validateVehicle()
        {
            if (ddbVehicle.ValueIsEmpty)
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText("ta.ana.vehch.ntrveh", "Please enter the vehicle."), Language.GetText("ta.ana.vehch.vehch", "Vehicle Change"));
                ddbVehicle.Select();
                return false;
            }

            if (rrChangeTime.ValueIsEmpty)
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText("ta.ana.vehch.tmvehch", "Please enter the time of the vehicle change."), Language.GetText("ta.ana.vehch.vehch", "Vehicle Change"));
                rrChangeTime.Select();
                return false;
            }

            // An untouched field reads 0, so this catches a missing entry; a recorded start
            // odometer infringement lets a zero start pass.
            if ((StartOdometer <= 0) && !anImg.InfringeList.GotStartOdoInfringement())
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText("ta.ana.vehch.odosread", "Please enter the start odometer reading."), Language.GetText("ta.ana.vehch.vehch", "Vehicle Change"));
                numStartOdo.Select();
                return false;
            }

            if ((EndOdometer <= 0) && !anImg.InfringeList.GotEndOdoInfringement())
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText("ta.ana.vehch.odofread", "Please enter the finish odometer reading."), Language.GetText("ta.ana.vehch.vehch", "Vehicle Change"));
                numEndOdo.Select();
                return false;
            }


            // Equal readings are allowed (distance 0); only finish below start is rejected.
            if (ActualDistance < 0 
                && !anImg.InfringeList.GotStartOdoInfringement() 
                && !anImg.InfringeList.GotEndOdoInfringement())
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText("ta.ana.vehch.sodolts", "The start odometer must be less than the finish odometer reading."), Language.GetText("ta.ana.vehch.vehch", "Vehicle Change"));
                numEndOdo.Select();
                return false;
            }

            // Uses the same next-day rollover as StartTime, so the bounds check compares against
            // the adjusted value, not the raw time of day.
            DateTime changeTime = StartTime;
            // Throws if the chart has no events, as StartTime does. Example: events from
            // 1900-01-01 22:00 to 1900-01-02 06:00; entry 05:00 rolls to 1900-01-02 05:00 and
            // passes, while 07:00 becomes 1900-01-02 07:00 and fails.
            DateTime firstEventTime = anImg.Events.GetFirst().EventTime;
            // The last event marks the end of the duty period; the bounds check is inclusive at
            // both ends.
            DateTime lastEventTime = anImg.Events.GetLast().EventTime;

            // Bounds are inclusive; a change exactly at the first or last event is accepted.
            if (changeTime < firstEventTime || changeTime > lastEventTime)
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText("ta.ana.vehch.chnogo", "The vehicle change time is outside of the drivers duty period."), Language.GetText("ta.ana.vehch.vehch", "Vehicle Change"));
                rrChangeTime.Select();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Display only: a negative difference is shown as 0, while ActualDistance itself still
        /// returns the signed value.
        /// </summary>
        private void CalculateActualDistance()
        {
            // Starts at 0 so the display gets a value even if reading the controls fails.
            int dist = 0;

            try
            {
                // Any exception from the casts is swallowed, leaving the display at 0.
                int startOdo = (int)numStartOdo.Value;
                dist = (int)numEndOdo.Value - startOdo;

                if (dist < 0)
                {
                    dist = 0;
                }
            }
            catch { }

            // Example: start 120500 and finish 120000 show 0. numDistance has no ValueChanged
            // handler, so this write triggers no further recalculation.
            numDistance.Value = dist;
        }

        #endregion

        #region Event handling

        private void numEndOdo_ValueChanged(object sender, System.EventArgs e)
        {
            CalculateActualDistance();
        }

        private void numStartOdo_ValueChanged(object sender, System.EventArgs e)
        {
            CalculateActualDistance();
        }

        private void ddbVehicle_ValueChanged(object sender, EventArgs e)
        {
            // Runs whenever the lookup reports a change and refreshes the read-only depot box,
            // which is written only here.
            string vehicleCode = ddbVehicle.Value.ToString();
            txtVehicleDepot.Text = tmFunctions.GetVehicleDepotName(vehicleCode, L);
        }

        private string CreateNewVehicle()
        {
            try
            {
                TM.Objects.rrDataObjectVehicle newVeh = new TM.Objects.rrDataObjectVehicle(L.SqlCon, null);
                newVeh.DisplayNewAutoIncrement = false;

                // TopMost plus the modal ShowDialog keep the vehicle form in front of this dialog
                // until it closes.
                Form frmVehicle = new frmVehicle(L.SqlCon, null, newVeh);
                frmVehicle.TopMost = true;
                frmVehicle.StartPosition = FormStartPosition.CenterScreen;
                frmVehicle.ShowDialog();

                // Counts as created only if the record was written, now exists in the database and
                // was not rolled back; closing the vehicle form without saving gives an empty
                // string.
                bool hasCreatedNewVehicle = ((newVeh.WrittenToDb == true) && (newVeh.State == VelvoVex.Data.rrDataObjectState.Update) && (newVeh.HasRolledBack == false));
                Console.WriteLine("Has created a new vehicle: " + hasCreatedNewVehicle.ToString());

                if (hasCreatedNewVehicle == true)
                {
                    return newVeh.fVehicleCode.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown to the user, and an empty string is returned so
                // btnVehicleNew_Click leaves the selection unchanged.
                tmMessage.LogError(ex, "Analyse Chart - Create new vehicle");

                Console.WriteLine(ex.Message);
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(Language.GetText("ta.ana.vehch.ncreat.new.veh", "Could not create a new vehicle, please try again."), Language.GetText("ta.ana.vehch.creat.veh", "Create new vehicle"), ex, tmSettings.ClientID); 
                return string.Empty;
            }
            finally
            {
                // Runs on both the success and failure paths, restoring the cursor.
                CommonFunctions.SetCursorToDefault();
            }
        }

        private string SerachExistingVehicle()
        {
            string msg = Language.GetText("ta.ana.vehch.vehassoc", "Select vehicle to associate with the tachograph chart.");
            // Today is the default search date, replaced by the chart date when one was given.
            DateTime? searchDate = DateTime.Today;

            if (chartDate.HasValue)
            {
                searchDate = chartDate.Value;
            }

            // Passes the same 'a' code that the lookup filter compares tacho_media against.
            return clsVehicle.SerachExistingVehicle(L, msg, "a", searchDate, true);
        }

        /// <summary>
        /// An empty result leaves the current selection unchanged.
        /// </summary>
        private void btnVehicleNew_Click(object sender, EventArgs e)
        {
            string vehCode = CreateNewVehicle();

            // Only an exactly empty string is ignored; any other result replaces the current
            // selection.
            if (vehCode != string.Empty)
            {
                ddbVehicle.Value = vehCode;
            }
        }

        private void btnVehicleSearch_Click(object sender, EventArgs e)
        {
            string vehCode = SerachExistingVehicle();

            // Same rule as btnVehicleNew_Click: an empty search result keeps the current vehicle.
            if (vehCode != string.Empty)
            {
                ddbVehicle.Value = vehCode;
            }
        }
        #endregion

        /// <summary>
        /// Called from the constructor right after InitializeComponent, so these texts replace the
        /// designer defaults before the form is shown.
        /// </summary>
        private void frmVehicleChange_setLanguageText()
        {
            rrGroupHeader3.Text = Language.GetText("mnu_vehicle", "Vehicle");
            btnVehicleNew.Text = Language.GetText("btn_new", "New");
            btnVehicleSearch.Text = Language.GetText("Search", "Search");

            grhStart.Text = Language.GetText("fastentry-glob_time", "Time");
            // This label names the change time field beside rrChangeTime, not a chart date.
            lblChartDate.Text = Language.GetText("ta.ana.vehch.chngat:", "Changed at:");

            rrGroupHeader4.Text = Language.GetText("btn.glob.odometer", "Odometer");
            lblStartOdo.Text = Language.GetText("dayview-inc_glob_start:", "Start:");
            lblDistance.Text = Language.GetText("btn.glob.distance:", "Distance:");
            lblOdo.Text = Language.GetText("glob.finish:", "Finish:");

            btnOk.Text = Language.GetText("btn.glob.ok", "Ok");

            this.Text = Language.GetText("ta.ana.vehch.vehch", "Vehicle Change");
        }
    }
}
