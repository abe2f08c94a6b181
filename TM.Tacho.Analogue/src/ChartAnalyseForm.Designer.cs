using System;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Controls;
using TM.Objects;
using TM.Objects.Tacho;
using DTI.ImageMan.Twain;
using VelvoVex.Controls.LookupCtrl;

using static TM.Server.ws;


namespace TM.Tacho.Analogue
{
    public partial class ChartAnalyseForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtEndPlace;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblStartPlace;
        private System.Windows.Forms.GroupBox grhStart;
        private System.Windows.Forms.Label lblStartOdo;
        private System.Windows.Forms.NumericUpDown numDistance;
        private System.Windows.Forms.Label lblOdo;
        private System.Windows.Forms.NumericUpDown numStartOdo;
        private System.Windows.Forms.NumericUpDown numEndOdo;
        private System.Windows.Forms.Label lblPlace;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.TextBox txtStartPlace;
        private System.Windows.Forms.GroupBox rrGroupHeader2;
        private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddbDriver;
        private System.Windows.Forms.Button btnVehicleNew;
        private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddbVehicle;
        private System.Windows.Forms.Button btnVehicleSearch;
        private System.Windows.Forms.Button btnDriverSearch;
        private System.Windows.Forms.Button btnDriverNew;
        private System.Windows.Forms.Label lblScanned;
        private System.Windows.Forms.TextBox txtScanned;
        private System.Windows.Forms.TextBox txtAnalysed;
        private System.Windows.Forms.NumericUpDown numAngle;
        private System.Windows.Forms.GroupBox rrGroupHeader3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAnalyse;
        private System.Windows.Forms.Button btnZoomOut;
        private System.Windows.Forms.Button btnZoomIn;
        private System.Windows.Forms.Label lblChartDate;
        private TM.Settings.rrPictureBox picImage;
        private System.Windows.Forms.TabControl tabDetails;
        private System.Windows.Forms.TabPage tabChart;
        private System.Windows.Forms.TabPage tabInfo;
        private System.Windows.Forms.GroupBox grpPlace;
        private System.Windows.Forms.GroupBox grpOdometer;
        private VelvoVex.Controls.DateTimeCtrl.rrDate rrChartDate;
        private System.Windows.Forms.Label lblCentreX;
        private System.Windows.Forms.NumericUpDown numCentreX;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.NumericUpDown numCentreY;
        private System.Windows.Forms.Label lblCentreY;
        private System.Windows.Forms.TextBox txtAuditedBy;
        private System.Windows.Forms.TextBox txtScannedBy;
        private System.Windows.Forms.TextBox txtAnalysedBy;
        private System.Windows.Forms.TextBox txtAudited;
        private System.Windows.Forms.Label lblAudited;
        private System.Windows.Forms.Button btnAudit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TextBox txtCenterField;
        private System.Windows.Forms.TextBox txtCenterFieldBy;        
        private TachoChartEventList tcEventList;
        private VelvoVex.Controls.Button.rrButtonToolBar btnSpinUp;
        private VelvoVex.Controls.Button.rrButtonToolBar btnSpinDown;
        private VelvoVex.Controls.Button.rrButtonToolBar btnSpinApply;
        private VelvoVex.Controls.Button.rrButtonToolBar btnSpinCancel;
        private System.Windows.Forms.Button btnSpinChart;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.TextBox txtScanner;
        private System.Windows.Forms.Label lblScanner;
        private System.Windows.Forms.Label lblTimeZone;
        private System.Windows.Forms.GroupBox rrGroupHeader1;
        private System.Windows.Forms.GroupBox rrGroupHeader4;
        private System.Windows.Forms.Button btnSaveToFile;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabEvents;
        private System.Windows.Forms.TabPage tabInfringe;
        private TachoChartInfringeList tcInfringeList;
        private System.Windows.Forms.Button btnReOrder;
        private System.Windows.Forms.TabPage tabVehicles;
        private System.Windows.Forms.TextBox txtDriverDepot;        
        private System.Windows.Forms.TextBox txtVehicleDepot;
        private System.Windows.Forms.Label label2;
        private TachoVehicleChangeList tcVehicleList;
        private VelvoVex.Controls.Button.rrButtonToolBar btnFlip;
        private VelvoVex.Controls.Button.rrButtonToolBar btnSpinCustom;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.TextBox txtChartTimeZone;
        private System.Windows.Forms.Label lblLockMessage;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuMenu;
        private System.Windows.Forms.MenuItem mnuNextChart;
        private System.Windows.Forms.MenuItem mnuPrevChart;
        private System.Windows.Forms.TextBox txtAnalysisMethod;
        private System.Windows.Forms.Label lblAnalysisMethod;
        private System.Windows.Forms.TabPage tabComment;
        private System.Windows.Forms.TabPage tabAgency;
        private System.Windows.Forms.TextBox txtComment;
        private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddbSite;
        private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddbAgency;
        private System.Windows.Forms.Label lblSite;
        private System.Windows.Forms.Label lblAgency;
        private System.Windows.Forms.Label lblAgencyDetails;
        private System.Windows.Forms.Panel panCommentTop;
        private System.Windows.Forms.Panel panComment;
        private System.Windows.Forms.CheckBox chkShowComment;
        private System.Windows.Forms.ContextMenu eventMenu;
        private System.Windows.Forms.MenuItem mnuAddDrive;
        private System.Windows.Forms.MenuItem mnuAddWork;
        private System.Windows.Forms.MenuItem mnuAddRest;
        private System.Windows.Forms.MenuItem mnuAddAvailability;
        private System.Windows.Forms.MenuItem mnuSeperator;
        private System.Windows.Forms.Button btnPage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartAnalyseForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.picImage = new TM.Settings.rrPictureBox();
            this.btnVehicleNew = new System.Windows.Forms.Button();
            this.ddbVehicle = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
            this.ddbDriver = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
            this.btnVehicleSearch = new System.Windows.Forms.Button();
            this.btnDriverSearch = new System.Windows.Forms.Button();
            this.btnDriverNew = new System.Windows.Forms.Button();
            this.lblScanned = new System.Windows.Forms.Label();
            this.lblChartDate = new System.Windows.Forms.Label();
            this.numDistance = new System.Windows.Forms.NumericUpDown();
            this.txtStartPlace = new System.Windows.Forms.TextBox();
            this.lblOdo = new System.Windows.Forms.Label();
            this.lblStartPlace = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.grhStart = new System.Windows.Forms.GroupBox();
            this.rrChartDate = new VelvoVex.Controls.DateTimeCtrl.rrDate();
            this.txtChartTimeZone = new System.Windows.Forms.TextBox();
            this.lblTimeZone = new System.Windows.Forms.Label();
            this.txtEndPlace = new System.Windows.Forms.TextBox();
            this.numStartOdo = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numEndOdo = new System.Windows.Forms.NumericUpDown();
            this.txtScanned = new System.Windows.Forms.TextBox();
            this.lblPlace = new System.Windows.Forms.Label();
            this.txtAnalysed = new System.Windows.Forms.TextBox();
            this.txtCenterField = new System.Windows.Forms.TextBox();
            this.lblStartOdo = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.rrGroupHeader2 = new System.Windows.Forms.GroupBox();
            this.txtDriverDepot = new System.Windows.Forms.TextBox();
            this.lblCentreX = new System.Windows.Forms.Label();
            this.numAngle = new System.Windows.Forms.NumericUpDown();
            this.rrGroupHeader3 = new System.Windows.Forms.GroupBox();
            this.txtVehicleDepot = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tabChart = new System.Windows.Forms.TabPage();
            this.rrGroupHeader4 = new System.Windows.Forms.GroupBox();
            this.rrGroupHeader1 = new System.Windows.Forms.GroupBox();
            this.tabComment = new System.Windows.Forms.TabPage();
            this.panComment = new System.Windows.Forms.Panel();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.panCommentTop = new System.Windows.Forms.Panel();
            this.chkShowComment = new System.Windows.Forms.CheckBox();
            this.tabVehicles = new System.Windows.Forms.TabPage();
            this.tcVehicleList = new Tacho.Analogue.TachoVehicleChangeList();
            this.label2 = new System.Windows.Forms.Label();
            this.tabAgency = new System.Windows.Forms.TabPage();
            this.ddbSite = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
            this.ddbAgency = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
            this.lblSite = new System.Windows.Forms.Label();
            this.lblAgency = new System.Windows.Forms.Label();
            this.lblAgencyDetails = new System.Windows.Forms.Label();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.txtAnalysisMethod = new System.Windows.Forms.TextBox();
            this.lblAnalysisMethod = new System.Windows.Forms.Label();
            this.btnReOrder = new System.Windows.Forms.Button();
            this.btnSaveToFile = new System.Windows.Forms.Button();
            this.lblScanner = new System.Windows.Forms.Label();
            this.lblAngle = new System.Windows.Forms.Label();
            this.lblCentreY = new System.Windows.Forms.Label();
            this.lblAudited = new System.Windows.Forms.Label();
            this.txtScannedBy = new System.Windows.Forms.TextBox();
            this.txtScanner = new System.Windows.Forms.TextBox();
            this.txtAuditedBy = new System.Windows.Forms.TextBox();
            this.txtCenterFieldBy = new System.Windows.Forms.TextBox();
            this.txtAudited = new System.Windows.Forms.TextBox();
            this.txtAnalysedBy = new System.Windows.Forms.TextBox();
            this.numCentreX = new System.Windows.Forms.NumericUpDown();
            this.numCentreY = new System.Windows.Forms.NumericUpDown();
            this.grpOdometer = new System.Windows.Forms.GroupBox();
            this.grpPlace = new System.Windows.Forms.GroupBox();
            this.btnAnalyse = new System.Windows.Forms.Button();
            this.btnZoomOut = new System.Windows.Forms.Button();
            this.btnZoomIn = new System.Windows.Forms.Button();
            this.btnPage = new System.Windows.Forms.Button();
            this.btnAudit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSpinChart = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnSpinUp = new VelvoVex.Controls.Button.rrButtonToolBar();
            this.btnSpinDown = new VelvoVex.Controls.Button.rrButtonToolBar();
            this.btnSpinApply = new VelvoVex.Controls.Button.rrButtonToolBar();
            this.btnSpinCancel = new VelvoVex.Controls.Button.rrButtonToolBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabEvents = new System.Windows.Forms.TabPage();
            this.tcEventList = new Tacho.Analogue.TachoChartEventList();
            this.tabInfringe = new System.Windows.Forms.TabPage();
            this.tcInfringeList = new Tacho.Analogue.TachoChartInfringeList();
            this.btnFlip = new VelvoVex.Controls.Button.rrButtonToolBar();
            this.btnSpinCustom = new VelvoVex.Controls.Button.rrButtonToolBar();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.lblLockMessage = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuNextChart = new System.Windows.Forms.MenuItem();
            this.mnuPrevChart = new System.Windows.Forms.MenuItem();
            this.eventMenu = new System.Windows.Forms.ContextMenu();
            this.mnuAddDrive = new System.Windows.Forms.MenuItem();
            this.mnuAddWork = new System.Windows.Forms.MenuItem();
            this.mnuAddRest = new System.Windows.Forms.MenuItem();
            this.mnuAddAvailability = new System.Windows.Forms.MenuItem();
            this.mnuSeperator = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).BeginInit();
            this.grhStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartOdo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndOdo)).BeginInit();
            this.rrGroupHeader2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).BeginInit();
            this.rrGroupHeader3.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tabChart.SuspendLayout();
            this.rrGroupHeader4.SuspendLayout();
            this.rrGroupHeader1.SuspendLayout();
            this.tabComment.SuspendLayout();
            this.panComment.SuspendLayout();
            this.panCommentTop.SuspendLayout();
            this.tabVehicles.SuspendLayout();
            this.tabAgency.SuspendLayout();
            this.tabInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCentreX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCentreY)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabEvents.SuspendLayout();
            this.tabInfringe.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCancel.Location = new System.Drawing.Point(808, 457);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // picImage
            // 
            this.picImage.AllowDragImage = true;
            this.picImage.AllowMouseRotate = false;
            this.picImage.AutoScroll = true;
            this.picImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.picImage.Image = null;
            this.picImage.Location = new System.Drawing.Point(0, 28);
            this.picImage.Name = "picImage";
            this.picImage.ShowAxis = true;
            this.picImage.Size = new System.Drawing.Size(576, 221);
            this.picImage.TabIndex = 16;
            this.picImage.DoubleClick += new System.EventHandler(this.picImage_DoubleClick);
            this.picImage.MenuPopup += new System.EventHandler(this.picImage_MenuPopup);
            this.picImage.PaintPicture += new System.Windows.Forms.PaintEventHandler(this.picImage_PaintPicture);
            // 
            // btnVehicleNew
            // 
            this.btnVehicleNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVehicleNew.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnVehicleNew.Location = new System.Drawing.Point(182, 44);
            this.btnVehicleNew.Name = "btnVehicleNew";
            this.btnVehicleNew.Size = new System.Drawing.Size(64, 20);
            this.btnVehicleNew.TabIndex = 8;
            this.btnVehicleNew.Text = "New";
            this.btnVehicleNew.UseVisualStyleBackColor = true;
            this.btnVehicleNew.Click += new System.EventHandler(this.btnVehicleNew_Click);
            // 
            // ddbVehicle
            // 
            this.ddbVehicle.BackColor = System.Drawing.SystemColors.Control;
            this.ddbVehicle.Location = new System.Drawing.Point(6, 20);
            this.ddbVehicle.Name = "ddbVehicle";
            this.ddbVehicle.ShowValidationWarning = false;
            this.ddbVehicle.Size = new System.Drawing.Size(168, 20);
            this.ddbVehicle.TabIndex = 6;
            this.ddbVehicle.ValidationMessage = "";
            this.ddbVehicle.ValueChanged += new System.EventHandler(this.ddbVehicle_ValueChanged);
            this.ddbVehicle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ddbVehicle_KeyDown);
            // 
            // ddbDriver
            // 
            this.ddbDriver.BackColor = System.Drawing.SystemColors.Control;
            this.ddbDriver.Location = new System.Drawing.Point(6, 20);
            this.ddbDriver.Name = "ddbDriver";
            this.ddbDriver.ShowValidationWarning = false;
            this.ddbDriver.Size = new System.Drawing.Size(168, 20);
            this.ddbDriver.TabIndex = 1;
            this.ddbDriver.ValidationMessage = "";
            this.ddbDriver.ValueChanged += new System.EventHandler(this.ddbDriver_ValueChanged);
            this.ddbDriver.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ddbDriver_KeyDown);
            // 
            // btnVehicleSearch
            // 
            this.btnVehicleSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVehicleSearch.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnVehicleSearch.Location = new System.Drawing.Point(182, 20);
            this.btnVehicleSearch.Name = "btnVehicleSearch";
            this.btnVehicleSearch.Size = new System.Drawing.Size(64, 20);
            this.btnVehicleSearch.TabIndex = 7;
            this.btnVehicleSearch.Text = "Search";
            this.btnVehicleSearch.UseVisualStyleBackColor = true;
            this.btnVehicleSearch.Click += new System.EventHandler(this.btnVehicleSearch_Click);
            // 
            // btnDriverSearch
            // 
            this.btnDriverSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDriverSearch.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDriverSearch.Location = new System.Drawing.Point(182, 20);
            this.btnDriverSearch.Name = "btnDriverSearch";
            this.btnDriverSearch.Size = new System.Drawing.Size(64, 20);
            this.btnDriverSearch.TabIndex = 2;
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
            this.btnDriverNew.TabIndex = 3;
            this.btnDriverNew.Text = "New";
            this.btnDriverNew.UseVisualStyleBackColor = true;
            this.btnDriverNew.Click += new System.EventHandler(this.btnDriverNew_Click);
            // 
            // lblScanned
            // 
            this.lblScanned.Location = new System.Drawing.Point(8, 16);
            this.lblScanned.Name = "lblScanned";
            this.lblScanned.Size = new System.Drawing.Size(100, 20);
            this.lblScanned.TabIndex = 1;
            this.lblScanned.Text = "Scanned:";
            this.lblScanned.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChartDate
            // 
            this.lblChartDate.Location = new System.Drawing.Point(6, 17);
            this.lblChartDate.Name = "lblChartDate";
            this.lblChartDate.Size = new System.Drawing.Size(114, 20);
            this.lblChartDate.TabIndex = 11;
            this.lblChartDate.Text = "Chart Date:";
            this.lblChartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numDistance
            // 
            this.numDistance.Enabled = false;
            this.numDistance.Location = new System.Drawing.Point(78, 65);
            this.numDistance.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numDistance.Name = "numDistance";
            this.numDistance.ReadOnly = true;
            this.numDistance.Size = new System.Drawing.Size(88, 21);
            this.numDistance.TabIndex = 26;
            // 
            // txtStartPlace
            // 
            this.txtStartPlace.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtStartPlace.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtStartPlace.Location = new System.Drawing.Point(78, 17);
            this.txtStartPlace.Name = "txtStartPlace";
            this.txtStartPlace.Size = new System.Drawing.Size(162, 21);
            this.txtStartPlace.TabIndex = 17;
            // 
            // lblOdo
            // 
            this.lblOdo.Location = new System.Drawing.Point(6, 17);
            this.lblOdo.Name = "lblOdo";
            this.lblOdo.Size = new System.Drawing.Size(72, 20);
            this.lblOdo.TabIndex = 21;
            this.lblOdo.Text = "Finish:";
            this.lblOdo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartPlace
            // 
            this.lblStartPlace.Location = new System.Drawing.Point(6, 17);
            this.lblStartPlace.Name = "lblStartPlace";
            this.lblStartPlace.Size = new System.Drawing.Size(72, 20);
            this.lblStartPlace.TabIndex = 16;
            this.lblStartPlace.Text = "Start:";
            this.lblStartPlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.TabIndex = 4;
            this.label6.Text = "Analysed:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grhStart
            // 
            this.grhStart.Controls.Add(this.rrChartDate);
            this.grhStart.Controls.Add(this.txtChartTimeZone);
            this.grhStart.Controls.Add(this.lblChartDate);
            this.grhStart.Controls.Add(this.lblTimeZone);
            this.grhStart.Location = new System.Drawing.Point(264, 4);
            this.grhStart.Name = "grhStart";
            this.grhStart.Size = new System.Drawing.Size(246, 73);
            this.grhStart.TabIndex = 10;
            this.grhStart.TabStop = false;
            this.grhStart.Text = "Chart Date";
            // 
            // rrChartDate
            // 
            this.rrChartDate.BackColor = System.Drawing.SystemColors.Control;
            this.rrChartDate.Location = new System.Drawing.Point(78, 17);
            this.rrChartDate.Name = "rrChartDate";
            this.rrChartDate.ShowButton = false;
            this.rrChartDate.ShowNullable = false;
            this.rrChartDate.ShowValidationWarning = false;
            this.rrChartDate.Size = new System.Drawing.Size(117, 20);
            this.rrChartDate.TabIndex = 12;
            this.rrChartDate.ValidationMessage = "";
            this.rrChartDate.Value = ((object)(resources.GetObject("rrChartDate.Value")));
            this.rrChartDate.ValueChanged += new System.EventHandler(this.rrChartDate_ValueChanged);
            // 
            // txtChartTimeZone
            // 
            this.txtChartTimeZone.Location = new System.Drawing.Point(78, 41);
            this.txtChartTimeZone.Name = "txtChartTimeZone";
            this.txtChartTimeZone.ReadOnly = true;
            this.txtChartTimeZone.Size = new System.Drawing.Size(162, 21);
            this.txtChartTimeZone.TabIndex = 14;
            this.txtChartTimeZone.TabStop = false;
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.Location = new System.Drawing.Point(6, 41);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(86, 20);
            this.lblTimeZone.TabIndex = 13;
            this.lblTimeZone.Text = "Time Zone:";
            this.lblTimeZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEndPlace
            // 
            this.txtEndPlace.AutoCompleteCustomSource.AddRange(new string[] {
            "a",
            "b",
            "x",
            "d",
            "e",
            "f",
            "f"});
            this.txtEndPlace.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtEndPlace.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtEndPlace.Location = new System.Drawing.Point(78, 41);
            this.txtEndPlace.Name = "txtEndPlace";
            this.txtEndPlace.Size = new System.Drawing.Size(162, 21);
            this.txtEndPlace.TabIndex = 19;
            this.txtEndPlace.Enter += new System.EventHandler(this.txtEndPlace_Enter);
            // 
            // numStartOdo
            // 
            this.numStartOdo.Location = new System.Drawing.Point(78, 41);
            this.numStartOdo.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numStartOdo.Name = "numStartOdo";
            this.numStartOdo.Size = new System.Drawing.Size(88, 21);
            this.numStartOdo.TabIndex = 24;
            this.numStartOdo.ValueChanged += new System.EventHandler(this.numStartOdo_ValueChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 71);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 20);
            this.label8.TabIndex = 7;
            this.label8.Text = "Center Populated:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numEndOdo
            // 
            this.numEndOdo.Location = new System.Drawing.Point(78, 17);
            this.numEndOdo.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numEndOdo.Name = "numEndOdo";
            this.numEndOdo.Size = new System.Drawing.Size(88, 21);
            this.numEndOdo.TabIndex = 22;
            this.numEndOdo.ValueChanged += new System.EventHandler(this.numEndOdo_ValueChanged);
            // 
            // txtScanned
            // 
            this.txtScanned.BackColor = System.Drawing.SystemColors.Control;
            this.txtScanned.Location = new System.Drawing.Point(120, 16);
            this.txtScanned.Name = "txtScanned";
            this.txtScanned.ReadOnly = true;
            this.txtScanned.Size = new System.Drawing.Size(144, 21);
            this.txtScanned.TabIndex = 2;
            this.txtScanned.TabStop = false;
            // 
            // lblPlace
            // 
            this.lblPlace.Location = new System.Drawing.Point(6, 41);
            this.lblPlace.Name = "lblPlace";
            this.lblPlace.Size = new System.Drawing.Size(72, 20);
            this.lblPlace.TabIndex = 18;
            this.lblPlace.Text = "Finish:";
            this.lblPlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAnalysed
            // 
            this.txtAnalysed.BackColor = System.Drawing.SystemColors.Control;
            this.txtAnalysed.Location = new System.Drawing.Point(120, 43);
            this.txtAnalysed.Name = "txtAnalysed";
            this.txtAnalysed.ReadOnly = true;
            this.txtAnalysed.Size = new System.Drawing.Size(144, 21);
            this.txtAnalysed.TabIndex = 5;
            this.txtAnalysed.TabStop = false;
            // 
            // txtCenterField
            // 
            this.txtCenterField.BackColor = System.Drawing.SystemColors.Control;
            this.txtCenterField.Location = new System.Drawing.Point(120, 71);
            this.txtCenterField.Name = "txtCenterField";
            this.txtCenterField.ReadOnly = true;
            this.txtCenterField.Size = new System.Drawing.Size(144, 21);
            this.txtCenterField.TabIndex = 8;
            this.txtCenterField.TabStop = false;
            // 
            // lblStartOdo
            // 
            this.lblStartOdo.Location = new System.Drawing.Point(6, 41);
            this.lblStartOdo.Name = "lblStartOdo";
            this.lblStartOdo.Size = new System.Drawing.Size(72, 20);
            this.lblStartOdo.TabIndex = 23;
            this.lblStartOdo.Text = "Start:";
            this.lblStartOdo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(6, 65);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(72, 20);
            this.lblDistance.TabIndex = 25;
            this.lblDistance.Text = "Distance:";
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rrGroupHeader2
            // 
            this.rrGroupHeader2.Controls.Add(this.ddbDriver);
            this.rrGroupHeader2.Controls.Add(this.txtDriverDepot);
            this.rrGroupHeader2.Controls.Add(this.btnDriverNew);
            this.rrGroupHeader2.Controls.Add(this.btnDriverSearch);
            this.rrGroupHeader2.Location = new System.Drawing.Point(4, 4);
            this.rrGroupHeader2.Name = "rrGroupHeader2";
            this.rrGroupHeader2.Size = new System.Drawing.Size(254, 73);
            this.rrGroupHeader2.TabIndex = 0;
            this.rrGroupHeader2.TabStop = false;
            this.rrGroupHeader2.Text = "Driver";
            // 
            // txtDriverDepot
            // 
            this.txtDriverDepot.BackColor = System.Drawing.SystemColors.Control;
            this.txtDriverDepot.Location = new System.Drawing.Point(6, 44);
            this.txtDriverDepot.Name = "txtDriverDepot";
            this.txtDriverDepot.ReadOnly = true;
            this.txtDriverDepot.Size = new System.Drawing.Size(168, 21);
            this.txtDriverDepot.TabIndex = 4;
            this.txtDriverDepot.TabStop = false;
            // 
            // lblCentreX
            // 
            this.lblCentreX.Location = new System.Drawing.Point(432, 43);
            this.lblCentreX.Name = "lblCentreX";
            this.lblCentreX.Size = new System.Drawing.Size(72, 20);
            this.lblCentreX.TabIndex = 14;
            this.lblCentreX.Text = "Centre X:";
            this.lblCentreX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numAngle
            // 
            this.numAngle.DecimalPlaces = 3;
            this.numAngle.Location = new System.Drawing.Point(544, 97);
            this.numAngle.Name = "numAngle";
            this.numAngle.ReadOnly = true;
            this.numAngle.Size = new System.Drawing.Size(136, 21);
            this.numAngle.TabIndex = 21;
            // 
            // rrGroupHeader3
            // 
            this.rrGroupHeader3.Controls.Add(this.txtVehicleDepot);
            this.rrGroupHeader3.Controls.Add(this.ddbVehicle);
            this.rrGroupHeader3.Controls.Add(this.btnVehicleSearch);
            this.rrGroupHeader3.Controls.Add(this.btnVehicleNew);
            this.rrGroupHeader3.Location = new System.Drawing.Point(4, 83);
            this.rrGroupHeader3.Name = "rrGroupHeader3";
            this.rrGroupHeader3.Size = new System.Drawing.Size(254, 73);
            this.rrGroupHeader3.TabIndex = 5;
            this.rrGroupHeader3.TabStop = false;
            this.rrGroupHeader3.Text = "Vehicle";
            // 
            // txtVehicleDepot
            // 
            this.txtVehicleDepot.BackColor = System.Drawing.SystemColors.Control;
            this.txtVehicleDepot.Location = new System.Drawing.Point(6, 44);
            this.txtVehicleDepot.Name = "txtVehicleDepot";
            this.txtVehicleDepot.ReadOnly = true;
            this.txtVehicleDepot.Size = new System.Drawing.Size(168, 21);
            this.txtVehicleDepot.TabIndex = 9;
            this.txtVehicleDepot.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOk.Location = new System.Drawing.Point(712, 457);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 23);
            this.btnOk.TabIndex = 17;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.tabChart);
            this.tabDetails.Controls.Add(this.tabComment);
            this.tabDetails.Controls.Add(this.tabVehicles);
            this.tabDetails.Controls.Add(this.tabAgency);
            this.tabDetails.Controls.Add(this.tabInfo);
            this.tabDetails.Location = new System.Drawing.Point(96, 8);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(716, 186);
            this.tabDetails.TabIndex = 7;
            // 
            // tabChart
            // 
            this.tabChart.Controls.Add(this.rrGroupHeader4);
            this.tabChart.Controls.Add(this.rrGroupHeader1);
            this.tabChart.Controls.Add(this.rrGroupHeader2);
            this.tabChart.Controls.Add(this.rrGroupHeader3);
            this.tabChart.Controls.Add(this.grhStart);
            this.tabChart.Location = new System.Drawing.Point(4, 22);
            this.tabChart.Name = "tabChart";
            this.tabChart.Size = new System.Drawing.Size(708, 160);
            this.tabChart.TabIndex = 0;
            this.tabChart.Text = "Details";
            // 
            // rrGroupHeader4
            // 
            this.rrGroupHeader4.Controls.Add(this.lblOdo);
            this.rrGroupHeader4.Controls.Add(this.numDistance);
            this.rrGroupHeader4.Controls.Add(this.lblDistance);
            this.rrGroupHeader4.Controls.Add(this.lblStartOdo);
            this.rrGroupHeader4.Controls.Add(this.numEndOdo);
            this.rrGroupHeader4.Controls.Add(this.numStartOdo);
            this.rrGroupHeader4.Location = new System.Drawing.Point(516, 4);
            this.rrGroupHeader4.Name = "rrGroupHeader4";
            this.rrGroupHeader4.Size = new System.Drawing.Size(180, 152);
            this.rrGroupHeader4.TabIndex = 20;
            this.rrGroupHeader4.TabStop = false;
            this.rrGroupHeader4.Text = "Odometer";
            // 
            // rrGroupHeader1
            // 
            this.rrGroupHeader1.Controls.Add(this.lblStartPlace);
            this.rrGroupHeader1.Controls.Add(this.txtStartPlace);
            this.rrGroupHeader1.Controls.Add(this.lblPlace);
            this.rrGroupHeader1.Controls.Add(this.txtEndPlace);
            this.rrGroupHeader1.Location = new System.Drawing.Point(264, 83);
            this.rrGroupHeader1.Name = "rrGroupHeader1";
            this.rrGroupHeader1.Size = new System.Drawing.Size(246, 73);
            this.rrGroupHeader1.TabIndex = 15;
            this.rrGroupHeader1.TabStop = false;
            this.rrGroupHeader1.Text = "Place";
            // 
            // tabComment
            // 
            this.tabComment.Controls.Add(this.panComment);
            this.tabComment.Controls.Add(this.panCommentTop);
            this.tabComment.Location = new System.Drawing.Point(4, 22);
            this.tabComment.Name = "tabComment";
            this.tabComment.Size = new System.Drawing.Size(708, 160);
            this.tabComment.TabIndex = 3;
            this.tabComment.Text = "Comment";
            // 
            // panComment
            // 
            this.panComment.Controls.Add(this.txtComment);
            this.panComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panComment.Location = new System.Drawing.Point(0, 24);
            this.panComment.Name = "panComment";
            this.panComment.Size = new System.Drawing.Size(708, 136);
            this.panComment.TabIndex = 20;
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtComment.Location = new System.Drawing.Point(0, 0);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.Size = new System.Drawing.Size(708, 136);
            this.txtComment.TabIndex = 18;
            // 
            // panCommentTop
            // 
            this.panCommentTop.Controls.Add(this.chkShowComment);
            this.panCommentTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panCommentTop.Location = new System.Drawing.Point(0, 0);
            this.panCommentTop.Name = "panCommentTop";
            this.panCommentTop.Size = new System.Drawing.Size(708, 24);
            this.panCommentTop.TabIndex = 19;
            // 
            // chkShowComment
            // 
            this.chkShowComment.Location = new System.Drawing.Point(0, 0);
            this.chkShowComment.Name = "chkShowComment";
            this.chkShowComment.Size = new System.Drawing.Size(352, 24);
            this.chkShowComment.TabIndex = 0;
            this.chkShowComment.Text = "Show Comment on Infringement Letter";
            // 
            // tabVehicles
            // 
            this.tabVehicles.BackColor = System.Drawing.SystemColors.Control;
            this.tabVehicles.Controls.Add(this.tcVehicleList);
            this.tabVehicles.Controls.Add(this.label2);
            this.tabVehicles.Location = new System.Drawing.Point(4, 22);
            this.tabVehicles.Name = "tabVehicles";
            this.tabVehicles.Size = new System.Drawing.Size(708, 160);
            this.tabVehicles.TabIndex = 2;
            this.tabVehicles.Text = "Additional Vehicles";
            // 
            // tcVehicleList
            // 
            this.tcVehicleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcVehicleList.BackColor = System.Drawing.SystemColors.Control;
            this.tcVehicleList.Location = new System.Drawing.Point(8, 24);
            this.tcVehicleList.Name = "tcVehicleList";
            this.tcVehicleList.Size = new System.Drawing.Size(692, 130);
            this.tcVehicleList.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(80, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(320, 20);
            this.label2.TabIndex = 26;
            this.label2.Text = "Record of Vehicle changes:";
            // 
            // tabAgency
            // 
            this.tabAgency.Controls.Add(this.ddbSite);
            this.tabAgency.Controls.Add(this.ddbAgency);
            this.tabAgency.Controls.Add(this.lblSite);
            this.tabAgency.Controls.Add(this.lblAgency);
            this.tabAgency.Controls.Add(this.lblAgencyDetails);
            this.tabAgency.Location = new System.Drawing.Point(4, 22);
            this.tabAgency.Name = "tabAgency";
            this.tabAgency.Size = new System.Drawing.Size(708, 160);
            this.tabAgency.TabIndex = 4;
            this.tabAgency.Text = "Agency Details";
            // 
            // ddbSite
            // 
            this.ddbSite.BackColor = System.Drawing.SystemColors.Control;
            this.ddbSite.Location = new System.Drawing.Point(128, 72);
            this.ddbSite.Name = "ddbSite";
            this.ddbSite.ShowValidationWarning = false;
            this.ddbSite.Size = new System.Drawing.Size(184, 20);
            this.ddbSite.TabIndex = 30;
            this.ddbSite.ValidationMessage = "";
            // 
            // ddbAgency
            // 
            this.ddbAgency.BackColor = System.Drawing.SystemColors.Control;
            this.ddbAgency.Location = new System.Drawing.Point(128, 48);
            this.ddbAgency.Name = "ddbAgency";
            this.ddbAgency.ShowValidationWarning = false;
            this.ddbAgency.Size = new System.Drawing.Size(184, 20);
            this.ddbAgency.TabIndex = 29;
            this.ddbAgency.ValidationMessage = "";
            // 
            // lblSite
            // 
            this.lblSite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSite.Font = new System.Drawing.Font("Verdana", 8.5F);
            this.lblSite.Location = new System.Drawing.Point(24, 72);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(116, 20);
            this.lblSite.TabIndex = 28;
            this.lblSite.Text = "Site:";
            this.lblSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSite.UseMnemonic = false;
            // 
            // lblAgency
            // 
            this.lblAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAgency.Font = new System.Drawing.Font("Verdana", 8.5F);
            this.lblAgency.Location = new System.Drawing.Point(24, 48);
            this.lblAgency.Name = "lblAgency";
            this.lblAgency.Size = new System.Drawing.Size(116, 20);
            this.lblAgency.TabIndex = 27;
            this.lblAgency.Text = "Agency:";
            this.lblAgency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAgency.UseMnemonic = false;
            // 
            // lblAgencyDetails
            // 
            this.lblAgencyDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAgencyDetails.Font = new System.Drawing.Font("Verdana", 8.5F);
            this.lblAgencyDetails.Location = new System.Drawing.Point(8, 8);
            this.lblAgencyDetails.Name = "lblAgencyDetails";
            this.lblAgencyDetails.Size = new System.Drawing.Size(652, 32);
            this.lblAgencyDetails.TabIndex = 26;
            this.lblAgencyDetails.Text = "Agency Details";
            this.lblAgencyDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAgencyDetails.UseMnemonic = false;
            // 
            // tabInfo
            // 
            this.tabInfo.BackColor = System.Drawing.SystemColors.Control;
            this.tabInfo.Controls.Add(this.txtAnalysisMethod);
            this.tabInfo.Controls.Add(this.lblAnalysisMethod);
            this.tabInfo.Controls.Add(this.btnReOrder);
            this.tabInfo.Controls.Add(this.btnSaveToFile);
            this.tabInfo.Controls.Add(this.lblScanner);
            this.tabInfo.Controls.Add(this.lblAngle);
            this.tabInfo.Controls.Add(this.lblCentreY);
            this.tabInfo.Controls.Add(this.lblAudited);
            this.tabInfo.Controls.Add(this.numAngle);
            this.tabInfo.Controls.Add(this.label8);
            this.tabInfo.Controls.Add(this.txtScanned);
            this.tabInfo.Controls.Add(this.txtAnalysed);
            this.tabInfo.Controls.Add(this.txtCenterField);
            this.tabInfo.Controls.Add(this.label6);
            this.tabInfo.Controls.Add(this.lblScanned);
            this.tabInfo.Controls.Add(this.lblCentreX);
            this.tabInfo.Controls.Add(this.txtScannedBy);
            this.tabInfo.Controls.Add(this.txtScanner);
            this.tabInfo.Controls.Add(this.txtAuditedBy);
            this.tabInfo.Controls.Add(this.txtCenterFieldBy);
            this.tabInfo.Controls.Add(this.txtAudited);
            this.tabInfo.Controls.Add(this.txtAnalysedBy);
            this.tabInfo.Controls.Add(this.numCentreX);
            this.tabInfo.Controls.Add(this.numCentreY);
            this.tabInfo.Location = new System.Drawing.Point(4, 22);
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.Size = new System.Drawing.Size(708, 160);
            this.tabInfo.TabIndex = 1;
            this.tabInfo.Text = "Information";
            // 
            // txtAnalysisMethod
            // 
            this.txtAnalysisMethod.BackColor = System.Drawing.SystemColors.Control;
            this.txtAnalysisMethod.Location = new System.Drawing.Point(544, 16);
            this.txtAnalysisMethod.Name = "txtAnalysisMethod";
            this.txtAnalysisMethod.ReadOnly = true;
            this.txtAnalysisMethod.Size = new System.Drawing.Size(136, 21);
            this.txtAnalysisMethod.TabIndex = 25;
            this.txtAnalysisMethod.TabStop = false;
            // 
            // lblAnalysisMethod
            // 
            this.lblAnalysisMethod.Location = new System.Drawing.Point(432, 16);
            this.lblAnalysisMethod.Name = "lblAnalysisMethod";
            this.lblAnalysisMethod.Size = new System.Drawing.Size(112, 20);
            this.lblAnalysisMethod.TabIndex = 24;
            this.lblAnalysisMethod.Text = "Analysis Method:";
            this.lblAnalysisMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnReOrder
            // 
            this.btnReOrder.BackColor = System.Drawing.SystemColors.Control;
            this.btnReOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReOrder.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnReOrder.Location = new System.Drawing.Point(560, 124);
            this.btnReOrder.Name = "btnReOrder";
            this.btnReOrder.Size = new System.Drawing.Size(120, 23);
            this.btnReOrder.TabIndex = 23;
            this.btnReOrder.Text = "Flip Chart Pages";
            this.btnReOrder.UseVisualStyleBackColor = true;
            this.btnReOrder.Click += new System.EventHandler(this.btnReOrder_Click);
            // 
            // btnSaveToFile
            // 
            this.btnSaveToFile.BackColor = System.Drawing.SystemColors.Control;
            this.btnSaveToFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveToFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSaveToFile.Location = new System.Drawing.Point(432, 124);
            this.btnSaveToFile.Name = "btnSaveToFile";
            this.btnSaveToFile.Size = new System.Drawing.Size(120, 23);
            this.btnSaveToFile.TabIndex = 22;
            this.btnSaveToFile.Text = "Save to file";
            this.btnSaveToFile.UseVisualStyleBackColor = true;
            this.btnSaveToFile.Click += new System.EventHandler(this.btnSaveToFile_Click);
            // 
            // lblScanner
            // 
            this.lblScanner.Location = new System.Drawing.Point(8, 126);
            this.lblScanner.Name = "lblScanner";
            this.lblScanner.Size = new System.Drawing.Size(100, 20);
            this.lblScanner.TabIndex = 20;
            this.lblScanner.Text = "Scanner:";
            this.lblScanner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAngle
            // 
            this.lblAngle.Location = new System.Drawing.Point(432, 97);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(72, 20);
            this.lblAngle.TabIndex = 18;
            this.lblAngle.Text = "Angle:";
            this.lblAngle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCentreY
            // 
            this.lblCentreY.Location = new System.Drawing.Point(432, 70);
            this.lblCentreY.Name = "lblCentreY";
            this.lblCentreY.Size = new System.Drawing.Size(72, 20);
            this.lblCentreY.TabIndex = 16;
            this.lblCentreY.Text = "Centre Y:";
            this.lblCentreY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAudited
            // 
            this.lblAudited.Location = new System.Drawing.Point(8, 98);
            this.lblAudited.Name = "lblAudited";
            this.lblAudited.Size = new System.Drawing.Size(100, 20);
            this.lblAudited.TabIndex = 10;
            this.lblAudited.Text = "Audited:";
            this.lblAudited.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtScannedBy
            // 
            this.txtScannedBy.BackColor = System.Drawing.SystemColors.Control;
            this.txtScannedBy.Location = new System.Drawing.Point(272, 16);
            this.txtScannedBy.Name = "txtScannedBy";
            this.txtScannedBy.ReadOnly = true;
            this.txtScannedBy.Size = new System.Drawing.Size(144, 21);
            this.txtScannedBy.TabIndex = 3;
            this.txtScannedBy.TabStop = false;
            // 
            // txtScanner
            // 
            this.txtScanner.BackColor = System.Drawing.SystemColors.Control;
            this.txtScanner.Location = new System.Drawing.Point(120, 126);
            this.txtScanner.Name = "txtScanner";
            this.txtScanner.ReadOnly = true;
            this.txtScanner.Size = new System.Drawing.Size(296, 21);
            this.txtScanner.TabIndex = 21;
            this.txtScanner.TabStop = false;
            // 
            // txtAuditedBy
            // 
            this.txtAuditedBy.BackColor = System.Drawing.SystemColors.Control;
            this.txtAuditedBy.Location = new System.Drawing.Point(272, 98);
            this.txtAuditedBy.Name = "txtAuditedBy";
            this.txtAuditedBy.ReadOnly = true;
            this.txtAuditedBy.Size = new System.Drawing.Size(144, 21);
            this.txtAuditedBy.TabIndex = 12;
            this.txtAuditedBy.TabStop = false;
            // 
            // txtCenterFieldBy
            // 
            this.txtCenterFieldBy.BackColor = System.Drawing.SystemColors.Control;
            this.txtCenterFieldBy.Location = new System.Drawing.Point(272, 71);
            this.txtCenterFieldBy.Name = "txtCenterFieldBy";
            this.txtCenterFieldBy.ReadOnly = true;
            this.txtCenterFieldBy.Size = new System.Drawing.Size(144, 21);
            this.txtCenterFieldBy.TabIndex = 9;
            this.txtCenterFieldBy.TabStop = false;
            // 
            // txtAudited
            // 
            this.txtAudited.BackColor = System.Drawing.SystemColors.Control;
            this.txtAudited.Location = new System.Drawing.Point(120, 98);
            this.txtAudited.Name = "txtAudited";
            this.txtAudited.ReadOnly = true;
            this.txtAudited.Size = new System.Drawing.Size(144, 21);
            this.txtAudited.TabIndex = 11;
            this.txtAudited.TabStop = false;
            // 
            // txtAnalysedBy
            // 
            this.txtAnalysedBy.BackColor = System.Drawing.SystemColors.Control;
            this.txtAnalysedBy.Location = new System.Drawing.Point(272, 43);
            this.txtAnalysedBy.Name = "txtAnalysedBy";
            this.txtAnalysedBy.ReadOnly = true;
            this.txtAnalysedBy.Size = new System.Drawing.Size(144, 21);
            this.txtAnalysedBy.TabIndex = 6;
            this.txtAnalysedBy.TabStop = false;
            // 
            // numCentreX
            // 
            this.numCentreX.Location = new System.Drawing.Point(544, 43);
            this.numCentreX.Name = "numCentreX";
            this.numCentreX.ReadOnly = true;
            this.numCentreX.Size = new System.Drawing.Size(136, 21);
            this.numCentreX.TabIndex = 0;
            // 
            // numCentreY
            // 
            this.numCentreY.Location = new System.Drawing.Point(544, 70);
            this.numCentreY.Name = "numCentreY";
            this.numCentreY.ReadOnly = true;
            this.numCentreY.Size = new System.Drawing.Size(136, 21);
            this.numCentreY.TabIndex = 0;
            // 
            // grpOdometer
            // 
            this.grpOdometer.Location = new System.Drawing.Point(520, 8);
            this.grpOdometer.Name = "grpOdometer";
            this.grpOdometer.Size = new System.Drawing.Size(160, 16);
            this.grpOdometer.TabIndex = 20;
            this.grpOdometer.TabStop = false;
            this.grpOdometer.Text = "Header";
            // 
            // grpPlace
            // 
            this.grpPlace.Location = new System.Drawing.Point(264, 72);
            this.grpPlace.Name = "grpPlace";
            this.grpPlace.Size = new System.Drawing.Size(240, 16);
            this.grpPlace.TabIndex = 15;
            this.grpPlace.TabStop = false;
            this.grpPlace.Text = "Header";
            // 
            // btnAnalyse
            // 
            this.btnAnalyse.BackColor = System.Drawing.SystemColors.Control;
            this.btnAnalyse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAnalyse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnAnalyse.Location = new System.Drawing.Point(8, 32);
            this.btnAnalyse.Name = "btnAnalyse";
            this.btnAnalyse.Size = new System.Drawing.Size(80, 23);
            this.btnAnalyse.TabIndex = 0;
            this.btnAnalyse.Text = "Analyse";
            this.btnAnalyse.UseVisualStyleBackColor = true;
            this.btnAnalyse.Click += new System.EventHandler(this.btnAnalyse_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomOut.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnZoomOut.Location = new System.Drawing.Point(208, 2);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(96, 23);
            this.btnZoomOut.TabIndex = 15;
            this.btnZoomOut.Text = "Zoom-";
            this.btnZoomOut.UseVisualStyleBackColor = true;
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.BackColor = System.Drawing.SystemColors.Control;
            this.btnZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomIn.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnZoomIn.Location = new System.Drawing.Point(104, 2);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(96, 23);
            this.btnZoomIn.TabIndex = 14;
            this.btnZoomIn.Text = "Zoom+";
            this.btnZoomIn.UseVisualStyleBackColor = true;
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // btnPage
            // 
            this.btnPage.BackColor = System.Drawing.SystemColors.Control;
            this.btnPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPage.Enabled = false;
            this.btnPage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnPage.Location = new System.Drawing.Point(0, 2);
            this.btnPage.Name = "btnPage";
            this.btnPage.Size = new System.Drawing.Size(96, 23);
            this.btnPage.TabIndex = 11;
            this.btnPage.Text = "View Back";
            this.btnPage.UseVisualStyleBackColor = true;
            this.btnPage.Click += new System.EventHandler(this.btnPageBack_Click);
            // 
            // btnAudit
            // 
            this.btnAudit.BackColor = System.Drawing.SystemColors.Control;
            this.btnAudit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAudit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnAudit.Location = new System.Drawing.Point(8, 90);
            this.btnAudit.Name = "btnAudit";
            this.btnAudit.Size = new System.Drawing.Size(80, 23);
            this.btnAudit.TabIndex = 2;
            this.btnAudit.Text = "Audit";
            this.btnAudit.UseVisualStyleBackColor = true;
            this.btnAudit.Click += new System.EventHandler(this.btnAudit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDelete.Location = new System.Drawing.Point(8, 148);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(80, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSpinChart
            // 
            this.btnSpinChart.BackColor = System.Drawing.SystemColors.Control;
            this.btnSpinChart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSpinChart.Enabled = false;
            this.btnSpinChart.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSpinChart.Location = new System.Drawing.Point(8, 61);
            this.btnSpinChart.Name = "btnSpinChart";
            this.btnSpinChart.Size = new System.Drawing.Size(80, 23);
            this.btnSpinChart.TabIndex = 1;
            this.btnSpinChart.Text = "Spin Chart";
            this.btnSpinChart.UseVisualStyleBackColor = true;
            this.btnSpinChart.Click += new System.EventHandler(this.btnSpinChart_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.SystemColors.Control;
            this.btnSubmit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubmit.Enabled = false;
            this.btnSubmit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSubmit.Location = new System.Drawing.Point(8, 119);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(80, 23);
            this.btnSubmit.TabIndex = 3;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            // 
            // btnSpinUp
            // 
            this.btnSpinUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpinUp.BackColor = System.Drawing.SystemColors.Control;
            this.btnSpinUp.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnSpinUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSpinUp.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSpinUp.Location = new System.Drawing.Point(480, 40);
            this.btnSpinUp.Name = "btnSpinUp";
            this.btnSpinUp.Pushable = false;
            this.btnSpinUp.Pushed = false;
            this.btnSpinUp.ShowText = true;
            this.btnSpinUp.Size = new System.Drawing.Size(88, 23);
            this.btnSpinUp.StGeorge = false;
            this.btnSpinUp.TabIndex = 19;
            this.btnSpinUp.Text = "Spin Up";
            this.btnSpinUp.UseVisualStyleBackColor = false;
            this.btnSpinUp.Visible = false;
            this.btnSpinUp.Click += new System.EventHandler(this.btnSpinUp_Click);
            // 
            // btnSpinDown
            // 
            this.btnSpinDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpinDown.BackColor = System.Drawing.SystemColors.Control;
            this.btnSpinDown.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnSpinDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSpinDown.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSpinDown.Location = new System.Drawing.Point(480, 185);
            this.btnSpinDown.Name = "btnSpinDown";
            this.btnSpinDown.Pushable = false;
            this.btnSpinDown.Pushed = false;
            this.btnSpinDown.ShowText = true;
            this.btnSpinDown.Size = new System.Drawing.Size(88, 23);
            this.btnSpinDown.StGeorge = false;
            this.btnSpinDown.TabIndex = 20;
            this.btnSpinDown.Text = "Spin Down";
            this.btnSpinDown.UseVisualStyleBackColor = false;
            this.btnSpinDown.Visible = false;
            this.btnSpinDown.Click += new System.EventHandler(this.btnSpinDown_Click);
            // 
            // btnSpinApply
            // 
            this.btnSpinApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpinApply.BackColor = System.Drawing.SystemColors.Control;
            this.btnSpinApply.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnSpinApply.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSpinApply.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSpinApply.Location = new System.Drawing.Point(384, 217);
            this.btnSpinApply.Name = "btnSpinApply";
            this.btnSpinApply.Pushable = false;
            this.btnSpinApply.Pushed = false;
            this.btnSpinApply.ShowText = true;
            this.btnSpinApply.Size = new System.Drawing.Size(88, 23);
            this.btnSpinApply.StGeorge = false;
            this.btnSpinApply.TabIndex = 21;
            this.btnSpinApply.Text = "Apply";
            this.btnSpinApply.UseVisualStyleBackColor = false;
            this.btnSpinApply.Visible = false;
            this.btnSpinApply.Click += new System.EventHandler(this.btnSpinApply_Click);
            // 
            // btnSpinCancel
            // 
            this.btnSpinCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpinCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnSpinCancel.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnSpinCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSpinCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSpinCancel.Location = new System.Drawing.Point(480, 217);
            this.btnSpinCancel.Name = "btnSpinCancel";
            this.btnSpinCancel.Pushable = false;
            this.btnSpinCancel.Pushed = false;
            this.btnSpinCancel.ShowText = true;
            this.btnSpinCancel.Size = new System.Drawing.Size(88, 23);
            this.btnSpinCancel.StGeorge = false;
            this.btnSpinCancel.TabIndex = 22;
            this.btnSpinCancel.Text = "Cancel";
            this.btnSpinCancel.UseVisualStyleBackColor = false;
            this.btnSpinCancel.Visible = false;
            this.btnSpinCancel.Click += new System.EventHandler(this.btnSpinCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControl1.Controls.Add(this.tabEvents);
            this.tabControl1.Controls.Add(this.tabInfringe);
            this.tabControl1.Location = new System.Drawing.Point(8, 200);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(304, 249);
            this.tabControl1.TabIndex = 29;
            // 
            // tabEvents
            // 
            this.tabEvents.Controls.Add(this.tcEventList);
            this.tabEvents.Location = new System.Drawing.Point(4, 22);
            this.tabEvents.Name = "tabEvents";
            this.tabEvents.Size = new System.Drawing.Size(296, 223);
            this.tabEvents.TabIndex = 0;
            this.tabEvents.Text = "Events";
            // 
            // tcEventList
            // 
            this.tcEventList.BackColor = System.Drawing.SystemColors.Control;
            this.tcEventList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcEventList.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcEventList.Location = new System.Drawing.Point(0, 0);
            this.tcEventList.Name = "tcEventList";
            this.tcEventList.Size = new System.Drawing.Size(296, 223);
            this.tcEventList.TabIndex = 9;
            this.tcEventList.AutoAnalyseClick += new System.EventHandler(this.tcEventList_AutoAnalyseClick);
            this.tcEventList.ModeMisuseClick += new System.EventHandler(this.tcEventList_ModeMisuseClick);
            this.tcEventList.ManualAnalyseClick += new System.EventHandler(this.tcEventList_ManualAnalyseClick);
            // 
            // tabInfringe
            // 
            this.tabInfringe.Controls.Add(this.tcInfringeList);
            this.tabInfringe.Location = new System.Drawing.Point(4, 22);
            this.tabInfringe.Name = "tabInfringe";
            this.tabInfringe.Size = new System.Drawing.Size(296, 244);
            this.tabInfringe.TabIndex = 1;
            this.tabInfringe.Text = "Infringements";
            // 
            // tcInfringeList
            // 
            this.tcInfringeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcInfringeList.BackColor = System.Drawing.SystemColors.Control;
            this.tcInfringeList.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcInfringeList.Location = new System.Drawing.Point(0, 0);
            this.tcInfringeList.Name = "tcInfringeList";
            this.tcInfringeList.Size = new System.Drawing.Size(296, 304);
            this.tcInfringeList.TabIndex = 0;
            // 
            // btnFlip
            // 
            this.btnFlip.BackColor = System.Drawing.SystemColors.Control;
            this.btnFlip.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnFlip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFlip.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnFlip.Location = new System.Drawing.Point(8, 40);
            this.btnFlip.Name = "btnFlip";
            this.btnFlip.Pushable = false;
            this.btnFlip.Pushed = false;
            this.btnFlip.ShowText = true;
            this.btnFlip.Size = new System.Drawing.Size(88, 23);
            this.btnFlip.StGeorge = false;
            this.btnFlip.TabIndex = 30;
            this.btnFlip.Text = "Flip";
            this.btnFlip.UseVisualStyleBackColor = false;
            this.btnFlip.Visible = false;
            this.btnFlip.Click += new System.EventHandler(this.btnFlip_Click);
            // 
            // btnSpinCustom
            // 
            this.btnSpinCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSpinCustom.BackColor = System.Drawing.SystemColors.Control;
            this.btnSpinCustom.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnSpinCustom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSpinCustom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSpinCustom.Location = new System.Drawing.Point(8, 217);
            this.btnSpinCustom.Name = "btnSpinCustom";
            this.btnSpinCustom.Pushable = false;
            this.btnSpinCustom.Pushed = false;
            this.btnSpinCustom.ShowText = true;
            this.btnSpinCustom.Size = new System.Drawing.Size(88, 23);
            this.btnSpinCustom.StGeorge = false;
            this.btnSpinCustom.TabIndex = 31;
            this.btnSpinCustom.Text = "Custom Spin";
            this.btnSpinCustom.UseVisualStyleBackColor = false;
            this.btnSpinCustom.Visible = false;
            this.btnSpinCustom.Click += new System.EventHandler(this.btnSpinCustom_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.Enabled = false;
            this.btnPrevious.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnPrevious.Location = new System.Drawing.Point(8, 457);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(88, 23);
            this.btnPrevious.TabIndex = 32;
            this.btnPrevious.Text = "<< Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Enabled = false;
            this.btnNext.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnNext.Location = new System.Drawing.Point(104, 457);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(88, 23);
            this.btnNext.TabIndex = 33;
            this.btnNext.Text = "Next >>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblLockMessage
            // 
            this.lblLockMessage.BackColor = System.Drawing.Color.LightBlue;
            this.lblLockMessage.Location = new System.Drawing.Point(320, 520);
            this.lblLockMessage.Name = "lblLockMessage";
            this.lblLockMessage.Size = new System.Drawing.Size(112, 24);
            this.lblLockMessage.TabIndex = 34;
            this.lblLockMessage.Text = "lblLockMessage";
            this.lblLockMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLockMessage.Visible = false;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuMenu});
            // 
            // mnuMenu
            // 
            this.mnuMenu.Index = 0;
            this.mnuMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNextChart,
            this.mnuPrevChart});
            this.mnuMenu.Text = "Menu";
            this.mnuMenu.Visible = false;
            // 
            // mnuNextChart
            // 
            this.mnuNextChart.Index = 0;
            this.mnuNextChart.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.mnuNextChart.Text = "Next Chart";
            this.mnuNextChart.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // mnuPrevChart
            // 
            this.mnuPrevChart.Index = 1;
            this.mnuPrevChart.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.mnuPrevChart.Text = "Previous Chart";
            this.mnuPrevChart.Click += new System.EventHandler(this.btnPrevious_Click);
            //
            // eventMenu
            //
            this.eventMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAddDrive,
            this.mnuAddWork,
            this.mnuAddRest,
            this.mnuAddAvailability,
            this.mnuSeperator});
            //
            // mnuAddDrive
            //
            this.mnuAddDrive.Index = 0;
            this.mnuAddDrive.Text = "Add Drive";
            this.mnuAddDrive.Click += new System.EventHandler(this.mnuAddDrive_Click);
            //
            // mnuAddWork
            //
            this.mnuAddWork.Index = 1;
            this.mnuAddWork.Text = "Add Work";
            this.mnuAddWork.Click += new System.EventHandler(this.mnuAddWork_Click);
            //
            // mnuAddRest
            //
            this.mnuAddRest.Index = 2;
            this.mnuAddRest.Text = "Add Rest";
            this.mnuAddRest.Click += new System.EventHandler(this.mnuAddRest_Click);
            //
            // mnuAddAvailability
            //
            this.mnuAddAvailability.Index = 3;
            this.mnuAddAvailability.Text = "Add Availabilty";
            this.mnuAddAvailability.Click += new System.EventHandler(this.mnuAddAvailability_Click);
            //
            // mnuSeperator
            //
            this.mnuSeperator.Index = 4;
            this.mnuSeperator.Text = "-";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnFlip);
            this.panel1.Controls.Add(this.btnSpinUp);
            this.panel1.Controls.Add(this.btnSpinDown);
            this.panel1.Controls.Add(this.btnSpinCustom);
            this.panel1.Controls.Add(this.btnSpinCancel);
            this.panel1.Controls.Add(this.btnSpinApply);
            this.panel1.Controls.Add(this.picImage);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(320, 200);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(576, 249);
            this.panel1.TabIndex = 35;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnZoomOut);
            this.panel2.Controls.Add(this.btnZoomIn);
            this.panel2.Controls.Add(this.btnPage);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(576, 28);
            this.panel2.TabIndex = 0;
            // 
            // ChartAnalyseForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(904, 487);
            this.Controls.Add(this.lblLockMessage);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnSpinChart);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAudit);
            this.Controls.Add(this.btnAnalyse);
            this.Controls.Add(this.tabDetails);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Menu = this.mainMenu1;
            this.Name = "ChartAnalyseForm";
            this.Text = "Tacho Analyser";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmTachoAnalyse_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.numDistance)).EndInit();
            this.grhStart.ResumeLayout(false);
            this.grhStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStartOdo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEndOdo)).EndInit();
            this.rrGroupHeader2.ResumeLayout(false);
            this.rrGroupHeader2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAngle)).EndInit();
            this.rrGroupHeader3.ResumeLayout(false);
            this.rrGroupHeader3.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.tabChart.ResumeLayout(false);
            this.rrGroupHeader4.ResumeLayout(false);
            this.rrGroupHeader1.ResumeLayout(false);
            this.rrGroupHeader1.PerformLayout();
            this.tabComment.ResumeLayout(false);
            this.panComment.ResumeLayout(false);
            this.panComment.PerformLayout();
            this.panCommentTop.ResumeLayout(false);
            this.tabVehicles.ResumeLayout(false);
            this.tabAgency.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.tabInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCentreX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCentreY)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabEvents.ResumeLayout(false);
            this.tabInfringe.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion        
    }
}
