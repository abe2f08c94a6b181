/*
 * Shows a borderless modal splash window that runs the application's startup checks on a
 * background thread and reports whether they all passed. The constructor links itself to the
 * StartUp object, sets the icon and background image, then blocks in ShowDialog. The Load handler
 * starts the worker thread and disables the form. The worker runs InitialiseApplication, a fixed
 * sequence of steps, each announced through ShowMessage, that stops at the first step returning
 * false or throwing. It then stores the result and closes the form on the UI thread, so the
 * constructor's out parameter receives it once ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using VelvoVex;
using TM.Objects;
using TM.Server;
using TM.Settings;
using TM.Settings.Branding;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Controls.Button;
using VelvoVex.Data.Versioning;

namespace TM
{
	/// <summary>
	/// Summary description for frmSplash.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.Label lblMessage;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private StartUp Start = null;
		/// <summary>
		/// Worker thread that runs RunInitialise; aborted by the Closing handler if it is still
		/// set.
		/// </summary>
		private Thread StartThread = null;
		/// <summary>
		/// Written by the worker thread and read by the constructor after ShowDialog returns; stays
		/// false after any failed step or exception.
		/// </summary>
		private bool InitialisedOk = false;
		internal Form frmDisplay = null;
		
		/// <summary>
		/// Does not return until the dialog has closed. SplashForm is assigned before anything else
		/// so StartUp can reach this form during initialisation.
		/// </summary>
		public frmSplash(StartUp startup, out bool Initialised)
		{
			Start = startup;
			Start.SplashForm = this;
			InitializeComponent();
			if (VelvoVex.ClientSettings.AppIcon != null)
			{
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
			LoadImage();
			lblLoading.Text = Language.GetText("tacho.loadingcontrol", "Loading...");
			this.ShowDialog();
			Initialised = this.InitialisedOk;
		}

		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblLoading = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblLoading
			// 
			this.lblLoading.BackColor = System.Drawing.Color.Transparent;
			this.lblLoading.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLoading.ForeColor = System.Drawing.Color.DimGray;
			this.lblLoading.Location = new System.Drawing.Point(24, 72);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(200, 24);
			this.lblLoading.TabIndex = 9;
			this.lblLoading.Text = "Loading......";
			this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMessage.ForeColor = System.Drawing.Color.DimGray;
			this.lblMessage.Location = new System.Drawing.Point(24, 104);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(200, 176);
			this.lblMessage.TabIndex = 10;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// frmSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(253, 333);
			this.ControlBox = false;
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblLoading);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RTD";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSplash_Closing);
			this.Load += new System.EventHandler(this.frmSplash_Load);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
			// In development mode a red marker is painted at (10, 50) on every repaint.
			if (ClientSettings.DevelopmentMode) 
			{
				e.Graphics.DrawString("DEVELOPMENT MODE", new Font("arial",8,FontStyle.Regular),Brushes.Red, 10, 50);
			}
		}

		private void RunInitialise()
		{
			Thread.Sleep(300);
			// The result is stored before Close, because the constructor reads it once ShowDialog
			// returns. A disabled form does not close under Mono, so it is enabled again first;
			// both run on the form's own thread.
			this.InitialisedOk = InitialiseApplication();
			this.Invoke(new MethodInvoker(delegate { this.Enabled = true; this.Close(); }));
		}

		private bool InitialiseApplication()
		{
			try
			{										
				// Each step posts a progress line before it runs, so the last line shown is the
				// step that was in progress if startup stops.
				ShowMessage(Language.GetText("st_ver_is", "Version : %", ClientSettings.AppVersion.ToString()));
				ShowMessage(Language.GetText("st_init_app", "Initialising Application"));
				// Load base registry flags
				ShowMessage(Language.GetText("st_load_reg", "Load base registry settings"));
				VelvoVex.LoadBaseRegistry.LoadAllBaseRegistryInfo();
				VelvoVex.Controls.evsaNorettings.DefaultBackGround = SystemColors.ControlLight;
				VelvoVex.Controls.evsaNorettings.DefaultReadOnlyBackground = SystemColors.ControlLight;
				// database checks
				ShowMessage(Language.GetText("st_chk_db", "Check database"));
				DatabaseInstaller installer = new DatabaseInstaller();
				// Each check that returns false ends startup at once; the later steps never run
				// and the splash reports failure.
				if (!installer.RunInstaller())
				{
					return false;
				}
				// Connect to the local database
				ShowMessage(Language.GetText("st_connect_db", "Connecting to local database"));
				if (!Start.SetupLocalDatabaseConnection(null))
				{
					return false;
				}
				// Check for a new database version
				ShowMessage(Language.GetText("st_check_db_ver", "Check database version"));
				if (!Start.CheckDatabaseVersion())
				{
					return false;
				}
				// Check for a different language version
				ShowMessage(Language.GetText("st_check_lang_ver", "Check language version"));
				if (!Start.CheckLanguageVersion())
				{
					return false;
				}
				//Load default language
				VelvoVex.Language.IntialiseLanguage(Start.L);
				// Set default settings
				Start.SetDefaultServiceDetails();
				// Load local Flags
				ShowMessage(Language.GetText("st_local_flags", "Loading local flags"));
				tmSettings.LoadFlags(Start.L);
				// Check for other instances of Zenvavia running
				ShowMessage(Language.GetText("st_check_open", "Check for other Instances"));
				Start.CheckOtherZenvaviaInstances();				
				// Test Web Connection
				ShowMessage(Language.GetText("st_test_web", "Test Web Connection"));
				// StartOffline is the inverse of the web test, and the online flag passed to
				// SynchroniserStatus is the inverse of StartOffline.
				Start.StartOffline = !WebServerInfo.TestPhpWebConnection();
				if(Start.StartOffline)
					ShowMessage(Language.GetText("offline", "Offline"));
				else
					ShowMessage(Language.GetText("online", "Online"));
				Start.syncstate = new TM.Synchroniser.SynchroniserStatus(Start.L,!Start.StartOffline);				
				// Check Illegal Exit Routine
				ShowMessage(Language.GetText("st_run_illegal", "Run illegal exit routine"));
				Utilities.IllegalExitRoutine(Start.L.SqlCon,true);				
				// Check Application version
				ShowMessage(Language.GetText("st_check_app_ver", "Check application version"));
				if (!VersionCheck.CheckAppVersion(Start.L,"Zenvavia.NET",StartUp.version,tmWebsite.GetWebUrl(tmWebsite.WebPage.Download),true))
				{
					return false;
				}
				// Check for newer version required
				ShowMessage(Language.GetText("st_check_newer_ver","Check for newer version"));
				if (!Start.CheckNewVerisonRequired())
				{
					return false;
				}
				// Check for newer version recommended
				ShowMessage(Language.GetText("st_check_newer_ver","Check for newer version"));
				if (!Start.CheckNewVerisonRecommended())
				{
					return false;
				}
				// Load base flags
				ShowMessage(Language.GetText("st_load_flags","Load base flags"));
				LoadBaseFlags LF = new LoadBaseFlags(Start.L);
				LF.LoadAllBaseFlagsInfo();
				// Load local settings
				ShowMessage(Language.GetText("st_reload_flags", "Re-load database flags"));
				// Flags are read a second time, after LoadAllBaseFlagsInfo has run.
				tmSettings.LoadFlags(Start.L);				
				// Check on stop if it is a single company				
				if (!tmSettings.IsMultiCompany(Start.L) && tmSettings.IsClientSetup(Start.L))
				{
					tmCompany.Load(Start.L.SqlCon);
					Start.SyncState.RefershSettings();
					// Check if synchronisation is required					
					ShowMessage(Language.GetText("st_check_sync", "Check if synchronisation is required"));
					if (!Start.RunSyncRequiredCheck())
					{
						return false;
					}
					Start.SyncState.CheckSyncOverdue();
					ShowMessage(Language.GetText("st_check_member", "Check membership"));
					Start.RunRefreshMembershipState();

					ShowMessage(Language.GetText("st_check_sub", "Check subscrition status"));
					if (!Start.RunOnStopCheck())
					{
						return false;
					}
				}
				ShowMessage(Language.GetText("st_init_complete", "Initialiser complete."));
				return true;
			}
			catch (Exception ex)
			{
				// Any exception is logged and shown in an error box. The form is then closed on
				// the UI thread and false is returned, which RunInitialise still stores.
				string sError = Language.GetText("st_app_unable_load", "% application is unable load!",tmSettings.ServiceProductName);
				tmError.Log(ex,"startup.splash");
				rrErrorBox.Show(sError,tmSettings.ServiceProductName,ex, TM.Settings.tmSettings.ClientID);
				this.Invoke(new MethodInvoker(this.Close));
				return false;
			}
		}

		private void frmSplash_Load(object sender, System.EventArgs e)
		{
			// The form stays disabled while the worker runs; RunInitialise enables it again just
			// before closing.
			StartInitialiseThread();
			this.Enabled = false;
		}

		public void StartInitialiseThread()
		{
			StartThread = new Thread(new ThreadStart(this.RunInitialise));
			StartThread.Start();
		}

		/// <summary>
		/// Invoke blocks the worker until the label is updated, which keeps messages in step order.
		/// Every message is preceded by CRLF, so after two calls the text is CRLF, message one,
		/// CRLF, message two. Bottom-right alignment keeps the newest line at the bottom.
		/// </summary>
		private void ShowMessage(string sMessage)
		{
			// Called from the worker thread, so the label is set on the form's own thread.
			if (this.InvokeRequired)
			{
				this.Invoke(new Action<string>(ShowMessage), sMessage);
				return;
			}
			this.lblMessage.Text += "\r\n";
			this.lblMessage.Text += sMessage;
		}

		/// <summary>
		/// A normal close is invoked from the worker after InitialisedOk has been set, so aborting
		/// here does not lose the result.
		/// </summary>
		private void frmSplash_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (StartThread!=null)
			{
				StartThread.Abort();
			}
		}

		/// <summary>
		/// The background image is chosen by the AppSkin setting.
		/// </summary>
		private void LoadImage()
		{
			LoadingImage li = new LoadingImage();
			this.BackgroundImage = li.GetImage(tmSettings.AppSkin);
		}
	}
}
