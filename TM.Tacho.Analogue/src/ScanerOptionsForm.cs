/*
 * Presents a modal dialog that lists the installed TWAIN sources, picks and tests a chart scanner,
 * and saves scanner settings. ShowScanerOptionsForm pauses the device listener, shows the form,
 * and resumes the listener afterwards. The constructor loads the shared scanner settings and the
 * scan settings list from SQL, then enumerates TWAIN sources into scannerList. Next it chooses a
 * scanner and tests it at once, which fills the status, protocol and driver boxes. Ok writes the
 * scanner name, chart display flag, threshold, API choice, USB flag, protocol and driver back
 * through UpdateScannerSource; Cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using TwainDotNet;
using TwainDotNet.WinFroms;

using TM.Settings;
using VelvoVex;
using VelvoVex.SQL;
using Zenvavia.VUTools;

namespace TM.Tacho.Analogue
{
	public class ScanerOptionsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection given by the caller and reused for the settings load, every scanner test and
		/// the save on Ok.
		/// </summary>
		SqlConnection sqlCon;

		/// <summary>
		/// Loaded once in the constructor; supplies the version and date boxes, the certified check
		/// and the list findKnownScanner searches.
		/// </summary>
		ScanSettingsList sSettingsList;

		/// <summary>
		/// Replaced by loadScannerList with the TWAIN source names; stays empty if that enumeration
		/// throws before the new list is made.
		/// </summary>
		System.Collections.Generic.List<string> scannerList = new List<string>();

		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtScanner;
		private System.Windows.Forms.Label lblScanner;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblTestOnline;
		private System.Windows.Forms.Label lblTestFeeder;
		private System.Windows.Forms.Label lblTestDuplex;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.TextBox txtVersion;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.TextBox txtDate;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.CheckBox chkDisplayChart;
		private System.Windows.Forms.Label lblCertified;
		private System.Windows.Forms.GroupBox scannerListPanel;
		private System.Windows.Forms.GroupBox selectedScannerPanel;
		private System.Windows.Forms.GroupBox statusPanel;
		private System.Windows.Forms.TextBox duplexResult;
		private System.Windows.Forms.TextBox feederResult;
		private System.Windows.Forms.TextBox onlineResult;
		private System.Windows.Forms.TextBox certifiedResult;
		private System.Windows.Forms.GroupBox configPanel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox twain32VersionTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox twainVersionTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox panasonicVersionTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage scannerTabPage;
		private System.Windows.Forms.TabPage configTabPage;
		private System.Windows.Forms.GroupBox grhSettings;
		private System.Windows.Forms.Label lblls1;
		private System.Windows.Forms.Label lblms1;
		private System.Windows.Forms.TrackBar thresholdTrackBar;
		private System.Windows.Forms.TabPage twainTabPage;
		private System.Windows.Forms.Button defaultThresholdButton;
		private System.Windows.Forms.Button selectScannerButton;
		private System.Windows.Forms.TextBox scannerDriverTextBox;
		private System.Windows.Forms.TextBox twainProtocolTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label thresholdLabel;
		private System.Windows.Forms.TextBox scannerListTextBox;
        private System.Windows.Forms.GroupBox apiGroupBox;
        private System.Windows.Forms.RadioButton apiImageManRadioButton;
        private System.Windows.Forms.RadioButton apiRTtwainRadioButton;
        private System.Windows.Forms.Button viewLogButton;
        private GroupBox groupBox2;
        private CheckBox usbCheckBox;
        
		private System.ComponentModel.Container components = null;


        /// <summary>
        /// The listener stays paused for the whole modal session, and the finally block resumes it
        /// even when construction or display throws. Exceptions are logged and swallowed, so the
        /// caller never sees them.
        /// </summary>
        public static void ShowScanerOptionsForm(SqlConnection sqlCon, Zenvavia.VUTools.VUDeviceListener vuDeviceListener)
        {
            try
            {
                vuDeviceListener.Pause();
                
                ScanerOptionsForm scannerOptionsForm = new ScanerOptionsForm(sqlCon);
                scannerOptionsForm.StartPosition = FormStartPosition.CenterScreen;
                scannerOptionsForm.ShowDialog();
            }
            catch (Exception ex)
            {
                Console.WriteLine("***************************************************");
                Console.WriteLine("EXCEPTION : ScanerOptionsForm.ShowScanerOptionsForm");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                Console.WriteLine();

                TM.Server.tmMessage.LogError(ex, "ScanerOptionsForm.ShowScanerOptionsForm");
            }
            finally
            {
                vuDeviceListener.Resume();
            }
        }

		/// <summary>
		/// Private, so the form is only built through ShowScanerOptionsForm. InitializeComponent
		/// must run before any step that touches controls, and the settings reload must run before
		/// ScannerSource is read.
		/// </summary>
		private ScanerOptionsForm(SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;

            TwainLog.Log();
			TwainLog.Log("Load ScanerOptionsForm");

			InitializeComponent();

			setLanguageText();

            if (ClientSettings.AppIcon != null) {
                this.Icon = ClientSettings.AppIcon;
            }

			if (!tmSettings.ScannerSource.IsLoaded)
			{
				tmSettings.ReloadScannerSource(sqlCon);
			}

            sSettingsList = ScanSettingsList.Load(sqlCon);
            
            // TrackBar.Value throws when given a value outside its -100..100 range, so such a
            // value is only logged. For example, with a saved offset of 150 the bar stays at 0,
            // and Ok then passes 0.
            if (tmSettings.ScannerSource.ThresholdOffset <= thresholdTrackBar.Maximum && tmSettings.ScannerSource.ThresholdOffset >= thresholdTrackBar.Minimum)
            {
                thresholdTrackBar.Value = tmSettings.ScannerSource.ThresholdOffset;
            }
            else
            {
                TM.Server.tmMessage.LogWarning("Threshold value is invalid", "Threshold value: " + tmSettings.ScannerSource.ThresholdOffset, "Threshold", "ScanOptions");
            }

            txtVersion.Text = sSettingsList.SettingsVersion;
            txtDate.Text = sSettingsList.SettingsDate.ToString();

            // Must run before loadScannerSource, because findKnownScanner matches against
            // scannerList.
            loadScannerList();

            // This can run a full scanner test, including TWAIN and USB checks, before the dialog
            // appears.
            loadScannerSource();

            loadTwainFileVersions();

            loadTwainAPI();

            usbCheckBox.Checked = tmSettings.ScannerSource.USBCheck;
			
		}

		/// <summary>
		/// Disposes the designer container when disposing is true, then lets the base form release
		/// the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the layout of three tabs: scanner, configuration and TWAIN. It wires the button,
		/// track bar and log handlers and sets the threshold range to -100..100 with a step of 5.
		/// The configuration details group starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblScanner = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtScanner = new System.Windows.Forms.TextBox();
			this.lblTestOnline = new System.Windows.Forms.Label();
			this.lblTestFeeder = new System.Windows.Forms.Label();
			this.lblTestDuplex = new System.Windows.Forms.Label();
			this.btnTest = new System.Windows.Forms.Button();
			this.txtVersion = new System.Windows.Forms.TextBox();
			this.lblVersion = new System.Windows.Forms.Label();
			this.txtDate = new System.Windows.Forms.TextBox();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.chkDisplayChart = new System.Windows.Forms.CheckBox();
			this.lblCertified = new System.Windows.Forms.Label();
			this.scannerListPanel = new System.Windows.Forms.GroupBox();
			this.scannerListTextBox = new System.Windows.Forms.TextBox();
			this.selectScannerButton = new System.Windows.Forms.Button();
			this.selectedScannerPanel = new System.Windows.Forms.GroupBox();
			this.statusPanel = new System.Windows.Forms.GroupBox();
			this.duplexResult = new System.Windows.Forms.TextBox();
			this.feederResult = new System.Windows.Forms.TextBox();
			this.onlineResult = new System.Windows.Forms.TextBox();
			this.certifiedResult = new System.Windows.Forms.TextBox();
			this.configPanel = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.scannerDriverTextBox = new System.Windows.Forms.TextBox();
			this.twainProtocolTextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panasonicVersionTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.twain32VersionTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.twainVersionTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.scannerTabPage = new System.Windows.Forms.TabPage();
			this.configTabPage = new System.Windows.Forms.TabPage();
			this.grhSettings = new System.Windows.Forms.GroupBox();
			this.thresholdLabel = new System.Windows.Forms.Label();
			this.defaultThresholdButton = new System.Windows.Forms.Button();
			this.lblls1 = new System.Windows.Forms.Label();
			this.lblms1 = new System.Windows.Forms.Label();
			this.thresholdTrackBar = new System.Windows.Forms.TrackBar();
			this.twainTabPage = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.usbCheckBox = new System.Windows.Forms.CheckBox();
			this.viewLogButton = new System.Windows.Forms.Button();
			this.apiGroupBox = new System.Windows.Forms.GroupBox();
			this.apiImageManRadioButton = new System.Windows.Forms.RadioButton();
			this.apiRTtwainRadioButton = new System.Windows.Forms.RadioButton();
			this.scannerListPanel.SuspendLayout();
			this.selectedScannerPanel.SuspendLayout();
			this.statusPanel.SuspendLayout();
			this.configPanel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.scannerTabPage.SuspendLayout();
			this.configTabPage.SuspendLayout();
			this.grhSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.thresholdTrackBar)).BeginInit();
			this.twainTabPage.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.apiGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOk.Location = new System.Drawing.Point(432, 350);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 18;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCancel.Location = new System.Drawing.Point(513, 350);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblScanner
			// 
			this.lblScanner.Location = new System.Drawing.Point(9, 20);
			this.lblScanner.Name = "lblScanner";
			this.lblScanner.Size = new System.Drawing.Size(112, 20);
			this.lblScanner.TabIndex = 3;
			this.lblScanner.Text = "Selected Scanner:";
			this.lblScanner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.White;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(600, 40);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Chart Scanner Options";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtScanner
			// 
			this.txtScanner.Location = new System.Drawing.Point(121, 20);
			this.txtScanner.Name = "txtScanner";
			this.txtScanner.ReadOnly = true;
			this.txtScanner.Size = new System.Drawing.Size(184, 21);
			this.txtScanner.TabIndex = 4;
			// 
			// lblTestOnline
			// 
			this.lblTestOnline.Location = new System.Drawing.Point(9, 44);
			this.lblTestOnline.Name = "lblTestOnline";
			this.lblTestOnline.Size = new System.Drawing.Size(152, 20);
			this.lblTestOnline.TabIndex = 7;
			this.lblTestOnline.Text = "Scanner is online";
			this.lblTestOnline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTestFeeder
			// 
			this.lblTestFeeder.Location = new System.Drawing.Point(9, 71);
			this.lblTestFeeder.Name = "lblTestFeeder";
			this.lblTestFeeder.Size = new System.Drawing.Size(152, 20);
			this.lblTestFeeder.TabIndex = 9;
			this.lblTestFeeder.Text = "Scanner supports feeder";
			this.lblTestFeeder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTestDuplex
			// 
			this.lblTestDuplex.Location = new System.Drawing.Point(9, 98);
			this.lblTestDuplex.Name = "lblTestDuplex";
			this.lblTestDuplex.Size = new System.Drawing.Size(152, 20);
			this.lblTestDuplex.TabIndex = 11;
			this.lblTestDuplex.Text = "Scanner supports duplex";
			this.lblTestDuplex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnTest
			// 
            this.btnTest.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnTest.Location = new System.Drawing.Point(199, 47);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(106, 23);
			this.btnTest.TabIndex = 5;
			this.btnTest.Text = "Test";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// txtVersion
			// 
			this.txtVersion.Location = new System.Drawing.Point(121, 20);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.ReadOnly = true;
			this.txtVersion.Size = new System.Drawing.Size(184, 21);
			this.txtVersion.TabIndex = 15;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(9, 21);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(112, 20);
			this.lblVersion.TabIndex = 14;
			this.lblVersion.Text = "Version:";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDate
			// 
			this.txtDate.Location = new System.Drawing.Point(121, 48);
			this.txtDate.Name = "txtDate";
			this.txtDate.ReadOnly = true;
			this.txtDate.Size = new System.Drawing.Size(184, 21);
			this.txtDate.TabIndex = 17;
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(9, 49);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(112, 20);
			this.lblDate.TabIndex = 16;
			this.lblDate.Text = "Date:";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(6, 3);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(399, 20);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = "Please select the scanner you would like to use.";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkDisplayChart
			// 
			this.chkDisplayChart.Location = new System.Drawing.Point(12, 70);
			this.chkDisplayChart.Name = "chkDisplayChart";
			this.chkDisplayChart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkDisplayChart.Size = new System.Drawing.Size(222, 24);
			this.chkDisplayChart.TabIndex = 20;
			this.chkDisplayChart.Text = "Display chart after single scan";
			this.chkDisplayChart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCertified
			// 
			this.lblCertified.Location = new System.Drawing.Point(9, 17);
			this.lblCertified.Name = "lblCertified";
			this.lblCertified.Size = new System.Drawing.Size(152, 20);
			this.lblCertified.TabIndex = 21;
			this.lblCertified.Text = "Scanner is certified";
			this.lblCertified.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// scannerListPanel
			// 
			this.scannerListPanel.Controls.Add(this.scannerListTextBox);
			this.scannerListPanel.Controls.Add(this.selectScannerButton);
			this.scannerListPanel.Location = new System.Drawing.Point(6, 26);
			this.scannerListPanel.Name = "scannerListPanel";
			this.scannerListPanel.Size = new System.Drawing.Size(235, 238);
			this.scannerListPanel.TabIndex = 23;
			this.scannerListPanel.TabStop = false;
			this.scannerListPanel.Text = "Available Scanners:";
			// 
			// scannerListTextBox
			// 
			this.scannerListTextBox.Location = new System.Drawing.Point(6, 49);
			this.scannerListTextBox.Multiline = true;
			this.scannerListTextBox.Name = "scannerListTextBox";
			this.scannerListTextBox.ReadOnly = true;
			this.scannerListTextBox.Size = new System.Drawing.Size(223, 175);
			this.scannerListTextBox.TabIndex = 7;
			// 
			// selectScannerButton
			// 
            this.selectScannerButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.selectScannerButton.Location = new System.Drawing.Point(6, 17);
			this.selectScannerButton.Name = "selectScannerButton";
			this.selectScannerButton.Size = new System.Drawing.Size(118, 23);
			this.selectScannerButton.TabIndex = 6;
			this.selectScannerButton.Text = "Select Scanner";
			this.selectScannerButton.UseVisualStyleBackColor = true;
			this.selectScannerButton.Click += new System.EventHandler(this.selectScannerButton_Click);
			// 
			// selectedScannerPanel
			// 
			this.selectedScannerPanel.Controls.Add(this.chkDisplayChart);
			this.selectedScannerPanel.Controls.Add(this.lblScanner);
			this.selectedScannerPanel.Controls.Add(this.txtScanner);
			this.selectedScannerPanel.Controls.Add(this.btnTest);
			this.selectedScannerPanel.Location = new System.Drawing.Point(247, 26);
			this.selectedScannerPanel.Name = "selectedScannerPanel";
			this.selectedScannerPanel.Size = new System.Drawing.Size(314, 100);
			this.selectedScannerPanel.TabIndex = 24;
			this.selectedScannerPanel.TabStop = false;
			this.selectedScannerPanel.Text = "Selected Scanner";
			// 
			// statusPanel
			// 
			this.statusPanel.Controls.Add(this.duplexResult);
			this.statusPanel.Controls.Add(this.feederResult);
			this.statusPanel.Controls.Add(this.onlineResult);
			this.statusPanel.Controls.Add(this.certifiedResult);
			this.statusPanel.Controls.Add(this.lblTestOnline);
			this.statusPanel.Controls.Add(this.lblTestFeeder);
			this.statusPanel.Controls.Add(this.lblTestDuplex);
			this.statusPanel.Controls.Add(this.lblCertified);
			this.statusPanel.Location = new System.Drawing.Point(247, 132);
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.Size = new System.Drawing.Size(314, 132);
			this.statusPanel.TabIndex = 25;
			this.statusPanel.TabStop = false;
			this.statusPanel.Text = "Status";
			// 
			// duplexResult
			// 
			this.duplexResult.Location = new System.Drawing.Point(167, 97);
			this.duplexResult.Name = "duplexResult";
			this.duplexResult.ReadOnly = true;
			this.duplexResult.Size = new System.Drawing.Size(67, 21);
			this.duplexResult.TabIndex = 24;
			this.duplexResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// feederResult
			// 
			this.feederResult.Location = new System.Drawing.Point(167, 70);
			this.feederResult.Name = "feederResult";
			this.feederResult.ReadOnly = true;
			this.feederResult.Size = new System.Drawing.Size(67, 21);
			this.feederResult.TabIndex = 23;
			this.feederResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// onlineResult
			// 
			this.onlineResult.Location = new System.Drawing.Point(167, 43);
			this.onlineResult.Name = "onlineResult";
			this.onlineResult.ReadOnly = true;
			this.onlineResult.Size = new System.Drawing.Size(67, 21);
			this.onlineResult.TabIndex = 22;
			this.onlineResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// certifiedResult
			// 
			this.certifiedResult.Location = new System.Drawing.Point(167, 16);
			this.certifiedResult.Name = "certifiedResult";
			this.certifiedResult.ReadOnly = true;
			this.certifiedResult.Size = new System.Drawing.Size(67, 21);
			this.certifiedResult.TabIndex = 16;
			this.certifiedResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// configPanel
			// 
			this.configPanel.Controls.Add(this.txtDate);
			this.configPanel.Controls.Add(this.lblVersion);
			this.configPanel.Controls.Add(this.txtVersion);
			this.configPanel.Controls.Add(this.lblDate);
			this.configPanel.Location = new System.Drawing.Point(6, 153);
			this.configPanel.Name = "configPanel";
			this.configPanel.Size = new System.Drawing.Size(314, 78);
			this.configPanel.TabIndex = 24;
			this.configPanel.TabStop = false;
			this.configPanel.Text = "Configuration Details";
			this.configPanel.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.scannerDriverTextBox);
			this.groupBox1.Controls.Add(this.twainProtocolTextBox);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.panasonicVersionTextBox);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.twain32VersionTextBox);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.twainVersionTextBox);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(6, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(260, 181);
			this.groupBox1.TabIndex = 26;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Twain Version";
			// 
			// scannerDriverTextBox
			// 
			this.scannerDriverTextBox.Location = new System.Drawing.Point(113, 58);
			this.scannerDriverTextBox.Name = "scannerDriverTextBox";
			this.scannerDriverTextBox.ReadOnly = true;
			this.scannerDriverTextBox.Size = new System.Drawing.Size(135, 21);
			this.scannerDriverTextBox.TabIndex = 23;
			// 
			// twainProtocolTextBox
			// 
			this.twainProtocolTextBox.Location = new System.Drawing.Point(113, 31);
			this.twainProtocolTextBox.Name = "twainProtocolTextBox";
			this.twainProtocolTextBox.ReadOnly = true;
			this.twainProtocolTextBox.Size = new System.Drawing.Size(135, 21);
			this.twainProtocolTextBox.TabIndex = 21;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 59);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(114, 20);
			this.label5.TabIndex = 22;
			this.label5.Text = "Scanner Driver:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panasonicVersionTextBox
			// 
			this.panasonicVersionTextBox.Location = new System.Drawing.Point(113, 147);
			this.panasonicVersionTextBox.Name = "panasonicVersionTextBox";
			this.panasonicVersionTextBox.ReadOnly = true;
			this.panasonicVersionTextBox.Size = new System.Drawing.Size(135, 21);
			this.panasonicVersionTextBox.TabIndex = 19;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 148);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 20);
			this.label3.TabIndex = 18;
			this.label3.Text = "Panasonic";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// twain32VersionTextBox
			// 
			this.twain32VersionTextBox.Location = new System.Drawing.Point(113, 120);
			this.twain32VersionTextBox.Name = "twain32VersionTextBox";
			this.twain32VersionTextBox.ReadOnly = true;
			this.twain32VersionTextBox.Size = new System.Drawing.Size(135, 21);
			this.twain32VersionTextBox.TabIndex = 17;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 94);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 14;
			this.label1.Text = "Twain:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// twainVersionTextBox
			// 
			this.twainVersionTextBox.Location = new System.Drawing.Point(113, 93);
			this.twainVersionTextBox.Name = "twainVersionTextBox";
			this.twainVersionTextBox.ReadOnly = true;
			this.twainVersionTextBox.Size = new System.Drawing.Size(135, 21);
			this.twainVersionTextBox.TabIndex = 15;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 121);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 16;
			this.label2.Text = "Twain32";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(114, 20);
			this.label4.TabIndex = 20;
			this.label4.Text = "Twain Protocol:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.scannerTabPage);
			this.tabControl1.Controls.Add(this.configTabPage);
			this.tabControl1.Controls.Add(this.twainTabPage);
			this.tabControl1.Location = new System.Drawing.Point(12, 43);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(577, 298);
			this.tabControl1.TabIndex = 27;
			// 
			// scannerTabPage
			// 
			this.scannerTabPage.Controls.Add(this.scannerListPanel);
			this.scannerTabPage.Controls.Add(this.lblDescription);
			this.scannerTabPage.Controls.Add(this.selectedScannerPanel);
			this.scannerTabPage.Controls.Add(this.statusPanel);
			this.scannerTabPage.Location = new System.Drawing.Point(4, 22);
			this.scannerTabPage.Name = "scannerTabPage";
			this.scannerTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.scannerTabPage.Size = new System.Drawing.Size(569, 272);
			this.scannerTabPage.TabIndex = 0;
			this.scannerTabPage.Text = "Scanner";
			this.scannerTabPage.UseVisualStyleBackColor = true;
			// 
			// configTabPage
			// 
			this.configTabPage.Controls.Add(this.grhSettings);
			this.configTabPage.Controls.Add(this.configPanel);
			this.configTabPage.Location = new System.Drawing.Point(4, 22);
			this.configTabPage.Name = "configTabPage";
			this.configTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.configTabPage.Size = new System.Drawing.Size(569, 272);
			this.configTabPage.TabIndex = 1;
			this.configTabPage.Text = "Configuration";
			this.configTabPage.UseVisualStyleBackColor = true;
			// 
			// grhSettings
			// 
			this.grhSettings.Controls.Add(this.thresholdLabel);
			this.grhSettings.Controls.Add(this.defaultThresholdButton);
			this.grhSettings.Controls.Add(this.lblls1);
			this.grhSettings.Controls.Add(this.lblms1);
			this.grhSettings.Controls.Add(this.thresholdTrackBar);
			this.grhSettings.Location = new System.Drawing.Point(6, 6);
			this.grhSettings.Name = "grhSettings";
			this.grhSettings.Size = new System.Drawing.Size(557, 141);
			this.grhSettings.TabIndex = 27;
			this.grhSettings.TabStop = false;
			this.grhSettings.Text = "Threshold Setting";
			// 
			// thresholdLabel
			// 
			this.thresholdLabel.Location = new System.Drawing.Point(9, 17);
			this.thresholdLabel.Name = "thresholdLabel";
			this.thresholdLabel.Size = new System.Drawing.Size(318, 20);
			this.thresholdLabel.TabIndex = 15;
			this.thresholdLabel.Text = "Threshold Offset : 0";
			this.thresholdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// defaultThresholdButton
			// 
            this.defaultThresholdButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.defaultThresholdButton.Location = new System.Drawing.Point(6, 111);
			this.defaultThresholdButton.Name = "defaultThresholdButton";
			this.defaultThresholdButton.Size = new System.Drawing.Size(72, 23);
			this.defaultThresholdButton.TabIndex = 6;
			this.defaultThresholdButton.Text = "Default";
			this.defaultThresholdButton.UseVisualStyleBackColor = true;
			this.defaultThresholdButton.Click += new System.EventHandler(this.defaultContrastButton_Click);
			// 
			// lblls1
			// 
			this.lblls1.Font = new System.Drawing.Font("Verdana", 7F);
			this.lblls1.Location = new System.Drawing.Point(10, 88);
			this.lblls1.Name = "lblls1";
			this.lblls1.Size = new System.Drawing.Size(137, 20);
			this.lblls1.TabIndex = 4;
			this.lblls1.Text = "least sensitive";
			this.lblls1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblms1
			// 
			this.lblms1.Font = new System.Drawing.Font("Verdana", 7F);
			this.lblms1.Location = new System.Drawing.Point(399, 88);
			this.lblms1.Name = "lblms1";
			this.lblms1.Size = new System.Drawing.Size(152, 20);
			this.lblms1.TabIndex = 3;
			this.lblms1.Text = "most sensitive";
			this.lblms1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// thresholdTrackBar
			// 
			this.thresholdTrackBar.Location = new System.Drawing.Point(6, 40);
			this.thresholdTrackBar.Maximum = 100;
			this.thresholdTrackBar.Minimum = -100;
			this.thresholdTrackBar.Name = "thresholdTrackBar";
			this.thresholdTrackBar.Size = new System.Drawing.Size(545, 45);
			this.thresholdTrackBar.SmallChange = 5;
			this.thresholdTrackBar.TabIndex = 2;
			this.thresholdTrackBar.TickFrequency = 5;
			this.thresholdTrackBar.ValueChanged += new System.EventHandler(this.thresholdTrackBar_ValueChanged);
			// 
			// twainTabPage
			// 
			this.twainTabPage.Controls.Add(this.groupBox2);
			this.twainTabPage.Controls.Add(this.viewLogButton);
			this.twainTabPage.Controls.Add(this.apiGroupBox);
			this.twainTabPage.Controls.Add(this.groupBox1);
			this.twainTabPage.Location = new System.Drawing.Point(4, 22);
			this.twainTabPage.Name = "twainTabPage";
			this.twainTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.twainTabPage.Size = new System.Drawing.Size(569, 272);
			this.twainTabPage.TabIndex = 2;
			this.twainTabPage.Text = "Twain";
			this.twainTabPage.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.usbCheckBox);
			this.groupBox2.Location = new System.Drawing.Point(272, 104);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(291, 83);
			this.groupBox2.TabIndex = 30;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Scanner Test";
			// 
			// usbCheckBox
			// 
			this.usbCheckBox.Location = new System.Drawing.Point(6, 23);
			this.usbCheckBox.Name = "usbCheckBox";
			this.usbCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.usbCheckBox.Size = new System.Drawing.Size(244, 47);
			this.usbCheckBox.TabIndex = 29;
			this.usbCheckBox.Text = "Perform USB Scan for Scanner before attempting to connect using TWAIN";
			this.usbCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// viewLogButton
			// 
			this.viewLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.viewLogButton.ForeColor = System.Drawing.SystemColors.WindowText;
            this.viewLogButton.Location = new System.Drawing.Point(6, 193);
			this.viewLogButton.Name = "viewLogButton";
			this.viewLogButton.Size = new System.Drawing.Size(92, 23);
			this.viewLogButton.TabIndex = 28;
			this.viewLogButton.Text = "View Log";
			this.viewLogButton.UseVisualStyleBackColor = true;
			this.viewLogButton.Click += new System.EventHandler(this.viewLogButton_Click);
			// 
			// apiGroupBox
			// 
			this.apiGroupBox.Controls.Add(this.apiImageManRadioButton);
			this.apiGroupBox.Controls.Add(this.apiRTtwainRadioButton);
			this.apiGroupBox.Location = new System.Drawing.Point(272, 6);
			this.apiGroupBox.Name = "apiGroupBox";
			this.apiGroupBox.Size = new System.Drawing.Size(291, 92);
			this.apiGroupBox.TabIndex = 27;
			this.apiGroupBox.TabStop = false;
			this.apiGroupBox.Text = "Twain API";
			// 
			// apiImageManRadioButton
			// 
			this.apiImageManRadioButton.AutoSize = true;
			this.apiImageManRadioButton.Location = new System.Drawing.Point(6, 59);
			this.apiImageManRadioButton.Name = "apiImageManRadioButton";
			this.apiImageManRadioButton.Size = new System.Drawing.Size(85, 17);
			this.apiImageManRadioButton.TabIndex = 1;
			this.apiImageManRadioButton.TabStop = true;
			this.apiImageManRadioButton.Text = "ImageMan";
			this.apiImageManRadioButton.UseVisualStyleBackColor = true;
			// 
			// apiRTtwainRadioButton
			// 
			this.apiRTtwainRadioButton.AutoSize = true;
			this.apiRTtwainRadioButton.Location = new System.Drawing.Point(6, 34);
			this.apiRTtwainRadioButton.Name = "apiRTtwainRadioButton";
			this.apiRTtwainRadioButton.Size = new System.Drawing.Size(77, 17);
			this.apiRTtwainRadioButton.TabIndex = 0;
			this.apiRTtwainRadioButton.TabStop = true;
			this.apiRTtwainRadioButton.Text = "RT Twain";
			this.apiRTtwainRadioButton.UseVisualStyleBackColor = true;
			// 
			// ScanerOptionsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(600, 385);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScanerOptionsForm";
			this.Text = "Scanner Options";
			this.scannerListPanel.ResumeLayout(false);
			this.scannerListPanel.PerformLayout();
			this.selectedScannerPanel.ResumeLayout(false);
			this.selectedScannerPanel.PerformLayout();
			this.statusPanel.ResumeLayout(false);
			this.statusPanel.PerformLayout();
			this.configPanel.ResumeLayout(false);
			this.configPanel.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.scannerTabPage.ResumeLayout(false);
			this.configTabPage.ResumeLayout(false);
			this.grhSettings.ResumeLayout(false);
			this.grhSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.thresholdTrackBar)).EndInit();
			this.twainTabPage.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.apiGroupBox.ResumeLayout(false);
			this.apiGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Load Data

		/// <summary>
		/// A scanner saved in the settings takes priority. Otherwise the first known scanner is
		/// used, and setScanner runs a test even when that name is empty.
		/// </summary>
		private void loadScannerSource()
        {
            chkDisplayChart.Checked = tmSettings.ScannerSource.ShowSingleScan;

            if (tmSettings.ScannerSource.IsScannerSelected)
            {
                setScanner(tmSettings.ScannerSource.ScannerName);

                return;
            }

            setScanner(findKnownScanner());

		}

		/// <summary>
		/// The outer loop walks the settings list, so that list's order decides which one wins.
		/// With settings [A, B] and installed sources [B, A], A is returned. The comparison is
		/// exact and case-sensitive, and an empty string means no match.
		/// </summary>
		private string findKnownScanner()
		{
			foreach(TM.Settings.ScanSettings ss in sSettingsList.SettingsList)
			{
				foreach(string s in scannerList)
				{
					if(ss.ScannerName == s)
					{
						return s;
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Opens a TWAIN session hooked to this form's window messages and copies each source name
		/// into scannerList. Each name is also written into the text box, one per line. On failure
		/// the error is logged and shown, and the list may be partly filled.
		/// </summary>
		private void loadScannerList()
		{
            try
            {
                Console.WriteLine("Load Scanner List");

                Twain tw = new Twain(new WinFormsWindowMessageHook(this));

                scannerList = new List<string>();
                scannerListTextBox.Text = string.Empty;

				foreach (string s in tw.SourceNames)
				{
					scannerList.Add(s);
					Console.WriteLine(" - " + s);
					scannerListTextBox.Text += s;
					scannerListTextBox.Text += System.Environment.NewLine;
				}

                tw.CloseSession();
            }
            catch (Exception ex)
            {

                TM.Server.tmMessage.LogError(ex, "ScannerOptionsForm.loadScannerList()");
                Console.WriteLine("EXCEPTION : ScannerOptionsForm.loadScannerList()");
                Console.WriteLine(ex.Message);

                MessageBox.Show(ex.Message, "ScannerOptionsForm.loadScannerList");
            }
		}

        /// <summary>
        /// Every box starts at "Not found", so any box not reached before an exception keeps that
        /// text. The single catch only writes to the console.
        /// </summary>
        private void loadTwainFileVersions()
        {
            try
            {
                twainVersionTextBox.Text = "Not found";
                twain32VersionTextBox.Text = "Not found";
                panasonicVersionTextBox.Text = "Not found";

                System.Diagnostics.FileVersionInfo fvi;

                // get windir value
                string windir = Environment.GetEnvironmentVariable("SystemRoot");

                // Fallback when SystemRoot yields an empty string.
                if (windir == string.Empty)
                {
                    windir = "C:\\WINDOWS";
                }

                // twain.dll

                fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(windir, "twain.dll"));
                twainVersionTextBox.Text = fvi.FileVersion.ToString();

                fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(windir, "twain_32.dll"));
                twain32VersionTextBox.Text = fvi.FileVersion.ToString();

                // The Panasonic file is optional, so it is checked for existence first. The two
                // TWAIN DLL lookups have no such check and fall through to the catch.
                string panasonicPath = System.IO.Path.Combine(windir, @"twain_32\Panass32\CommDll\Kme_ImgFlt.dll");

                if (System.IO.File.Exists(panasonicPath))
                {
                    fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(panasonicPath);
                    panasonicVersionTextBox.Text = fvi.FileVersion.ToString();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error getting Twain File Version");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Only RTTWAIN and ImageMan check a radio button. Any other value leaves both unchecked,
        /// and Ok then leaves ScannerAPI as it was.
        /// </summary>
        private void loadTwainAPI()
        {
            ScannerAPIOptions apiOption = tmSettings.ScannerSource.ScannerAPI;

            switch (apiOption)
            {
                case ScannerAPIOptions.RTTWAIN:

                    apiRTtwainRadioButton.Checked = true;

                    break;

                case ScannerAPIOptions.ImageMan:

                    apiImageManRadioButton.Checked = true;

                    break;
            }
        }

		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The API and USB flags are set on the shared settings object before UpdateScannerSource
		/// is called. The scanner name comes from txtScanner, which a test may have replaced with
		/// the driver's product name. On an exception the error is shown and the form stays open.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

                // store selected API option

                if (apiRTtwainRadioButton.Checked)
                {
                    tmSettings.ScannerSource.ScannerAPI = ScannerAPIOptions.RTTWAIN;
                }

                if (apiImageManRadioButton.Checked)
                {
                    tmSettings.ScannerSource.ScannerAPI = ScannerAPIOptions.ImageMan;
                }

                tmSettings.ScannerSource.USBCheck = usbCheckBox.Checked;

                tmSettings.ScannerSource.UpdateScannerSource(sqlCon, txtScanner.Text, chkDisplayChart.Checked, thresholdTrackBar.Value, scannerDriverTextBox.Text, twainProtocolTextBox.Text);
				
				this.Close();
			}
			catch (Exception ex)
			{
				Console.WriteLine("EXCEPTION : ScannerOptionsForm.ButtonOkClick");
				Console.WriteLine(ex.Message);

                TM.Server.tmMessage.LogError(ex, "ScannerOptionsForm.ButtonOkClick");

				MessageBox.Show(ex.Message);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Clears the result boxes, then checks certification, USB presence, and the TWAIN online,
		/// feeder and duplex state. Application.DoEvents repaints the cleared boxes before the slow
		/// checks start. Callers keep txtScanner.Text equal to scannerName, so the certified check
		/// and the TWAIN test refer to the same scanner.
		/// </summary>
		private void RunScannerTest(string scannerName)
		{
			try
			{
                Console.WriteLine();
                Console.WriteLine("ScannerOptionsForm : RunScannerTest");

				this.Cursor = Cursors.WaitCursor;

				// set all controls to ""
   
				onlineResult.Text = "";
				duplexResult.Text = "";
				feederResult.Text = "";
				twainProtocolTextBox.Text = "";
				scannerDriverTextBox.Text = "";
   
				Application.DoEvents();

				Console.WriteLine(" - check certified");
				certifiedResult.Text = testResult(sSettingsList.IsCertified(txtScanner.Text));

                // When no USB scanner is found, the method stops before TWAIN is loaded. Online
                // shows "Not found", and feeder and duplex stay blank.
                if (ScannerUtility.UsbScannerFound() == false)
                {
                    onlineResult.Text = "Not found";
                    return;
                }
                
				Console.WriteLine(" - initialise twain");
                // The using block disposes the TWAIN wrapper even when a capability query throws.
                using (ScannerTwainDotNet scan = new ScannerTwainDotNet(this, sqlCon, scannerName))
				{
				    scan.LoadScanner();

					Console.WriteLine(" - check online");
				    bool bOnline = scan.IsOnline;

				    onlineResult.Text =  testResult(bOnline);

                    // When the driver reports an identity, the selected name is replaced by its
                    // product name, and that is the name Ok saves.
                    if (scan.CurrentIdentity != null)
                    {
                        twainProtocolTextBox.Text = scan.CurrentTwainProtocol;
                        scannerDriverTextBox.Text = scan.CurrentSourceVersion;
                        txtScanner.Text = scan.CurrentIdentity.ProductName;
                    }

				    // Feeder and duplex are only queried from an online scanner; otherwise both
				    // show the localized word for unknown.
				    if(bOnline)
				    {
						Console.WriteLine(" - check feeder");
				        bool bFeederEnabled = scan.FeederEnabled;

				        feederResult.Text = testResult(bFeederEnabled);

						Console.WriteLine(" - check  duplex");
				        bool bDuplex = scan.Duplex;

				        duplexResult.Text = testResult(bDuplex);
				    }
				    else
				    {
				        feederResult.Text = Language.GetText("word.unkown", "Unknown");
				        duplexResult.Text = Language.GetText("word.unknown", "Unknown");
				    }
				}

                Console.WriteLine("Test Complete");
                Console.WriteLine();
				
			}
			catch (Exception ex)
			{
                TM.Server.tmMessage.LogError(ex, "ScannerOptionsForm.RunScannerTest()");

				System.Console.WriteLine("EXCEPTION : ScannerOptionsForm.RunScannerTest()");
				System.Console.WriteLine(ex.Message);

				MessageBox.Show(ex.Message, "ScannerOptionsForm.RunScannerTest");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Maps a check to the fixed words "Yes" or "No"; these are not passed through the language
		/// lookup.
		/// </summary>
		private string testResult(bool result)
		{
			if(!result)
			{
				return "No";
			}
			
			return "Yes";
		}

		private void btnTest_Click(object sender, System.EventArgs e)
		{
			RunScannerTest(txtScanner.Text);
		}


		/// <summary>
		/// Puts the name in txtScanner first, because RunScannerTest reads that box for the
		/// certified check.
		/// </summary>
		private void setScanner(string scannerName)
		{
            Console.WriteLine("set Scanner : " + scannerName);
			txtScanner.Text = scannerName;

			int selectedPos = scannerList.IndexOf(scannerName);

			RunScannerTest(scannerName);
		}

		/// <summary>
		/// Each caption is replaced from a language key, passing the English text shown in the
		/// designer as the second argument.
		/// </summary>
		private void setLanguageText()
		{

			this.lblDate.Text = VelvoVex.Language.GetText("printrep-src_pdf_glob_date:","Date:");
			this.lblVersion.Text = VelvoVex.Language.GetText("ul_version:","Version:");
			this.lblScanner.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.slctd.scnnr","Selected Scanner:");
			this.lblTitle.Text = VelvoVex.Language.GetText("tacho.frmscanoptions.title","Chart Scanner Options");
			this.lblTestDuplex.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.scnr.spps.dup","Scanner supports duplex");
			this.btnTest.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.test","Test");
			this.lblDescription.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.slct.s","Please select the scanner you would like to use.");
			this.lblTestOnline.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.s.online","Scanner is online");
			this.lblTestFeeder.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.scanfeed","Scanner supports feeder");
			this.btnOk.Text = VelvoVex.Language.GetText("btn.glob.ok","Ok");
			this.btnCancel.Text = VelvoVex.Language.GetText("agreement-cancel","Cancel");
			
			this.statusPanel.Text = VelvoVex.Language.GetText("fastentry-glob_status","Status");
			this.configPanel.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.scn.cfg","Scanner Configuration Details");
			
			this.scannerListPanel.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.avail.scnnr","Available Scanners:");
			this.selectedScannerPanel.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.selectscan","Selected Scanner");
			this.chkDisplayChart.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.dcasc","Display chart after single scan");
			this.lblCertified.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.sic","Scanner is certified");
			
            this.Text = VelvoVex.Language.GetText("tacho.alg.frmscanoptions.so", "Scanner Options");
		}

		/// <summary>
		/// Assigning 0 also fires ValueChanged, so the offset label updates too.
		/// </summary>
		private void defaultContrastButton_Click(object sender, System.EventArgs e)
		{
			thresholdTrackBar.Value = 0;
		}

		/// <summary>
		/// An empty name means the TWAIN dialog was cancelled or failed, and the current selection
		/// is kept.
		/// </summary>
		private void selectScannerButton_Click(object sender, System.EventArgs e)
		{
			string scannerName = selectScannerForm();

			if(scannerName != string.Empty)
			{
				setScanner(scannerName);
			}
		}

		/// <summary>
		/// Shows the TWAIN source selection dialog. It returns the chosen source's product name, or
		/// an empty string when there is no current identity. Errors go to both the TWAIN log and
		/// the server log, and also yield an empty string, so the caller changes nothing.
		/// </summary>
		private string selectScannerForm()
		{
			try
			{
				Twain tw = new Twain(new WinFormsWindowMessageHook(this));
                tw.SelectSource();

                if (tw.CurrentIdentity != null)
                {
                    return tw.CurrentIdentity.ProductName;
                }

                tw.CloseSession();

				return string.Empty;
			}
			catch (Exception ex)
			{
                TwainLog.Log("EXCEPTION : ScannerOptionsForm.selectScannerForm()");
				TwainLog.Log(ex.Message);
                TwainLog.Log(ex.StackTrace);

                TM.Server.tmMessage.LogError(ex, "ScannerOptionsForm.selectScannerForm()");

				return string.Empty;
			}
		}

		/// <summary>
		/// Keeps the label in step with the bar, including changes made in code from the
		/// constructor or the Default button.
		/// </summary>
		private void thresholdTrackBar_ValueChanged(object sender, System.EventArgs e)
		{
			thresholdLabel.Text = "Threshold Offset : " + thresholdTrackBar.Value.ToString();
		}

		/// <summary>
		/// Opens the scanner log window modally over this dialog.
		/// </summary>
		private void viewLogButton_Click(object sender, System.EventArgs e)
		{
			ScannerLogForm logForm = new ScannerLogForm();

            logForm.StartPosition = FormStartPosition.CenterScreen;

			logForm.ShowDialog();
		}


	}
}
