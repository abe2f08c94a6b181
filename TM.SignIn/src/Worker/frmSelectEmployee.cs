/*
 * Shows a touch-keyboard employee search whose results are tiled as selectable tiles, then hands
 * the chosen employee to an options form. Each keystroke copies the keyboard text into the header,
 * runs search() to query up to max_results matching members for the current company and site into
 * the employee list, and calls populateResults() to rebuild the tiles from that list. Resizing or
 * switching full-screen mode re-lays out the header and re-tiles the same list without querying
 * again. The constructor calls ShowDialog itself, so creating the form also shows it modally.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RT=VelvoVex;
using RC=VelvoVex.Controls;
using SQL=VelvoVex.SQL;

namespace TM.SignIn.Worker
{
    public class frmSelectEmployee : FormSignInBase
    {
        /// <summary>
        /// Database link used for every query; it is also passed to each EmployeeSignIn and to the
        /// next form.
        /// </summary>
        private RT.Linkage lk;
        /// <summary>
        /// Results of the latest search; search() replaces it, and populateResults() and
        /// calculateSize() read it.
        /// </summary>
        private ArrayList employee = new ArrayList();
        private string company;
        /// <summary>
        /// Row cap appended to the query as a limit clause.
        /// </summary>
        private int max_results = 30;

        /// <summary>
        /// Percentages of client size used by setAutoLocation to size the header and its controls.
        /// </summary>
        private float header_percent = 9.836f;
        private float header_btn_height_percent = 55.556f;
        private float header_lbl_width_percent = 16.666f;

        private Panel header;
        private RC.TextCtrl.lbl lblResult;
        private RC.Button.rrButton rrButton9;
        private RC.TextCtrl.lbl lblSearch;        
        private Panel panel;
        private TouchKeyboard kb;

        private Container components = null;

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public frmSelectEmployee(RT.Linkage link, FormLoadInfo forminfo, string company)
        {            
            // Controls must exist before FormatForm and FormatControls touch them, and the link
            // must be set before search() queries through it.
            InitializeComponent();

            this.FormatForm(forminfo);
            
            this.company = company;
            this.lk = link;
            this.Text = TM.Settings.tmSettings.ServiceProductName;
                        
            this.FormatControls();

            kb.Height = kb.RecommendedHeight;
            
            // Runs an initial query with the keyboard's empty text, so only the company and site
            // filters apply.
            this.search();
            this.populateResults();

            // Blocks until the form closes, through Cancel or a selection.
            ShowDialog();


        }
        #endregion constructors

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

        #region InitializeComponent

        /// <summary>
        /// Docking follows the order controls are added: kb and header claim the bottom and top
        /// edges first and panel fills what is left.
        /// </summary>
        private void InitializeComponent() 
        {
            this.kb = new TouchKeyboard();
            this.header = new System.Windows.Forms.Panel();
            this.lblResult = new VelvoVex.Controls.TextCtrl.lbl();
            this.lblSearch = new VelvoVex.Controls.TextCtrl.lbl();
            this.rrButton9 = new VelvoVex.Controls.Button.rrButton();
            this.panel = new System.Windows.Forms.Panel();
            this.header.SuspendLayout();
            this.SuspendLayout();
            // 
            // kb
            // 
            this.kb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kb.KeyboardText = "";
            this.kb.Location = new System.Drawing.Point(0, 301);
            this.kb.Name = "kb";
            this.kb.Size = new System.Drawing.Size(595, 181);
            this.kb.TabIndex = 28;
            this.kb.KeyboardTextChanged += new System.EventHandler(this.KeyboardEvent);
            // 
            // header
            // 
            this.header.Controls.Add(this.lblResult);
            this.header.Controls.Add(this.lblSearch);
            this.header.Controls.Add(this.rrButton9);
            this.header.Dock = System.Windows.Forms.DockStyle.Top;
            this.header.Location = new System.Drawing.Point(0, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(595, 39);
            this.header.TabIndex = 29;
            // 
            // lblResult
            // 
            this.lblResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResult.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
            this.lblResult.Location = new System.Drawing.Point(528, 9);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(58, 21);
            this.lblResult.TabIndex = 9;
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSearch
            // 
            this.lblSearch.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
            this.lblSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.6625F);
            this.lblSearch.FontAutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(144, 9);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(230, 21);
            this.lblSearch.TabIndex = 8;
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rrButton9
            // 
            this.rrButton9.BackColor = System.Drawing.SystemColors.Control;
            this.rrButton9.ButtonColour = System.Drawing.SystemColors.Control;
            this.rrButton9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rrButton9.FlatAppearance.BorderSize = 0;
            this.rrButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rrButton9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.45F, System.Drawing.FontStyle.Bold);
            this.rrButton9.FontAutoSize = true;
            this.rrButton9.FontAutoSizePercentage = 45F;
            this.rrButton9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rrButton9.Location = new System.Drawing.Point(10, 9);
            this.rrButton9.Name = "rrButton9";
            this.rrButton9.Size = new System.Drawing.Size(120, 21);
            this.rrButton9.StGeorge = false;
            this.rrButton9.TabIndex = 6;
            this.rrButton9.Text = "Cancel";
            this.rrButton9.UseDefaultScheme = false;
            this.rrButton9.UseVisualStyleBackColor = false;
            this.rrButton9.Click += new System.EventHandler(this.rrButton9_Click);
            // 
            // panel
            // 
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 39);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(595, 262);
            this.panel.TabIndex = 30;
            // 
            // frmSelectEmployee
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(595, 482);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.header);
            this.Controls.Add(this.kb);
            this.MinimumSize = new System.Drawing.Size(504, 448);
            this.Name = "frmSelectEmployee";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmSelectEmployee";
            this.header.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region FormatControls

        /// <summary>
        /// Applies the display colour scheme to the Cancel button and the keyboard keys.
        /// </summary>
        private void FormatControls()
        {
            rrButton9.BackColor = DisplaySettings.ButtonColour;
            rrButton9.ForeColor = DisplaySettings.ButtonTextColour;

            kb.FormatButtons();
        }
        #endregion

        #region KeyboardEvent
        /// <summary>
        /// Fires on each keyboard text change; mirrors the text in the header, then re-queries and
        /// re-tiles.
        /// </summary>
        private void KeyboardEvent(object sender, EventArgs e)
        {
            lblSearch.Text = kb.KeyboardText;

            this.search();

            this.populateResults();
        }

        #endregion

        #region search
        /// <summary>
        /// Builds the member query from the keyboard text, runs it and refills employee with one
        /// EmployeeSignIn per row.
        /// </summary>
        private void search()
        {
            string sql = string.Empty;
            RT.SQL.rrDbDataReader dr;
            EmployeeSignIn esi;

            #region split up the search criteria
            string name = string.Empty;
            string surname = string.Empty;

            // Only the first two space-separated words are used; "ann  lee" splits into "ann", ""
            // and "lee", so the surname filter is skipped.
            string[] arr = kb.KeyboardText.Split(' ');

            name = arr[0];

            if (arr.Length > 1)
            {
                surname = arr[1];
            }
            #endregion

            #region create sql

            // Column order here fixes the reader ordinals 0 to 10 used below.
            sql = "select" +
                    " TP_TACH_MEMBER4.MEMBERCODE" +
                    ",TP_TACH_MEMBER4.LK_MEMBERCODE" +
                    ",TP_TACH_MEMBER4.SURNAME" +
                    ",TP_TACH_MEMBER4.FIRSTNAME" +
                    ",TP_TACH_MEMBER4.SITENAME" +
                    ",TP_TACH_MEMBER4.MOB_WRKR" +
                    ",TP_TACH_MEMBER4.OUT_OF_OFF" +
                    ", (select LG_TACTYPE.ACTY_NAME from TP_ASS_MEM_ACT" +
                    "			inner join LG_TACTYPE on TP_ASS_MEM_ACT.AMA_TAC_CNO = LG_TACTYPE.TAC_CNO" +
                    "			where (TP_ASS_MEM_ACT.AMA_LK_SITE_NO = TP_TACH_MEMBER4.LK_SITE_NO) " +
                    "			and (TP_ASS_MEM_ACT.AMA_TAC_CMN = TP_TACH_MEMBER4.MEMBERCODE)" +
                    "           and  TP_ASS_MEM_ACT.AMA_DATE_TIME = (SELECT MAX(A.AMA_DATE_TIME) FROM TP_ASS_MEM_ACT A" +
                    "			inner join LG_TACTYPE LT on A.AMA_TAC_CNO = LT.TAC_CNO" +
                    "           WHERE (A.AMA_LK_SITE_NO = TP_TACH_MEMBER4.LK_SITE_NO)" +
                    "           and (A.AMA_TAC_CMN = TP_TACH_MEMBER4.MEMBERCODE)" +
                    "           and LT.ACTY_NAME <> 'Inactive' " +
                    "           and LT.ACTY_NAME <> 'Non Drive')" +
                   ") as ACTIVITY" +
                   "  , 0 AS ONDUTY" +
                   " ,  (select max(mas_date_time) from tp_ass_mem_act " +
                    "			inner join LG_TACTYPE on TP_ASS_MEM_ACT.AMA_TAC_CNO = LG_TACTYPE.TAC_CNO" +
                    "			where (TP_ASS_MEM_ACT.AMA_LK_SITE_NO = TP_TACH_MEMBER4.LK_SITE_NO) " +
                    "			and (TP_ASS_MEM_ACT.AMA_TAC_CMN = TP_TACH_MEMBER4.MEMBERCODE)" +
                    "           and LG_TACTYPE.ACTY_NAME = 'Inactive' ) as LASTEVENT " +
                    ", null as leave_start" +
                    " from TP_TACH_MEMBER4" +
                    " where (TP_TACH_MEMBER4.MEMBERCODE is not null)";

            // Restricts results to the current company code and the signed-in user's site.
            sql += " and (TP_TACH_MEMBER4.COMPANY_CODE LIKE " + TM.Settings.tmCompany.CompanyCode
                + ") and (TP_TACH_MEMBER4.LK_SITE_NO= " + TM.Settings.tmSession.UserLkSiteNo.ToString()
                +")";

            // A non-empty first word must appear anywhere in the first name or preferred name; the
            // surname block adds a second, ANDed condition.
            if (name != string.Empty)
            {
                sql += " and (" +
                    "(TP_TACH_MEMBER4.FIRSTNAME LIKE '%" + SQL.SqlFunc.Escape(name) + "%')" +
                    " or (TP_TACH_MEMBER4.PREFERRED_NAME LIKE '%" + SQL.SqlFunc.Escape(name) + "%')" +
                    ")";
            }
            if (surname != string.Empty)
            {
                sql += " and (" +
                    "(TP_TACH_MEMBER4.SURNAME LIKE '%" + SQL.SqlFunc.Escape(surname) + "%')" +
                    " or (TP_TACH_MEMBER4.PREFERRED_NAME LIKE '%" + SQL.SqlFunc.Escape(surname) + "%')" +
                 ")";

            }

            // Sorting happens before the limit, so the cap keeps the alphabetically first rows.
            sql += " order by TP_TACH_MEMBER4.SURNAME,TP_TACH_MEMBER4.FIRSTNAME";

            sql += " limit " + max_results.ToString();
            #endregion

            dr = lk.SqlCon.Query(sql);                      

            // A fresh list each time, so results never accumulate across searches.
            employee = new ArrayList();
            while (dr.Read())
            {

                esi = new EmployeeSignIn(lk);

                esi.MemberCode = dr.GetInt32(0);
                esi.LkMemberCode = dr.GetInt32(1);
                esi.Surname = dr.GetString(2);
                esi.Firstname = dr.GetString(3);
                esi.SiteName = dr.GetString(4);
                esi.MobileWorker = dr.GetBoolean(5);
                esi.OutOfOffice = dr.GetBoolean(6);

                // Activity, OnDuty and LastEvent keep their EmployeeSignIn defaults when the
                // column is null.
                if (!dr.IsDBNull(7))
                {
                    esi.Activity = EmployeeSignIn.GetTgActivity(dr.GetString(7));
                }

                if (!dr.IsDBNull(8))
                {
                    esi.OnDuty = Convert.ToBoolean(dr.GetInt16(8));
                }

                if (!dr.IsDBNull(9))
                {
                    esi.LastEvent = dr.GetDateTime(9);
                }

                // Column 10 is selected as null, so this yields the DBNull text, an empty string.
                esi.Leave = dr[10].ToString();

                employee.Add(esi);
            }

            dr.Close();
        }
        #endregion

        #region populateResults
        /// <summary>
        /// Replaces all tiles with one per employee, laid out top to bottom in columns.
        /// </summary>
        private void populateResults()
        {

            // Skips layout until the base form reports it has loaded.
            if (!this.BaseFormLoaded) { return; }


            clearEmployeeControls();


            System.Drawing.Size autosize = calculateSize();

            int y = 0;int x = 0;

            foreach (EmployeeSignIn es in employee)
            {
                EmployeeSelect ctrl = new EmployeeSelect();
                ctrl.Size = autosize;
                ctrl.Name = "EmployeeSelect_" + es.LkMemberCode.ToString();
                ctrl.Location = new System.Drawing.Point(x, y);
                ctrl.SetEmployeeDetails(es);
                ctrl.EmployeeSelected += new EmployeeSignInHandler(this.EmployeeSelected);

                panel.Controls.Add(ctrl);
                
                y = y + autosize.Height;

                // When the next tile would overrun the panel bottom, starts a new column; once a
                // new column would overrun the right edge, remaining employees get no tile.
                if ((y + autosize.Height) > panel.Height)
                {
                    x = x + autosize.Width;
                    y = 0;

                    if ((x + autosize.Width) > panel.Width)
                    {
                        break;
                    }
                }
            }

            // Shows the full number fetched, which can exceed the number of tiles drawn.
            lblResult.Text = employee.Count.ToString();
        }


        /// <summary>
        /// Picks a tile size so all results roughly share the panel area, clamped to
        /// EmployeeSelect's limits. Example: a 595x262 panel with 10 results gives
        /// sqrt(155890/10/100*32) = 70 high, and 70/32 = 2 in integer division, so 200 wide.
        /// </summary>
        Size calculateSize()
        {
            int dimension;

            Size min = EmployeeSelect.MinimumAutoSize;
            Size max = EmployeeSelect.MaximumAutoSize;

            Size autosize = min;

            if (employee.Count > 0)
            {
                #region calculation

                dimension = (int)Math.Sqrt(((float)(panel.Height * panel.Width)) / ((float)(employee.Count)) / 100f * 32d);


                int width = ((int)(dimension / 32) * 100);

                autosize = new Size(width, dimension);

                #endregion
                
                // The maximum wins if either side is too large, even when the other is below the
                // minimum.
                if ((width > max.Width) || (dimension > max.Height))
                {
                    return max;
                }
                else if ((width < min.Width) || (dimension < min.Height))
                {
                    // is it less than the defined minimum size                    
                    return min;
                }                
            }

            return autosize;
        }


        /// <summary>
        /// Detaches the selection handler from every tile, then removes and disposes all panel
        /// controls.
        /// </summary>
        void clearEmployeeControls()
        {
            foreach (Control ctrl in panel.Controls)
            {
                if (ctrl is EmployeeSelect)
                {
                    ((EmployeeSelect)ctrl).EmployeeSelected -= new EmployeeSignInHandler(this.EmployeeSelected);
                }
            }
            // Disposes from a snapshot so the loop does not enumerate a collection that is being
            // changed.
            Control[] old = new Control[panel.Controls.Count];
            panel.Controls.CopyTo(old, 0);
            panel.Controls.Clear();
            foreach (Control ctrl in old)
            {
                ctrl.Dispose();
            }
        }
        #endregion

        #region EmployeeSelected
        /// <summary>
        /// Employee selected
        /// </summary>
        private void EmployeeSelected(object sender, EventArgs e,EmployeeSignIn s)
        {
            // Creates the options form for the chosen employee before closing this one.
            if (s != null)
            {
                frmEmployeeOptions employeeoption = new frmEmployeeOptions(lk,this.GetFormInfo,s);
                this.Close();
            }
        }
        #endregion

        #region OnSizeChanged
        /// <summary>
        /// Resizing re-lays out the header and rebuilds tiles from the current results without
        /// re-querying.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            this.setAutoLocation();
            this.populateResults();
        }
        #endregion

        #region OnFullScreenModeChanged
        /// <summary>
        /// Same re-layout as a resize when full-screen mode toggles.
        /// </summary>
        protected override void OnFullScreenModeChanged()
        {
            base.OnFullScreenModeChanged();

            this.setAutoLocation();
            this.populateResults();
        }
        #endregion

        #region setAutoLocation
        /// <summary>
        /// Sizes the header controls as percentages of the client area. Example: 595x482 gives
        /// header 47, button height 26, width 99, margin (47-26)/2 = 10, so Cancel sits at (10,10)
        /// and the search label at (119,10), 198 wide.
        /// </summary>
        private void setAutoLocation()
        {
            if (!this.BaseFormLoaded) { return; }
            int y, x, width;

            float client_width = (float)(this.ClientRectangle.Width);
            int header_height = (int)(((float)(this.ClientRectangle.Height) / 100f) * header_percent);
            header.Height = header_height;

            int header_btn_height = (int)((((float)(header_height)) / 100f) * header_btn_height_percent); // making the height %           

            width = (int)((client_width / 100f) * header_lbl_width_percent);

            y = (header_height - header_btn_height) / 2;

            x = y;

            rrButton9.Location = new System.Drawing.Point(x, y);
            rrButton9.Size = new System.Drawing.Size(width, header_btn_height);
            x = x + y + width;

            lblSearch.Location = new System.Drawing.Point(x, y);
            lblSearch.Size = new System.Drawing.Size(width * 2, header_btn_height);                        

            // Re-applies the keyboard's recommended height after the size change.
            kb.Height = kb.RecommendedHeight;
        }
        #endregion

        #region rrButton9_Click
        /// <summary>
        /// Closes without opening the options form.
        /// </summary>
        private void rrButton9_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

    }
}
