/*
 * Implements a fixed-size system settings dialog that shows web, company, logging and local
 * database state and runs maintenance actions on them. The constructor stores the linkage L,
 * applies translated texts, then calls RefreshSystemInfo, which fills the system fields, the
 * company list, the selected company's details and the local PostgreSQL status in that order.
 * Company actions read tmCompany.CompanyCode, which LoadCompanySettings loads for the code chosen
 * in ddbCompCode. Database management actions close the form's connection and set L to null, after
 * which every L-guarded step does nothing, including the save run from the Closing handler. Patch
 * files are decrypted, signature-checked and version-checked, then run inside one transaction.
 */
#region Imports

using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Controls.GroupBox;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.CheckBox;
using VelvoVex.Controls.LookupCtrl;

using VelvoVex.Postgresql;
using VelvoVex.Postgresql.Tools;
using VelvoVex.Postgresql.Configuration;
using VelvoVex.Tools;

using TM.Server;
using TM.Settings;
using TM.Synchroniser;


#endregion

namespace TM
{
	/// <summary>
	/// Summary description for frmSystem.
	/// </summary>
	public class frmSystem : System.Windows.Forms.Form
    {
        #region Constants

        /// <summary>
        /// Flag name that runScript reads to compare the database's structure version with the
        /// version carried in a patch signature.
        /// </summary>
        private const string Flag_DbVersion = "db_structure_version";

        #endregion
		#region Vars

		/// <summary>
		/// Shared linkage whose SqlCon backs every query on this form. Null means there is no
		/// connection, either from the start or after CloseDatabaseConnection, and many methods
		/// check for that before touching it.
		/// </summary>
		private VelvoVex.Linkage L;

		#endregion
		#region Controls

		/// <summary>
		/// The text boxes and the drop-down below all start read-only and show values written by
		/// the Load methods. Buttons that need a company or a local server start disabled, and
		/// LoadCompanySettings or LoadDatabaseManagement sets their state.
		/// </summary>
		private System.Windows.Forms.Label lblSysConfig;
		private VelvoVex.Controls.Button.rrButton btnReset;
		private VelvoVex.Controls.GroupBox.rrGroupHeader grhCompany;
		private System.Windows.Forms.Label lblCompany;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtCompany;
		private VelvoVex.Controls.GroupBox.rrGroupHeader grhService;
		private System.Windows.Forms.Label lblServiceCode;
		private System.Windows.Forms.Label lblWebDomain;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtMembership;
		private System.Windows.Forms.Label lblMembership;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtSoapUser;
		private System.Windows.Forms.Label lblSoapUser;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtMemExpiry;
		private System.Windows.Forms.Label lblMemExpiry;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtServiceCode;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtWebDomain;
		private VelvoVex.Controls.GroupBox.rrGroupHeader grhLogging;
		private VelvoVex.Controls.CheckBox.rrCheckBox chkSoapLog;
		private VelvoVex.Controls.Button.rrButton btnExit;
		private VelvoVex.Controls.Button.rrButton btnWebServiceTestWtd;
		private VelvoVex.Controls.Button.rrButton btnWebServiceTestTacho;
		private VelvoVex.Controls.Button.rrButton btnWebServiceTestWtdBrowser;
		private VelvoVex.Controls.Button.rrButton btnWebServiceTestTachoBrowser;
		private System.Windows.Forms.Label lblVersion;
		private VelvoVex.Controls.Button.rrButton btnDeleteAllCharts;
		private VelvoVex.Controls.Button.rrButton btnSetLastSync;
		private VelvoVex.Controls.Button.rrButton btnUnAudit;
		private VelvoVex.Controls.GroupBox.rrGroupHeader grhAnalogue;
		private VelvoVex.Controls.GroupBox.rrGroupHeader grhMisc;
		private VelvoVex.Controls.GroupBox.rrGroupHeader grhWebServices;
		private VelvoVex.Controls.CheckBox.rrCheckBox chkMultiCompany;
		private VelvoVex.Controls.GroupBox.rrGroupHeader grhMultiCompany;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddbCompCode;
		private VelvoVex.Controls.GroupBox.rrGroupHeader grpDatabase;
		private VelvoVex.Controls.GroupBox.rrGroupHeader grhScanner;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtDbServer;
		private System.Windows.Forms.Label lblDbServer;
		private VelvoVex.Controls.Button.rrButton btnRemoveDatabase;
		private VelvoVex.Controls.Button.rrButton btnBackupCompDb;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtDbListeningOn;
		private System.Windows.Forms.Label lblDbListiening;
		private VelvoVex.Controls.Button.rrButton btnChangeDbListening;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtDbInitialised;
		private System.Windows.Forms.Label lblDbInitialised;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtDbServiceStatus;
		private System.Windows.Forms.Label lblDbServiceStatus;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtDbVersion;
		private System.Windows.Forms.Label lblDbVersion;
		private VelvoVex.Controls.Button.rrButton btnRefresh;
		private VelvoVex.Controls.Button.rrButton btnRunPatch;

		#endregion
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The order is fixed. L is stored first because the Load methods read it, and
		/// InitializeComponent must create the controls before setLanguageText and
		/// RefreshSystemInfo write to them.
		/// </summary>
		public frmSystem(VelvoVex.Linkage link)
		{
            L = link;
			InitializeComponent();

            setLanguageText();

            // The icon is replaced only when the client settings supply one. Otherwise the form
            // keeps its default icon.
            if (VelvoVex.ClientSettings.AppIcon != null)
                this.Icon = VelvoVex.ClientSettings.AppIcon;

            RefreshSystemInfo();
		}
		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
        
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblSysConfig = new System.Windows.Forms.Label();
            this.btnReset = new VelvoVex.Controls.Button.rrButton();
            this.grhCompany = new VelvoVex.Controls.GroupBox.rrGroupHeader();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.txtMembership = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblMembership = new System.Windows.Forms.Label();
            this.txtSoapUser = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblSoapUser = new System.Windows.Forms.Label();
            this.grhService = new VelvoVex.Controls.GroupBox.rrGroupHeader();
            this.txtMemExpiry = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblMemExpiry = new System.Windows.Forms.Label();
            this.grhScanner = new VelvoVex.Controls.GroupBox.rrGroupHeader();
            this.txtServiceCode = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblServiceCode = new System.Windows.Forms.Label();
            this.txtWebDomain = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblWebDomain = new System.Windows.Forms.Label();
            this.txtDbInitialised = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblDbInitialised = new System.Windows.Forms.Label();
            this.grhLogging = new VelvoVex.Controls.GroupBox.rrGroupHeader();
            this.chkSoapLog = new VelvoVex.Controls.CheckBox.rrCheckBox();
            this.btnExit = new VelvoVex.Controls.Button.rrButton();
            this.grhWebServices = new VelvoVex.Controls.GroupBox.rrGroupHeader();
            this.btnWebServiceTestWtd = new VelvoVex.Controls.Button.rrButton();
            this.btnWebServiceTestTacho = new VelvoVex.Controls.Button.rrButton();
            this.btnWebServiceTestWtdBrowser = new VelvoVex.Controls.Button.rrButton();
            this.btnWebServiceTestTachoBrowser = new VelvoVex.Controls.Button.rrButton();
            this.lblVersion = new System.Windows.Forms.Label();
            this.grhAnalogue = new VelvoVex.Controls.GroupBox.rrGroupHeader();
            this.btnDeleteAllCharts = new VelvoVex.Controls.Button.rrButton();
            this.btnSetLastSync = new VelvoVex.Controls.Button.rrButton();
            this.grhMisc = new VelvoVex.Controls.GroupBox.rrGroupHeader();
            this.btnUnAudit = new VelvoVex.Controls.Button.rrButton();
            this.chkMultiCompany = new VelvoVex.Controls.CheckBox.rrCheckBox();
            this.grhMultiCompany = new VelvoVex.Controls.GroupBox.rrGroupHeader();
            this.ddbCompCode = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
            this.grpDatabase = new VelvoVex.Controls.GroupBox.rrGroupHeader();
            this.txtDbServer = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblDbServer = new System.Windows.Forms.Label();
            this.btnRemoveDatabase = new VelvoVex.Controls.Button.rrButton();
            this.btnBackupCompDb = new VelvoVex.Controls.Button.rrButton();
            this.txtDbListeningOn = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblDbListiening = new System.Windows.Forms.Label();
            this.btnChangeDbListening = new VelvoVex.Controls.Button.rrButton();
            this.txtDbServiceStatus = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblDbServiceStatus = new System.Windows.Forms.Label();
            this.txtDbVersion = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblDbVersion = new System.Windows.Forms.Label();
            this.btnRefresh = new VelvoVex.Controls.Button.rrButton();
            this.btnRunPatch = new VelvoVex.Controls.Button.rrButton();
            this.SuspendLayout();
            // 
            // lblSysConfig
            // 
            this.lblSysConfig.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold);
            this.lblSysConfig.Location = new System.Drawing.Point(16, 8);
            this.lblSysConfig.Name = "lblSysConfig";
            this.lblSysConfig.Size = new System.Drawing.Size(288, 24);
            this.lblSysConfig.TabIndex = 0;
            this.lblSysConfig.Text = "System Configuration";
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnReset.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReset.Enabled = false;
            this.btnReset.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnReset.Location = new System.Drawing.Point(328, 328);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(280, 24);
            this.btnReset.StGeorge = false;
            this.btnReset.TabIndex = 10;
            this.btnReset.Text = "Reset Company Database";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // grhCompany
            // 
            this.grhCompany.HeaderText = "Company Config";
            this.grhCompany.Location = new System.Drawing.Point(328, 40);
            this.grhCompany.Name = "grhCompany";
            this.grhCompany.Size = new System.Drawing.Size(280, 16);
            this.grhCompany.TabIndex = 1;
            this.grhCompany.TabStop = false;
            this.grhCompany.TextColour = System.Drawing.Color.Navy;
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(328, 56);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(120, 20);
            this.lblCompany.TabIndex = 2;
            this.lblCompany.Text = "Company:";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCompany
            // 
            this.txtCompany.BackColor = System.Drawing.Color.Red;
            this.txtCompany.Location = new System.Drawing.Point(448, 56);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.ShowValidationWarning = false;
            this.txtCompany.Size = new System.Drawing.Size(160, 20);
            this.txtCompany.TabIndex = 3;
            this.txtCompany.ValidationMessage = "";
            this.txtCompany.WordWrap = true;
            // 
            // txtMembership
            // 
            this.txtMembership.BackColor = System.Drawing.Color.Red;
            this.txtMembership.Location = new System.Drawing.Point(448, 80);
            this.txtMembership.Name = "txtMembership";
            this.txtMembership.ReadOnly = true;
            this.txtMembership.ShowValidationWarning = false;
            this.txtMembership.Size = new System.Drawing.Size(160, 20);
            this.txtMembership.TabIndex = 5;
            this.txtMembership.ValidationMessage = "";
            this.txtMembership.WordWrap = true;
            // 
            // lblMembership
            // 
            this.lblMembership.Location = new System.Drawing.Point(328, 80);
            this.lblMembership.Name = "lblMembership";
            this.lblMembership.Size = new System.Drawing.Size(120, 20);
            this.lblMembership.TabIndex = 4;
            this.lblMembership.Text = "Membership State:";
            this.lblMembership.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSoapUser
            // 
            this.txtSoapUser.BackColor = System.Drawing.Color.Red;
            this.txtSoapUser.Location = new System.Drawing.Point(448, 128);
            this.txtSoapUser.Name = "txtSoapUser";
            this.txtSoapUser.ReadOnly = true;
            this.txtSoapUser.ShowValidationWarning = false;
            this.txtSoapUser.Size = new System.Drawing.Size(160, 20);
            this.txtSoapUser.TabIndex = 9;
            this.txtSoapUser.ValidationMessage = "";
            this.txtSoapUser.WordWrap = true;
            // 
            // lblSoapUser
            // 
            this.lblSoapUser.Location = new System.Drawing.Point(328, 128);
            this.lblSoapUser.Name = "lblSoapUser";
            this.lblSoapUser.Size = new System.Drawing.Size(120, 20);
            this.lblSoapUser.TabIndex = 8;
            this.lblSoapUser.Text = "Soap Username:";
            this.lblSoapUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grhService
            // 
            this.grhService.HeaderText = "Service Config";
            this.grhService.Location = new System.Drawing.Point(328, 152);
            this.grhService.Name = "grhService";
            this.grhService.Size = new System.Drawing.Size(280, 16);
            this.grhService.TabIndex = 11;
            this.grhService.TabStop = false;
            this.grhService.TextColour = System.Drawing.Color.Navy;
            // 
            // txtMemExpiry
            // 
            this.txtMemExpiry.BackColor = System.Drawing.Color.Red;
            this.txtMemExpiry.Location = new System.Drawing.Point(448, 104);
            this.txtMemExpiry.Name = "txtMemExpiry";
            this.txtMemExpiry.ReadOnly = true;
            this.txtMemExpiry.ShowValidationWarning = false;
            this.txtMemExpiry.Size = new System.Drawing.Size(160, 20);
            this.txtMemExpiry.TabIndex = 7;
            this.txtMemExpiry.ValidationMessage = "";
            this.txtMemExpiry.WordWrap = true;
            // 
            // lblMemExpiry
            // 
            this.lblMemExpiry.Location = new System.Drawing.Point(328, 104);
            this.lblMemExpiry.Name = "lblMemExpiry";
            this.lblMemExpiry.Size = new System.Drawing.Size(120, 20);
            this.lblMemExpiry.TabIndex = 6;
            this.lblMemExpiry.Text = "Expiry Date:";
            this.lblMemExpiry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grhScanner
            // 
            this.grhScanner.HeaderText = "Scanner";
            this.grhScanner.Location = new System.Drawing.Point(16, 208);
            this.grhScanner.Name = "grhScanner";
            this.grhScanner.Size = new System.Drawing.Size(280, 16);
            this.grhScanner.TabIndex = 16;
            this.grhScanner.TabStop = false;
            this.grhScanner.TextColour = System.Drawing.Color.Navy;
            // 
            // txtServiceCode
            // 
            this.txtServiceCode.BackColor = System.Drawing.Color.Red;
            this.txtServiceCode.Location = new System.Drawing.Point(448, 168);
            this.txtServiceCode.Name = "txtServiceCode";
            this.txtServiceCode.ReadOnly = true;
            this.txtServiceCode.ShowValidationWarning = false;
            this.txtServiceCode.Size = new System.Drawing.Size(160, 20);
            this.txtServiceCode.TabIndex = 13;
            this.txtServiceCode.ValidationMessage = "";
            this.txtServiceCode.WordWrap = true;
            // 
            // lblServiceCode
            // 
            this.lblServiceCode.Location = new System.Drawing.Point(328, 168);
            this.lblServiceCode.Name = "lblServiceCode";
            this.lblServiceCode.Size = new System.Drawing.Size(120, 20);
            this.lblServiceCode.TabIndex = 12;
            this.lblServiceCode.Text = "Service Code:";
            this.lblServiceCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWebDomain
            // 
            this.txtWebDomain.BackColor = System.Drawing.Color.Red;
            this.txtWebDomain.Location = new System.Drawing.Point(448, 192);
            this.txtWebDomain.Name = "txtWebDomain";
            this.txtWebDomain.ReadOnly = true;
            this.txtWebDomain.ShowValidationWarning = false;
            this.txtWebDomain.Size = new System.Drawing.Size(160, 20);
            this.txtWebDomain.TabIndex = 15;
            this.txtWebDomain.ValidationMessage = "";
            this.txtWebDomain.WordWrap = true;
            // 
            // lblWebDomain
            // 
            this.lblWebDomain.Location = new System.Drawing.Point(328, 192);
            this.lblWebDomain.Name = "lblWebDomain";
            this.lblWebDomain.Size = new System.Drawing.Size(120, 20);
            this.lblWebDomain.TabIndex = 14;
            this.lblWebDomain.Text = "Web Domain:";
            this.lblWebDomain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDbInitialised
            // 
            this.txtDbInitialised.BackColor = System.Drawing.Color.Red;
            this.txtDbInitialised.Location = new System.Drawing.Point(136, 296);
            this.txtDbInitialised.Name = "txtDbInitialised";
            this.txtDbInitialised.ReadOnly = true;
            this.txtDbInitialised.ShowValidationWarning = false;
            this.txtDbInitialised.Size = new System.Drawing.Size(160, 20);
            this.txtDbInitialised.TabIndex = 18;
            this.txtDbInitialised.ValidationMessage = "";
            this.txtDbInitialised.WordWrap = true;
            // 
            // lblDbInitialised
            // 
            this.lblDbInitialised.Location = new System.Drawing.Point(16, 296);
            this.lblDbInitialised.Name = "lblDbInitialised";
            this.lblDbInitialised.Size = new System.Drawing.Size(128, 20);
            this.lblDbInitialised.TabIndex = 17;
            this.lblDbInitialised.Text = "Database Initialised:";
            this.lblDbInitialised.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grhLogging
            // 
            this.grhLogging.HeaderText = "Logging";
            this.grhLogging.Location = new System.Drawing.Point(16, 160);
            this.grhLogging.Name = "grhLogging";
            this.grhLogging.Size = new System.Drawing.Size(280, 16);
            this.grhLogging.TabIndex = 19;
            this.grhLogging.TabStop = false;
            this.grhLogging.TextColour = System.Drawing.Color.Navy;
            // 
            // chkSoapLog
            // 
            this.chkSoapLog.BackColor = System.Drawing.Color.Red;
            this.chkSoapLog.Label = "Log Soap Connections";
            this.chkSoapLog.Location = new System.Drawing.Point(16, 176);
            this.chkSoapLog.Name = "chkSoapLog";
            this.chkSoapLog.ShowValidationWarning = false;
            this.chkSoapLog.Size = new System.Drawing.Size(264, 20);
            this.chkSoapLog.TabIndex = 20;
            this.chkSoapLog.ValidationMessage = "";
            // 
            // btnExit
            // 
            this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnExit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnExit.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnExit.Location = new System.Drawing.Point(528, 456);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(88, 23);
            this.btnExit.StGeorge = false;
            this.btnExit.TabIndex = 26;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // grhWebServices
            // 
            this.grhWebServices.HeaderText = "Web Service Connection";
            this.grhWebServices.Location = new System.Drawing.Point(16, 40);
            this.grhWebServices.Name = "grhWebServices";
            this.grhWebServices.Size = new System.Drawing.Size(280, 16);
            this.grhWebServices.TabIndex = 21;
            this.grhWebServices.TabStop = false;
            this.grhWebServices.TextColour = System.Drawing.Color.Navy;
            // 
            // btnWebServiceTestWtd
            // 
            this.btnWebServiceTestWtd.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnWebServiceTestWtd.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnWebServiceTestWtd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWebServiceTestWtd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnWebServiceTestWtd.Location = new System.Drawing.Point(16, 56);
            this.btnWebServiceTestWtd.Name = "btnWebServiceTestWtd";
            this.btnWebServiceTestWtd.Size = new System.Drawing.Size(176, 23);
            this.btnWebServiceTestWtd.StGeorge = false;
            this.btnWebServiceTestWtd.TabIndex = 22;
            this.btnWebServiceTestWtd.Text = "Test Web Service R";
            this.btnWebServiceTestWtd.Click += new System.EventHandler(this.btnWebServiceTestWtd_Click);
            // 
            // btnWebServiceTestTacho
            // 
            this.btnWebServiceTestTacho.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnWebServiceTestTacho.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnWebServiceTestTacho.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWebServiceTestTacho.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnWebServiceTestTacho.Location = new System.Drawing.Point(16, 80);
            this.btnWebServiceTestTacho.Name = "btnWebServiceTestTacho";
            this.btnWebServiceTestTacho.Size = new System.Drawing.Size(176, 23);
            this.btnWebServiceTestTacho.StGeorge = false;
            this.btnWebServiceTestTacho.TabIndex = 24;
            this.btnWebServiceTestTacho.Text = "Test Web Service T";
            this.btnWebServiceTestTacho.Click += new System.EventHandler(this.btnWebServiceTestTacho_Click);
            // 
            // btnWebServiceTestWtdBrowser
            // 
            this.btnWebServiceTestWtdBrowser.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnWebServiceTestWtdBrowser.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnWebServiceTestWtdBrowser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWebServiceTestWtdBrowser.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnWebServiceTestWtdBrowser.Location = new System.Drawing.Point(200, 56);
            this.btnWebServiceTestWtdBrowser.Name = "btnWebServiceTestWtdBrowser";
            this.btnWebServiceTestWtdBrowser.Size = new System.Drawing.Size(96, 23);
            this.btnWebServiceTestWtdBrowser.StGeorge = false;
            this.btnWebServiceTestWtdBrowser.TabIndex = 23;
            this.btnWebServiceTestWtdBrowser.Text = "In Browser";
            this.btnWebServiceTestWtdBrowser.Click += new System.EventHandler(this.btnWebServiceTestWtdBrowser_Click);
            // 
            // btnWebServiceTestTachoBrowser
            // 
            this.btnWebServiceTestTachoBrowser.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnWebServiceTestTachoBrowser.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnWebServiceTestTachoBrowser.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWebServiceTestTachoBrowser.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnWebServiceTestTachoBrowser.Location = new System.Drawing.Point(200, 80);
            this.btnWebServiceTestTachoBrowser.Name = "btnWebServiceTestTachoBrowser";
            this.btnWebServiceTestTachoBrowser.Size = new System.Drawing.Size(96, 23);
            this.btnWebServiceTestTachoBrowser.StGeorge = false;
            this.btnWebServiceTestTachoBrowser.TabIndex = 25;
            this.btnWebServiceTestTachoBrowser.Text = "In Browser";
            this.btnWebServiceTestTachoBrowser.Click += new System.EventHandler(this.btnWebServiceTestTachoBrowser_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(16, 448);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(184, 20);
            this.lblVersion.TabIndex = 27;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grhAnalogue
            // 
            this.grhAnalogue.HeaderText = "Analogue Charts";
            this.grhAnalogue.Location = new System.Drawing.Point(328, 216);
            this.grhAnalogue.Name = "grhAnalogue";
            this.grhAnalogue.Size = new System.Drawing.Size(280, 16);
            this.grhAnalogue.TabIndex = 28;
            this.grhAnalogue.TabStop = false;
            this.grhAnalogue.TextColour = System.Drawing.Color.Navy;
            // 
            // btnDeleteAllCharts
            // 
            this.btnDeleteAllCharts.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnDeleteAllCharts.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnDeleteAllCharts.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteAllCharts.Enabled = false;
            this.btnDeleteAllCharts.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDeleteAllCharts.Location = new System.Drawing.Point(328, 256);
            this.btnDeleteAllCharts.Name = "btnDeleteAllCharts";
            this.btnDeleteAllCharts.Size = new System.Drawing.Size(280, 23);
            this.btnDeleteAllCharts.StGeorge = false;
            this.btnDeleteAllCharts.TabIndex = 29;
            this.btnDeleteAllCharts.Text = "Delete All Chart Images";
            this.btnDeleteAllCharts.Click += new System.EventHandler(this.btnDeleteAllCharts_Click);
            // 
            // btnSetLastSync
            // 
            this.btnSetLastSync.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSetLastSync.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnSetLastSync.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetLastSync.Enabled = false;
            this.btnSetLastSync.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSetLastSync.Location = new System.Drawing.Point(328, 304);
            this.btnSetLastSync.Name = "btnSetLastSync";
            this.btnSetLastSync.Size = new System.Drawing.Size(280, 24);
            this.btnSetLastSync.StGeorge = false;
            this.btnSetLastSync.TabIndex = 31;
            this.btnSetLastSync.Text = "Set Last Sync to Now";
            this.btnSetLastSync.Click += new System.EventHandler(this.btnSetLastSync_Click);
            // 
            // grhMisc
            // 
            this.grhMisc.HeaderText = "Misc";
            this.grhMisc.Location = new System.Drawing.Point(328, 288);
            this.grhMisc.Name = "grhMisc";
            this.grhMisc.Size = new System.Drawing.Size(280, 24);
            this.grhMisc.TabIndex = 30;
            this.grhMisc.TabStop = false;
            this.grhMisc.TextColour = System.Drawing.Color.Navy;
            // 
            // btnUnAudit
            // 
            this.btnUnAudit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnUnAudit.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnUnAudit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUnAudit.Enabled = false;
            this.btnUnAudit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnUnAudit.Location = new System.Drawing.Point(328, 232);
            this.btnUnAudit.Name = "btnUnAudit";
            this.btnUnAudit.Size = new System.Drawing.Size(280, 23);
            this.btnUnAudit.StGeorge = false;
            this.btnUnAudit.TabIndex = 32;
            this.btnUnAudit.Text = "Undo Audited Charts";
            this.btnUnAudit.Click += new System.EventHandler(this.btnUnAudit_Click);
            // 
            // chkMultiCompany
            // 
            this.chkMultiCompany.BackColor = System.Drawing.Color.Red;
            this.chkMultiCompany.Label = "Allow Multi Company Login";
            this.chkMultiCompany.Location = new System.Drawing.Point(16, 128);
            this.chkMultiCompany.Name = "chkMultiCompany";
            this.chkMultiCompany.ShowValidationWarning = false;
            this.chkMultiCompany.Size = new System.Drawing.Size(264, 20);
            this.chkMultiCompany.TabIndex = 34;
            this.chkMultiCompany.ValidationMessage = "";
            // 
            // grhMultiCompany
            // 
            this.grhMultiCompany.HeaderText = "Multi Company";
            this.grhMultiCompany.Location = new System.Drawing.Point(16, 112);
            this.grhMultiCompany.Name = "grhMultiCompany";
            this.grhMultiCompany.Size = new System.Drawing.Size(280, 16);
            this.grhMultiCompany.TabIndex = 33;
            this.grhMultiCompany.TabStop = false;
            this.grhMultiCompany.TextColour = System.Drawing.Color.Navy;
            // 
            // ddbCompCode
            // 
            this.ddbCompCode.BackColor = System.Drawing.Color.Red;
            this.ddbCompCode.Location = new System.Drawing.Point(448, 16);
            this.ddbCompCode.Name = "ddbCompCode";
            this.ddbCompCode.ReadOnly = true;
            this.ddbCompCode.ShowValidationWarning = false;
            this.ddbCompCode.Size = new System.Drawing.Size(160, 20);
            this.ddbCompCode.TabIndex = 35;
            this.ddbCompCode.ValidationMessage = "";
            this.ddbCompCode.ValueChanged += new System.EventHandler(this.ddbCompCode_ValueChanged);
            // 
            // grpDatabase
            // 
            this.grpDatabase.HeaderText = "Database Management";
            this.grpDatabase.Location = new System.Drawing.Point(16, 256);
            this.grpDatabase.Name = "grpDatabase";
            this.grpDatabase.Size = new System.Drawing.Size(280, 16);
            this.grpDatabase.TabIndex = 36;
            this.grpDatabase.TabStop = false;
            this.grpDatabase.TextColour = System.Drawing.Color.Navy;
            // 
            // txtDbServer
            // 
            this.txtDbServer.BackColor = System.Drawing.Color.Red;
            this.txtDbServer.Location = new System.Drawing.Point(136, 272);
            this.txtDbServer.Name = "txtDbServer";
            this.txtDbServer.ReadOnly = true;
            this.txtDbServer.ShowValidationWarning = false;
            this.txtDbServer.Size = new System.Drawing.Size(160, 20);
            this.txtDbServer.TabIndex = 38;
            this.txtDbServer.ValidationMessage = "";
            this.txtDbServer.WordWrap = true;
            // 
            // lblDbServer
            // 
            this.lblDbServer.Location = new System.Drawing.Point(16, 272);
            this.lblDbServer.Name = "lblDbServer";
            this.lblDbServer.Size = new System.Drawing.Size(120, 20);
            this.lblDbServer.TabIndex = 37;
            this.lblDbServer.Text = "Database Server:";
            this.lblDbServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRemoveDatabase
            // 
            this.btnRemoveDatabase.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnRemoveDatabase.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnRemoveDatabase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveDatabase.Enabled = false;
            this.btnRemoveDatabase.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnRemoveDatabase.Location = new System.Drawing.Point(16, 408);
            this.btnRemoveDatabase.Name = "btnRemoveDatabase";
            this.btnRemoveDatabase.Size = new System.Drawing.Size(280, 24);
            this.btnRemoveDatabase.StGeorge = false;
            this.btnRemoveDatabase.TabIndex = 39;
            this.btnRemoveDatabase.Text = "Remove Database Management System";
            this.btnRemoveDatabase.Click += new System.EventHandler(this.btnRemoveDatabase_Click);
            // 
            // btnBackupCompDb
            // 
            this.btnBackupCompDb.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnBackupCompDb.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnBackupCompDb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackupCompDb.Enabled = false;
            this.btnBackupCompDb.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnBackupCompDb.Location = new System.Drawing.Point(328, 352);
            this.btnBackupCompDb.Name = "btnBackupCompDb";
            this.btnBackupCompDb.Size = new System.Drawing.Size(280, 24);
            this.btnBackupCompDb.StGeorge = false;
            this.btnBackupCompDb.TabIndex = 40;
            this.btnBackupCompDb.Text = "Backup Company Database";
            this.btnBackupCompDb.Click += new System.EventHandler(this.btnBackupCompDb_Click);
            // 
            // txtDbListeningOn
            // 
            this.txtDbListeningOn.BackColor = System.Drawing.Color.Red;
            this.txtDbListeningOn.Location = new System.Drawing.Point(136, 368);
            this.txtDbListeningOn.Name = "txtDbListeningOn";
            this.txtDbListeningOn.ReadOnly = true;
            this.txtDbListeningOn.ShowValidationWarning = false;
            this.txtDbListeningOn.Size = new System.Drawing.Size(80, 20);
            this.txtDbListeningOn.TabIndex = 42;
            this.txtDbListeningOn.ValidationMessage = "";
            this.txtDbListeningOn.WordWrap = true;
            // 
            // lblDbListiening
            // 
            this.lblDbListiening.Location = new System.Drawing.Point(16, 368);
            this.lblDbListiening.Name = "lblDbListiening";
            this.lblDbListiening.Size = new System.Drawing.Size(120, 20);
            this.lblDbListiening.TabIndex = 41;
            this.lblDbListiening.Text = "Listening On:";
            this.lblDbListiening.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnChangeDbListening
            // 
            this.btnChangeDbListening.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnChangeDbListening.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnChangeDbListening.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChangeDbListening.Enabled = false;
            this.btnChangeDbListening.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnChangeDbListening.Location = new System.Drawing.Point(224, 368);
            this.btnChangeDbListening.Name = "btnChangeDbListening";
            this.btnChangeDbListening.Size = new System.Drawing.Size(72, 24);
            this.btnChangeDbListening.StGeorge = false;
            this.btnChangeDbListening.TabIndex = 43;
            this.btnChangeDbListening.Text = "Change";
            this.btnChangeDbListening.Click += new System.EventHandler(this.btnChangeDbListening_Click);
            // 
            // txtDbServiceStatus
            // 
            this.txtDbServiceStatus.BackColor = System.Drawing.Color.Red;
            this.txtDbServiceStatus.Location = new System.Drawing.Point(136, 320);
            this.txtDbServiceStatus.Name = "txtDbServiceStatus";
            this.txtDbServiceStatus.ReadOnly = true;
            this.txtDbServiceStatus.ShowValidationWarning = false;
            this.txtDbServiceStatus.Size = new System.Drawing.Size(160, 20);
            this.txtDbServiceStatus.TabIndex = 45;
            this.txtDbServiceStatus.ValidationMessage = "";
            this.txtDbServiceStatus.WordWrap = true;
            // 
            // lblDbServiceStatus
            // 
            this.lblDbServiceStatus.Location = new System.Drawing.Point(16, 320);
            this.lblDbServiceStatus.Name = "lblDbServiceStatus";
            this.lblDbServiceStatus.Size = new System.Drawing.Size(120, 20);
            this.lblDbServiceStatus.TabIndex = 44;
            this.lblDbServiceStatus.Text = "Service Status:";
            this.lblDbServiceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDbVersion
            // 
            this.txtDbVersion.BackColor = System.Drawing.Color.Red;
            this.txtDbVersion.Location = new System.Drawing.Point(136, 344);
            this.txtDbVersion.Name = "txtDbVersion";
            this.txtDbVersion.ReadOnly = true;
            this.txtDbVersion.ShowValidationWarning = false;
            this.txtDbVersion.Size = new System.Drawing.Size(160, 20);
            this.txtDbVersion.TabIndex = 47;
            this.txtDbVersion.ValidationMessage = "";
            this.txtDbVersion.WordWrap = true;
            // 
            // lblDbVersion
            // 
            this.lblDbVersion.Location = new System.Drawing.Point(16, 344);
            this.lblDbVersion.Name = "lblDbVersion";
            this.lblDbVersion.Size = new System.Drawing.Size(120, 20);
            this.lblDbVersion.TabIndex = 46;
            this.lblDbVersion.Text = "Database Version:";
            this.lblDbVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnRefresh.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnRefresh.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefresh.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnRefresh.Location = new System.Drawing.Point(432, 456);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(88, 23);
            this.btnRefresh.StGeorge = false;
            this.btnRefresh.TabIndex = 48;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnRunPatch
            // 
            this.btnRunPatch.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnRunPatch.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnRunPatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRunPatch.Enabled = false;
            this.btnRunPatch.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnRunPatch.Location = new System.Drawing.Point(328, 376);
            this.btnRunPatch.Name = "btnRunPatch";
            this.btnRunPatch.Size = new System.Drawing.Size(280, 24);
            this.btnRunPatch.StGeorge = false;
            this.btnRunPatch.TabIndex = 49;
            this.btnRunPatch.Text = "Run Zenvavia Patch";
            this.btnRunPatch.Click += new System.EventHandler(this.btnRunPatch_Click);
            // 
            // frmSystem
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(626, 488);
            this.Controls.Add(this.btnRunPatch);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.txtDbVersion);
            this.Controls.Add(this.lblDbVersion);
            this.Controls.Add(this.txtDbServiceStatus);
            this.Controls.Add(this.lblDbServiceStatus);
            this.Controls.Add(this.btnChangeDbListening);
            this.Controls.Add(this.txtDbListeningOn);
            this.Controls.Add(this.lblDbListiening);
            this.Controls.Add(this.btnBackupCompDb);
            this.Controls.Add(this.btnRemoveDatabase);
            this.Controls.Add(this.txtDbServer);
            this.Controls.Add(this.lblDbServer);
            this.Controls.Add(this.grpDatabase);
            this.Controls.Add(this.ddbCompCode);
            this.Controls.Add(this.chkMultiCompany);
            this.Controls.Add(this.grhMultiCompany);
            this.Controls.Add(this.btnUnAudit);
            this.Controls.Add(this.btnSetLastSync);
            this.Controls.Add(this.grhMisc);
            this.Controls.Add(this.btnDeleteAllCharts);
            this.Controls.Add(this.grhAnalogue);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnWebServiceTestTachoBrowser);
            this.Controls.Add(this.btnWebServiceTestWtdBrowser);
            this.Controls.Add(this.btnWebServiceTestTacho);
            this.Controls.Add(this.btnWebServiceTestWtd);
            this.Controls.Add(this.grhWebServices);
            this.Controls.Add(this.chkSoapLog);
            this.Controls.Add(this.grhLogging);
            this.Controls.Add(this.txtDbInitialised);
            this.Controls.Add(this.lblDbInitialised);
            this.Controls.Add(this.txtWebDomain);
            this.Controls.Add(this.lblWebDomain);
            this.Controls.Add(this.txtServiceCode);
            this.Controls.Add(this.lblServiceCode);
            this.Controls.Add(this.grhScanner);
            this.Controls.Add(this.txtMemExpiry);
            this.Controls.Add(this.lblMemExpiry);
            this.Controls.Add(this.grhService);
            this.Controls.Add(this.txtSoapUser);
            this.Controls.Add(this.lblSoapUser);
            this.Controls.Add(this.txtMembership);
            this.Controls.Add(this.lblMembership);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.grhCompany);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lblSysConfig);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSystem";
            this.Text = "frmSystem";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSystem_Closing);
            this.ResumeLayout(false);
        }
		#endregion

        #region Events

        /// <summary>
        /// The order matters here. The company list must be loaded before the settings, because
        /// LoadCompanySettings reads the code selected in ddbCompCode.
        /// </summary>
        private void RefreshSystemInfo()
        {
            LoadSystem();
            LoadCompanyList();
            LoadCompanySettings();
            // Database status comes last. It reads only the client settings and L, not the company
            // selection.
            LoadDatabaseManagement();
        }


		/// <summary>
		/// Fills the web domain, SOAP logging, version and multi-company fields. The multi-company
		/// value needs the linkage, so without L the check box keeps whatever value it already had.
		/// </summary>
		private void LoadSystem()
		{
			// Web Connection details.
            txtWebDomain.Text = tmSettings.SiteUrl;
            chkSoapLog.Value = tmSettings.SoapLogOn;
            // System Version
            lblVersion.Text = "v" + ClientSettings.AppVersion.ToString();

			if (L != null)
			{
                chkMultiCompany.Value = tmSettings.IsMultiCompany(L);
			}
		}

        /// <summary>
        /// Rebuilds the company drop-down from the company table and selects the first company in
        /// name order.
        /// </summary>
        private void LoadCompanyList()
        {
            // Without a connection the list is left untouched, and LoadCompanySettings then sees
            // whatever value the drop-down already holds.
            if (L == null)
                return;

            string sqlStatement;
            DataTable lookupTable;
            LookupDataTableDetails ldt = new LookupDataTableDetails();

            // comp_code is the stored value and name is the shown text. The selection below reads
            // column 0, which is comp_code. For example, rows (X2, Alpha) and (X1, Beta) come back
            // in name order, so X2 is selected, and with two rows the drop-down becomes editable.
            sqlStatement = "SELECT comp_code, name FROM company ORDER BY name";
            lookupTable = L.SqlCon.QueryAsDataTable(sqlStatement);

            ldt.LookupTable = lookupTable;
            ldt.ColValueCode = "comp_code";
            ldt.ColDisplayCode = "name";
            ddbCompCode.SetupLookup(ldt);

            // The first row in name order becomes the selected company. No rows gives an empty
            // code, which disables the company buttons.
            if (lookupTable.Rows.Count > 0)
                ddbCompCode.Value = lookupTable.Rows[0][0].ToString();
            else
                ddbCompCode.Value = string.Empty;

            // The drop-down is editable only when there is more than one company to choose from.
            ddbCompCode.ReadOnly = lookupTable.Rows.Count <= 1;
        }

        /// <summary>
        /// Loads tmCompany for the selected code and shows its fields, or clears them. It also
        /// decides the enabled state of the company buttons.
        /// </summary>
        private void LoadCompanySettings()
        {
            // An empty code, or a closed connection, clears all company fields and disables every
            // action that uses tmCompany.CompanyCode (the backup needs no connection).
            string companyCode = ddbCompCode.Value.ToString();

            if (companyCode != string.Empty && L != null)
            {
                // tmCompany holds the loaded company as shared state. The button handlers later
                // read tmCompany.CompanyCode rather than the drop-down, so this load must run
                // whenever the selection changes.
                tmCompany.Load(L.SqlCon, companyCode);
                txtCompany.Text = tmCompany.CompanyName;
                // Membership state and expiry are shown through ToString, so their text follows
                // the default format of their types.
                txtMembership.Text = tmCompany.MembershipState.ToString();
                txtMemExpiry.Text = tmCompany.MembershipExpiry.ToString();
                txtSoapUser.Text = tmCompany.SoapUser;
                // The service code comes from the global settings, not from the company record,
                // but it is shown only while a company is loaded.
                txtServiceCode.Text = tmSettings.ServiceCode;

                // All six company buttons are enabled together here. In the else branch all but
                // backup are disabled.
                btnUnAudit.Enabled = true;
                btnDeleteAllCharts.Enabled = true;
                btnSetLastSync.Enabled = true;
                btnReset.Enabled = true;
                btnBackupCompDb.Enabled = true;
                btnRunPatch.Enabled = true;
            }
            else
            {
                txtCompany.Text = string.Empty;
                txtMembership.Text = string.Empty;
                txtMemExpiry.Text = string.Empty;
                txtSoapUser.Text = string.Empty;
                txtServiceCode.Text = string.Empty;

                btnUnAudit.Enabled = false;
                btnDeleteAllCharts.Enabled = false;
                btnSetLastSync.Enabled = false;
                btnReset.Enabled = false;
                btnBackupCompDb.Enabled = companyCode != string.Empty;
                btnRunPatch.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the configured server and the connected DBMS version. Where a local PostgreSQL is
        /// expected, it also shows the setup flag, service status and listen address, and it
        /// enables the removal and listen-address buttons to match.
        /// </summary>
        private void LoadDatabaseManagement()
        {
            // installed stays false unless a local server is expected, and only then does it
            // decide whether the listen address is read.
            bool installed = false;
            PGServerInformation status = null;
            // Without a Windows service manager (Mono) there is no local service to manage here.
            try { if (PGServerInformation.ShouldPostgresExist(ClientSettings.Server)) status = new PGServerInformation(); } catch (NotImplementedException) { }

            txtDbServer.Text = ClientSettings.Server;

            if (L != null)
                txtDbVersion.Text = L.SqlCon.DBMS_Version;
            else
                txtDbVersion.Text = "-";

            // The local PostgreSQL checks run only when the configured server is one where
            // PostgreSQL should exist here. Otherwise every field shows "-" and both management
            // buttons stay disabled.
            if (status != null)
            {
                // QuickSetupFlag decides whether setup counts as complete. Its text form, True or
                // False, is what the field shows.
                installed = status.QuickSetupFlag;
                txtDbInitialised.Text = installed.ToString();

                // The service status is whatever text GetStatus returns, shown as is.
                PGService service = new PGService();
                txtDbServiceStatus.Text = service.GetStatus();

                // Removal is offered whenever the local server is expected, even before setup has
                // finished.
                btnRemoveDatabase.Enabled = true;
                // The listen address can only be read and changed once setup is complete, because
                // it comes from the configuration in the data directory.
                if (installed)
                {
                    // The data directory path goes straight to the configuration loader, which
                    // supplies the listen setting shown next.
                    string postgres8Config = PGSystemPath.GetPgData();
                    ConfigurationFile cfgFile = ConfigurationFile.LoadConfiguration(postgres8Config);

                    txtDbListeningOn.Text = cfgFile.ListenAddresses;
                    btnChangeDbListening.Enabled = true;
                }
                else
                {
                    txtDbListeningOn.Text = "-";
                    btnChangeDbListening.Enabled = false;
                }
            }
            else
            {
                txtDbInitialised.Text = "-";

                txtDbServiceStatus.Text = "-";

                txtDbListeningOn.Text = "-";

                btnRemoveDatabase.Enabled = false;
                btnChangeDbListening.Enabled = false;
            }
        }

		/// <summary>
		/// Runs on every close, including Exit. It does nothing once L is null, for example after
		/// any database action that closed the connection.
		/// </summary>
		private void SaveSettings()
		{
			if (L == null)
				return;

            // The SOAP logging choice goes to the registry through tmFunctions, while the
            // multi-company choice goes to the flags store through the connection.
            tmFunctions.SetSoapLogRegistry(chkSoapLog.ValueIsTrue);
            Flags multiCompFlags = new Flags(L);
            // The flag value is the text form of a bool, such as "True" or "False".
            multiCompFlags.UpdateFlag("multi_company", chkMultiCompany.ValueIsTrue.ToString());
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
                return string.Empty;

            return value.Replace("'", "''");
        }

		#region Controls

		/// <summary>
		/// e.Cancel is never set, so saving never blocks the close.
		/// </summary>
		private void frmSystem_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveSettings();
		}

		// Exit
		private void btnExit_Click(object sender, System.EventArgs e)
		{
            // Close raises Closing, which saves the settings, before the cursor is reset.
            this.Cursor = Cursors.WaitCursor;
            this.Close();
            this.Cursor = Cursors.Default;
		}


		// Reset Company
		private void btnReset_Click(object sender, System.EventArgs e)
		{
            // The warning appears only when unsynchronised items exist for the current company.
            // Otherwise the reset runs without asking.
            SynchroniserStatus syncStatus = new SynchroniserStatus(L);
            if (syncStatus.CheckForItemsToBeSynchronised(tmCompany.CompanyCode))
            {
                string message;
                rrDialogResult dialogResult;

                // The warning is built as a title, a blank line, the translated explanation, a
                // blank line, then the translated question.
                message = "WARNING!";
                message += "\r\n\r\n";
                message += Language.GetText("frmSys.yhdthnybs",
                                            "You have data that has not yet been synchronised to the % server. Resetting the database will result in loosing data not yet synchronised with the server.",
                                             tmSettings.ServiceProductName);

                message += "\r\n\r\n";
                message += Language.GetText("frmSys.dyswtrd", "Do you still want to reset the database?");

                dialogResult = rrMessageBox.Show(message,
                                          Language.GetText("frmsys.rcd.t", "Reset Company Database"),
                                          Buttons.YesNo);

                // Any answer other than No lets the reset go on.
                if (dialogResult == rrDialogResult.No)
                    return;
            }

			//
			// Delete records in DB
			//
			string sql = "SELECT sys_reset_company_config('" + EscapeSql(tmCompany.CompanyCode) + "')";
			// The whole reset is one server-side function call on the current company's code,
			// quoted through EscapeSql.
			L.SqlCon.ExecuteNoReturn(sql);

            //
			// Refresh Screen with New Data
            //
            LoadCompanyList();
            // The list is reloaded before the settings so the settings read a fresh selection, the
            // same order RefreshSystemInfo uses.
            LoadCompanySettings();

			rrMessageBox.Show(Language.GetText("frmsys.cdhbr", "The company database has been reset."));

            // Reload the contol defaults from the databse
            LoadSystem();
		}

        /// <summary>
        /// Run test connection (on the Web)
        /// </summary>
        private void btnWebServiceTestWtd_Click(object sender, System.EventArgs e)
        {
            // The wait cursor covers the test call and the results box. It is set back only after
            // the user dismisses the results.
            this.Cursor = Cursors.WaitCursor;

            string results;
            WebServerInfo.TestPhpWebConnection(out results, out int httpResponseCode);
            rrMessageBox.Show(results, "Test Web connection", Buttons.OK, HorizontalAlignment.Left);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Run web based service test
        /// </summary>
        private void btnWebServiceTestTacho_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            string results;
            // Same flow as the R test, but it calls the second connection test in WebServerInfo.
            WebServerInfo.TestMonoWebConnection(out results, out int httpResponseCode);
            rrMessageBox.Show(results, "Test Web connection", Buttons.OK, HorizontalAlignment.Left);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The T browser button opens the test URL from WebServerInfo, whereas the R browser button
        /// below opens the login URL.
        /// </summary>
        private void btnWebServiceTestTachoBrowser_Click(object sender, System.EventArgs e)
        {
            string uri;
            uri = WebServerInfo.TachoAccessUrlTest;
            // Process.Start with a URL hands it to the shell, which opens the default browser.
            // Nothing here waits for or checks the outcome.
            System.Diagnostics.Process.Start(uri);
        }

        private void btnWebServiceTestWtdBrowser_Click(object sender, System.EventArgs e)
        {
            string uri;
            uri = WebServerInfo.LoginUrl;
            System.Diagnostics.Process.Start(uri);
        }

        /// <summary>
        /// Deletes the selected company's chart image rows after confirmation. No message follows
        /// the delete.
        /// </summary>
        private void btnDeleteAllCharts_Click(object sender, System.EventArgs e)
        {
            string sqlStatement;

            // Any answer other than Yes leaves the table unchanged.
            rrDialogResult dialogResult = rrMessageBox.Show("Are you sure you want to delete all the analouge cahrt images?",
                                                            "Delete Analogue Charts", 
                                                            Buttons.YesNo);

            if (dialogResult == rrDialogResult.Yes)
            {
                // Deletes rows only for the selected company. Other companies' chart images are
                // kept.
                sqlStatement = "DELETE FROM at_chart_img ";
                sqlStatement += "WHERE comp_code = '" + EscapeSql(tmCompany.CompanyCode) + "'";

                L.SqlCon.ExecuteNoReturn(sqlStatement);
            }
        }

        /// <summary>
        /// Unlike the delete, this runs without asking first and reports both success and failure
        /// with a message.
        /// </summary>
        private void btnUnAudit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The cursor is set inside the try, so the finally restores it on both success and
                // failure.
                this.Cursor = Cursors.WaitCursor;

                string sqlStatement;

                // Clears both the audited mark and the submitted mark, so the charts count as
                // neither audited nor submitted.
                sqlStatement = "UPDATE at_chart_img SET audited = NULL, submitted_zenvavia = NULL ";
                sqlStatement += "WHERE comp_code = '" + EscapeSql(tmCompany.CompanyCode) + "'";
                L.SqlCon.ExecuteNoReturn(sqlStatement);

                rrMessageBox.Show("Charts have been unaudited.");
            }
            catch (Exception ex)
            {
                rrMessageBox.Show("There was a problem unauditng the charts: " + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Uses L.SqlCon directly, so it needs an open connection. Its only caller's button is
        /// enabled only while a company is loaded with L set.
        /// </summary>
        private void AddDummySyncRecord()
        {
            // Ending a download log as successful records a sync entry stamped with the current
            // time, which stands in as the last sync.
            SynchroniserLog log = new SynchroniserLog(L.SqlCon,
                                                      RunBy.Scheduler,
                                                      SyncTypes.All, true);
            log.EndLog(true, "dummy sync record");
        }

        private void btnSetLastSync_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same cursor pattern as the unaudit handler. Any failure while writing the log
                // entry is shown with its message.
                this.Cursor = Cursors.WaitCursor;

                AddDummySyncRecord();
                rrMessageBox.Show("Last Synchronise has been set to now.");
            }
            catch(Exception ex)
            {
                rrMessageBox.Show("There was a problem setting the last sychroniser time: " + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Language Text

        /// <summary>
        /// Replaces the designer texts with translated ones. Each call passes a key and the English
        /// text the designer also uses, and the window title becomes the product name.
        /// </summary>
        private void setLanguageText()
        {
            this.Text = tmSettings.ServiceProductName;

            lblSysConfig.Text = Language.GetText("sys_config", "System Configuration");
            grhCompany.HeaderText = Language.GetText("comp_config", "Company Config");
            grhService.HeaderText = Language.GetText("service_config", "Service Config");
            grhLogging.HeaderText = Language.GetText("logging", "Logging");
            grhWebServices.HeaderText = Language.GetText("web_service_con", "Web Service Connection");
            grhAnalogue.HeaderText = Language.GetText("analogue_charts", "Analogue Charts");
            grhMisc.HeaderText = Language.GetText("misc", "Misc");
            grhMultiCompany.HeaderText = Language.GetText("multi_comp", "Multi Company");

            lblCompany.Text = Language.GetText("comp", "Company");
            lblMembership.Text = Language.GetText("mem_state", "Membership State");
            lblMemExpiry.Text = Language.GetText("expirty_date", "Expiry Date");
            lblSoapUser.Text = Language.GetText("soap_usern", "Soap Username");
            btnReset.Text = Language.GetText("btn_reset_comp", "Reset Company Database");
            lblServiceCode.Text = Language.GetText("service_code", "Service Code");
            lblWebDomain.Text = Language.GetText("web_domain", "Web Domain");
            lblDbVersion.Text = Language.GetText("local_db_ver", "Local Db Version");
            chkSoapLog.Text = Language.GetText("log_soap_con", "Log Soap Connections");
            btnWebServiceTestWtd.Text = Language.GetText("test_web_serv_r", "Test Web Service R");
            btnWebServiceTestTacho.Text = Language.GetText("test_web_serv_t", "Test Web Service T");
            btnWebServiceTestWtdBrowser.Text = Language.GetText("in_browser", "In Browser");
            btnWebServiceTestTachoBrowser.Text = Language.GetText("in_browser", "In Browser");
            btnUnAudit.Text = Language.GetText("undo_audited_charts", "Undo Audited Charts");
            btnDeleteAllCharts.Text = Language.GetText("delete_all_charts", "Delete All Chart Images");
            btnSetLastSync.Text = Language.GetText("btn_set_last_sync", "Set Last Sync to Now");
            chkMultiCompany.Text = Language.GetText("allow_multi_comp", "Allow Multi Company Login");

            btnExit.Text = Language.GetText("btn_exit", "Exit");
        }

        #endregion

        /// <summary>
        /// Each selection change reloads the company fields and button states for the new code.
        /// </summary>
        private void ddbCompCode_ValueChanged(object sender, System.EventArgs e)
        {
            LoadCompanySettings();
        }

        /// <summary>
        /// Re-runs the full refresh. Once a database action has cleared L, only the connection-free
        /// fields get new values.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            RefreshSystemInfo();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Switches the local PostgreSQL between listening on localhost only and listening on all
        /// addresses, rewriting the main config and the pg_hba entries while the service is
        /// stopped.
        /// </summary>
        private void btnChangeDbListening_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The cursor was set inside the try, so returning here still passes through
                // finally, which refreshes the status and restores the cursor.
                if (ensureRunningAsAdmin() == false)
                    return;

                // Closes this form's own connection before the service is stopped. After this, L
                // is null for the rest of the form's life.
                CloseDatabaseConnection();

                PGService service = new PGService();
                // The config files are edited only while the service is stopped. If the stop
                // fails, the method returns before anything is written.
                if (service.Stop() == false)
                {
                    rrMessageBox.Show("Could not stop the database to make the changes.");
                    return;
                }

                // One data directory path serves both the main configuration and the client
                // authentication file.
                string configFile = PGSystemPath.GetPgData();
                ConfigurationFile cfgFile = ConfigurationFile.LoadConfiguration(configFile);
                ClientAuthenticationFile authFile = new ClientAuthenticationFile(configFile);

                // Only the exact value "localhost" counts as local. Any other value, including a
                // list of addresses, takes the revert branch.
                if (cfgFile.ListenAddresses == "localhost")
                {
                    // Allow aynone to connect
                    cfgFile.ListenAddresses = "*";

                    // Update pg_hba
                    ClientConnection allClients = new ClientConnection(authFile);
                    allClients.IPType = IpTypes.IPv4;
                    allClients.Database = "all";
                    allClients.Type = "host";
                    allClients.User = "all";
                    allClients.Address = "0.0.0.0/0";
                    allClients.Method = "md5";

                    // When opening up, the existing pg_hba entries are kept and the all-clients
                    // rule is added after them.
                    authFile.ClientConnetions.Add(allClients);
                }
                else
                {
                    // Revert back to localhost only
                    cfgFile.ListenAddresses = "localhost";

                    // Update pg_hba
                    authFile.ClientConnetions.Clear();

                    // After the clear above, this loopback rule is the only entry, so every other
                    // pg_hba entry is dropped, including any added by hand.
                    ClientConnection localClient = new ClientConnection(authFile);
                    localClient.IPType = IpTypes.IPv4;
                    localClient.Database = "all";
                    localClient.Type = "host";
                    localClient.User = "all";
                    localClient.Address = "127.0.0.1/32";
                    localClient.Method = "md5";

                    authFile.ClientConnetions.Add(localClient);
                }

                // Both files are saved before the restart so the server starts with the new
                // settings.
                cfgFile.Save();
                authFile.Save();

                service.Start();
                rrMessageBox.Show("Database Changes Complete");
            }
            catch (Exception ex)
            {
                string message;

                message = "Error trying to change the Database Listening settings";
                message += "\r\n\r\n";
                message += ex.Message;

                rrErrorBox.Show(message, this.Text, ex, TM.Settings.tmSettings.ClientID);
            }
            finally
            {
                // Runs even after an error, so the status fields show the real state afterwards. L
                // is null by then, so the version field shows "-".
                LoadDatabaseManagement();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for confirmation before the admin check, so a "No" never triggers elevation.
        /// </summary>
        private void btnRemoveDatabase_Click(object sender, System.EventArgs e)
        {
            rrDialogResult answer;
            
            string message = "Are you sure you eant to remove the Database Management System?";
            message += "\r\n\r\n";
            message += "You WILL lose any data not synchronised to the server!";

            answer = rrMessageBox.Show(message, this.Text, Buttons.YesNo);
            if (answer != rrDialogResult.Yes)
                return;

            // A No returns before the try, so the finally refresh does not run for a cancelled
            // removal.
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (ensureRunningAsAdmin() == false)
                    return;

                CloseDatabaseConnection();

                string path = PGSystemPath.GetPgData();
                // The removal target is the parent folder of the data directory, not the data
                // directory itself.
                string installPath = Directory.GetParent(path).FullName;

                // PGRemove receives the install folder and performs the removal. The success
                // message appears only if RunRemoval returns without throwing.
                PGRemove remove = new PGRemove(installPath);
                remove.RunRemoval();

                rrMessageBox.Show("Removed Database Management System");
            }
            catch (Exception ex)
            {
                string errorMessage;

                errorMessage = "Error trying to remove Database Management System";
                errorMessage += "\r\n\r\n";
                errorMessage += ex.Message;

                rrErrorBox.Show(errorMessage, this.Text, ex, TM.Settings.tmSettings.ClientID);
            }
            finally
            {
                LoadDatabaseManagement();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike the other database actions, this has no catch and no status refresh. The finally
        /// only restores the cursor.
        /// </summary>
        private void btnBackupCompDb_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (ensureRunningAsAdmin() == false)
                    return;

                // The connection is closed before the backup. The form cannot query the database
                // again until it is reopened.
                CloseDatabaseConnection();
                // BackupDatabase is built with no arguments, so it takes no company code or
                // connection from this form.
                BackupDatabase backup = new BackupDatabase();
                backup.RunBackup();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Setting L to null makes every later L-guarded step a no-op, including SaveSettings when
        /// the form closes, and disables the company buttons whose handlers use L.
        /// </summary>
        private void CloseDatabaseConnection()
        {
            if (L != null)
            {
                // The connection is closed before L is dropped, because afterwards the form holds
                // no reference to it.
                L.SqlCon.Close();
                L = null;
                LoadCompanySettings();
            }
        }

        /// <summary>
        /// On Vista, answering Yes asks for an elevated restart with "/sys" and returns true, so
        /// the caller goes on in this unelevated process. Answering No, or any older system that is
        /// not admin, returns false.
        /// </summary>
        private bool ensureRunningAsAdmin()
        {
            // When the process is already admin, the action goes ahead in this process with no
            // prompt.
            if (OperatingSystemInfo.IsAdmin() == true)
                return true;

            string caption = tmSettings.ServiceProductName + " System";

            string message = string.Empty;
            message += "Requires Administrator privileges to continue!";
            message += "\r\n";
            message += "\r\n";

            // Only the Vista path offers an elevated restart. Other systems get a plain MessageBox
            // asking for an administrator log-on, and the method returns false.
            if (OperatingSystemInfo.IsVista == true)
            {
                message += "Click yes to restart " + tmSettings.ServiceProductName;
                message += " with required privileges.";

                rrDialogResult dialogResult;
                // Only Yes requests the restart. No falls through to return false.
                dialogResult = rrMessageBox.Show(message, caption, Buttons.YesNo);

                if (dialogResult == rrDialogResult.Yes)
                {
                    OperatingSystemInfo.RestartElevated(new string[] { "/sys" });
                    return true;
                }
            }
            else
            {
                message += "Please log on as an Administrator to run this system option.";
                MessageBox.Show(message, caption);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Any exception from decryption, signature, version or SQL is shown as a plain message.
        /// Nothing is rethrown.
        /// </summary>
        private void btnRunPatch_Click(object sender, System.EventArgs e)
        {
            try
            {
                string file = getPatchFile();
                if (file != string.Empty)
                {
                    // runScript either returns true or throws, so reaching the next line means the
                    // whole script was committed.
                    runScript(file);
                    MessageBox.Show("Patch has been succesfully executed.");

                }
                else
                {
                    MessageBox.Show("No patch selected!");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

        }

        /// <summary>
        /// Returns an empty string when the dialog is cancelled, because FileName stays empty. The
        /// caller treats that as "no patch selected".
        /// </summary>
        private string getPatchFile()
        {

            // The filter limits the dialog to .tmdbp files. The dialog result itself is not read,
            // and FileName alone signals a choice.
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "(*.tmdbp)|*.tmdbp";
            openFile.ShowDialog();
            return openFile.FileName;

        }

        /// <summary>
        /// Applies a patch file in four stages: decrypt, check the signature, check the target
        /// database version, then run every command in one transaction. Each failed check throws
        /// before any SQL runs, so a rejected file leaves the database as it was.
        /// </summary>
        private bool runScript(string filename)
        {
            string sql;
            VelvoVex.SQL.rrDbDataReader reader;
            // Starts empty and is set only on the versioned branch.
            string currentDbFlag = string.Empty;
            // Both start null outside the try so the finally can tell whether they were ever
            // created.
            VelvoVex.Tools.SqlScript.SqlScriptReader scriptFileReader = null;
            MemoryStream memStream = null;

            try
            {
                // A missing file is refused before any decryption is attempted.
                if (File.Exists(filename) == false)
                    throw new Exception("File Does not exist");

                // Decrypt the file
                VelvoVex.FileEncryptor.FileEncryption encryptor = new VelvoVex.FileEncryptor.FileEncryption();
                // The signature is checked on the decrypted stream, not on the file on disk, so
                // the decryption step has to come first.
                memStream = encryptor.DecryptFile(filename);
                if (memStream == null)
                    throw new Exception("File Decryption Error!");
                // Validate File
                VelvoVex.FileEncryptor.FileSigner signer = new VelvoVex.FileEncryptor.FileSigner();
                // CheckFile and ReadSignature both read memStream, and the script reader later
                // reads from it too. The order of these calls follows the stream's read position.
                if (signer.CheckFile(memStream) == false)
                {
                    memStream.Close();
                    throw new Exception("Invalid Script Signature");
                }

                // Read the signature
                VelvoVex.FileEncryptor.Signature signature = signer.ReadSignature(memStream);

                // If databaseVersion is empty, we want to check if the tables are empty
                if (signature.DatabaseVersion == string.Empty)
                {
                    // An empty DatabaseVersion marks a script meant for a blank database. It is
                    // accepted only when the public schema has no tables. Zero rows from the count
                    // query leaves numOfTables at 0, which counts as empty.
                    int numOfTables = 0;
                    sql = "SELECT count(*)::integer FROM pg_tables WHERE schemaname = 'public'";
                    // The count is cast to integer in SQL, because PostgreSQL's count returns
                    // bigint and GetInt32 reads a 32-bit value.
                    reader = L.SqlCon.Query(sql);
                    if (reader.Read() == true)
                        numOfTables = reader.GetInt32(0);
                    reader.Close();

                    // For example, a database with three public tables gives numOfTables 3, and
                    // the script is refused before the transaction starts.
                    if (numOfTables > 0)
                    {
                        memStream.Close();
                        throw new Exception("Database Already contains tables!");
                    }
                }
                else
                {
                    // Get the flag info to verify the database version!
                    VelvoVex.Flags flags = new VelvoVex.Flags(L.SqlCon);
                    // For a versioned script, the db_structure_version flag must match the version
                    // in the signature exactly, as a plain string comparison. A database whose
                    // flag is missing is refused unless the two values are equal.
                    currentDbFlag = flags.GetFlag(Flag_DbVersion);
                    if (currentDbFlag != signature.DatabaseVersion)
                    {
                        // For example, a flag of 12 against a signature version of 12.0 is
                        // refused, because the two are compared as exact text.
                        throw new Exception("This Script is for database verison: " + signature.DatabaseVersion);
                    }
                }
                // Run Scripts
                System.Console.WriteLine("Run scripts commands");
                System.Console.WriteLine("-----------------------------------------------");

                // Has to be running in a transaction, else rollback issues
                L.SqlCon.BeginTransaction();
                // All commands run between BeginTransaction and Commit, so either the whole script
                // is committed or none of it is.
                scriptFileReader = new VelvoVex.Tools.SqlScript.SqlScriptReader(memStream);

                string commandText;
                // ReadSqlCommand returns false at the end of the script. An empty script still
                // commits an empty transaction and reports success.
                while (scriptFileReader.ReadSqlCommand() && (commandText = scriptFileReader.CurrentCommand) != null)
                {
                    // Each command runs on the same connection inside the open transaction. An
                    // exception here leaves the loop before Commit is reached.
                    L.SqlCon.ExecuteNoReturn(commandText);
                }
                L.SqlCon.Commit();

                scriptFileReader.Close();
                memStream.Close();

                return true;
            }
            finally
            {
                // This cleanup runs on success and on every exception path. On success the reader
                // and stream have already been closed once above, so they are closed again here.
                if (scriptFileReader != null)
                    scriptFileReader.Close();
                if (memStream != null)
                    memStream.Close();
            }
        }
    }
}
