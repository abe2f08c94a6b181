/*
 * Runs a full-screen kiosk menu that watches a smart-card reader and a VU download tool, sizes its
 * controls as percentages of the window, and shows sync and server status. A card insertion first
 * probes the card on the listener's thread to set _gen2, then queues TryReadDriverCard on the UI
 * thread. That method pauses both listeners, reads the card header, checks the card type and hands
 * the header bytes to Try_ReadCard_G1 or Try_ReadCard_G2. Those read the full card, store the
 * image in the local database, update the member rows and open the card viewer. Closing stops the
 * listeners, restores drive autorun and offers a pending sync.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using VelvoVex;
using TM.Synchroniser;
using TM.Settings;
using TM.SignIn.Worker;
using TM.Objects.Tacho;
using TM.Objects.Tacho.EmployMap;
using TM.Tacho;
using TM.Tacho.Card;
using TM.Tacho.Driver;
using TM.Server;
using TM.Server.WebService4;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using Zenvavia.VUTools;

namespace TM.SignIn
{
	public class KioskForm : FormSignInBase
	{
		#region Constants

		/// <summary>
		/// Percentages consumed by SetupUI, which uses them as the code shows rather than as named:
		/// AppLogoLeftPer sets the width of the two middle buttons and ClientLogoWidthPer sets
		/// their height.
		/// </summary>
		float TopPanelHeightPer = 16;
		float AppLogoLeftPer = 37;
		float ClientLogoWidthPer = 82;
		float LabelSpacing = 12f;
		float TopPanelSpacing = 10;
		float CloseButtonHeightPer = 60;
		float CloseButtonWidthPer = 38.983f;
		float ImageHeightPer = 86.25f;
		float ClientLabel1HeightPer = 15;
		float ClientLabel2HeightPer = 15;
		float AppLabelHeightPer = 20;
		float AppLabelUpperPer = 30;
		float ClientLabelHeightPer = 20;
		float AppLabelLowerPer = 50;

		#endregion Constants

		#region Fields

		/// <summary>
		/// Raises reader and card events; every handler below uses BeginInvoke so the work runs on
		/// the UI thread.
		/// </summary>
		private CardListener _cardListener;
		private VUDeviceListener _vuListener;
		/// <summary>
		/// Background thread that refreshes the clock text; it is started from StartUI when the
		/// form loads.
		/// </summary>
		private Thread _watcherThread;
		/// <summary>
		/// Card being read by the G1 or G2 routine; _runningCard_BytesReadChanged reads BytesRead
		/// from this field, so it must point at the card whose event fired.
		/// </summary>
		private DriverSmartCard _runningCard;
		/// <summary>
		/// Set by _cardListener_CardInserted before TryReadDriverCard is queued, and read when the
		/// Digital case chooses between the G1 and G2 paths. If the probe cannot connect, the value
		/// from the previous card is kept.
		/// </summary>
		private bool _gen2;
		private frmKioskCardReader _form;
		private Linkage _lnk;
		private SynchroniserStatus _syncState;
		private string _siteName;

		private VelvoVex.Controls.Button.rrButton rrSyncNowCloseButton;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelMiddle;
		private System.Windows.Forms.Panel panelBottom;
		private VelvoVex.Controls.Button.rrButton rrStartButton;
		private VelvoVex.Controls.Button.rrButton rrDownloadButton;
		private TM.Synchroniser.SyncWatcher syncCtrl;
		private VelvoVex.Controls.TextCtrl.rrLabelBase rrAppVer;
		private System.Windows.Forms.PictureBox imgClient;
		private VelvoVex.Controls.TextCtrl.rrLabelBase rrTime;
		private VelvoVex.Controls.TextCtrl.lbl labelAppEvents;
		private VelvoVex.Controls.TextCtrl.lbl labelResults;
		private VelvoVex.Controls.TextCtrl.rrLabelBase rrClientId;
		private VelvoVex.Controls.TextCtrl.rrLabelBase rrClientNo;
		private System.Windows.Forms.Label labelCardStatus;
		private System.Windows.Forms.Label rrLabelCardStatusResult;
		private System.Windows.Forms.Label rrLabelErrorMessage;
		private System.Windows.Forms.Panel panelCardStatus;
		private System.Windows.Forms.Panel panelErrorMessage;
		private System.Windows.Forms.ProgressBar progressBarReadState;
		private System.Windows.Forms.Label labelProgressStatus;
		private System.Windows.Forms.Panel panelCardReadProgess;
		private System.Windows.Forms.PictureBox imgApp;
		private VelvoVex.Controls.TextCtrl.rrLabelBase rrSiteName;
		private System.Windows.Forms.Button btnClientWebsite;
		private System.ComponentModel.Container components = null;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// The order matters: controls must exist before UpdateUI and LoadResources write to them,
		/// and the sync status must be set up before the listeners start. FullScreenMode is set
		/// last. Its change handler calls SetupUI, which does nothing until the base form has
		/// loaded.
		/// </summary>
		public KioskForm(Linkage link, SynchroniserStatus syncstate)
		{
			_lnk = link;
			_syncState = syncstate;

			InitializeComponent();
			UpdateUI();

			//set the icon
			if (ClientSettings.AppIcon != null) this.Icon = ClientSettings.AppIcon;

			LoadResources();

			// Replaces the caption that UpdateUI set a few lines earlier.
			this.Text = tmSettings.ServiceProductName;

			rrSyncNowCloseButton.BackColor = DisplaySettings.ButtonColour;
			rrStartButton.BackColor = DisplaySettings.ButtonColour;
			rrDownloadButton.BackColor = DisplaySettings.ButtonColour;

			rrSyncNowCloseButton.ForeColor = DisplaySettings.ButtonTextColour;
			rrStartButton.ForeColor = DisplaySettings.ButtonTextColour;
			rrDownloadButton.ForeColor = DisplaySettings.ButtonTextColour;

			rrAppVer.ForeColor = DisplaySettings.TextColour;
			rrSiteName.ForeColor = System.Drawing.Color.Blue;

			btnClientWebsite.BackColor = DisplaySettings.ButtonColour;
			btnClientWebsite.ForeColor = DisplaySettings.ButtonTextColour;
			btnClientWebsite.Visible = true;

			SignInSync.Setup(_lnk, _syncState);
			syncCtrl.SetSyncStatus(_lnk, _syncState);
			// Detached again in frmMenu_Closing.
			_syncState.SyncFinished += new EventHandler(_syncState_SyncFinished);
			CheckMinimumVersion();
			CheckServerStatus();
			WebsiteUI();

			//setup card listener
			_cardListener = new CardListener();
			_cardListener.CardInserted += new EventHandler(_cardListener_CardInserted);
			_cardListener.CardRemoved += new EventHandler(_cardListener_CardRemoved);
			_cardListener.ReaderAttached += new EventHandler(_cardListener_ReaderAttached);
			_cardListener.ReaderRemoved += new EventHandler(_cardListener_ReaderRemoved);

			_vuListener = new VUDeviceListener();
			_vuListener.VUToolDetected += new EventHandler(_vuListener_VUToolDetected);
			_vuListener.ValnenixToolDetected += new DigiDeviceConnectionHandler(_vuListener_ValnenixToolDetected);
			// Reversed by ResetDriveAutoRun when the form closes.
			_vuListener.DisableDriveAutoRun(_lnk.SqlCon);

			// Shows the initial reader state before any listener event arrives.
			if (_cardListener.IsReaderConnected)
				SetCardReaderStatus(CardReaderStatus.Ready);
			else
				SetCardReaderStatus(CardReaderStatus.NoCardInserted);

			FullScreenMode = true;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Set the site name after selection
		/// </summary>
		public string SiteName
		{
			// Write-only; ChangSite calls it after the user picks a site, and it also rewrites the
			// sync button caption.
			set
			{
				_siteName = value;
				rrSiteName.Text = _siteName;
				rrSyncNowCloseButton.Text = "Synchronise with " + _siteName;
			}
		}

		#endregion

		/// <summary>
		/// Both detection events lead to the same VUToolFound, queued on the UI thread.
		/// </summary>
		private void _vuListener_ValnenixToolDetected(object sender, EventArgs e, ValnenixDevice tsdevice)
		{
			this.BeginInvoke(new VUToolListenerDelegte(VUToolFound));
		}

		private void _vuListener_VUToolDetected(object sender, EventArgs e)
		{
			this.BeginInvoke(new VUToolListenerDelegte(VUToolFound));
		}

		/// <summary>
		/// When a VU Tool is detected this function is called that asks for a VU read
		/// </summary>
		private void VUToolFound()
		{
			// The card listener is stopped so card events do not arrive during the VU read. The
			// finally block restarts it whether the read succeeds or throws, and any exception is
			// logged rather than passed on.
			try
			{
				_cardListener.Stop();

				// The reader object is created with the form-info callback and the listener, and
				// it is not stored.
				new VUDeviceReader(_lnk, GetFormInfo, _vuListener);
			}
			catch (Exception ex)
			{
				TM.Server.tmMessage.LogError(ex, "VUToolFound");
			}
			finally
			{
				_cardListener.Restart();
			}
		}

		#region Disposing

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Disposing

		#region Properties

		/// <summary>
		/// Read from the global company settings on each call; passed to the employee and view-all
		/// forms.
		/// </summary>
		public string CompanyCode
		{
			get { return tmCompany.CompanyCode; }
		}

		public Linkage L
		{
			get { return _lnk; }
		}

		public SynchroniserStatus SyncState
		{
			get { return _syncState; }
		}

		#endregion Properties

		#region Code

		/// <summary>
		/// Sets up the designer layout. The pixel sizes are only starting values; SetupUI and
		/// ImagesSetup recompute most of them from the live window size. panelTop and panelBottom
		/// dock to the edges, the labels and status panels stack under the top, and panelMiddle
		/// (Fill) takes what remains. That remaining height is what SetupUI uses to size the two
		/// main buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.rrSyncNowCloseButton = new VelvoVex.Controls.Button.rrButton();
			this.panelTop = new System.Windows.Forms.Panel();
			this.btnClientWebsite = new System.Windows.Forms.Button();
			this.rrSiteName = new VelvoVex.Controls.TextCtrl.rrLabelBase();
			this.imgClient = new System.Windows.Forms.PictureBox();
			this.rrTime = new VelvoVex.Controls.TextCtrl.rrLabelBase();
			this.rrAppVer = new VelvoVex.Controls.TextCtrl.rrLabelBase();
			this.rrClientId = new VelvoVex.Controls.TextCtrl.rrLabelBase();
			this.rrClientNo = new VelvoVex.Controls.TextCtrl.rrLabelBase();
			this.rrDownloadButton = new VelvoVex.Controls.Button.rrButton();
			this.rrStartButton = new VelvoVex.Controls.Button.rrButton();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.imgApp = new System.Windows.Forms.PictureBox();
			this.syncCtrl = new TM.Synchroniser.SyncWatcher();
			this.panelMiddle = new System.Windows.Forms.Panel();
			this.labelAppEvents = new VelvoVex.Controls.TextCtrl.lbl();
			this.labelResults = new VelvoVex.Controls.TextCtrl.lbl();
			this.labelCardStatus = new System.Windows.Forms.Label();
			this.panelCardStatus = new System.Windows.Forms.Panel();
			this.rrLabelCardStatusResult = new System.Windows.Forms.Label();
			this.panelErrorMessage = new System.Windows.Forms.Panel();
			this.rrLabelErrorMessage = new System.Windows.Forms.Label();
			this.panelCardReadProgess = new System.Windows.Forms.Panel();
			this.progressBarReadState = new System.Windows.Forms.ProgressBar();
			this.labelProgressStatus = new System.Windows.Forms.Label();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgClient)).BeginInit();
			this.panelBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgApp)).BeginInit();
			this.panelMiddle.SuspendLayout();
			this.panelCardStatus.SuspendLayout();
			this.panelErrorMessage.SuspendLayout();
			this.panelCardReadProgess.SuspendLayout();
			this.SuspendLayout();
			// 
			// rrSyncNowCloseButton
			// 
			this.rrSyncNowCloseButton.BackColor = System.Drawing.SystemColors.Control;
			this.rrSyncNowCloseButton.ButtonColour = System.Drawing.SystemColors.Control;
			this.rrSyncNowCloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rrSyncNowCloseButton.FlatAppearance.BorderSize = 0;
			this.rrSyncNowCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rrSyncNowCloseButton.Font = new System.Drawing.Font("Times New Roman", 10.4F, System.Drawing.FontStyle.Bold);
			this.rrSyncNowCloseButton.FontAutoSize = true;
			this.rrSyncNowCloseButton.FontAutoSizePercentage = 20F;
			this.rrSyncNowCloseButton.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rrSyncNowCloseButton.Location = new System.Drawing.Point(187, 17);
			this.rrSyncNowCloseButton.Name = "rrSyncNowCloseButton";
			this.rrSyncNowCloseButton.Size = new System.Drawing.Size(221, 52);
			this.rrSyncNowCloseButton.StGeorge = false;
			this.rrSyncNowCloseButton.TabIndex = 2;
			this.rrSyncNowCloseButton.Text = "Synchronise";
			this.rrSyncNowCloseButton.UseVisualStyleBackColor = false;
			this.rrSyncNowCloseButton.Click += new System.EventHandler(this.rrSyncNowCloseButton_Click);
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.btnClientWebsite);
			this.panelTop.Controls.Add(this.rrSiteName);
			this.panelTop.Controls.Add(this.imgClient);
			this.panelTop.Controls.Add(this.rrTime);
			this.panelTop.Controls.Add(this.rrAppVer);
			this.panelTop.Controls.Add(this.rrClientId);
			this.panelTop.Controls.Add(this.rrClientNo);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(609, 108);
			this.panelTop.TabIndex = 4;
			// 
			// btnClientWebsite
			// 
			this.btnClientWebsite.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnClientWebsite.BackColor = System.Drawing.SystemColors.Control;
			this.btnClientWebsite.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClientWebsite.FlatAppearance.BorderSize = 0;
			this.btnClientWebsite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClientWebsite.Font = new System.Drawing.Font("Times New Roman", 7.68F, System.Drawing.FontStyle.Bold);
			this.btnClientWebsite.Location = new System.Drawing.Point(464, 76);
			this.btnClientWebsite.Name = "btnClientWebsite";
			this.btnClientWebsite.Size = new System.Drawing.Size(113, 29);
			this.btnClientWebsite.TabIndex = 10;
			this.btnClientWebsite.Text = "Go to Client Website";
			this.btnClientWebsite.UseVisualStyleBackColor = false;
			this.btnClientWebsite.Click += new System.EventHandler(this.btnClientWebsite_Click);
			// 
			// rrSiteName
			// 
			this.rrSiteName.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.rrSiteName.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.rrSiteName.Font = new System.Drawing.Font("Times New Roman", 10.3125F, System.Drawing.FontStyle.Bold);
			this.rrSiteName.FontAutoSize = true;
			this.rrSiteName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rrSiteName.Location = new System.Drawing.Point(392, 44);
			this.rrSiteName.Name = "rrSiteName";
			this.rrSiteName.Size = new System.Drawing.Size(201, 25);
			this.rrSiteName.TabIndex = 9;
			this.rrSiteName.Text = "NWBFM";
			this.rrSiteName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// imgClient
			// 
			this.imgClient.Location = new System.Drawing.Point(58, 6);
			this.imgClient.Name = "imgClient";
			this.imgClient.Size = new System.Drawing.Size(420, 99);
			this.imgClient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgClient.TabIndex = 6;
			this.imgClient.TabStop = false;
			// 
			// rrTime
			// 
			this.rrTime.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.rrTime.Font = new System.Drawing.Font("Times New Roman", 10.3125F);
			this.rrTime.FontAutoSize = true;
			this.rrTime.Location = new System.Drawing.Point(8, 33);
			this.rrTime.Name = "rrTime";
			this.rrTime.Size = new System.Drawing.Size(240, 25);
			this.rrTime.TabIndex = 5;
			this.rrTime.Text = "Last Synchronised At ";
			this.rrTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rrTime.Click += new System.EventHandler(this.ResetBar);
			// 
			// rrAppVer
			// 
			this.rrAppVer.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.rrAppVer.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.rrAppVer.Font = new System.Drawing.Font("Times New Roman", 10.725F, System.Drawing.FontStyle.Bold);
			this.rrAppVer.FontAutoSize = true;
			this.rrAppVer.Location = new System.Drawing.Point(468, 8);
			this.rrAppVer.Name = "rrAppVer";
			this.rrAppVer.Size = new System.Drawing.Size(109, 26);
			this.rrAppVer.TabIndex = 4;
			this.rrAppVer.Text = "v6.0.0.0";
			this.rrAppVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rrClientId
			// 
			this.rrClientId.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.rrClientId.Font = new System.Drawing.Font("Times New Roman", 10.3125F);
			this.rrClientId.FontAutoSize = true;
			this.rrClientId.Location = new System.Drawing.Point(8, 58);
			this.rrClientId.Name = "rrClientId";
			this.rrClientId.Size = new System.Drawing.Size(240, 25);
			this.rrClientId.TabIndex = 7;
			this.rrClientId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rrClientNo
			// 
			this.rrClientNo.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.rrClientNo.Font = new System.Drawing.Font("Times New Roman", 10.3125F);
			this.rrClientNo.FontAutoSize = true;
			this.rrClientNo.Location = new System.Drawing.Point(8, 8);
			this.rrClientNo.Name = "rrClientNo";
			this.rrClientNo.Size = new System.Drawing.Size(240, 25);
			this.rrClientNo.TabIndex = 8;
			this.rrClientNo.Text = "Client No";
			this.rrClientNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rrDownloadButton
			// 
			this.rrDownloadButton.BackColor = System.Drawing.SystemColors.Control;
			this.rrDownloadButton.ButtonColour = System.Drawing.SystemColors.Control;
			this.rrDownloadButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rrDownloadButton.FlatAppearance.BorderSize = 0;
			this.rrDownloadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rrDownloadButton.Font = new System.Drawing.Font("Times New Roman", 7.68F, System.Drawing.FontStyle.Bold);
			this.rrDownloadButton.FontAutoSize = true;
			this.rrDownloadButton.FontAutoSizePercentage = 8F;
			this.rrDownloadButton.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rrDownloadButton.Location = new System.Drawing.Point(312, 16);
			this.rrDownloadButton.Name = "rrDownloadButton";
			this.rrDownloadButton.Size = new System.Drawing.Size(211, 96);
			this.rrDownloadButton.Slim = false;
			this.rrDownloadButton.StGeorge = false;
			this.rrDownloadButton.TabIndex = 3;
			this.rrDownloadButton.Text = "Download from Card";
			this.rrDownloadButton.UseDefaultScheme = false;
			this.rrDownloadButton.UseVisualStyleBackColor = false;
			this.rrDownloadButton.Click += new System.EventHandler(this.rrDownloadButton_Click);
			// 
			// rrStartButton
			// 
			this.rrStartButton.BackColor = System.Drawing.SystemColors.Control;
			this.rrStartButton.ButtonColour = System.Drawing.SystemColors.Control;
			this.rrStartButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rrStartButton.FlatAppearance.BorderSize = 0;
			this.rrStartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rrStartButton.Font = new System.Drawing.Font("Times New Roman", 7.68F, System.Drawing.FontStyle.Bold);
			this.rrStartButton.FontAutoSize = true;
			this.rrStartButton.FontAutoSizePercentage = 8F;
			this.rrStartButton.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rrStartButton.Location = new System.Drawing.Point(32, 16);
			this.rrStartButton.Name = "rrStartButton";
			this.rrStartButton.Size = new System.Drawing.Size(212, 96);
			this.rrStartButton.Slim = false;
			this.rrStartButton.StGeorge = false;
			this.rrStartButton.TabIndex = 2;
			this.rrStartButton.Text = "View a Driver\'s\r\nRecord";
			this.rrStartButton.UseDefaultScheme = false;
			this.rrStartButton.UseVisualStyleBackColor = false;
			this.rrStartButton.Click += new System.EventHandler(this.rrStartButton_Click);
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.imgApp);
			this.panelBottom.Controls.Add(this.syncCtrl);
			this.panelBottom.Controls.Add(this.rrSyncNowCloseButton);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 282);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(609, 87);
			this.panelBottom.TabIndex = 6;
			// 
			// imgApp
			// 
			this.imgApp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.imgApp.Location = new System.Drawing.Point(441, 17);
			this.imgApp.Name = "imgApp";
			this.imgApp.Size = new System.Drawing.Size(152, 58);
			this.imgApp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgApp.TabIndex = 9;
			this.imgApp.TabStop = false;
			// 
			// syncCtrl
			// 
			this.syncCtrl.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.syncCtrl.BackColor = System.Drawing.Color.Silver;
			this.syncCtrl.Location = new System.Drawing.Point(19, 17);
			this.syncCtrl.Name = "syncCtrl";
			this.syncCtrl.Size = new System.Drawing.Size(149, 58);
			this.syncCtrl.TabIndex = 3;
			// 
			// panelMiddle
			// 
			this.panelMiddle.Controls.Add(this.rrStartButton);
			this.panelMiddle.Controls.Add(this.rrDownloadButton);
			this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMiddle.Location = new System.Drawing.Point(0, 310);
			this.panelMiddle.Name = "panelMiddle";
			this.panelMiddle.Size = new System.Drawing.Size(609, 0);
			this.panelMiddle.TabIndex = 5;
			// 
			// labelAppEvents
			// 
			this.labelAppEvents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.labelAppEvents.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.labelAppEvents.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelAppEvents.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAppEvents.ForeColor = System.Drawing.SystemColors.GrayText;
			this.labelAppEvents.Location = new System.Drawing.Point(0, 108);
			this.labelAppEvents.Name = "labelAppEvents";
			this.labelAppEvents.Size = new System.Drawing.Size(609, 25);
			this.labelAppEvents.TabIndex = 7;
			this.labelAppEvents.Text = "SignIn Only Software";
			this.labelAppEvents.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelAppEvents.Visible = false;
			this.labelAppEvents.Click += new System.EventHandler(this.labelAppEvents_Click);
			// 
			// labelResults
			// 
			this.labelResults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.labelResults.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.labelResults.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelResults.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelResults.ForeColor = System.Drawing.SystemColors.GrayText;
			this.labelResults.Location = new System.Drawing.Point(0, 133);
			this.labelResults.Name = "labelResults";
			this.labelResults.Size = new System.Drawing.Size(609, 25);
			this.labelResults.TabIndex = 10;
			this.labelResults.Text = "No new lock-ups detected for this driver";
			this.labelResults.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelResults.Visible = false;
			// 
			// labelCardStatus
			// 
			this.labelCardStatus.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCardStatus.Location = new System.Drawing.Point(24, 8);
			this.labelCardStatus.Name = "labelCardStatus";
			this.labelCardStatus.Size = new System.Drawing.Size(184, 24);
			this.labelCardStatus.TabIndex = 16;
			this.labelCardStatus.Text = "Card Status:";
			this.labelCardStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelCardStatus
			// 
			this.panelCardStatus.Controls.Add(this.labelCardStatus);
			this.panelCardStatus.Controls.Add(this.rrLabelCardStatusResult);
			this.panelCardStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCardStatus.Location = new System.Drawing.Point(0, 158);
			this.panelCardStatus.Name = "panelCardStatus";
			this.panelCardStatus.Size = new System.Drawing.Size(609, 40);
			this.panelCardStatus.TabIndex = 11;
			// 
			// rrLabelCardStatusResult
			// 
			this.rrLabelCardStatusResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rrLabelCardStatusResult.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rrLabelCardStatusResult.ForeColor = System.Drawing.Color.Green;
			this.rrLabelCardStatusResult.Location = new System.Drawing.Point(208, 8);
			this.rrLabelCardStatusResult.Name = "rrLabelCardStatusResult";
			this.rrLabelCardStatusResult.Size = new System.Drawing.Size(353, 24);
			this.rrLabelCardStatusResult.TabIndex = 15;
			this.rrLabelCardStatusResult.Text = "OK";
			this.rrLabelCardStatusResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelErrorMessage
			// 
			this.panelErrorMessage.Controls.Add(this.rrLabelErrorMessage);
			this.panelErrorMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelErrorMessage.Location = new System.Drawing.Point(0, 262);
			this.panelErrorMessage.Name = "panelErrorMessage";
			this.panelErrorMessage.Size = new System.Drawing.Size(609, 48);
			this.panelErrorMessage.TabIndex = 12;
			this.panelErrorMessage.Visible = false;
			// 
			// rrLabelErrorMessage
			// 
			this.rrLabelErrorMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rrLabelErrorMessage.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rrLabelErrorMessage.Location = new System.Drawing.Point(0, 0);
			this.rrLabelErrorMessage.Name = "rrLabelErrorMessage";
			this.rrLabelErrorMessage.Size = new System.Drawing.Size(609, 48);
			this.rrLabelErrorMessage.TabIndex = 17;
			this.rrLabelErrorMessage.Text = "Defining Image List";
			this.rrLabelErrorMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelCardReadProgess
			// 
			this.panelCardReadProgess.Controls.Add(this.progressBarReadState);
			this.panelCardReadProgess.Controls.Add(this.labelProgressStatus);
			this.panelCardReadProgess.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCardReadProgess.Location = new System.Drawing.Point(0, 198);
			this.panelCardReadProgess.Name = "panelCardReadProgess";
			this.panelCardReadProgess.Size = new System.Drawing.Size(609, 64);
			this.panelCardReadProgess.TabIndex = 13;
			this.panelCardReadProgess.Visible = false;
			// 
			// progressBarReadState
			// 
			this.progressBarReadState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBarReadState.Location = new System.Drawing.Point(24, 32);
			this.progressBarReadState.Name = "progressBarReadState";
			this.progressBarReadState.Size = new System.Drawing.Size(569, 24);
			this.progressBarReadState.TabIndex = 20;
			// 
			// labelProgressStatus
			// 
			this.labelProgressStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelProgressStatus.Font = new System.Drawing.Font("Times New Roman", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProgressStatus.Location = new System.Drawing.Point(529, 8);
			this.labelProgressStatus.Name = "labelProgressStatus";
			this.labelProgressStatus.Size = new System.Drawing.Size(64, 23);
			this.labelProgressStatus.TabIndex = 21;
			this.labelProgressStatus.Text = "0%";
			this.labelProgressStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// KioskForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(609, 369);
			this.Controls.Add(this.panelMiddle);
			this.Controls.Add(this.panelErrorMessage);
			this.Controls.Add(this.panelCardReadProgess);
			this.Controls.Add(this.panelCardStatus);
			this.Controls.Add(this.labelResults);
			this.Controls.Add(this.labelAppEvents);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelTop);
			this.MinimumSize = new System.Drawing.Size(480, 408);
			this.Name = "KioskForm";
			this.Text = "Sign-In Kiosk";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMenu_Closing);
			this.Load += new System.EventHandler(this.StartUI);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgClient)).EndInit();
			this.panelBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgApp)).EndInit();
			this.panelMiddle.ResumeLayout(false);
			this.panelCardStatus.ResumeLayout(false);
			this.panelErrorMessage.ResumeLayout(false);
			this.panelCardReadProgess.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Every resize recomputes the percentage layout.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			SetupUI();
		}

		protected override void OnFullScreenModeChanged()
		{
			base.OnFullScreenModeChanged();
			SetupUI();
		}

		/// <summary>
		/// Returns early until the base form has loaded. Example for a 600 by 400 client area: the
		/// top panel height is 400 / 100 × 16 = 64, and the bottom panel gets the same 64.
		/// </summary>
		private void SetupUI()
		{
			if (!this.BaseFormLoaded) return;

			float lFormHeight = this.ClientRectangle.Height;
			float lFormWidth = this.ClientRectangle.Width;

			int lTopPanelHeight = (int)((lFormHeight / 100F) * TopPanelHeightPer);

			panelTop.Height = lTopPanelHeight;
			panelBottom.Height = lTopPanelHeight;

			//image
			if (this.imgClient.Image != null)
			{
				int lImageWidth = this.imgClient.Image.Width;
				int lImageHeight = this.imgClient.Image.Height;

				int lHolderHeight = this.imgClient.Height;
				// Example: a 400 by 100 image gives 100 / 100 × 400 = 400. The width is then
				// holder height / 100 × 400, which is four times the current holder height.
				// ImagesSetup, called at the end, recomputes the client image size and position
				// again.
				float lAspectRatio = (100F / lImageHeight) * lImageWidth;                                //get the aspect ratio with a base of 100 (makes the maths easier)

				// The new height is based on the panel height, while the width below comes from
				// the holder's old height.
				int lClientHeight = (int)((panelTop.Height / 100F) * ImageHeightPer);                   //set the new image height to 86.25% of the panel height

				int lClientWidth = (int)((lHolderHeight / 100F) * lAspectRatio);                        //get the new client's image width with aspect ratio

				int lStartWidth = (panelTop.Width - lClientWidth) / 2;                                  //work out the start cordinates to use to center horizontally
				int lStartHeight = (panelTop.Height - lClientHeight) / 2;                               //work out the start cordinates to use to center vertically

				this.imgClient.Location = new Point(lStartWidth, lStartHeight);                         //set the image in accordance to the new dimentions
				this.imgClient.Size = new Size(lClientWidth, lClientHeight);                            //set the image to the new size
			}

			// The middle panel's height is what is left after the docked panels, so the button
			// height depends on the other panels' visibility.
			float lBottomHeight = this.panelMiddle.Height;

			// Example with width 600 and middle height 200: each button is 222 wide and 164 high,
			// the gap is 72 and the top offset is 20.
			int lButtonWidth = (int)((lFormWidth / 100F) * AppLogoLeftPer);             //calculate the new width from the spreadsheet 
			int lButtonHeight = (int)((lBottomHeight / 100F) * ClientLogoWidthPer);     //calcuate the new height from the spreadsheet

			int lButtonRightSpacing = (int)((lFormWidth / 100F) * LabelSpacing);        //calculate the spacing between the buttons from the spreadsheet
			int lButtonBottomSpacing = (int)((lBottomHeight / 100F) * TopPanelSpacing); //calculate the vertical spacing from the bottom control from the spreadsheet

			//work out the 2 buttons size and distance apart
			this.rrStartButton.Size = new Size(lButtonWidth, lButtonHeight);
			this.rrDownloadButton.Size = new Size(lButtonWidth, lButtonHeight);

			// Centres the pair: (600 − 444 − 72) / 2 = 42 for the first button, and 42 + 222 + 72
			// = 336 for the second.
			int lButton1Start = (this.ClientRectangle.Width - (lButtonWidth * 2) - lButtonRightSpacing) / 2;
			int lButton2Start = lButton1Start + lButtonWidth + lButtonRightSpacing;

			this.rrStartButton.Location = new Point(lButton1Start, lButtonBottomSpacing);
			this.rrDownloadButton.Location = new Point(lButton2Start, lButtonBottomSpacing);

			float lBottomPanelWidth = this.panelBottom.Width;
			float lBottomPanelHeight = this.panelBottom.Height;

			// Example for a 600 by 64 bottom panel: the button is 233 by 38, placed at ((600 −
			// 233) / 2, (64 − 38) / 2) = (183, 13).
			int lSyncButtonWidth = (int)((lBottomPanelWidth / 100F) * CloseButtonWidthPer);         //calculate the new width from the spreadsheet 
			int lSyncButtonHeight = (int)((lBottomPanelHeight / 100F) * CloseButtonHeightPer);      //calcuate the new height from the spreadsheet

			this.rrSyncNowCloseButton.Size = new Size(lSyncButtonWidth, lSyncButtonHeight);

			int lSyncButtonStartPos = (this.panelBottom.Width - lSyncButtonWidth) / 2;
			int lSyncButtonBottomStartPos = (this.panelBottom.Height - lSyncButtonHeight) / 2;

			this.rrSyncNowCloseButton.Location = new Point(lSyncButtonStartPos, lSyncButtonBottomStartPos);

			//Align all the labels
			int lClientLabel1Height = (int)((lTopPanelHeight / 100F) * ClientLabel1HeightPer);
			int lClientLabel1Upper = (int)((lTopPanelHeight / 100F) * ClientLabel2HeightPer);

			this.rrAppVer.Location = new Point(this.rrAppVer.Location.X, lClientLabel1Upper);
			this.rrAppVer.Height = lClientLabel1Height;

			int lClientLabelHeight = (int)((lTopPanelHeight / 100F) * AppLabelHeightPer);
			int lClientLabel2Upper = (int)((lTopPanelHeight / 100F) * AppLabelUpperPer);
			this.rrSiteName.Location = new Point(this.rrSiteName.Location.X, lClientLabel2Upper);
			this.rrSiteName.Height = lClientLabelHeight;

			int lClientButtonHeight = (int)((lTopPanelHeight / 100F) * ClientLabelHeightPer);
			int lClientButtonUpper = (int)((lTopPanelHeight / 100F) * AppLabelLowerPer);
			this.btnClientWebsite.Location = new Point(this.btnClientWebsite.Location.X, lClientButtonUpper);
			this.btnClientWebsite.Height = lClientButtonHeight;

			// Must run after the sync button is placed, because the app logo width is derived from
			// that button's position and size.
			ImagesSetup();
		}

		/// <summary>
		/// The new form is not stored.
		/// </summary>
		private void rrStartButton_Click(object sender, EventArgs e)
		{
			new frmSelectEmployee(_lnk, GetFormInfo, CompanyCode);
		}

		/// <summary>
		/// Despite the button's sync caption, the click opens the view-all form.
		/// </summary>
		private void rrSyncNowCloseButton_Click(object sender, EventArgs e)
		{
			new frmViewAll(_lnk, GetFormInfo, CompanyCode);
		}

		/// <summary>
		/// Opens the visitor sign-in form rather than a card download.
		/// </summary>
		private void rrDownloadButton_Click(object sender, EventArgs e)
		{
			new Visitors.frmVisitorSignIn(_lnk, GetFormInfo);
		}

		/// <summary>
		/// Stops both listeners before the close prompt so no read starts while closing. Exceptions
		/// are written to the console and logged, and the close is never cancelled because e.Cancel
		/// is not set.
		/// </summary>
		private void frmMenu_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				_cardListener.Stop();
				_vuListener.Stop();
				_vuListener.ResetDriveAutoRun(_lnk.SqlCon);

				QueryClose();

				_syncState.SyncFinished -= new EventHandler(_syncState_SyncFinished);
			}
			catch (Exception ex)
			{
				Console.WriteLine("- - Exception - -");
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);

				TM.Server.tmMessage.LogError(ex, "frmMenu.frmMenu_Closing");
			}
		}

		/// <summary>
		/// Asks only when the sync state reports pending items for the current company. On Yes, the
		/// sync runs to completion on the UI thread under a wait cursor before the form finishes
		/// closing.
		/// </summary>
		private void QueryClose()
		{
			//query them to close if we have the items to sync
			if (_syncState.ItemsToSync(tmCompany.CompanyCode))
			{
				rrDialogResult choice = VelvoVex.Controls.MessageBox.rrMessageBox.Show(
					Language.GetText(LanguagePhrases.SignInDialogCloseSyncPendingText, LanguagePhrases.SignInDialogCloseSyncPendingCaption), tmSettings.ServiceProductName, Buttons.YesNo);

				if (choice == rrDialogResult.Yes)
				{
					CommonFunctions.SetCursorToWait();

					Synchroniser.Synchroniser Sync = new Synchroniser.Synchroniser(_lnk.SqlCon, _syncState);
					Sync.RunSynchroniser();
					Sync.Close();

					CommonFunctions.SetCursorToDefault();
				}
			}
		}

		/// <summary>
		/// Shows the current short time in the rrAppVer label.
		/// </summary>
		private void UpdateTime()
		{
			rrAppVer.Text = DateTime.Now.ToShortTimeString();
		}

		/// <summary>
		/// IsBackground keeps this thread from holding the process open after the form closes, and
		/// the lowest priority keeps it from competing with card reads.
		/// </summary>
		private void StartStatusWatcher()
		{
			_watcherThread = new Thread(new ThreadStart(CardReaderStatusSignIn));
			_watcherThread.Priority = ThreadPriority.Lowest;
			_watcherThread.IsBackground = true;
			_watcherThread.Start();
		}

		/// <summary>
		/// Refreshes the clock every 10 seconds for as long as the form exists. A failed
		/// BeginInvoke is written to the console and the loop carries on.
		/// </summary>
		private void CardReaderStatusSignIn()
		{
			while (!this.IsDisposed)
			{
				try
				{
					// Controls belong to the UI thread, so the update is queued there instead of
					// being run on this thread.
					this.BeginInvoke(new CardReaderDelegte(UpdateTime));
				}
				catch (Exception ex)
				{
					Console.WriteLine("Card Thread Error: " + ex.Message);
				}

				Thread.Sleep(10000);
			}
		}

		#endregion Code

		#region Overridden Painting Method

		/// <summary>
		/// Anti-aliasing is set before the base paint so everything it draws is smoothed.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			base.OnPaint(e);
		}

		#endregion Overridden Painting Method

		/// <summary>
		/// The Zoom mode replaces the designer's StretchImage. The two logos swap places when the
		/// company code equals one specific value.
		/// </summary>
		private void LoadResources()
		{
			imgClient.SizeMode = PictureBoxSizeMode.Zoom;
			imgApp.SizeMode = PictureBoxSizeMode.Zoom;

			if (TM.Settings.tmCompany.CompanyCode == "ALLEVIO")
				imgClient.Image = TM.SignIn.pics.logo;
			else
				imgClient.Image = TM.SignIn.pics.ts_logo_2_;

			if (TM.Settings.tmCompany.CompanyCode == "ALLEVIO")
				imgApp.Image = TM.SignIn.pics.ts_logo_2_;
			else
				imgApp.Image = TM.SignIn.pics.logo;

			ImagesSetup();
		}

		/// <summary>
		/// Client logo: the height is the top panel height minus 10, and the width follows the
		/// aspect ratio. The width is capped at the top panel width minus twice rrAppVer's width
		/// minus 40; when capped, the height is recomputed. Example: a 300 by 100 image with a
		/// 74-high panel gives height 64 and width 192. With a cap of 150 it becomes 150 wide and
		/// 50 high.
		/// </summary>
		private void ImagesSetup()
		{
			if (this.imgClient.Image != null)
			{
				int imagewidth = this.imgClient.Image.Width, imageheight = this.imgClient.Image.Height;

				int width = this.imgClient.Width, height = panelTop.Height - 10, screenwidth = panelTop.Width - (this.rrAppVer.Width * 2 + 40);

				float ratio = (100 / (float)imageheight) * imagewidth;

				width = (int)((height / 100.0f) * ratio);

				if (width > screenwidth)
				{
					width = screenwidth;

					ratio = (100 / (float)imagewidth) * imageheight;

					height = (int)((width / 100.0f) * ratio);
				}

				this.imgClient.Size = new Size(width, height);

				// The bottom panel's size is used to centre the logo in the top panel. SetupUI
				// gives both panels the same height, and both span the full width.
				int TopStartPos = (this.panelBottom.Height - height) / 2;
				int LeftStartPos = (this.panelBottom.Width - width) / 2;

				imgClient.Location = new Point(LeftStartPos, TopStartPos);
			}

			// App logo: the available width is what lies right of the sync button minus 40, cut to
			// 75%. The height is the panel height minus 30, and the logo is right-aligned 16
			// pixels from the edge. Example: a 600 by 64 panel with the button at 183 and 233 wide
			// gives 144, then 108, with height 34.
			if (this.imgApp.Image != null)
			{
				int imagewidth = this.imgApp.Image.Width, imageheight = this.imgApp.Image.Height,
					width = this.imgApp.Width, height = this.imgApp.Height,
					screenheight = panelBottom.Height - 30, screenwidth = panelBottom.Width - this.rrSyncNowCloseButton.Location.X - this.rrSyncNowCloseButton.Width - 40;

				// Multiplying by the decimal 0.75m and casting to int truncates, so 145 becomes
				// 108.
				screenwidth = (int)(screenwidth * 0.75m);

				height = screenheight;

				float ratio = (100 / (float)imageheight) * imagewidth;

				width = (int)((height / 100.0f) * ratio);

				if (width > screenwidth)
				{
					width = screenwidth;

					ratio = (100 / (float)imagewidth) * imageheight;

					height = (int)((width / 100.0f) * ratio);
				}

				this.imgApp.Size = new Size(width, height);

				int TopStartPos = (this.panelBottom.Height - height) / 2;
				int LeftStartPos = (this.panelBottom.Width - width) - 16;

				this.imgApp.Location = new Point(LeftStartPos, TopStartPos);
			}
		}

		/// <summary>
		/// Fills in the localised captions. The form caption set here is overwritten by the
		/// constructor right after this call.
		/// </summary>
		private void UpdateUI()
		{
			this.Text = Language.GetText(LanguagePhrases.SignInHintBarInformative, LanguagePhrases.SignInHintBarWarning);
			rrSyncNowCloseButton.Text = Language.GetText(LanguagePhrases.SignInMenuSync, LanguagePhrases.SignInMenuJustClose);
			rrDownloadButton.Text = Language.GetText(LanguagePhrases.SignInMenuDownload, LanguagePhrases.SignInMenuDownloadOnly);
			rrStartButton.Text = Language.GetText(LanguagePhrases.SignInMenuView, LanguagePhrases.SignInMenuViewOnly);
			// rrTime is labelled as the last-sync time in the designer, but here it receives the
			// version text.
			rrTime.Text = Language.GetText(LanguagePhrases.SignInVersionLabel, TM.Objects.Global.SignInApplicationVersion, ClientSettings.AppVersion.ToString());
			rrClientNo.Text = Language.GetText(LanguagePhrases.SignInClientIdNoLabel, LanguagePhrases.SignInClientIdLabel, tmSettings.ClientID.ToString());

			labelAppEvents.Text = Language.GetText(LanguagePhrases.SignInAutoRunSignInOnly, LanguagePhrases.SignInAutoRunSignInOnlyMessage, TM.Settings.tmSettings.ServiceProductName);
		}

		/// <summary>
		/// Invoke, unlike BeginInvoke, blocks the raising thread until the checks have finished on
		/// the UI thread.
		/// </summary>
		private void _syncState_SyncFinished(object sender, EventArgs e)
		{
			this.Invoke(new SyncFinishedDelgate(SyncFinishedChecks));
		}

		/// <summary>
		/// The lock serialises the two checks, and failures are logged instead of passed back to
		/// the sync event.
		/// </summary>
		public void SyncFinishedChecks()
		{
			try
			{
				lock (this)
				{
					CheckMinimumVersion();
					CheckServerStatus();
				}
			}
			catch (Exception ex)
			{
				TM.Server.tmMessage.LogError(ex, "KioskForm.SyncFinishedChecks");
			}
		}

		/// <summary>
		/// When offline, the label keeps its previous visibility.
		/// </summary>
		private void CheckMinimumVersion()
		{
			if (!SyncState.Offline) labelAppEvents.Visible = WebServerInfo.IsOlderThanMinimumVersion();
		}

		/// <summary>
		/// A server that is down shows the down-until message, and a server that is up with a count
		/// above zero shows the maintenance message. A null status, or an up server with no count,
		/// hides the label. Offline leaves it unchanged.
		/// </summary>
		private void CheckServerStatus()
		{
			if (!SyncState.Offline)
			{
				ServerStatus lstatus = WebServerInfo.GetServerStatus();
				bool lSet = false;
				if (lstatus != null)
				{
					if (!lstatus.serverUp)
					{
						labelResults.Text = WebServerInfo.GetServerDownMessage(lstatus.downTill);

						lSet = true;
					}
					else if (lstatus.count > 0)
					{
						labelResults.Text = WebServerInfo.GetServerMaintenanceMessage(lstatus);

						lSet = true;
					}
				}

				labelResults.Visible = lSet;
			}
		}

		private void labelAppEvents_Click(object sender, EventArgs e)
		{
			tmWebsite.OpenWebPage(tmWebsite.WebPage.SoftwareVersions);
		}

		#region ClientWebsite

		/// <summary>
		/// Adds the banner only when a web address is configured; the text is passed with its
		/// placeholder as written.
		/// </summary>
		private void WebsiteUI()
		{
			if (tmSettings.WebURL != "")
				UpdateUI("By using the button below, you'll be taken to the {ClientName} website at: " + tmSettings.WebURL);
		}

		/// <summary>
		/// Each call adds a new docked label; it is called once, from the constructor, so only one
		/// banner exists. An empty string adds nothing. Dock Top overrides the Location given here.
		/// </summary>
		private void UpdateUI(string result)
		{
			if (result == string.Empty)
				return;

			lbl rrWebsiteText = new lbl();
			rrWebsiteText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			rrWebsiteText.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			rrWebsiteText.Dock = System.Windows.Forms.DockStyle.Top;
			rrWebsiteText.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			rrWebsiteText.ForeColor = System.Drawing.SystemColors.GrayText;
			rrWebsiteText.Location = new System.Drawing.Point(0, 0x6f);
			rrWebsiteText.Name = "rrAppEvents";
			rrWebsiteText.Size = new System.Drawing.Size(0x23e, 22);
			rrWebsiteText.TabIndex = 10;
			rrWebsiteText.Text = result;
			rrWebsiteText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			rrWebsiteText.Visible = true;

			this.Controls.Add(rrWebsiteText);
		}

		#endregion ClientWebsite

		#region CardReaderThreaded

		/// <summary>
		/// Treated like an empty reader; the NoCardInserted case also hides the message panel.
		/// </summary>
		private void _cardListener_ReaderRemoved(object sender, EventArgs e)
		{
			this.BeginInvoke(new CardReaderStatusDelegte(SetCardReaderStatus), new object[] { CardReaderStatus.NoCardInserted });
		}

		/// <summary>
		/// Runs on the listener's thread. It briefly connects only to learn the card generation and
		/// closes the card before queuing the full read, so TryReadDriverCard can open it again.
		/// </summary>
		private void _cardListener_CardInserted(object sender, EventArgs e)
		{
			TachoSmartCard ltachocard = null;

			ltachocard = new TachoSmartCard(_lnk);

			if (ltachocard.CardConnect())
			{
				_gen2 = ltachocard.IsGen2Card();

				if (!_gen2)
					Console.WriteLine("Gen1 Card ");
				else
					Console.WriteLine("Gen2 Card");

				ltachocard.CloseCard();
			}

			// the form may have been created in a different thread
			// which means we have to invoke a delegate on the control
			this.BeginInvoke(new CardReaderDelegte(TryReadDriverCard));
		}

		/// <summary>
		/// Removing the card puts the display back to Ready, which also shows the idle message.
		/// </summary>
		private void _cardListener_CardRemoved(object sender, EventArgs e)
		{
			this.BeginInvoke(new CardReaderDelegte(ResetCardReaderHolder));
		}

		private void _cardListener_ReaderAttached(object sender, EventArgs e)
		{
			this.BeginInvoke(new CardReaderStatusDelegte(SetCardReaderStatus), new object[] { CardReaderStatus.Ready });
		}

		private void ResetCardReaderHolder()
		{
			this.SetCardReaderStatus(CardReaderStatus.Ready);
		}

		/// <summary>
		/// Only Ready writes a message panel text, and only NoCardInserted hides the panel. Other
		/// states leave the current message in place, so callers set the message first. DoEvents
		/// repaints at once, because card reads run on the UI thread and would otherwise freeze the
		/// display.
		/// </summary>
		private void SetCardReaderStatus(CardReaderStatus pstatus)
		{
			switch (pstatus)
			{
				case CardReaderStatus.Ready:

					this.rrLabelCardStatusResult.Text = Language.GetText(LanguagePhrases.SignInReaderStatusIdle, LanguagePhrases.SignInReaderStatusLabel);
					this.rrLabelCardStatusResult.ForeColor = System.Drawing.Color.Green;
					SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusIdleMessage, LanguagePhrases.SignInReaderStatusReadyMessage), false);
					break;

				case CardReaderStatus.CardInterrogation:

					this.rrLabelCardStatusResult.Text = Language.GetText(LanguagePhrases.SignInReaderStatusBusy, LanguagePhrases.SignInReaderStatusBusyLabel);
					this.rrLabelCardStatusResult.ForeColor = System.Drawing.Color.Blue;
					break;

				case CardReaderStatus.NoCardInserted:

					this.rrLabelCardStatusResult.Text = Language.GetText(LanguagePhrases.SignInReaderStatusNoCard, LanguagePhrases.SignInReaderStatusNoCardLabel);
					this.rrLabelCardStatusResult.ForeColor = System.Drawing.Color.Red;
					this.ResetProgress();
					break;

				case CardReaderStatus.ReadFilesError:

					this.rrLabelCardStatusResult.Text = Language.GetText(LanguagePhrases.SignInReaderStatusBadCardData, LanguagePhrases.SignInReaderStatusBadCardDataLabel);
					this.rrLabelCardStatusResult.ForeColor = System.Drawing.Color.Red;
					break;

				case CardReaderStatus.DeviceNotConnected:

					this.rrLabelCardStatusResult.Text = Language.GetText(LanguagePhrases.SignInReaderStatusNotConnected, LanguagePhrases.SignInReaderStatusNotConnectedLabel);
					this.rrLabelCardStatusResult.ForeColor = System.Drawing.Color.Orange;
					break;
			}

			Application.DoEvents();
		}

		/// <summary>
		/// Builds the error text as a phrase, a blank line and then the exception text, shown in
		/// the top-docked mode.
		/// </summary>
		private void SetMessage(Exception pex)
		{
			string lmessage = LanguagePhrases.SignInReaderAttemptExceptionMessage;
			lmessage += System.Environment.NewLine;
			lmessage += System.Environment.NewLine;
			lmessage += pex.Message;

			SetMessage(lmessage, false);
		}

		/// <summary>
		/// progress true fills the form with the message and hides the buttons and sync button
		/// during a read. false docks the message at the top and shows them again. The layout is
		/// recomputed only when the dock or visibility actually changed, which avoids a relayout
		/// for every progress message.
		/// </summary>
		private void SetMessage(string Text, bool progress)
		{
			bool changed = false;

			this.rrLabelErrorMessage.Text = Text;

			if (progress)
			{
				if (panelErrorMessage.Dock != DockStyle.Fill)
				{
					panelErrorMessage.Dock = DockStyle.Fill;

					panelMiddle.Visible = false;
					rrSyncNowCloseButton.Visible = false;
					changed = true;
				}
			}
			else
			{
				if (panelErrorMessage.Dock != DockStyle.Top)
				{
					panelErrorMessage.Dock = DockStyle.Top;

					panelMiddle.Visible = true;
					rrSyncNowCloseButton.Visible = true;

					changed = true;
				}
			}

			if (!panelErrorMessage.Visible)
			{
				panelErrorMessage.Visible = true;
				changed = true;
			}

			if (changed)
				SetupUI();

			Application.DoEvents();
		}

		/// <summary>
		/// Hides the message panel and shows the middle buttons again, then lays the form out for
		/// that state.
		/// </summary>
		private void ResetProgress()
		{
			panelErrorMessage.Visible = false;
			panelMiddle.Visible = true;

			SetupUI();

			Application.DoEvents();
		}

		/// <summary>
		/// Resets the bar to 0% before showing it, so a new read does not start at the last read's
		/// value. When the middle panel is hidden by progress mode, no relayout is needed.
		/// </summary>
		private void ShowProgressPanel()
		{
			if (!this.panelCardReadProgess.Visible)
			{
				ProgessChanged(0);
				panelCardReadProgess.Visible = true;
				Application.DoEvents();
				if (panelMiddle.Visible) SetupUI();
			}
		}

		private void HideProgressPanel()
		{
			panelCardReadProgess.Visible = false;
			Application.DoEvents();
			if (panelMiddle.Visible) SetupUI();
		}

		/// <summary>
		/// Runs on form Load, not in the constructor. If the card listener fails to start, the form
		/// shows DeviceNotConnected and keeps running.
		/// </summary>
		private void StartUI(object sender, EventArgs e)
		{
			if (!_cardListener.Start())
			{
				SetCardReaderStatus(CardReaderStatus.DeviceNotConnected);
			}

			_vuListener.Start();

			StartStatusWatcher();
		}

		/// <summary>
		/// Stops the card listener and pauses the VU listener so neither event source starts work
		/// during the read. The finally block resumes both even after an error, and the exception
		/// text is shown in the message panel.
		/// </summary>
		private void TryReadDriverCard()
		{
			try
			{
				_cardListener.Stop();
				_vuListener.Pause();

				_TryReadDriverCard();
			}
			catch (Exception ex)
			{
				SetMessage(ex.Message, false);
			}
			finally
			{
				_vuListener.Resume();
				_cardListener.Restart();
			}
		}

		/// <summary>
		/// Sequence: open the reader context, connect to the card, read the header files, check the
		/// card type, then hand over to the G1 or G2 routine. Each failure step sets a message and
		/// a status and returns, and the finally block hides the progress panel and restarts the
		/// listener.
		/// </summary>
		private void _TryReadDriverCard()
		{
			_cardListener.Stop();

			string errmessage;

			TachoSmartCard tachocard = new TachoSmartCard(_lnk);

			SetCardReaderStatus(CardReaderStatus.CardInterrogation);

			// Replaced by the G1 and G2 routines with the real card size plus 10.
			progressBarReadState.Maximum = 26500; // assume card is max size (Tachograph card)

			try
			{
				//Check if the card reader has a valid card
				if (!tachocard.ContextConnect())
				{
					SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusNoContext, LanguagePhrases.SignInReaderStatusNoContextMessage), false);
					SetCardReaderStatus(CardReaderStatus.NoCardInserted);
					return;
				}

				//Check if we can connect to the card
				if (!tachocard.CardConnect())
				{
					errmessage = Language.GetText(LanguagePhrases.SignInReaderStatusCardError, LanguagePhrases.SignInReaderStatusCardErrorMessage);
					errmessage += System.Environment.NewLine;
					errmessage += System.Environment.NewLine;
					errmessage += Language.GetText(LanguagePhrases.SignInReaderStatusCardUnknown, LanguagePhrases.SignInReaderStatusCardUnknownMessage);
					SetMessage(errmessage, false);
					SetCardReaderStatus(CardReaderStatus.ReadFilesError);
					return;
				}

				ShowProgressPanel();

				SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusGettingFiles, LanguagePhrases.SignInReaderStatusGettingFilesMessage), true);
				// The header bytes read here become the first part of the stored card image in the
				// G1 and G2 routines.
				byte[] readbloc = new byte[0];
				try
				{
					tachocard.ReadFiles(tachocard.GetCardHeaderFileList(), out readbloc);
				}
				catch (Exception)
				{
					errmessage = Language.GetText(LanguagePhrases.SignInReaderStatusCardError, LanguagePhrases.SignInReaderStatusCardErrorMessage);
					SetMessage(errmessage, false);
					SetCardReaderStatus(CardReaderStatus.ReadFilesError);
					return;
				}

				SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusGotBaseData, LanguagePhrases.SignInReaderStatusGotBaseDataMessage), true);
				TachoCardType lcardtype = (TachoCardType)tachocard.GetCardType();
				// Closed before the detailed read because the G1 and G2 routines open their own
				// card connection.
				tachocard.Close();
				switch (lcardtype)
				{
					// Only this card type goes on to be read; the choice of generation comes from
					// the probe in _cardListener_CardInserted.
					case TachoCardType.Digital:
						if (_gen2)
							Try_ReadCard_G2(readbloc);
						else
							Try_ReadCard_G1(readbloc);
						break;

					case TachoCardType.Unknown:
					case TachoCardType.GB_Digital:
					case TachoCardType.NON_Tacho:

						SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusNotTachoCard, LanguagePhrases.SignInReaderStatusNotTachoCardMessage), false);
						SetCardReaderStatus(CardReaderStatus.ReadFilesError);
						break;

					default:
						SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusCardError, LanguagePhrases.SignInReaderStatusCardErrorMessage), false);
						SetCardReaderStatus(CardReaderStatus.ReadFilesError);
						break;
				}
			}
			catch (Exception ex)
			{
				tachocard.Close();

				SetMessage(ex);
				SetCardReaderStatus(CardReaderStatus.ReadFilesError);

				TM.Server.tmMessage.LogError(ex, "frmSignIn.TryReadDriverCard");
			}
			finally
			{
				HideProgressPanel();
				tachocard.Close();
				_cardListener.Restart();
			}
		}

		/// <summary>
		/// Builds the card image as the header bytes followed by the card contents, then stores it.
		/// A matched member gets a member image with an optional employment map and updated member
		/// rows; an unmatched card is saved anonymously against the session site. verbose turns on
		/// error logging only when identification or reading fails and the settings ask for all
		/// reader errors.
		/// </summary>
		private void Try_ReadCard_G1(byte[] CardHeaderBytes)
		{
			DriverCardImage image = null;
			DriverIdentification driver = null;
			List<byte> fileBytes = new List<byte>();
			DateTime timenow = System.DateTime.Now;
			DateTime cardread = timenow.ToUniversalTime();

			bool verbose = false;
			_runningCard = new DriverSmartCard(_lnk);
			// The listener is already stopped by the callers; stopping it here as well keeps this
			// routine from running with the listener active.
			_cardListener.Stop();

			_runningCard.BytesReadChanged += new EventHandler(_runningCard_BytesReadChanged);

			driver = null;
			fileBytes = new List<byte>();
			image = null;

			CardEmployMap employmap = null;

			try
			{
				SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusConnectCard, LanguagePhrases.SignInReaderStatusConnectCardMessage), true);

				_runningCard.CardConnect();

				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIdentification cardIdentification;
				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.DriverCardHolderIdentification driverCardHolder;

				try
				{
					fileBytes.AddRange(CardHeaderBytes);

					SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusDefineListG1, LanguagePhrases.SignInReaderStatusDefineListG1Message), true);
					VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.DriverCardApplicationIdentification lapplicationID = _runningCard.GetApplicationIdentificationG1();
					_runningCard.GetDriverCardFileListG1(lapplicationID);

					progressBarReadState.Maximum = _runningCard.GetDriverCardSize() + 10; //add 10 to cover the cost of the get list file calls

					SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusReadCardIdent, LanguagePhrases.SignInReaderStatusReadCardIdentMessage), true);
					cardIdentification = _runningCard.GetCardIdentification();
					driverCardHolder = _runningCard.GetDriverCardHolderIdentification();
					driver = DriverIdentification.Create(_lnk.SqlCon, cardIdentification, driverCardHolder);

				}
				catch (Exception ex)
				{
					Console.WriteLine("------- - - - ------- - - - ------- - - - - ------- - - - ");
					Console.WriteLine("Fall over from invalid driver");
					Console.WriteLine(ex.Message);
					Console.WriteLine(ex.StackTrace);
					Console.WriteLine("------- - - - ------- - - - ------- - - - - ------- - - - ");
					verbose = TM.Settings.tmSettings.LogAllCardReaderErrors;
					throw ex;
				}

				// No member matched the card, so the identity is built from the card data only.
				if (driver == null)
				{
					driver = DriverIdentification.CreateAnon(cardIdentification, driverCardHolder);
				}

				string drivername = driver.FirstName + " " + driver.Surname;

				SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusReadFiles, LanguagePhrases.SignInReaderStatusReadFilesMessage, drivername, TM.Settings.tmSettings.ServiceProductName), true);

				try
				{
					fileBytes.AddRange(_runningCard.ReadCard());
				}
				catch (Exception ex)
				{
					verbose = TM.Settings.tmSettings.LogAllCardReaderErrors;
					throw ex;
				}

				// The read time is taken again after the read so the stored time reflects when
				// reading finished.
				timenow = System.DateTime.Now;
				cardread = timenow.ToUniversalTime();

				DateTime dateLastLoadedInStorageUTC = new DateTime(2000, 1, 1);
				DateTime timeLastLoadedInStorageUTC = new DateTime(2000, 1, 1);

				// A positive member code means the card matched a member record.
				if (driver.LkMemberCode > 0)
				{
					image = new DriverCardImage(
												_lnk.SqlCon,
												driver.LkRRID,
												driver.LkMemberCode,
												fileBytes.ToArray(),
												TachoTypes.Digital,
												VelvoVex.ClientSettings.AppVersion.ToString(),
												TachoDataSources.ValnenixSmartReader,
												cardread,
												_cardListener.ReaderName,
												dateLastLoadedInStorageUTC,
												timeLastLoadedInStorageUTC,
												driver.lkSiteNo
												);
				}
				else
				{
					// Anonymous images use the site chosen through ChangSite.
					TachoImageAnon.CreateDriverCard(
						_lnk.SqlCon,
						fileBytes.ToArray(),
						TachoDataSources.ValnenixSmartReader,
						_cardListener.ReaderName,
						TM.Settings.tmSession.UserLkSiteNo,
						driver.CardNo,
						driver.CardFirstname,
						driver.CardSurname,
						dateLastLoadedInStorageUTC,
						timeLastLoadedInStorageUTC)
						.SaveToLocalDb();
				}

				_runningCard.writeLastCardDownload();
				_runningCard.Close();

				if (image != null)
				{
					// The employment map is built only for members with an employment type. It is
					// saved after the image, using the image's record id, and only when it holds
					// days.
					if (tmFunctions.GetMemberEmploymentType(image.LkMemberCode, _lnk.SqlCon) != EmploymentTypes.None)
					{
						employmap = CardEmployMap.CreateFromCardImage(_lnk.SqlCon, image);
					}
					image.SaveToLocalDb();

					if (employmap != null)
						if (employmap.GotDays)
							employmap.SaveToLocalDb(image.LkRecordId);

					if (image.TimeStamp > DateTime.MinValue)
					{
						// Records the image time stamp as the member's last download; it is
						// skipped when the stamp is DateTime.MinValue.
						string sqlCmd = "Update members set lastAADownload = '" + VelvoVex.CommonFunctions.DateTimeToString(image.TimeStamp) + "' where lkmemcode = " + driver.LkMemberCode.ToString() + "; ";
						_lnk.SqlCon.ExecuteNoReturn(sqlCmd);
					}

					if (driver.IsCurrent == false)
					{
						// For a driver whose card is not current, the member's previously active
						// card rows are given status 1.
						string sqlCmd = "Update cardds set Status = 1 where previouslyactive=1"
									  + " and lkmemcode = " + driver.LkMemberCode.ToString() + "; ";
						_lnk.SqlCon.ExecuteNoReturn(sqlCmd);
					}
				}

				// Forces the bar to 100% even if the byte count fell short of the estimate.
				ProgessChanged(progressBarReadState.Maximum);

				// Parses the combined header and card bytes for the kiosk card viewer; the viewer
				// reference is not kept.
				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.DriverCard driverCard = DriverCardImage.ParseDriverCard(fileBytes.ToArray());

				_form = new frmKioskCardReader(_lnk, GetFormInfo, driver, driverCard, _cardListener);
				_form = null;

				SetCardReaderStatus(CardReaderStatus.Ready);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Processing G1 Card Read");
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);

				_runningCard.Close();
				SetMessage(ex);
				SetCardReaderStatus(CardReaderStatus.ReadFilesError);

				if (verbose) TM.Server.tmMessage.LogError(ex, "frmSign.Try_ReadCard_G2");
			}
			finally
			{
				_runningCard.BytesReadChanged -= new EventHandler(_runningCard_BytesReadChanged);

				HideProgressPanel();
				_cardListener.Restart();
			}
		}

		/// <summary>
		/// Raised during ReadCard; it forwards the running byte count to the progress bar.
		/// </summary>
		private void _runningCard_BytesReadChanged(object sender, EventArgs e)
		{
			ProgessChanged(_runningCard.BytesRead);
		}

		#region Status Display

		/// <summary>
		/// Starts the bar at zero against a new maximum and resets the percentage text.
		/// </summary>
		private void setBarStatus(int max)
		{
			progressBarReadState.Value = 0;
			progressBarReadState.Maximum = max;
			labelProgressStatus.Text = "0%";
		}

		/// <summary>
		/// Values above Maximum are clamped, because ProgressBar throws on out-of-range values and
		/// the byte count can exceed the estimate.
		/// </summary>
		private void ProgessChanged(int value)
		{
			if (value <= progressBarReadState.Maximum)
			{
				progressBarReadState.Value = value;
			}
			else if (value > progressBarReadState.Maximum)
			{
				progressBarReadState.Value = progressBarReadState.Maximum;
			}

			labelProgressStatus.Text = CalculateProgressPercentage(progressBarReadState.Maximum, progressBarReadState.Value) + "%";
			Application.DoEvents();
		}

		/// <summary>
		/// Decimal arithmetic avoids the integer division that would give 0 for every partial read.
		/// Example: 100 / 26510 × 13255 = 50. ToInt32 truncates, so 99.9 shows as 99. The equality
		/// check returns 100 directly, which also covers 0 out of 0.
		/// </summary>
		private int CalculateProgressPercentage(int myMax, int myCurrent)
		{
			if (myMax == myCurrent) return 100;

			decimal max = myMax;
			decimal current = myCurrent;
			decimal percentage = 100 / max * current;

			return Decimal.ToInt32(percentage);
		}

		private void ResetBar(object sender, EventArgs e)
		{
		}

		#endregion Status Display

		#region Site Reset - Recode Capable Card

		/// <summary>
		/// Despite the caption, this opens the site selection dialog.
		/// </summary>
		private void btnClientWebsite_Click(object sender, EventArgs e)
		{
			ChangSite();
		}

		private void lblStatusResult_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				ChangSite();
			}
		}

		/// <summary>
		/// Modal; only a confirmed selection changes the session site number and the displayed site
		/// name. Cancelling leaves both as they were.
		/// </summary>
		private void ChangSite()
		{
			string lsitename = String.Empty;

			SelectCompanySiteForm lform = new SelectCompanySiteForm(_lnk);
			lform.StartPosition = FormStartPosition.CenterScreen;
			lform.ShowDialog();

			if (lform.SiteSelected)
			{
				TM.Settings.tmSession.UserLkSiteNo = lform.LkSiteNo;
				lsitename = lform.SiteName;
				SiteName = lsitename;
			}
		}

		#endregion Site Reset - Recode Capable Card

		/// <summary>
		/// Reads the G1 application files first and then the G2 application files, appending the G2
		/// bytes only when some were returned. verbose is true, so any failure is logged. The
		/// finally block does not hide the progress panel or restart the listener;
		/// _TryReadDriverCard's finally block does both.
		/// </summary>
		private void Try_ReadCard_G2(byte[] PrevReadBlock)
		{
			DriverCardImage image = null;
			DriverIdentification driver = null;
			List<byte> fileBytes = new List<byte>();
			DateTime timenow, cardread;
			TimeSpan readTime = default(TimeSpan);
			bool verbose = true;

			_runningCard = new DriverSmartCard(_lnk);
			timenow = System.DateTime.MinValue;
			_runningCard.BytesReadChanged += new EventHandler(_runningCard_BytesReadChanged);

			driver = null;
			image = null;
			fileBytes = new List<byte>();

			CardEmployMap employmap = null;

			try
			{
				_cardListener.Stop();

				SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusConnectCard, LanguagePhrases.SignInReaderStatusConnectCardMessage), true);

				_runningCard.CardConnect();

				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardIdentification cardIdentification;
				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.DriverCardHolderIdentification driverCardHolder;

				try
				{
					fileBytes.AddRange(PrevReadBlock);

					SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusDefineListG1, LanguagePhrases.SignInReaderStatusDefineListG1Message), true);

					VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.DriverCardApplicationIdentification lapplicationIDg1 = _runningCard.GetApplicationIdentificationG1();

					_runningCard.GetDriverCardFileListG1(lapplicationIDg1);

					progressBarReadState.Maximum = _runningCard.GetDriverCardSize() + 10; //add 10 to cover the cost of the get list file calls

					SetMessage(Language.GetText(LanguagePhrases.SignInReaderStatusReadCardIdent, LanguagePhrases.SignInReaderStatusReadCardIdentMessage), true);

					cardIdentification = _runningCard.GetCardIdentification();
					driverCardHolder = _runningCard.GetDriverCardHolderIdentification();
					driver = DriverIdentification.Create(_lnk.SqlCon, cardIdentification, driverCardHolder);
				}
				catch (Exception ex)
				{
					throw ex;
				}

				// A null result means no member matched the card, so the identity comes from the
				// card data only.
				if (driver == null)
				{
					driver = DriverIdentification.CreateAnon(cardIdentification, driverCardHolder);
				}

				string drivername = driver.FirstName + " " + driver.Surname;

				try
				{
					// The first pass reads the files listed by the G1 application identification.
					// The G2 list is then selected and read in a second pass. The read times are
					// not used.
					fileBytes.AddRange(_runningCard.ReadCard(out readTime, true));

					VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.DriverCardApplicationIdentification lapplicationIDg2 = _runningCard.GetApplicationIdentificationG2();

					_runningCard.GetDriverCardFileListG2(lapplicationIDg2);

					byte[] lbytes = new byte[0];
					lbytes = _runningCard.ReadCard(out readTime, true);
					if (lbytes.Length > 0)
						fileBytes.AddRange(lbytes);
				}
				catch (Exception ex)
				{
					throw ex;
				}

				timenow = System.DateTime.Now;
				cardread = timenow.ToUniversalTime();

				// Fixed storage timestamps, the same as in the G1 routine.
				DateTime dateLastLoadedInStorageUTC = new DateTime(2000, 1, 1);
				DateTime timeLastLoadedInStorageUTC = new DateTime(2000, 1, 1);

				if (driver.LkMemberCode > 0)
				{
					image = new DriverCardImage(
												_lnk.SqlCon,
												driver.LkRRID,
												driver.LkMemberCode,
												fileBytes.ToArray(),
												TachoTypes.Digital,
												VelvoVex.ClientSettings.AppVersion.ToString(),
												TachoDataSources.ValnenixSmartReader,
												cardread,
												_cardListener.ReaderName,
												dateLastLoadedInStorageUTC,
												timeLastLoadedInStorageUTC,
												driver.lkSiteNo
												);
				}
				else
				{
					TachoImageAnon.CreateDriverCard(
						_lnk.SqlCon,
						fileBytes.ToArray(),
						TachoDataSources.ValnenixSmartReader,
						_cardListener.ReaderName,
						TM.Settings.tmSession.UserLkSiteNo,
						driver.CardNo,
						driver.CardFirstname,
						driver.CardSurname,
						dateLastLoadedInStorageUTC,
						timeLastLoadedInStorageUTC)
						.SaveToLocalDb();
				}

				_runningCard.writeLastCardDownload();
				_runningCard.Close();

				if (image != null)
				{
					if (tmFunctions.GetMemberEmploymentType(image.LkMemberCode, _lnk.SqlCon) != EmploymentTypes.None)
					{
						employmap = CardEmployMap.CreateFromCardImage(_lnk.SqlCon, image);
					}
					image.SaveToLocalDb();

					if (employmap != null)
						if (employmap.GotDays)
							employmap.SaveToLocalDb(image.LkRecordId);

					if (image.TimeStamp > DateTime.MinValue)
					{
						string sqlCmd = "Update members set lastAADownload = '" + VelvoVex.CommonFunctions.DateTimeToString(image.TimeStamp) + "' where lkmemcode = " + driver.LkMemberCode.ToString() + "; ";
						_lnk.SqlCon.ExecuteNoReturn(sqlCmd);
					}

					if (driver.IsCurrent == false)
					{
						string sqlCmd = "Update cardds set Status = 1 where previouslyactive=1" + " and lkmemcode = " + driver.LkMemberCode.ToString() + "; ";
						_lnk.SqlCon.ExecuteNoReturn(sqlCmd);
					}
				}

				ProgessChanged(progressBarReadState.Maximum);

				// The combined card is parsed and only its G1 part is given to the kiosk viewer.
				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.DriverCard tempcard = (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.DriverCard)DriverCardImage.ParseDriverCombinedCard(fileBytes.ToArray()).G1Card;
				_form = new frmKioskCardReader(_lnk, GetFormInfo, driver, tempcard, _cardListener);
				_form = null;

				SetCardReaderStatus(CardReaderStatus.Ready);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Processing G1 Card Read");
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);

				_runningCard.Close();
				SetMessage(ex);
				SetCardReaderStatus(CardReaderStatus.ReadFilesError);

				if (verbose) TM.Server.tmMessage.LogError(ex, "frmSign.Try_ReadCard_G2");
			}
			finally
			{
				_runningCard.BytesReadChanged -= new EventHandler(_runningCard_BytesReadChanged);

				_runningCard.Close();
			}
		}

		#endregion CardReaderThreaded

		#region Delegates

		/// <summary>
		/// Signature for marshalling SyncFinishedChecks onto the UI thread in
		/// _syncState_SyncFinished.
		/// </summary>
		private delegate void SyncFinishedDelgate();

		#endregion Delegates
	}
}
