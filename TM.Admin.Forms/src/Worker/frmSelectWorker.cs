/*
 * Shows a modal dialog that lets the user filter the member table and pick one worker, returning
 * its MEMBERID through the constructor's out parameter. The constructor builds the grid, the
 * filter combos and the event wiring, then blocks in ShowDialog until a row is chosen or the
 * dialog is cancelled. Every filter change reruns RefreshList, which rebuilds one SQL statement
 * from the filter controls and session access rights and reloads memberTable, the table behind the
 * grid's view. Choosing a row stores its MEMBERID in selectedMemCode and closes the form. Users
 * whose access rights mark them as workers skip the dialog and get their own code.
 */
namespace TM.Admin.Forms.Worker
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using VelvoVex;
	using VelvoVex.SQL;
	using VelvoVex.Controls.DataGridCtrl;
	using VelvoVex.Controls.MessageBox;
	using VelvoVex.Controls.LookupCtrl;
	using VelvoVex.SQL.Data;
	using TM.Settings;

	/// <summary>
	/// Lets the user pick a worker from a filtered list
	/// </summary>
	public class frmSelectWorker : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used only as the number in the query's FAST hint, so it is not a cap on how many rows
		/// come back.
		/// </summary>
		int maxRecords=100;        
	#region Constructor & Destructor
		/// <summary>
		/// Same as the full constructor with chartMode false, so site and department limits always
		/// apply.
		/// </summary>
		public frmSelectWorker(SqlConnection sqlCon, out int lkMemCode) : 
			this(sqlCon, false, out lkMemCode)
		{
		}

		/// <summary>
		/// All work, including showing the dialog, happens here, so the out value is ready as soon
		/// as the constructor returns.
		/// </summary>
		public frmSelectWorker(SqlConnection sqlCon, 
				bool chartMode, out int lkMemCode)
		{
#region Initialize variables 
			//For the arguments
			this.sqlConnection = sqlCon;
			this.chartMode = chartMode;

			//For inbuilts
            InitializeComponent();

            // Keeps the designer icon when no application icon is configured.
            if (VelvoVex.ClientSettings.AppIcon != null)
            {
                this.Icon = VelvoVex.ClientSettings.AppIcon;
            }
#endregion
#region subroutines to initialize outside componets et al.
			// Custmize form handling things here
            CustomizeForm();
            // Puts focus in the occupation box so typing starts filtering at once.
            txtMemberName.Select();
			//Translate form here
            TranslateForm();
#endregion
			// A worker user gets their own code without seeing the form; everyone else waits here
			// until the dialog closes, and the result is whatever selectedMemCode holds then.
			if (tmSession.AccessRights.IsWorker)
				this.selectedMemCode = tmSession.UserLkMemCode;
			else
				this.ShowDialog();

			lkMemCode = this.selectedMemCode;
		}

		protected override void 
			Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the grid and other controls go with
			// the form's base disposal.
			if( disposing )
			{
                if (components != null)
				{
                    components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	#endregion

	#region Initialize Component
        private void InitializeComponent()
        {
			#region Declarations
			// Declare all controls used in this form here
            grdWorkers = new VelvoVex.Controls.DataGridCtrl.rrDataGrid();
            txtMemberName = new System.Windows.Forms.TextBox();
            cboActiveStatus = new System.Windows.Forms.ComboBox();
            lblActiveStatus = new System.Windows.Forms.Label();
            lblMemberRef = new System.Windows.Forms.Label();
            lblMemberName = new System.Windows.Forms.Label();
            grpFilterOptions = new System.Windows.Forms.GroupBox();
            cboCardStatus = new System.Windows.Forms.ComboBox();
            txtMemberRef = new System.Windows.Forms.TextBox();
            lblCardStatus = new System.Windows.Forms.Label();
            lblDepartment = new System.Windows.Forms.Label();
            cboDepartment = new System.Windows.Forms.ComboBox();
            lblSite = new System.Windows.Forms.Label();
            cboSite = new System.Windows.Forms.ComboBox();
            btnFind = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(grdWorkers)).BeginInit();
            grpFilterOptions.SuspendLayout();
            this.SuspendLayout();
			#endregion

			#region Form
			//
			// grdWorkers
			//
            this.grdWorkers.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.grdWorkers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdWorkers.CaptionVisible = false;
            this.grdWorkers.DataMember = "";
            this.grdWorkers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdWorkers.Location = new System.Drawing.Point(0, 113);
            this.grdWorkers.MouseRowTracker = true;
            this.grdWorkers.Name = "grdWorkers";
            this.grdWorkers.PreferredRowHeight = 17;
            this.grdWorkers.ReadOnly = true;
            this.grdWorkers.RowHeadersVisible = false;
            this.grdWorkers.RowOpenClick = VelvoVex.Controls.DataGridCtrl.RowOpenClicks.Double;
            this.grdWorkers.Size = new System.Drawing.Size(610, 269);
            this.grdWorkers.TabIndex = 13;
            this.grdWorkers.TabStop = false;
            this.grdWorkers.RowSelected += new VelvoVex.Controls.DataGridCtrl.rrDataGridEventHandler(this.grdWorkers_RowSelected);
			//
			// txtMemberName
			//
            this.txtMemberName.Location = new System.Drawing.Point(118, 41);
            this.txtMemberName.Name = "txtMemberName";
            this.txtMemberName.Size = new System.Drawing.Size(160, 21);
            this.txtMemberName.TabIndex = 4;
            this.txtMemberName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // cboActiveStatus
            // 
            this.cboActiveStatus.Location = new System.Drawing.Point(118, 17);
            this.cboActiveStatus.Name = "cboActiveStatus";
            this.cboActiveStatus.Size = new System.Drawing.Size(160, 21);
            this.cboActiveStatus.TabIndex = 2;
            // 
            // lblActiveStatus
            // 
            this.lblActiveStatus.Location = new System.Drawing.Point(6, 17);
            this.lblActiveStatus.Name = "lblActiveStatus";
            this.lblActiveStatus.Size = new System.Drawing.Size(112, 20);
            this.lblActiveStatus.TabIndex = 1;
            this.lblActiveStatus.Text = "Active status";
            this.lblActiveStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblMemberRef
			//
            this.lblMemberRef.Location = new System.Drawing.Point(6, 65);
            this.lblMemberRef.Name = "lblMemberRef";
            this.lblMemberRef.Size = new System.Drawing.Size(112, 20);
            this.lblMemberRef.TabIndex = 5;
            this.lblMemberRef.Text = "Add worker card";
            this.lblMemberRef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblMemberName
			//
            this.lblMemberName.Location = new System.Drawing.Point(6, 41);
            this.lblMemberName.Name = "lblMemberName";
            this.lblMemberName.Size = new System.Drawing.Size(112, 20);
            this.lblMemberName.TabIndex = 3;
            this.lblMemberName.Text = "Occupation";
            this.lblMemberName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// grpFilterOptions
			//
            this.grpFilterOptions.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.grpFilterOptions.Controls.Add(this.cboCardStatus);
            this.grpFilterOptions.Controls.Add(this.lblActiveStatus);
            this.grpFilterOptions.Controls.Add(this.txtMemberRef);
            this.grpFilterOptions.Controls.Add(this.txtMemberName);
            this.grpFilterOptions.Controls.Add(this.lblCardStatus);
            this.grpFilterOptions.Controls.Add(this.cboActiveStatus);
            this.grpFilterOptions.Controls.Add(this.lblDepartment);
            this.grpFilterOptions.Controls.Add(this.lblMemberRef);
            this.grpFilterOptions.Controls.Add(this.cboDepartment);
            this.grpFilterOptions.Controls.Add(this.lblMemberName);
            this.grpFilterOptions.Controls.Add(this.lblSite);
            this.grpFilterOptions.Controls.Add(this.cboSite);
            this.grpFilterOptions.Location = new System.Drawing.Point(12, 12);
            this.grpFilterOptions.Name = "grpFilterOptions";
            this.grpFilterOptions.Size = new System.Drawing.Size(586, 95);
            this.grpFilterOptions.TabIndex = 0;
            this.grpFilterOptions.TabStop = false;
            this.grpFilterOptions.Text = "Worker";
			//
			// cboCardStatus
			//
            this.cboCardStatus.Location = new System.Drawing.Point(414, 65);
            this.cboCardStatus.Name = "cboCardStatus";
            this.cboCardStatus.Size = new System.Drawing.Size(160, 21);
            this.cboCardStatus.TabIndex = 12;
			//
			// txtMemberRef
			//
            this.txtMemberRef.Location = new System.Drawing.Point(118, 65);
            this.txtMemberRef.Name = "txtMemberRef";
            this.txtMemberRef.Size = new System.Drawing.Size(160, 21);
            this.txtMemberRef.TabIndex = 6;
            this.txtMemberRef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
			//
			// lblCardStatus
			//
            this.lblCardStatus.Location = new System.Drawing.Point(302, 65);
            this.lblCardStatus.Name = "lblCardStatus";
            this.lblCardStatus.Size = new System.Drawing.Size(112, 20);
            this.lblCardStatus.TabIndex = 11;
            this.lblCardStatus.Text = "Add worker cards";
            this.lblCardStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblDepartment
			//
            this.lblDepartment.Location = new System.Drawing.Point(302, 41);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(112, 20);
            this.lblDepartment.TabIndex = 9;
            this.lblDepartment.Text = "Worker status";
            this.lblDepartment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// cboDepartment
			//
            this.cboDepartment.Location = new System.Drawing.Point(414, 41);
            this.cboDepartment.Name = "cboDepartment";
            this.cboDepartment.Size = new System.Drawing.Size(160, 21);
            this.cboDepartment.TabIndex = 10;
			//
			// lblSite
			//
            this.lblSite.Location = new System.Drawing.Point(302, 17);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(112, 20);
            this.lblSite.TabIndex = 7;
            this.lblSite.Text = "Site";
            this.lblSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// cboSite
			//
            this.cboSite.Location = new System.Drawing.Point(414, 17);
            this.cboSite.Name = "cboSite";
            this.cboSite.Size = new System.Drawing.Size(160, 21);
            this.cboSite.TabIndex = 8;
			//
			// btnFind
			//
            this.btnFind.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnFind.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFind.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnFind.Location = new System.Drawing.Point(402, 390);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(88, 23);
            this.btnFind.TabIndex = 14;
            this.btnFind.Text = "&Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			//
			// btnCancel
			//
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCancel.Location = new System.Drawing.Point(506, 390);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// frmSelectWorker
			//
            this.AcceptButton = this.btnFind;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(610, 420);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.grpFilterOptions);
            this.Controls.Add(this.grdWorkers);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(618, 454);
            this.Name = "frmSelectWorker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Worker";
            ((System.ComponentModel.ISupportInitialize)(grdWorkers)).EndInit();
            grpFilterOptions.ResumeLayout(false);
            grpFilterOptions.PerformLayout();
            this.ResumeLayout(false);

			#endregion
        }
        #endregion

		#region Custom Code

        /// <summary>
        /// Order matters: InitializeList must create memberTable before the column styles map to
        /// its name, and the handlers are attached last so that binding and preselecting the combos
        /// does not fire a query for each change.
        /// </summary>
        private void CustomizeForm()
        {
			//Initialize list
            InitializeList();
			
			//Initialize filter search
            InitializeFilters();

			//Initialize event handling
            InitializeEventHandlers();
        }

        /// <summary>
        /// Attached only after the combos are bound, so this RefreshList call is the one initial
        /// load.
        /// </summary>
        private void InitializeEventHandlers() { 
            cboActiveStatus.SelectedIndexChanged += new EventHandler(cboActiveStatus_SelectedIndexChanged);
            txtMemberRef.TextChanged += new EventHandler(txtMemberRef_TextChanged);
            txtMemberName.TextChanged += new EventHandler(txtMemberName_TextChanged);
            cboSite.SelectedIndexChanged += new EventHandler(cboSite_SelectedIndexChanged);
            cboDepartment.SelectedIndexChanged += new EventHandler(cboDepartment_SelectedIndexChanged);
            cboCardStatus.SelectedIndexChanged += new EventHandler(cboCardStatus_SelectedIndexChanged);

            //Initial FindClick
            RefreshList();
		}

        /// <summary>
        /// The "strAny" text labels the leading entry of each optional filter, whose value is
        /// empty; RefreshList adds no condition for an empty value.
        /// </summary>
        private void InitializeFilters()		
        {
            StaticLists sites = new StaticLists(this.sqlConnection);
            string textAll = VelvoVex.Language.GetText(Name, "strAny");            
            
			//Active status
            RTComboBoxItem.ConfigureComboBox(this.cboActiveStatus);
            // Active status has no "any" entry; it starts on "A" and RefreshList filters on that
            // code.
            RTComboBoxItem[] activeStats = sites.GetItemList("ACTIVESTATUS");
            this.cboActiveStatus.DataSource = activeStats;
            this.cboActiveStatus.SelectedIndex = RTComboBoxItem.GetItemIndex(activeStats, "A");
			
			//Site
            RTComboBoxItem.ConfigureComboBox(this.cboSite);
            // The third argument appears to add the leading "any" entry, so index 0 means no site
            // filter; chartMode is passed on to the list builder.
            this.cboSite.DataSource = TMComboLists.SiteList(this.sqlConnection, chartMode, true, textAll);
            this.cboSite.SelectedIndex = 0;

			//Worker status
            RTComboBoxItem.ConfigureComboBox(this.cboDepartment);
            this.cboDepartment.DataSource = TMComboLists.DepartmentList(
                sqlConnection, chartMode, true, textAll);
            this.cboDepartment.SelectedIndex = 0;
			
			//Worker card status
            System.Collections.Generic.List<RTComboBoxItem> ItemList = 
                new System.Collections.Generic.List<RTComboBoxItem>();
            // Built by hand because the static card status list has no "any" entry; the empty key
            // at index 0 means all card statuses.
            ItemList.Add(new RTComboBoxItem(string.Empty, textAll));
            ItemList.AddRange(sites.GetItemList("CARDSTATUS"));
            RTComboBoxItem.ConfigureComboBox(this.cboCardStatus);
            this.cboCardStatus.DataSource = ItemList; 
            this.cboCardStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// The view blocks new, edit and delete, so the grid is only for browsing and picking.
        /// </summary>
        private void InitializeList()
        {
			//Set Data source
            this.memberTable = new DataTable("TM_MEMBER");
            this.memberView = new rrDataView(this.memberTable);
            this.memberView.AllowNew = false;
            this.memberView.AllowEdit = false;
            this.memberView.AllowDelete = false;
            this.grdWorkers.SetDataView(this.memberView);
			//Set column configuration
            InitializeColumnStyles();
		}

        private void cboActiveStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            RefreshList();
		}

        private void txtMemberRef_TextChanged(object sender, System.EventArgs e)
        {
            RefreshList();
		}

        private void txtMemberName_TextChanged(object sender, System.EventArgs e)
        {
            RefreshList();
		}

        private void cboSite_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            RefreshList();
		}

        private void cboDepartment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            RefreshList();
		}

        private void cboCardStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            RefreshList();
		}

		/// <summary>
		/// initializes the column styles.
		/// </summary>
        private void InitializeColumnStyles()
        {
            // Column labels and widths come from the database setup through clsDbSetup; each
            // column style's mapping name must equal a column name returned by RefreshList's
            // SELECT.
            VelvoVex.SQL.Data.clsDbSetup di = new VelvoVex.SQL.Data.clsDbSetup(sqlConnection);
			
            DataGridTableStyle ts = new System.Windows.Forms.DataGridTableStyle();
            ts.MappingName = memberTable.TableName;       // maps to the data's table name
            ts.ReadOnly = true;
            ts.RowHeadersVisible = false;
            ts.AllowSorting = true;
			
			//MEMBERID: Hide first column. it is used only to read data
            DataGridColumnStyle cs;
            // MEMBERID is kept at width 0 instead of left out, because CopySelectedRow reads it
            // from the view by name.
            RRColumnDetails cn = di.GetRRColumnSetup("MEMBERID", "MEMBERID"); 
            cs = CreateColumnStyle(cn, "MEMBERID");
            cs.Width = 0;
            ts.GridColumnStyles.Add(cs);

			//MEMBERREF
            cn = di.GetRRColumnSetup("MEMBERREF", "MEMBERID");
            ts.GridColumnStyles.Add(CreateColumnStyle(cn, "MEMBERREF"));

			//MEMBERNAME
            cn = di.GetRRColumnSetup("MEMBERNAME", "MEMBERID");
            ts.GridColumnStyles.Add(CreateColumnStyle(cn, "MEMBERNAME"));

			//SITENAME
            cn = di.GetRRColumnSetup("TM_SITE.SITENAME", "MEMBERID");
            ts.GridColumnStyles.Add(CreateColumnStyle(cn, "SITENAME"));

			//DEPARTMENTNAME
            cn = di.GetRRColumnSetup(
                    "TM_DEPARTMENT.DEPARTMENTNAME", 
                    "LC_MEMBERSTATUS.LKMEMSTATUSDESC");
            ts.GridColumnStyles.Add(CreateColumnStyle(cn, "DEPARTMENTNAME"));

			//MEMBERSTATUS
            cn = di.GetRRColumnSetup("LC_MEMBERSTATUS.LKMEMSTATUSLDESC",
				"LC_MEMBERSTATUS.LKMEMSTATUSDESC");
            cs = CreateColumnStyle(cn, "LC_MEMBERSTATUS.LKMEMSTATUSLDESC");
            // The setup key is table-qualified, but the query returns the bare column name, so the
            // mapping is reset to match it.
            cs.MappingName = "LKMEMSTATUSLDESC";
            ts.GridColumnStyles.Add(cs);
			
			//Last Clocked
            cn = di.GetRRColumnSetup("LASTCLOCKED", "MEMBERID");
            ts.GridColumnStyles.Add(CreateColumnStyle(cn, "LASTCLOCKED"));
			
			//Clear collection and add the new tablestyle again.
            this.grdWorkers.TableStyles.Clear();
            // Clearing first leaves this as the only style for the grid.
            this.grdWorkers.TableStyles.Add(ts);
		}

        private DataGridColumnStyle CreateColumnStyle(RRColumnDetails cn, string mappingName)
        {
            // A plain text column for every field; a null value shows as blank.
            DataGridColumnStyle cs = new DataGridTextBoxColumn();
            cs.MappingName = mappingName;
            cs.HeaderText = cn.Label;
            cs.Width = cn.ColumnWidth;
            cs.NullText = string.Empty;
            cs.ReadOnly = false;
            return cs;
        }

        private void RefreshList()
        {
            // Early filter events can arrive before memberTable exists or before the active status
            // combo has a value; both cases just skip the query.
            if (this.memberTable == null)
                return;
            if (this.cboActiveStatus.SelectedValue == null)
                return;
			
			//Refresh
            this.memberTable.Clear();

			//Default statement with generic where parameters
            string strSQL;
            
			string selectedActiveStatus = this.cboActiveStatus.SelectedValue.ToString();
            
			strSQL = "SELECT TM_MEMBER.MEMBERID, MEMBERREF, TM_MEMBER.MEMBERNAME, "
                + "TM_SITE.SITENAME, TM_DEPARTMENT.DEPARTMENTNAME, "
                + "LC_MEMBERSTATUS.LKMEMSTATUSLDESC, ";
            
			// LASTCLOCKED is blank when there is no clock-on date; otherwise it joins the
			// clocked-on or clocked-out text, the date in style 13 cut to 26 characters, the
			// translated "by" word and the company name, with null date or company parts giving
			// empty text.
			strSQL += "CASE WHEN TM_MEMBER.CLOCKONDATE IS NULL THEN '' ";
            
			strSQL += "ELSE CASE ";

			// Translated strings are escaped because they are placed inside quoted SQL literals.
			strSQL = strSQL + "WHEN (TM_MEMBER.CLOCKEDON=1) THEN '" 
				+ SqlFunc.Escape(VelvoVex.Language.GetText(Name, "strClockedOn")) + "'";

			strSQL = strSQL + " WHEN (TM_MEMBER.CLOCKEDON=0) THEN '" 
				+ SqlFunc.Escape(VelvoVex.Language.GetText(Name, "strClockedOut")) + "'";

			strSQL = strSQL + " ELSE '' END + ' ' + ISNULL(SUBSTRING(CONVERT(char(27),TM_MEMBER.CLOCKONDATE,13),1,26),'') + ' " 
				+ SqlFunc.Escape(VelvoVex.Language.GetText(Name, "strBy")) + "'";
            
			strSQL += " + ' ' + ISNULL(TM_COMPANY.COMPANYNAME,'') END AS LASTCLOCKED ";

            strSQL += "FROM TM_MEMBER ";

			// Left joins keep members that have no company, department, status or site row; those
			// columns come back null and show blank.
			strSQL += "LEFT OUTER JOIN TM_COMPANY ON TM_MEMBER.COURIERID = TM_COMPANY.COMPANYCODE ";

			strSQL += "LEFT OUTER JOIN TM_DEPARTMENT ON TM_MEMBER.DEPARTMENTCODE=TM_DEPARTMENT.DEPARTMENTCODE "
				+ "LEFT OUTER JOIN LC_MEMBERSTATUS ON TM_MEMBER.MEMBERSTATUS=LC_MEMBERSTATUS.LKMEMSTATUSCODE ";

			strSQL += "LEFT OUTER JOIN TM_SITE ON TM_MEMBER.SITECODE=TM_SITE.SITECODE WHERE (";

			//Company code
            strSQL = strSQL + "TM_MEMBER.COMPANYCODE = '" 
				+ SqlFunc.Escape(tmCompany.CompanyCode.ToString()) + "'";

            // Status code "A" drops members with MEMBERSTATUS 4, "I" keeps only those, and any
            // other code adds no status condition.
            if (selectedActiveStatus != "A")
            {
                if (selectedActiveStatus == "I")
                    strSQL += " AND TM_MEMBER.MEMBERSTATUS = 4";
            }
            else
                strSQL += " AND TM_MEMBER.MEMBERSTATUS <> 4";

            // The typed text is the whole LIKE pattern with no wildcard added here, so "AB"
            // matches only "AB" unless the user types % or _.
            if (this.txtMemberRef.Text != string.Empty)   //Reference
                strSQL += " AND TM_MEMBER.MEMBERREF LIKE '" 
					+ SqlFunc.Escape(this.txtMemberRef.Text) + "'";
            
			if (this.txtMemberName.Text != string.Empty)   //Occupation
                strSQL += " AND TM_MEMBER.MEMBERNAME LIKE '" 
					+ SqlFunc.Escape(this.txtMemberName.Text) + "'";
            
			//If site selected, get only they can see
            if (this.cboSite.SelectedValue != null 
					&& !string.IsNullOrEmpty(this.cboSite.SelectedValue.ToString())) 
					//Site
                strSQL += " AND (TM_MEMBER.SITECODE='"+SqlFunc.Escape(this.cboSite.SelectedValue.ToString())+"')";
			else if (tmSession.AccessRights.LimitedSiteAccess)      //Site
				if (!chartMode || !tmSession.AccessRights.ChartAnyWorker)
					strSQL += " AND "+tmSession.AccessRights.GetSiteAccessInStatement();
			
			// An empty department selection falls back to the session's department range, unless
			// chart mode is on and the user may chart any worker.
			if (this.cboDepartment.SelectedValue != null && !string.IsNullOrEmpty(this.cboDepartment.SelectedValue.ToString()))
				//Department
                strSQL += " AND (TM_MEMBER.DEPARTMENTCODE='"
                    +SqlFunc.Escape(this.cboDepartment.SelectedValue.ToString())+"')";
			else if (tmSession.AccessRights.LimitedDepartmentAccess)
			{
				if (!chartMode || !tmSession.AccessRights.ChartAnyWorker)
				{
					// Both range bounds are inclusive and compared as text, since the codes are
					// quoted.
					strSQL += " AND (TM_MEMBER.DEPARTMENTCODE>='" 
						+ SqlFunc.Escape(tmSession.AccessRights.DepartmentAccessLeft.ToString()) +"')";
					strSQL += " AND (TM_MEMBER.DEPARTMENTCODE<='"
						+ SqlFunc.Escape(tmSession.AccessRights.DepartmentAccessRight.ToString()) +"')";
				}
			}

			//If card status specified, get those only
            if (this.cboCardStatus.SelectedValue != null && !string.IsNullOrEmpty(this.cboCardStatus.SelectedValue.ToString())) 
                strSQL += " AND (TM_MEMBER.CARDSTATUS='" 
                    + SqlFunc.Escape(this.cboCardStatus.SelectedValue.ToString()) + "')";

			// Get up 100 data records
            if (this.txtMemberRef.Text != string.Empty && this.txtMemberName.Text == string.Empty) //For RefNo
				strSQL += ") ORDER BY TM_DEPARTMENT.DEPARTMENTNAME, TM_MEMBER.MEMBERREF "
                    + "OPTION (FORCE ORDER, FAST " + this.maxRecords.ToString() + ")";  
            else
				strSQL += ") ORDER BY TM_DEPARTMENT.DEPARTMENTNAME, TM_MEMBER.MEMBERNAME "
                    + "OPTION (FORCE ORDER, FAST " + this.maxRecords.ToString() + ")";  
			
			//Query
            this.memberTable = this.sqlConnection.QueryAsDataTable(strSQL,this.memberTable);

			//Redo stats are displayed properly first time
            this.grdWorkers.RedoDataSourceStats();
        }		

        /// <summary>
        /// Lets Up and Down move the grid selection while focus stays in a filter box; setting
        /// Handled stops the key from also reaching the text box.
        /// </summary>
        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (sender is TextBox)
                {
                    TextBox textBox = (TextBox)sender;
                    switch(e.KeyCode)
                    {
                        case Keys.Up:
                            grdWorkers.SelectPreviousRecord();
                            textBox.Focus();
                            e.Handled = true;
                            break;
                        case Keys.Down:
                            grdWorkers.SelectNextRecord();
                            textBox.Focus();
                            e.Handled = true;
                            break;
                    }//switch
                }
            }
            catch {}
		}

		/// <summary>
		/// Select the row and close form
		/// </summary>
        private void grdWorkers_RowSelected
			( object _s
				, System.EventArgs _e
				, int incSelecetedRow)
        {
            // Runs on a double-click of a row, as set by RowOpenClick.
            SelectRow(incSelecetedRow);
		}

        private void btnFind_Click(object s, System.EventArgs e)
        {
            // Find is also the AcceptButton, so pressing Enter picks the current grid row.
            int r = grdWorkers.CurrentRow;

            // With no current row and an empty view, r becomes 1; CopySelectedRow then returns
            // false because 1 > 0, and the no-workers message appears.
            if (r < 0 && memberView.Count == 0)
                r = 1;

            SelectRow(r);
		}

        private void btnCancel_Click(object s, System.EventArgs e)
        {
            // Zero is the result the caller gets for a cancelled pick; the Escape key runs this
            // too through CancelButton.
            this.selectedMemCode = 0;
            this.Close();
		}

        /// <summary>
        /// The form stays open after a failed pick, so the user can change the filters and try
        /// again.
        /// </summary>
        private void SelectRow(int incSelecetedRow)
        {
            if (!CopySelectedRow(incSelecetedRow))
            {
                rrMessageBox.Show(
                    VelvoVex.Language.GetText(Name, "msgNoWorkers"));
                return;
            }
            this.Close();
		}

		/// <summary>
		/// Copy selected row's member id
		/// </summary>
		/// <param name="r"></param>
        private bool CopySelectedRow(int r)
        {
            // Returns false for a negative index or one above the view count; a failed MEMBERID
            // read is logged and also returns false, leaving selectedMemCode unchanged.
            if (r < 0) return false;
            if (r > memberView.Count) return false;
            try
            {
                this.selectedMemCode = Convert.ToInt32(memberView[r]["MEMBERID"]);
            }
            catch (Exception ex)
            {
                ClientSettings.Log.LogEvent(ex.Message);
                return false;
            }
            return true;
		}		

        /// <summary>
        /// Each designer text is used as the lookup key for its translation, so changing a label in
        /// InitializeComponent also changes which translation is found.
        /// </summary>
        private void TranslateForm()
        {
            this.Text = VelvoVex.Language.GetText(Name, this.Text);
            this.grpFilterOptions.Text = VelvoVex.Language.GetText(Name, this.grpFilterOptions.Text);
            this.lblActiveStatus.Text = VelvoVex.Language.GetText(Name, this.lblActiveStatus.Text);
            this.lblMemberName.Text = VelvoVex.Language.GetText(Name, this.lblMemberName.Text);
            this.lblMemberRef.Text = VelvoVex.Language.GetText(Name, this.lblMemberRef.Text);
            this.lblSite.Text = VelvoVex.Language.GetText(Name, this.lblSite.Text);
            this.lblDepartment.Text = VelvoVex.Language.GetText(Name, this.lblDepartment.Text);
            this.lblCardStatus.Text = VelvoVex.Language.GetText(Name, this.lblCardStatus.Text);
            this.btnFind.Text = VelvoVex.Language.GetText(Name, this.btnFind.Text);
            this.btnCancel.Text = VelvoVex.Language.GetText(Name, this.btnCancel.Text);
		}

		#endregion

		/// <summary>
		/// Zero unless a row was copied, or the session user's own code for worker users.
		/// </summary>
		private int selectedMemCode;
				
        /// <summary>
        /// When true and the user may chart any worker, the session's site and department limits
        /// are left out of the query.
        /// </summary>
        private bool chartMode;
        private System.Windows.Forms.TextBox txtMemberName;
        private System.Windows.Forms.Label lblMemberRef;
        private System.Windows.Forms.Label lblMemberName;
        private System.Windows.Forms.Label lblSite;
        private System.Windows.Forms.Label lblDepartment;
        private System.Windows.Forms.Label lblCardStatus;
        private System.Windows.Forms.TextBox txtMemberRef;
        private System.Windows.Forms.GroupBox grpFilterOptions;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnCancel;
        private VelvoVex.Controls.DataGridCtrl.rrDataGrid grdWorkers;
        private System.Windows.Forms.Label lblActiveStatus;
        private System.Windows.Forms.ComboBox cboActiveStatus;
        private System.Windows.Forms.ComboBox cboSite;
        private System.Windows.Forms.ComboBox cboDepartment;
        private System.Windows.Forms.ComboBox cboCardStatus;
        private System.ComponentModel.Container components;
        private VelvoVex.SQL.SqlConnection sqlConnection;
        private System.Data.DataTable memberTable;
        private VelvoVex.Controls.DataGridCtrl.rrDataView memberView;
    }
}
