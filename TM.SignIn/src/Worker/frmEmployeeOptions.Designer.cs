using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using TM.Objects;
using TM.Settings;

namespace TM.SignIn.Worker
{
	/// <summary>
	/// Display and handle worker options
	/// </summary>
	public class frmEmployeeOptions : FormSignInBase
	{

		//Form overrides dispose to clean up the component list.

#region " Private "
		private System.ComponentModel.Container components = null;
		private Linkage m_linkage;
		private EmployeeSignIn m_employeesignin;

		private System.Windows.Forms.Panel m_pnlBottom;

		private System.Windows.Forms.Panel m_pnlTop;
		private VelvoVex.Controls.Button.rrButton m_cmdBack;

		private System.Windows.Forms.Panel m_pnlMain;
		private VelvoVex.Controls.TextCtrl.rrLabelBase m_lblSiteName;

		private VelvoVex.Controls.Button.rrButton m_cmdDashboard;
		private VelvoVex.Controls.Button.rrButton m_cmdDuty;
		private VelvoVex.Controls.Button.rrButton m_cmdRest;
		private VelvoVex.Controls.Button.rrButton m_cmdAvailability;

		private VelvoVex.Controls.TextCtrl.rrLabelBase m_lblName;
		private VelvoVex.Controls.TextCtrl.rrLabelBase m_lblState;
		private VelvoVex.Controls.TextCtrl.rrLabelBase m_lblLastEvent;

		private bool m_enableAvailability;
		private bool m_enableRest;
		private bool m_enableDash;
		private bool m_enableDuty;
		private float m_menuHeightPercent = 9.836f;

		private float m_backHeightPercent = 55.556f;
		private float m_backWidthPercent = 16.666f;
		private float m_startPercent = 18.0f;
		private float m_nameHeightPercent = 12.72f;
		private float m_infoHeightPercent = 5.5f;
#endregion
#region " Public "
		/// <summary>
		/// Initializes a new instance of the <see cref="frmEmployeeOptions"/> class.
		/// </summary>
		/// <param name="link">VelvoVex link for communication with base.</param>
		/// <param name="forminfo">Window size and state information.</param>
		/// <param name="empSignIn">Site sign in information.</param>
		public frmEmployeeOptions(Linkage link, FormLoadInfo forminfo, EmployeeSignIn empSignIn)
		{
			m_linkage = link;
			m_employeesignin = empSignIn;
			InitializeComponent();

			FormatForm(forminfo);

			SetLanguageLabels();
			SetColourScheme();

			DisplayStaff();

			DisplayButtons();
			LayoutControls();

			Text = tmSettings.ServiceProductName;
			this.ShowDialog();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
#endregion
#region " InitializeComponent "
		private void InitializeComponent()
		{
            this.m_pnlBottom = new System.Windows.Forms.Panel();
            this.m_pnlTop = new System.Windows.Forms.Panel();
            this.m_cmdBack = new VelvoVex.Controls.Button.rrButton();
            this.m_pnlMain = new System.Windows.Forms.Panel();
            this.m_cmdDashboard = new VelvoVex.Controls.Button.rrButton();
            this.m_cmdDuty = new VelvoVex.Controls.Button.rrButton();
            this.m_cmdRest = new VelvoVex.Controls.Button.rrButton();
            this.m_cmdAvailability = new VelvoVex.Controls.Button.rrButton();
            this.m_lblSiteName = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.m_lblName = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.m_lblState = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.m_lblLastEvent = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.m_pnlTop.SuspendLayout();
            this.m_pnlMain.SuspendLayout();
            this.SuspendLayout();

            this.m_pnlBottom.BackColor = System.Drawing.SystemColors.Control;
            this.m_pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_pnlBottom.Location = new System.Drawing.Point(0, 403);
            this.m_pnlBottom.Name = tmObfuscation.obfStr1(1712771725);
            this.m_pnlBottom.Size = new System.Drawing.Size(729, 39);
            this.m_pnlBottom.TabIndex = 7;
            // 
            // m_pnlTop
            // 
            this.m_pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.m_pnlTop.Controls.Add(this.m_cmdBack);
            this.m_pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_pnlTop.Location = new System.Drawing.Point(0, 0);
            this.m_pnlTop.Name = tmObfuscation.obfStr1(1712772035);
            this.m_pnlTop.Size = new System.Drawing.Size(729, 39);
            this.m_pnlTop.TabIndex = 10;
            // 
            // m_cmdBack
            // 
            this.m_cmdBack.BackColor = System.Drawing.SystemColors.Control;
            this.m_cmdBack.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_cmdBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdBack.FlatAppearance.BorderSize = 0;
            this.m_cmdBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cmdBack.Font = new System.Drawing.Font(tmObfuscation.obfStr1(1712772896), 9.45F, System.Drawing.FontStyle.Bold);
            this.m_cmdBack.FontAutoSize = true;
            this.m_cmdBack.FontAutoSizePercentage = 45.0F;
            this.m_cmdBack.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_cmdBack.Location = new System.Drawing.Point(10, 9);
            this.m_cmdBack.Name = tmObfuscation.obfStr1(1712775695);
            this.m_cmdBack.Size = new System.Drawing.Size(120, 21);
            this.m_cmdBack.StGeorge = false;
            this.m_cmdBack.TabIndex = 6;
            this.m_cmdBack.Text = tmObfuscation.obfStr1(1712775737);
            this.m_cmdBack.UseDefaultScheme = false;
            this.m_cmdBack.UseVisualStyleBackColor = false;
            this.m_cmdBack.Click += new System.EventHandler(this.CMDBack_Click);
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.m_pnlMain.Controls.Add(this.m_cmdDashboard);
            this.m_pnlMain.Controls.Add(this.m_cmdDuty);
            this.m_pnlMain.Controls.Add(this.m_cmdRest);
            this.m_pnlMain.Controls.Add(this.m_cmdAvailability);
            this.m_pnlMain.Controls.Add(this.m_lblSiteName);
            this.m_pnlMain.Controls.Add(this.m_lblName);
            this.m_pnlMain.Controls.Add(this.m_lblState);
            this.m_pnlMain.Controls.Add(this.m_lblLastEvent);
            this.m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlMain.Location = new System.Drawing.Point(0, 39);
            this.m_pnlMain.Name = tmObfuscation.obfStr1(1712779597);
            this.m_pnlMain.Size = new System.Drawing.Size(729, 364);
            this.m_pnlMain.TabIndex = 12;
            // 
            // m_cmdDashboard
            // 
            this.m_cmdDashboard.BackColor = System.Drawing.SystemColors.Control;
            this.m_cmdDashboard.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_cmdDashboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDashboard.FlatAppearance.BorderSize = 0;
            this.m_cmdDashboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cmdDashboard.Font = new System.Drawing.Font(tmObfuscation.obfStr1(1712772896), 19.26F, System.Drawing.FontStyle.Bold);
            this.m_cmdDashboard.FontAutoSize = true;
            this.m_cmdDashboard.FontAutoSizePercentage = 18.0F;
            this.m_cmdDashboard.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_cmdDashboard.Location = new System.Drawing.Point(512, 168);
            this.m_cmdDashboard.Name = tmObfuscation.obfStr1(1712775732);
            this.m_cmdDashboard.Size = new System.Drawing.Size(120, 107);
            this.m_cmdDashboard.StGeorge = false;
            this.m_cmdDashboard.TabIndex = 21;
            this.m_cmdDashboard.Text = tmObfuscation.obfStr1(1712775716);
            this.m_cmdDashboard.UseVisualStyleBackColor = false;
            this.m_cmdDashboard.Visible = false;
            this.m_cmdDashboard.Click += new System.EventHandler(this.CMDOutOfOffice_Click);
            // 
            // m_cmdDuty
            // 
            this.m_cmdDuty.BackColor = System.Drawing.SystemColors.Control;
            this.m_cmdDuty.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_cmdDuty.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdDuty.FlatAppearance.BorderSize = 0;
            this.m_cmdDuty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cmdDuty.Font = new System.Drawing.Font(tmObfuscation.obfStr1(1712772896), 19.26F, System.Drawing.FontStyle.Bold);
            this.m_cmdDuty.FontAutoSize = true;
            this.m_cmdDuty.FontAutoSizePercentage = 18.0F;
            this.m_cmdDuty.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_cmdDuty.Location = new System.Drawing.Point(376, 168);
            this.m_cmdDuty.Name = tmObfuscation.obfStr1(1712775761);
            this.m_cmdDuty.Size = new System.Drawing.Size(120, 107);
            this.m_cmdDuty.StGeorge = false;
            this.m_cmdDuty.TabIndex = 20;
            this.m_cmdDuty.Text = tmObfuscation.obfStr1(1712775747);
            this.m_cmdDuty.UseVisualStyleBackColor = false;
            this.m_cmdDuty.Visible = false;
            this.m_cmdDuty.Click += new System.EventHandler(this.CMDDuty_Click);
            // 
            // m_cmdRest
            // 
            this.m_cmdRest.BackColor = System.Drawing.SystemColors.Control;
            this.m_cmdRest.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_cmdRest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdRest.FlatAppearance.BorderSize = 0;
            this.m_cmdRest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cmdRest.Font = new System.Drawing.Font(tmObfuscation.obfStr1(1712772896), 19.26F, System.Drawing.FontStyle.Bold);
            this.m_cmdRest.FontAutoSize = true;
            this.m_cmdRest.FontAutoSizePercentage = 18.0F;
            this.m_cmdRest.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_cmdRest.Location = new System.Drawing.Point(240, 168);
            this.m_cmdRest.Name = tmObfuscation.obfStr1(1712775806);
            this.m_cmdRest.Size = new System.Drawing.Size(120, 107);
            this.m_cmdRest.StGeorge = false;
            this.m_cmdRest.TabIndex = 19;
            this.m_cmdRest.Text = tmObfuscation.obfStr1(1712775785);
            this.m_cmdRest.UseVisualStyleBackColor = false;
            this.m_cmdRest.Visible = false;
            this.m_cmdRest.Click += new System.EventHandler(this.CMDRest_Click);
            // 
            // m_cmdAvailability
            // 
            this.m_cmdAvailability.BackColor = System.Drawing.SystemColors.Control;
            this.m_cmdAvailability.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_cmdAvailability.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_cmdAvailability.FlatAppearance.BorderSize = 0;
            this.m_cmdAvailability.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_cmdAvailability.Font = new System.Drawing.Font(tmObfuscation.obfStr1(1712772896), 19.26F, System.Drawing.FontStyle.Bold);
            this.m_cmdAvailability.FontAutoSize = true;
            this.m_cmdAvailability.FontAutoSizePercentage = 18.0F;
            this.m_cmdAvailability.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_cmdAvailability.Location = new System.Drawing.Point(104, 168);
            this.m_cmdAvailability.Name = tmObfuscation.obfStr1(1712775781);
            this.m_cmdAvailability.Size = new System.Drawing.Size(120, 107);
            this.m_cmdAvailability.StGeorge = false;
            this.m_cmdAvailability.TabIndex = 18;
            this.m_cmdAvailability.Text = tmObfuscation.obfStr1(1712775830);
            this.m_cmdAvailability.UseVisualStyleBackColor = false;
            this.m_cmdAvailability.Visible = false;
            this.m_cmdAvailability.Click += new System.EventHandler(this.CMDAvailability_Click);
            // 
            // m_lblSiteName
            // 
            this.m_lblSiteName.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblSiteName.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.m_lblSiteName.Font = new System.Drawing.Font(tmObfuscation.obfStr1(1712772896), 12.5F);
            this.m_lblSiteName.FontAutoSize = true;
            this.m_lblSiteName.FontAutoSizePercentage = 50F;
            this.m_lblSiteName.Location = new System.Drawing.Point(29, 78);
            this.m_lblSiteName.Name = tmObfuscation.obfStr1(1712776199);
            this.m_lblSiteName.Size = new System.Drawing.Size(671, 25);
            this.m_lblSiteName.TabIndex = 17;
            this.m_lblSiteName.Text = tmObfuscation.obfStr1(1712776199);
            this.m_lblSiteName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblName
            // 
            this.m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblName.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.m_lblName.Font = new System.Drawing.Font(tmObfuscation.obfStr1(1712772896), 20.33313F, System.Drawing.FontStyle.Bold);
            this.m_lblName.FontAutoSize = true;
            this.m_lblName.FontAutoSizePercentage = 33.333F;
            this.m_lblName.ForeColor = System.Drawing.Color.DarkBlue;
            this.m_lblName.Location = new System.Drawing.Point(29, 17);
            this.m_lblName.Name = tmObfuscation.obfStr1(1712782672);
            this.m_lblName.Size = new System.Drawing.Size(671, 61);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = tmObfuscation.obfStr1(1712782672);
            this.m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblState
            // 
            this.m_lblState.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblState.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.m_lblState.Font = new System.Drawing.Font(tmObfuscation.obfStr1(1712772896), 13F);
            this.m_lblState.FontAutoSize = true;
            this.m_lblState.FontAutoSizePercentage = 50F;
            this.m_lblState.Location = new System.Drawing.Point(29, 103);
            this.m_lblState.Name = tmObfuscation.obfStr1(1712776215);
            this.m_lblState.Size = new System.Drawing.Size(671, 26);
            this.m_lblState.TabIndex = 1;
            this.m_lblState.Text = tmObfuscation.obfStr1(1712776215);
            this.m_lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLastEvent
            // 
            this.m_lblLastEvent.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblLastEvent.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.m_lblLastEvent.Font = new System.Drawing.Font(tmObfuscation.obfStr1(1712772896), 13F);
            this.m_lblLastEvent.FontAutoSize = true;
            this.m_lblLastEvent.FontAutoSizePercentage = 50F;
            this.m_lblLastEvent.Location = new System.Drawing.Point(29, 129);
            this.m_lblLastEvent.Name = tmObfuscation.obfStr1(1712776462);
            this.m_lblLastEvent.Size = new System.Drawing.Size(671, 26);
            this.m_lblLastEvent.TabIndex = 2;
            this.m_lblLastEvent.Text = tmObfuscation.obfStr1(1712776462);
            this.m_lblLastEvent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmEmployeeOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(729, 442);
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_pnlTop);
            this.Controls.Add(this.m_pnlBottom);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = tmObfuscation.obfStr1(1712775820);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = tmObfuscation.obfStr1(1712775861);
            this.m_pnlTop.ResumeLayout(false);
            this.m_pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
		}
#endregion

#region " Private "
		private void SetColourScheme()
		{
			m_pnlBottom.BackColor = BackColor;
			m_pnlTop.BackColor = BackColor;
			m_pnlMain.BackColor = BackColor;
		    
			m_cmdBack.BackColor = DisplaySettings.ButtonColour;
			m_cmdBack.ForeColor = DisplaySettings.ButtonTextColour;

			m_cmdDuty.BackColor = DisplaySettings.ButtonColour;

			m_cmdRest.BackColor = DisplaySettings.ButtonColour;
			m_cmdDashboard.BackColor = DisplaySettings.ButtonColour;
			m_cmdAvailability.BackColor = DisplaySettings.ButtonColour;

			m_cmdDuty.ForeColor = DisplaySettings.ButtonTextColour;
			m_cmdRest.ForeColor = DisplaySettings.ButtonTextColour;
			m_cmdDashboard.ForeColor = DisplaySettings.ButtonTextColour;
			m_cmdAvailability.ForeColor = DisplaySettings.ButtonTextColour;
		}

		private void CMDBack_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		private void DisplayStaff()
		{
			m_lblName.Text = m_employeesignin.Name;
			m_lblSiteName.Text = m_employeesignin.SiteName;
            
			m_lblState.Text = m_employeesignin.GetWorkerState();
			m_lblState.ForeColor = m_employeesignin.GetWorkerStateDisplayColour();
		    
			if ((m_employeesignin.LastEvent > DateTime.MinValue) & (m_employeesignin.Leave == string.Empty)) {
				if (m_employeesignin.LastEvent.ToLocalTime().Date == DateTime.Now.Date) {
					m_lblLastEvent.Text = m_employeesignin.LastEvent.ToLocalTime().ToString(tmObfuscation.obfStr1(1712772564));
				} else {
					m_lblLastEvent.Text = m_employeesignin.LastEvent.ToLocalTime().ToString(tmObfuscation.obfStr1(1712775901));
                }
			} else {
				m_lblLastEvent.Text = string.Empty;
			}
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			LayoutControls();
		}

		protected override void OnFullScreenModeChanged()
		{
			base.OnFullScreenModeChanged();
			LayoutControls();
		}

		private void LayoutControls()
		{
			if (!BaseFormLoaded)
				return;
			float width = ClientRectangle.Width;
			float height = ClientRectangle.Height;

			int halfpercentheight = (int)(height / 100.0f * m_menuHeightPercent);
			m_pnlTop.Height = halfpercentheight;
			m_pnlBottom.Height = halfpercentheight;


			var backHeight = (int)(halfpercentheight / 100.0f * m_backHeightPercent);

			//Back button
			int x;
			int y;
			int y0;

			{
				var _with2 = m_cmdBack;
				int backWidth = (int)(width / 100.0f * m_backWidthPercent);
				y0 = (halfpercentheight - backHeight) / 2;
				_with2.Size = new System.Drawing.Size(backWidth, backHeight);
				_with2.Location = new System.Drawing.Point(y0, y0);
				x = 24;
				y = 24;

				//main box relative to height
				var nameHeight = (int)(height / 100.0f * m_nameHeightPercent);
				var infoHeight = (int)(height / 100.0f * m_infoHeightPercent);
                
				//Staff name
				{
					var _with3 = m_lblName;
					int wid = _with3.Width;
					_with3.Size = new System.Drawing.Size(wid, nameHeight);
					y = y + nameHeight;
				}
                
				//Site name
				{
					var _with4 = m_lblSiteName;
					_with4.Location = new System.Drawing.Point(x, y);
					_with4.Size = new System.Drawing.Size(m_lblName.Width, infoHeight);
					y = y + infoHeight;
				}

				//Current state 
				{
					var _with5 = m_lblState;
					_with5.Location = new System.Drawing.Point(x, y);
					_with5.Size = new System.Drawing.Size(m_lblName.Width, infoHeight);
					y = y + infoHeight;
                }
				//past state 
				{
					m_lblLastEvent.Location = new System.Drawing.Point(x, y);
					m_lblLastEvent.Size = new System.Drawing.Size(m_lblName.Width, infoHeight);
				}
                
				//buttons
				int skin = 0;
				var wid1 = (int)(width / 100.0f * m_startPercent);

				if (m_enableAvailability) {
					skin++;
				}

				if (m_enableRest) {
					skin++;
				}

				if (m_enableDuty) {
					skin++;
				}

				if (m_enableDash) {
					skin++;
				}

				if (skin > 0) {
					x = (ClientRectangle.Width - (wid1 * skin + (skin - 1) * y0)) / 2;

					y += (m_pnlMain.Height - y - wid1) / 2;

					//Available
					if (m_enableAvailability) {
						m_cmdAvailability.Size = new System.Drawing.Size(wid1, wid1);
						m_cmdAvailability.Location = new System.Drawing.Point(x, y);
					    x += wid1;
						x += y0;
                    }
					//Rest
					if (m_enableRest) {
						m_cmdRest.Size = new System.Drawing.Size(wid1, wid1);
						m_cmdRest.Location = new System.Drawing.Point(x, y);
					    x += wid1;
						x += y0;
					}
					//Duty
					if (m_enableDuty) {
						m_cmdDuty.Size = new System.Drawing.Size(wid1, wid1);
						m_cmdDuty.Location = new System.Drawing.Point(x, y);
					    x += wid1;
						x += y0;
                    }
					//Dashboard
					if (m_enableDash) {
						{
						    var _with9 = m_cmdDashboard;
						    _with9.Size = new System.Drawing.Size(wid1, wid1);
						    _with9.Location = new System.Drawing.Point(x, y);
						    x += wid1;
						    x += y0;
						}
					}
				}
			}
		}

		private void SetLanguageLabels()
		{
			Text = Language.GetText(tmObfuscation.obfStr1(1712775876), tmObfuscation.obfStr1(1712775917));
			m_cmdBack.Text = Language.GetText(tmObfuscation.obfStr1(1712775444), tmObfuscation.obfStr1(1712775737));
		}
#endregion

#region " Event Handling "
		private void CMDAvailability_Click(System.Object sender, System.EventArgs e)
		{
			// change from availability or start availability
			if (m_employeesignin.Activity != TgActivities.Availability) {
                new frmEnterPassword(m_linkage, GetFormInfo, m_employeesignin, TgActivities.Availability);
			} else {
                new frmEnterPassword(m_linkage, GetFormInfo, m_employeesignin, TgActivities.Work, false);
            }

			Close();
		}

		private void CMDRest_Click(System.Object sender, System.EventArgs e)
		{
			// change to rest or start rest
			var outofoffice = false;
			if (m_employeesignin.Activity != TgActivities.Rest) {
                bool isOOO;
                new frmOutOfOffice(GetFormInfo, out isOOO, out outofoffice);

				if (outofoffice == false)
					new frmEnterPassword(m_linkage, GetFormInfo, m_employeesignin, TgActivities.Rest, isOOO);
			} else {
                new frmEnterPassword(m_linkage, GetFormInfo, m_employeesignin, TgActivities.Work, false);
            }

			Close();
		}

		private void CMDDuty_Click(System.Object sender, System.EventArgs e)
		{
			// end duty or begin duty
			if (m_employeesignin.OnDuty && m_employeesignin.Activity != TgActivities.EndDuty) {
                new frmEnterPassword(m_linkage, GetFormInfo, m_employeesignin, TgActivities.EndDuty);
			} else {
                new frmEnterPassword(m_linkage, GetFormInfo, m_employeesignin, TgActivities.BeginDuty, false);
			}

			Close();
		}

		private void CMDOutOfOffice_Click(System.Object sender, EventArgs e)
		{
			// toggle out of office
			string message;
            DateTime dtStamp = DateTime.UtcNow;
		    var outofoffice = !m_employeesignin.OutOfOffice;
			if (m_employeesignin.SetOutOfOffice(outofoffice, dtStamp)) {
				if (outofoffice) {
					message = Language.GetText(tmObfuscation.obfStr1(1712775480), tmObfuscation.obfStr1(1712775457));
				} else {
					message = Language.GetText(tmObfuscation.obfStr1(1712775496), tmObfuscation.obfStr1(1712775536));
				}

                new frmChangedInfo(GetFormInfo, message, dtStamp);
			}

			Close();
		}
#endregion

#region " Display"
		private void DisplayButtons()
		{
			if (m_employeesignin.OnDuty) {
				switch (m_employeesignin.Activity) {
					case TgActivities.EndDuty:
						m_cmdDuty.Text = Language.GetText(tmObfuscation.obfStr1(1712775527), tmObfuscation.obfStr1(1712775560));
						m_cmdDuty.Visible = true;
						m_enableDuty = true;
						break;

					case TgActivities.Rest:
						m_cmdRest.Text = Language.GetText(tmObfuscation.obfStr1(1712775609), tmObfuscation.obfStr1(1712775584));
						m_cmdRest.Visible = true;
						m_enableRest = true;
						break;

					case TgActivities.Availability:
						m_cmdAvailability.Text = Language.GetText(tmObfuscation.obfStr1(1712775639), tmObfuscation.obfStr1(1712775621));
						m_cmdAvailability.Visible = true;
						m_enableAvailability = true;
						break;

					default:
						m_cmdDuty.Text = Language.GetText(tmObfuscation.obfStr1(1712775658), tmObfuscation.obfStr1(1712775196));
						m_cmdDuty.Visible = true;
						m_enableDuty = true;
						m_cmdRest.Text = Language.GetText(tmObfuscation.obfStr1(1712775170), tmObfuscation.obfStr1(1712775220));
						m_cmdRest.Visible = true;
						m_enableRest = true;
						if (m_employeesignin.MobileWorker) {
							m_cmdAvailability.Text = Language.GetText(tmObfuscation.obfStr1(1712775258), tmObfuscation.obfStr1(1712775246));
							m_cmdAvailability.Visible = true;
							m_enableAvailability = true;
						}
						break;
				}

				//DashBoard when on duty, changing activity - not when ending duty
				if (m_employeesignin.Activity != TgActivities.EndDuty) {
					m_cmdDashboard.Visible = true;
					m_enableDash = true;
					if (m_employeesignin.OutOfOffice) {
						m_cmdDashboard.Text = Language.GetText(tmObfuscation.obfStr1(1712775294), tmObfuscation.obfStr1(1712775267));
					} else {
						m_cmdDashboard.Text = Language.GetText(tmObfuscation.obfStr1(1712775312), tmObfuscation.obfStr1(1712775355));
					}
				}
			} else {
				m_cmdDuty.Text = Language.GetText(tmObfuscation.obfStr1(1712775527), tmObfuscation.obfStr1(1712775560));
				m_cmdDuty.Visible = true;
				m_enableDuty = true;
			}
		}
#endregion
	}
}
