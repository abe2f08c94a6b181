/*
 * A modal login dialog for the synchroniser that hands the accepted company code, user and
 * password back to its caller. The constructor sets up the controls, applies the translated texts,
 * then blocks in ShowDialog while the user works the form. btLogin_Click checks both boxes are
 * filled and the server is up, then calls CheckLogin. CheckLogin calls the UserLogin web method,
 * checks authorisation and the subscription end date, and on success fills client settings,
 * session data and access rights. The three string fields are the shared state: the login path
 * writes them and the constructor copies them to its out parameters once ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;
using VelvoVex.Controls.MessageBox;
using Zenvavia.Model;
using TM.Settings;
using TM.Server;

namespace TM.Synchroniser.Setup {
	public class frmSetupLogin : System.Windows.Forms.Form {
		/// <summary>
		/// Used only to open the internet settings form from the Tools menu.
		/// </summary>
		private VelvoVex.Linkage myLink;
		private System.Windows.Forms.Label tgProductLabel;
		private System.Windows.Forms.GroupBox gpLogin;
		private System.Windows.Forms.GroupBox gpInternetDetails;
		private System.Windows.Forms.Label lblSynInfo;
		private System.Windows.Forms.Button btClose;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblBetaVersion;
		private System.Windows.Forms.LinkLabel lnkCreateLogin;
		private System.Windows.Forms.Label lblLabelIP;
		private System.Windows.Forms.Label lblLabelPort;
		private System.Windows.Forms.Label lblLabelServer;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btSetup;
		private System.Windows.Forms.Label lblForgottenLogin;
		private System.Windows.Forms.Button btLogin;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuOpenInternetSettings;
		private System.Windows.Forms.MenuItem mnuAbout;
		/// <summary>
		/// Written inside CheckLogin from the server response; sCurrentUser and sCurrentPass are
		/// written by btLogin_Click only after CheckLogin returns true.
		/// </summary>
		private string sCompanyCode;
		private string sCurrentUser;
		private string sCurrentPass;
		/// <summary>
		/// Starts empty and is replaced in the constructor before any text that uses it is built.
		/// </summary>
		private string sServiceName = string.Empty;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.Label lblyourLogin;
		private System.Windows.Forms.MenuItem mnuLanguageOptions;
		private System.Windows.Forms.MenuItem mnuTools;
		private System.Windows.Forms.MenuItem mnuUserGuideOptions;
		private System.Windows.Forms.Label lblAlphaVersion;

		/// <summary>
		/// Shows the form modally inside the constructor and hands back what the login stored
		/// through the out parameters. If the window is closed without a successful login, all
		/// three are null.
		/// </summary>
		public frmSetupLogin(VelvoVex.Linkage link, out string companycode, out string user, out string pass) {
			myLink = link;
			// sServiceName is read before UpdateLanguage, which puts it into the {0} placeholders
			// of the translated texts.
			sServiceName = tmSettings.ServiceProductName;
			// Must run before the visibility checks and UpdateLanguage below, since they set
			// properties on controls that are created here.
			InitializeComponent();
			// When no application icon is set, the form keeps the icon it got from the designer.
			if(VelvoVex.ClientSettings.AppIcon != null) {
				Icon = VelvoVex.ClientSettings.AppIcon;
			}
			// The designer hides these three labels; each is shown only when its own flag is set.
			// The alpha and beta labels sit at different positions (y 112 and 136), so both can be
			// visible at once.
			if(VelvoVex.ClientSettings.DevelopmentMode) {
				lblForgottenLogin.Visible = true;
			}
			if(tmSettings.IsAlphaSever) {
				lblAlphaVersion.Visible = true;
			}
			if(tmSettings.IsBetaSever) {
				lblBetaVersion.Visible = true;
			}
			UpdateLanguage();
			// Every click handler runs inside this call, so the fields read on the next lines are
			// already final when it returns.
			ShowDialog();
			companycode = sCompanyCode;
			user = sCurrentUser;
			pass = sCurrentPass;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The components container owns mainMenu1, so the menu is disposed along with it.
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			 System. ComponentModel. ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetupLogin));
			this.btClose = new System.Windows.Forms.Button();
			this.tgProductLabel = new System.Windows.Forms.Label();
			this.gpLogin = new System. Windows. Forms. GroupBox();
			this.lblyourLogin = new System.Windows.Forms.Label();
			this.btSetup = new System.Windows.Forms.Button();
			this.gpInternetDetails = new System.Windows.Forms.GroupBox();
			this.lblBetaVersion = new System.Windows.Forms.Label();
			this.lnkCreateLogin = new System.Windows.Forms.LinkLabel();
			this.lblAlphaVersion = new System.Windows.Forms.Label();
			this.lblForgottenLogin = new System.Windows.Forms.Label();
			this.lblLabelIP = new System.Windows.Forms.Label();
			this.lblLabelPort = new System.Windows.Forms.Label();
			this.lblLabelServer = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btLogin = new System.Windows.Forms.Button();
			this.lblSynInfo = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.mnuOpenInternetSettings = new System.Windows.Forms.MenuItem();
			this.mnuLanguageOptions = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuUserGuideOptions = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.gpLogin.SuspendLayout();
			this.gpInternetDetails.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
			this.SuspendLayout();
			// 
			// btClose
			// 
			this.btClose.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btClose.Location = new System.Drawing.Point( 470, 397 );
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size( 88, 23 );
			this.btClose.TabIndex = 16;
			this.btClose.Text = "Close";
			this.btClose.UseVisualStyleBackColor = true;
			this.btClose.Click += new System.EventHandler( this.btClose_Click );
			// 
			// tgProductLabel
			// 
			this.tgProductLabel.BackColor = System.Drawing.Color.White;
			this.tgProductLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tgProductLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.tgProductLabel.ForeColor = System.Drawing.Color.Navy;
			this.tgProductLabel.Location = new System.Drawing.Point( 0, 0 );
			this.tgProductLabel.Name = "tgProductLabel";
			this.tgProductLabel.Size = new System.Drawing.Size( 570, 60 );
			this.tgProductLabel.TabIndex = 0;
			this.tgProductLabel.Text = "TA Data Database Synchronisation";
			this.tgProductLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gpLogin
			// 
			this.gpLogin.Controls.Add( this.lblyourLogin );
			this.gpLogin.Controls.Add( this.btSetup );
			this.gpLogin.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.gpLogin.Location = new System.Drawing.Point( 12, 304 );
			this.gpLogin.Name = "gpLogin";
			this.gpLogin.Size = new System.Drawing.Size( 546, 87 );
			this.gpLogin.TabIndex = 13;
			this.gpLogin.TabStop = false;
			this.gpLogin.Text = "Synchroniser Login";
			// 
			// lblyourLogin
			// 
			this.lblyourLogin.Location = new System.Drawing.Point( 6, 17 );
			this.lblyourLogin.Name = "lblyourLogin";
			this.lblyourLogin.Size = new System.Drawing.Size( 534, 40 );
			this.lblyourLogin.TabIndex = 16;
			this.lblyourLogin.Text = "Please click Login to send usage information from this computer to ZenvaVia";
			// 
			// btSetup
			// 
			this.btSetup.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btSetup.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btSetup.Location = new System.Drawing.Point( 12, 58 );
			this.btSetup.Name = "btSetup";
			this.btSetup.Size = new System.Drawing.Size( 88, 23 );
			this.btSetup.TabIndex = 17;
			this.btSetup.Text = "Run Setup";
			this.btSetup.UseVisualStyleBackColor = true;
			this.btSetup.Click += new System.EventHandler( this.btRunSetup_Click );
			// 
			// gpInternetDetails
			// 
			this.gpInternetDetails.Controls.Add( this.lblBetaVersion );
			this.gpInternetDetails.Controls.Add( this.lnkCreateLogin );
			this.gpInternetDetails.Controls.Add( this.lblAlphaVersion );
			this.gpInternetDetails.Controls.Add( this.lblForgottenLogin );
			this.gpInternetDetails.Controls.Add( this.lblLabelIP );
			this.gpInternetDetails.Controls.Add( this.lblLabelPort );
			this.gpInternetDetails.Controls.Add( this.lblLabelServer );
			this.gpInternetDetails.Controls.Add( this.txtCode );
			this.gpInternetDetails.Controls.Add( this.txtPassword );
			this.gpInternetDetails.Controls.Add( this.btLogin );
			this.gpInternetDetails.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.gpInternetDetails.Location = new System.Drawing.Point( 12, 107 );
			this.gpInternetDetails.Name = "gpInternetDetails";
			this.gpInternetDetails.Size = new System.Drawing.Size( 546, 191 );
			this.gpInternetDetails.TabIndex = 2;
			this.gpInternetDetails.TabStop = false;
			this.gpInternetDetails.Text = "Internet details (ask your System Administrator for help)";
			// 
			// lblBetaVersion
			// 
			this.lblBetaVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblBetaVersion.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.lblBetaVersion.Location = new System.Drawing.Point( 381, 136 );
			this.lblBetaVersion.Name = "lblBetaVersion";
			this.lblBetaVersion.Size = new System.Drawing.Size( 144, 20 );
			this.lblBetaVersion.TabIndex = 22;
			this.lblBetaVersion.Text = "Beta Version";
			this.lblBetaVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblBetaVersion.Visible = false;
			// 
			// lnkCreateLogin
			// 
			this.lnkCreateLogin.AutoSize = true;
			this.lnkCreateLogin.Location = new System.Drawing.Point( 133, 136 );
			this.lnkCreateLogin.Name = "lnkCreateLogin";
			this.lnkCreateLogin.Size = new System.Drawing.Size( 140, 13 );
			this.lnkCreateLogin.TabIndex = 18;
			this.lnkCreateLogin.TabStop = true;
			this.lnkCreateLogin.Text = "Create User and Password";
			this.lnkCreateLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.lnkCreateLogin_LinkClicked );
			// 
			// lblAlphaVersion
			// 
			this.lblAlphaVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblAlphaVersion.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.lblAlphaVersion.Location = new System.Drawing.Point( 381, 112 );
			this.lblAlphaVersion.Name = "lblAlphaVersion";
			this.lblAlphaVersion.Size = new System.Drawing.Size( 144, 20 );
			this.lblAlphaVersion.TabIndex = 21;
			this.lblAlphaVersion.Text = "Alpha Version";
			this.lblAlphaVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblAlphaVersion.Visible = false;
			// 
			// lblForgottenLogin
			// 
			this.lblForgottenLogin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblForgottenLogin.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.lblForgottenLogin.Location = new System.Drawing.Point( 381, 88 );
			this.lblForgottenLogin.Name = "lblForgottenLogin";
			this.lblForgottenLogin.Size = new System.Drawing.Size( 144, 20 );
			this.lblForgottenLogin.TabIndex = 20;
			this.lblForgottenLogin.Text = "Forgotten your login?";
			this.lblForgottenLogin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblForgottenLogin.Visible = false;
			// 
			// lblLabelIP
			// 
			this.lblLabelIP.Location = new System.Drawing.Point( 9, 17 );
			this.lblLabelIP.Name = "lblLabelIP";
			this.lblLabelIP.Size = new System.Drawing.Size( 531, 64 );
			this.lblLabelIP.TabIndex = 13;
			this.lblLabelIP.Text = resources.GetString( "lblLabelIP.Text" );
			// 
			// lblLabelPort
			// 
			this.lblLabelPort.Location = new System.Drawing.Point( 21, 112 );
			this.lblLabelPort.Name = "lblLabelPort";
			this.lblLabelPort.Size = new System.Drawing.Size( 100, 20 );
			this.lblLabelPort.TabIndex = 16;
			this.lblLabelPort.Text = "Password:";
			this.lblLabelPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLabelServer
			// 
			this.lblLabelServer.Location = new System.Drawing.Point( 21, 88 );
			this.lblLabelServer.Name = "lblLabelServer";
			this.lblLabelServer.Size = new System.Drawing.Size( 100, 20 );
			this.lblLabelServer.TabIndex = 14;
			this.lblLabelServer.Text = "Your User ID:";
			this.lblLabelServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point( 133, 112 );
			this.txtCode.Name = "txtCode";
			this.txtCode.PasswordChar = '*';
			this.txtCode.Size = new System.Drawing.Size( 168, 21 );
			this.txtCode.TabIndex = 17;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point( 133, 88 );
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size( 168, 21 );
			this.txtPassword.TabIndex = 15;
			// 
			// btLogin
			// 
			this.btLogin.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btLogin.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btLogin.Location = new System.Drawing.Point( 12, 162 );
			this.btLogin.Name = "btLogin";
			this.btLogin.Size = new System.Drawing.Size( 88, 23 );
			this.btLogin.TabIndex = 19;
			this.btLogin.Text = "Login";
			this.btLogin.UseVisualStyleBackColor = true;
			this.btLogin.Click += new System.EventHandler( this.btLogin_Click );
			// 
			// lblSynInfo
			// 
			this.lblSynInfo.Location = new System.Drawing.Point( 21, 72 );
			this.lblSynInfo.Name = "lblSynInfo";
			this.lblSynInfo.Size = new System.Drawing.Size( 531, 32 );
			this.lblSynInfo.TabIndex = 1;
			this.lblSynInfo.Text = "After clicking Login, the Synchroniser window will close and the Synchroniser will" +
				" continue to run in the background.";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
            this.mnuTools,
            this.mnuHelp} );
			// 
			// mnuTools
			// 
			this.mnuTools.Index = 0;
			this.mnuTools.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
            this.mnuOpenInternetSettings,
            this.mnuLanguageOptions} );
			this.mnuTools.Text = "Tools";
			// 
			// mnuOpenInternetSettings
			// 
			this.mnuOpenInternetSettings.Index = 0;
			this.mnuOpenInternetSettings.Text = "Open Internet Settings...";
			this.mnuOpenInternetSettings.Click += new System.EventHandler( this.mnuOpenInternetSettings_Click );
			// 
			// mnuLanguageOptions
			// 
			this.mnuLanguageOptions.Index = 1;
			this.mnuLanguageOptions.Text = "Language Options";
			this.mnuLanguageOptions.Click += new System.EventHandler( this.mnuLanguageOptions_Click );
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 1;
			this.mnuHelp.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
            this.mnuUserGuideOptions,
            this.mnuAbout} );
			this.mnuHelp.Text = "Help";
			// 
			// mnuUserGuideOptions
			// 
			this.mnuUserGuideOptions.Index = 0;
			this.mnuUserGuideOptions.Text = "User And Programmer Guide";
			this.mnuUserGuideOptions.Click += new System.EventHandler( this.mnuUserGuideOptions_Click );
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 1;
			this.mnuAbout.Text = "About Synchroniser";
			this.mnuAbout.Click += new System.EventHandler( this.mnuAbout_Click );
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ( (System.Windows.Forms.AnchorStyles)( System.Windows.Forms.AnchorStyles.Top ) );
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureBox1.Image" ) ) );
			this.pictureBox1.Location = new System.Drawing.Point( 326, 7 );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size( 232, 46 );
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 23;
			this.pictureBox1.TabStop = false;
			// 
			// frmSetupLogin
			// 
			this.AcceptButton = this.btLogin;
			this.AutoScaleBaseSize = new System.Drawing.Size( 6, 14 );
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size( 570, 427 );
			this.Controls.Add( this.pictureBox1 );
			this.Controls.Add( this.lblSynInfo );
			this.Controls.Add( this.gpInternetDetails );
			this.Controls.Add( this.gpLogin );
			this.Controls.Add( this.tgProductLabel );
			this.Controls.Add( this.btClose );
			this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "frmSetupLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ZenvaVia Service Synchroniser";
			this.gpLogin.ResumeLayout( false );
			this.gpInternetDetails.ResumeLayout( false );
			this.gpInternetDetails.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
			this.ResumeLayout( false );

		}
		#endregion
		/// <summary>
		/// Activate brings the dialog to the front on load.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			Activate();
		}
		#region Control Handlers
		/// <summary>
		/// Validates input, checks the server is reachable, then verifies the login; on success
		/// stores the user and password and closes, which returns control to the constructor after
		/// ShowDialog.
		/// </summary>
		private void btLogin_Click(object sender, System.EventArgs e) {
			// The finally block below restores the cursor for every path that enters the try,
			// including a retry.
			Cursor = Cursors.WaitCursor;
			string sMsg = null;
			// The field names are crossed: txtPassword holds the User ID (labelled "Your User
			// ID:") and txtCode holds the masked password, so inCode is the user and inPass the
			// password.
			string inCode = txtPassword.Text;
			string inPass = txtCode.Text;
			string serverIP = VelvoVex.ClientSettings.ClientIpAddress;
			string sSyncType = VelvoVex.ClientSettings.AppName;
			string sSyncVers = VelvoVex.ClientSettings.AppVersion.ToString();
			// An empty User ID or password stops here without any server call; focus moves to the
			// empty box.
			if(inCode == string.Empty) {
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("ProvideUserName", "Please provide your User ID.", "Synchroniser Login"));
				txtPassword.Select();
				return;
			}
			if(inPass == string.Empty) {
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("ProvidePassword", "Please provide your Password.", "Synchroniser Login"));
				txtCode.Select();
				return;
			}
			// CheckServerIsUp fills serverTime, and the down message is built from it; when
			// the server is down no login is attempted.
			DateTime serverTime = DateTime.MinValue;
			if(!TM.Server.WebServerInfo.CheckServerIsUp(out serverTime)) {
				rrMessageBox.Show(TM.Server.WebServerInfo.GetServerDownMessage(serverTime));
				return;
			}
			try {
				// CheckLogin returns false for a null response, a rejection or an expired
				// subscription; exceptions it rethrows land in the catch below.
				if(CheckLogin(inCode, inPass)) {
					sCurrentUser = inCode;
					sCurrentPass = inPass;
					// Closing the form ends ShowDialog, so the constructor then reads the values
					// just stored.
					Close();
				} else {
					// The four lines are joined into one message; focus then returns to the masked
					// password box so the user can type it again.
					sMsg = VelvoVex.Language.GetText("LoginFail1", "Your login could not be verified.");
					sMsg += "\n";
					sMsg += VelvoVex.Language.GetText("LoginFail2", "Please check your User ID and Password and try again.");
					sMsg += Environment.NewLine;
					sMsg += VelvoVex.Language.GetText("LoginFail3", "If you have forgotten your login details,");
					sMsg += "\n";
					sMsg += VelvoVex.Language.GetText("LoginFail4", "please contact your System Administrator.");
					VelvoVex.Controls.MessageBox.rrMessageBox.Show(sMsg, VelvoVex.Language.GetText("LoginTitle", "Synchroniser Login"));
					txtCode.Select();
				}
			} catch(Exception ex) {
				// Stays false unless HandleException sets it; an accepted exception with no retry
				// request shows its own message in an error box.
				bool tryLoginAgain = false;
				// HandleException may ask for a retry through tryLoginAgain; the retry calls this
				// handler again recursively, repeating the server check and login, so each retry
				// adds a stack frame.
				if(TM.Server.WebServerInfo.HandleException(ex, string.Empty, false, out sMsg, out tryLoginAgain)) {
					if(tryLoginAgain) {
						btLogin_Click(sender, e);
					} else {
						VelvoVex.Controls.MessageBox.rrErrorBox.Show(sMsg, VelvoVex.Language.GetText("LoginTitle", "Synchroniser Login"), ex, tmSettings.ClientID);
					}
				} else {
					// Fallback when HandleException does not accept the exception: a generic
					// message with the exception text appended.
					sMsg = VelvoVex.Language.GetText("LoginError1", "An error occurred while logging in.");
					sMsg += "\n";
					sMsg += VelvoVex.Language.GetText("LoginError2", "Please check your internet connection and try again.");
					sMsg += "\n";
					sMsg += VelvoVex.Language.GetText("LoginError3", "If the problem persists, please contact support.");
					sMsg += "\n";
					sMsg += "Error: ";
					sMsg += ex.Message;
					VelvoVex.Controls.MessageBox.rrErrorBox.Show(sMsg, VelvoVex.Language.GetText("LoginTitle", "Synchroniser Login"), ex, tmSettings.ClientID);
				}
			} finally {
				Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Returns true only when the server authorises the user and the subscription has not
		/// ended; a null response, a rejection or an expired subscription return false. Exceptions
		/// that Main.HandleException does not accept are rethrown to the caller.
		/// </summary>
		private bool CheckLogin(string user, string password) {
			// Res records whether the login was accepted; Result is what is returned and is set on
			// every path through the try, or in the catch.
			bool Res = false;
			bool Result;
			string sDomain = string.Empty;
			DateTime fd = DateTime.MinValue;
			try {
				// A new service proxy is created for each login attempt.
				TM.Server.WebService4.TGAccess_S s = new TM.Server.WebService4.TGAccess_S();
				// Timeout is in milliseconds, so the login call gives up after 5 seconds.
				s.Timeout = 5000;
				TM.Server.WebService4.TMClientLoginResponse iR = s.UserLogin(
					user,
					password,
					VelvoVex.ClientSettings.AppName,
					tmCompany.CompanyCode,
					tmSettings.ClientID
				);
				// A null response gives false with nothing logged.
				if(iR != null) {
					if(iR.Authorised) {
						if(iR.FinishDate.HasValue) {
							fd = iR.FinishDate.Value;
						}
						// A missing FinishDate leaves fd at DateTime.MinValue, which counts as no
						// end date. Otherwise the date must be after today: a FinishDate of today
						// is already treated as expired.
						if(fd == DateTime.MinValue || fd.Date > DateTime.Today) {
							// Credentials go into the shared client settings only when the login
							// is accepted and the subscription is still valid.
							VelvoVex.ClientSettings.UserName = user;
							VelvoVex.ClientSettings.Password = password;
							tmSession.UserFirstName = iR.FirstName;
							tmSession.UserSurname = iR.Surname;
							tmSession.UserMemCode = iR.MemberCode;
							// Kept for the GetAccessRights call below.
							sDomain = iR.Domain;
							Res = true;
						} else {
							// An authorised but expired login is logged as a warning and leaves
							// Res false.
							tmMessage.LogWarning(
								"Your subscription to Synchroniser has expired"
								, "Useraccount " + user
								, "Useraccount Authentication"
								, "Access for Synchroniser"
							);
						}
						// Company code and access rights are set only for an accepted login, so
						// sCompanyCode stays null after a failure.
						if(Res) {
							sCompanyCode = iR.CompanyCode;
							// GetAccessRights must run before the chart rights are copied, because
							// it fills tmSession.AccessRights, which the next lines change.
							tmSession.GetAccessRights(user, sDomain);
							tmAccessRights TmAR = tmSession.AccessRights;
							TmAR.ChartAdminRights = iR.ChartAdminRights;
							TmAR.ChartAnyVehicle = iR.ChartAnyVehicle;
							TmAR.ChartAnyWorker = iR.ChartAnyWorker;
						}
					} else {
						// A rejected login logs the server's reject code and reason; Res stays
						// false.
						tmMessage.LogWarning(
							string.Format("Web Server Login Failure\nAutheticated: {0}\nResion: {1}",
							iR.RejectCode, iR.RejectReason)
							, "Useraccount " + user
							, "Useraccount Authentication"
							, "Access for Synchroniser"
						);
					}
					Result = Res;
				} else {
					Result = false;
				}
			} catch(Exception ex) {
				// HandleException decides the outcome: true turns the exception into a false
				// result, false rethrows it unchanged to btLogin_Click.
				if(TM.Server.ws.Main.HandleException(ex, false)) {
					Result = false;
				} else {
					throw;
				}
			}
			return Result;
		}
		/// <summary>
		/// Escape also ends up here, because the form's CancelButton is btClose. No fields are
		/// written, so the constructor hands back nulls.
		/// </summary>
		private void btClose_Click(object sender, System.EventArgs e) {
			Close();
		}
		private void btRunSetup_Click(object sender, System.EventArgs e) {
			// Opens the download page; the dialog stays open.
			tmWebsite.OpenWebPage(tmWebsite.WebPage.Download);
		}

		private void lnkCreateLogin_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			// Opens the sign-up page so a user without credentials can request them; the dialog
			// stays open.
			tmWebsite.OpenWebPage(tmWebsite.WebPage.SignUp);
		}
		#endregion
		private void mnuLanguageOptions_Click(object sender, System.EventArgs e) {
			// Shown modally, so LanguageChanged is read only after the options form has closed.
			frmLanguageOptions frm = new frmLanguageOptions();
			frm.StartPosition = FormStartPosition.CenterScreen;
			frm.ShowDialog();
			// Texts are reapplied only when the language options form reports a change.
			if(frm.LanguageChanged) {
				UpdateLanguage();
			}
		}
		private void mnuOpenInternetSettings_Click(object sender, System.EventArgs e) {
			// Receives the linkage passed to this form's constructor.
			Form frm = new TM.Server.InternetSettingsForm(myLink);
			frm.StartPosition = FormStartPosition.CenterScreen;
			frm.ShowDialog();
		}
		private void mnuAbout_Click(object sender, System.EventArgs e) {
			Form frm = new TM.Server.AboutForm();
			frm.StartPosition = FormStartPosition.CenterScreen;
			frm.ShowDialog();
		}
		/// <summary>
		/// Sets every visible caption from the language texts, with the designer strings as
		/// defaults; it runs at start-up and again after a language change.
		/// </summary>
		private void UpdateLanguage() {
			// The window title uses the product name directly and does not go through GetText.
			Text = tmSettings.ServiceProductName;
			tgProductLabel.Text = VelvoVex.Language.GetText("SoftwareProduct", "TA Data Database Synchronisation");
			// sServiceName is passed as the value for the {0} placeholders; the default text uses
			// {0} twice.
			lblSynInfo.Text = VelvoVex.Language.GetText(
				"DetailsInputLater",
				"After clicking Login, the {0} window will close, and {0} will continue to run in the background.",
				sServiceName
			);

			// The default text has no {0}, so the passed name appears only if the translated text
			// contains a placeholder.
			lblyourLogin.Text = VelvoVex.Language.GetText(
				"DetailsInputNow",
				"Please click Login to send usage information from this computer to ZenvaVia",
				sServiceName
			);
			// Three copies of the service name are passed for the placeholders in this long text.
			lblLabelIP.Text = VelvoVex.Language.GetText(
				"LoginDetailsInfo",
				"Your login details are provided by ZenvaVia via email. If you have not yet received your login details you can request them by using the link below.\n\nThis information is required to authenticate your login each time you work with {0} to access the ZenvaVia database over the internet.\n\nPlease be aware that the password you entered by default will display as you type it. If you prefer you can change it to display as dots so just in case somebody is looking over your shoulder they don't see your password.\n\nTo do this, select Preferences, uncheck the tick box for Password Characters, and click Save Changes.",
				sServiceName, sServiceName, sServiceName
			);
			mnuTools.Text = VelvoVex.Language.GetText("Tools", "Tools");
			mnuOpenInternetSettings.Text = VelvoVex.Language.GetText("OpenInternetSettings", "Open Internet Settings...");
			mnuLanguageOptions.Text = VelvoVex.Language.GetText("LanguageOptions", "Language Options");
			mnuHelp.Text = VelvoVex.Language.GetText("Help", "Help");
			mnuAbout.Text = VelvoVex.Language.GetText("AboutSynchroniser", "About Synchroniser");
			// This default differs from the designer caption, "User And Programmer Guide".
			mnuUserGuideOptions.Text = VelvoVex.Language.GetText("UserGuide", "User Guide");
			gpInternetDetails.Text = VelvoVex.Language.GetText("InternetDetails", "Internet details (ask your System Administrator for help)");
			gpLogin.Text = VelvoVex.Language.GetText("SynchroniserLogin", "Synchroniser Login");
			btLogin.Text = VelvoVex.Language.GetText("Login", "Login");
			btSetup.Text = VelvoVex.Language.GetText("RunSetup", "Run Setup");
			btClose.Text = VelvoVex.Language.GetText("Close", "Close");
			lblLabelServer.Text = VelvoVex.Language.GetText("YourUserID", "Your User ID:");
			lblLabelPort.Text = VelvoVex.Language.GetText("Password", "Password:");
			lnkCreateLogin.Text = VelvoVex.Language.GetText("CreateLogin", "Create User and Password");
		}
		private void mnuUserGuideOptions_Click(object sender, System.EventArgs e) {
			// Opens the help through the shared tmFunctions helper; the dialog stays open.
			tmFunctions.LoadHelp();
		}
	}
}
