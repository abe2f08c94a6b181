/*
 * Shows a start-up window where the user picks administration mode, kiosk (sign-in) mode or exit,
 * and hands the pick back through the constructor's out parameter. The constructor builds the
 * controls, loads the skinned background, marks alpha or beta servers, applies branding colours
 * and translated text, then blocks in ShowDialog. Each button stores its value in the Mode field
 * and closes the window, and the constructor copies Mode out once the dialog ends. Mode starts as
 * Exit, so closing the window through the close box also yields Exit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TM.Objects;

namespace TM
{
	/// <summary>
	/// Summary description for frmMode.
	/// </summary>
	public class frmMode : System.Windows.Forms.Form
	{
		private VelvoVex.Controls.Button.rrButton btnSignIn;
		private VelvoVex.Controls.Button.rrButton btnAdmin;
		private VelvoVex.Controls.Button.rrButton btnExit;
		private System.Windows.Forms.LinkLabel lnkAbout;
		private System.Windows.Forms.Label lblCompName;
		private VelvoVex.Controls.TextCtrl.rrLabel lblAlphaServer;
		private System.Windows.Forms.Label lblVersion;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private TM.Settings.AppMode Mode = TM.Settings.AppMode.Exit;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor shows the form modally and blocks until it closes, then hands back the
		/// chosen mode through appmode. A caller gets Exit unless a mode button set something else
		/// first.
		/// </summary>
		public frmMode(out TM.Settings.AppMode appmode)
		{
			// InitializeComponent must run first, because every later step sets properties on the
			// controls it creates.
			InitializeComponent();
			LoadImage();
			// The beta check runs second, so if both flags are set the label reads "Beta Server".
			if(TM.Settings.tmSettings.IsAlphaSever) 
			{
				this.lblAlphaServer.Text = "Alpha Server";
				this.lblAlphaServer.Visible = true;
			}
			if(TM.Settings.tmSettings.IsBetaSever) 
			{
				this.lblAlphaServer.Text = "Beta Server";
				this.lblAlphaServer.Visible = true;
			}
            if (VelvoVex.ClientSettings.AppIcon != null)
            {
                this.Icon = VelvoVex.ClientSettings.AppIcon;
            }
			// The company name is read once here, so the label shows the company that is current
			// when the form is built.
			this.lblCompName.Text = TM.Settings.tmCompany.CompanyName;
			SetColours();
			setLanguageText();
			// ShowDialog must come after all text, colours and images are set, because nothing
			// after it runs until the window has closed.
			ShowDialog();

			// This runs only after the dialog has closed, so Mode holds whatever the last button
			// handler set, or Exit if none ran.
			appmode = Mode;
            // Stores this form's icon back so later forms reuse the same one.
            VelvoVex.ClientSettings.AppIcon = this.Icon;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMode));
			this.btnSignIn = new VelvoVex.Controls.Button.rrButton();
			this.btnAdmin = new VelvoVex.Controls.Button.rrButton();
			this.btnExit = new VelvoVex.Controls.Button.rrButton();
			this.lnkAbout = new System.Windows.Forms.LinkLabel();
			this.lblCompName = new System.Windows.Forms.Label();
			this.lblAlphaServer = new VelvoVex.Controls.TextCtrl.rrLabel();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnSignIn
			// 
			this.btnSignIn.BackColor = System.Drawing.Color.White;
			this.btnSignIn.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnSignIn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSignIn.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSignIn.ForeColor = System.Drawing.Color.White;
			this.btnSignIn.Location = new System.Drawing.Point(16, 168);
			this.btnSignIn.Name = "btnSignIn";
			this.btnSignIn.Size = new System.Drawing.Size(224, 25);
			this.btnSignIn.StGeorge = false;
			this.btnSignIn.TabIndex = 2;
			this.btnSignIn.Text = "Kiosk Mode";
			this.btnSignIn.UseDefaultScheme = false;
			this.btnSignIn.Click += new System.EventHandler(this.btnSignIn_Click);
			// 
			// btnAdmin
			// 
			this.btnAdmin.BackColor = System.Drawing.Color.White;
			this.btnAdmin.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnAdmin.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAdmin.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAdmin.ForeColor = System.Drawing.Color.White;
			this.btnAdmin.Location = new System.Drawing.Point(16, 128);
			this.btnAdmin.Name = "btnAdmin";
			this.btnAdmin.Size = new System.Drawing.Size(224, 25);
			this.btnAdmin.StGeorge = false;
			this.btnAdmin.TabIndex = 1;
			this.btnAdmin.Text = "Administration Mode";
			this.btnAdmin.UseDefaultScheme = false;
			this.btnAdmin.Click += new System.EventHandler(this.btnAdmin_Click);
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.White;
			this.btnExit.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExit.ForeColor = System.Drawing.Color.White;
			this.btnExit.Location = new System.Drawing.Point(16, 208);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(72, 20);
			this.btnExit.StGeorge = false;
			this.btnExit.TabIndex = 3;
			this.btnExit.Text = "Exit";
			this.btnExit.UseDefaultScheme = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lnkAbout
			// 
			this.lnkAbout.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.lnkAbout.BackColor = System.Drawing.Color.Transparent;
			this.lnkAbout.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkAbout.LinkColor = System.Drawing.Color.Blue;
			this.lnkAbout.Location = new System.Drawing.Point(16, 248);
			this.lnkAbout.Name = "lnkAbout";
			this.lnkAbout.Size = new System.Drawing.Size(40, 16);
			this.lnkAbout.TabIndex = 4;
			this.lnkAbout.TabStop = true;
			this.lnkAbout.Text = "About";
			this.lnkAbout.VisitedLinkColor = System.Drawing.Color.Blue;
			this.lnkAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAbout_LinkClicked);
			// 
			// lblCompName
			// 
			this.lblCompName.AutoSize = true;
			this.lblCompName.BackColor = System.Drawing.Color.Transparent;
			this.lblCompName.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCompName.ForeColor = System.Drawing.Color.DimGray;
			this.lblCompName.Location = new System.Drawing.Point(16, 88);
			this.lblCompName.Name = "lblCompName";
			this.lblCompName.Size = new System.Drawing.Size(141, 22);
			this.lblCompName.TabIndex = 9;
			this.lblCompName.Text = "Company Name";
			this.lblCompName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCompName.UseMnemonic = false;
			// 
			// lblAlphaServer
			// 
			this.lblAlphaServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblAlphaServer.BackColor = System.Drawing.Color.Red;
			this.lblAlphaServer.BorderColour = System.Drawing.Color.Black;
			this.lblAlphaServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblAlphaServer.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAlphaServer.ForeColor = System.Drawing.Color.White;
			this.lblAlphaServer.Label = "Alpha Server";
			this.lblAlphaServer.Location = new System.Drawing.Point(96, 240);
			this.lblAlphaServer.Name = "lblAlphaServer";
			this.lblAlphaServer.ShowValidationWarning = false;
			this.lblAlphaServer.Size = new System.Drawing.Size(96, 20);
			this.lblAlphaServer.TabIndex = 32;
			this.lblAlphaServer.TabStop = false;
			this.lblAlphaServer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblAlphaServer.UseDefaultScheme = false;
			this.lblAlphaServer.ValidationMessage = "";
			this.lblAlphaServer.Value = "Alpha Server";
			this.lblAlphaServer.Visible = false;
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblVersion.ForeColor = System.Drawing.Color.DimGray;
			this.lblVersion.Location = new System.Drawing.Point(144, 72);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(200, 16);
			this.lblVersion.TabIndex = 33;
			this.lblVersion.Text = "Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmMode
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(362, 272);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblAlphaServer);
			this.Controls.Add(this.lblCompName);
			this.Controls.Add(this.lnkAbout);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnAdmin);
			this.Controls.Add(this.btnSignIn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMode";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TM - Mode";
			this.Load += new System.EventHandler(this.frmMode_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSignIn_Click(object sender, System.EventArgs e)
		{
			// Mode is set before Close so the value is already in place when ShowDialog returns
			// inside the constructor.
			Mode = TM.Settings.AppMode.SignInMode;
			this.Close();
		}

		private void btnAdmin_Click(object sender, System.EventArgs e)
		{
			Mode = TM.Settings.AppMode.AdminMode;
			this.Close();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// Exit is the default value already. Setting it here keeps the result correct even if
			// another button set Mode earlier.
			Mode = TM.Settings.AppMode.Exit;
			this.Close();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// The warning is drawn straight onto the form at (10, 70), over the background image,
			// and is redrawn whenever the form repaints.
			if(VelvoVex.ClientSettings.DevelopmentMode )
			{
				// A new Font is created on every paint while DevelopmentMode is on.
				e.Graphics.DrawString("DEVELOPMENT MODE",new Font("arial",8,FontStyle.Regular), Brushes.Red,10,70);
			}
		}

		private void frmMode_Load(object sender, System.EventArgs e)
		{
		}

		private void lnkAbout_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			TM.Server.AboutForm f1 = new TM.Server.AboutForm();
			f1.StartPosition = FormStartPosition.CenterScreen;
			f1.ShowDialog();
		}

		/// <summary>
		/// Load the background image
		/// </summary>
		private void LoadImage()
		{		
			// The image is chosen by AppSkin and overrides the background the designer loaded from
			// resources.
			TM.Settings.Branding.LoginImage images = new TM.Settings.Branding.LoginImage();
			this.BackgroundImage = images.GetImage(TM.Settings.tmSettings.AppSkin);
		}

		private void SetColours()
		{
			// All three buttons get the same branding colours, replacing the fixed white colours
			// set in InitializeComponent.
			System.Drawing.Color c = TM.Settings.Branding.tmColours.GetMainButton();
			System.Drawing.Color c1 = TM.Settings.Branding.tmColours.GetMainButtonText();

			btnAdmin.ButtonColour = c;
			btnSignIn.ButtonColour = c;
			btnExit.ButtonColour = c;

			btnAdmin.ForeColor = c1;
			btnSignIn.ForeColor = c1;
			btnExit.ForeColor = c1;

		}

		/// <summary>
		/// Set the text for other langauge
		/// </summary>
		private void setLanguageText()
		{
			this.lnkAbout.Text = VelvoVex.Language.GetText("about", "About");
			this.btnAdmin.Text = VelvoVex.Language.GetText("mode.admin", "Administration Mode");
			this.btnSignIn.Text = VelvoVex.Language.GetText("mode.kiosk", "Kiosk Mode");
			this.btnExit.Text = VelvoVex.Language.GetText("btn.exit", "Exit");
			// The "%" in the fallback text is filled with the application version.
			this.lblVersion.Text = VelvoVex.Language.GetText("version:%", "Version : %", VelvoVex.ClientSettings.AppVersion.ToString());
			// The window title comes from the company's product name and replaces the designer's
			// fixed caption.
			this.Text = TM.Settings.tmCompany.ServiceProductName;
		}
	}
}
