/*
 * Edits one employee record in a Windows Forms dialog built on frmAddEditObject_base. Both
 * constructors build the controls and pass a rrDataObjectEmployee to Setup. Setup binds most
 * fields with SetFormControl, copies date pickers into their fields through ValueChanged handlers,
 * and narrows the site, department, member and contract lookups by the session's company and
 * access rights. The reference period is stored in days on fRP but edited in weeks through the
 * RP_Weeks property, and _Employee_RPChanged and the setter keep the two in step. Before a save
 * the data object raises BeforeValidate, which accepts only 17 or 26 weeks, and DuplicateWorker,
 * which lists workers with similar names and lets the user cancel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TM.Objects;
using TM.Settings;

using VelvoVex;
using VelvoVex.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.Forms;
using VelvoVex.Controls.LookupCtrl;
using VelvoVex.Controls.MessageBox;
using VelvoVex.SQL;

namespace TM.Admin.Forms.Worker
{
	public class frmWorker : frmAddEditObject_base
	{
		private System.Windows.Forms.Label label1;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox EmployeeType;
		private System.Windows.Forms.Label label19;
		private VelvoVex.Controls.TextCtrl.rrTextBox MemberCode;
		private System.Windows.Forms.Label label21;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cbLkSiteNo;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker DateOfBirth;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker StartDate;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker FinishDate;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker RPFixedDate;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker HazardousLicenceExpiry;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker PassportExpiry;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker LicenceExpiry;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker LicencePhotoExpiry;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker DriverCPCExpiry;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker MedicalCheck;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker LicenceCheck;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker AssessmentDate;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker AssessmentExpiryDate;
		private VelvoVex.Controls.DateTimeCtrl.rrDatePicker ProhibitedDate;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cboDepartment;
		private VelvoVex.Controls.TextCtrl.rrTextBox Surname;
		private VelvoVex.Controls.TextCtrl.rrTextBox FirstName;
		private System.Windows.Forms.Label lblNightHoursAgreement;
		private VelvoVex.Controls.TextCtrl.rrNumericBox EmployeeNightWork;
		/// <summary>
		/// Hidden, read-only box that shows the reference period in days, as stored on fRP.
		/// _Employee_RPChanged refreshes it whenever fRP changes.
		/// </summary>
		private VelvoVex.Controls.TextCtrl.rrNumericBox tmRPDays;
		/// <summary>
		/// Editable weeks box for the reference period. It is data-bound to RP_Weeks, and
		/// _Employee_BeforeValidate reads its value directly.
		/// </summary>
		private VelvoVex.Controls.TextCtrl.rrNumericBox tmRPWeeks;
		private System.Windows.Forms.Label lblRP;
		private System.Windows.Forms.Label lblRPFixedDate;
		private VelvoVex.Controls.CheckBox.rrCheckBox EmployeePassengerVehicle;
		private VelvoVex.Controls.CheckBox.rrCheckBox EmployeeHazardousWorker;
		private VelvoVex.Controls.CheckBox.rrCheckBox EmployeeNightWorker;
		private VelvoVex.Controls.CheckBox.rrCheckBox EmployeeUnderEURegulations;
		private VelvoVex.Controls.CheckBox.rrCheckBox EmployeeMobileWorker;
		private System.Windows.Forms.Label label2;
		private VelvoVex.Controls.TextCtrl.rrTextBox tbEmployeeNumber;
		private System.Windows.Forms.Label label24;
		private VelvoVex.Controls.TextCtrl.rrTextBox tbEmail;
		private System.Windows.Forms.Label lblRPInfo;
		private System.Windows.Forms.Label lblNightHoursInfo;
		private System.Windows.Forms.Label lblRPFixedDateInfo;
		private System.Windows.Forms.Label lblWeeks;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label16;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox DefaultVehicleType;
		private System.Windows.Forms.Label label9;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cbSupervisorMemCode;
		private System.Windows.Forms.Label label8;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox LkAgencyDefault;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private VelvoVex.Controls.TextCtrl.rrTextBox licencenumber;
		private System.Windows.Forms.Label label37;
		private VelvoVex.Controls.TextCtrl.rrTextBox licenceauthority;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox licencenation;
		private System.Windows.Forms.Label label38;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox SupervisorSiteNo;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TabPage tabPage3;
		private VelvoVex.Controls.CheckBox.rrCheckBox assessmentpass;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox assessmentmemcode;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TabPage tabPage4;
		private VelvoVex.Controls.CheckBox.rrCheckBox prohibited;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox prohibitedmemcode;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label22;
		private VelvoVex.Controls.TextCtrl.rrTextBox licensepoints;
		private System.Windows.Forms.Label label40;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox licensecategoryd;
		private System.Windows.Forms.Label label28;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox licensecategoryc;
		private System.Windows.Forms.Label label29;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox licensecategoryb;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.TabPage tabPage5;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox prohibitedsiteno;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label46;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox assessmentsiteno;
		private System.Windows.Forms.Label label49;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox prohibitedreason;
		private System.Windows.Forms.Label label7;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cbLastCardReadingState;
		private VelvoVex.Controls.TextCtrl.rrTextBox tbLastCardReadingComment;
		private System.Windows.Forms.Label label10;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox AssessmentCategory;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Designer container. It stays null unless the designer adds components to it, which is
		/// why Dispose checks it.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// The record being edited. It is set once in Setup, and every handler below reads and
		/// writes fields through it.
		/// </summary>
		private rrDataObjectEmployee Employee;
		/// <summary>
		/// Reference period in whole weeks, backing RP_Weeks. It starts at 0, so a first write of 0
		/// changes nothing.
		/// </summary>
		private Int32 Weeks;
		/// <summary>
		/// Backing field for DisplaySutoGeneratedPin. It defaults to true.
		/// </summary>
		private bool displaySutoGeneratedPin = true;

		/// <summary>
		/// Opens the form for the record matched by dbFilters. The base constructor keeps sqlCon,
		/// which later queries use.
		/// </summary>
		public frmWorker(SqlConnection sqlCon, Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly)
			: base (sqlCon, mainForm)
		{
			// The controls must exist before Setup binds fields to them, so this call comes first.
			InitializeComponent();
			Setup(dbFilters, ReadOnly);
		}
		/// <summary>
		/// Opens the form for an employee object the caller already has.
		/// </summary>
		public frmWorker(SqlConnection sqlCon, Form mainForm, rrDataObjectEmployee employee)
			: base (sqlCon, mainForm)
		{
			// As in the other constructor, the controls are built before the given employee is
			// bound to them.
			InitializeComponent();
			Setup(employee);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer components are disposed only on an explicit Dispose call, not during
			// finalisation.
			if( disposing )
			{
				// Checked because the designer only creates components when the form uses
				// non-control components.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base form disposes its own controls and resources in both the explicit and the
			// finaliser path.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorker));
			this.label1 = new System.Windows.Forms.Label();
			this.EmployeeType = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label38 = new System.Windows.Forms.Label();
			this.SupervisorSiteNo = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.DefaultVehicleType = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label18 = new System.Windows.Forms.Label();
			this.LkAgencyDefault = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label9 = new System.Windows.Forms.Label();
			this.tbEmployeeNumber = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.cbSupervisorMemCode = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.FirstName = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.Surname = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.cboDepartment = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label24 = new System.Windows.Forms.Label();
			this.DateOfBirth = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.StartDate = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.FinishDate = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.RPFixedDate = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.HazardousLicenceExpiry = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.PassportExpiry = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.LicenceExpiry = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.LicencePhotoExpiry = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.DriverCPCExpiry = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.MedicalCheck = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.LicenceCheck = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.AssessmentDate = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.AssessmentExpiryDate = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.ProhibitedDate = new VelvoVex.Controls.DateTimeCtrl.rrDatePicker();
			this.tbEmail = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.MemberCode = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.cbLkSiteNo = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label21 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.EmployeeMobileWorker = new VelvoVex.Controls.CheckBox.rrCheckBox();
			this.EmployeeUnderEURegulations = new VelvoVex.Controls.CheckBox.rrCheckBox();
			this.EmployeeNightWorker = new VelvoVex.Controls.CheckBox.rrCheckBox();
			this.EmployeeHazardousWorker = new VelvoVex.Controls.CheckBox.rrCheckBox();
			this.EmployeePassengerVehicle = new VelvoVex.Controls.CheckBox.rrCheckBox();
			this.lblRPInfo = new System.Windows.Forms.Label();
			this.lblNightHoursInfo = new System.Windows.Forms.Label();
			this.lblRPFixedDateInfo = new System.Windows.Forms.Label();
			this.lblNightHoursAgreement = new System.Windows.Forms.Label();
			this.EmployeeNightWork = new VelvoVex.Controls.TextCtrl.rrNumericBox();
			this.tmRPDays = new VelvoVex.Controls.TextCtrl.rrNumericBox();
			this.lblWeeks = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblRP = new System.Windows.Forms.Label();
			this.lblRPFixedDate = new System.Windows.Forms.Label();
			this.tmRPWeeks = new VelvoVex.Controls.TextCtrl.rrNumericBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.label7 = new System.Windows.Forms.Label();
			this.cbLastCardReadingState = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.tbLastCardReadingComment = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label22 = new System.Windows.Forms.Label();
			this.licensepoints = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.licensecategoryd = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label28 = new System.Windows.Forms.Label();
			this.licensecategoryc = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label29 = new System.Windows.Forms.Label();
			this.licensecategoryb = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.licencenation = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.licencenumber = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.licenceauthority = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.AssessmentCategory = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.assessmentsiteno = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label49 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.assessmentpass = new VelvoVex.Controls.CheckBox.rrCheckBox();
			this.assessmentmemcode = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label13 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.prohibitedreason = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.prohibitedsiteno = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.prohibited = new VelvoVex.Controls.CheckBox.rrCheckBox();
			this.prohibitedmemcode = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.label44 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.SuspendLayout();
			// 
			// IconList
			// 
			this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
			this.IconList.Images.SetKeyName(0, "");
			// 
			// NoteToolBar
			// 
			this.NoteToolBar.Location = new System.Drawing.Point(16, 535);
			this.NoteToolBar.Size = new System.Drawing.Size(483, 26);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(625, 535);
			this.btnCancel.Size = new System.Drawing.Size(105, 24);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(505, 535);
			this.btnOk.Size = new System.Drawing.Size(106, 24);
			// 
			// btnNotes
			// 
			this.btnNotes.Size = new System.Drawing.Size(96, 22);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 202);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(154, 21);
			this.label1.TabIndex = 14;
			this.label1.Text = "label1";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// EmployeeType
			// 
			this.EmployeeType.BackColor = System.Drawing.SystemColors.Control;
			this.EmployeeType.Location = new System.Drawing.Point(166, 202);
			this.EmployeeType.Name = "EmployeeType";
			this.EmployeeType.ShowValidationWarning = false;
			this.EmployeeType.Size = new System.Drawing.Size(176, 20);
			this.EmployeeType.TabIndex = 15;
			this.EmployeeType.ValidationMessage = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label38);
			this.groupBox1.Controls.Add(this.SupervisorSiteNo);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.DefaultVehicleType);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.LkAgencyDefault);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.tbEmployeeNumber);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cbSupervisorMemCode);
			this.groupBox1.Controls.Add(this.EmployeeType);
			this.groupBox1.Controls.Add(this.FirstName);
			this.groupBox1.Controls.Add(this.Surname);
			this.groupBox1.Controls.Add(this.cboDepartment);
			this.groupBox1.Controls.Add(this.label24);
			this.groupBox1.Controls.Add(this.DateOfBirth);
			this.groupBox1.Controls.Add(this.StartDate);
			this.groupBox1.Controls.Add(this.FinishDate);
			this.groupBox1.Controls.Add(this.tbEmail);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.MemberCode);
			this.groupBox1.Controls.Add(this.cbLkSiteNo);
			this.groupBox1.Controls.Add(this.label21);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(710, 257);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "groupBox1";
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(6, 228);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(154, 21);
			this.label38.TabIndex = 30;
			this.label38.Text = "label38";
			this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SupervisorSiteNo
			// 
			this.SupervisorSiteNo.BackColor = System.Drawing.SystemColors.Control;
			this.SupervisorSiteNo.Location = new System.Drawing.Point(166, 228);
			this.SupervisorSiteNo.Name = "SupervisorSiteNo";
			this.SupervisorSiteNo.ShowValidationWarning = false;
			this.SupervisorSiteNo.Size = new System.Drawing.Size(176, 20);
			this.SupervisorSiteNo.TabIndex = 31;
			this.SupervisorSiteNo.ValidationMessage = "";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(367, 204);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(154, 21);
			this.label16.TabIndex = 28;
			this.label16.Text = "label16";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(367, 178);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(154, 21);
			this.label8.TabIndex = 26;
			this.label8.Text = "label8";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DefaultVehicleType
			// 
			this.DefaultVehicleType.BackColor = System.Drawing.SystemColors.Control;
			this.DefaultVehicleType.Location = new System.Drawing.Point(527, 204);
			this.DefaultVehicleType.Name = "DefaultVehicleType";
			this.DefaultVehicleType.ShowValidationWarning = false;
			this.DefaultVehicleType.Size = new System.Drawing.Size(176, 20);
			this.DefaultVehicleType.TabIndex = 29;
			this.DefaultVehicleType.ValidationMessage = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(6, 178);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(154, 21);
			this.label18.TabIndex = 12;
			this.label18.Text = "label18";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LkAgencyDefault
			// 
			this.LkAgencyDefault.BackColor = System.Drawing.SystemColors.Control;
			this.LkAgencyDefault.Location = new System.Drawing.Point(527, 178);
			this.LkAgencyDefault.Name = "LkAgencyDefault";
			this.LkAgencyDefault.ShowValidationWarning = false;
			this.LkAgencyDefault.Size = new System.Drawing.Size(176, 20);
			this.LkAgencyDefault.TabIndex = 27;
			this.LkAgencyDefault.ValidationMessage = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(367, 152);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(154, 21);
			this.label9.TabIndex = 24;
			this.label9.Text = "label9";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbEmployeeNumber
			// 
			this.tbEmployeeNumber.BackColor = System.Drawing.SystemColors.Control;
			this.tbEmployeeNumber.Location = new System.Drawing.Point(527, 126);
			this.tbEmployeeNumber.Name = "tbEmployeeNumber";
			this.tbEmployeeNumber.ShowValidationWarning = false;
			this.tbEmployeeNumber.Size = new System.Drawing.Size(176, 20);
			this.tbEmployeeNumber.TabIndex = 23;
			this.tbEmployeeNumber.ValidationMessage = "";
			this.tbEmployeeNumber.WordWrap = true;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(6, 152);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(154, 22);
			this.label20.TabIndex = 10;
			this.label20.Text = "label20";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbSupervisorMemCode
			// 
			this.cbSupervisorMemCode.BackColor = System.Drawing.SystemColors.Control;
			this.cbSupervisorMemCode.Location = new System.Drawing.Point(527, 152);
			this.cbSupervisorMemCode.Name = "cbSupervisorMemCode";
			this.cbSupervisorMemCode.ShowValidationWarning = false;
			this.cbSupervisorMemCode.Size = new System.Drawing.Size(176, 20);
			this.cbSupervisorMemCode.TabIndex = 25;
			this.cbSupervisorMemCode.ValidationMessage = "";
			// 
			// FirstName
			// 
			this.FirstName.BackColor = System.Drawing.SystemColors.Control;
			this.FirstName.Location = new System.Drawing.Point(166, 22);
			this.FirstName.Name = "FirstName";
			this.FirstName.ShowValidationWarning = false;
			this.FirstName.Size = new System.Drawing.Size(176, 20);
			this.FirstName.TabIndex = 1;
			this.FirstName.ValidationMessage = "";
			this.FirstName.WordWrap = true;
			// 
			// Surname
			// 
			this.Surname.BackColor = System.Drawing.SystemColors.Control;
			this.Surname.Location = new System.Drawing.Point(166, 48);
			this.Surname.Name = "Surname";
			this.Surname.ShowValidationWarning = false;
			this.Surname.Size = new System.Drawing.Size(176, 20);
			this.Surname.TabIndex = 3;
			this.Surname.ValidationMessage = "";
			this.Surname.WordWrap = true;
			// 
			// cboDepartment
			// 
			this.cboDepartment.BackColor = System.Drawing.SystemColors.Control;
			this.cboDepartment.Location = new System.Drawing.Point(166, 100);
			this.cboDepartment.Name = "cboDepartment";
			this.cboDepartment.ShowValidationWarning = false;
			this.cboDepartment.Size = new System.Drawing.Size(176, 20);
			this.cboDepartment.TabIndex = 7;
			this.cboDepartment.ValidationMessage = "";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(367, 100);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(154, 21);
			this.label24.TabIndex = 20;
			this.label24.Text = "label24";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DateOfBirth
			// 
			this.DateOfBirth.BackColor = System.Drawing.SystemColors.Control;
			this.DateOfBirth.Location = new System.Drawing.Point(166, 74);
			this.DateOfBirth.Name = "DateOfBirth";
			this.DateOfBirth.Size = new System.Drawing.Size(144, 20);
			this.DateOfBirth.TabIndex = 5;
			// 
			// StartDate
			// 
			this.StartDate.BackColor = System.Drawing.SystemColors.Control;
			this.StartDate.Location = new System.Drawing.Point(166, 152);
			this.StartDate.Name = "StartDate";
			this.StartDate.Size = new System.Drawing.Size(144, 20);
			this.StartDate.TabIndex = 11;
			// 
			// FinishDate
			// 
			this.FinishDate.BackColor = System.Drawing.SystemColors.Control;
			this.FinishDate.Location = new System.Drawing.Point(166, 178);
			this.FinishDate.Name = "FinishDate";
			this.FinishDate.Size = new System.Drawing.Size(144, 20);
			this.FinishDate.TabIndex = 13;
			// 
			// tbEmail
			// 
			this.tbEmail.BackColor = System.Drawing.SystemColors.Control;
			this.tbEmail.Location = new System.Drawing.Point(527, 100);
			this.tbEmail.Name = "tbEmail";
			this.tbEmail.ShowValidationWarning = false;
			this.tbEmail.Size = new System.Drawing.Size(176, 20);
			this.tbEmail.TabIndex = 21;
			this.tbEmail.ValidationMessage = "";
			this.tbEmail.WordWrap = true;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 21);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(154, 21);
			this.label4.TabIndex = 0;
			this.label4.Text = "label4";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(367, 126);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(154, 21);
			this.label2.TabIndex = 22;
			this.label2.Text = "label2";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(154, 21);
			this.label5.TabIndex = 2;
			this.label5.Text = "label5";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 100);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(154, 22);
			this.label3.TabIndex = 6;
			this.label3.Text = "label3";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(367, 21);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(154, 21);
			this.label19.TabIndex = 16;
			this.label19.Text = "label19";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(6, 74);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(154, 21);
			this.label6.TabIndex = 4;
			this.label6.Text = "label6";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MemberCode
			// 
			this.MemberCode.BackColor = System.Drawing.SystemColors.Control;
			this.MemberCode.Location = new System.Drawing.Point(527, 21);
			this.MemberCode.Name = "MemberCode";
			this.MemberCode.ShowValidationWarning = false;
			this.MemberCode.Size = new System.Drawing.Size(177, 20);
			this.MemberCode.TabIndex = 17;
			this.MemberCode.ValidationMessage = "";
			this.MemberCode.WordWrap = true;
			// 
			// cbLkSiteNo
			// 
			this.cbLkSiteNo.BackColor = System.Drawing.SystemColors.Control;
			this.cbLkSiteNo.Location = new System.Drawing.Point(166, 126);
			this.cbLkSiteNo.Name = "cbLkSiteNo";
			this.cbLkSiteNo.ShowValidationWarning = false;
			this.cbLkSiteNo.Size = new System.Drawing.Size(176, 20);
			this.cbLkSiteNo.TabIndex = 9;
			this.cbLkSiteNo.ValidationMessage = "";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(6, 125);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(154, 21);
			this.label21.TabIndex = 8;
			this.label21.Text = "label21";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.EmployeeMobileWorker);
			this.groupBox4.Controls.Add(this.EmployeeUnderEURegulations);
			this.groupBox4.Controls.Add(this.EmployeeNightWorker);
			this.groupBox4.Controls.Add(this.EmployeeHazardousWorker);
			this.groupBox4.Controls.Add(this.EmployeePassengerVehicle);
			this.groupBox4.Location = new System.Drawing.Point(360, 9);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(336, 183);
			this.groupBox4.TabIndex = 2;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "groupBox4";
			// 
			// EmployeeMobileWorker
			// 
			this.EmployeeMobileWorker.BackColor = System.Drawing.SystemColors.Control;
			this.EmployeeMobileWorker.Label = "EmployeeMobileWorker";
			this.EmployeeMobileWorker.Location = new System.Drawing.Point(23, 20);
			this.EmployeeMobileWorker.Name = "EmployeeMobileWorker";
			this.EmployeeMobileWorker.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.EmployeeMobileWorker.ShowValidationWarning = false;
			this.EmployeeMobileWorker.Size = new System.Drawing.Size(288, 24);
			this.EmployeeMobileWorker.TabIndex = 0;
			this.EmployeeMobileWorker.ValidationMessage = "";
			// 
			// EmployeeUnderEURegulations
			// 
			this.EmployeeUnderEURegulations.BackColor = System.Drawing.SystemColors.Control;
			this.EmployeeUnderEURegulations.Label = "rrCheckBox1";
			this.EmployeeUnderEURegulations.Location = new System.Drawing.Point(23, 52);
			this.EmployeeUnderEURegulations.Name = "EmployeeUnderEURegulations";
			this.EmployeeUnderEURegulations.ShowValidationWarning = false;
			this.EmployeeUnderEURegulations.Size = new System.Drawing.Size(288, 24);
			this.EmployeeUnderEURegulations.TabIndex = 1;
			this.EmployeeUnderEURegulations.ValidationMessage = "";
			// 
			// EmployeeNightWorker
			// 
			this.EmployeeNightWorker.BackColor = System.Drawing.SystemColors.Control;
			this.EmployeeNightWorker.Label = "EmployeeNightWorker";
			this.EmployeeNightWorker.Location = new System.Drawing.Point(23, 84);
			this.EmployeeNightWorker.Name = "EmployeeNightWorker";
			this.EmployeeNightWorker.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.EmployeeNightWorker.ShowValidationWarning = false;
			this.EmployeeNightWorker.Size = new System.Drawing.Size(288, 24);
			this.EmployeeNightWorker.TabIndex = 2;
			this.EmployeeNightWorker.ValidationMessage = "";
			// 
			// EmployeeHazardousWorker
			// 
			this.EmployeeHazardousWorker.BackColor = System.Drawing.SystemColors.Control;
			this.EmployeeHazardousWorker.Label = "EmployeeHazardousWorker";
			this.EmployeeHazardousWorker.Location = new System.Drawing.Point(23, 116);
			this.EmployeeHazardousWorker.Name = "EmployeeHazardousWorker";
			this.EmployeeHazardousWorker.ShowValidationWarning = false;
			this.EmployeeHazardousWorker.Size = new System.Drawing.Size(288, 24);
			this.EmployeeHazardousWorker.TabIndex = 3;
			this.EmployeeHazardousWorker.ValidationMessage = "";
			// 
			// EmployeePassengerVehicle
			// 
			this.EmployeePassengerVehicle.BackColor = System.Drawing.SystemColors.Control;
			this.EmployeePassengerVehicle.Label = "EmployeePassengerVehicle";
			this.EmployeePassengerVehicle.Location = new System.Drawing.Point(23, 148);
			this.EmployeePassengerVehicle.Name = "EmployeePassengerVehicle";
			this.EmployeePassengerVehicle.ShowValidationWarning = false;
			this.EmployeePassengerVehicle.Size = new System.Drawing.Size(288, 24);
			this.EmployeePassengerVehicle.TabIndex = 4;
			this.EmployeePassengerVehicle.ValidationMessage = "";
			// 
			// lblRPInfo
			// 
			this.lblRPInfo.Location = new System.Drawing.Point(166, 41);
			this.lblRPInfo.Name = "lblRPInfo";
			this.lblRPInfo.Size = new System.Drawing.Size(176, 22);
			this.lblRPInfo.TabIndex = 4;
			this.lblRPInfo.Text = "label53";
			this.lblRPInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNightHoursInfo
			// 
			this.lblNightHoursInfo.Location = new System.Drawing.Point(166, 145);
			this.lblNightHoursInfo.Name = "lblNightHoursInfo";
			this.lblNightHoursInfo.Size = new System.Drawing.Size(176, 45);
			this.lblNightHoursInfo.TabIndex = 10;
			this.lblNightHoursInfo.Text = "label54";
			// 
			// lblRPFixedDateInfo
			// 
			this.lblRPFixedDateInfo.Location = new System.Drawing.Point(166, 97);
			this.lblRPFixedDateInfo.Name = "lblRPFixedDateInfo";
			this.lblRPFixedDateInfo.Size = new System.Drawing.Size(176, 22);
			this.lblRPFixedDateInfo.TabIndex = 7;
			this.lblRPFixedDateInfo.Text = "label55";
			this.lblRPFixedDateInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNightHoursAgreement
			// 
			this.lblNightHoursAgreement.Location = new System.Drawing.Point(6, 121);
			this.lblNightHoursAgreement.Name = "lblNightHoursAgreement";
			this.lblNightHoursAgreement.Size = new System.Drawing.Size(154, 43);
			this.lblNightHoursAgreement.TabIndex = 9;
			this.lblNightHoursAgreement.Text = "lblNightHoursAgreement";
			// 
			// EmployeeNightWork
			// 
			this.EmployeeNightWork.AlwaysSelectText = false;
			this.EmployeeNightWork.BackColor = System.Drawing.SystemColors.Control;
			this.EmployeeNightWork.FullNumbers = 0;
			this.EmployeeNightWork.Location = new System.Drawing.Point(166, 121);
			this.EmployeeNightWork.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
			this.EmployeeNightWork.MinValue = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
			this.EmployeeNightWork.Name = "EmployeeNightWork";
			this.EmployeeNightWork.ShowValidationWarning = false;
			this.EmployeeNightWork.Size = new System.Drawing.Size(58, 20);
			this.EmployeeNightWork.TabIndex = 8;
			this.EmployeeNightWork.ValidationMessage = "";
			this.EmployeeNightWork.Value = "?NULL?";
			// 
			// tmRPDays
			// 
			this.tmRPDays.AlwaysSelectText = false;
			this.tmRPDays.BackColor = System.Drawing.SystemColors.Control;
			this.tmRPDays.FullNumbers = 0;
			this.tmRPDays.Location = new System.Drawing.Point(14, 41);
			this.tmRPDays.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
			this.tmRPDays.MinValue = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
			this.tmRPDays.Name = "tmRPDays";
			this.tmRPDays.ReadOnly = true;
			this.tmRPDays.ShowValidationWarning = false;
			this.tmRPDays.Size = new System.Drawing.Size(58, 20);
			this.tmRPDays.TabIndex = 3;
			this.tmRPDays.ValidationMessage = "";
			this.tmRPDays.Value = "?NULL?";
			this.tmRPDays.Visible = false;
			// 
			// lblWeeks
			// 
			this.lblWeeks.Location = new System.Drawing.Point(238, 17);
			this.lblWeeks.Name = "lblWeeks";
			this.lblWeeks.Size = new System.Drawing.Size(86, 21);
			this.lblWeeks.TabIndex = 2;
			this.lblWeeks.Text = "label56";
			this.lblWeeks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.EmployeeNightWork);
			this.groupBox2.Controls.Add(this.lblRP);
			this.groupBox2.Controls.Add(this.lblNightHoursAgreement);
			this.groupBox2.Controls.Add(this.RPFixedDate);
			this.groupBox2.Controls.Add(this.lblRPFixedDate);
			this.groupBox2.Controls.Add(this.tmRPWeeks);
			this.groupBox2.Controls.Add(this.lblWeeks);
			this.groupBox2.Controls.Add(this.tmRPDays);
			this.groupBox2.Controls.Add(this.lblRPInfo);
			this.groupBox2.Controls.Add(this.lblNightHoursInfo);
			this.groupBox2.Controls.Add(this.lblRPFixedDateInfo);
			this.groupBox2.Location = new System.Drawing.Point(6, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(348, 186);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "groupBox2";
			// 
			// lblRP
			// 
			this.lblRP.Location = new System.Drawing.Point(6, 17);
			this.lblRP.Name = "lblRP";
			this.lblRP.Size = new System.Drawing.Size(154, 21);
			this.lblRP.TabIndex = 0;
			this.lblRP.Text = "lblRP";
			this.lblRP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// RPFixedDate
			// 
			this.RPFixedDate.BackColor = System.Drawing.SystemColors.Control;
			this.RPFixedDate.Location = new System.Drawing.Point(166, 73);
			this.RPFixedDate.Name = "RPFixedDate";
			this.RPFixedDate.Size = new System.Drawing.Size(144, 20);
			this.RPFixedDate.TabIndex = 6;
			// 
			// lblRPFixedDate
			// 
			this.lblRPFixedDate.Location = new System.Drawing.Point(6, 73);
			this.lblRPFixedDate.Name = "lblRPFixedDate";
			this.lblRPFixedDate.Size = new System.Drawing.Size(154, 22);
			this.lblRPFixedDate.TabIndex = 5;
			this.lblRPFixedDate.Text = "lblRPFixedDate";
			this.lblRPFixedDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tmRPWeeks
			// 
			this.tmRPWeeks.AlwaysSelectText = false;
			this.tmRPWeeks.BackColor = System.Drawing.SystemColors.Control;
			this.tmRPWeeks.FullNumbers = 0;
			this.tmRPWeeks.Location = new System.Drawing.Point(166, 17);
			this.tmRPWeeks.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
			this.tmRPWeeks.MinValue = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
			this.tmRPWeeks.Name = "tmRPWeeks";
			this.tmRPWeeks.ShowValidationWarning = false;
			this.tmRPWeeks.Size = new System.Drawing.Size(58, 20);
			this.tmRPWeeks.TabIndex = 1;
			this.tmRPWeeks.ValidationMessage = "";
			this.tmRPWeeks.Value = "?NULL?";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Location = new System.Drawing.Point(12, 275);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(710, 239);
			this.tabControl1.TabIndex = 1004;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox4);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(702, 213);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.label7);
			this.tabPage5.Controls.Add(this.cbLastCardReadingState);
			this.tabPage5.Controls.Add(this.tbLastCardReadingComment);
			this.tabPage5.Controls.Add(this.label10);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.Size = new System.Drawing.Size(702, 213);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(6, 40);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(154, 21);
			this.label7.TabIndex = 8;
			this.label7.Text = "label7";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbLastCardReadingState
			// 
			this.cbLastCardReadingState.BackColor = System.Drawing.SystemColors.Control;
			this.cbLastCardReadingState.Location = new System.Drawing.Point(162, 15);
			this.cbLastCardReadingState.Name = "cbLastCardReadingState";
			this.cbLastCardReadingState.ShowValidationWarning = false;
			this.cbLastCardReadingState.Size = new System.Drawing.Size(176, 20);
			this.cbLastCardReadingState.TabIndex = 7;
			this.cbLastCardReadingState.ValidationMessage = "";
			// 
			// tbLastCardReadingComment
			// 
			this.tbLastCardReadingComment.BackColor = System.Drawing.SystemColors.Control;
			this.tbLastCardReadingComment.Location = new System.Drawing.Point(162, 41);
			this.tbLastCardReadingComment.Name = "tbLastCardReadingComment";
			this.tbLastCardReadingComment.ShowValidationWarning = false;
			this.tbLastCardReadingComment.Size = new System.Drawing.Size(534, 20);
			this.tbLastCardReadingComment.TabIndex = 9;
			this.tbLastCardReadingComment.ValidationMessage = "";
			this.tbLastCardReadingComment.WordWrap = true;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(6, 15);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(154, 21);
			this.label10.TabIndex = 6;
			this.label10.Text = "label10";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.label22);
			this.tabPage2.Controls.Add(this.licensepoints);
			this.tabPage2.Controls.Add(this.label40);
			this.tabPage2.Controls.Add(this.licensecategoryd);
			this.tabPage2.Controls.Add(this.label28);
			this.tabPage2.Controls.Add(this.licensecategoryc);
			this.tabPage2.Controls.Add(this.label29);
			this.tabPage2.Controls.Add(this.licensecategoryb);
			this.tabPage2.Controls.Add(this.label30);
			this.tabPage2.Controls.Add(this.label33);
			this.tabPage2.Controls.Add(this.label26);
			this.tabPage2.Controls.Add(this.label27);
			this.tabPage2.Controls.Add(this.label32);
			this.tabPage2.Controls.Add(this.label31);
			this.tabPage2.Controls.Add(this.label34);
			this.tabPage2.Controls.Add(this.label35);
			this.tabPage2.Controls.Add(this.licencenation);
			this.tabPage2.Controls.Add(this.licencenumber);
			this.tabPage2.Controls.Add(this.label37);
			this.tabPage2.Controls.Add(this.licenceauthority);
			this.tabPage2.Controls.Add(this.label36);
			this.tabPage2.Controls.Add(this.LicenceCheck);
			this.tabPage2.Controls.Add(this.LicencePhotoExpiry);
			this.tabPage2.Controls.Add(this.DriverCPCExpiry);
			this.tabPage2.Controls.Add(this.MedicalCheck);
			this.tabPage2.Controls.Add(this.HazardousLicenceExpiry);
			this.tabPage2.Controls.Add(this.PassportExpiry);
			this.tabPage2.Controls.Add(this.LicenceExpiry);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(702, 213);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// LicenceCheck
			// 
			this.LicenceCheck.BackColor = System.Drawing.SystemColors.Control;
			this.LicenceCheck.Location = new System.Drawing.Point(519, 165);
			this.LicenceCheck.Name = "LicenceCheck";
			this.LicenceCheck.Size = new System.Drawing.Size(144, 20);
			this.LicenceCheck.TabIndex = 27;
			// 
			// LicencePhotoExpiry
			// 
			this.LicencePhotoExpiry.BackColor = System.Drawing.SystemColors.Control;
			this.LicencePhotoExpiry.Location = new System.Drawing.Point(162, 113);
			this.LicencePhotoExpiry.Name = "LicencePhotoExpiry";
			this.LicencePhotoExpiry.Size = new System.Drawing.Size(144, 20);
			this.LicencePhotoExpiry.TabIndex = 9;
			// 
			// DriverCPCExpiry
			// 
			this.DriverCPCExpiry.BackColor = System.Drawing.SystemColors.Control;
			this.DriverCPCExpiry.Location = new System.Drawing.Point(519, 113);
			this.DriverCPCExpiry.Name = "DriverCPCExpiry";
			this.DriverCPCExpiry.Size = new System.Drawing.Size(144, 20);
			this.DriverCPCExpiry.TabIndex = 17;
			// 
			// MedicalCheck
			// 
			this.MedicalCheck.BackColor = System.Drawing.SystemColors.Control;
			this.MedicalCheck.Location = new System.Drawing.Point(519, 87);
			this.MedicalCheck.Name = "MedicalCheck";
			this.MedicalCheck.Size = new System.Drawing.Size(144, 20);
			this.MedicalCheck.TabIndex = 15;
			// 
			// HazardousLicenceExpiry
			// 
			this.HazardousLicenceExpiry.BackColor = System.Drawing.SystemColors.Control;
			this.HazardousLicenceExpiry.Location = new System.Drawing.Point(162, 165);
			this.HazardousLicenceExpiry.Name = "HazardousLicenceExpiry";
			this.HazardousLicenceExpiry.Size = new System.Drawing.Size(144, 20);
			this.HazardousLicenceExpiry.TabIndex = 13;
			// 
			// PassportExpiry
			// 
			this.PassportExpiry.BackColor = System.Drawing.SystemColors.Control;
			this.PassportExpiry.Location = new System.Drawing.Point(162, 139);
			this.PassportExpiry.Name = "PassportExpiry";
			this.PassportExpiry.Size = new System.Drawing.Size(144, 20);
			this.PassportExpiry.TabIndex = 11;
			// 
			// LicenceExpiry
			// 
			this.LicenceExpiry.BackColor = System.Drawing.SystemColors.Control;
			this.LicenceExpiry.Location = new System.Drawing.Point(162, 87);
			this.LicenceExpiry.Name = "PassportExpiry";
			this.LicenceExpiry.Size = new System.Drawing.Size(144, 20);
			this.LicenceExpiry.TabIndex = 7;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(364, 164);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(154, 21);
			this.label22.TabIndex = 26;
			this.label22.Text = "label22";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// licensepoints
			// 
			this.licensepoints.BackColor = System.Drawing.SystemColors.Control;
			this.licensepoints.Location = new System.Drawing.Point(519, 139);
			this.licensepoints.Name = "licensepoints";
			this.licensepoints.ShowValidationWarning = false;
			this.licensepoints.Size = new System.Drawing.Size(176, 20);
			this.licensepoints.TabIndex = 25;
			this.licensepoints.ValidationMessage = "";
			this.licensepoints.WordWrap = true;
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(363, 139);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(154, 21);
			this.label40.TabIndex = 24;
			this.label40.Text = "label40";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// licensecategoryd
			// 
			this.licensecategoryd.BackColor = System.Drawing.SystemColors.Control;
			this.licensecategoryd.Location = new System.Drawing.Point(519, 61);
			this.licensecategoryd.Name = "licensecategoryd";
			this.licensecategoryd.ShowValidationWarning = false;
			this.licensecategoryd.Size = new System.Drawing.Size(176, 20);
			this.licensecategoryd.TabIndex = 23;
			this.licensecategoryd.ValidationMessage = "";
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(363, 61);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(154, 21);
			this.label28.TabIndex = 22;
			this.label28.Text = "label28";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// licensecategoryc
			// 
			this.licensecategoryc.BackColor = System.Drawing.SystemColors.Control;
			this.licensecategoryc.Location = new System.Drawing.Point(519, 34);
			this.licensecategoryc.Name = "licensecategoryc";
			this.licensecategoryc.ShowValidationWarning = false;
			this.licensecategoryc.Size = new System.Drawing.Size(176, 20);
			this.licensecategoryc.TabIndex = 21;
			this.licensecategoryc.ValidationMessage = "";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(363, 34);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(154, 21);
			this.label29.TabIndex = 20;
			this.label29.Text = "label29";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// licensecategoryb
			// 
			this.licensecategoryb.BackColor = System.Drawing.SystemColors.Control;
			this.licensecategoryb.Location = new System.Drawing.Point(519, 8);
			this.licensecategoryb.Name = "licensecategoryb";
			this.licensecategoryb.ShowValidationWarning = false;
			this.licensecategoryb.Size = new System.Drawing.Size(176, 20);
			this.licensecategoryb.TabIndex = 19;
			this.licensecategoryb.ValidationMessage = "";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(363, 8);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(154, 21);
			this.label30.TabIndex = 18;
			this.label30.Text = "label30";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(6, 115);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(154, 21);
			this.label33.TabIndex = 8;
			this.label33.Text = "label33";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(363, 115);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(154, 21);
			this.label26.TabIndex = 16;
			this.label26.Text = "label26";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(363, 89);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(154, 21);
			this.label27.TabIndex = 14;
			this.label27.Text = "label27";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(6, 165);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(154, 21);
			this.label32.TabIndex = 12;
			this.label32.Text = "label32";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(6, 139);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(154, 21);
			this.label31.TabIndex = 10;
			this.label31.Text = "label31";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(6, 87);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(154, 21);
			this.label34.TabIndex = 6;
			this.label34.Text = "label34";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(6, 60);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(154, 21);
			this.label35.TabIndex = 4;
			this.label35.Text = "label35";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// licencenation
			// 
			this.licencenation.BackColor = System.Drawing.SystemColors.Control;
			this.licencenation.Location = new System.Drawing.Point(162, 35);
			this.licencenation.Name = "licencenation";
			this.licencenation.ShowValidationWarning = false;
			this.licencenation.Size = new System.Drawing.Size(176, 20);
			this.licencenation.TabIndex = 3;
			this.licencenation.ValidationMessage = "";
			// 
			// licencenumber
			// 
			this.licencenumber.BackColor = System.Drawing.SystemColors.Control;
			this.licencenumber.Location = new System.Drawing.Point(162, 61);
			this.licencenumber.Name = "licencenumber";
			this.licencenumber.ShowValidationWarning = false;
			this.licencenumber.Size = new System.Drawing.Size(176, 20);
			this.licencenumber.TabIndex = 5;
			this.licencenumber.ValidationMessage = "";
			this.licencenumber.WordWrap = true;
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(6, 35);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(154, 21);
			this.label37.TabIndex = 2;
			this.label37.Text = "label37";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// licenceauthority
			// 
			this.licenceauthority.BackColor = System.Drawing.SystemColors.Control;
			this.licenceauthority.Location = new System.Drawing.Point(162, 8);
			this.licenceauthority.Name = "licenceauthority";
			this.licenceauthority.ShowValidationWarning = false;
			this.licenceauthority.Size = new System.Drawing.Size(176, 20);
			this.licenceauthority.TabIndex = 1;
			this.licenceauthority.ValidationMessage = "";
			this.licenceauthority.WordWrap = true;
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(6, 8);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(154, 21);
			this.label36.TabIndex = 0;
			this.label36.Text = "label36";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.AssessmentCategory);
			this.tabPage3.Controls.Add(this.label14);
			this.tabPage3.Controls.Add(this.label46);
			this.tabPage3.Controls.Add(this.assessmentsiteno);
			this.tabPage3.Controls.Add(this.label49);
			this.tabPage3.Controls.Add(this.label17);
			this.tabPage3.Controls.Add(this.assessmentpass);
			this.tabPage3.Controls.Add(this.assessmentmemcode);
			this.tabPage3.Controls.Add(this.label13);
			this.tabPage3.Controls.Add(this.AssessmentExpiryDate);
			this.tabPage3.Controls.Add(this.AssessmentDate);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(702, 213);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// AssessmentCategory
			// 
			this.AssessmentCategory.BackColor = System.Drawing.SystemColors.Control;
			this.AssessmentCategory.Location = new System.Drawing.Point(162, 146);
			this.AssessmentCategory.Name = "AssessmentCategory";
			this.AssessmentCategory.ShowValidationWarning = false;
			this.AssessmentCategory.Size = new System.Drawing.Size(176, 20);
			this.AssessmentCategory.TabIndex = 21;
			this.AssessmentCategory.ValidationMessage = "";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(6, 146);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(154, 21);
			this.label14.TabIndex = 20;
			this.label14.Text = "label14";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AssessmentExpiryDate
			// 
			this.AssessmentExpiryDate.BackColor = System.Drawing.SystemColors.Control;
			this.AssessmentExpiryDate.Location = new System.Drawing.Point(162, 120);
			this.AssessmentExpiryDate.Name = "AssessmentExpiryDate";
			this.AssessmentExpiryDate.Size = new System.Drawing.Size(144, 20);
			this.AssessmentExpiryDate.TabIndex = 19;
			// 
			// AssessmentDate
			// 
			this.AssessmentDate.BackColor = System.Drawing.SystemColors.Control;
			this.AssessmentDate.Location = new System.Drawing.Point(162, 94);
			this.AssessmentDate.Name = "AssessmentDate";
			this.AssessmentDate.Size = new System.Drawing.Size(144, 20);
			this.AssessmentDate.TabIndex = 15;
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(6, 120);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(154, 21);
			this.label46.TabIndex = 18;
			this.label46.Text = "label46";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// assessmentsiteno
			// 
			this.assessmentsiteno.BackColor = System.Drawing.SystemColors.Control;
			this.assessmentsiteno.Location = new System.Drawing.Point(162, 42);
			this.assessmentsiteno.Name = "assessmentsiteno";
			this.assessmentsiteno.ShowValidationWarning = false;
			this.assessmentsiteno.Size = new System.Drawing.Size(176, 20);
			this.assessmentsiteno.TabIndex = 17;
			this.assessmentsiteno.ValidationMessage = "";
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(6, 42);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(154, 21);
			this.label49.TabIndex = 16;
			this.label49.Text = "label49";
			this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(6, 94);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(154, 21);
			this.label17.TabIndex = 14;
			this.label17.Text = "label17";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// assessmentpass
			// 
			this.assessmentpass.BackColor = System.Drawing.SystemColors.Control;
			this.assessmentpass.Label = "assessmentpass";
			this.assessmentpass.Location = new System.Drawing.Point(9, 12);
			this.assessmentpass.Name = "assessmentpass";
			this.assessmentpass.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.assessmentpass.ShowValidationWarning = false;
			this.assessmentpass.Size = new System.Drawing.Size(247, 24);
			this.assessmentpass.TabIndex = 13;
			this.assessmentpass.ValidationMessage = "";
			// 
			// assessmentmemcode
			// 
			this.assessmentmemcode.BackColor = System.Drawing.SystemColors.Control;
			this.assessmentmemcode.Location = new System.Drawing.Point(162, 68);
			this.assessmentmemcode.Name = "assessmentmemcode";
			this.assessmentmemcode.ShowValidationWarning = false;
			this.assessmentmemcode.Size = new System.Drawing.Size(176, 20);
			this.assessmentmemcode.TabIndex = 12;
			this.assessmentmemcode.ValidationMessage = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(6, 68);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(154, 21);
			this.label13.TabIndex = 11;
			this.label13.Text = "label13";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.prohibitedreason);
			this.tabPage4.Controls.Add(this.prohibitedsiteno);
			this.tabPage4.Controls.Add(this.label11);
			this.tabPage4.Controls.Add(this.label12);
			this.tabPage4.Controls.Add(this.label47);
			this.tabPage4.Controls.Add(this.prohibited);
			this.tabPage4.Controls.Add(this.prohibitedmemcode);
			this.tabPage4.Controls.Add(this.label44);
			this.tabPage4.Controls.Add(this.ProhibitedDate);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(702, 213);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// prohibitedreason
			// 
			this.prohibitedreason.BackColor = System.Drawing.SystemColors.Control;
			this.prohibitedreason.Location = new System.Drawing.Point(162, 120);
			this.prohibitedreason.Name = "prohibitedreason";
			this.prohibitedreason.ShowValidationWarning = false;
			this.prohibitedreason.Size = new System.Drawing.Size(534, 20);
			this.prohibitedreason.TabIndex = 15;
			this.prohibitedreason.ValidationMessage = "";
			// 
			// prohibitedsiteno
			// 
			this.prohibitedsiteno.BackColor = System.Drawing.SystemColors.Control;
			this.prohibitedsiteno.Location = new System.Drawing.Point(162, 42);
			this.prohibitedsiteno.Name = "prohibitedsiteno";
			this.prohibitedsiteno.ShowValidationWarning = false;
			this.prohibitedsiteno.Size = new System.Drawing.Size(176, 20);
			this.prohibitedsiteno.TabIndex = 14;
			this.prohibitedsiteno.ValidationMessage = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(6, 42);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(154, 21);
			this.label11.TabIndex = 13;
			this.label11.Text = "label11";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(6, 120);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(154, 21);
			this.label12.TabIndex = 11;
			this.label12.Text = "label12";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ProhibitedDate
			// 
			this.ProhibitedDate.BackColor = System.Drawing.SystemColors.Control;
			this.ProhibitedDate.Location = new System.Drawing.Point(162, 94);
			this.ProhibitedDate.Name = "ProhibitedDate";
			this.ProhibitedDate.Size = new System.Drawing.Size(144, 20);
			this.ProhibitedDate.TabIndex = 10;
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(6, 94);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(154, 21);
			this.label47.TabIndex = 9;
			this.label47.Text = "label47";
			this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// prohibited
			// 
			this.prohibited.BackColor = System.Drawing.SystemColors.Control;
			this.prohibited.Label = "prohibited";
			this.prohibited.Location = new System.Drawing.Point(9, 12);
			this.prohibited.Name = "prohibited";
			this.prohibited.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.prohibited.ShowValidationWarning = false;
			this.prohibited.Size = new System.Drawing.Size(247, 24);
			this.prohibited.TabIndex = 8;
			this.prohibited.ValidationMessage = "";
			// 
			// prohibitedmemcode
			// 
			this.prohibitedmemcode.BackColor = System.Drawing.SystemColors.Control;
			this.prohibitedmemcode.Location = new System.Drawing.Point(162, 68);
			this.prohibitedmemcode.Name = "prohibitedmemcode";
			this.prohibitedmemcode.ShowValidationWarning = false;
			this.prohibitedmemcode.Size = new System.Drawing.Size(176, 20);
			this.prohibitedmemcode.TabIndex = 7;
			this.prohibitedmemcode.ValidationMessage = "";
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(6, 68);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(154, 21);
			this.label44.TabIndex = 6;
			this.label44.Text = "label44";
			this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmWorker
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(744, 567);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.tabControl1);
			this.MinimumSize = new System.Drawing.Size(696, 500);
			this.Name = "frmWorker";
			this.Text = "frmWorker";
			this.Load += new System.EventHandler(this._Controls_Changed);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.NoteToolBar, 0);
			this.Controls.SetChildIndex(this.btnNotes, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This flag is only stored here. Nothing in this form reads it.
		/// </summary>
		public bool DisplaySutoGeneratedPin
		{
			// Returns the flag as last set, or true if it was never set.
			get
			{
				return this.displaySutoGeneratedPin;
			}
			set
			{
				this.displaySutoGeneratedPin = value;
			}
		}

		#region Private Methods
		/// <summary>
		/// Sets up the form for a record chosen by filters. When company membership is read-only,
		/// ReadOnly is forced to true whatever the caller passed.
		/// </summary>
		private void Setup(rrDbFilterCollection DbFilters, bool ReadOnly)
		{
			//terminals cannot modify people
			if (TM.Settings.tmCompany.MembershipReadOnly)
			{
				// Overwrites the caller's argument, so a read-only company always loads the record
				// read-only.
				ReadOnly = true;
			}
			// The record is loaded with the final read-only flag, so a read-only company never
			// opens an editable employee.
			Setup(new rrDataObjectEmployee(this.sqlCon, DbFilters, ReadOnly));
		}
		/// <summary>
		/// Binds every field of the employee to its control and label, wires the events, then
		/// limits the lookups to the user's rights.
		/// </summary>
		private void Setup(rrDataObjectEmployee employee)
		{
			// Kept in a field because the event handlers, lookups and RP_Weeks all reach the
			// record through this.Employee.
			this.Employee = employee;
			//Set data object

			this.SetDataObject(this.Employee);

			//Terminals is read only
			if (TM.Settings.tmCompany.MembershipReadOnly)
				this.DataObject.SetReadOnly(true);

			//member code
			this.Employee.fMemberCode.SetFormControl(this.MemberCode, this.label19);

			//firstname
			this.Employee.fFirstName.SetFormControl(this.FirstName, this.label4);

			//surname
			this.Employee.fSurname.SetFormControl(this.Surname, this.label5);

			//date of birth
			this.Employee.fDateOfBirth.SetFormLabel(this.label6);
			// Only the date of birth picker is filled from the field here. The other date pickers
			// are given just their labels and change handlers.
			// Mono's DateTimePicker reads Text only in the format it shows (none yet), so a date goes
			// in as its Value.
			if (this.Employee.fDateOfBirth.ValueIsEmpty) this.DateOfBirth.Text = this.Employee.fDateOfBirth.ToString();
			else this.DateOfBirth.Value = this.Employee.fDateOfBirth.ToDateTime();
			// The date pickers are not bound with SetFormControl. Each one copies its value to the
			// field through its own handler below.
			this.DateOfBirth.ValueChanged += new System.EventHandler(this.DateOfBirth_ValueChanged);

			//start date
			this.Employee.fStartDate.SetFormLabel(this.label20);
			// The start date picker only pushes changes into fStartDate. Its initial display comes
			// from the control, not the field.
			this.StartDate.ValueChanged += new System.EventHandler(this.StartDate_ValueChanged);

			//finish date
			this.Employee.fFinishDate.SetFormLabel(this.label18);
			// A cleared picker leaves fFinishDate unchanged, because the handler skips null
			// values.
			this.FinishDate.ValueChanged += new System.EventHandler(this.FinishDate_ValueChanged);

			//fixed date for rp
			this.Employee.Worker.fRPFixedDate.SetFormLabel(this.lblRPFixedDate);
			// Wires the fixed-date picker to the worker part of the record, like the other worker
			// dates below.
			this.RPFixedDate.ValueChanged += new EventHandler(RPFixedDate_ValueChanged);

			//licence expiry
			this.Employee.Worker.fLicenceExpiry.SetFormLabel(this.label34);
			// Sends licence expiry changes to fLicenceExpiry through LicenceExpiry_ValueChanged.
			this.LicenceExpiry.ValueChanged += new EventHandler(LicenceExpiry_ValueChanged);

			//passport expiry
			this.Employee.Worker.fPassportExpiry.SetFormLabel(this.label31);
			// Sends passport expiry changes to fPassportExpiry.
			this.PassportExpiry.ValueChanged += new EventHandler(PassportExpiry_ValueChanged);

			//hazardous licence expiry
			this.Employee.Worker.fHazardousLicenceExpiry.SetFormLabel(this.label32);
			// Sends hazardous licence expiry changes to fHazardousLicenceExpiry.
			this.HazardousLicenceExpiry.ValueChanged += new EventHandler(HazardousLicenceExpiry_ValueChanged);
			
			//medical check
			this.Employee.Worker.fMedicalCheck.SetFormLabel(this.label27);
			// Sends medical check date changes to fMedicalCheck.
			this.MedicalCheck.ValueChanged += new EventHandler(MedicalCheck_ValueChanged);

			//photo expiry
			this.Employee.Worker.fLicencePhotoExpiry.SetFormLabel(this.label33);
			// Sends licence photo expiry changes to fLicencePhotoExpiry.
			this.LicencePhotoExpiry.ValueChanged += new EventHandler(LicencePhotoExpiry_ValueChanged);

			//driver cpc expiry
			this.Employee.Worker.fDriverCpcExpiry.SetFormLabel(this.label26);
			// Sends changes from the DriverCPCExpiry picker to fDriverCpcExpiry.
			this.DriverCPCExpiry.ValueChanged += new EventHandler(DriverCPCExpiry_ValueChanged);

			//licence checked
			this.Employee.Worker.fLicenceCheck.SetFormLabel(this.label22);
			// Sends licence check date changes to fLicenceCheck.
			this.LicenceCheck.ValueChanged += new EventHandler(LicenceCheck_ValueChanged);

			//assessment date
			this.Employee.Worker.fAssessmentDate.SetFormLabel(this.label17);
			// AssessmentDate is later enabled only for administrators by
			// Rights_To_Edit_Assessment_Data.
			this.AssessmentDate.ValueChanged += new EventHandler(AssessmentDate_ValueChanged);

			//assessment expiry
			this.Employee.Worker.fAssessmentExpiryDate.SetFormLabel(this.label46);
			// AssessmentExpiryDate is also enabled only for administrators.
			this.AssessmentExpiryDate.ValueChanged += new EventHandler(AssessmentExpiryDate_ValueChanged);

			//prohibited
			this.Employee.Worker.fProhibitedDate.SetFormLabel(this.label47);
			// ProhibitedDate is enabled only for administrators, like the other prohibition
			// controls.
			this.ProhibitedDate.ValueChanged += new EventHandler(ProhibitedDate_ValueChanged);

			//site no
			this.Employee.fLkSiteNo.SetFormControl(this.cbLkSiteNo, this.label21);

			//email address
			this.Employee.fEmail.SetFormControl(this.tbEmail, this.label24);

			//employee number
			this.Employee.fEmployeeNumber.SetFormControl(this.tbEmployeeNumber, this.label2);

			//supervisor memcode
			this.Employee.fSupervisorMemCode.SetFormControl(this.cbSupervisorMemCode, this.label9);

			//customer contract
			this.Employee.fCustomerContractLkRecId.SetFormControl(this.SupervisorSiteNo, this.label38);

			//department
			this.Employee.Worker.fDepartment.SetFormControl(this.cboDepartment, this.label3);

			//mobile worker
			this.Employee.Worker.fMobileWorker.SetFormControl(this.EmployeeMobileWorker);

			//eu regs
			this.Employee.Worker.fUnderEuRegs.SetFormControl(this.EmployeeUnderEURegulations);

			//night worker
			this.Employee.Worker.fNightWorker.SetFormControl(this.EmployeeNightWorker);

			//hazardous worker
			this.Employee.Worker.fHazardousWorker.SetFormControl(this.EmployeeHazardousWorker);
			
			//passenger vehicle
			this.Employee.Worker.fPassengerVehicle.SetFormControl(this.EmployeePassengerVehicle);

			//employee type
			this.Employee.Worker.fEmployeeType.SetFormControl(this.EmployeeType, this.label1);

			//night hours 
			this.Employee.Worker.fNighHoursAgreement.SetFormControl(this.EmployeeNightWork, this.lblNightHoursAgreement);

			//reference period, expressed in days
			this.Employee.Worker.fRP.SetFormLabel(this.lblRP);

			//customer agency
			this.Employee.Worker.fLkAgencyDefault.SetFormControl(this.DefaultVehicleType, this.label16);

			//preferred vehicle type
			this.Employee.Worker.fPreferredVehRtId.SetFormControl(this.LkAgencyDefault, this.label8);

			//last card reading state
			this.Employee.Worker.fLastCardReadingState.SetFormControl(this.cbLastCardReadingState, this.label10);

			//last card reading comment
			this.Employee.Worker.fLastCardReadingComment.SetFormControl(this.tbLastCardReadingComment, this.label7);

			//licence authority
			this.Employee.Worker.fLicenceAuthority.SetFormControl(this.licenceauthority, this.label36);

			//licence nation
			this.Employee.Worker.fLicenceNation.SetFormControl(this.licencenation, this.label37);

			//licence number
			this.Employee.Worker.fLicenceNumber.SetFormControl(this.licencenumber, this.label35);

			//licence category b
			this.Employee.Worker.fLicenceCategoryB.SetFormControl(this.licensecategoryb, this.label30);
			
			//licence category c
			this.Employee.Worker.fLicenceCategoryC.SetFormControl(this.licensecategoryc, this.label29);

			//licence category d
			this.Employee.Worker.fLicenceCategoryD.SetFormControl(this.licensecategoryd, this.label28);

			//licence points
			this.Employee.Worker.fLicencePoints.SetFormControl(this.licensepoints, this.label40);

			//assessment pass
			this.Employee.Worker.fAssessmentPass.SetFormControl(this.assessmentpass);

			//assessment site no
			this.Employee.Worker.fAssessmentSiteNo.SetFormControl(this.assessmentsiteno, this.label49);

			//assessment member code
			this.Employee.Worker.fAssessmentMemCode.SetFormControl(this.assessmentmemcode, this.label13);

			//assessment category
			this.Employee.Worker.fAssessmentCategory.SetFormControl(this.AssessmentCategory, this.label14);

			//prohibited
			this.Employee.Worker.fProhibited.SetFormControl(this.prohibited);

			//prohibited site no
			this.Employee.Worker.fProhibitedSiteNo.SetFormControl(this.prohibitedsiteno, this.label11);

			//prohibited member code
			this.Employee.Worker.fProhibitedMemCode.SetFormControl(this.prohibitedmemcode, this.label44);

			//prohibited reason
			this.Employee.Worker.fProhibitedReason.SetFormControl(this.prohibitedreason, this.label12);

			// Both handlers are attached before the lookups are set up. SetupSiteLookup and
			// SetupDepartmentLookup may change field values after this point.
			this.Employee.DuplicateWorker += new CancelEventHandler(this.Employee_DuplicateWorker);
			// BeforeValidate runs the reference-period check in _Employee_BeforeValidate, which
			// can cancel the save.
			this.Employee.BeforeValidate += new CancelEventHandler(this._Employee_BeforeValidate);

			//user may choose employee type, expect different behaviour for drivers and other employee types
			this.Employee.Worker.fEmployeeType.ValueChanged += new EventHandler(_Employee_ChangedType);
			// Changes to fRP, including those made by the RP_Weeks setter itself, refresh the days
			// box and the weeks value.
			this.Employee.Worker.fRP.ValueChanged += new EventHandler(_Employee_RPChanged);

			// This runs once by hand so the weeks field and the hidden days box show the stored
			// value before the binding below reads RP_Weeks.
			_Employee_RPChanged(this, new EventArgs());

			//weeks are entered, days are stored
			this.tmRPWeeks.DataBindings.Add(new Binding("Value", this, "RP_Weeks"));

			//need to make numeric ctrl readonly
			this.tmRPWeeks.ReadOnly = this.Employee.Worker.fRP.ReadOnly;
			// Keeps the weeks box editable only while fRP is editable, including when read-only
			// status changes after setup.
			this.Employee.Worker.fRP.ReadOnlyChanged += new EventHandler(_Employee_ReadOnlyChanged);

			// This can change fLkSiteNo when the stored site is outside the user's access.
			SetupSiteLookup();
			// This can change fDepartment when the stored department is outside the user's access.
			SetupDepartmentLookup();
			// Supervisor, prohibited-by and assessed-by lookups all get the same company member
			// list.
			SetupSupervisorLookups();
			// The SupervisorSiteNo control lists the company's customer contracts. It is bound to
			// fCustomerContractLkRecId above.
			SetupCustomerContractLookup();
			// Called once by hand so the driver-only fields are shown or hidden to match the
			// loaded type.
			_Employee_ChangedType();
			// Replaces the designer placeholder texts with language texts.
			SetGroupTexts();
			// This runs last, so the enabled state it sets is not overridden by the earlier setup
			// steps.
			Rights_To_Edit_Assessment_Data();
		}

		/// <summary>
		/// Typed as Object so the Binding on tmRPWeeks.Value can read and write it without a typed
		/// property.
		/// </summary>
		public Object RP_Weeks
		{
			get
			{
				return this.Weeks;
			}
			set
			{
				// The incoming value is a number of weeks, despite the local name. The backing
				// field keeps weeks, and the stored field keeps days (weeks × 7). For example, 26
				// weeks is stored as 182 days.
				Int32 Days = Convert.ToInt32(value);
				
				//only act on the new value if it has a different number, otherwise it'll loop
				if (this.Weeks != Days)
				{
					// Weeks is updated before fRP is written. When fRP's ValueChanged calls back
					// into this setter, the equality check then stops the recursion.
					this.Weeks = Days;
					// Weeks to days. With a value of 17, fRP gets 119.
					Days *= 7;
					// Comparing the string forms avoids writing fRP again when it already holds
					// the same number, which would raise ValueChanged once more.
					if (this.Employee.Worker.fRP.Value.ToString() != Days.ToString())
					{
						// Writing fRP raises ValueChanged, which runs _Employee_RPChanged. That
						// handler computes 119 / 7 = 17, which equals Weeks, so the setter does
						// nothing more.
						this.Employee.Worker.fRP.Value = Days;
					}
				}
			}
		}
		/// <summary>
		/// Keeps the display in line with fRP. It runs once from Setup and again after every change
		/// to fRP.
		/// </summary>
		void _Employee_RPChanged(Object sender, EventArgs e)
		{
			// The stored day count is turned into whole weeks by integer division. 182 days gives
			// 26 weeks. 180 days gives 25 weeks, and the setter then writes 175 back to fRP, so a
			// day count that is not a multiple of 7 is rounded down to whole weeks.
			// A worker without one (a company without working-time settings) shows 0.
			Int32 Days = this.Employee.Worker.fRP.ValueIsEmpty ? 0 : Convert.ToInt32(this.Employee.Worker.fRP.Value);
			//update that numeric ctrl
			this.tmRPDays.Value = Days;
			// Assigns through the property setter, so fRP is written back only when the weeks
			// value actually changes.
			this.RP_Weeks = Days / 7;
		}
		/// <summary>
		/// Raised by fRP, for example when the data object is made read-only after setup.
		/// </summary>
		void _Employee_ReadOnlyChanged(Object sender, EventArgs e)
		{
			//the weeks display area
			this.tmRPWeeks.ReadOnly = this.Employee.Worker.fRP.ReadOnly;
		}
		/// <summary>
		/// Runs when the data object raises DuplicateWorker. It lists workers in the current
		/// company with a similar name and asks the user whether to go on.
		/// </summary>
		void Employee_DuplicateWorker(Object sender, CancelEventArgs e)
		{
			// Holds the open result set. It is closed before the dialog is shown.
			rrDbDataReader reader;
			String SqlStatement, LogString;
			// Both names are lowercased, and the query compares them with LOWER(), so the match
			// ignores case.
			String Names = this.Employee.fFirstName.ToString().ToLower();
			// The whole surname is kept, spaces included, because it is compared for equality.
			String Surnames = this.Employee.fSurname.ToString().ToLower();
			//in case multiple names are entered, only check the first
			Names = Names.Split(new Char [] {' '})[0];
			// Both name parts are passed through SqlFunc.Escape because they are joined into the
			// SQL text directly.
			Names = SqlFunc.Escape(Names);
			Surnames = SqlFunc.Escape(Surnames);
			// Builds the lookup of possible duplicates. For example, first name "Ann Marie" and
			// surname "Smith" become LIKE 'ann%' and = 'smith', which also matches "Anna Smith".
			SqlStatement = "SELECT m.firstName, m.surname, m.dateOfBirth, m.telephone";
			SqlStatement += " FROM tmMember m";
			SqlStatement += " INNER JOIN tmMemberCompany mc ON mc.memberCode = m.memberCode";
			// Limits the search to members linked to the current company through tmMemberCompany.
			SqlStatement = SqlStatement + " WHERE mc.companyCode = '" + SqlFunc.Escape(TM.Settings.tmCompany.CompanyCode) + "'";
			SqlStatement = SqlStatement + " AND LOWER(m.firstName) LIKE '" + Names + "%'";
			// The surname must match exactly, unlike the first name, which is matched as a prefix.
			SqlStatement = SqlStatement + " AND LOWER(m.surname) = '" + Surnames + "'";
			// Rows are ordered by date of birth, newest first.
			SqlStatement += " ORDER BY m.dateOfBirth DESC";

			// The message text starts with the language text for this key, or the English default
			// when none is found.
			LogString = VelvoVex.Language.GetText("DLG_WorkerCheckCautionMessageStart", "Warning, you are about to save a new worker to the database. However, we have found the following similar worker(s)" + ":");
			LogString += Environment.NewLine;
			LogString += Environment.NewLine;
			
			// Runs on the connection that the base form received in the constructor.
			reader = this.sqlCon.Query(SqlStatement);
			// One line is added per matching member. With no rows the message lists no names, but
			// the user is still asked whether to save.
			while (reader.Read())
			{
				// Columns are read by position in the order of the SELECT: first name, surname,
				// date of birth, telephone.
				LogString += reader.GetString(0);	//first name
				LogString += " ";
				LogString += reader.GetString(1);	//surname
				LogString += " ";
				// Date of birth may be NULL. When it is, the date part of the line is left out
				// instead of reading a null value.
				if (!reader.IsDBNull(2))
				{
					LogString += VelvoVex.Language.GetText("Date of birth", "Date of birth");
					LogString += " ";
					LogString += reader.GetDateTime(2).ToShortDateString();
					LogString += " ";
				}
				// Column 3 of the query is shown under the "Pin #" text.
				LogString += VelvoVex.Language.GetText("Pin #", "Pin #");
				LogString += " ";
				LogString += reader.GetString(3);
				LogString += Environment.NewLine;
			}
			// The reader is closed before the message box opens, so the connection is free again
			// while the dialog waits for the user.
			reader.Close();
			LogString += Environment.NewLine;
			LogString += VelvoVex.Language.GetText("DLGmsg_DuplicateWorkerSaveAnyway", "Are you sure you want to save this new worker?");
			// The new worker is saved only when the user answers Yes; No cancels the save.
			if (rrMessageBox.Show(LogString, VelvoVex.Language.GetText("DLG_WorkerCheckCautionMessageTitle", "Caution"), Buttons.YesNo) != rrDialogResult.Yes)
			{
				// Cancelling the event stops the data object from saving the new worker.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Restricts the site lookup to the company and the sites the user may access. It also
		/// makes sure the record does not keep a site the user cannot see.
		/// </summary>
		private void SetupSiteLookup()
		{
			// The WHERE clause is built only when site access is limited. Otherwise the lookup
			// keeps its designer configuration.
			String SqlWhere = String.Empty;
			Boolean found;
			// Read before the lookup is set up, so this is the site stored on the loaded record.
			String SiteNo = this.Employee.fLkSiteNo.Value.ToString();
			found = false;
			// When site access is not limited, the lookup keeps its default configuration and the
			// stored site is left unchanged.
			if (TM.Settings.tmSession.AccessRights.LimitedSiteAccess)
			{
				// The company code is escaped and quoted, because it is joined into the SQL text
				// directly.
				SqlWhere = SqlWhere + "companyCode = '" + SqlFunc.Escape(TM.Settings.tmCompany.CompanyCode) + "'";
				// The access rights supply the rest of the condition as an IN-style clause after
				// lkSiteNo.
				SqlWhere = SqlWhere + " AND lkSiteNo " + TM.Settings.tmSession.AccessRights.GetSiteAccessInStatement();
				LookupDatabaseDetails details;
				// Site numbers are compared as strings, because the stored value is read through
				// ToString(). A null site gives a string that matches no site number, so it counts
				// as not found.
				foreach (Int32 site in TM.Settings.tmSession.AccessRights.SiteAccess)
				{
					// A stored site of 7 is found only if 7 is among the user's sites.
					if (site.ToString() == SiteNo)
					{
						found = true;
					}
				}
				// The control's current configuration is changed and applied back, so its other
				// lookup settings are kept.
				details = this.cbLkSiteNo.LookupDatabaseConfig;
				details.SqlWHERE = SqlWhere;
				this.cbLkSiteNo.SetupLookup(details);
				if (!found)
				{
					//current site is not one the user may see
					if (TM.Settings.tmSession.AccessRights.SiteAccess.Length > 1)
					{
						// With several allowed sites there is no single sensible default, so the
						// site is cleared and the user must pick one.
						this.Employee.fLkSiteNo.Value = DBNull.Value;
						return;
					}
					// With exactly one allowed site, that site is assigned. For example,
					// SiteAccess {5} sets the site to 5.
					this.Employee.fLkSiteNo.Value = TM.Settings.tmSession.AccessRights.SiteAccess[0];
				}
			}
		}

		/// <summary>
		/// Works the same way as the site lookup, but for departments.
		/// </summary>
		private void SetupDepartmentLookup()
		{
			// Same pattern as SetupSiteLookup, but driven by department rights and an lft/rgt
			// range.
			String SqlWhere = String.Empty;
			Boolean found;
			// Read before the lookup is changed, so this is the department on the loaded record.
			String Department = this.Employee.Worker.fDepartment.Value.ToString();
			found = false;
			if (TM.Settings.tmSession.AccessRights.LimitedDepartmentAccess)
			{
				SqlWhere = SqlWhere + "companyCode = '" + SqlFunc.Escape(TM.Settings.tmCompany.CompanyCode) + "'";
				// Departments are limited to the lft/rgt range of the user's access. With a range
				// of 10 to 20, a department with lft 12 and rgt 15 is offered, but one with lft 8
				// and rgt 25 is not.
				SqlWhere = SqlWhere + " AND lft >= " + TM.Settings.tmSession.AccessRights.DepartmentAccessLeft.ToString();
				SqlWhere = SqlWhere + " AND rgt <= " + TM.Settings.tmSession.AccessRights.DepartmentAccessRight.ToString();
				LookupDatabaseDetails details;
				// Department ids are Int64 and are compared with the stored value as strings.
				foreach (Int64 department in TM.Settings.tmSession.AccessRights.DepartmentList)
				{
					if (department.ToString() == Department)
					{
						found = true;
					}
				}
				// Applies the range-limited WHERE clause to the department drop-down.
				details = this.cboDepartment.LookupDatabaseConfig;
				details.SqlWHERE = SqlWhere;
				this.cboDepartment.SetupLookup(details);
				if (!found)
				{
					//current department is not one the user may see
					if (TM.Settings.tmSession.AccessRights.DepartmentList.Length > 1)
					{
						// Several allowed departments: the stored one is cleared so the user has
						// to choose.
						this.Employee.Worker.fDepartment.Value = DBNull.Value;
						return;
					}
					// A single allowed department becomes the record's department.
					this.Employee.Worker.fDepartment.Value = TM.Settings.tmSession.AccessRights.DepartmentList[0];
				}
			}
		}

		/// <summary>
		/// The supervisor, prohibited-by and assessed-by lookups all list the members of the
		/// current company, shown as "surname, first name". They are built from the same query
		/// text.
		/// </summary>
		private void SetupSupervisorLookups()
		{
			// The display column joins the names in SQL, so "Smith" and "John" appear as "Smith,
			// John".
			String SqlSelect = "SELECT m.memberCode, m.surname + ', ' + m.firstName FROM tmMember m";
			String SqlJoin = " INNER JOIN tmMemberCompany mc ON mc.memberCode = m.memberCode";
			// The company code goes through SqlFunc.SqlValue and, unlike the Escape calls
			// elsewhere, is not wrapped in quotes here.
			String SqlWhere = "mc.companyCode = " + SqlFunc.SqlValue(TM.Settings.tmCompany.CompanyCode);
			// Each control starts from its own configuration, and the same SELECT, JOIN and WHERE
			// texts are copied into it.
			LookupDatabaseDetails details = this.cbSupervisorMemCode.LookupDatabaseConfig;
			details.SqlSELECT = SqlSelect;
			details.SqlJOIN = SqlJoin;
			details.SqlWHERE = SqlWhere;
			this.cbSupervisorMemCode.SetupLookup(details);
			details = this.prohibitedmemcode.LookupDatabaseConfig;
			details.SqlSELECT = SqlSelect;
			details.SqlJOIN = SqlJoin;
			details.SqlWHERE = SqlWhere;
			this.prohibitedmemcode.SetupLookup(details);
			details = this.assessmentmemcode.LookupDatabaseConfig;
			details.SqlSELECT = SqlSelect;
			details.SqlJOIN = SqlJoin;
			details.SqlWHERE = SqlWhere;
			this.assessmentmemcode.SetupLookup(details);
		}

		/// <summary>
		/// Only contracts of the current company are offered.
		/// </summary>
		private void SetupCustomerContractLookup()
		{
			// The SupervisorSiteNo control's configuration is replaced with a customer-contract
			// query.
			LookupDatabaseDetails details = this.SupervisorSiteNo.LookupDatabaseConfig;
			details.SqlSELECT = "SELECT lkRecId, description FROM tmCustomerContract";
			details.SqlWHERE = "companyCode = " + SqlFunc.SqlValue(TM.Settings.tmCompany.CompanyCode);
			this.SupervisorSiteNo.SetupLookup(details);
		}

		/// <summary>
		/// In each call the second argument is the fallback text. It is the same placeholder the
		/// designer set, so a missing translation leaves the text as it was.
		/// </summary>
		private void SetGroupTexts()
		{
			this.groupBox1.Text = VelvoVex.Language.GetText("ADM__Worker_Details", "groupBox1");
			this.groupBox4.Text = VelvoVex.Language.GetText("ADM__Worker_Categories", "groupBox4");
			this.groupBox2.Text = VelvoVex.Language.GetText("ADM__Worker_WorkingTime", "groupBox2");
			this.lblWeeks.Text = VelvoVex.Language.GetText("label56", "label56");
			this.lblRPInfo.Text = VelvoVex.Language.GetText("ADM__Worker_RPInfo", "label53");
			this.lblRPFixedDateInfo.Text = VelvoVex.Language.GetText("ADM__Worker_RPFixedDateInfo", "label55");
			this.lblNightHoursInfo.Text = VelvoVex.Language.GetText("ADM__Worker_NightHoursInfo", "label54");
		}

		#endregion

		/// <summary>
		/// Runs on the data object's BeforeValidate event, before a save.
		/// </summary>
		private void _Employee_BeforeValidate(Object sender, CancelEventArgs e)
		{
			// Only a reference period of 17 or 26 weeks passes. Any other value, including 0 for
			// an empty field, shows the message and cancels validation, so the record is not
			// saved.
			switch (Convert.ToInt32(this.tmRPWeeks.Value))
			{
				// 17 weeks passes.
				case 17: break;
				// 26 weeks passes.
				case 26: break;
				default:
					// The message uses the ADM__RP_UnspecifiedTime text, or "Unspecified" when no
					// translation exists.
					rrMessageBox.Show(VelvoVex.Language.GetText("ADM__RP_UnspecifiedTime", "Unspecified"));
					e.Cancel = true;
					break;
			}
		}

		/// <summary>
		/// Called once from Setup and again, through the overload below, whenever fEmployeeType
		/// changes.
		/// </summary>
		private void _Employee_ChangedType()
		{
			//agency default only applies to drivers
			Boolean visible = false;
			// Only the type code "D" shows label16 and DefaultVehicleType. Every other type,
			// including an empty one, hides them.
			if (this.Employee.Worker.fEmployeeType.Value.ToString() == "D")
			{
				visible = true;
			}

			this.label16.Visible = visible;
			this.DefaultVehicleType.Visible = visible;
		}
		/// <summary>
		/// Event signature wrapper so fEmployeeType.ValueChanged can reach the parameterless
		/// version.
		/// </summary>
		private void _Employee_ChangedType(Object sender, EventArgs e)
		{
			this._Employee_ChangedType();
		}
		/// <summary>
		/// Wired to the form's Load event in InitializeComponent.
		/// </summary>
		private void _Controls_Changed(Object sender, EventArgs e)
		{
			this.Controls_Changed();
		}

		/// <summary>
		/// Runs on form Load. It gives the check boxes a transparent background so they take the
		/// colour of their container.
		/// </summary>
		private void Controls_Changed()
		{
			//fix color on checkboxes
			this.assessmentpass.BackColor = System.Drawing.Color.Transparent;
			// The remaining check boxes get the same transparent background.
			this.EmployeeUnderEURegulations.BackColor = System.Drawing.Color.Transparent;
			this.EmployeeHazardousWorker.BackColor = System.Drawing.Color.Transparent;
			this.EmployeeMobileWorker.BackColor = System.Drawing.Color.Transparent;
			this.EmployeeNightWorker.BackColor = System.Drawing.Color.Transparent;
			this.EmployeePassengerVehicle.BackColor = System.Drawing.Color.Transparent;
			this.prohibited.BackColor = System.Drawing.Color.Transparent;
		}
		
		/// <summary>
		/// Only administrators may edit the assessment and prohibition controls. For everyone else
		/// those controls are disabled, while the remaining fields stay editable.
		/// </summary>
		void Rights_To_Edit_Assessment_Data()
		{
			// Both flags come from the single administrator right, so the assessment and
			// prohibition controls are enabled or disabled together.
			Boolean admin = false;
			Boolean level2admin = false;
			if (TM.Settings.tmSession.AccessRights.IsAdministrator)
			{
				admin = true;
				level2admin = true;
			}
			// Set last in Setup, so these values are the ones shown when the form opens.
			this.assessmentpass.Enabled = admin;
			this.assessmentsiteno.Enabled = admin;
			this.assessmentmemcode.Enabled = admin;
			this.AssessmentCategory.Enabled = admin;
			this.prohibited.Enabled = level2admin;
			this.prohibitedsiteno.Enabled = level2admin;
			this.prohibitedmemcode.Enabled = level2admin;
			this.prohibitedreason.Enabled = level2admin;
			this.AssessmentDate.Enabled = admin;
			this.AssessmentExpiryDate.Enabled = admin;
			this.ProhibitedDate.Enabled = level2admin;
		}

		#region Data change items
		/// <summary>
		/// The date handlers below ignore a null picker value. Clearing a picker therefore does not
		/// clear the stored date.
		/// </summary>
		void DateOfBirth_ValueChanged(object sender, EventArgs e)
		{
			// Copies the picked date into fDateOfBirth, which is the field the data object saves.
			if (this.DateOfBirth.Value != null)
			this.Employee.fDateOfBirth.Value = this.DateOfBirth.Value;
		}

		/// <summary>
		/// Copies the start date picker into fStartDate on every non-null change.
		/// </summary>
		void StartDate_ValueChanged(object sender, EventArgs e)
		{
			// Copies each non-null start date into fStartDate.
			if (this.StartDate.Value != null)
			this.Employee.fStartDate.Value = this.StartDate.Value;
		}
		/// <summary>
		/// Copies the finish date picker into fFinishDate.
		/// </summary>
		void FinishDate_ValueChanged(object sender, EventArgs e)
		{
			if (this.FinishDate.Value != null)
			this.Employee.fFinishDate.Value = this.FinishDate.Value;
		}
		/// <summary>
		/// The fixed date of the reference period is stored on the worker part of the record.
		/// </summary>
		void RPFixedDate_ValueChanged(object sender, EventArgs e)
		{
			// Copies each non-null fixed date into fRPFixedDate.
			if (this.RPFixedDate.Value != null)
			this.Employee.Worker.fRPFixedDate.Value = this.RPFixedDate.Value;
		}

		/// <summary>
		/// Copies the licence expiry picker into fLicenceExpiry.
		/// </summary>
		void LicenceExpiry_ValueChanged(object sender, EventArgs e)
		{
			if (this.LicenceExpiry.Value != null)
			this.Employee.Worker.fLicenceExpiry.Value = this.LicenceExpiry.Value;
		}
		/// <summary>
		/// Copies the passport expiry picker into fPassportExpiry.
		/// </summary>
		void PassportExpiry_ValueChanged(object sender, EventArgs e)
		{
			if (this.PassportExpiry.Value != null)
			this.Employee.Worker.fPassportExpiry.Value = this.PassportExpiry.Value;
		}
		/// <summary>
		/// Copies the hazardous licence expiry picker into fHazardousLicenceExpiry.
		/// </summary>
		void HazardousLicenceExpiry_ValueChanged(object sender, EventArgs e)
		{
			if (this.HazardousLicenceExpiry.Value != null)
			this.Employee.Worker.fHazardousLicenceExpiry.Value = this.HazardousLicenceExpiry.Value;
		}


		/// <summary>
		/// Copies the medical check picker into fMedicalCheck.
		/// </summary>
		void MedicalCheck_ValueChanged(object sender, EventArgs e)
		{
			if (this.MedicalCheck.Value != null)
			this.Employee.Worker.fMedicalCheck.Value = this.MedicalCheck.Value;
		}
		/// <summary>
		/// Copies the licence photo expiry picker into fLicencePhotoExpiry.
		/// </summary>
		void LicencePhotoExpiry_ValueChanged(object sender, EventArgs e)
		{
			if (this.LicencePhotoExpiry.Value != null)
			this.Employee.Worker.fLicencePhotoExpiry.Value = this.LicencePhotoExpiry.Value;
		}
		/// <summary>
		/// Copies the DriverCPCExpiry picker into fDriverCpcExpiry.
		/// </summary>
		void DriverCPCExpiry_ValueChanged(object sender, EventArgs e)
		{
			if (this.DriverCPCExpiry.Value != null)
			this.Employee.Worker.fDriverCpcExpiry.Value = this.DriverCPCExpiry.Value;
		}
		/// <summary>
		/// Copies the licence check picker into fLicenceCheck.
		/// </summary>
		void LicenceCheck_ValueChanged(object sender, EventArgs e)
		{
			if (this.LicenceCheck.Value != null)
			this.Employee.Worker.fLicenceCheck.Value = this.LicenceCheck.Value;
		}
		/// <summary>
		/// Copies the assessment date picker into fAssessmentDate. The picker is disabled for
		/// non-administrators, but the handler itself does not check rights.
		/// </summary>
		void AssessmentDate_ValueChanged(object sender, EventArgs e)
		{
			if (this.AssessmentDate.Value != null)
			this.Employee.Worker.fAssessmentDate.Value = this.AssessmentDate.Value;
		}
		/// <summary>
		/// Copies the assessment expiry picker into fAssessmentExpiryDate.
		/// </summary>
		void AssessmentExpiryDate_ValueChanged(object sender, EventArgs e)
		{
			if (this.AssessmentExpiryDate.Value != null)
			this.Employee.Worker.fAssessmentExpiryDate.Value = this.AssessmentExpiryDate.Value;
		}
		/// <summary>
		/// Copies the prohibited date picker into fProhibitedDate.
		/// </summary>
		void ProhibitedDate_ValueChanged(object sender, EventArgs e)
		{
			if (this.ProhibitedDate.Value != null)
			this.Employee.Worker.fProhibitedDate.Value = this.ProhibitedDate.Value;
		}
		#endregion
	}
}
