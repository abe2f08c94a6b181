/*
 * A full-screen sign-in menu that keeps the data link and the shared sync status passed to its
 * constructor and hands the link, its form info and the company code to the worker, view-all and
 * visitor forms its three buttons open. When the form closes it offers to run a synchronisation if
 * items for the company are still waiting, then detaches its SyncFinished handler. Each time a
 * sync finishes, that handler moves onto the UI thread and refreshes two banners from the web
 * server: one for an out-of-date app and one for server downtime or maintenance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Controls;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.MessageBox;

using TM.Settings;
using TM.Synchroniser;

using TM.Server;


namespace TM.SignIn
{
	/// <summary>
	/// Summary description for frmMenu.
	/// </summary>
	public class frmMenu : FormSignInBase
	{
		#region Private Variables

		/// <summary>
		/// Link given to every child form through L; its SqlCon is also what the closing
		/// synchronisation runs against.
		/// </summary>
		private Linkage LInKage;
		/// <summary>
		/// Shared sync status, queried for pending items and offline state, and the source of the
		/// SyncFinished event.
		/// </summary>
		private SynchroniserStatus SyncStatus;

		private System.Windows.Forms.Panel pTop;
		private System.Windows.Forms.Panel pBottom;

		/// <summary>
		/// Hidden until LocalAppCheck finds the app older than the server's minimum; clicking it
		/// opens the product web page.
		/// </summary>
		private VelvoVex.Controls.TextCtrl.lbl lblAppOutOfDate;
		/// <summary>
		/// Its design-time text is replaced by the server message whenever ServerLoadSheddingCheck
		/// shows it.
		/// </summary>
		private VelvoVex.Controls.TextCtrl.lbl lblServerLoadShedding;

		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblVersionNo;

		private System.Windows.Forms.Panel pVersion;

		private VelvoVex.Controls.Button.rrButton button1;
		private VelvoVex.Controls.Button.rrButton btnViewAll;
		private VelvoVex.Controls.Button.rrButton btnRental;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion Private Variables

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="link">
		/// The Data Link
		/// </param>
		/// <param name="syncstate">
		/// The state of the sync
		/// </param>
		public frmMenu(Linkage link, SynchroniserStatus syncstate)
		{
			// Set the DataLink
			LInKage = link;

			// Set SyncState
			SyncStatus = syncstate;

			// the sign-ins made from this menu start their background sync with these
			SignInSync.Setup(link, syncstate);

			// Form Designer Variables
			InitializeComponent();

			// translate
			Translate();

			// set logo
			if (ClientSettings.AppIcon != null)
			{
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
			
			// set title
			this.Text = tmSettings.ServiceProductName;

			// full screen mode
			this.FullScreenMode = true;
		}

		#endregion Constructors

		#region Dispose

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

		#endregion Dispose

		#region Properties

		/// <summary>
		/// Read from tmCompany on each access; scopes the pending-item check and is passed to the
		/// worker and view-all forms.
		/// </summary>
		public string CompanyCode
		{
			get
			{
				return tmCompany.CompanyCode;
			}
		}

		public VelvoVex.Linkage L
		{
			get
			{
				return LInKage;
			}
		}

		public SynchroniserStatus SyncState
		{
			get
			{
				return SyncStatus;
			}
		}

		#endregion Properties

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pTop = new System.Windows.Forms.Panel();
			this.pBottom = new System.Windows.Forms.Panel();
			this.lblAppOutOfDate = new VelvoVex.Controls.TextCtrl.lbl();
			this.lblServerLoadShedding = new VelvoVex.Controls.TextCtrl.lbl();
			this.pVersion = new System.Windows.Forms.Panel();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblVersionNo = new System.Windows.Forms.Label();
			this.button1 = new VelvoVex.Controls.Button.rrButton();
			this.btnViewAll = new VelvoVex.Controls.Button.rrButton();
			this.btnRental = new VelvoVex.Controls.Button.rrButton();
			this.pVersion.SuspendLayout();
			this.SuspendLayout();
			// 
			// pTop
			// 
			this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pTop.Location = new System.Drawing.Point(0, 0);
			this.pTop.Name = "pTop";
			this.pTop.Size = new System.Drawing.Size(568, 86);
			this.pTop.TabIndex = 4;
			// 
			// pBottom
			// 
			this.pBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pBottom.Location = new System.Drawing.Point(0, 384);
			this.pBottom.Name = "pBottom";
			this.pBottom.Size = new System.Drawing.Size(568, 87);
			this.pBottom.TabIndex = 6;
			// 
			// lblAppOutOfDate
			// 
			this.lblAppOutOfDate.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.lblAppOutOfDate.BorderColour = System.Drawing.Color.FromArgb(127, 157, 185);
			this.lblAppOutOfDate.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAppOutOfDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAppOutOfDate.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblAppOutOfDate.Location = new System.Drawing.Point(0, 86);
			this.lblAppOutOfDate.Name = "lblAppOutOfDate";
			this.lblAppOutOfDate.Size = new System.Drawing.Size(568, 25);
			this.lblAppOutOfDate.TabIndex = 7;
			this.lblAppOutOfDate.Text = "Please update this application from the Server";
			this.lblAppOutOfDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblAppOutOfDate.Visible = false;
			this.lblAppOutOfDate.Click += new System.EventHandler(this.lblVersion_Click);
			// 
			// lblServerLoadShedding
			// 
			this.lblServerLoadShedding.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.lblServerLoadShedding.BorderColour = System.Drawing.Color.FromArgb(127, 157, 185);
			this.lblServerLoadShedding.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblServerLoadShedding.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblServerLoadShedding.ForeColor = System.Drawing.SystemColors.GrayText;
			this.lblServerLoadShedding.Location = new System.Drawing.Point(0, 111);
			this.lblServerLoadShedding.Name = "lblServerLoadShedding";
			this.lblServerLoadShedding.Size = new System.Drawing.Size(568, 25);
			this.lblServerLoadShedding.TabIndex = 10;
			this.lblServerLoadShedding.Text = "Server will be down X Minutes";
			this.lblServerLoadShedding.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblServerLoadShedding.Visible = false;
			// 
			// pVersion
			// 
			this.pVersion.Controls.Add(this.lblVersion);
			this.pVersion.Controls.Add(this.lblVersionNo);
			this.pVersion.Dock = System.Windows.Forms.DockStyle.Top;
			this.pVersion.Location = new System.Drawing.Point(0, 136);
			this.pVersion.Name = "pVersion";
			this.pVersion.Size = new System.Drawing.Size(568, 40);
			this.pVersion.TabIndex = 11;
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVersion.Location = new System.Drawing.Point(24, 8);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(184, 24);
			this.lblVersion.TabIndex = 16;
			this.lblVersion.Text = "Synchronisation Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVersionNo
			// 
			this.lblVersionNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblVersionNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVersionNo.ForeColor = System.Drawing.Color.Green;
			this.lblVersionNo.Location = new System.Drawing.Point(208, 8);
			this.lblVersionNo.Name = "lblVersionNo";
			this.lblVersionNo.Size = new System.Drawing.Size(312, 24);
			this.lblVersionNo.TabIndex = 15;
			this.lblVersionNo.Text = "Sync Version";
			this.lblVersionNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button1
			// 
			this.button1.BackColor = DisplaySettings.ButtonColour;
			this.button1.ButtonColour = System.Drawing.SystemColors.Control;
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.FlatAppearance.BorderSize = 0;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.button1.ForeColor = DisplaySettings.ButtonTextColour;
			this.button1.Location = new System.Drawing.Point(20, 232);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(160, 96);
			this.button1.StGeorge = false;
			this.button1.TabIndex = 17;
			this.button1.Text = "Workers";
			this.button1.UseDefaultScheme = false;
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnViewAll
			// 
			this.btnViewAll.BackColor = DisplaySettings.ButtonColour;
			this.btnViewAll.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnViewAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnViewAll.FlatAppearance.BorderSize = 0;
			this.btnViewAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnViewAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.btnViewAll.ForeColor = DisplaySettings.ButtonTextColour;
			this.btnViewAll.Location = new System.Drawing.Point(204, 232);
			this.btnViewAll.Name = "btnViewAll";
			this.btnViewAll.Size = new System.Drawing.Size(160, 96);
			this.btnViewAll.StGeorge = false;
			this.btnViewAll.TabIndex = 18;
			this.btnViewAll.Text = "View All";
			this.btnViewAll.UseDefaultScheme = false;
			this.btnViewAll.UseVisualStyleBackColor = false;
			this.btnViewAll.Click += new System.EventHandler(this.btnViewAll_Click);
			// 
			// btnRental
			// 
			this.btnRental.BackColor = DisplaySettings.ButtonColour;
			this.btnRental.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnRental.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRental.FlatAppearance.BorderSize = 0;
			this.btnRental.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRental.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.btnRental.ForeColor = DisplaySettings.ButtonTextColour;
			this.btnRental.Location = new System.Drawing.Point(388, 232);
			this.btnRental.Name = "btnRental";
			this.btnRental.Size = new System.Drawing.Size(160, 96);
			this.btnRental.StGeorge = false;
			this.btnRental.TabIndex = 19;
			this.btnRental.Text = "Visitors";
			this.btnRental.UseDefaultScheme = false;
			this.btnRental.UseVisualStyleBackColor = false;
			this.btnRental.Click += new System.EventHandler(this.btnRental_Click);
			// 
			// frmMenu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(568, 471);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.btnViewAll);
			this.Controls.Add(this.btnRental);
			this.Controls.Add(this.pVersion);
			this.Controls.Add(this.lblServerLoadShedding);
			this.Controls.Add(this.lblAppOutOfDate);
			this.Controls.Add(this.pBottom);
			this.Controls.Add(this.pTop);
			this.MinimumSize = new System.Drawing.Size(480, 408);
			this.Name = "frmMenu";
			this.Text = "Sign-in";
			this.Load += new System.EventHandler(this.frmMenu_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMenu_Closing);
			this.pVersion.ResumeLayout(false);
			this.ResumeLayout(false);

		}		

		#endregion Windows Form Designer generated code

		#region Form Sizing

		/// <param name="e">
		/// Event Arguements
		/// </param>
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged (e);

			// resize
			Resize_Form();
		}

		/// <summary>
		/// Switching full-screen mode takes the same resize path as a size change.
		/// </summary>
		protected override void OnFullScreenModeChanged()
		{
			base.OnFullScreenModeChanged ();

			// resize
			Resize_Form();
		}

		/// <summary>
		/// Resize the Form to match the users needs
		/// </summary>
		private void Resize_Form()
		{
			if(BaseFormLoaded)
			{
			}
		}

		#endregion Form Sizing

		#region Form Buttons

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Each click builds a new form from the link, this form's info and the company code;
			// no reference to it is kept here.
			new TM.SignIn.Worker.frmSelectEmployee(L, GetFormInfo, CompanyCode);
		}

		private void btnViewAll_Click(object sender, System.EventArgs e)
		{
			new TM.SignIn.frmViewAll(L, GetFormInfo, CompanyCode);
		}

		private void btnRental_Click(object sender, System.EventArgs e)
		{
			// Unlike the other two buttons, the visitor form is given no company code.
			new TM.SignIn.Visitors.frmVisitorSignIn(L, GetFormInfo);
		}

		#endregion Form Buttons

		#region Form Closing

		private void frmMenu_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// if data is ready to sync ask user if they want to sync data before closing app
			SyncForClose();

			// Unhooked after the closing sync so that a later SyncFinished no longer calls Invoke
			// on this form.
			SyncState.SyncFinished -=new System.EventHandler(SyncState_SyncFinished);
		}

		/// <summary>
		/// SyncForClose
		/// </summary>
		private void SyncForClose()
		{
			// The prompt is shown only when items are waiting for this company; answering No skips
			// the sync, and e.Cancel is never set, so the form closes either way.
			if (SyncState.ItemsToSync(CompanyCode) && rrMessageBox.Show(Language.GetText("SyncBeforeClose", "Do you wish to synchronise before closing the software"), TM.Settings.tmSettings.ServiceProductName, Buttons.YesNo) == rrDialogResult.Yes)
			{
				// The synchronisation runs to completion on the UI thread, so the wait cursor
				// stays up until it returns.
				VelvoVex.CommonFunctions.SetCursorToWait();
				Synchroniser.Synchroniser sync = new Synchroniser.Synchroniser(L.SqlCon, SyncState);
				sync.RunSynchroniser();
				sync.Close();
				VelvoVex.CommonFunctions.SetCursorToDefault();
			}
		}

		#endregion Form Closing

		#region Draw Stuff

		/// <summary>
		/// OnPaint
		/// </summary>
		/// <param name="e">
		/// Event Parameter
		/// </param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Set before the base call so the base painting draws with antialiasing.
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			base.OnPaint (e);
		}

		#endregion Draw Stuff

		#region Languages Translations --------------

		/// <summary>
		/// Translate
		/// </summary>
		private void Translate()
		{
			// The constructor assigns Text again after this call, so the translated title lasts
			// only until that assignment.
			this.Text = Language.GetText("VisITTitle", TM.Settings.tmSettings.ServiceProductName);
			lblAppOutOfDate.Text = Language.GetText("UpdateApp", "Please update this application from the Server", TM.Settings.tmSettings.ServiceProductName);
		}

		#endregion Languages Translations --------------

		#region Sync Settings Changed

		delegate void UpdateUI();

		private void SyncState_SyncFinished(object sender, EventArgs e)
		{
			// Invoke blocks the sync thread until the checks have run on the UI thread, where the
			// labels can be changed.
			this.Invoke(new UpdateUI(SyncFinishedChecks));
		}

		/// <summary>
		/// Check if data has been synchronised yet and check local app version
		/// </summary>
		public void SyncFinishedChecks()
		{
			try
			{
				// Any failure in either server call is logged instead of thrown, leaving both
				// banners as they were before the check.
				lock (this)
				{
					LocalAppCheck();
					ServerLoadSheddingCheck();
				}
			}
			catch (System.Exception f)
			{
				TM.Server.tmMessage.LogError(f, "SyncFinishedChecks");
			}
		}

		/// <summary>
		/// Checks if app is up to date with server yet
		/// </summary>
		private void LocalAppCheck()
		{
			// While offline neither branch runs, so the banner keeps whatever visibility it last
			// had.
			if (!SyncState.Offline)
			{
				if (WebServerInfo.IsOlderThanMinimumVersion())
				{
					this.lblAppOutOfDate.Visible = true;
				}
				else
				{
					this.lblAppOutOfDate.Visible = false;
				}
			}
		}

		/// <summary>
		/// Checks if server is up yet
		/// </summary>
		private void ServerLoadSheddingCheck()
		{
			if (!SyncState.Offline)
			{
				// Check if serevr is down for load shedding
				TM.Server.WebService4.ServerStatus Status = WebServerInfo.GetServerStatus();

				bool bShow = false;

				// A null status hides the banner; for example serverUp false shows the message
				// built from downTill, serverUp true with count 3 shows the maintenance message,
				// and count 0 hides it.
				if (Status != null)
				{
					if (!Status.serverUp)
					{
						this.lblServerLoadShedding.Text = WebServerInfo.GetServerDownMessage(Status.downTill);
						bShow = true;
					}
					else if (Status.count > 0)
					{
						this.lblServerLoadShedding.Text = WebServerInfo.GetServerMaintenanceMessage(Status);
						bShow = true;
					}
				}

				this.lblServerLoadShedding.Visible = bShow;
			}
		}

		#endregion Sync Settings Changed

		#region Version / Web Address

		/// <summary>
		/// Also the click handler of lblAppOutOfDate, which is where the designer attaches it.
		/// </summary>
		private void lblVersion_Click(object sender, System.EventArgs e)
		{
			tmWebsite.OpenWebPage(tmWebsite.WebPage.WebPage);
		}

		private void setWebAddress()
		{
			if (TM.Settings.tmSettings.WebURL != "")
			{
				setWebAddress("Web Address: " + TM.Settings.tmSettings.WebURL);
			}
		}

		private void setWebAddress(string strMessage)
		{
			if (strMessage != string.Empty )
			{
				VelvoVex.Controls.TextCtrl.lbl webURL = new VelvoVex.Controls.TextCtrl.lbl();
				webURL.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
				webURL.BorderColour = System.Drawing.Color.FromArgb(127, 157, 185);
				webURL.Dock = System.Windows.Forms.DockStyle.Top;
				webURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				webURL.ForeColor = System.Drawing.SystemColors.GrayText;
				webURL.Location = new System.Drawing.Point(0, 111);
				webURL.Name = "lblServerLoadShedding";
				webURL.Size = new System.Drawing.Size(566, 22);
				webURL.TabIndex = 10;
				webURL.Text = strMessage;
				webURL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				webURL.Visible = true;
				
				this.Controls.Add(webURL);
			}
		}

		#endregion

		private void frmMenu_Load(object sender, EventArgs e)
		{
		}

	}
}
