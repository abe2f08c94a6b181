/*
 * Shows the companies that are set up in the local database as a stacked list of CompanyControl
 * rows, and exposes the one the user picks through CompanyCode and CompanySelected. The
 * constructor stores the linkage and synchroniser status, builds the list, then applies translated
 * text. Picking a row stores its code and closes the form. Removing a row checks the synchroniser
 * for pending items, asks for confirmation, calls a database function and rebuilds the list. Setup
 * Company collects login details, runs the setup client and rebuilds the list on success.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VelvoVex.SQL;
using TM.Synchroniser;

namespace TM.Admin.Forms
{
    /// <summary>
    /// Summary description for frmMultiCompany.
    /// </summary>
    public class frmMultiCompany : System.Windows.Forms.Form
    {
        private VelvoVex.Controls.Button.rrButton btnExit;

        // Required Varibales
        private VelvoVex.Linkage L;
        /// <summary>
        /// Used to block removal while items await synchronisation, and passed on to SetupClient.
        /// </summary>
        private SynchroniserStatus syncState;

        /// <summary>
        /// Get the Current Selected Company Code
        /// </summary>
        public string CompanyCode
        {
            get
            {
                return compCode;
            }
        }

        /// <summary>
        /// Stays false unless a row's CompanySelected event fired, so closing with Exit reports no
        /// selection.
        /// </summary>
        public bool CompanySelected
        {
            get
            {
                if (compCode != string.Empty)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Empty means no company chosen; only cc_CompanySelected changes it.
        /// </summary>
        private string compCode = string.Empty;
        private System.Windows.Forms.Panel panCompanys;
        private VelvoVex.Controls.Button.rrButton btnSetupComp;
        private System.Windows.Forms.Label lblTitle;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.MainMenu mnuMenu;
        private System.Windows.Forms.MenuItem mnuTools;
        private System.Windows.Forms.MenuItem mnuIct;
        private System.Windows.Forms.MenuItem mnuLangOptions;
        private System.Windows.Forms.MenuItem mnuHelp;
        private System.Windows.Forms.MenuItem mnuHelpSupport;
        private System.Windows.Forms.MenuItem mnuAbout;

        public frmMultiCompany(VelvoVex.Linkage link, SynchroniserStatus syncstate)
        {
            L = link;
            this.syncState = syncstate;

            // Must run before loadCompanyList, which sizes rows from panCompanys and adds them to
            // it.
            InitializeComponent();
            if (VelvoVex.ClientSettings.AppIcon != null)
            {
                    this.Icon = VelvoVex.ClientSettings.AppIcon;
            }

            // The title set here is replaced by the translated one in setLanguageText.
            this.Text = Settings.tmSettings.ServiceProductName;
            Settings.tmCompany.Clear();
            loadCompanyList();

            setLanguageText();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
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
        private void InitializeComponent()
        {
            this.btnExit = new VelvoVex.Controls.Button.rrButton();
            this.panCompanys = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnSetupComp = new VelvoVex.Controls.Button.rrButton();
            this.mnuMenu = new System.Windows.Forms.MainMenu();
            this.mnuTools = new System.Windows.Forms.MenuItem();
            this.mnuIct = new System.Windows.Forms.MenuItem();
            this.mnuLangOptions = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuHelpSupport = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnExit.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnExit.Location = new System.Drawing.Point(560, 328);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(88, 23);
            this.btnExit.StGeorge = false;
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panCompanys
            // 
            this.panCompanys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.panCompanys.AutoScroll = true;
            this.panCompanys.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panCompanys.Location = new System.Drawing.Point(16, 48);
            this.panCompanys.Name = "panCompanys";
            this.panCompanys.Size = new System.Drawing.Size(632, 272);
            this.panCompanys.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(16, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(424, 23);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "TM Mulit-Company Management Console";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSetupComp
            // 
            this.btnSetupComp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetupComp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSetupComp.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnSetupComp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetupComp.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSetupComp.Location = new System.Drawing.Point(480, 16);
            this.btnSetupComp.Name = "btnSetupComp";
            this.btnSetupComp.Size = new System.Drawing.Size(160, 23);
            this.btnSetupComp.StGeorge = false;
            this.btnSetupComp.TabIndex = 3;
            this.btnSetupComp.Text = "Setup Company";
            this.btnSetupComp.Click += new System.EventHandler(this.btnSetupComp_Click);
            // 
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuTools,
																					this.mnuHelp});
            // 
            // mnuTools
            // 
            this.mnuTools.Index = 0;
            this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuIct,
																					 this.mnuLangOptions});
            this.mnuTools.Text = "Tools";
            // 
            // mnuIct
            // 
            this.mnuIct.Index = 0;
            this.mnuIct.Text = "Internet Connection Settings";
            this.mnuIct.Click += new System.EventHandler(this.mnuIct_Click);
            // 
            // mnuLangOptions
            // 
            this.mnuLangOptions.Index = 1;
            this.mnuLangOptions.Text = "Language Options";
            this.mnuLangOptions.Click += new System.EventHandler(this.mnuLangOptions_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 1;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuHelpSupport,
																					this.mnuAbout});
            this.mnuHelp.Text = "Help";
            // 
            // mnuHelpSupport
            // 
            this.mnuHelpSupport.Index = 0;
            this.mnuHelpSupport.Text = "Help && Support";
            this.mnuHelpSupport.Click += new System.EventHandler(this.mnuHelpSupport_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Index = 1;
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // frmMultiCompany
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(664, 358);
            this.Controls.Add(this.btnSetupComp);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.panCompanys);
            this.Controls.Add(this.btnExit);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.MaximizeBox = false;
            this.Menu = this.mnuMenu;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 300);
            this.Name = "frmMultiCompany";
            this.Text = "frmMultiCompany";
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// Rebuilds panCompanys from the database. All codes are read and the reader closed before
        /// any CompanyControl is built with the same linkage. Rows are stacked downward: three rows
        /// of the default height 100 sit at y = 0, 100 and 200, and the last ends at 300, past the
        /// panel's 272-pixel height, where AutoScroll lets the user scroll.
        /// </summary>
        private void loadCompanyList()
        {
            string sql;
            rrDbDataReader dr;
            int xPos = 0;
            int yPos = 0;
            int hgt = 100;
            int wd = panCompanys.Width;
            ArrayList Company1 = new ArrayList();

            // Removes the old rows so a reload after setup or removal does not stack duplicates.
            panCompanys.Controls.Clear();

            sql = "SELECT company.comp_code ";
            sql += "FROM company INNER JOIN company_flags ";
            sql += "ON company.comp_code = company_flags.comp_code ";
            // The inner join also drops any company without a company_flags row.
            sql += "WHERE company_setup = true ";
			sql += "ORDER by name";

            // Get a list of all companies
            dr = L.SqlCon.Query(sql);
            while (dr.Read())
            {
                Company1.Add(dr.GetString(0));
            }
            dr.Close();

            CompanyControl myComp;
            // An empty result leaves the panel empty.
            foreach (string comp in Company1)
            {
                myComp = new CompanyControl(L, comp);
                // Both events pass the row's company code, so one handler serves every row.
                myComp.CompanySelected += new CompanySelectedHandler(cc_CompanySelected);
				myComp.CompanyRemove += new CompanySelectedHandler(cc_CompanyRemove);
                myComp.Location = new Point(xPos, yPos);
                myComp.Size = new System.Drawing.Size(wd, hgt);
                myComp.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                panCompanys.Controls.Add(myComp);
                // Advances by the control's actual height, in case it differs from hgt.
                yPos += myComp.Height;
            }

        }

        /// <summary>
        /// The code is stored before Close, so CompanyCode already holds it once the form has
        /// closed.
        /// </summary>
        private void cc_CompanySelected(object sender, System.EventArgs e, string compCode)
        {
            this.compCode = compCode;
            this.Close();
        }

		/// <summary>
		/// Removal runs in a fixed order: refuse while items wait to be synchronised, otherwise
		/// ask, and only on Yes reset the company and reload.
		/// </summary>
		private void cc_CompanyRemove(object sender, System.EventArgs e, string compCode)
		{
			// Validate entry
			if (syncState.CheckForItemsToBeSynchronised(compCode))
			{
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("multi.delchksync", "You can not remove this company from your local database whilst there are items waiting to be synchronised!"),
					VelvoVex.Language.GetText("multi.delchktitle", "Remove Company"));
                return;
			}

			VelvoVex.Controls.MessageBox.rrDialogResult res = VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("multi.delchkmsg", "Are you sure you wish to remove this company from your local database?"),
				VelvoVex.Language.GetText("multi.delchktitle", "Remove Company"), VelvoVex.Controls.MessageBox.Buttons.YesNo);

			if (res == VelvoVex.Controls.MessageBox.rrDialogResult.Yes)
			{
				// Backslashes are doubled before quotes, as the E'' string form reads backslash
				// escapes; for example O'Neil\A becomes O''Neil\\A. A null code becomes an empty
				// string.
				string safeCode = (compCode ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");
				string sql = "SELECT sys_reset_company_config(E'" + safeCode + "')";
				L.SqlCon.ExecuteNoReturn(sql);
				// Reloads so the removed company's row disappears.
				this.loadCompanyList();
			}
		}

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnSetupComp_Click(object sender, System.EventArgs e)
        {
            string _Host, _Un, _Pw;
            
			// need to get login info...
			new TM.Synchroniser.Setup.frmSetupLogin(L, out _Host, out _Un, out _Pw);

            // A null host is taken as no login given, and nothing further happens.
            if (_Host != null)
            {
                TM.Synchroniser.Setup.SetupClient setup = new TM.Synchroniser.Setup.SetupClient(L.SqlCon, syncState);
                // The list is reloaded only when RunSetup reports success.
                if (setup.RunSetup(_Host, _Un, _Pw))
                {
                    loadCompanyList();
                }
            }
        }

        /// <summary>
        /// The default texts with % get the product name from the extra argument, so the title and
        /// heading include it.
        /// </summary>
        private void setLanguageText()
        {
            this.Text = VelvoVex.Language.GetText("multicomp", "% - Multi-Company", Settings.tmSettings.ServiceProductName);

            this.btnExit.Text = VelvoVex.Language.GetText("btn.exit","Exit");
            this.btnSetupComp.Text = VelvoVex.Language.GetText("multi.setupcomp", "Setup Company");
            this.lblTitle.Text = VelvoVex.Language.GetText("mulit.title", "% Multi-Company Management Console", Settings.tmSettings.ServiceProductName);

            this.mnuTools.Text = VelvoVex.Language.GetText("mnu_tools", "Tools");
            this.mnuIct.Text = VelvoVex.Language.GetText("sync.setup.ict", "Internet Connection Settings");
            this.mnuLangOptions.Text = VelvoVex.Language.GetText("mnu_lang_opts", "Language Options");

            this.mnuHelp.Text = VelvoVex.Language.GetText("glob.help", "Help");
            mnuAbout.Text = VelvoVex.Language.GetText("glob.about", "About");
            mnuHelpSupport.Text = VelvoVex.Language.GetText("mnu_help_contents", "Help & Support");
        }

        #region Menu Handlers

        private void mnuIct_Click(object sender, System.EventArgs e)
        {
            // The connection settings dialog gets the same linkage as the rest of the form.
            TM.Server.InternetSettingsForm ict = new TM.Server.InternetSettingsForm(L);
            ict.StartPosition = FormStartPosition.CenterScreen;
            ict.ShowDialog();
        }

        private void mnuLangOptions_Click(object sender, System.EventArgs e)
        {
            Settings.frmLanguageOptions lang = new Settings.frmLanguageOptions();
            lang.StartPosition = FormStartPosition.CenterScreen;
            lang.ShowDialog();

            // Only when the language changed is text refreshed, both on this form and on each
            // CompanyControl row; other controls in the panel are skipped by the type check.
            if (lang.LanguageChanged)
            {
                setLanguageText();

                foreach (Control ctrl in panCompanys.Controls)
                {
                    if (ctrl is CompanyControl)
                    {
                        CompanyControl cc = (CompanyControl)ctrl;
                        cc.RefreshText();
                    }
                }
            }
        }

        private void mnuHelpSupport_Click(object sender, System.EventArgs e)
        {
            Settings.tmFunctions.LoadHelp();
        }

        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            TM.Server.AboutForm about = new TM.Server.AboutForm();
            about.StartPosition = FormStartPosition.CenterScreen;
            about.ShowDialog();
        }

        #endregion
    }
}
