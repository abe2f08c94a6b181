/*
 * A Windows Forms dialog for adding or editing one vehicle record, built on the shared add/edit
 * base form. Either constructor creates the controls first and then calls SetupObject. SetupObject
 * takes a vehicle data object, either built from filters or passed in, binds each of its fields to
 * a control and label, and applies read-only rules. It also limits the site lookup to the sites
 * the operator may use. For new records, each change to the registration number is filtered and
 * copied into the vehicle code. On load, focus goes to the registration number if it can be typed
 * in, and otherwise to the VIN.
 */
using System;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.Forms;
using TM.Objects;
using TM.Settings;

using TM.Admin.Forms;

namespace TM.Admin.Forms.Vehicle
{
	/// <summary>
	/// The base form supplies the connection, the data object handling and the OK, Cancel and notes
	/// controls; InitializeComponent only moves and resizes those.
	/// </summary>
	public class frmVehicle : frmAddEditObject_base 
	{
		private System.ComponentModel.Container components = null;
		private VelvoVex.Controls.TextCtrl.rrTextCode txtVehicleCode;
		private System.Windows.Forms.Label lblOwnerType;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cmbOwnerType;
		private System.Windows.Forms.Label lblVIN;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtVIN;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtTachoUnitLastRead;
		private System.Windows.Forms.Label lblLeft;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtDateLeft;
		private System.Windows.Forms.Label lblStarted;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtDateStarted;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtTacho2YearCheck;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtTachoRecalDate;
		private System.Windows.Forms.Label lblAntifreeze;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtAntifreezeDate;
		private System.Windows.Forms.Label lblService;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtServiceDate;
		private System.Windows.Forms.Label lblEngine;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtEngineNo;
		private System.Windows.Forms.Label lblIgnition;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtIgnitionKey;
		private System.Windows.Forms.Label lblChassis;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtChassisNo;
		private System.Windows.Forms.Label lblModel;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtModel;
		private System.Windows.Forms.Label lblColour;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtColour;
		private System.Windows.Forms.Label lblVehicleType;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtVehicleType;
		private System.Windows.Forms.Label lblMake;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtMake;
		private System.Windows.Forms.Label lblFleetNo;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtFleetNo;
		private System.Windows.Forms.Label lblDescription;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtDescription;
		private System.Windows.Forms.Label lblRegNation;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cmbRegNation;
		private System.Windows.Forms.Label lblSite;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cmbSiteLk;
		private System.Windows.Forms.Label lblInspection;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtInspectionDate;
		private System.Windows.Forms.Label lblMot;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtMotDate;
		private System.Windows.Forms.Label lblTax;
		private System.Windows.Forms.Label lblRegNo;
		private System.Windows.Forms.Label lblVehicleCode;
		private VelvoVex.Controls.DateTimeCtrl.rrDate dtTax;
		private System.Windows.Forms.Label lblTacho2YearCheck;
		private System.Windows.Forms.Label lblTachoRecalDate;
		private System.Windows.Forms.Label lblTachoUnitLastRead;
		private VelvoVex.Controls.TextCtrl.rrTextCode txtRegNo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblOdometerType;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cmbOdometerType;
		private System.Windows.Forms.Label lblVehRule;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cmbVehicleRule;
		private System.Windows.Forms.Label lblTachoMedia;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox cmbTachoMedia;
		
		/// <summary>
		/// Assigned once in SetupObject, and read by Object_RegNoChanged and SetSiteAccess, so both
		/// depend on SetupObject having run first.
		/// </summary>
		private TM.Objects.rrDataObjectVehicle mobjVehicle;

		/// <summary>
		/// Builds the vehicle data object from the filters; the ReadOnly flag is passed straight to
		/// it. InitializeComponent must come first because SetupObject binds fields to the controls
		/// it creates.
		/// </summary>
		public frmVehicle(VelvoVex.SQL.SqlConnection sqlCon, Form mainForm, VelvoVex.Data.rrDbFilterCollection dbFilters, bool ReadOnly) : base(sqlCon, mainForm)
		{
			InitializeComponent();
			SetupObject(dbFilters, ReadOnly);

		}

		/// <summary>
		/// Uses a data object supplied by the caller instead of building one from filters, then
		/// follows the same setup path.
		/// </summary>
		public frmVehicle(VelvoVex.SQL.SqlConnection sqlCon, Form mainForm, TM.Objects.rrDataObjectVehicle Vehicle) : base(sqlCon, mainForm)
		{
			InitializeComponent();
			SetupObject(Vehicle);
		}


		/// <summary>
		/// Releases the component container when one exists, then lets the base form dispose its
		/// own controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The date pickers take their starting values from the form's resources. The vehicle code
		/// and registration number boxes force upper case, so typed text reaches the registration
		/// filter already upper-cased.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVehicle));
			this.txtVehicleCode = new VelvoVex.Controls.TextCtrl.rrTextCode();
			this.lblOwnerType = new System.Windows.Forms.Label();
			this.cmbOwnerType = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.lblVIN = new System.Windows.Forms.Label();
			this.txtVIN = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.dtTachoUnitLastRead = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.lblLeft = new System.Windows.Forms.Label();
			this.dtDateLeft = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.lblStarted = new System.Windows.Forms.Label();
			this.dtDateStarted = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.dtTacho2YearCheck = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.dtTachoRecalDate = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.lblAntifreeze = new System.Windows.Forms.Label();
			this.dtAntifreezeDate = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.lblService = new System.Windows.Forms.Label();
			this.dtServiceDate = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.lblEngine = new System.Windows.Forms.Label();
			this.txtEngineNo = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblIgnition = new System.Windows.Forms.Label();
			this.txtIgnitionKey = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblChassis = new System.Windows.Forms.Label();
			this.txtChassisNo = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblModel = new System.Windows.Forms.Label();
			this.txtModel = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblColour = new System.Windows.Forms.Label();
			this.txtColour = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblVehicleType = new System.Windows.Forms.Label();
			this.txtVehicleType = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblMake = new System.Windows.Forms.Label();
			this.txtMake = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblFleetNo = new System.Windows.Forms.Label();
			this.txtFleetNo = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblRegNation = new System.Windows.Forms.Label();
			this.cmbRegNation = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblSite = new System.Windows.Forms.Label();
			this.cmbSiteLk = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.lblInspection = new System.Windows.Forms.Label();
			this.dtInspectionDate = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.lblMot = new System.Windows.Forms.Label();
			this.dtMotDate = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.lblTax = new System.Windows.Forms.Label();
			this.lblRegNo = new System.Windows.Forms.Label();
			this.lblVehicleCode = new System.Windows.Forms.Label();
			this.dtTax = new VelvoVex.Controls.DateTimeCtrl.rrDate();
			this.lblTacho2YearCheck = new System.Windows.Forms.Label();
			this.lblTachoRecalDate = new System.Windows.Forms.Label();
			this.lblTachoUnitLastRead = new System.Windows.Forms.Label();
			this.txtRegNo = new VelvoVex.Controls.TextCtrl.rrTextCode();
			this.lblOdometerType = new System.Windows.Forms.Label();
			this.cmbOdometerType = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.lblVehRule = new System.Windows.Forms.Label();
			this.cmbVehicleRule = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.lblTachoMedia = new System.Windows.Forms.Label();
			this.cmbTachoMedia = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
			this.IconList.Images.SetKeyName(0, "");
			this.NoteToolBar.Location = new System.Drawing.Point(16, 434);
			this.NoteToolBar.Size = new System.Drawing.Size(454, 26);
			this.btnCancel.Location = new System.Drawing.Point(602, 434);
			this.btnCancel.Size = new System.Drawing.Size(105, 25);
			this.btnOk.Location = new System.Drawing.Point(482, 434);
			this.btnOk.Size = new System.Drawing.Size(106, 25);
			this.btnNotes.Size = new System.Drawing.Size(96, 22);
			// 
			// txtVehicleCode
			// 
			this.txtVehicleCode.BackColor = System.Drawing.SystemColors.Control;
			this.txtVehicleCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtVehicleCode.Location = new System.Drawing.Point(166, 15);
			this.txtVehicleCode.Name = "txtVehicleCode";
			this.txtVehicleCode.ShowValidationWarning = false;
			this.txtVehicleCode.Size = new System.Drawing.Size(177, 20);
			this.txtVehicleCode.TabIndex = 2;
			this.txtVehicleCode.ValidationMessage = "";
			this.txtVehicleCode.WordWrap = true;
			// 
			// lblOwnerType
			// 
			this.lblOwnerType.Location = new System.Drawing.Point(6, 111);
			this.lblOwnerType.Name = "lblOwnerType";
			this.lblOwnerType.Size = new System.Drawing.Size(154, 22);
			this.lblOwnerType.TabIndex = 9;
			this.lblOwnerType.Text = "Owner Type";
			this.lblOwnerType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbOwnerType
			// 
			this.cmbOwnerType.BackColor = System.Drawing.SystemColors.Control;
			this.cmbOwnerType.Location = new System.Drawing.Point(166, 111);
			this.cmbOwnerType.Name = "cmbOwnerType";
			this.cmbOwnerType.ShowValidationWarning = false;
			this.cmbOwnerType.Size = new System.Drawing.Size(176, 20);
			this.cmbOwnerType.TabIndex = 10;
			this.cmbOwnerType.ValidationMessage = "";
			// 
			// lblVIN
			// 
			this.lblVIN.Location = new System.Drawing.Point(6, 87);
			this.lblVIN.Name = "lblVIN";
			this.lblVIN.Size = new System.Drawing.Size(154, 22);
			this.lblVIN.TabIndex = 7;
			this.lblVIN.Text = "VIN";
			this.lblVIN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtVIN
			// 
			this.txtVIN.BackColor = System.Drawing.SystemColors.Control;
			this.txtVIN.Location = new System.Drawing.Point(166, 87);
			this.txtVIN.Name = "txtVIN";
			this.txtVIN.ShowValidationWarning = false;
			this.txtVIN.Size = new System.Drawing.Size(176, 20);
			this.txtVIN.TabIndex = 8;
			this.txtVIN.ValidationMessage = "";
			this.txtVIN.WordWrap = true;
			// 
			// dtTachoUnitLastRead
			// 
			this.dtTachoUnitLastRead.BackColor = System.Drawing.SystemColors.Control;
			this.dtTachoUnitLastRead.Location = new System.Drawing.Point(509, 182);
			this.dtTachoUnitLastRead.Name = "dtTachoUnitLastRead";
			this.dtTachoUnitLastRead.ShowValidationWarning = false;
			this.dtTachoUnitLastRead.Size = new System.Drawing.Size(144, 20);
			this.dtTachoUnitLastRead.TabIndex = 32;
			this.dtTachoUnitLastRead.ValidationMessage = "";
			this.dtTachoUnitLastRead.Value = ((object)(resources.GetObject("dtTachoUnitLastRead.Value")));
			// 
			// lblLeft
			// 
			this.lblLeft.Location = new System.Drawing.Point(349, 71);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(154, 21);
			this.lblLeft.TabIndex = 50;
			this.lblLeft.Text = "Left";
			this.lblLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtDateLeft
			// 
			this.dtDateLeft.BackColor = System.Drawing.SystemColors.Control;
			this.dtDateLeft.Location = new System.Drawing.Point(509, 71);
			this.dtDateLeft.Name = "dtDateLeft";
			this.dtDateLeft.ShowValidationWarning = false;
			this.dtDateLeft.Size = new System.Drawing.Size(144, 20);
			this.dtDateLeft.TabIndex = 51;
			this.dtDateLeft.ValidationMessage = "";
			this.dtDateLeft.Value = ((object)(resources.GetObject("dtDateLeft.Value")));
			// 
			// lblStarted
			// 
			this.lblStarted.Location = new System.Drawing.Point(349, 47);
			this.lblStarted.Name = "lblStarted";
			this.lblStarted.Size = new System.Drawing.Size(154, 22);
			this.lblStarted.TabIndex = 48;
			this.lblStarted.Text = "Started";
			this.lblStarted.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtDateStarted
			// 
			this.dtDateStarted.BackColor = System.Drawing.SystemColors.Control;
			this.dtDateStarted.Location = new System.Drawing.Point(509, 47);
			this.dtDateStarted.Name = "dtDateStarted";
			this.dtDateStarted.ShowValidationWarning = false;
			this.dtDateStarted.Size = new System.Drawing.Size(144, 20);
			this.dtDateStarted.TabIndex = 49;
			this.dtDateStarted.ValidationMessage = "";
			this.dtDateStarted.Value = ((object)(resources.GetObject("dtDateStarted.Value")));
			// 
			// dtTacho2YearCheck
			// 
			this.dtTacho2YearCheck.BackColor = System.Drawing.SystemColors.Control;
			this.dtTacho2YearCheck.Location = new System.Drawing.Point(509, 15);
			this.dtTacho2YearCheck.Name = "dtTacho2YearCheck";
			this.dtTacho2YearCheck.ShowValidationWarning = false;
			this.dtTacho2YearCheck.Size = new System.Drawing.Size(144, 20);
			this.dtTacho2YearCheck.TabIndex = 47;
			this.dtTacho2YearCheck.ValidationMessage = "";
			this.dtTacho2YearCheck.Value = ((object)(resources.GetObject("dtTacho2YearCheck.Value")));
			// 
			// dtTachoRecalDate
			// 
			this.dtTachoRecalDate.BackColor = System.Drawing.SystemColors.Control;
			this.dtTachoRecalDate.Location = new System.Drawing.Point(166, 153);
			this.dtTachoRecalDate.Name = "dtTachoRecalDate";
			this.dtTachoRecalDate.ShowValidationWarning = false;
			this.dtTachoRecalDate.Size = new System.Drawing.Size(144, 20);
			this.dtTachoRecalDate.TabIndex = 45;
			this.dtTachoRecalDate.ValidationMessage = "";
			this.dtTachoRecalDate.Value = ((object)(resources.GetObject("dtTachoRecalDate.Value")));
			// 
			// lblAntifreeze
			// 
			this.lblAntifreeze.Location = new System.Drawing.Point(6, 121);
			this.lblAntifreeze.Name = "lblAntifreeze";
			this.lblAntifreeze.Size = new System.Drawing.Size(154, 21);
			this.lblAntifreeze.TabIndex = 42;
			this.lblAntifreeze.Text = "Antifreeze";
			this.lblAntifreeze.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtAntifreezeDate
			// 
			this.dtAntifreezeDate.BackColor = System.Drawing.SystemColors.Control;
			this.dtAntifreezeDate.Location = new System.Drawing.Point(166, 121);
			this.dtAntifreezeDate.Name = "dtAntifreezeDate";
			this.dtAntifreezeDate.ShowValidationWarning = false;
			this.dtAntifreezeDate.Size = new System.Drawing.Size(144, 20);
			this.dtAntifreezeDate.TabIndex = 43;
			this.dtAntifreezeDate.ValidationMessage = "";
			this.dtAntifreezeDate.Value = ((object)(resources.GetObject("dtAntifreezeDate.Value")));
			// 
			// lblService
			// 
			this.lblService.Location = new System.Drawing.Point(6, 97);
			this.lblService.Name = "lblService";
			this.lblService.Size = new System.Drawing.Size(154, 21);
			this.lblService.TabIndex = 40;
			this.lblService.Text = "Service";
			this.lblService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtServiceDate
			// 
			this.dtServiceDate.BackColor = System.Drawing.SystemColors.Control;
			this.dtServiceDate.Location = new System.Drawing.Point(166, 97);
			this.dtServiceDate.Name = "dtServiceDate";
			this.dtServiceDate.ShowValidationWarning = false;
			this.dtServiceDate.Size = new System.Drawing.Size(144, 20);
			this.dtServiceDate.TabIndex = 41;
			this.dtServiceDate.ValidationMessage = "";
			this.dtServiceDate.Value = ((object)(resources.GetObject("dtServiceDate.Value")));
			// 
			// lblEngine
			// 
			this.lblEngine.Location = new System.Drawing.Point(349, 95);
			this.lblEngine.Name = "lblEngine";
			this.lblEngine.Size = new System.Drawing.Size(154, 21);
			this.lblEngine.TabIndex = 52;
			this.lblEngine.Text = "Engine No.";
			this.lblEngine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtEngineNo
			// 
			this.txtEngineNo.BackColor = System.Drawing.SystemColors.Control;
			this.txtEngineNo.Location = new System.Drawing.Point(509, 95);
			this.txtEngineNo.Name = "txtEngineNo";
			this.txtEngineNo.ShowValidationWarning = false;
			this.txtEngineNo.Size = new System.Drawing.Size(176, 20);
			this.txtEngineNo.TabIndex = 53;
			this.txtEngineNo.ValidationMessage = "";
			this.txtEngineNo.WordWrap = true;
			// 
			// lblIgnition
			// 
			this.lblIgnition.Location = new System.Drawing.Point(349, 151);
			this.lblIgnition.Name = "lblIgnition";
			this.lblIgnition.Size = new System.Drawing.Size(154, 22);
			this.lblIgnition.TabIndex = 56;
			this.lblIgnition.Text = "Ignition Key No";
			this.lblIgnition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtIgnitionKey
			// 
			this.txtIgnitionKey.BackColor = System.Drawing.SystemColors.Control;
			this.txtIgnitionKey.Location = new System.Drawing.Point(509, 151);
			this.txtIgnitionKey.Name = "txtIgnitionKey";
			this.txtIgnitionKey.ShowValidationWarning = false;
			this.txtIgnitionKey.Size = new System.Drawing.Size(176, 20);
			this.txtIgnitionKey.TabIndex = 57;
			this.txtIgnitionKey.ValidationMessage = "";
			this.txtIgnitionKey.WordWrap = true;
			// 
			// lblChassis
			// 
			this.lblChassis.Location = new System.Drawing.Point(349, 119);
			this.lblChassis.Name = "lblChassis";
			this.lblChassis.Size = new System.Drawing.Size(154, 21);
			this.lblChassis.TabIndex = 54;
			this.lblChassis.Text = "Chassis No.";
			this.lblChassis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtChassisNo
			// 
			this.txtChassisNo.BackColor = System.Drawing.SystemColors.Control;
			this.txtChassisNo.Location = new System.Drawing.Point(509, 119);
			this.txtChassisNo.Name = "txtChassisNo";
			this.txtChassisNo.ShowValidationWarning = false;
			this.txtChassisNo.Size = new System.Drawing.Size(176, 20);
			this.txtChassisNo.TabIndex = 55;
			this.txtChassisNo.ValidationMessage = "";
			this.txtChassisNo.WordWrap = true;
			// 
			// lblModel
			// 
			this.lblModel.Location = new System.Drawing.Point(349, 86);
			this.lblModel.Name = "lblModel";
			this.lblModel.Size = new System.Drawing.Size(154, 22);
			this.lblModel.TabIndex = 23;
			this.lblModel.Text = "Model";
			this.lblModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtModel
			// 
			this.txtModel.BackColor = System.Drawing.SystemColors.Control;
			this.txtModel.Location = new System.Drawing.Point(509, 86);
			this.txtModel.Name = "txtModel";
			this.txtModel.ShowValidationWarning = false;
			this.txtModel.Size = new System.Drawing.Size(176, 20);
			this.txtModel.TabIndex = 24;
			this.txtModel.ValidationMessage = "";
			this.txtModel.WordWrap = true;
			// 
			// lblColour
			// 
			this.lblColour.Location = new System.Drawing.Point(349, 110);
			this.lblColour.Name = "lblColour";
			this.lblColour.Size = new System.Drawing.Size(154, 22);
			this.lblColour.TabIndex = 25;
			this.lblColour.Text = "Colour";
			this.lblColour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtColour
			// 
			this.txtColour.BackColor = System.Drawing.SystemColors.Control;
			this.txtColour.Location = new System.Drawing.Point(509, 110);
			this.txtColour.Name = "txtColour";
			this.txtColour.ShowValidationWarning = false;
			this.txtColour.Size = new System.Drawing.Size(176, 20);
			this.txtColour.TabIndex = 26;
			this.txtColour.ValidationMessage = "";
			this.txtColour.WordWrap = true;
			// 
			// lblVehicleType
			// 
			this.lblVehicleType.Location = new System.Drawing.Point(349, 134);
			this.lblVehicleType.Name = "lblVehicleType";
			this.lblVehicleType.Size = new System.Drawing.Size(154, 21);
			this.lblVehicleType.TabIndex = 27;
			this.lblVehicleType.Text = "Vehicle Classification";
			this.lblVehicleType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtVehicleType
			// 
			this.txtVehicleType.BackColor = System.Drawing.SystemColors.Control;
			this.txtVehicleType.Location = new System.Drawing.Point(509, 134);
			this.txtVehicleType.Name = "txtVehicleType";
			this.txtVehicleType.ShowValidationWarning = false;
			this.txtVehicleType.Size = new System.Drawing.Size(176, 20);
			this.txtVehicleType.TabIndex = 28;
			this.txtVehicleType.ValidationMessage = "";
			this.txtVehicleType.WordWrap = true;
			// 
			// lblMake
			// 
			this.lblMake.Location = new System.Drawing.Point(349, 62);
			this.lblMake.Name = "lblMake";
			this.lblMake.Size = new System.Drawing.Size(154, 21);
			this.lblMake.TabIndex = 21;
			this.lblMake.Text = "Make";
			this.lblMake.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMake
			// 
			this.txtMake.BackColor = System.Drawing.SystemColors.Control;
			this.txtMake.Location = new System.Drawing.Point(509, 62);
			this.txtMake.Name = "txtMake";
			this.txtMake.ShowValidationWarning = false;
			this.txtMake.Size = new System.Drawing.Size(176, 20);
			this.txtMake.TabIndex = 22;
			this.txtMake.ValidationMessage = "";
			this.txtMake.WordWrap = true;
			// 
			// lblFleetNo
			// 
			this.lblFleetNo.Location = new System.Drawing.Point(349, 38);
			this.lblFleetNo.Name = "lblFleetNo";
			this.lblFleetNo.Size = new System.Drawing.Size(154, 21);
			this.lblFleetNo.TabIndex = 19;
			this.lblFleetNo.Text = "Fleet Code";
			this.lblFleetNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFleetNo
			// 
			this.txtFleetNo.BackColor = System.Drawing.SystemColors.Control;
			this.txtFleetNo.Location = new System.Drawing.Point(509, 38);
			this.txtFleetNo.Name = "txtFleetNo";
			this.txtFleetNo.ShowValidationWarning = false;
			this.txtFleetNo.Size = new System.Drawing.Size(176, 20);
			this.txtFleetNo.TabIndex = 20;
			this.txtFleetNo.ValidationMessage = "";
			this.txtFleetNo.WordWrap = true;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(349, 14);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(154, 21);
			this.lblDescription.TabIndex = 17;
			this.lblDescription.Text = "Description";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDescription
			// 
			this.txtDescription.BackColor = System.Drawing.SystemColors.Control;
			this.txtDescription.Location = new System.Drawing.Point(509, 14);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ShowValidationWarning = false;
			this.txtDescription.Size = new System.Drawing.Size(176, 20);
			this.txtDescription.TabIndex = 18;
			this.txtDescription.ValidationMessage = "";
			this.txtDescription.WordWrap = true;
			// 
			// lblRegNation
			// 
			this.lblRegNation.Location = new System.Drawing.Point(6, 39);
			this.lblRegNation.Name = "lblRegNation";
			this.lblRegNation.Size = new System.Drawing.Size(154, 21);
			this.lblRegNation.TabIndex = 3;
			this.lblRegNation.Text = "Reg. Nation.";
			this.lblRegNation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbRegNation
			// 
			this.cmbRegNation.BackColor = System.Drawing.SystemColors.Control;
			this.cmbRegNation.Location = new System.Drawing.Point(166, 39);
			this.cmbRegNation.Name = "cmbRegNation";
			this.cmbRegNation.ShowValidationWarning = false;
			this.cmbRegNation.Size = new System.Drawing.Size(176, 20);
			this.cmbRegNation.TabIndex = 4;
			this.cmbRegNation.ValidationMessage = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblTachoMedia);
			this.groupBox1.Controls.Add(this.lblVehicleCode);
			this.groupBox1.Controls.Add(this.cmbTachoMedia);
			this.groupBox1.Controls.Add(this.lblRegNo);
			this.groupBox1.Controls.Add(this.dtTachoUnitLastRead);
			this.groupBox1.Controls.Add(this.lblVehRule);
			this.groupBox1.Controls.Add(this.cmbSiteLk);
			this.groupBox1.Controls.Add(this.cmbVehicleRule);
			this.groupBox1.Controls.Add(this.lblSite);
			this.groupBox1.Controls.Add(this.lblOdometerType);
			this.groupBox1.Controls.Add(this.cmbRegNation);
			this.groupBox1.Controls.Add(this.cmbOdometerType);
			this.groupBox1.Controls.Add(this.lblRegNation);
			this.groupBox1.Controls.Add(this.txtRegNo);
			this.groupBox1.Controls.Add(this.txtVIN);
			this.groupBox1.Controls.Add(this.txtVehicleCode);
			this.groupBox1.Controls.Add(this.lblVIN);
			this.groupBox1.Controls.Add(this.lblOwnerType);
			this.groupBox1.Controls.Add(this.cmbOwnerType);
			this.groupBox1.Controls.Add(this.lblDescription);
			this.groupBox1.Controls.Add(this.lblTachoUnitLastRead);
			this.groupBox1.Controls.Add(this.txtDescription);
			this.groupBox1.Controls.Add(this.lblModel);
			this.groupBox1.Controls.Add(this.txtFleetNo);
			this.groupBox1.Controls.Add(this.txtModel);
			this.groupBox1.Controls.Add(this.lblFleetNo);
			this.groupBox1.Controls.Add(this.lblColour);
			this.groupBox1.Controls.Add(this.txtMake);
			this.groupBox1.Controls.Add(this.txtColour);
			this.groupBox1.Controls.Add(this.lblMake);
			this.groupBox1.Controls.Add(this.lblVehicleType);
			this.groupBox1.Controls.Add(this.txtVehicleType);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(696, 214);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Registration Details";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dtTachoRecalDate);
			this.groupBox2.Controls.Add(this.lblLeft);
			this.groupBox2.Controls.Add(this.lblTax);
			this.groupBox2.Controls.Add(this.dtDateLeft);
			this.groupBox2.Controls.Add(this.lblTachoRecalDate);
			this.groupBox2.Controls.Add(this.lblStarted);
			this.groupBox2.Controls.Add(this.dtTax);
			this.groupBox2.Controls.Add(this.dtDateStarted);
			this.groupBox2.Controls.Add(this.dtMotDate);
			this.groupBox2.Controls.Add(this.dtTacho2YearCheck);
			this.groupBox2.Controls.Add(this.lblMot);
			this.groupBox2.Controls.Add(this.lblEngine);
			this.groupBox2.Controls.Add(this.txtEngineNo);
			this.groupBox2.Controls.Add(this.dtInspectionDate);
			this.groupBox2.Controls.Add(this.lblIgnition);
			this.groupBox2.Controls.Add(this.lblAntifreeze);
			this.groupBox2.Controls.Add(this.txtIgnitionKey);
			this.groupBox2.Controls.Add(this.lblInspection);
			this.groupBox2.Controls.Add(this.lblChassis);
			this.groupBox2.Controls.Add(this.dtAntifreezeDate);
			this.groupBox2.Controls.Add(this.txtChassisNo);
			this.groupBox2.Controls.Add(this.dtServiceDate);
			this.groupBox2.Controls.Add(this.lblService);
			this.groupBox2.Controls.Add(this.lblTacho2YearCheck);
			this.groupBox2.Location = new System.Drawing.Point(12, 232);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(696, 184);
			this.groupBox2.TabIndex = 33;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Technical Details";
			// 
			// lblSite
			// 
			this.lblSite.Location = new System.Drawing.Point(6, 183);
			this.lblSite.Name = "lblSite";
			this.lblSite.Size = new System.Drawing.Size(154, 22);
			this.lblSite.TabIndex = 15;
			this.lblSite.Text = "Site";
			this.lblSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbSiteLk
			// 
			this.cmbSiteLk.BackColor = System.Drawing.SystemColors.Control;
			this.cmbSiteLk.Location = new System.Drawing.Point(166, 183);
			this.cmbSiteLk.Name = "cmbSiteLk";
			this.cmbSiteLk.ShowValidationWarning = false;
			this.cmbSiteLk.Size = new System.Drawing.Size(176, 20);
			this.cmbSiteLk.TabIndex = 16;
			this.cmbSiteLk.ValidationMessage = "";
			// 
			// lblInspection
			// 
			this.lblInspection.Location = new System.Drawing.Point(6, 73);
			this.lblInspection.Name = "lblInspection";
			this.lblInspection.Size = new System.Drawing.Size(154, 21);
			this.lblInspection.TabIndex = 38;
			this.lblInspection.Text = "Inspection Date";
			this.lblInspection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtInspectionDate
			// 
			this.dtInspectionDate.BackColor = System.Drawing.SystemColors.Control;
			this.dtInspectionDate.Location = new System.Drawing.Point(166, 73);
			this.dtInspectionDate.Name = "dtInspectionDate";
			this.dtInspectionDate.ShowValidationWarning = false;
			this.dtInspectionDate.Size = new System.Drawing.Size(144, 20);
			this.dtInspectionDate.TabIndex = 39;
			this.dtInspectionDate.ValidationMessage = "";
			this.dtInspectionDate.Value = ((object)(resources.GetObject("dtInspectionDate.Value")));
			// 
			// lblMot
			// 
			this.lblMot.Location = new System.Drawing.Point(6, 49);
			this.lblMot.Name = "lblMot";
			this.lblMot.Size = new System.Drawing.Size(154, 22);
			this.lblMot.TabIndex = 36;
			this.lblMot.Text = "MOT";
			this.lblMot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtMotDate
			// 
			this.dtMotDate.BackColor = System.Drawing.SystemColors.Control;
			this.dtMotDate.Location = new System.Drawing.Point(166, 49);
			this.dtMotDate.Name = "dtMotDate";
			this.dtMotDate.ShowValidationWarning = false;
			this.dtMotDate.Size = new System.Drawing.Size(144, 20);
			this.dtMotDate.TabIndex = 37;
			this.dtMotDate.ValidationMessage = "";
			this.dtMotDate.Value = ((object)(resources.GetObject("dtMotDate.Value")));
			// 
			// lblTax
			// 
			this.lblTax.Location = new System.Drawing.Point(6, 17);
			this.lblTax.Name = "lblTax";
			this.lblTax.Size = new System.Drawing.Size(154, 22);
			this.lblTax.TabIndex = 34;
			this.lblTax.Text = "DVLA Renewal Date";
			this.lblTax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRegNo
			// 
			this.lblRegNo.Location = new System.Drawing.Point(6, 63);
			this.lblRegNo.Name = "lblRegNo";
			this.lblRegNo.Size = new System.Drawing.Size(154, 21);
			this.lblRegNo.TabIndex = 5;
			this.lblRegNo.Text = "Reg. No.";
			this.lblRegNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVehicleCode
			// 
			this.lblVehicleCode.Location = new System.Drawing.Point(6, 15);
			this.lblVehicleCode.Name = "lblVehicleCode";
			this.lblVehicleCode.Size = new System.Drawing.Size(154, 21);
			this.lblVehicleCode.TabIndex = 1;
			this.lblVehicleCode.Text = "Vehicle Code";
			this.lblVehicleCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtTax
			// 
			this.dtTax.BackColor = System.Drawing.SystemColors.Control;
			this.dtTax.Location = new System.Drawing.Point(166, 17);
			this.dtTax.Name = "dtTax";
			this.dtTax.ShowValidationWarning = false;
			this.dtTax.Size = new System.Drawing.Size(144, 20);
			this.dtTax.TabIndex = 35;
			this.dtTax.ValidationMessage = "";
			this.dtTax.Value = ((object)(resources.GetObject("dtTax.Value")));
			// 
			// lblTacho2YearCheck
			// 
			this.lblTacho2YearCheck.Location = new System.Drawing.Point(349, 15);
			this.lblTacho2YearCheck.Name = "lblTacho2YearCheck";
			this.lblTacho2YearCheck.Size = new System.Drawing.Size(192, 22);
			this.lblTacho2YearCheck.TabIndex = 46;
			this.lblTacho2YearCheck.Text = "Tacho 2 Year Check";
			this.lblTacho2YearCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTachoRecalDate
			// 
			this.lblTachoRecalDate.Location = new System.Drawing.Point(6, 153);
			this.lblTachoRecalDate.Name = "lblTachoRecalDate";
			this.lblTachoRecalDate.Size = new System.Drawing.Size(192, 22);
			this.lblTachoRecalDate.TabIndex = 44;
			this.lblTachoRecalDate.Text = "Tacho Recalibration Due";
			this.lblTachoRecalDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTachoUnitLastRead
			// 
			this.lblTachoUnitLastRead.Location = new System.Drawing.Point(349, 182);
			this.lblTachoUnitLastRead.Name = "lblTachoUnitLastRead";
			this.lblTachoUnitLastRead.Size = new System.Drawing.Size(192, 21);
			this.lblTachoUnitLastRead.TabIndex = 31;
			this.lblTachoUnitLastRead.Text = "Unit Last Read";
			this.lblTachoUnitLastRead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRegNo
			// 
			this.txtRegNo.BackColor = System.Drawing.SystemColors.Control;
			this.txtRegNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtRegNo.Location = new System.Drawing.Point(166, 63);
			this.txtRegNo.Name = "txtRegNo";
			this.txtRegNo.ShowValidationWarning = false;
			this.txtRegNo.Size = new System.Drawing.Size(177, 20);
			this.txtRegNo.TabIndex = 6;
			this.txtRegNo.ValidationMessage = "";
			this.txtRegNo.WordWrap = true;
			// 
			// lblOdometerType
			// 
			this.lblOdometerType.Location = new System.Drawing.Point(6, 135);
			this.lblOdometerType.Name = "lblOdometerType";
			this.lblOdometerType.Size = new System.Drawing.Size(154, 22);
			this.lblOdometerType.TabIndex = 11;
			this.lblOdometerType.Text = "Odometer Type";
			this.lblOdometerType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbOdometerType
			// 
			this.cmbOdometerType.BackColor = System.Drawing.SystemColors.Control;
			this.cmbOdometerType.Location = new System.Drawing.Point(166, 135);
			this.cmbOdometerType.Name = "cmbOdometerType";
			this.cmbOdometerType.ShowValidationWarning = false;
			this.cmbOdometerType.Size = new System.Drawing.Size(176, 20);
			this.cmbOdometerType.TabIndex = 12;
			this.cmbOdometerType.ValidationMessage = "";
			// 
			// lblVehRule
			// 
			this.lblVehRule.Location = new System.Drawing.Point(6, 159);
			this.lblVehRule.Name = "lblVehRule";
			this.lblVehRule.Size = new System.Drawing.Size(154, 22);
			this.lblVehRule.TabIndex = 13;
			this.lblVehRule.Text = "Regulation";
			this.lblVehRule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbVehicleRule
			// 
			this.cmbVehicleRule.BackColor = System.Drawing.SystemColors.Control;
			this.cmbVehicleRule.Location = new System.Drawing.Point(166, 159);
			this.cmbVehicleRule.Name = "cmbVehicleRule";
			this.cmbVehicleRule.ShowValidationWarning = false;
			this.cmbVehicleRule.Size = new System.Drawing.Size(176, 20);
			this.cmbVehicleRule.TabIndex = 14;
			this.cmbVehicleRule.ValidationMessage = "";
			// 
			// lblTachoMedia
			// 
			this.lblTachoMedia.Location = new System.Drawing.Point(349, 158);
			this.lblTachoMedia.Name = "lblTachoMedia";
			this.lblTachoMedia.Size = new System.Drawing.Size(154, 22);
			this.lblTachoMedia.TabIndex = 29;
			this.lblTachoMedia.Text = "Preferred Tacho Media";
			this.lblTachoMedia.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbTachoMedia
			// 
			this.cmbTachoMedia.BackColor = System.Drawing.SystemColors.Control;
			this.cmbTachoMedia.Location = new System.Drawing.Point(509, 158);
			this.cmbTachoMedia.Name = "cmbTachoMedia";
			this.cmbTachoMedia.ShowValidationWarning = false;
			this.cmbTachoMedia.Size = new System.Drawing.Size(176, 20);
			this.cmbTachoMedia.TabIndex = 30;
			this.cmbTachoMedia.ValidationMessage = "";
			// 
			// frmVehicle
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(722, 466);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.MinimumSize = new System.Drawing.Size(730, 500);
			this.Name = "frmVehicle";
			this.Text = "frmVehicle";
			this.Controls.SetChildIndex(this.NoteToolBar, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.btnNotes, 0);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the data object with the connection held by the base form, then hands it to the
		/// overload that does the binding.
		/// </summary>
		private void SetupObject(VelvoVex.Data.rrDbFilterCollection dbFilters, bool ReadOnly)
		{
			SetupObject(new TM.Objects.rrDataObjectVehicle(sqlCon, dbFilters, ReadOnly));
		}

		/// <summary>
		/// Binds each vehicle field to its control and label, applies read-only rules and site
		/// limits, and for new records links the registration number to the vehicle code.
		/// </summary>
		private void SetupObject(TM.Objects.rrDataObjectVehicle Vehicle)
		{
			mobjVehicle = Vehicle;
			// Registers the object with the base form. The read-only step below goes through the
			// base form's DataObject, so this call has to come first.
			this.SetDataObject(mobjVehicle);

			// Membership read-only mode locks the whole data object, whatever the record state.
			if (TM.Settings.tmCompany.MembershipReadOnly)
			{
				this.DataObject.SetReadOnly(true);
			}

			// Registration nation and number cannot be changed once the record exists, since the
			// vehicle code is derived from the number only while the record is new.
			if (mobjVehicle.State == VelvoVex.Data.rrDataObjectState.Update)
			{
				Vehicle.fRegNation.SetReadOnly(true);
				Vehicle.fRegNo.SetReadOnly(true);
			}

            // Each field is paired with its input control and caption label after the read-only
            // calls above. A field added here also needs a control declared and laid out in
            // InitializeComponent.
            mobjVehicle.fVehicleCode.SetFormControl(txtVehicleCode, lblVehicleCode);
			mobjVehicle.fRegNation.SetFormControl(cmbRegNation, lblRegNation);
			mobjVehicle.fRegNo.SetFormControl(txtRegNo, lblRegNo);
			mobjVehicle.fLkSite.SetFormControl(cmbSiteLk, lblSite);
			mobjVehicle.fVehType.SetFormControl(txtVehicleType, lblVehicleType);
			mobjVehicle.fColour.SetFormControl(txtColour, lblColour);
			mobjVehicle.fDescription.SetFormControl(txtDescription, lblDescription);
			mobjVehicle.fFleetNo.SetFormControl(txtFleetNo, lblFleetNo);
			mobjVehicle.fMake.SetFormControl(txtMake, lblMake);
			mobjVehicle.fModel.SetFormControl(txtModel, lblModel);
			mobjVehicle.fTachoUnitLastRead.SetFormControl(dtTachoUnitLastRead,lblTachoUnitLastRead);
			mobjVehicle.fTaxDate.SetFormControl(dtTax, lblTax);
			mobjVehicle.fMotDate.SetFormControl(dtMotDate, lblMot);
			mobjVehicle.fInspectionDate.SetFormControl(dtInspectionDate, lblInspection);
			mobjVehicle.fServiceDate.SetFormControl(dtServiceDate, lblService);
			mobjVehicle.fAntifreezeDate.SetFormControl(dtAntifreezeDate, lblAntifreeze);
			mobjVehicle.fTachoRecalDate.SetFormControl(dtTachoRecalDate, lblTachoRecalDate);
			mobjVehicle.fTacho2YearCheck.SetFormControl(dtTacho2YearCheck, lblTacho2YearCheck);
			mobjVehicle.fDateStarted.SetFormControl(dtDateStarted,lblStarted);
			mobjVehicle.fDateLeft.SetFormControl(dtDateLeft,lblLeft);
			mobjVehicle.fChassisNo.SetFormControl(txtChassisNo, lblChassis);
			mobjVehicle.fEngineNo.SetFormControl(txtEngineNo, lblEngine);
			mobjVehicle.fIgnitionKey.SetFormControl(txtIgnitionKey, lblIgnition);
			mobjVehicle.fVin.SetFormControl(txtVIN, lblVIN);
			mobjVehicle.fOwnerType.SetFormControl(cmbOwnerType, lblOwnerType);
			mobjVehicle.fOdometerType.SetFormControl(cmbOdometerType, lblOdometerType);
			mobjVehicle.fVehRule.SetFormControl(cmbVehicleRule, lblVehRule);
			mobjVehicle.fTachoMedia.SetFormControl(cmbTachoMedia, lblTachoMedia);

            // This runs after the site field is bound to its control, so that the reset lookup and
            // any replaced site value show in the drop-down.
            SetSiteAccess();

			// The vehicle code is never typed directly; for new records it follows the
			// registration number.
			mobjVehicle.fVehicleCode.SetReadOnly(true);

			if (mobjVehicle.State == VelvoVex.Data.rrDataObjectState.Write)
			{
				// Attached only while the record is new, so editing an existing vehicle never
				// rewrites its code.
				mobjVehicle.fRegNo.ValueChanged += new EventHandler(Object_RegNoChanged);
			}

			// Sets the group box captions last, after all fields are bound.
			UpdateLanguage();
		}

		private void Object_RegNoChanged(object sender, EventArgs e)
		{
			// The handler is only attached for new records, but the state can change after saving,
			// so it checks again before touching the code.
			if (mobjVehicle.State != VelvoVex.Data.rrDataObjectState.Write)
				return;

			// A DBNull registration number reads as an empty string here.
			string sFilteredText = mobjVehicle.fRegNo.Value.ToString();

			// If the filter changes the text, write the filtered value back and stop here; that
			// write is expected to raise ValueChanged again, and on that pass the text already
			// matches its filtered form, so the code is derived from the filtered number.
			if (sFilteredText != tmFunctions.VehicleRegNoFilter(sFilteredText))
			{
				txtRegNo.Value = tmFunctions.VehicleRegNoFilter(sFilteredText);
				// Put the caret at the end so typing continues after the rewritten text instead of
				// at the start.
				txtRegNo.SelectionLength = 0;
				txtRegNo.SelectionStart = txtRegNo.Text.Length;
				return;
			}


			// The filtered registration number becomes the vehicle code, cut to the code field's
			// maximum length; for example a 9 character number with a MaxLength of 7 keeps its
			// first 7 characters.
			if (sFilteredText.Length > mobjVehicle.fVehicleCode.MaxLength)
			{
				sFilteredText = sFilteredText.Substring(0,mobjVehicle.fVehicleCode.MaxLength);
			}

			// Written on every change that passes the filter unchanged, so while the record is new
			// the code keeps following the latest number.
			mobjVehicle.fVehicleCode.Value = sFilteredText;
		}

		private void SetSiteAccess()
		{
			// Starts empty, so the clause built below holds only the site restriction with its
			// leading AND.
			string strSQLWhereSites = string.Empty;
			bool result;

			// Read before any change is made, so the check uses the site the vehicle had when the
			// form opened.
			string strLkSite = mobjVehicle.fLkSite.Value.ToString();

			// Stays false when the stored site is empty or not in the operator's list. An int
			// never converts to an empty string, so an empty site always counts as not allowed and
			// is replaced below.
			result = false;

			// Without limited site access the site list and current value are left unchanged.
			if(tmSession.AccessRights.LimitedSiteAccess)
			{
				// Limit sites
				strSQLWhereSites = strSQLWhereSites + @" AND site_code IN " + tmSession.AccessRights.GetSiteAccessInStatement();
							
				// Sites are compared as strings because the site value is read as text while the
				// allowed sites are ints.
				foreach (int _SiteAccess in tmSession.AccessRights.SiteAccess)
				{

					// For example, an allowed site 12 matches a stored site value that reads as
					// "12".
					if(_SiteAccess.ToString() == strLkSite)
						result = true;
				}

				VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails _LkDbConfig;
				
				_LkDbConfig = cmbSiteLk.LookupDatabaseConfig;
				// The lookup's WHERE clause is replaced, not added to, so only the site
				// restriction applies to the list.
				_LkDbConfig.SqlWHERE = strSQLWhereSites;

				// Reloads the drop-down with the restricted clause, so only allowed sites can be
				// picked.
				cmbSiteLk.SetupLookup(_LkDbConfig);

				// The vehicle's current site is outside the operator's allowed sites, so it is
				// replaced: cleared when several sites are allowed, or set to the only allowed
				// site when there is one.
				if(!result)
				{
					// Access denied for current operator - clearing.
					if(tmSession.AccessRights.SiteAccess.Length > 1)
					{
						// Operator has access to more than one site
						mobjVehicle.fLkSite.Value = DBNull.Value;
					}
					else
					{
						// Operator has access to single site
						mobjVehicle.fLkSite.Value = tmSession.AccessRights.SiteAccess[0];
					}

				}
			}
		}

		/// <summary>
		/// Runs after the constructor has finished SetupObject, so the registration box's read-only
		/// state has already been set by the time the focus choice is made.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// Setup focus.
			if(!txtRegNo.ReadOnly)
			{
				txtRegNo.Select();
			}
			else
			{
				txtVIN.Select();
			}
		}

		private void UpdateLanguage()
		{
			groupBox1.Text = Language.GetText("frmVehicle.RegistrationDetails", "Registration Details");
			groupBox2.Text = Language.GetText("frmVehicle.TechDetails", "Technical Details");
			
		}

		/// <summary>
		/// Returns whatever the base form's save and close reports.
		/// </summary>
		protected override bool FormSaveAndClose()
		{
			rrDataObjectState _state = DataObject.State;

			return base.FormSaveAndClose ();
		}
	}
}
