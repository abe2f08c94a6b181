/*
 * Base window for the sign-in forms. It adds a full-screen toggle, fixed size presets and a close
 * item through its menus, and remembers the bounds to restore. Location and size are recorded only
 * while the window is normal and not full screen, which lets leaving full screen put the window
 * back. FormatForm applies a FormLoadInfo taken from another form. Derived forms hook
 * OnFullScreenModeChanged and size events, and they must check BaseFormLoaded, since size changes
 * occur during this constructor before their own fields are assigned. BackColor always comes from
 * DisplaySettings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TM.Server;

namespace TM.SignIn {
public class FormSignInBase : System.Windows.Forms.Form {

	#region Variable Declarations

	/// <summary>
	/// Restore bounds; updated only while the window is normal and not full screen.
	/// </summary>
	Point _normalLocation;
	Size _normalSize;
	
	/// <summary>
	/// Border style and window state are saved when entering full screen and put back on leaving
	/// it.
	/// </summary>
	FormBorderStyle _borderStyle;
	
	FormWindowState _windowState;

	/// <summary>
	/// _baseFormLoaded becomes true only at the very end of the constructor.
	/// </summary>
	bool _fullScreenMode, _baseFormLoaded;

	MainMenu mainMenu1;
	private System.Windows.Forms.MenuItem mnuSysMenu;
	ContextMenu cmenu;
	private System.Windows.Forms.MenuItem mnuVersionInformation;
	private System.Windows.Forms.MenuItem mnuSize800x600;
	private System.Windows.Forms.MenuItem mnuSize1024x768;
	private System.Windows.Forms.MenuItem mnuSize1152x864;
	private System.Windows.Forms.MenuItem mnuSize1280x960;
	MenuItem mnuCSysMenu;
	private System.Windows.Forms.MenuItem mnuFullScreen;
	private System.ComponentModel.Container components = null;

		#endregion

		#region Constructors, Destructors & Initialisers

	public FormSignInBase() {
		this.InitializeComponent();
		this.SetLanguage();

		if(VelvoVex.ClientSettings.AppIcon != null) {
			this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
		
		// Captured after InitializeComponent so that the designer's border style and size become
		// the first restore values.
		this._borderStyle = FormBorderStyle;
		
		this._normalLocation = this.Location;
		this._normalSize = this.Size;
		
		this._baseFormLoaded = true;
		}

	protected override void Dispose(bool disposing) {
		
		if (disposing) {
			if (components != null) {
				components.Dispose();
				}
			}
		base.Dispose(disposing);
		}

	/// <summary>
	/// The main menu holds one hidden item bound to F11. The context menu lists version
	/// information, full screen, a close item, and four size presets that start hidden.
	/// </summary>
	private void InitializeComponent() {

		this.mainMenu1 = new System.Windows.Forms.MainMenu();
		this.mnuSysMenu = new System.Windows.Forms.MenuItem();

		this.cmenu = new System.Windows.Forms.ContextMenu();
		this.mnuVersionInformation = new System.Windows.Forms.MenuItem();
		this.mnuCSysMenu = new System.Windows.Forms.MenuItem();
		this.mnuSize800x600 = new System.Windows.Forms.MenuItem();
		this.mnuSize1024x768 = new System.Windows.Forms.MenuItem();
		this.mnuSize1152x864 = new System.Windows.Forms.MenuItem();
		this.mnuSize1280x960 = new System.Windows.Forms.MenuItem();
		this.mnuFullScreen = new System.Windows.Forms.MenuItem();

		this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuSysMenu});

		this.mnuSysMenu.Index = 0;
		this.mnuSysMenu.Shortcut = System.Windows.Forms.Shortcut.F11;
		this.mnuSysMenu.Text = "&Full Screen Mode";
		this.mnuSysMenu.Visible = false;
		this.mnuSysMenu.Click += new System.EventHandler(this.mnuFullScreen_Click);

		this.cmenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuVersionInformation,
			this.mnuFullScreen,
			this.mnuCSysMenu,
            this.mnuSize800x600,
            this.mnuSize1024x768,
            this.mnuSize1152x864,
            this.mnuSize1280x960});
		this.mnuVersionInformation.Index = 0;
		this.mnuVersionInformation.Text = "Version Information";

		this.mnuVersionInformation.Click += new System.EventHandler(this.mnuVersionInformation_Click);
		
		this.mnuCSysMenu.Index = 2;
		this.mnuCSysMenu.Text = "S&ystem Menu";
		this.mnuCSysMenu.Click += new System.EventHandler(this.mnuCSysMenu_Click);

		this.mnuSize800x600.Index = 3;
		this.mnuSize800x600.Text = "800 x 600";
		this.mnuSize800x600.Visible = false;
		this.mnuSize800x600.Click += new System.EventHandler(this.mnuSize800x600_Click);

		this.mnuSize1024x768.Index = 4;
		this.mnuSize1024x768.Text = "1024 x 768";
		this.mnuSize1024x768.Visible = false;
		this.mnuSize1024x768.Click += new System.EventHandler(this.mnuSize1024x768_Click);

		this.mnuSize1152x864.Index = 5;
		this.mnuSize1152x864.Text = "1152 x 864";
		this.mnuSize1152x864.Visible = false;
		this.mnuSize1152x864.Click += new System.EventHandler(this.mnuSize1152x864_Click);

		this.mnuSize1280x960.Index = 6;
		this.mnuSize1280x960.Text = "1280 x 960";
		this.mnuSize1280x960.Visible = false;
		this.mnuSize1280x960.Click += new System.EventHandler(this.mnuSize1280x960_Click);

		this.mnuFullScreen.Index = 1;
		this.mnuFullScreen.Text = "&Full Screen Mode";
		this.mnuFullScreen.Click += new System.EventHandler(this.mnuFullScreen_Click);

		this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
		this.ClientSize = new System.Drawing.Size(292, 266);
		this.ContextMenu = this.cmenu;
		this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.Menu = this.mainMenu1;
		this.Name = "Û¶+B!§é?A!¤£Ñ ";
		this.Text = "Û¶+B!§é?A!¤£Ñ ";
		}
	#endregion
		#region Protected Properties

	protected bool BaseFormLoaded {
		get {return _baseFormLoaded;}
		}
	#endregion
		
		#region Protected Methods

	protected override void OnLocationChanged(System.EventArgs e) {
		// Skipped when maximised, minimised or full screen, so those bounds never replace the
		// restore location.
		if(this.WindowNormal && !this.FullScreenMode) {
			_normalLocation = this.Location;
			}
		base.OnLocationChanged(e);
		}

	protected override void OnSizeChanged(System.EventArgs e) {
		if(this.WindowNormal && !this.FullScreenMode) {
			_normalSize = this.Size;
			}
		base.OnSizeChanged(e);
		}
	
	public bool WindowMaximised {
		get {
			if (this.WindowState == FormWindowState.Maximized) {
				return true; 
				}

			else {
				return false; 
				}
			}
		}
	
	public bool WindowMinimised {
		get {
			if (this.WindowState == FormWindowState.Minimized) {
				return true; 
				}

			else {
				return false; 
				}
			}
		}
	
	public bool WindowNormal {
		get {
			if (this.WindowState == FormWindowState.Normal) {
				return true; 
				}

			else {
				return false; 
				}
			}
		}

	/// <summary>
	/// The setter acts only when the value changes. On entering, the flag is set first so that the
	/// maximise size change is not recorded. On leaving, border, location, size and then state are
	/// restored before the flag is cleared, so those changes are not recorded either. The menu
	/// check mark is resynced on every set.
	/// </summary>
	public bool FullScreenMode {
		get {
			return _fullScreenMode;
			}
		set {
			if(this._fullScreenMode != value) {
				if(value == true) {
					this._fullScreenMode = true;

					_borderStyle = this.FormBorderStyle;
					
					_windowState = this.WindowState;

					this.FormBorderStyle = FormBorderStyle.None;
					this.WindowState = FormWindowState.Maximized;
					}
				else {
					this.FormBorderStyle = _borderStyle;

					this.Location = _normalLocation;
					this.Size = _normalSize;
					
					this.WindowState = _windowState;

					this._fullScreenMode = false;
					}
				
				this.OnFullScreenModeChanged();
				}	
			this.mnuFullScreen.Checked = this._fullScreenMode;
			}
		}

	/// <summary>
	/// Called only after an actual change of mode; derived forms override it to relayout.
	/// </summary>
	protected virtual void OnFullScreenModeChanged() {
		}
	
	#endregion	
		#region Private Events
		
	private void mnuFullScreen_Click(object sender, System.EventArgs e) {
		this.FullScreenMode = !this.FullScreenMode;
		}

	/// <summary>
	/// The "System Menu" item closes this form.
	/// </summary>
	private void mnuCSysMenu_Click(object sender, System.EventArgs e) {
		this.Close();
		}

	private void mnuVersionInformation_Click(object sender, System.EventArgs e) {
		Form f = new AboutForm();
		f.StartPosition = FormStartPosition.CenterScreen;
		f.ShowDialog();
		}
	#endregion

	#region Public Properties
	
	/// <summary>
	/// Builds a new snapshot on every access.
	/// </summary>
	protected FormLoadInfo GetFormInfo {
		get {
			return new FormLoadInfo(this);
			}		
		}

	public Point NormalLocation {
		get {
			return this._normalLocation;
			}
		}
	
	public Size NormalFormSize {
		get {
			return this._normalSize;
			}
		}

	/// <summary>
	/// Sets are ignored, so designer or derived assignments of BackColor have no effect.
	/// </summary>
	public override Color BackColor {
		get {
			return DisplaySettings.BackColor;
			}
		set {
			}
		}
	#endregion	
		#region Protected Methods
	
	/// <summary>
	/// Location and size are applied while not full screen, so they are recorded as restore bounds
	/// first. Maximising is skipped when full screen has already maximised the window.
	/// </summary>
	protected void FormatForm(FormLoadInfo info) {
		this.Location = info.Location;
		this.Size = info.FormSize;
		
		this.FullScreenMode = info.FullScreenMode;
		
		if(info.Maximised && !this.WindowMaximised) {
			this.WindowState = FormWindowState.Maximized;
			}
		
		this.Text = TM.Settings.tmSettings.ServiceProductName;
		}
	
	private void SetLanguage() {
		this.mnuCSysMenu.Text = VelvoVex.Language.GetText("4140008","System Menu");
		this.mnuVersionInformation.Text = VelvoVex.Language.GetText("4140009","Version Information");
		this.mnuFullScreen.Text = VelvoVex.Language.GetText("4140010","Full Screen Mode");
		}
	
	private void mnuSize800x600_Click(object sender, System.EventArgs e) {
		this.SetWindowSize(800, 600);
		}

	private void mnuSize1024x768_Click(object sender, System.EventArgs e) {
		this.SetWindowSize(1024, 768);
		}

	private void mnuSize1152x864_Click(object sender, System.EventArgs e) {
		this.SetWindowSize(1152, 864);
		}

	private void mnuSize1280x960_Click(object sender, System.EventArgs e) {
		this.SetWindowSize(1280, 960);
		}
	
	/// <summary>
	/// Leaves full screen first, so the saved bounds are restored before the preset size is
	/// applied; a maximised window then drops back to normal.
	/// </summary>
	private void SetWindowSize(int width, int height) {
		if(this.FullScreenMode) {
			this.FullScreenMode = false;
			}

		this.Size = new Size(width, height);
		
		if(this.WindowState == FormWindowState.Maximized) {
			this.WindowState = FormWindowState.Normal;
			}
		}
	#endregion
	}
}
