/*
 * Loads one analogue chart through the web service by its id, shows the scanned disc image with
 * the recorded activities drawn over it as coloured arcs, and lists the chart's details on a
 * second tab. The constructor calls GetChart, which fetches flags, centre field data, image and
 * activities and then reads member and notification values through the linkage's SQL connection.
 * Its result becomes GotData, and DoDisplayStuff fills the controls only when that is true.
 * Display decodes the front and any second page, adjusts the front's proportions, and hands it to
 * DoImage, which rotates it about the stored centre point. Painting of the picture box runs
 * DrawTacho, while the delete, re-analyse and save actions work on the loaded chart.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Controls.MessageBox;
using TM.Objects.Tacho;
using TM.Server.WebService4;
using static TM.Server.ws;
using TM.Settings;

namespace TM.Tacho.WorkerCalendar
{
	/// <summary>
	/// Displays the analogue image for the selected chart and does the analysis
	/// </summary>
	public class frmAnalogueChart : System.Windows.Forms.Form
	{
		#region Member Variables
		/// <summary>
		/// Pens shared by every form of this type, built once by the static constructor with a
		/// width of 15, one per drawable activity kind.
		/// </summary>
		private static Pen mWorkPen;
		private static Pen mRestPen;
		private static Pen mDrivePen;
		private static Pen mAvailablePen;

		/// <summary>
		/// Linkage whose SqlCon runs the member queries in GetChart and is handed to the accounting
		/// and re-analysis calls.
		/// </summary>
		private Linkage mLink;
		/// <summary>
		/// Image record from the service. It supplies the file bytes, disc angle, centre point,
		/// time zone and scanner fields, and stays null when loading stops early or throws.
		/// </summary>
		private TGChart mImage = null;
		/// <summary>
		/// Fetched first; its bureau and company codes decide whether the rest of the chart is
		/// loaded.
		/// </summary>
		private TGChartFlags mFlags = null;
		/// <summary>
		/// Centre field record. Its vehicle code drives the notification query, and its values can
		/// be carried into a re-analysed chart.
		/// </summary>
		private TGChartCF mCFData = null;
		/// <summary>
		/// Activity entries walked pairwise by DrawTacho, each entry's time ending the arc of the
		/// one before.
		/// </summary>
		private TGChartActivity[] mActivity = null;
		/// <summary>
		/// Set by the constructor before GetChart runs; every service call for this chart uses it.
		/// </summary>
		private int mChartID = -1;
		/// <summary>
		/// Set once the re-analysed chart is saved locally, so a rerun of the same click after a
		/// fresh login does not save it a second time.
		/// </summary>
		private bool mReanalyseSaved = false;
		
		/// <summary>
		/// Read from the chart header query and copied onto a re-analysed chart when the saved
		/// flags are reused.
		/// </summary>
		private int mLkMemberCode = 0;
		
		/// <summary>
		/// Read from the chart header query, shown in the company box and used to build the default
		/// save file name.
		/// </summary>
		private string mMemberName = string.Empty;
		/// <summary>
		/// Read from the chart header query and shown in the site box.
		/// </summary>
		private string mCentreField = string.Empty;
		/// <summary>
		/// Filled, with the number below, from the first row of the vehicle query; both stay empty
		/// when no row matches.
		/// </summary>
		private string mNotAddress = string.Empty;
		private string mNotNumber = string.Empty;

		/// <summary>
		/// Front bitmap decoded from the file bytes, possibly cropped or squared, and kept so the
		/// sides can be switched without decoding again.
		/// </summary>
		private Bitmap mBitmapOriginal = null;
		/// <summary>
		/// Second page of the image; null for a single-page file, which leaves Reverse disabled.
		/// </summary>
		private Bitmap mBitmapOriginalRev = null;

		/// <summary>
		/// Result of GetChart, exposed through GotData.
		/// </summary>
		private bool mFirstLoad = false;
		/// <summary>
		/// True while the front is displayed; it decides the Reverse button text, which check boxes
		/// are enabled and whether activities are drawn.
		/// </summary>
		private bool mShowOriginal = true;

		/// <summary>
		/// Picture box whose PaintPicture event calls DrawTacho after the image is drawn.
		/// </summary>
		private rrPictureBox rrPicDisc;
		private Button btnCancel;
		private Button bCTRZoomIn;
		private Button bNo;
		private TabControl grpTacho;

		private TabPage pageTacho;
		private CheckBox chkAxis;
		private CheckBox chkActivities;
		private Button bReverse;

		private TabPage pageFlags;
		private TextBox txtCentreFieldApprovedBy;
		private Label label21;
		private TextBox txtAuditedBy;
		private TextBox txtAnalysedBy;
		private TextBox txtScannedBy;
		private Label label25;
		private Label label24;
		private Label label23;
		private Label label22;
		private TextBox txtCentreFieldApprovedAt;
		private TextBox txtAuditedAt;
		private TextBox txtAnalysedAt;
		private TextBox txtScannedAt;
		private TextBox txtScannedAtServer;
		private GroupBox grpOdometer;
		private GroupBox grpRoute;
		private GroupBox grpOther;
		private GroupBox grpMember;
		private GroupBox grpVehicle;
		private Label lblDutyDate;
		private TextBox txtDutyDate;
		private Label lblTimeZone;
		private TextBox txtTimeZone;
		private GroupBox grpNotification;
		private GroupBox grpChartActions;
		private Label lblActions;
		private Button btnSaveToFile;
		private Button btnDelete;
		private Button btnAnalyse;
		private Label lblCompany;
		private Label lblSite;
		private TextBox txtEndOdometer;
		private TextBox txtStartOdometer;
		private TextBox txtDistance;
		private Label lblEndOdometer;
		private Label lblStartOdometer;
		private Label lblDistance;
		private TextBox txtStartPlace;
		private TextBox txtEndPlace;
		private Label lblStartPlace;
		private Label lblEndPlace;
		private TextBox txtSite;
		private TextBox txtCompany;
		private TextBox txtNotAddress;
		private TextBox txtNotNumber;
		private System.ComponentModel.Container components;
		#endregion

		static frmAnalogueChart()
		{
			// One width for all four pens, so every activity arc is drawn equally thick.
			int iThickness = 15;

			mWorkPen = new Pen(tmColours.ActivityWork, iThickness);
			mRestPen = new Pen(tmColours.ActivityRest, iThickness);
			mDrivePen = new Pen(tmColours.ActivityDrive, iThickness);
			mAvailablePen = new Pen(tmColours.ActivityAvailable, iThickness);
		}

		#region Constructor and Destructor
		/// <summary>
		/// The main constructor
		/// </summary>
		/// <param name="link">The linkage to use</param>
		/// <param name="imgId">The id of the chart</param>
		/// <param name="memberName">The member name shown in the header</param>
		/// <param name="siteName">The site name shown in the header</param>
		public frmAnalogueChart(Linkage link, int imgId, string memberName, string siteName)
		{
			// The chart id must be set before GetChart runs further down, since every fetch uses
			// it.
			mLink = link;
			mChartID = imgId;
			// Controls must exist before DoResources sets their text and before any display code
			// touches them.
			InitializeComponent();
			DoResources();
			if (ClientSettings.AppIcon != null)
			{
				this.Icon = ClientSettings.AppIcon;
			}

			// Loads everything from the server; DoDisplayStuff below reads this flag through
			// GotData and does nothing when it is false.
			this.mFirstLoad = GetChart();

			// The header labels are filled even when loading failed, since they come from the
			// caller.
			lblCompany.Text = memberName;
			lblSite.Text = siteName;

			DoDisplayStuff();
			
			// Runs last, so the designer's disabled state of the re-analyse and delete buttons is
			// replaced by the user's rights.
			DoPermissions();
		}
		
		/// <summary>
		/// Dispose of anything that might be outstanding
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnCancel = new System.Windows.Forms.Button();
            this.bNo = new System.Windows.Forms.Button();
            this.bCTRZoomIn = new System.Windows.Forms.Button();
            this.grpTacho = new System.Windows.Forms.TabControl();
            this.pageTacho = new System.Windows.Forms.TabPage();
            this.chkActivities = new System.Windows.Forms.CheckBox();
            this.chkAxis = new System.Windows.Forms.CheckBox();
            this.bReverse = new System.Windows.Forms.Button();
            this.rrPicDisc = new TM.Settings.rrPictureBox();
            this.pageFlags = new System.Windows.Forms.TabPage();
            this.grpChartActions = new System.Windows.Forms.GroupBox();
            this.lblActions = new System.Windows.Forms.Label();
            this.btnSaveToFile = new System.Windows.Forms.Button();
            this.btnAnalyse = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.grpOther = new System.Windows.Forms.GroupBox();
            this.txtCentreFieldApprovedBy = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtCentreFieldApprovedAt = new System.Windows.Forms.TextBox();
            this.txtAnalysedAt = new System.Windows.Forms.TextBox();
            this.txtScannedAt = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtAuditedAt = new System.Windows.Forms.TextBox();
            this.txtAnalysedBy = new System.Windows.Forms.TextBox();
            this.txtScannedBy = new System.Windows.Forms.TextBox();
            this.txtAuditedBy = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtScannedAtServer = new System.Windows.Forms.TextBox();
            this.grpOdometer = new System.Windows.Forms.GroupBox();
            this.txtEndOdometer = new System.Windows.Forms.TextBox();
            this.txtDistance = new System.Windows.Forms.TextBox();
            this.txtStartOdometer = new System.Windows.Forms.TextBox();
            this.lblEndOdometer = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.lblStartOdometer = new System.Windows.Forms.Label();
            this.grpRoute = new System.Windows.Forms.GroupBox();
            this.txtStartPlace = new System.Windows.Forms.TextBox();
            this.lblStartPlace = new System.Windows.Forms.Label();
            this.txtEndPlace = new System.Windows.Forms.TextBox();
            this.lblEndPlace = new System.Windows.Forms.Label();
            this.grpMember = new System.Windows.Forms.GroupBox();
            this.txtSite = new System.Windows.Forms.TextBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.grpNotification = new System.Windows.Forms.GroupBox();
            this.txtNotNumber = new System.Windows.Forms.TextBox();
            this.txtNotAddress = new System.Windows.Forms.TextBox();
            this.grpVehicle = new System.Windows.Forms.GroupBox();
            this.txtTimeZone = new System.Windows.Forms.TextBox();
            this.lblDutyDate = new System.Windows.Forms.Label();
            this.lblTimeZone = new System.Windows.Forms.Label();
            this.txtDutyDate = new System.Windows.Forms.TextBox();
            this.lblSite = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.grpTacho.SuspendLayout();
            this.pageTacho.SuspendLayout();
            this.pageFlags.SuspendLayout();
            this.grpChartActions.SuspendLayout();
            this.grpOther.SuspendLayout();
            this.grpOdometer.SuspendLayout();
            this.grpRoute.SuspendLayout();
            this.grpMember.SuspendLayout();
            this.grpNotification.SuspendLayout();
            this.grpVehicle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(568, 460);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "&Ok";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // bNo
            // 
            this.bNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bNo.Location = new System.Drawing.Point(200, 8);
            this.bNo.Name = "bNo";
            this.bNo.Size = new System.Drawing.Size(88, 23);
            this.bNo.TabIndex = 2;
            this.bNo.Text = "Zoom Out";
            this.bNo.UseVisualStyleBackColor = true;
            this.bNo.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // bCTRZoomIn
            // 
            this.bCTRZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bCTRZoomIn.Location = new System.Drawing.Point(104, 8);
            this.bCTRZoomIn.Name = "bCTRZoomIn";
            this.bCTRZoomIn.Size = new System.Drawing.Size(88, 23);
            this.bCTRZoomIn.TabIndex = 1;
            this.bCTRZoomIn.Text = "Zoom In";
            this.bCTRZoomIn.UseVisualStyleBackColor = true;
            this.bCTRZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // grpTacho
            // 
            this.grpTacho.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTacho.Controls.Add(this.pageTacho);
            this.grpTacho.Controls.Add(this.pageFlags);
            this.grpTacho.Location = new System.Drawing.Point(8, 63);
            this.grpTacho.Name = "grpTacho";
            this.grpTacho.SelectedIndex = 0;
            this.grpTacho.Size = new System.Drawing.Size(632, 389);
            this.grpTacho.TabIndex = 22;
            // 
            // pageTacho
            // 
            this.pageTacho.Controls.Add(this.chkActivities);
            this.pageTacho.Controls.Add(this.chkAxis);
            this.pageTacho.Controls.Add(this.bReverse);
            this.pageTacho.Controls.Add(this.rrPicDisc);
            this.pageTacho.Controls.Add(this.bNo);
            this.pageTacho.Controls.Add(this.bCTRZoomIn);
            this.pageTacho.Location = new System.Drawing.Point(4, 22);
            this.pageTacho.Name = "pageTacho";
            this.pageTacho.Size = new System.Drawing.Size(624, 363);
            this.pageTacho.TabIndex = 0;
            this.pageTacho.Text = "Chart";
            // 
            // chkActivities
            // 
            this.chkActivities.Checked = true;
            this.chkActivities.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActivities.Location = new System.Drawing.Point(424, 8);
            this.chkActivities.Name = "chkActivities";
            this.chkActivities.Size = new System.Drawing.Size(112, 24);
            this.chkActivities.TabIndex = 4;
            this.chkActivities.Text = "Show Activities";
            this.chkActivities.CheckedChanged += new System.EventHandler(this.optCurrent_Click);
            // 
            // chkAxis
            // 
            this.chkAxis.Checked = true;
            this.chkAxis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAxis.Location = new System.Drawing.Point(304, 8);
            this.chkAxis.Name = "chkAxis";
            this.chkAxis.Size = new System.Drawing.Size(112, 24);
            this.chkAxis.TabIndex = 3;
            this.chkAxis.Text = "Show Axis";
            this.chkAxis.CheckedChanged += new System.EventHandler(this.chkAxis_CheckedChanged);
            // 
            // bReverse
            // 
            this.bReverse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bReverse.Location = new System.Drawing.Point(8, 8);
            this.bReverse.Name = "bReverse";
            this.bReverse.Size = new System.Drawing.Size(88, 23);
            this.bReverse.TabIndex = 0;
            this.bReverse.Text = "Reverse";
            this.bReverse.UseVisualStyleBackColor = true;
            this.bReverse.Click += new System.EventHandler(this.btnReverse_Click);
            // 
            // rrPicDisc
            // 
            this.rrPicDisc.AllowDragImage = true;
            this.rrPicDisc.AllowMouseRotate = false;
            this.rrPicDisc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rrPicDisc.AutoScroll = true;
            this.rrPicDisc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rrPicDisc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rrPicDisc.Image = null;
            this.rrPicDisc.Location = new System.Drawing.Point(8, 32);
            this.rrPicDisc.Name = "rrPicDisc";
            this.rrPicDisc.ShowAxis = true;
            this.rrPicDisc.Size = new System.Drawing.Size(608, 325);
            this.rrPicDisc.TabIndex = 5;
            this.rrPicDisc.PaintPicture += new System.Windows.Forms.PaintEventHandler(this.rrPicDisc_PaintPicture);
            // 
            // pageFlags
            // 
            this.pageFlags.Controls.Add(this.grpChartActions);
            this.pageFlags.Controls.Add(this.grpOther);
            this.pageFlags.Controls.Add(this.grpOdometer);
            this.pageFlags.Controls.Add(this.grpRoute);
            this.pageFlags.Controls.Add(this.grpMember);
            this.pageFlags.Controls.Add(this.grpNotification);
            this.pageFlags.Controls.Add(this.grpVehicle);
            this.pageFlags.Location = new System.Drawing.Point(4, 22);
            this.pageFlags.Name = "pageFlags";
            this.pageFlags.Size = new System.Drawing.Size(624, 418);
            this.pageFlags.TabIndex = 1;
            this.pageFlags.Text = "Details";
            this.pageFlags.Visible = false;
            // 
            // grpChartActions
            // 
            this.grpChartActions.Controls.Add(this.lblActions);
            this.grpChartActions.Controls.Add(this.btnSaveToFile);
            this.grpChartActions.Controls.Add(this.btnAnalyse);
            this.grpChartActions.Controls.Add(this.btnDelete);
            this.grpChartActions.Location = new System.Drawing.Point(3, 315);
            this.grpChartActions.Name = "grpChartActions";
            this.grpChartActions.Size = new System.Drawing.Size(431, 78);
            this.grpChartActions.TabIndex = 55;
            this.grpChartActions.TabStop = false;
            this.grpChartActions.Text = "Chart Actions";
            // 
            // lblActions
            // 
            this.lblActions.Location = new System.Drawing.Point(6, 16);
            this.lblActions.Name = "lblActions";
            this.lblActions.Size = new System.Drawing.Size(368, 20);
            this.lblActions.TabIndex = 56;
            this.lblActions.Text = "Please confirm your actions";
            this.lblActions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSaveToFile
            // 
            this.btnSaveToFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveToFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSaveToFile.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSaveToFile.Location = new System.Drawing.Point(214, 40);
            this.btnSaveToFile.Name = "btnSaveToFile";
            this.btnSaveToFile.Size = new System.Drawing.Size(88, 23);
            this.btnSaveToFile.TabIndex = 61;
            this.btnSaveToFile.Text = "Save Chart";
            this.btnSaveToFile.UseVisualStyleBackColor = true;
            this.btnSaveToFile.Click += new System.EventHandler(this.btnSaveToFile_Click);
            // 
            // btnAnalyse
            // 
            this.btnAnalyse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAnalyse.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnalyse.Enabled = false;
            this.btnAnalyse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnAnalyse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnAnalyse.Location = new System.Drawing.Point(6, 40);
            this.btnAnalyse.Name = "btnAnalyse";
            this.btnAnalyse.Size = new System.Drawing.Size(88, 23);
            this.btnAnalyse.TabIndex = 57;
            this.btnAnalyse.Text = "Re-Analyse Chart";
            this.btnAnalyse.UseVisualStyleBackColor = true;
            this.btnAnalyse.Click += new System.EventHandler(this.btnAnalyse_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDelete.Enabled = false;
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnDelete.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDelete.Location = new System.Drawing.Point(110, 40);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(88, 23);
            this.btnDelete.TabIndex = 58;
            this.btnDelete.Text = "Delete Chart";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grpOther
            // 
            this.grpOther.Controls.Add(this.txtCentreFieldApprovedBy);
            this.grpOther.Controls.Add(this.label21);
            this.grpOther.Controls.Add(this.label23);
            this.grpOther.Controls.Add(this.txtCentreFieldApprovedAt);
            this.grpOther.Controls.Add(this.txtAnalysedAt);
            this.grpOther.Controls.Add(this.txtScannedAt);
            this.grpOther.Controls.Add(this.label25);
            this.grpOther.Controls.Add(this.label24);
            this.grpOther.Controls.Add(this.txtAuditedAt);
            this.grpOther.Controls.Add(this.txtAnalysedBy);
            this.grpOther.Controls.Add(this.txtScannedBy);
            this.grpOther.Controls.Add(this.txtAuditedBy);
            this.grpOther.Controls.Add(this.label22);
            this.grpOther.Controls.Add(this.txtScannedAtServer);
            this.grpOther.Location = new System.Drawing.Point(3, 156);
            this.grpOther.Name = "grpOther";
            this.grpOther.Size = new System.Drawing.Size(431, 153);
            this.grpOther.TabIndex = 54;
            this.grpOther.TabStop = false;
            this.grpOther.Text = "Details";
            // 
            // txtCentreFieldApprovedBy
            // 
            this.txtCentreFieldApprovedBy.BackColor = System.Drawing.SystemColors.Control;
            this.txtCentreFieldApprovedBy.Location = new System.Drawing.Point(278, 68);
            this.txtCentreFieldApprovedBy.Name = "txtCentreFieldApprovedBy";
            this.txtCentreFieldApprovedBy.ReadOnly = true;
            this.txtCentreFieldApprovedBy.Size = new System.Drawing.Size(144, 20);
            this.txtCentreFieldApprovedBy.TabIndex = 9;
            this.txtCentreFieldApprovedBy.TabStop = false;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(6, 16);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 20);
            this.label21.TabIndex = 1;
            this.label21.Text = "Chart Received:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(6, 42);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(100, 20);
            this.label23.TabIndex = 4;
            this.label23.Text = "Chart Analysed:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCentreFieldApprovedAt
            // 
            this.txtCentreFieldApprovedAt.BackColor = System.Drawing.SystemColors.Control;
            this.txtCentreFieldApprovedAt.Location = new System.Drawing.Point(126, 68);
            this.txtCentreFieldApprovedAt.Name = "txtCentreFieldApprovedAt";
            this.txtCentreFieldApprovedAt.ReadOnly = true;
            this.txtCentreFieldApprovedAt.Size = new System.Drawing.Size(144, 20);
            this.txtCentreFieldApprovedAt.TabIndex = 8;
            this.txtCentreFieldApprovedAt.TabStop = false;
            // 
            // txtAnalysedAt
            // 
            this.txtAnalysedAt.BackColor = System.Drawing.SystemColors.Control;
            this.txtAnalysedAt.Location = new System.Drawing.Point(126, 42);
            this.txtAnalysedAt.Name = "txtAnalysedAt";
            this.txtAnalysedAt.ReadOnly = true;
            this.txtAnalysedAt.Size = new System.Drawing.Size(144, 20);
            this.txtAnalysedAt.TabIndex = 5;
            this.txtAnalysedAt.TabStop = false;
            // 
            // txtScannedAt
            // 
            this.txtScannedAt.Location = new System.Drawing.Point(126, 16);
            this.txtScannedAt.Name = "txtScannedAt";
            this.txtScannedAt.ReadOnly = true;
            this.txtScannedAt.Size = new System.Drawing.Size(144, 20);
            this.txtScannedAt.TabIndex = 2;
            this.txtScannedAt.TabStop = false;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(6, 68);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(112, 20);
            this.label25.TabIndex = 7;
            this.label25.Text = "Centre Field:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(6, 94);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(100, 20);
            this.label24.TabIndex = 10;
            this.label24.Text = "Chart Audited:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAuditedAt
            // 
            this.txtAuditedAt.BackColor = System.Drawing.SystemColors.Control;
            this.txtAuditedAt.Location = new System.Drawing.Point(126, 94);
            this.txtAuditedAt.Name = "txtAuditedAt";
            this.txtAuditedAt.ReadOnly = true;
            this.txtAuditedAt.Size = new System.Drawing.Size(144, 20);
            this.txtAuditedAt.TabIndex = 11;
            this.txtAuditedAt.TabStop = false;
            // 
            // txtAnalysedBy
            // 
            this.txtAnalysedBy.BackColor = System.Drawing.SystemColors.Control;
            this.txtAnalysedBy.Location = new System.Drawing.Point(278, 42);
            this.txtAnalysedBy.Name = "txtAnalysedBy";
            this.txtAnalysedBy.ReadOnly = true;
            this.txtAnalysedBy.Size = new System.Drawing.Size(144, 20);
            this.txtAnalysedBy.TabIndex = 6;
            this.txtAnalysedBy.TabStop = false;
            // 
            // txtScannedBy
            // 
            this.txtScannedBy.BackColor = System.Drawing.SystemColors.Control;
            this.txtScannedBy.Location = new System.Drawing.Point(278, 16);
            this.txtScannedBy.Name = "txtScannedBy";
            this.txtScannedBy.ReadOnly = true;
            this.txtScannedBy.Size = new System.Drawing.Size(144, 20);
            this.txtScannedBy.TabIndex = 3;
            this.txtScannedBy.TabStop = false;
            // 
            // txtAuditedBy
            // 
            this.txtAuditedBy.BackColor = System.Drawing.SystemColors.Control;
            this.txtAuditedBy.Location = new System.Drawing.Point(278, 94);
            this.txtAuditedBy.Name = "txtAuditedBy";
            this.txtAuditedBy.ReadOnly = true;
            this.txtAuditedBy.Size = new System.Drawing.Size(144, 20);
            this.txtAuditedBy.TabIndex = 12;
            this.txtAuditedBy.TabStop = false;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(6, 120);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(100, 20);
            this.label22.TabIndex = 20;
            this.label22.Text = "Scanner:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtScannedAtServer
            // 
            this.txtScannedAtServer.BackColor = System.Drawing.SystemColors.Control;
            this.txtScannedAtServer.Location = new System.Drawing.Point(126, 120);
            this.txtScannedAtServer.Name = "txtScannedAtServer";
            this.txtScannedAtServer.ReadOnly = true;
            this.txtScannedAtServer.Size = new System.Drawing.Size(296, 20);
            this.txtScannedAtServer.TabIndex = 21;
            this.txtScannedAtServer.TabStop = false;
            // 
            // grpOdometer
            // 
            this.grpOdometer.Controls.Add(this.txtEndOdometer);
            this.grpOdometer.Controls.Add(this.txtDistance);
            this.grpOdometer.Controls.Add(this.txtStartOdometer);
            this.grpOdometer.Controls.Add(this.lblEndOdometer);
            this.grpOdometer.Controls.Add(this.lblDistance);
            this.grpOdometer.Controls.Add(this.lblStartOdometer);
            this.grpOdometer.Location = new System.Drawing.Point(440, 3);
            this.grpOdometer.Name = "grpOdometer";
            this.grpOdometer.Size = new System.Drawing.Size(165, 102);
            this.grpOdometer.TabIndex = 43;
            this.grpOdometer.TabStop = false;
            this.grpOdometer.Text = "Odometer";
            // 
            // txtEndOdometer
            // 
            this.txtEndOdometer.Location = new System.Drawing.Point(64, 16);
            this.txtEndOdometer.Name = "txtEndOdometer";
            this.txtEndOdometer.ReadOnly = true;
            this.txtEndOdometer.Size = new System.Drawing.Size(90, 20);
            this.txtEndOdometer.TabIndex = 62;
            // 
            // txtDistance
            // 
            this.txtDistance.Location = new System.Drawing.Point(64, 68);
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.ReadOnly = true;
            this.txtDistance.Size = new System.Drawing.Size(90, 20);
            this.txtDistance.TabIndex = 64;
            // 
            // txtStartOdometer
            // 
            this.txtStartOdometer.Location = new System.Drawing.Point(64, 42);
            this.txtStartOdometer.Name = "txtStartOdometer";
            this.txtStartOdometer.ReadOnly = true;
            this.txtStartOdometer.Size = new System.Drawing.Size(90, 20);
            this.txtStartOdometer.TabIndex = 63;
            // 
            // lblEndOdometer
            // 
            this.lblEndOdometer.Location = new System.Drawing.Point(6, 16);
            this.lblEndOdometer.Name = "lblEndOdometer";
            this.lblEndOdometer.Size = new System.Drawing.Size(72, 20);
            this.lblEndOdometer.TabIndex = 44;
            this.lblEndOdometer.Text = "End:";
            this.lblEndOdometer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(6, 68);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(72, 20);
            this.lblDistance.TabIndex = 48;
            this.lblDistance.Text = "Distance:";
            this.lblDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStartOdometer
            // 
            this.lblStartOdometer.Location = new System.Drawing.Point(6, 42);
            this.lblStartOdometer.Name = "lblStartOdometer";
            this.lblStartOdometer.Size = new System.Drawing.Size(72, 20);
            this.lblStartOdometer.TabIndex = 46;
            this.lblStartOdometer.Text = "Start:";
            this.lblStartOdometer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpRoute
            // 
            this.grpRoute.Controls.Add(this.txtStartPlace);
            this.grpRoute.Controls.Add(this.lblStartPlace);
            this.grpRoute.Controls.Add(this.txtEndPlace);
            this.grpRoute.Controls.Add(this.lblEndPlace);
            this.grpRoute.Location = new System.Drawing.Point(191, 81);
            this.grpRoute.Name = "grpRoute";
            this.grpRoute.Size = new System.Drawing.Size(243, 69);
            this.grpRoute.TabIndex = 38;
            this.grpRoute.TabStop = false;
            this.grpRoute.Text = "Route Details";
            // 
            // txtStartPlace
            // 
            this.txtStartPlace.BackColor = System.Drawing.SystemColors.Control;
            this.txtStartPlace.Location = new System.Drawing.Point(78, 16);
            this.txtStartPlace.Name = "txtStartPlace";
            this.txtStartPlace.ReadOnly = true;
            this.txtStartPlace.Size = new System.Drawing.Size(160, 20);
            this.txtStartPlace.TabIndex = 40;
            // 
            // lblStartPlace
            // 
            this.lblStartPlace.Location = new System.Drawing.Point(6, 16);
            this.lblStartPlace.Name = "lblStartPlace";
            this.lblStartPlace.Size = new System.Drawing.Size(72, 20);
            this.lblStartPlace.TabIndex = 39;
            this.lblStartPlace.Text = "Start:";
            this.lblStartPlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEndPlace
            // 
            this.txtEndPlace.Location = new System.Drawing.Point(78, 42);
            this.txtEndPlace.Name = "txtEndPlace";
            this.txtEndPlace.ReadOnly = true;
            this.txtEndPlace.Size = new System.Drawing.Size(160, 20);
            this.txtEndPlace.TabIndex = 42;
            // 
            // lblEndPlace
            // 
            this.lblEndPlace.Location = new System.Drawing.Point(6, 42);
            this.lblEndPlace.Name = "lblEndPlace";
            this.lblEndPlace.Size = new System.Drawing.Size(72, 20);
            this.lblEndPlace.TabIndex = 41;
            this.lblEndPlace.Text = "End:";
            this.lblEndPlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpMember
            // 
            this.grpMember.Controls.Add(this.txtSite);
            this.grpMember.Controls.Add(this.txtCompany);
            this.grpMember.Location = new System.Drawing.Point(3, 3);
            this.grpMember.Name = "grpMember";
            this.grpMember.Size = new System.Drawing.Size(182, 70);
            this.grpMember.TabIndex = 31;
            this.grpMember.TabStop = false;
            this.grpMember.Text = "Member Details";
            // 
            // txtSite
            // 
            this.txtSite.BackColor = System.Drawing.SystemColors.Control;
            this.txtSite.Location = new System.Drawing.Point(6, 42);
            this.txtSite.Name = "txtSite";
            this.txtSite.ReadOnly = true;
            this.txtSite.Size = new System.Drawing.Size(168, 20);
            this.txtSite.TabIndex = 60;
            // 
            // txtCompany
            // 
            this.txtCompany.BackColor = System.Drawing.SystemColors.Control;
            this.txtCompany.Location = new System.Drawing.Point(6, 17);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.Size = new System.Drawing.Size(168, 20);
            this.txtCompany.TabIndex = 52;
            // 
            // grpNotification
            // 
            this.grpNotification.Controls.Add(this.txtNotNumber);
            this.grpNotification.Controls.Add(this.txtNotAddress);
            this.grpNotification.Location = new System.Drawing.Point(3, 79);
            this.grpNotification.Name = "grpNotification";
            this.grpNotification.Size = new System.Drawing.Size(182, 71);
            this.grpNotification.TabIndex = 33;
            this.grpNotification.TabStop = false;
            this.grpNotification.Text = "Notification";
            // 
            // txtNotNumber
            // 
            this.txtNotNumber.BackColor = System.Drawing.SystemColors.Control;
            this.txtNotNumber.Location = new System.Drawing.Point(6, 43);
            this.txtNotNumber.Name = "txtNotNumber";
            this.txtNotNumber.ReadOnly = true;
            this.txtNotNumber.Size = new System.Drawing.Size(168, 20);
            this.txtNotNumber.TabIndex = 59;
            // 
            // txtNotAddress
            // 
            this.txtNotAddress.BackColor = System.Drawing.SystemColors.Control;
            this.txtNotAddress.Location = new System.Drawing.Point(6, 19);
            this.txtNotAddress.Name = "txtNotAddress";
            this.txtNotAddress.ReadOnly = true;
            this.txtNotAddress.Size = new System.Drawing.Size(168, 20);
            this.txtNotAddress.TabIndex = 53;
            // 
            // grpVehicle
            // 
            this.grpVehicle.Controls.Add(this.txtTimeZone);
            this.grpVehicle.Controls.Add(this.lblDutyDate);
            this.grpVehicle.Controls.Add(this.lblTimeZone);
            this.grpVehicle.Controls.Add(this.txtDutyDate);
            this.grpVehicle.Location = new System.Drawing.Point(191, 3);
            this.grpVehicle.Name = "grpVehicle";
            this.grpVehicle.Size = new System.Drawing.Size(243, 70);
            this.grpVehicle.TabIndex = 35;
            this.grpVehicle.TabStop = false;
            this.grpVehicle.Text = "Chart/Vehicle";
            // 
            // txtTimeZone
            // 
            this.txtTimeZone.BackColor = System.Drawing.SystemColors.Control;
            this.txtTimeZone.Location = new System.Drawing.Point(78, 42);
            this.txtTimeZone.Name = "txtTimeZone";
            this.txtTimeZone.ReadOnly = true;
            this.txtTimeZone.Size = new System.Drawing.Size(160, 20);
            this.txtTimeZone.TabIndex = 51;
            // 
            // lblDutyDate
            // 
            this.lblDutyDate.Location = new System.Drawing.Point(6, 16);
            this.lblDutyDate.Name = "lblDutyDate";
            this.lblDutyDate.Size = new System.Drawing.Size(72, 20);
            this.lblDutyDate.TabIndex = 36;
            this.lblDutyDate.Text = "Start Date:";
            this.lblDutyDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.Location = new System.Drawing.Point(6, 42);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(72, 20);
            this.lblTimeZone.TabIndex = 37;
            this.lblTimeZone.Text = "Time Zone:";
            this.lblTimeZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDutyDate
            // 
            this.txtDutyDate.BackColor = System.Drawing.SystemColors.Control;
            this.txtDutyDate.Location = new System.Drawing.Point(78, 16);
            this.txtDutyDate.Name = "txtDutyDate";
            this.txtDutyDate.ReadOnly = true;
            this.txtDutyDate.Size = new System.Drawing.Size(160, 20);
            this.txtDutyDate.TabIndex = 50;
            // 
            // lblSite
            // 
            this.lblSite.BackColor = System.Drawing.Color.White;
            this.lblSite.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblSite.Location = new System.Drawing.Point(0, 35);
            this.lblSite.Name = "lblSite";
            this.lblSite.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblSite.Size = new System.Drawing.Size(648, 15);
            this.lblSite.TabIndex = 30;
            this.lblSite.Text = "Site:";
            this.lblSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompany
            // 
            this.lblCompany.BackColor = System.Drawing.Color.White;
            this.lblCompany.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.Location = new System.Drawing.Point(0, 0);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(648, 35);
            this.lblCompany.TabIndex = 29;
            this.lblCompany.Text = "Company:";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmAnalogueChart
            // 
            this.AcceptButton = this.btnCancel;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(648, 492);
            this.Controls.Add(this.lblSite);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.grpTacho);
            this.Controls.Add(this.btnCancel);
            this.MinimumSize = new System.Drawing.Size(664, 480);
            this.Name = "frmAnalogueChart";
            this.Text = "Analogue Chart Details";
            this.grpTacho.ResumeLayout(false);
            this.pageTacho.ResumeLayout(false);
            this.pageFlags.ResumeLayout(false);
            this.grpChartActions.ResumeLayout(false);
            this.grpOther.ResumeLayout(false);
            this.grpOther.PerformLayout();
            this.grpOdometer.ResumeLayout(false);
            this.grpOdometer.PerformLayout();
            this.grpRoute.ResumeLayout(false);
            this.grpRoute.PerformLayout();
            this.grpMember.ResumeLayout(false);
            this.grpMember.PerformLayout();
            this.grpNotification.ResumeLayout(false);
            this.grpNotification.PerformLayout();
            this.grpVehicle.ResumeLayout(false);
            this.grpVehicle.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Flag indicating that the form has got data in it.
		/// ie. False when there is no data to show (or one of the consistency checks failed).
		/// </summary>
		public bool GotData
		{
			get { return mFirstLoad; }
		}
		
		/// <summary>
		/// Grab the chart from the server
		/// </summary>
		/// <returns>True if fine, false on error</returns>
		private bool GetChart()
		{
			string sError = null;
			bool bLogin = false;
			try
			{
				TGAccess_S TMAccess = new TGAccess_S();
				// The flags come first so the checks below can stop before any other service call
				// is made.
				mFlags = TMAccess.SelectChartFlags(Main.SessionId, mChartID);

				// An empty bureau code is taken to mean the chart has not yet been retrieved, and
				// loading stops before any other data is fetched.
				if(mFlags.bureauCode == "")
				{
					sError = VelvoVex.Language.GetText("The chart data could not be found, please select the CLICK TO ANALYSE button to retrieve the chart before editing.", "The chart data could not be found, please select the CLICK TO ANALYSE button to retrieve the chart before editing.");
					sError += "\n\n";
					sError += VelvoVex.Language.GetText("If this problem persists, please contact {0}.", "If this problem persists, please contact {0}.", TM.Settings.tmSettings.ServiceProductName);
					VelvoVex.Controls.MessageBox.rrMessageBox.Show(sError, VelvoVex.Language.GetText("Chart Data Error", "Chart Data Error"));
					return false;
				}
				// Charts from another company are refused here, before their centre field, image
				// or activities are read.
				if(mFlags.compCode != TM.Settings.tmCompany.CompanyCode)
				{
					sError = VelvoVex.Language.GetText("Cannot modify a chart that doesn't belong to your company!", "Please log in with the appropriate credentials before editing.");
					VelvoVex.Controls.MessageBox.rrMessageBox.Show(sError, VelvoVex.Language.GetText("Chart Data Error", "Chart Data Error"));
					return false;
				}
				// The three fetches run in turn; an exception in any of them leaves the later
				// fields null for the display code to skip.
				mCFData = TMAccess.SelectChartCF(Main.SessionId, mChartID);

				mImage = TMAccess.SelectChartImage(Main.SessionId, mChartID);
				mActivity = TMAccess.SelectChartActivities(Main.SessionId, mChartID);
			}
			catch(System.Exception err)
			{
				// HandleException reports whether it dealt with the error; bLogin is set when a
				// fresh login took place.
				if (Main.HandleException(err, false, out sError, out bLogin))
				{
					if(bLogin)
					{
						// After a fresh login the whole load is tried again; each further login
						// need recurses once more.
						return GetChart();
					}
					else
					{
						VelvoVex.Controls.MessageBox.rrMessageBox.Show(sError);
						// Close is called while still inside the constructor, before the form has
						// been shown.
						Close();
						return false;
					}
				}
				else
				{
					// Errors the handler did not deal with are shown together with the exception
					// in the error box.
					sError = VelvoVex.Language.GetText("The chart data could not be found,", "please select the CLICK TO ANALYSE button to retrieve the chart before editing.");
					VelvoVex.Controls.MessageBox.rrErrorBox.Show(sError, VelvoVex.Language.GetText("Chart Data Error", "Chart Data Error"), err, TM.Settings.tmSettings.ClientID);
					return false;
				}
			}

			string query;
			VelvoVex.SQL.rrDbDataReader r;
			// Notification address and number come from the vehicle whose pin matches the centre
			// field's vehicle code, limited to the user's company.
			if(mCFData != null)
			{
				// Values are quoted through SqlEscape, which doubles single quotes so a value such
				// as O'Neil stays inside its string literal.
				query =		"select memberName, memberAddress, memberNumber " +
							"FROM companies " +
							"inner join lkCoDrivers on lkCoDrivers.companyCode = companies.code " +
							"inner join drivers on drivers.drvCode = lkCoDrivers.drvCode "	+
							"inner join members on members.memberCode = lkCoDrivers.memberCode " +
							"inner join vehicles on vehicles.memberCode = members.memberCode " +
							"where pin = '" + SqlEscape(mCFData.vehCode) + "' and companyCode = '" + SqlEscape(TM.Settings.tmCompany.CompanyCode) + "'";
				r = mLink.SqlCon.Query(query);
				// Only the first row is read; with no row the fields keep their empty strings.
				if(r.Read())
				{
					mNotAddress = r.GetString(1);
					// The query returns three columns; the member name in the first is not used here.
					mNotNumber = r.GetString(2);
				}
				r.Close();
			}
			// Member code, name and centre field come from the chart header keyed on the image's
			// id.
			if(mImage != null)
			{
				query =		"select lkMemberCode, memberName, centreField " + 
							"from chartheader " +
							"inner join lkco2mem on chartheader.lkMemberCode = lkco2mem.rrid " +
							"inner join members on members.memberCode = lkco2mem.memberCode " +
							"where chartheader.rrid = " + mImage.rrid.ToString() + " and companyCode = '" + SqlEscape(TM.Settings.tmCompany.CompanyCode) + "'";
				r = mLink.SqlCon.Query(query);
				if(r.Read())
				{
					// Columns are read by position, so the select list order must match these
					// reads.
					mLkMemberCode = r.GetInt32(0);
					mMemberName = r.GetString(1);
					mCentreField = r.GetString(2);
				}
				r.Close();
			}

			// True is returned even when neither query found a row; only the flag checks and fetch
			// errors return false.
			return true;
		}

		/// <summary>
		/// Escape a value for use inside a quoted SQL string
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string SqlEscape(object value)
		{
			// Null becomes an empty string through Convert.ToString, so the query still forms.
			return Convert.ToString(value).Replace("'", "''");
		}

		/// <summary>
		/// Get one bitmap (the unrotated)
		/// </summary>
		/// <returns></returns>
		private Bitmap GetBitmapOriginal()
		{
			// With no image there is nothing to decode, and the caller receives null.
			if(mImage == null)
			{
				return null;
			}
			// A fresh stream over the stored bytes each call, so the front can be decoded again
			// when cropping fails.
			MemoryStream ms = new MemoryStream(mImage.fileData);

			try
			{
				// The pixels are copied into a bitmap of their own, so the stream can be disposed
				// as soon as the bitmap is built.
				using(Bitmap b = new Bitmap(ms))
				{
					return new Bitmap(b);
				}
			}
			finally
			{
				ms.Dispose();
			}
		}

		/// <summary>
		/// Get another bitmap (the second page of the image, if there is one)
		/// </summary>
		/// <returns></returns>
		private Bitmap GetBitmapOriginalRev()
		{
			if(mImage == null)
			{
				return null;
			}

			// The whole file is decoded again here rather than reusing the front bitmap.
			MemoryStream ms = new MemoryStream(mImage.fileData);

			try
			{
				using(Bitmap b = new Bitmap(ms))
				{
					// Only a multi-page image has a reverse side; page index 1 is the second page,
					// copied into a bitmap of its own as the front is.
					if(b.GetFrameCount(FrameDimension.Page) > 1)
					{
						b.SelectActiveFrame(FrameDimension.Page, 1);
						return new Bitmap(b);
					}
				}
			}
			finally
			{
				ms.Dispose();
			}
			// Reached for single-page files; the null keeps Reverse disabled in PaintEntries.
			return null;
		}

		/// <summary>
		/// Handle the displaying of all of the stuff
		/// </summary>
		private void DoDisplayStuff()
		{
			// When GetChart failed, no control is filled and no image is set.
			if(!GotData)
			{
				return;
			}
			if(mImage != null)
			{
				// Both sides are decoded before any adjustment; only the front is cropped or
				// squared below.
				mBitmapOriginal = GetBitmapOriginal();
				this.mBitmapOriginalRev = GetBitmapOriginalRev();

				//If the image is wider than it is tall, crop it a step at a time until the
				//proportions are right again
				try
				{
					if (IsLandscape())
					{
						// The first pass raises this to 15, so the smallest crop applied is 15%.
						int cropPercent = 10;
						Rectangle rect = new Rectangle(0, 0, mBitmapOriginal.Width, mBitmapOriginal.Height);
						Bitmap bmpIn = mBitmapOriginal.Clone(rect, mBitmapOriginal.PixelFormat);
						// Each pass crops the untouched clone harder, by 15%, then 20% and so on,
						// and stops once the image is no more than 5% wider than tall or the crop
						// reaches 100%.
						while (IsLandscape() && cropPercent < 100)
						{
							ImageProcessor ip = new ImageProcessor();
							cropPercent = cropPercent + 5;
							mBitmapOriginal = ip.Crop(bmpIn, cropPercent);
							System.Console.WriteLine("Crop percent: " + cropPercent);
						}
						// The clone is only crop input, so it is released once the loop finishes.
						bmpIn.Dispose();
					}
					// If cropping gave back no bitmap, the uncropped image is loaded again so a
					// bitmap is still shown.
					if (mBitmapOriginal == null)
					{
						mBitmapOriginal = GetBitmapOriginal();
					}
				}
				catch (Exception e)
				{
					System.Console.WriteLine("Error with cropping a ring image");
					System.Console.WriteLine(e.Message);
					System.Console.WriteLine(e.StackTrace);
					// Any failure while cropping falls back to the full uncropped image.
					mBitmapOriginal = GetBitmapOriginal();
				}
				// An image within 10% of square is stretched down to a square on its shorter side,
				// so 1000 by 950 becomes 950 by 950.
				if (IsLeftOrRightSquare())
				{
					// A front cropped above ends with a ratio no more than 1.05 unless the crop
					// reached 100%, so when it is still above 0.9 it falls into this range and is
					// squared as well.
					int min = System.Math.Min(this.mBitmapOriginal.Width, this.mBitmapOriginal.Height);
					this.mBitmapOriginal = new Bitmap(mBitmapOriginal, min, min);
				}
				// Shows the front side first, which also records the front as the side on display.
				DoImage(true);
			}
			if(this.mCFData != null)
			{
				// The duty start is turned to local time before the date is taken, so the date
				// shown can differ from the stored UTC date.
				this.txtDutyDate.Text = mCFData.startDuty.ToLocalTime().ToShortDateString();
				// The time zone belongs to the image, so the box is left empty without one.
				this.txtTimeZone.Text = mImage != null ? mImage.chart_timezone : string.Empty;
				this.txtStartPlace.Text = mCFData.startPlace;
				this.txtEndPlace.Text = mCFData.endPlace;
				this.txtStartOdometer.Text = mCFData.startOdometer.ToString();
				this.txtEndOdometer.Text = mCFData.endOdometer.ToString();
				this.txtDistance.Text = mCFData.actualDistance.ToString();
				
				this.txtCompany.Text = mMemberName;
				this.txtSite.Text = mCentreField;
				this.txtNotAddress.Text = mNotAddress;
				this.txtNotNumber.Text = mNotNumber;
				this.txtScannedAtServer.Text = mImage != null ? mImage.scannerName : string.Empty;
			}
			if (this.mFlags != null)
			{
				// The scanned fields come from the image, so they are only filled when there is one.
				if (mImage != null)
				{
					this.txtScannedAt.Text =  mImage.scanned.ToLocalTime().ToString();
					this.txtScannedBy.Text = mImage.scannedBy;
				}
				
				// Each flag time is turned to local time and printed in the default format.
				this.txtAnalysedAt.Text = mFlags.analysed.ToLocalTime().ToString();
				this.txtAnalysedBy.Text = mFlags.analysedBy;
				
				this.txtAuditedAt.Text = mFlags.audited.ToLocalTime().ToString();
				this.txtAuditedBy.Text = mFlags.auditedBy;

				this.txtCentreFieldApprovedAt.Text = mFlags.centreFieldPopulated.ToLocalTime().ToString();
				this.txtCentreFieldApprovedBy.Text = mFlags.centreFieldPopulatedBy;
			}
		}

		/// <summary>
		/// Checks if the image is nearly, but not exactly, square
		/// </summary>
		/// <returns></returns>
		private bool IsLeftOrRightSquare()
		{
			if (this.mBitmapOriginal == null)
			{
				return false;
			}
			// An exact square needs no resizing.
			if (this.mBitmapOriginal.Width == this.mBitmapOriginal.Height)
			{
				return false;
			}
			// For example 1000 by 950 gives about 1.053, which is inside the range and is squared.
			float ratio = (float)this.mBitmapOriginal.Width / (float)this.mBitmapOriginal.Height;
			// Both bounds are exclusive, so a ratio of exactly 1.1 or 0.9 does not count as near
			// square.
			if (ratio < 1.1 && ratio > 0.9)
			{
				return true;
			}
			return false;

		}

		/// <summary>
		/// Checks if the image is landscape 
		/// </summary>
		/// <returns></returns>
		private bool IsLandscape()
		{
			if (this.mBitmapOriginal == null)
			{
				return false;
			}
			// An exact square is never treated as landscape, so it skips the cropping loop.
			if(this.mBitmapOriginal.Width == this.mBitmapOriginal.Height)
			{
				return false;
			}
			// True when the width is more than 5% greater than the height, so 1060 by 1000
			// counts and 1040 by 1000 does not.
			if((float)this.mBitmapOriginal.Width / (float)this.mBitmapOriginal.Height > 1.05)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Get the disc angle
		/// </summary>
		/// <returns></returns>
		private float GetDiscAngle()	
		{
			// Without an image the angle is zero and the picture is not turned.
			float fDiscMove = 0;
			if (this.mImage != null)
			{
				// For example a stored angle of 30 turns the front by 120 degrees.
				fDiscMove = this.mImage.diskAngle;
				// The stored angle is turned a further 90 degrees for the front side.
				fDiscMove += 90;
			}

			return fDiscMove;
		}

		/// <summary>
		/// Get the disc angle for the rev version
		/// </summary>
		/// <returns></returns>
		private float GetDiscAngleRev()
		{
			// Zero without an image, as for the front.
			float fDiscMove = 0;
			if (this.mImage != null)
			{
				// The back is mirrored, so the angle is taken from 360 and turned a further 180
				// degrees: a stored angle of 30 gives 510.
				fDiscMove = 360 - this.mImage.diskAngle;
				fDiscMove += 180;
			}

			return fDiscMove;
		}
		#region Form Events - ZoomOut

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Labelled Ok and set as both the accept and cancel button; closing runs OnClosing,
			// which releases the bitmaps.
			Close();
		}

		/// <summary>
		/// Display the correct image on the form
		/// </summary>
		/// <param name="isOriginal"></param>
		private void DoImage(bool isOriginal)
		{
			// The previous image is disposed before a new one is assigned, unless it is one of
			// the two member bitmaps, which are kept for reuse when switching sides.
			if(rrPicDisc.Image != null)
			{
				// The image from the previous call is released unless it is one of the two kept
				// bitmaps.
				if(rrPicDisc.Image != this.mBitmapOriginal && rrPicDisc.Image != this.mBitmapOriginalRev)
				{
					rrPicDisc.Image.Dispose();
				}
				// Cleared before the new image is set, so nothing disposed stays assigned to the
				// box.
				rrPicDisc.Image = null;
			}

			// The same centre point is used to rotate both sides.
			Point centre = new Point(this.mImage.centrePointX, this.mImage.centrePointY);
			if(isOriginal)
			{
				if(this.mBitmapOriginal == null)
				{
					return;
				}
				
				// The flag is set only after the bitmap is known to exist, so a missing front
				// leaves the earlier side recorded.
				this.mShowOriginal = isOriginal;
				// On the front the axis follows the Show Axis check box.
				rrPicDisc.ShowAxis = this.chkAxis.Checked;
				rrPicDisc.Image = this.mBitmapOriginal;
				float discAngle = GetDiscAngle();
				// The front is turned by GetDiscAngle about the chart's stored centre point.
				rrPicDisc.Rotate(discAngle, centre, false);
				// The axis is placed at the same centre the image was turned about.
				rrPicDisc.SetAxis(centre.X, centre.Y);
			}
			else
			{
				// With no reverse image the front is drawn first, but the code then carries on and
				// assigns the null reverse image.
				if(this.mBitmapOriginalRev == null)
				{
					DoImage(true);
				}
				this.mShowOriginal = isOriginal;
				// The axis is always hidden on the reverse side, whatever the check box says.
				rrPicDisc.ShowAxis = false;
				// The reverse is turned by GetDiscAngleRev about the same centre as the front.
				rrPicDisc.Image = this.mBitmapOriginalRev;
				float discAngle = GetDiscAngleRev();
				rrPicDisc.Rotate(discAngle, centre, false);
			}
			// Updates the buttons and check boxes for the side that mShowOriginal now records.
			PaintEntries();
		}

		/// <summary>
		/// Switch buttons/reverse check box along with correct image
		/// </summary>
		private void PaintEntries()
		{
			// Reverse is only offered when the image has a second page; activities and axis can
			// only be toggled on the front.
			this.bReverse.Enabled = mBitmapOriginalRev != null;
			// Both boxes are disabled on the reverse, since no activities or axis are drawn there.
			this.chkActivities.Enabled = this.mShowOriginal;
			this.chkAxis.Enabled = this.mShowOriginal;
			if (this.mShowOriginal)
			{
				// The button text switches with the side, so the same button goes both ways.
				this.bReverse.Text = VelvoVex.Language.GetText("Reverse", "Reverse");
			}
			else
			{
				this.bReverse.Text = VelvoVex.Language.GetText("Disable Reversal", "Re-order chart.");
			}
		}
		/// <summary>
		/// Zoom in
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnZoomIn_Click(object sender, System.EventArgs e)
		{
			// A lower CurrentZoom value enlarges the image here, so zooming in subtracts 10 and
			// zooming out adds 10.
			rrPicDisc.Zoom(rrPicDisc.CurrentZoom - 10);
		}

		/// <summary>
		/// Zoom out
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnZoomOut_Click(object sender, System.EventArgs e)
		{
			// Each click moves the zoom by 10 from the box's current value.
			rrPicDisc.Zoom(rrPicDisc.CurrentZoom + 10);
		}

		/// <summary>
		/// Set the some of the components based on permissions
		/// </summary>
		private void DoPermissions()
		{

			// Only administrators or users with chart admin rights may re-analyse or delete.
			if(TM.Settings.tmSession.AccessRights.IsAdministrator || TM.Settings.tmSession.AccessRights.ChartAdminRights)
			{
				// The designer leaves both buttons disabled; only these rights enable them.
				this.btnAnalyse.Enabled = true;
				this.btnDelete.Enabled = true;
			}
			else
			{
				this.btnAnalyse.Enabled = false;
				this.btnDelete.Enabled = false;
			}
		}

		/// <summary>
		/// Check if the activities should be drawn on the image
		/// </summary>
		/// <returns></returns>
		private bool CanReverseImage()
		{
			// True only while the front is shown and Show Activities is ticked; DrawTacho returns
			// at once otherwise.
			return mShowOriginal && this.chkActivities.Checked;
		}
		#endregion

		#region Painting
		/// <summary>
		/// The main painting method
		/// </summary>
		private void DrawTacho(PaintEventArgs pe)
		{
			// Activities are only drawn on the front side and only while the box is ticked.
			if(!CanReverseImage())
			{
				return;
			}
			try
			{
				// Anti-aliasing smooths the thick arcs drawn below.
				pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				
				// The arc rectangle is built from the picture box's image centre, so the arcs
				// follow its current position.
				Point imgCentre = rrPicDisc.ImageCentre;
				// The arc box is inset 43% of the centre offset on each side, so its size is 57%
				// of the image both ways: a centre of (500, 400) gives a rectangle at (215, 172)
				// sized 570 by 456.
				int leftBit = (int)(imgCentre.X * 0.43);
				int topBit = (int)(imgCentre.Y * 0.43);
				int width = (imgCentre.X - leftBit) * 2;
				int height = (imgCentre.Y - topBit) * 2;
				// In GDI+ angles run clockwise from the positive x axis, so 180 degrees is the
				// left-hand point of the circle.
				float start = 180;

				Rectangle arcArea = new Rectangle(leftBit, topBit, width, height);

				float arcWidth = 0;
				// A full day of 1440 minutes at a quarter of a degree each is 360 degrees, so one
				// turn of the disc is one day.
				float fDegPerMin = 0.25f;

				// With no activities only the smoothing mode has changed and nothing is drawn.
				if (mActivity == null || mActivity.Length == 0)
				{
					return;
				}
				// The first entry starts the walk; the loop meets it again as its first element,
				// giving a zero-length arc.
				TGChartActivity prev = mActivity[0];
				DateTime prevTime = prev.t.ToLocalTime();
				TimeSpan dates = prevTime.TimeOfDay;
				// The first activity's local time of day sets where drawing begins, measured from
				// 180 degrees: 06:00 is 360 minutes, so the first arc starts at 180 + 90 = 270
				// degrees.
				start += (float)dates.TotalMinutes * fDegPerMin;
				
				foreach(TGChartActivity a in mActivity)
				{
					// Each arc is coloured by the previous entry's activity and runs until the
					// current entry's time, so the last entry only ends the arc before it and is
					// never drawn itself.
					switch(prev.activity)
					{
						case EChartActivity.Work:
						case EChartActivity.Rest:
						case EChartActivity.Driving:
						case EChartActivity.Available:
							// Each of the four drawable kinds gets its own pen.
							Pen pen = GetPenFromActivity(prev.activity);
							// Arc lengths use the raw times while the starting angle uses local
							// time, so only the first entry is converted; the two must stay in
							// step if either changes.
							prevTime = a.t;

							// For example 08:00 to 09:30 is 90 minutes, giving an arc of 22.5
							// degrees.
							dates = prevTime.Subtract(prev.t);

							arcWidth = (float)dates.TotalMinutes * fDegPerMin;
							pe.Graphics.DrawArc(pen, arcArea, start, arcWidth);
							// The next arc starts where this one ended, so consecutive activities
							// join around the disc.
							start = start + arcWidth;

							break;
						
						default:
							// Activities of any other kind draw nothing but still move the start
							// on by their length.
							start += (float)a.t.Subtract(prev.t).TotalMinutes * fDegPerMin;
							break;
					}
					// The current entry becomes the start of the next arc.
					prev = a;
				}
			}
			catch(System.Exception e)
			{
				// Errors are only written to the console, so painting carries on without the
				// overlay.
				System.Console.WriteLine(e.Message);
			}
		}
		/// <summary>
		/// Get the correct colour of pen based on activity
		/// </summary>
		/// <param name="iType"></param>
		/// <returns></returns>
		private Pen GetPenFromActivity(EChartActivity iType )
		{
			switch(iType)
			{
				case EChartActivity.Driving: return mDrivePen;
				case EChartActivity.Rest: return mRestPen;
				case EChartActivity.Work: return mWorkPen;
				case EChartActivity.Available: return mAvailablePen;
				// DrawTacho only asks for the four mapped kinds, so it never receives this grey
				// system pen.
				default: return Pens.Gray;
			}
		}

		private void rrPicDisc_PaintPicture(object sender, PaintEventArgs e)
		{
			// The Invalidate calls in the check box handlers bring painting back here.
			DrawTacho(e);
		}
		#endregion

		#region TM Stuff
		/// <summary>
		/// Delete the chart
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			TM.Server.WebService4.TGAccess_S TM4 = new TGAccess_S();
			string sError = null;
			bool bLogin = false;

			// Nothing happens unless the user confirms with OK.
			if(VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("Are you sure you wish to delete this chart?", "Are you sure you wish to delete this chart?"), VelvoVex.Language.GetText("Chart Deletion", "Chart Deletion"), VelvoVex.Controls.MessageBox.Buttons.OKCancel) == VelvoVex.Controls.MessageBox.rrDialogResult.OK)
			{
				try
				{
					// The wait cursor is put back in the finally block, also after a rerun from
					// the catch.
					this.Cursor = Cursors.WaitCursor;
					TM4.DeleteChartData(Main.SessionId, mChartID);
					VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("Chart deletion complete.", "Chart deletion complete."));
					// The server-side delete and its message come before the accounting update; a
					// failure in the update still falls to the error handler after the chart has
					// gone.
					ClientAccounting.UpdateChartDeleteServer(this.mLink.SqlCon);
					// The form closes once the chart is deleted and accounting is updated.
					Close();
				}
				catch(System.Exception err)
				{
					// The handler's return value is not used here; only its message and login flag
					// are read.
					Main.HandleException(err, false, out sError, out bLogin);
					if(bLogin)
					{
						// After a fresh login the whole handler runs again, so the confirmation is
						// asked a second time.
						btnDelete_Click(sender, e);
					}
					else
					{
						// An empty message from the handler is replaced by this one, with the
						// exception text appended.
						if(sError == string.Empty)
						{
							sError = VelvoVex.Language.GetText("There was an error deleting the chart:\n\n", "There was an error deleting the chart:\n\n") + err.Message;
						}
						VelvoVex.Controls.MessageBox.rrErrorBox.Show(sError, VelvoVex.Language.GetText("Chart Deletion", "Chart Deletion"), err, TM.Settings.tmSettings.ClientID);
					}
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Re-processes the chart on the server.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAnalyse_Click(object sender, System.EventArgs e)
		{
			AnalogueImage chart;
			string message = null;
			TM.Server.WebService4.TGAccess_S client = new TGAccess_S();
			bool bLogin = false;
			if(VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("Would you like to re-analyse the selected chart?", "Would you like to re-analyse the selected chart?"), VelvoVex.Language.GetText("Reanalyse Chart", "Reanalyse Chart"), VelvoVex.Controls.MessageBox.Buttons.OKCancel) == VelvoVex.Controls.MessageBox.rrDialogResult.OK)
			{
				try
				{
					// The wait cursor lasts through both prompts and the server calls.
					this.Cursor = Cursors.WaitCursor;
					// The stored file is run through the scanner path again as a new chart,
					// keeping the back-side flag.
					chart = AnalogueImage.CreateFromScanner(mLink.SqlCon, mImage.gotBack, mImage.fileData, mImage.fileFormat, ClientSettings.AppVersion.ToString(), TM.Objects.Tacho.TachoDataSources.rrdsWebService, mImage.scannerName);
					// The back-side flag is copied onto the new chart.
					chart.GotBack = mImage.gotBack;
					if(VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("Would you like to use the last saved chart flags?", "Would you like to use the last saved chart flags?"), VelvoVex.Language.GetText("Reanalyse Chart", "Reanalyse Chart"), VelvoVex.Controls.MessageBox.Buttons.OKCancel) == VelvoVex.Controls.MessageBox.rrDialogResult.OK)
					{
						// Answering OK carries over the member, vehicle, places, odometer
						// readings, duty date and time zone from the last saved data.
						chart.LkMemberCode = mLkMemberCode;
						chart.VehicleCode = mCFData.vehCode;
						chart.StartPlace = mCFData.startPlace;
						chart.EndPlace = mCFData.endPlace;
						chart.StartOdometer = mCFData.startOdometer;
						chart.EndOdometer = mCFData.endOdometer;
						// Only the date part of the old duty start is carried over.
						chart.StartDutyDate = mCFData.startDuty.Date;
						chart.ChartTimeZone = mImage.chart_timezone;
					}
					// The new chart is saved locally before the old one is deleted on the server,
					// so a failed delete leaves both.
					if(!mReanalyseSaved)
					{
						// Skipped when an earlier pass of this click already saved the chart.
						mReanalyseSaved = chart.SaveToLocalDb();
					}
					
					// The old chart is deleted on the server only after the local save.
					client.DeleteChartData(Main.SessionId, mChartID);

					// Accounting is updated after the delete, using the linkage's connection.
					ClientAccounting.UpdateChartReanalyse(this.mLink.SqlCon);

					VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("Re-analysis complete.", "Re-analysis complete."));
					// The form closes only when every step above succeeded.
					this.Close();
				}
				catch(System.Exception err)
				{
					Main.HandleException(err, false, out message, out bLogin);
					if(bLogin)
					{
						// The rerun happens inside this catch, before this call's finally, so
						// mReanalyseSaved is still set and a chart saved before the failure is not
						// saved again.
						btnAnalyse_Click(sender, e);
					}
					else
					{
						if(message == string.Empty)
						{
							message = VelvoVex.Language.GetText("There was an error re-analysing the chart:", "There was an error re-analysing the chart:");
							message = message + " " + err.Message;
						}
						VelvoVex.Controls.MessageBox.rrErrorBox.Show ( message, VelvoVex.Language.GetText("Reanalyse Chart", "Reanalyse Chart"), err, TM.Settings.tmSettings.ClientID );
					}
				}
				finally
				{
					// The saved copy only stands for the reruns after a fresh login; a later click
					// saves its own.
					mReanalyseSaved = false;
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Save the chart to file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSaveToFile_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			// The extension is added to a name typed without one.
			dlg.DefaultExt = "ac3";
			dlg.OverwritePrompt = true;
			dlg.AddExtension = true;
			dlg.Title = VelvoVex.Language.GetText("Save to File", "Choose Filename");

			// For example a member name of North East-Haul gives NorthEastHaul_ before the date is
			// added.
			string name = mMemberName.Replace(" ", string.Empty);
			name = name.Replace("-", string.Empty);
			name += "_";

			// The file name is the member name without spaces or hyphens, an underscore and the
			// duty date when there is one, so a start of 3 March gives a name ending _20XX0303.ac3 for that year.
			if(mCFData != null)
			{
				name += mCFData.startDuty.Date.ToString("yyyyMMdd");
			}
			name += ".ac3";
			dlg.FileName = name;

			// The dialog is shown before the try; its result is checked inside.
			System.Windows.Forms.DialogResult result = dlg.ShowDialog();
			try
			{
				this.Cursor = Cursors.WaitCursor;

				if(result == DialogResult.OK)
				{
					// The raw stored file bytes are written unchanged; the chosen path is created
					// or replaced.
					System.IO.FileStream TMFile = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write);
					// All the stored bytes are written in one call, the same bytes that were
					// decoded for display.
					TMFile.Write(mImage.fileData, 0, mImage.fileData.Length);
					TMFile.Close();
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Handle the language for all of the controls
		/// </summary>
		private void DoResources()
		{
			// Replaces the designer text with looked-up text; it needs the controls built by
			// InitializeComponent.
			this.grpOdometer.Text = VelvoVex.Language.GetText("Odometer", "Odometer");
			this.grpRoute.Text = VelvoVex.Language.GetText("Route Details", "Route Details");
			this.grpMember.Text = VelvoVex.Language.GetText("Member Details", "Member Details");
			this.grpNotification.Text = VelvoVex.Language.GetText("Notification", "Notification");
			this.grpVehicle.Text = VelvoVex.Language.GetText("Chart/Vehicle", "Chart/Vehicle");
			this.grpChartActions.Text = VelvoVex.Language.GetText("Chart Actions", "Chart Actions");
			this.grpOther.Text = VelvoVex.Language.GetText("Details", "Details");
			this.btnCancel.Text = VelvoVex.Language.GetText("&Ok", "&Ok");
			this.bNo.Text = VelvoVex.Language.GetText("Zoom Out", "Zoom Out");
			this.bCTRZoomIn.Text = VelvoVex.Language.GetText("Zoom In", "Zoom In");
			this.pageTacho.Text = VelvoVex.Language.GetText("Chart", "Chart");
			this.pageFlags.Text = VelvoVex.Language.GetText("Details", "Details");
			this.btnDelete.Text = VelvoVex.Language.GetText("Delete Chart", "Delete Chart");
			this.btnAnalyse.Text = VelvoVex.Language.GetText("Re-Analyse Chart", "Re-Analyse Chart");
			// This replaces the designer's confirm prompt with the select prompt.
			this.lblActions.Text = VelvoVex.Language.GetText("Please select an action from the options below.", "Please select an action from the options below.");
			this.lblTimeZone.Text = VelvoVex.Language.GetText("Time Zone:", "Time Zone:");
			this.lblDutyDate.Text = VelvoVex.Language.GetText("Start Date:", "Start Date:");
			this.lblEndPlace.Text = VelvoVex.Language.GetText("End:", "End:");
			this.lblStartPlace.Text = VelvoVex.Language.GetText("Start:", "Start:");
			this.lblStartOdometer.Text = VelvoVex.Language.GetText("Start:", "Start:");
			this.lblDistance.Text = VelvoVex.Language.GetText("Distance:", "Distance:");
			this.lblEndOdometer.Text = VelvoVex.Language.GetText("End:", "End:");
			this.label22.Text = VelvoVex.Language.GetText("Scanner:", "Scanner:");
			this.label24.Text = VelvoVex.Language.GetText("Chart Audited:", "Chart Audited:");
			// The designer's Centre Field label gets a longer looked-up text here.
			this.label25.Text = VelvoVex.Language.GetText("Centre Field Approved:", "Centre Field Approved:");
			this.label23.Text = VelvoVex.Language.GetText("Chart Analysed:", "Chart Analysed:");
			this.label21.Text = VelvoVex.Language.GetText("Chart Received:", "Chart Received:");
			this.btnSaveToFile.Text = VelvoVex.Language.GetText("Save Chart", "Save Chart");
			this.Text = VelvoVex.Language.GetText("Analogue Chart Details", "Analogue Chart Details");
			this.chkAxis.Text = VelvoVex.Language.GetText("Show Axis", "Show Axis");
			this.chkActivities.Text = VelvoVex.Language.GetText("Show Activities", "Show Activities");
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// The displayed image is one of the two member bitmaps, so one of them can be disposed
			// twice here.
			base.OnClosing (e);
			// Runs on every close, including the closes called from the action handlers.
			if(rrPicDisc.Image != null)
			{
				rrPicDisc.Image.Dispose();
			}
			if(this.mBitmapOriginal != null)
			{
				this.mBitmapOriginal.Dispose();
			}
			if(this.mBitmapOriginalRev != null)
			{
				this.mBitmapOriginalRev.Dispose();
			}
			if(this.mImage != null)
			{
				// Only the reference is dropped; nothing else is released for the record.
				mImage = null;
			}
		}

		#endregion

        private void btnReverse_Click(object sender, System.EventArgs e)
        {
            // Flips between front and reverse; DoImage then updates the button text through
            // PaintEntries.
            DoImage(!mShowOriginal);
        }

        private void chkAxis_CheckedChanged(object sender, System.EventArgs e)
        {
            // The box is invalidated so it repaints with the new axis setting.
            this.rrPicDisc.ShowAxis = this.chkAxis.Checked;
            this.rrPicDisc.Invalidate();
        }

        private void optCurrent_Click(object sender, System.EventArgs e)
        {
            // Wired to the Show Activities box; the repaint makes DrawTacho check the box again.
            this.rrPicDisc.Invalidate();
        }
    }
}
