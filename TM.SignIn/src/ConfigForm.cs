/*
 * Main sign-in window: it keeps the link and sync-status objects passed in and lays out a header,
 * footer, body and two hidden yellow banner labels. When a sync finishes, the handler switches
 * onto the UI thread. Unless the status is offline, it then shows the upgrade banner when the web
 * server reports this version as too old, and the status banner when the server is down or has
 * maintenance entries. On closing, it offers to upload outstanding items before detaching from the
 * sync event. Its click handlers open other sign-in forms and hand them this window's geometry.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using TM.Settings;
using TM.Server;
using TM.SignIn.Worker;
using TM.Synchroniser;

using ClipBoard = System.Windows.Forms.Clipboard;

namespace TM.SignIn {
public class ConfigForm : FormSignInBase{

	#region Variable Declarations
		
	VelvoVex.Linkage _link;
	/// <summary>
	/// Shared sync state; ItemsToSync, Offline and SyncFinished are read from it, and the handler
	/// is removed from SyncFinished when the form closes.
	/// </summary>
	SynchroniserStatus _syncState;
	System.Windows.Forms.Panel _header;
	System.Windows.Forms.Panel _body;
	System.Windows.Forms.Panel _footer;
	/// <summary>
	/// Hidden until CheckVersion finds this version older than the server minimum; clicking it
	/// opens the updates web page.
	/// </summary>
	VelvoVex.Controls.TextCtrl.lbl _outOfDate;
	/// <summary>
	/// Hidden until CheckServerStatus finds the server down or reporting maintenance entries.
	/// </summary>
	VelvoVex.Controls.TextCtrl.lbl _serverStatus;
	private System.ComponentModel.Container components = null;

		#endregion
		#region Constructors, Destructors & Initialisers
		
	/// <summary>
	/// The link and sync state are stored before the controls are built, so they exist whenever
	/// later steps read them.
	/// </summary>
	public ConfigForm(VelvoVex.Linkage link, SynchroniserStatus syncstate) {
			
			this._link = link;
			this._syncState = syncstate;	
		
		InitializeComponent();
		
		// Has to follow InitializeComponent, because it writes to _outOfDate, which is null until
		// that method creates it.
		SetLanguage();
		if (VelvoVex.ClientSettings.AppIcon != null) {
			this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
		
		// Replaces the localised title that SetLanguage has just set.
		this.Text = TM.Settings.tmSettings.ServiceProductName;
		
		// Through the base setter this goes borderless and maximised and raises
		// OnFullScreenModeChanged; BaseFormLoaded is already true because the base constructor has
		// finished.
		this.FullScreenMode = true;
		}
		
	protected override void Dispose(bool disposing) {
		
		if (disposing) {
			if (components != null) {
				components.Dispose();
				}
			}
		base.Dispose(disposing);
		}
	
	#endregion	
		#region Public Properties
	
	/// <summary>
	/// Read from the global company settings on every access rather than stored on the form.
	/// </summary>
	public string CompanyCode {
		get {
			return TM.Settings.tmCompany.CompanyCode;
			}
		}
	
	public VelvoVex.Linkage L {
		get {
			return this._link;
			}
		}
	
	public SynchroniserStatus SyncState {	
		get {
			return this._syncState;
			}
		}
	
	#endregion	
		#region Private Methods
	
	/// <summary>
	/// Docking is laid out from the last-added control back to the first, so header docks top, then
	/// footer bottom, then _outOfDate and _serverStatus stack under the header (y 86 and 111), and
	/// _body fills what is left (starting at 136).
	/// </summary>
	private void InitializeComponent() {

		this._header = new System.Windows.Forms.Panel();
		this._footer = new System.Windows.Forms.Panel();
		this._body = new System.Windows.Forms.Panel();
		this._outOfDate = new VelvoVex.Controls.TextCtrl.lbl();
		this._serverStatus = new VelvoVex.Controls.TextCtrl.lbl();
		this.SuspendLayout();
		// 
		// _header
		// 
		this._header.Dock = System.Windows.Forms.DockStyle.Top;
		this._header.Location = new System.Drawing.Point(0, 0);
		this._header.Name = "Ê\u0014ÕH\u000fZÃ\u0010L.#aµ,\u0004ì8tj§ì;3§\u0017M£¯\u001eu©Ì\u00000±M|ÔU4«°¯¨¢\u0087üÿ\u00016";
		this._header.Size = new System.Drawing.Size(568, 86);
		this._header.TabIndex = 4;
		// 
		// _footer
		// 
		this._footer.Dock = System.Windows.Forms.DockStyle.Bottom;
		this._footer.Location = new System.Drawing.Point(0, 384);
		this._footer.Name = "Ý\u001fÚL\u0018FÃ\u0011F0+Ë\u00191";
		this._footer.Size = new System.Drawing.Size(568, 87);
		this._footer.TabIndex = 6;
		// 
		// _body
		// 
		this._body.Dock = System.Windows.Forms.DockStyle.Fill;
		this._body.Location = new System.Drawing.Point(0, 136);
		this._body.Name = "¸©?Z\u007fÃH6(¼3\u001e";
		this._body.Size = new System.Drawing.Size(568, 248);
		this._body.TabIndex = 5;
		// 
		// _outOfDate
		// 
		this._outOfDate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
		this._outOfDate.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
		this._outOfDate.Dock = System.Windows.Forms.DockStyle.Top;
		this._outOfDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this._outOfDate.ForeColor = System.Drawing.SystemColors.GrayText;
		this._outOfDate.Location = new System.Drawing.Point(0, 86);
		this._outOfDate.Name = "¡º\u0007R-3M\u0018F*(Ç\u0018\u0002";
		this._outOfDate.Size = new System.Drawing.Size(568, 25);
		this._outOfDate.TabIndex = 7;
		this._outOfDate.Text = "User Updates Available. Click Here to upgrade your {0} programs.";
		this._outOfDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this._outOfDate.Visible = false;
		this._outOfDate.Click += new System.EventHandler(this.OutOfDate_Click);
		// 
		// _serverStatus
		// 
		this._serverStatus.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
		this._serverStatus.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
		this._serverStatus.Dock = System.Windows.Forms.DockStyle.Top;
		this._serverStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this._serverStatus.ForeColor = System.Drawing.SystemColors.GrayText;
		this._serverStatus.Location = new System.Drawing.Point(0, 111);
		this._serverStatus.Name = "\u001b§Î7^;q\u001cD,'\u00183\u001f";
		this._serverStatus.Size = new System.Drawing.Size(568, 25);
		this._serverStatus.TabIndex = 10;
		this._serverStatus.Text = "User Updates Available. Click Here to upgrade your {0} programs.";
		this._serverStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this._serverStatus.Visible = false;
		// 
		// FormConfig
		// 

		this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
		this.BackColor = System.Drawing.SystemColors.ControlLightLight;
		this.ClientSize = new System.Drawing.Size(568, 471);
		this.Controls.Add(this._body);
		this.Controls.Add(this._serverStatus);
		this.Controls.Add(this._outOfDate);
		this.Controls.Add(this._footer);
		this.Controls.Add(this._header);
		this.MinimumSize = new System.Drawing.Size(480, 408);
		this.Name = "\u001eÆ4õ< y\u0016×°ÌÞ,\u0001";
		this.Text = "\u001eÆ4õ< y\u0016×°ÌÞ,\u0001";
		this.Load += new System.EventHandler(this.ConfigForm_Load);
		this.Closing += new System.ComponentModel.CancelEventHandler(this.ConfigForm_Closing);
		this.ResumeLayout(false);

		}
	
	protected override void OnSizeChanged(System.EventArgs e) {
		base.OnSizeChanged(e);		
		this.ResizeForm();
		}

	protected override void OnFullScreenModeChanged() {
		base.OnFullScreenModeChanged();		
		this.ResizeForm();
		}
		
	/// <summary>
	/// The guard matters because the base constructor changes the size before this class's fields
	/// are assigned, and that calls this override.
	/// </summary>
	private void ResizeForm() {
		if(!this.BaseFormLoaded) { return; }
		}

	private void Employees_Click(object sender, System.EventArgs e) {
		// GetFormInfo builds a fresh snapshot of this window's normal bounds, maximised and
		// full-screen state for the new form.
		new frmSelectEmployee(L, this.GetFormInfo, this.CompanyCode);
		}

	private void ViewAll_Click(object sender, System.EventArgs e) {
		new frmViewAll(L, this.GetFormInfo, this.CompanyCode);
		}

	private void Visitors_Click(object sender, System.EventArgs e) {
			
		new TM.SignIn.Visitors.frmVisitorSignIn(L, this.GetFormInfo);
		}
	
	/// <summary>
	/// The close is never cancelled here, so the form closes whichever answer is given to the
	/// upload prompt.
	/// </summary>
	private void ConfigForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
		this.CheckOutstandingUploads();
		this.SyncState.SyncFinished -= this.SyncState_SyncFinished;
		}

	private void CheckOutstandingUploads() {

		// The prompt appears only when items are pending for the current company code.
		if(this.SyncState.ItemsToSync(TM.Settings.tmCompany.CompanyCode) ) {
			
			VelvoVex.Controls.MessageBox.rrDialogResult r = VelvoVex.Controls.MessageBox.rrMessageBox.Show(
				VelvoVex.Language.GetText("4280004", "Items Are Outstanding for Upload, Would You Like to Upload Now."),
				TM.Settings.tmSettings.ServiceProductName,
				VelvoVex.Controls.MessageBox.Buttons.YesNo);

			if(r == VelvoVex.Controls.MessageBox.rrDialogResult.Yes) {
				VelvoVex.CommonFunctions.SetCursorToWait();
				// Runs the synchroniser on the UI thread, inside a wait cursor, and closes it
				// before the cursor is reset.
				TM.Synchroniser.Synchroniser s = new TM.Synchroniser.Synchroniser(L.SqlCon, this.SyncState);
				s.RunSynchroniser();
				s.Close();
				VelvoVex.CommonFunctions.SetCursorToDefault();
				}
			}
		}
		
	protected override void OnPaint(PaintEventArgs e) {
		// Set before the base call so that Paint handlers draw with antialiasing.
		e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
		
		base.OnPaint(e);
		}
	
	private void SetLanguage() {
		this.Text = VelvoVex.Language.GetText("410050", "official DCA Tachograph Planner");
		// The {0} placeholder is filled with the service product name.
		this._outOfDate.Text = VelvoVex.Language.GetText("410061", "User Updates Available. Click Here to upgrade your {0} programs.", TM.Settings.tmSettings.ServiceProductName);
		}

	private void SyncState_SyncFinished(object sender, System.EventArgs e) {
		// Invoke runs the checks on the thread that owns the form, because they set label
		// properties; the raising thread waits until they return.
		this.Invoke(new SyncFinishedHandler(this.SyncFinishedChecks));
		}
	
	public void SyncFinishedChecks() {
		try {
			// Serialises overlapping check runs; any exception is logged and swallowed, and a
			// failure in CheckVersion also skips CheckServerStatus.
			lock (this) {
				CheckVersion();
				this.CheckServerStatus();
				}
			}
		catch(Exception ex) {
			tmMessage.LogError(ex, "Version Check");
			}
		}

	private void CheckVersion() {

		// While offline the banner keeps whatever visibility it had before.
		if(!this.SyncState.Offline) {
			this._outOfDate.Visible = WebServerInfo.IsOlderThanMinimumVersion();
			}	
		}

	/// <summary>
	/// A null status hides the banner. A down server shows the down-until message. An up server
	/// with a count above zero shows the maintenance message, and a count of zero hides it. Offline
	/// leaves the banner as it was.
	/// </summary>
	private void CheckServerStatus() {
		
		if(!this.SyncState.Offline) {
			TM.Server.WebService4.ServerStatus r = WebServerInfo.GetServerStatus();
			
			bool visible = false;

			if(r != null) {
				if(!r.serverUp) {
					this._serverStatus.Text = WebServerInfo.GetServerDownMessage(r.downTill);
					visible = true;
					}
				else {
					if(r.count > 0) {
						this._serverStatus.Text = WebServerInfo.GetServerMaintenanceMessage(r);
						visible = true;
						}					
					}				
				}	

			this._serverStatus.Visible = visible;
			}
		}
	
	private void OutOfDate_Click(object sender, System.EventArgs e) {
		tmWebsite.OpenWebPage(tmWebsite.WebPage._SignInUpdates);
		}

	private void ShowWebsiteAlert() {
		// No alert is added while the URL still holds the placeholder text "No Details Set".
		if (TM.Settings.tmSettings.WebURL != "No Details Set") {
			AddServiceAlert("* Click Here to Access the Website - " + TM.Settings.tmSettings.WebURL);
			}		
		}
	
	/// <summary>
	/// Each non-empty call adds a further docked-top label. Because it is added last it docks
	/// first, above the header, so its Location and Size are overridden by docking.
	/// </summary>
	private void AddServiceAlert(string s) {
		if(s == string.Empty) {
			return;
			}

		VelvoVex.Controls.TextCtrl.lbl _serviceAlert = new VelvoVex.Controls.TextCtrl.lbl();

		// 
		// _serviceAlert
		// 
		_serviceAlert.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
		_serviceAlert.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
		_serviceAlert.Dock = System.Windows.Forms.DockStyle.Top;
		_serviceAlert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		_serviceAlert.ForeColor = System.Drawing.SystemColors.GrayText;
		_serviceAlert.Location = new System.Drawing.Point(0, 111);
		_serviceAlert.Name = "_MessageServiceAlert";
		_serviceAlert.Size = new System.Drawing.Size(566, 22);
		_serviceAlert.TabIndex = 10;
		_serviceAlert.Text = s;
		_serviceAlert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		_serviceAlert.Visible = true;
		this.Controls.Add(_serviceAlert);
		}
	
	private void ConfigForm_Load(object sender, System.EventArgs e) {
		}
	#endregion

		/// <summary>
		/// Signature matches SyncFinishedChecks so that it can be passed to Invoke.
		/// </summary>
		private delegate void SyncFinishedHandler();
	}
}
