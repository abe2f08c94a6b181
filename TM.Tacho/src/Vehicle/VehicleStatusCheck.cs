/*
 * Checks whether the current user can work with a vehicle and, if a check fails, shows a modal
 * dialog that lets them correct the record. PerformCheck reads the vehicle's site and leaving date
 * from LKVEHSIT. It tests the site against the session's access rights and the date with
 * DateLeftOk, and builds the form only when one test fails. The constructor keeps both results,
 * fills read-only detail boxes from a join of VEHICLE, LKVEHSIT and STDSITE, and shows one warning
 * panel for each failed check. On Close, the ticked boxes drive CommitVehicleChange, which opens
 * the vehicle record under an edit lock, clears the leaving date or sets a new site, and commits.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using TM.Objects;
using TM.Settings;
using SqlFunc=VelvoVex.SQL.SqlFunc;


namespace TM.Tacho.Vehicle
{
    /// <summary>
    /// Only PerformCheck creates instances. The public properties read the checkboxes directly, so
    /// they reflect what is ticked at the moment they are read.
    /// </summary>
    public class VehicleStatusCheck : Form
    {
        /// <summary>
        /// This connection is used by both queries and by the vehicle data object. Nothing here
        /// opens or closes it.
        /// </summary>
        VelvoVex.SQL.SqlConnection sqlCon;
        string vehCode;
        /// <summary>
        /// siteOk and dateOk are computed once by PerformCheck and never change. They decide which
        /// warning panels show and whether the site list is loaded.
        /// </summary>
        bool siteOk;
        bool dateOk;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlLeft;
        private TM.Settings.RTPanel rtTsPanel2;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Label lbDateLeftWarning;
        private TM.Settings.RTPanel rtTsPanel1;
        private System.Windows.Forms.GroupBox gbVehicle;
        private System.Windows.Forms.TextBox rtVehReg;
        private System.Windows.Forms.Label lbVehReg;
        private System.Windows.Forms.TextBox rtDateLeft;
        private System.Windows.Forms.Label lbDateLeft;
        private System.Windows.Forms.TextBox rtSiteName;
        private System.Windows.Forms.Label lbSiteName;
        private System.Windows.Forms.TextBox rtVehModel;
        private System.Windows.Forms.Label lbVehModel;
        private System.Windows.Forms.TextBox rtVehMake;
        private System.Windows.Forms.Label lbVehMake;
        private System.Windows.Forms.TextBox rtComment;
        private System.Windows.Forms.Label lbComment;
        private System.Windows.Forms.Label lbSiteWarning;
        private System.Windows.Forms.CheckBox rtReinstateVehicle;
        private System.Windows.Forms.ComboBox rtSites;
        private System.Windows.Forms.CheckBox rtMoveSite;
        private System.Windows.Forms.Label lbInfo;


        /// <summary>
        /// Private, so the dialog can only be opened through PerformCheck, which passes in the
        /// results of its checks.
        /// </summary>
        private VehicleStatusCheck(VelvoVex.SQL.SqlConnection sqlCon, string vehCode, bool siteOk, bool dateOk)
        {
      this.sqlCon = sqlCon;
            this.vehCode = vehCode;
            this.siteOk = siteOk;
            this.dateOk = dateOk;

            // The fields must be set before the display and panel setup below, since those read
            // siteOk, dateOk and vehCode.
            InitializeComponent();

            // The icon is replaced only when one is configured; otherwise the form keeps its
            // default icon.
            if (ClientSettings.AppIcon != null)
            this.Icon = VelvoVex.ClientSettings.AppIcon;
            this.StartPosition = FormStartPosition.CenterScreen;

            // These three calls write to controls, so they must come after InitializeComponent has
            // created them.
            this.SetVehicleDisplayFields();
            this.SetSitePanelVisibility();
            this.SetDateLeftPanelVisibility();   
         
        }

        /// <summary>
        /// True when either box is ticked; this is what decides whether CommitVehicleChange writes
        /// anything.
        /// </summary>
        public bool VehicleChangeRequested
        {
            get
            {
                if (this.ReinstateVehicle)
                    return true;
                if (this.MoveSite)
                    return true;
                
                return false;
            }
        }

        public bool ReinstateVehicle
        {
            get
            {
                // There is no stored copy, so this value changes as soon as the user ticks or
                // clears the box.
                return rtReinstateVehicle.Checked;
            }
        }

        public bool MoveSite
        {
            get
            {
                return rtMoveSite.Checked;

            }
        }



        /// <summary>
        /// Checks Data/Status of a vehicle
        /// </summary>
        public static bool PerformCheck(VelvoVex.SQL.SqlConnection sqlCon, string vehCode)
        {
            string sql;
            bool siteOk = false;
            bool dateOk = false;
            int lk_site = 0;
            // The value starts as null, so a vehicle with no row is treated as not having left.
            VelvoVex.rrNullableDateTime dateLeft = rrNullableDateTime.Null;

            sql = "SELECT lk_site, date_left FROM ";
            sql += "LKVEHSIT ";
            sql += "WHERE lk_company = " + SqlFunc.SqlValue(TM.Settings.tmCompany.CompanyCode);
            sql +=  " AND lk_veh = " + SqlFunc.SqlValue(vehCode);
            // Only the first row is read; any further rows for the same company and vehicle are
            // ignored.
            rrDbDataReader dr = sqlCon.Query(sql);
            // With no LKVEHSIT row, lk_site stays 0 and dateLeft stays null, so the date check
            // passes and site access alone decides whether the dialog opens.
            if (dr.Read())
            {
                lk_site = dr.GetInt32(0);
                dateLeft = new rrNullableDateTime(dr[1]);
            }
            dr.Close();
            // When there is no row, access is tested for site 0. The outcome then depends entirely
            // on the session's access rules.
            siteOk = tmSession.AccessRights.HasAccessToLkSite(lk_site);
            dateOk = DateLeftOk(dateLeft);
            // The dialog opens only when the site is out of reach or the leaving date is past; a
            // vehicle with neither problem passes silently.
            if ((!siteOk) || (!dateOk))
            {
                VehicleStatusCheck form = new VehicleStatusCheck(sqlCon, vehCode, siteOk, dateOk);
                // ShowDialog blocks until the form closes, so any change the user makes is already
                // committed when PerformCheck continues.
                form.ShowDialog();
            }
            // PerformCheck returns false on every path, even after the dialog saves a change, so a
            // caller cannot learn from the result whether anything was altered.
            return false;

        }

        /// <summary>
        /// The time part of the leaving date is kept, so any time today is at or after today's
        /// midnight and passes. A leaving date of yesterday at 23:59 is below today's midnight and
        /// fails.
        /// </summary>
        static bool DateLeftOk(VelvoVex.rrNullableDateTime dateLeft)
        {
            // A null leaving date means the vehicle has not left its site.
            if (dateLeft.IsNull)
                return true;
            // Only the date part of today counts, so a vehicle that leaves today is still
            // accepted; it fails from tomorrow on.
            if (dateLeft.Value >= DateTime.Now.Date)
                return true;
            return false;

        }

        /// <summary>
        /// The inner join needs matching rows in all three tables. A vehicle with no LKVEHSIT row,
        /// or whose site has no STDSITE row for the company, returns nothing and leaves every box
        /// empty.
        /// </summary>
        private void SetVehicleDisplayFields()
        {
          string sql;
          sql = "SELECT VEHICLE.veh_reg, VEHICLE.veh_make, VEHICLE.veh_model, STDSITE.site_name, LKVEHSIT.date_left, LKVEHSIT.comment ";
          sql += "FROM ";
          sql += "VEHICLE, LKVEHSIT, STDSITE WHERE LKVEHSIT.lk_company = STDSITE.lk_company AND LKVEHSIT.lk_site = STDSITE.lk_site AND VEHICLE.VEH_CODE =LKVEHSIT.LK_VEH ";
          sql +="AND LKVEHSIT.lk_company = " + SqlFunc.SqlValue(TM.Settings.tmCompany.CompanyCode);
          sql +=  " AND lk_veh = " + SqlFunc.SqlValue(vehCode);

          rrDbDataReader dr = sqlCon.Query(sql);
          // Each row overwrites the text boxes, so if the join returns more than one row, the last
          // one is shown.
          while (dr.Read())
          {
              rtVehReg.Text = dr.GetString(0);//veh_reg;
              rtVehMake.Text = dr.GetString(1);// veh_make;
              rtVehModel.Text = dr.GetString(2);//veh_model;
              rtSiteName.Text = dr.GetString(3);//site_name;
              // The leaving date and the comment are checked for DBNull; the text box stays empty
              // when either is null.
              if (!dr.IsDBNull(4))
              {
                  // ToString uses the current culture's default date and time format, so the text
                  // shown depends on the machine's regional settings.
                  rtDateLeft.Text = dr.GetDateTime(4).ToString();

              }
              rtComment.Text = dr.IsDBNull(5) ? string.Empty : dr.GetString(5);
          }

          dr.Close();
        }

        /// <summary>
        /// The Close button both validates and saves. Shutting the window from its title bar does
        /// not raise this handler, so nothing is committed that way.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers the database work. The finally block restores the default
                // cursor on every exit, including the early return when no site is picked.
                this.Cursor = Cursors.WaitCursor;
                if (this.MoveSite)
                {
                    // The site list is built with a blank entry as its first choice; an empty
                    // ItemValue means no site was picked, and the dialog stays open.
                    if (((RTComboBoxItem)rtSites.SelectedItem).ItemValue == string.Empty)
                    {
                        MessageBox.Show("Please select a Site");
                        return;
                    }
                }
                this.CommitVehicleChange();
                this.Close();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        void CommitVehicleChange()
        {

            // If neither box is ticked, Close just shuts the dialog without touching the database.
            if (!this.VehicleChangeRequested)
                return;

            // The record is chosen by vehicle code and company code, the same pair the queries
            // above filter on.
            rrDbFilterCollection filters = new rrDbFilterCollection(this.sqlCon);
            filters.Add("veh_code", vehCode, "tg_vehicle");
            filters.Add("comp_code", TM.Settings.tmCompany.CompanyCode, "tg_vehicle");
            rrDataObjectVehicle vehicle = new rrDataObjectVehicle(this.sqlCon, filters,false);
            // The vehicle record is opened for editing; if another user holds the lock, nothing is
            // changed and the dialog still closes.
            if (!vehicle.GotLock)
            {
                MessageBox.Show("Unable to update this vehicle as another user currently has edit privileges.");
                return;
            }

            // Both changes may be made together, then saved in one DbCommit.
            if (this.ReinstateVehicle)
            {
                // Setting the leaving date to DBNull makes DateLeftOk pass on the next check.
                vehicle.fDateLeft.Value = System.DBNull.Value;
            }
            if (this.MoveSite)
            {
                RTComboBoxItem selected = (RTComboBoxItem)rtSites.SelectedItem;
                // The site field takes the item's ItemValue string as it is. btClose_Click has
                // already rejected the blank entry, so the value is not empty here.
                vehicle.fLkSite.Value = selected.ItemValue;
            }
            vehicle.DbCommit();

        }

        private void SetSitePanelVisibility()
        {
            if (!siteOk)
            {
                // The combo is filled only when site access failed, since its panel is hidden in
                // every other case.
                RTComboBoxItem.ConfigureComboBox(this.rtSites);
                // Once the DataSource is bound, the first entry in the list is selected. Unless
                // the user picks another entry, that first entry is the one btClose_Click checks.
                this.rtSites.DataSource = TM.Settings.TMComboLists.SiteList(this.sqlCon,true);

            }
            // Each warning panel shows only for its own failed check, so the user sees just the
            // problems found.
            this.rtTsPanel1.Visible = !siteOk;

        }

        private void SetDateLeftPanelVisibility()
        {
            // Both warning panels dock to the top, so a hidden panel takes no space and the other
            // one moves up into its place.
            this.rtTsPanel2.Visible = !dateOk;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. The title and info labels sit at the top, the detail group on
        /// the left and the Close button in the bottom panel. The two warning panels sit on the
        /// right and start hidden until the visibility methods run. The minimum size stops the form
        /// from shrinking below the laid-out controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btClose = new System.Windows.Forms.Button();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.gbVehicle = new System.Windows.Forms.GroupBox();
            this.rtComment = new System.Windows.Forms.TextBox();
            this.lbComment = new System.Windows.Forms.Label();
            this.rtDateLeft = new System.Windows.Forms.TextBox();
            this.lbDateLeft = new System.Windows.Forms.Label();
            this.rtSiteName = new System.Windows.Forms.TextBox();
            this.lbSiteName = new System.Windows.Forms.Label();
            this.rtVehModel = new System.Windows.Forms.TextBox();
            this.lbVehModel = new System.Windows.Forms.Label();
            this.rtVehMake = new System.Windows.Forms.TextBox();
            this.lbVehMake = new System.Windows.Forms.Label();
            this.rtVehReg = new System.Windows.Forms.TextBox();
            this.lbVehReg = new System.Windows.Forms.Label();
            this.rtTsPanel2 = new TM.Settings.RTPanel();
            this.rtReinstateVehicle = new System.Windows.Forms.CheckBox();
            this.lbDateLeftWarning = new System.Windows.Forms.Label();
            this.rtTsPanel1 = new TM.Settings.RTPanel();
            this.rtSites = new System.Windows.Forms.ComboBox();
            this.rtMoveSite = new System.Windows.Forms.CheckBox();
            this.lbSiteWarning = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.gbVehicle.SuspendLayout();
            this.rtTsPanel2.SuspendLayout();
            this.rtTsPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(708, 40);
            this.lbTitle.TabIndex = 9;
            this.lbTitle.Text = "Vehicle Status Check";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 342);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(708, 50);
            this.pnlBottom.TabIndex = 10;
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.Location = new System.Drawing.Point(607, 15);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(89, 23);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.gbVehicle);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 65);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(250, 277);
            this.pnlLeft.TabIndex = 11;
            // 
            // gbVehicle
            // 
            this.gbVehicle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbVehicle.Controls.Add(this.rtComment);
            this.gbVehicle.Controls.Add(this.lbComment);
            this.gbVehicle.Controls.Add(this.rtDateLeft);
            this.gbVehicle.Controls.Add(this.lbDateLeft);
            this.gbVehicle.Controls.Add(this.rtSiteName);
            this.gbVehicle.Controls.Add(this.lbSiteName);
            this.gbVehicle.Controls.Add(this.rtVehModel);
            this.gbVehicle.Controls.Add(this.lbVehModel);
            this.gbVehicle.Controls.Add(this.rtVehMake);
            this.gbVehicle.Controls.Add(this.lbVehMake);
            this.gbVehicle.Controls.Add(this.rtVehReg);
            this.gbVehicle.Controls.Add(this.lbVehReg);
            this.gbVehicle.Location = new System.Drawing.Point(12, 3);
            this.gbVehicle.Name = "gbVehicle";
            this.gbVehicle.Size = new System.Drawing.Size(232, 268);
            this.gbVehicle.TabIndex = 3;
            this.gbVehicle.TabStop = false;
            this.gbVehicle.Text = "Vehicle Details";
            // 
            // rtComment
            // 
            this.rtComment.Location = new System.Drawing.Point(9, 235);
            this.rtComment.Name = "rtComment";
            this.rtComment.ReadOnly = true;
            this.rtComment.Size = new System.Drawing.Size(217, 21);
            this.rtComment.TabIndex = 13;
            // 
            // lbComment
            // 
            this.lbComment.AutoSize = true;
            this.lbComment.Location = new System.Drawing.Point(6, 219);
            this.lbComment.Name = "lbComment";
            this.lbComment.Size = new System.Drawing.Size(82, 13);
            this.lbComment.TabIndex = 12;
            this.lbComment.Text = "Site Comment";
            // 
            // rtDateLeft
            // 
            this.rtDateLeft.Location = new System.Drawing.Point(9, 195);
            this.rtDateLeft.Name = "rtDateLeft";
            this.rtDateLeft.ReadOnly = true;
            this.rtDateLeft.Size = new System.Drawing.Size(217, 21);
            this.rtDateLeft.TabIndex = 11;
            // 
            // lbDateLeft
            // 
            this.lbDateLeft.AutoSize = true;
            this.lbDateLeft.Location = new System.Drawing.Point(6, 179);
            this.lbDateLeft.Name = "lbDateLeft";
            this.lbDateLeft.Size = new System.Drawing.Size(88, 13);
            this.lbDateLeft.TabIndex = 10;
            this.lbDateLeft.Text = "Date Left Site";
            // 
            // rtSiteName
            // 
            this.rtSiteName.Location = new System.Drawing.Point(9, 155);
            this.rtSiteName.Name = "rtSiteName";
            this.rtSiteName.ReadOnly = true;
            this.rtSiteName.Size = new System.Drawing.Size(217, 21);
            this.rtSiteName.TabIndex = 9;
            // 
            // lbSiteName
            // 
            this.lbSiteName.AutoSize = true;
            this.lbSiteName.Location = new System.Drawing.Point(6, 139);
            this.lbSiteName.Name = "lbSiteName";
            this.lbSiteName.Size = new System.Drawing.Size(34, 13);
            this.lbSiteName.TabIndex = 8;
            this.lbSiteName.Text = "Site";
            // 
            // rtVehModel
            // 
            this.rtVehModel.Location = new System.Drawing.Point(9, 115);
            this.rtVehModel.Name = "rtVehModel";
            this.rtVehModel.ReadOnly = true;
            this.rtVehModel.Size = new System.Drawing.Size(217, 21);
            this.rtVehModel.TabIndex = 7;
            // 
            // lbVehModel
            // 
            this.lbVehModel.AutoSize = true;
            this.lbVehModel.Location = new System.Drawing.Point(6, 99);
            this.lbVehModel.Name = "lbVehModel";
            this.lbVehModel.Size = new System.Drawing.Size(33, 13);
            this.lbVehModel.TabIndex = 6;
            this.lbVehModel.Text = "Model";
            // 
            // rtVehMake
            // 
            this.rtVehMake.Location = new System.Drawing.Point(9, 75);
            this.rtVehMake.Name = "rtVehMake";
            this.rtVehMake.ReadOnly = true;
            this.rtVehMake.Size = new System.Drawing.Size(217, 21);
            this.rtVehMake.TabIndex = 5;
            // 
            // lbVehMake
            // 
            this.lbVehMake.AutoSize = true;
            this.lbVehMake.Location = new System.Drawing.Point(6, 59);
            this.lbVehMake.Name = "lbVehMake";
            this.lbVehMake.Size = new System.Drawing.Size(43, 13);
            this.lbVehMake.TabIndex = 4;
            this.lbVehMake.Text = "Make";
            // 
            // rtVehReg
            // 
            this.rtVehReg.Location = new System.Drawing.Point(9, 35);
            this.rtVehReg.Name = "rtVehReg";
            this.rtVehReg.ReadOnly = true;
            this.rtVehReg.Size = new System.Drawing.Size(217, 21);
            this.rtVehReg.TabIndex = 3;
            // 
            // lbVehReg
            // 
            this.lbVehReg.AutoSize = true;
            this.lbVehReg.Location = new System.Drawing.Point(6, 19);
            this.lbVehReg.Name = "lbVehReg";
            this.lbVehReg.Size = new System.Drawing.Size(80, 13);
            this.lbVehReg.TabIndex = 2;
            this.lbVehReg.Text = "Registration";
            // 
            // rtTsPanel2
            // 
            this.rtTsPanel2.BackgroundGradient = true;
            this.rtTsPanel2.BackgroundGradientColourFrom = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.rtTsPanel2.BackgroundGradientColourTo = System.Drawing.Color.MistyRose;
            this.rtTsPanel2.BackgroundGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.rtTsPanel2.Controls.Add(this.rtReinstateVehicle);
            this.rtTsPanel2.Controls.Add(this.lbDateLeftWarning);
            this.rtTsPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtTsPanel2.Location = new System.Drawing.Point(250, 65);
            this.rtTsPanel2.Name = "rtTsPanel2";
            this.rtTsPanel2.Size = new System.Drawing.Size(458, 120);
            this.rtTsPanel2.TabIndex = 12;
            this.rtTsPanel2.Visible = false;
            // 
            // rtReinstateVehicle
            // 
            this.rtReinstateVehicle.AutoSize = true;
            this.rtReinstateVehicle.BackColor = System.Drawing.Color.Transparent;
            this.rtReinstateVehicle.Location = new System.Drawing.Point(44, 62);
            this.rtReinstateVehicle.Name = "rtReinstateVehicle";
            this.rtReinstateVehicle.Size = new System.Drawing.Size(147, 17);
            this.rtReinstateVehicle.TabIndex = 2;
            this.rtReinstateVehicle.Text = "Reinstate this vehicle";
            this.rtReinstateVehicle.UseVisualStyleBackColor = false;
            // 
            // lbDateLeftWarning
            // 
            this.lbDateLeftWarning.BackColor = System.Drawing.Color.Transparent;
            this.lbDateLeftWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbDateLeftWarning.Font = new System.Drawing.Font("Tahoma", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDateLeftWarning.ForeColor = System.Drawing.Color.Red;
            this.lbDateLeftWarning.Location = new System.Drawing.Point(0, 0);
            this.lbDateLeftWarning.Name = "lbDateLeftWarning";
            this.lbDateLeftWarning.Size = new System.Drawing.Size(458, 45);
            this.lbDateLeftWarning.TabIndex = 1;
            this.lbDateLeftWarning.Text = "This vehicle has left its site.";
            this.lbDateLeftWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rtTsPanel1
            // 
            this.rtTsPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.rtTsPanel1.BackgroundGradient = true;
            this.rtTsPanel1.BackgroundGradientColourFrom = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.rtTsPanel1.BackgroundGradientColourTo = System.Drawing.Color.MistyRose;
            this.rtTsPanel1.BackgroundGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.rtTsPanel1.Controls.Add(this.rtSites);
            this.rtTsPanel1.Controls.Add(this.rtMoveSite);
            this.rtTsPanel1.Controls.Add(this.lbSiteWarning);
            this.rtTsPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtTsPanel1.Location = new System.Drawing.Point(250, 185);
            this.rtTsPanel1.Name = "rtTsPanel1";
            this.rtTsPanel1.Size = new System.Drawing.Size(458, 120);
            this.rtTsPanel1.TabIndex = 12;
            this.rtTsPanel1.Visible = false;
            // 
            // rtSites
            // 
            this.rtSites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rtSites.FormattingEnabled = true;
            this.rtSites.Location = new System.Drawing.Point(44, 84);
            this.rtSites.Name = "rtSites";
            this.rtSites.Size = new System.Drawing.Size(225, 21);
            this.rtSites.TabIndex = 4;
            // 
            // rtMoveSite
            // 
            this.rtMoveSite.AutoSize = true;
            this.rtMoveSite.BackColor = System.Drawing.Color.Transparent;
            this.rtMoveSite.Location = new System.Drawing.Point(44, 61);
            this.rtMoveSite.Name = "rtMoveSite";
            this.rtMoveSite.Size = new System.Drawing.Size(145, 17);
            this.rtMoveSite.TabIndex = 3;
            this.rtMoveSite.Text = "Move vehicle to site";
            this.rtMoveSite.UseVisualStyleBackColor = false;
            // 
            // lbSiteWarning
            // 
            this.lbSiteWarning.BackColor = System.Drawing.Color.Transparent;
            this.lbSiteWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSiteWarning.Font = new System.Drawing.Font("Tahoma", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSiteWarning.ForeColor = System.Drawing.Color.Red;
            this.lbSiteWarning.Location = new System.Drawing.Point(0, 0);
            this.lbSiteWarning.Name = "lbSiteWarning";
            this.lbSiteWarning.Size = new System.Drawing.Size(458, 45);
            this.lbSiteWarning.TabIndex = 2;
            this.lbSiteWarning.Text = "You do not have access to this vehicle's site.";
            this.lbSiteWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbInfo
            // 
            this.lbInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbInfo.Location = new System.Drawing.Point(0, 40);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(708, 25);
            this.lbInfo.TabIndex = 14;
            this.lbInfo.Text = "The following problems were found with this vehicle.";
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VehicleStatusCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 392);
            this.Controls.Add(this.rtTsPanel1);
            this.Controls.Add(this.rtTsPanel2);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.lbTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(714, 418);
            this.Name = "VehicleStatusCheck";
            this.Text = "Vehicle Status Check";
            this.pnlBottom.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.gbVehicle.ResumeLayout(false);
            this.gbVehicle.PerformLayout();
            this.rtTsPanel2.ResumeLayout(false);
            this.rtTsPanel2.PerformLayout();
            this.rtTsPanel1.ResumeLayout(false);
            this.rtTsPanel1.PerformLayout();
            this.ResumeLayout(false);

        }


    }
}
