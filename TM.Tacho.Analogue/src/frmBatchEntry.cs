/*
 * Collects one set of analogue chart centre-field values (driver, vehicle, chart date with an
 * increment option, and start and finish places) for a caller to apply to several selected charts
 * at once. The constructor builds the controls, loads the lookups and access rules, and then shows
 * the form modally, so construction returns only after the user applies or cancels. The caller
 * then reads BatchApplied and the value and Has* properties from the hidden form. Driver and
 * vehicle lists come from SQL lookups on the Linkage connection, filtered by company, active
 * status and the session's access rights. Choosing a driver fills its depot and may fill the
 * places and a preferred vehicle; choosing a vehicle fills the vehicle depot.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Data;

using TM.Settings;
using TM.Server;
using TM.Admin.Forms;
using TM.Admin.Forms.Worker;
using TM.Admin.Forms.Vehicle;
using TM.Objects;

namespace TM.Tacho.Analogue
{
	/// <summary>
	/// Driver and vehicle keys reach the drop-downs in three ways: picking from the lookup list,
	/// the Search buttons, or the New buttons that create a record in another form. Each way ends
	/// by setting the drop-down Value.
	/// </summary>
	public class frmBatchEntry: System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplies the SqlCon used by every lookup, query and child form here. It is also passed
		/// whole to the depot, preferred-vehicle and vehicle-search helpers.
		/// </summary>
		private VelvoVex.Linkage L;
		/// <summary>
		/// Only btnApply_Click sets this to true, and only after validation passes. Closing by
		/// Cancel or Escape leaves it false.
		/// </summary>
		private bool batchApplied = false;

		/// <summary>
		/// Loaded once in InitialiseControls. ddbDriver_ValueChanged reads it, so a driver value
		/// must not change before that load.
		/// </summary>
		private TM.Objects.Tacho.AnalyserSettings analyserSettings = null;
		private System.Windows.Forms.GroupBox rrGroupHeader1;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddbDriver;
		private System.Windows.Forms.Button btnDriverSearch;
		private System.Windows.Forms.Button btnDriverNew;
		private System.Windows.Forms.GroupBox rrGroupHeader2;
		private System.Windows.Forms.GroupBox rrGroupHeader3;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddbVehicle;
		private System.Windows.Forms.Button btnVehicleNew;
		private System.Windows.Forms.Button btnVehicleSearch;
		private System.Windows.Forms.GroupBox grhStart;
		private System.Windows.Forms.Label lblChartDate;
		private System.Windows.Forms.TextBox txtEndPlace;
		private System.Windows.Forms.Label lblPlace;
		private System.Windows.Forms.TextBox txtStartPlace;
		private System.Windows.Forms.Label lblStartPlace;
		private VelvoVex.Controls.DateTimeCtrl.rrDate rrChartDate;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.CheckBox chkIncrementDate;
		private System.Windows.Forms.Label lblSelected;
		private System.Windows.Forms.TextBox txtVehicleDepot;
		private System.Windows.Forms.TextBox txtDriverDepot;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Form is used to add values to selected charts.
		/// </summary>

		public frmBatchEntry(VelvoVex.Linkage link, int chartsSelected)
		{
			// L must be set before InitialiseControls, which reads L.SqlCon for the settings and
			// both lookups.
			L = link;
			InitializeComponent();
			// This sets lblSelected to the zero-charts text, so it must run before the count below
			// or it would overwrite it.
			frmBatchEntry_setLanguageText();

			if (ClientSettings.AppIcon != null)
			{
				base.Icon = ClientSettings.AppIcon;
			}

			// With zero or a negative count, the translated zero-charts text from setLanguageText
			// stays on the label.
			if (chartsSelected > 0)
			{
				lblSelected.Text = VelvoVex.Language.GetText("tacho.analogue.frmbtchntry.uhave.selected", "You have selected % Charts to update", chartsSelected.ToString());
			}
			InitialiseControls();
			// Runs after InitialiseControls because it may assign the driver Value. That needs the
			// lookup set up, and any change handler reads analyserSettings.
			setAccessRights();
			this.StartPosition = FormStartPosition.CenterScreen;
			// ShowDialog blocks here, so the constructor does not return until the dialog ends.
			// All user interaction happens before the caller gets the object.
			this.ShowDialog();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Add the control to the form using conventional semantics
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBatchEntry));
			this.rrGroupHeader1 = new System.Windows.Forms.GroupBox();
			this.ddbDriver = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.btnDriverSearch = new System.Windows.Forms.Button();
			this.btnDriverNew = new System.Windows.Forms.Button();
			this.rrGroupHeader2 = new System.Windows.Forms.GroupBox();
			this.rrGroupHeader3 = new System.Windows.Forms.GroupBox();
			this.ddbVehicle = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.btnVehicleNew = new System.Windows.Forms.Button();
			this.btnVehicleSearch = new System.Windows.Forms.Button();
			this.grhStart = new System.Windows.Forms.GroupBox();
			this.lblChartDate = new System.Windows.Forms.Label();
			this.txtEndPlace = new System.Windows.Forms.TextBox();
			this.lblPlace = new System.Windows.Forms.Label();
			this.txtStartPlace = new System.Windows.Forms.TextBox();
			this.lblStartPlace = new System.Windows.Forms.Label();
			this.rrChartDate = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.lblHeader = new System.Windows.Forms.Label();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblSelected = new System.Windows.Forms.Label();
			this.chkIncrementDate = new System.Windows.Forms.CheckBox();
			this.txtVehicleDepot = new System.Windows.Forms.TextBox();
			this.txtDriverDepot = new System.Windows.Forms.TextBox();
			this.rrGroupHeader1.SuspendLayout();
			this.rrGroupHeader2.SuspendLayout();
			this.rrGroupHeader3.SuspendLayout();
			this.grhStart.SuspendLayout();
			this.SuspendLayout();
			// 
			// rrGroupHeader1
			// 
			this.rrGroupHeader1.Controls.Add(this.txtEndPlace);
			this.rrGroupHeader1.Controls.Add(this.lblStartPlace);
			this.rrGroupHeader1.Controls.Add(this.txtStartPlace);
			this.rrGroupHeader1.Controls.Add(this.lblPlace);
			this.rrGroupHeader1.Location = new System.Drawing.Point(12, 309);
			this.rrGroupHeader1.Name = "rrGroupHeader1";
			this.rrGroupHeader1.Size = new System.Drawing.Size(255, 70);
			this.rrGroupHeader1.TabIndex = 16;
			this.rrGroupHeader1.TabStop = false;
			this.rrGroupHeader1.Text = "Place";
			// 
			// ddbDriver
			// 
			this.ddbDriver.BackColor = System.Drawing.SystemColors.Control;
			this.ddbDriver.Location = new System.Drawing.Point(6, 20);
			this.ddbDriver.Name = "ddbDriver";
			this.ddbDriver.ShowValidationWarning = false;
			this.ddbDriver.Size = new System.Drawing.Size(168, 20);
			this.ddbDriver.TabIndex = 3;
			this.ddbDriver.ValidationMessage = "";
			this.ddbDriver.ValueChanged += new System.EventHandler(this.ddbDriver_ValueChanged);
			// 
			// btnDriverSearch
			// 
			this.btnDriverSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDriverSearch.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnDriverSearch.Location = new System.Drawing.Point(182, 20);
			this.btnDriverSearch.Name = "btnDriverSearch";
			this.btnDriverSearch.Size = new System.Drawing.Size(64, 20);
			this.btnDriverSearch.TabIndex = 4;
			this.btnDriverSearch.Text = "Search";
			this.btnDriverSearch.UseVisualStyleBackColor = true;
			this.btnDriverSearch.Click += new System.EventHandler(this.btnDriverSearch_Click);
			// 
			// btnDriverNew
			// 
			this.btnDriverNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDriverNew.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnDriverNew.Location = new System.Drawing.Point(182, 44);
			this.btnDriverNew.Name = "btnDriverNew";
			this.btnDriverNew.Size = new System.Drawing.Size(64, 20);
			this.btnDriverNew.TabIndex = 5;
			this.btnDriverNew.Text = "New";
			this.btnDriverNew.UseVisualStyleBackColor = true;
			this.btnDriverNew.Click += new System.EventHandler(this.btnDriverNew_Click);
			// 
			// rrGroupHeader2
			// 
			this.rrGroupHeader2.Controls.Add(this.txtDriverDepot);
			this.rrGroupHeader2.Controls.Add(this.btnDriverNew);
			this.rrGroupHeader2.Controls.Add(this.btnDriverSearch);
			this.rrGroupHeader2.Controls.Add(this.ddbDriver);
			this.rrGroupHeader2.Location = new System.Drawing.Point(12, 76);
			this.rrGroupHeader2.Name = "rrGroupHeader2";
			this.rrGroupHeader2.Size = new System.Drawing.Size(255, 75);
			this.rrGroupHeader2.TabIndex = 2;
			this.rrGroupHeader2.TabStop = false;
			this.rrGroupHeader2.Text = "Driver";
			// 
			// rrGroupHeader3
			// 
			this.rrGroupHeader3.Controls.Add(this.txtVehicleDepot);
			this.rrGroupHeader3.Controls.Add(this.btnVehicleSearch);
			this.rrGroupHeader3.Controls.Add(this.btnVehicleNew);
			this.rrGroupHeader3.Controls.Add(this.ddbVehicle);
			this.rrGroupHeader3.Location = new System.Drawing.Point(12, 157);
			this.rrGroupHeader3.Name = "rrGroupHeader3";
			this.rrGroupHeader3.Size = new System.Drawing.Size(255, 74);
			this.rrGroupHeader3.TabIndex = 7;
			this.rrGroupHeader3.TabStop = false;
			this.rrGroupHeader3.Text = "Vehicle";
			// 
			// ddbVehicle
			// 
			this.ddbVehicle.BackColor = System.Drawing.SystemColors.Control;
			this.ddbVehicle.Location = new System.Drawing.Point(6, 20);
			this.ddbVehicle.Name = "ddbVehicle";
			this.ddbVehicle.ShowValidationWarning = false;
			this.ddbVehicle.Size = new System.Drawing.Size(168, 20);
			this.ddbVehicle.TabIndex = 8;
			this.ddbVehicle.ValidationMessage = "";
			this.ddbVehicle.ValueChanged += new System.EventHandler(this.ddbVehicle_ValueChanged);
			// 
			// btnVehicleNew
			// 
			this.btnVehicleNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVehicleNew.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnVehicleNew.Location = new System.Drawing.Point(182, 44);
			this.btnVehicleNew.Name = "btnVehicleNew";
			this.btnVehicleNew.Size = new System.Drawing.Size(64, 20);
			this.btnVehicleNew.TabIndex = 10;
			this.btnVehicleNew.Text = "New";
			this.btnVehicleNew.UseVisualStyleBackColor = true;
			this.btnVehicleNew.Click += new System.EventHandler(this.btnVehicleNew_Click);
			// 
			// btnVehicleSearch
			// 
			this.btnVehicleSearch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVehicleSearch.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnVehicleSearch.Location = new System.Drawing.Point(182, 20);
			this.btnVehicleSearch.Name = "btnVehicleSearch";
			this.btnVehicleSearch.Size = new System.Drawing.Size(64, 20);
			this.btnVehicleSearch.TabIndex = 9;
			this.btnVehicleSearch.Text = "Search";
			this.btnVehicleSearch.UseVisualStyleBackColor = true;
			this.btnVehicleSearch.Click += new System.EventHandler(this.btnVehicleSearch_Click);
			// 
			// grhStart
			// 
			this.grhStart.Controls.Add(this.chkIncrementDate);
			this.grhStart.Controls.Add(this.lblChartDate);
			this.grhStart.Controls.Add(this.rrChartDate);
			this.grhStart.Location = new System.Drawing.Point(12, 237);
			this.grhStart.Name = "grhStart";
			this.grhStart.Size = new System.Drawing.Size(255, 66);
			this.grhStart.TabIndex = 12;
			this.grhStart.TabStop = false;
			this.grhStart.Text = "Chart Date";
			// 
			// lblChartDate
			// 
			this.lblChartDate.Location = new System.Drawing.Point(7, 17);
			this.lblChartDate.Name = "lblChartDate";
			this.lblChartDate.Size = new System.Drawing.Size(72, 20);
			this.lblChartDate.TabIndex = 13;
			this.lblChartDate.Text = "Start Date:";
			this.lblChartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtEndPlace
			// 
			this.txtEndPlace.Location = new System.Drawing.Point(78, 41);
			this.txtEndPlace.Name = "txtEndPlace";
			this.txtEndPlace.Size = new System.Drawing.Size(168, 21);
			this.txtEndPlace.TabIndex = 20;
			this.txtEndPlace.Enter += new System.EventHandler(this.txtEndPlace_Enter);
			// 
			// lblPlace
			// 
			this.lblPlace.Location = new System.Drawing.Point(6, 41);
			this.lblPlace.Name = "lblPlace";
			this.lblPlace.Size = new System.Drawing.Size(72, 20);
			this.lblPlace.TabIndex = 19;
			this.lblPlace.Text = "Finish:";
			this.lblPlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtStartPlace
			// 
			this.txtStartPlace.Location = new System.Drawing.Point(78, 17);
			this.txtStartPlace.Name = "txtStartPlace";
			this.txtStartPlace.Size = new System.Drawing.Size(168, 21);
			this.txtStartPlace.TabIndex = 18;
			// 
			// lblStartPlace
			// 
			this.lblStartPlace.Location = new System.Drawing.Point(6, 17);
			this.lblStartPlace.Name = "lblStartPlace";
			this.lblStartPlace.Size = new System.Drawing.Size(72, 20);
			this.lblStartPlace.TabIndex = 17;
			this.lblStartPlace.Text = "Start:";
			this.lblStartPlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rrChartDate
			// 
			this.rrChartDate.BackColor = System.Drawing.SystemColors.Control;
			this.rrChartDate.Location = new System.Drawing.Point(79, 17);
			this.rrChartDate.Name = "rrChartDate";
			this.rrChartDate.ShowNullable = false;
			this.rrChartDate.ShowValidationWarning = false;
			this.rrChartDate.Size = new System.Drawing.Size(112, 20);
			this.rrChartDate.TabIndex = 14;
			this.rrChartDate.ValidationMessage = "";
			this.rrChartDate.Value = ((object)(resources.GetObject("rrChartDate.Value")));
			// 
			// lblHeader
			// 
			this.lblHeader.Location = new System.Drawing.Point(12, 9);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(255, 40);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "Batch assignment of analogue chart centre field details.";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnApply.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnApply.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnApply.Location = new System.Drawing.Point(114, 393);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 21;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnCancel.Location = new System.Drawing.Point(194, 393);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 22;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblSelected
			// 
			this.lblSelected.Location = new System.Drawing.Point(12, 49);
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Size = new System.Drawing.Size(255, 24);
			this.lblSelected.TabIndex = 1;
			this.lblSelected.Text = "You have selected 0 Charts to update.";
			this.lblSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkIncrementDate
			// 
			this.chkIncrementDate.BackColor = System.Drawing.SystemColors.Control;
			this.chkIncrementDate.Location = new System.Drawing.Point(7, 41);
			this.chkIncrementDate.Name = "chkIncrementDate";
			this.chkIncrementDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkIncrementDate.Size = new System.Drawing.Size(136, 20);
			this.chkIncrementDate.TabIndex = 15;
			this.chkIncrementDate.UseVisualStyleBackColor = false;
			// 
			// txtVehicleDepot
			// 
			this.txtVehicleDepot.Location = new System.Drawing.Point(6, 44);
			this.txtVehicleDepot.Name = "txtVehicleDepot";
			this.txtVehicleDepot.ReadOnly = true;
			this.txtVehicleDepot.Size = new System.Drawing.Size(168, 21);
			this.txtVehicleDepot.TabIndex = 11;
			this.txtVehicleDepot.TabStop = false;
			// 
			// txtDriverDepot
			// 
			this.txtDriverDepot.Location = new System.Drawing.Point(6, 44);
			this.txtDriverDepot.Name = "txtDriverDepot";
			this.txtDriverDepot.ReadOnly = true;
			this.txtDriverDepot.Size = new System.Drawing.Size(168, 21);
			this.txtDriverDepot.TabIndex = 6;
			this.txtDriverDepot.TabStop = false;
			// 
			// frmBatchEntry
			// 
			this.AcceptButton = this.btnApply;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(282, 423);
			this.Controls.Add(this.lblSelected);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.rrGroupHeader1);
			this.Controls.Add(this.rrGroupHeader2);
			this.Controls.Add(this.rrGroupHeader3);
			this.Controls.Add(this.grhStart);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBatchEntry";
			this.Text = "Batch Center Field Entry";
			this.rrGroupHeader1.ResumeLayout(false);
			this.rrGroupHeader1.PerformLayout();
			this.rrGroupHeader2.ResumeLayout(false);
			this.rrGroupHeader2.PerformLayout();
			this.rrGroupHeader3.ResumeLayout(false);
			this.rrGroupHeader3.PerformLayout();
			this.grhStart.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets up both drop-downs by building the SELECT, FROM, JOIN and WHERE pieces of a lookup
		/// query. The company code is escaped into a quoted literal. The access-right clauses are
		/// appended only when the session may not chart any worker or vehicle.
		/// </summary>
		private void InitialiseControls()
		{
			// The increment option starts ticked, so a caller reading IncrementDate gets true
			// unless the user clears it.
			chkIncrementDate.Checked = true;
			analyserSettings = TM.Objects.Tacho.AnalyserSettings.Load(L.SqlCon);

			this.rrChartDate.ShowNullable = false;
			this.rrChartDate.ShowButton = true;

			#region Driver Drop Down

			VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails workerHLookupDetails;
			workerHLookupDetails = new VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails();

			workerHLookupDetails.ColValueCode = "lk_mem_code";
			workerHLookupDetails.ColDisplayCode = "name";

			workerHLookupDetails.SqlFromTable = "member";
			workerHLookupDetails.SqlSELECT = "SELECT member.lk_mem_code, member.name";
			workerHLookupDetails.SqlJOIN = " INNER JOIN wtd_worker ";
			// The trailing space lets the department join below be appended straight after this
			// one.
			workerHLookupDetails.SqlJOIN += "ON member.lk_mem_code = wtd_worker.lk_mem_code ";
			workerHLookupDetails.SqlWHERE = "WHERE member.comp_code = '";
			workerHLookupDetails.SqlWHERE += VelvoVex.SQL.SqlFunc.Escape(tmCompany.CompanyCode);
			workerHLookupDetails.SqlWHERE += "' ";
			// Only members whose finish date is today or later, or who have none, are listed.
			// Leavers drop out of the list.
			workerHLookupDetails.SqlWHERE += " AND (member.finish_date >= CURRENT_DATE OR member.finish_date IS NULL) ";

			if (!tmSession.AccessRights.ChartAnyWorker)
			{
				if (tmSession.AccessRights.LimitedSiteAccess)
				{
					workerHLookupDetails.SqlWHERE += " AND lk_site_no ";
					// The site filter is "AND lk_site_no" followed by whatever IN clause the
					// access rights build for the user's sites.
					workerHLookupDetails.SqlWHERE += tmSession.AccessRights.GetSiteAccessInStatement();
				}

				if (tmSession.AccessRights.LimitedDepartmentAccess)
				{
					workerHLookupDetails.SqlJOIN += "INNER JOIN wtd_departments ON ";
					workerHLookupDetails.SqlJOIN += "wtd_worker.wtd_dept = wtd_departments.lk_id";

					// Keeps departments nested inside the user's allowed range. With access left 4
					// and right 11, a department with lft 5 and rgt 6 passes. A department with
					// lft 2 and rgt 13 fails because 2 < 4.
					workerHLookupDetails.SqlWHERE += " AND wtd_departments.lft >= ";
					workerHLookupDetails.SqlWHERE += tmSession.AccessRights.DepartmentAccessLeft.ToString();
					workerHLookupDetails.SqlWHERE += " AND wtd_departments.rgt <= ";
					workerHLookupDetails.SqlWHERE += tmSession.AccessRights.DepartmentAccessRight.ToString();
				}
			}
			workerHLookupDetails.sqlCon = L.SqlCon;
			this.ddbDriver.SetupLookup(workerHLookupDetails);

			#endregion

			#region Vehicle Drop Down

			VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails vehHLookupDetails;
			vehHLookupDetails = new VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails();

			vehHLookupDetails.ColValueCode = "veh_code";
			vehHLookupDetails.ColDisplayCode = "reg_no";

			vehHLookupDetails.SqlSELECT = "SELECT veh_code, reg_no";
			vehHLookupDetails.SqlFromTable = "tg_vehicle";
			vehHLookupDetails.SqlWHERE = "WHERE comp_code = '";
			vehHLookupDetails.SqlWHERE += VelvoVex.SQL.SqlFunc.Escape(tmCompany.CompanyCode);
			vehHLookupDetails.SqlWHERE += "' ";
			// Only vehicles with tacho_media "a" are listed. This is the same media code passed to
			// the vehicle search below.
			vehHLookupDetails.SqlWHERE += "AND tacho_media = 'a' ";
			vehHLookupDetails.SqlWHERE += " AND (tg_vehicle.date_left >= CURRENT_DATE OR tg_vehicle.date_left IS NULL) ";

			// Vehicles get only the site restriction; there is no department filter as there is
			// for drivers.
			if (!tmSession.AccessRights.ChartAnyVehicle)
			{
				if (tmSession.AccessRights.LimitedSiteAccess)
				{
					vehHLookupDetails.SqlWHERE += " AND lk_site_no ";
					vehHLookupDetails.SqlWHERE += tmSession.AccessRights.GetSiteAccessInStatement();
				}
			}
			vehHLookupDetails.sqlCon = L.SqlCon;
			this.ddbVehicle.SetupLookup(vehHLookupDetails);

			#endregion
		}

		/// <summary>
		/// For a session flagged as a worker, the driver is fixed to the user's own member code and
		/// cannot be changed or created. Vehicle search stays enabled, but vehicle creation does
		/// not.
		/// </summary>
		private void setAccessRights()
		{
			// Access Rights
			// Worker with no R&D will not be able to change driver
			// or vehicle.
			if (
				tmSession.AccessRights.IsWorker
				)
			{
				this.ddbDriver.Value = tmSession.UserLkMemCode;
				this.ddbDriver.ReadOnly = true;

				// Hide Worker required buttons
				this.btnDriverNew.Enabled = false;
				this.btnDriverSearch.Enabled = false;

				this.btnVehicleNew.Enabled = false;
			}
		}

		#region Properties

		/// <summary>
		/// True only when the dialog ended through a successful Apply.
		/// </summary>
		public bool BatchApplied
		{
			get
			{
				return batchApplied;
			}
		}

		/// <summary>
		/// Returns 0 when no driver is chosen. Check HasDriver to tell "none" apart from a real
		/// key.
		/// </summary>
		public int LkMemberCode
		{
			get
			{
				if (!ddbDriver.ValueIsEmpty)
				{
					return Convert.ToInt32(ddbDriver.Value);
				}
				else
				{
					return 0;
				}
			}
		}

		public string VehicleCode
		{
			get
			{
                return ddbVehicle.Value.ToString();
			}
		}

		/// <summary>
		/// Wraps the date control value, or returns rrNullableDateTime.Null when the control is
		/// empty.
		/// </summary>
		public rrNullableDateTime ChartDate
		{
			get
			{
				if (!rrChartDate.ValueIsEmpty)
				{
					return new rrNullableDateTime(rrChartDate.Value);
				}
				else
				{
					return rrNullableDateTime.Null;
				}
			}
		}

		/// <summary>
		/// Reports the checkbox only; any stepping of dates from chart to chart is done by whoever
		/// reads this.
		/// </summary>
		public bool IncrementDate
		{
			get
			{
				return this.chkIncrementDate.Checked;
			}
		}

		public string StartPlace
		{
			get
			{
				return this.txtStartPlace.Text;
			}
		}

		public string EndPlace
		{
			get
			{
				return this.txtEndPlace.Text;
			}
		}

		public bool HasDriver
		{
			get
			{
				return !this.ddbDriver.ValueIsEmpty;
			}
		}

		/// <summary>
		/// The Has* flags let a caller tell an unset field apart from one set to a value, so only
		/// entered fields need be applied.
		/// </summary>
		public bool HasVehicle
		{
			get
			{
				return !this.ddbVehicle.ValueIsEmpty;
			}
		}

		public bool HasChartDate
		{
			get
			{
				return !this.rrChartDate.ValueIsEmpty;
			}
		}

		public bool HasStartPlace
		{
			get
			{
				// Compares with string.Empty only, so text made of spaces counts as a start place.
				return this.txtStartPlace.Text != string.Empty;
			}
		}

		public bool HasEndPlace
		{
			get
			{
				return this.txtEndPlace.Text != string.Empty;
			}
		}
		#endregion

		#region CheckDetails

		/// <summary>
		/// An empty date passes. A set date fails if it is later than now, or if its year is more
		/// than ten years before the current year.
		/// </summary>
		private bool validateDetails() // check dates
		{
			if (!rrChartDate.ValueIsEmpty)
			{
				DateTime chartDate = Convert.ToDateTime(rrChartDate.Value);
				if (chartDate > DateTime.Now) // chart date is more than today
				{
					VelvoVex.Controls.MessageBox.rrMessageBox.Show(
						Language.GetText(
						"tacho.analog.frmbtchntry.enter.vald.date",
						"Please enter a valid chart date."));

					return false;
				}
				else if (chartDate.Year < DateTime.Now.Year - 10)
				{
					VelvoVex.Controls.MessageBox.rrMessageBox.Show(
						Language.GetText(
						"obj.ta.alog.cdmbwt",
						"Chart date must be within the last 10 years."));

					return false;
				}
			}

			return true;
		}
		#endregion
	#region Button Events
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			if (validateDetails())
			{
				batchApplied = true;
                // A result and Hide rather than Close end the modal loop but keep the controls alive
                // for the property reads that follow; a refused date sets no result, so the form stays.
                this.DialogResult = DialogResult.OK;
                this.Hide();
			}
		}

		/// <summary>
		/// btnCancel has DialogResult.Cancel, so a click also ends the modal loop. The same happens
		/// through the form's CancelButton on Escape.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.batchApplied = false;
			this.Hide();
		}

		#region Driver

        private void btnDriverNew_Click(object sender, EventArgs e)
        {
            int newDriverKey = CreateNewDriver();

            // CreateNewDriver returns 0 on cancel or failure, so only a positive key replaces the
            // current driver.
            if (newDriverKey > 0)
            {
                this.ddbDriver.Value = newDriverKey;
            }
        }

        private void btnDriverSearch_Click(object sender, EventArgs e)
        {
            int selectedDriverKey = SerachExistingDriver();

            if (selectedDriverKey > 0)
            {
                this.ddbDriver.Value = selectedDriverKey;
            }
        }

        #endregion

		#region Vehicle

        private void btnVehicleNew_Click(object sender, EventArgs e)
        {
            string newVehicleKey = this.CreateNewVehicle();

            // CreateNewVehicle returns an empty string on cancel or failure, leaving the current
            // vehicle in place.
            if (newVehicleKey != string.Empty)
            {
                this.ddbVehicle.Value = newVehicleKey;
            }
        }

        private void btnVehicleSearch_Click(object sender, EventArgs e)
        {
			string key = this.SerachExistingVehicle();
			if (key != string.Empty)
			{
				this.ddbVehicle.Value = key;
			}
        }
		#endregion

        #endregion

        #region Driver & Vehicle Functions

        /// <summary>
        /// Opens the worker form on a new employee object that defaults to mobile worker and under
        /// EU regs. The new member code is returned only if the form really saved it; otherwise 0
        /// is returned. Errors are logged and shown, not rethrown.
        /// </summary>
        private int CreateNewDriver()
        {
            try
            {
                // Create a new data object employee
                rrDataObjectEmployee driverDataObject = new rrDataObjectEmployee(L.SqlCon, null);
                driverDataObject.DisplayNewAutoIncrement = false;

                // Set defaults
                driverDataObject.Worker.fMobileWorker.Value = true;
                driverDataObject.Worker.fUnderEuRegs.Value = true;

                // New worker
                Admin.Forms.Worker.frmWorker workerForm = new TM.Admin.Forms.Worker.frmWorker(L.SqlCon, null, driverDataObject);

                // User life cycle
                workerForm.TopMost = true;
                workerForm.DisplaySutoGeneratedPin = false;
                workerForm.StartPosition = FormStartPosition.CenterScreen;
                // Modal, so the checks below see the object's state after the user has saved or
                // closed the form.
                workerForm.ShowDialog();

                // Success needs all three: the record was written, it was not rolled back, and its
                // state is Update, that of a record in the database. Anything else returns 0.
                bool newDriverCreated = (driverDataObject.WrittenToDb && !driverDataObject.HasRolledBack && driverDataObject.State == rrDataObjectState.Update);

                Console.WriteLine("Has created a new driver: " + newDriverCreated.ToString());

                // Return the key if everything ran successfully
                if (newDriverCreated)
                    return driverDataObject.fLkMemberCode.ToInt32();
                else
                    return 0;			
			}
            catch (Exception ex)
            {
				tmMessage.LogError(ex, "Analyse Chart - Create new driver");

                Console.WriteLine(ex.Message);

                VelvoVex.Controls.MessageBox.rrErrorBox.Show(
                    Language.GetText("tacho.analog.frmbtchntry.creat.drv.fail", "Could not create a new driver, please try again."),
                    Language.GetText("tacho.analog.frmbtchntry.cr.drv.fl.t", "Create new driver"),
                    ex,
                    TM.Settings.tmSettings.ClientID);
            }
            finally
            {
                // Runs on every path, including the early returns inside try, so the cursor is
                // always reset.
                CommonFunctions.SetCursorToDefault();
            }
            
            // Something failed
            return 0;
        }

        /// <summary>
        /// The selection form's constructor hands back the chosen member code through the out
        /// parameter. Any exception is logged and shown, and 0 is returned.
        /// </summary>
        private int SerachExistingDriver()
        {
            int lkMemberCode = 0;

            try
            {
                new TM.Admin.Forms.Worker.frmSelectWorker(L.SqlCon, true, out lkMemberCode);
                return lkMemberCode;
            }
            catch (Exception ex)
            {
				tmMessage.LogError(ex, "Analyse Chart - Search for driver");

                Console.WriteLine(ex.Message);

                VelvoVex.Controls.MessageBox.rrErrorBox.Show(
                    Language.GetText("tacho.analog.frmbtchntry.noserch.drv", "Could not search for a driver, please try again."),
                    Language.GetText("tacho.analog.frmbtchntry.noserch.drv.t", "Search for driver"),
                    ex,
                    tmSettings.ClientID);
            }
            finally
            {
                CommonFunctions.SetCursorToDefault();
            }

            return 0; // something failed if we got here
        }

        /// <summary>
        /// Mirrors CreateNewDriver for vehicles. It returns the new vehicle code only when the
        /// record was written, not rolled back, and is in Update state; otherwise it returns an
        /// empty string.
        /// </summary>
        private string CreateNewVehicle()
        {
            try
            {
                // Create a new data object vehicle
                rrDataObjectVehicle vehicleDataObject = new rrDataObjectVehicle(L.SqlCon, null);
                vehicleDataObject.DisplayNewAutoIncrement = false;

                // New Vehicle
                frmVehicle vehicleForm = new frmVehicle(L.SqlCon, null, vehicleDataObject);
                
                // User life cycle
                vehicleForm.TopMost = true;
                vehicleForm.StartPosition = FormStartPosition.CenterScreen;
                vehicleForm.ShowDialog();

                bool newVehicleCreated = (vehicleDataObject.WrittenToDb && !vehicleDataObject.HasRolledBack && vehicleDataObject.State == rrDataObjectState.Update);

                Console.WriteLine("Has created a new vehicle: " + newVehicleCreated.ToString());

                // Return the vehicle key
                if (newVehicleCreated)
                {
                    return vehicleDataObject.fVehicleCode.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
				tmMessage.LogError(ex, "Analyse Chart - Create new vehicle");

                Console.WriteLine(ex.Message);

                VelvoVex.Controls.MessageBox.rrErrorBox.Show(
                    Language.GetText("tacho.analog.frmbtchntry.ncreat.veh", "Could not create a new vehicle, please try again."),
                    Language.GetText("tacho.analog.frmbtchntry.ncreat.v.t", "Create new vehicle"),
                    ex,
                    tmSettings.ClientID);
            }
            finally
            {
                CommonFunctions.SetCursorToDefault();
            }

            return string.Empty;
        }

        /// <summary>
        /// Delegates to the shared vehicle search with a translated prompt, media code "a" to match
        /// the lookup filter, and today's date.
        /// </summary>
        private string SerachExistingVehicle()
        {
			string text = Language.GetText("tacho.analog.frmbtchntry.slctveh.2assoc", "Select vehicle to associate with the tachograph chart.");
			return clsVehicle.SerachExistingVehicle(L, text, "a", DateTime.Today, true);
		}

		#endregion

		#region Place Functions
        /// <summary>
        /// When the finish box gets focus it takes a copy of the start place if empty. The copy is
        /// then selected so typing replaces it.
        /// </summary>
        private void txtEndPlace_Enter(object sender, EventArgs e)
        {
            setEndPlace();
            txtEndPlace.SelectAll();
        }

        private void setEndPlace()
        {
            if (txtEndPlace.Text == string.Empty)
            {
                txtEndPlace.Text = txtStartPlace.Text;
            }
        }
		#endregion

		#region Event Handlers
        /// <summary>
        /// Shows the driver's depot. If the analyser settings say so, the depot name overwrites
        /// both places, discarding any typed text. The driver's preferred vehicle fills an empty
        /// vehicle box only if it is analogue.
        /// </summary>
        private void ddbDriver_ValueChanged(object sender, EventArgs e)
        {
			// Set Depot
            string lk_mem_code = ddbDriver.Value.ToString();
            this.txtDriverDepot.Text = TM.Settings.tmFunctions.GetMemberDepotName(
                lk_mem_code, 
                L);

			// Analyser Settings
			if (analyserSettings.DriverSiteAsPlace)
			{
				this.txtStartPlace.Text = this.txtDriverDepot.Text;
				this.txtEndPlace.Text = this.txtDriverDepot.Text;
			}

			// If no vehicle is set try using worker's preferred vehicle
			if (this.ddbVehicle.ValueIsEmpty)
			{
				string preferredVehicle = TM.Settings.tmFunctions.GetMemberPreferredVehCode(lk_mem_code, L);

				// A missing preferred vehicle, or one that fails the analogue check, leaves the
				// vehicle box empty.
				if (!string.IsNullOrEmpty(preferredVehicle))
				{
					if (Zenvavia.Model.Vehicle.IsAnalogue(TM.Settings.tmCompany.CompanyCode, preferredVehicle, L.SqlCon))
					{
						// Apply if not empty
						this.ddbVehicle.Value = preferredVehicle;
					}
				}
			}
        }

        /// <summary>
        /// Looks up the site name of the chosen vehicle through its company and site number. The
        /// depot box is cleared when no vehicle is chosen or no site row matches.
        /// </summary>
        private void ddbVehicle_ValueChanged(object sender, EventArgs e)
        {
            string depot = string.Empty;

            // Set Depot only if valid
            if (!this.ddbVehicle.ValueIsEmpty)
            {
                string sql = "SELECT" +
                        " site.name" +
                        " FROM tg_vehicle" +
                        " INNER JOIN site ON " +
                        "	tg_vehicle.comp_code = site.comp_code AND" +
                        "   tg_vehicle.lk_site_no = site.lk_site_no" +
                        " WHERE veh_code = '" + VelvoVex.SQL.SqlFunc.Escape(this.ddbVehicle.Value.ToString()) + "'";

                // The reader is closed once the first row, if any, has been read; only the first
                // row's site name is used.
                VelvoVex.SQL.rrDbDataReader reader = L.SqlCon.Query(sql);

                if (reader.Read())
                {
                    depot = reader.GetString(0);
                }

                reader.Close();
            }

            this.txtVehicleDepot.Text = depot;
        }

		#endregion

		/// <summary>
		/// Replaces the designer's fixed texts with translated ones, keeping the English text as
		/// each fallback.
		/// </summary>
		private void frmBatchEntry_setLanguageText()
		{

			this.lblHeader.Text = Language.GetText("tacho.analog.frmbtchntry.batch.assignment", "Batch assignment of analogue chart centre field details.");

			this.btnApply.Text = Language.GetText("btn.glob.apply", "Apply");

			this.btnCancel.Text = Language.GetText("agreement-cancel", "Cancel");

			this.lblSelected.Text = Language.GetText("tacho.analog.frmbtchntry.selected.nochrts.toupdate", "You have selected 0 Charts to update.");

			this.btnVehicleNew.Text = Language.GetText("btn.glob.new", "New");

			this.grhStart.Text = Language.GetText("tacho.analog.frmbtchntry.chart.date", "Chart Date");

			this.chkIncrementDate.Text = Language.GetText("tacho.analog.frmbtchntry.increment.date", "Increment date:");

			this.rrGroupHeader2.Text = Language.GetText("mgr-sum_glob_driver", "Driver");

			this.rrGroupHeader3.Text = Language.GetText("vehicle-speeding_glob_vehicle", "Vehicle");

			this.btnVehicleSearch.Text = Language.GetText("worker-glob_search", "Search");

			this.lblChartDate.Text = Language.GetText("dayview-inc_glob_start.date:", "Start Date:");

			this.lblStartPlace.Text = Language.GetText("dayview-inc_glob_start:", "Start:");

			this.lblPlace.Text = Language.GetText("worker_fin_but:", "Finish:");

			this.rrGroupHeader1.Text = Language.GetText("btn.glob.place", "Place");

			this.Text = Language.GetText("tacho.analog.frmbtchntry.btch.centre.fldentry", "Batch Centre Field Entry");
		}
	}
}
