/*
 * Shows a modal list of the visitors who have time entries for the current company code in the
 * last twelve hours. Each visitor gets one item control, and the list is split into pages chosen
 * with numbered buttons. The constructor loads the rows once through GetVisitors, measures the
 * item height, and works out the paging in OnUpdateDisplay. It then fills the current page in
 * PopulateChoiceButtons and blocks in ShowDialog. Resizes recompute the item height and the
 * paging, then either rebuild or restack the list. An arrive or leave event from an item inserts
 * an ON or OFF time entry and closes the form, while the enter button passes on to company
 * selection and then name entry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using VelvoVex;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.TextCtrl;

using TM.Settings;

namespace TM.SignIn.Visitors
{
    /// <summary>
    /// Modal sign-in screen listing visitors for the current company code from the last twelve
    /// hours. It pages through them with numbered buttons, and choosing arrive, leave or enter
    /// closes the form.
    /// </summary>
    public class frmVisitorSignIn : FormSignInBase
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Its SqlCon runs both the visitor query and the state inserts. It is also passed on to
        /// the company selection and name entry forms.
        /// </summary>
        private VelvoVex.Linkage pLinkage;
        private rrButton btn_signout;
        private Panel pnl_choicebuttons;
        private Panel panel2;
        private Panel pnl_listitems;
        private rrButton btn_enter;
        private rrLabelBase lblSign;
        /// <summary>
        /// Stays null until a page is built with no visitors. It then holds the prompt label, so
        /// OnFormResizeUpdateItems can set that label's height.
        /// </summary>
        private rrLabelBase lblMeaasge;
        private rrLabelBase lblResults;

        /// <summary>
        /// Filled once in the constructor and never queried again while the form is open.
        /// VisitorCount treats a null table as zero rows.
        /// </summary>
        private DataTable dt_visitors = null;

        /// <summary>
        /// currentpage is 1-based. maxvisitors holds the page count, not a visitor count.
        /// maxvisitorsperpage stays 0 until OnUpdateDisplay sizes the list.
        /// </summary>
        private int currentpage = 1;
        private int maxvisitors = 1;
        /// <summary>
        /// Example: with a client height of 190, 190 / 100 * 21.858 gives a title panel height of
        /// 41.
        /// </summary>
        private float titlesizepercent = 21.858F; // not in percent but true percentage
        private float buttonpanelsizepercent = 9.836F; // not in percent but true percentage
        /// <summary>
        /// Percentage of the button panel height given to each button. Example: an 18 high panel
        /// gives 18 / 100 * 55.556 = 10, which leaves a gap of (18 - 10) / 2 = 4 above and below.
        /// </summary>
        private float choicebuttonsize = 55.556F;
        /// <summary>
        /// Percentage of the client width used for both Sign Out and Enter. Example: 710 wide gives
        /// 118.
        /// </summary>
        private float signoutbtnsizepercent = 16.667F;
        /// <summary>
        /// Percentage of the choice panel width given to each page button. Example: 710 wide gives
        /// 42.
        /// </summary>
        private float choicebuttonseperationsizepercent = 6;

        /// <summary>
        /// Percentage of the title height used as the top of lblSign. msgtextoffset is the
        /// percentage used as label height. Example: a title of 41 gives labels 12 high, with
        /// lblSign at 16 and lblResults at 28.
        /// </summary>
        private float msgtextsizepercent = 40;
        private float msgtextoffset = 30;
        /// <summary>
        /// Height of one item for the current width. BuildItems uses it to stack items and
        /// OnUpdateDisplay uses it to count items per page.
        /// </summary>
        private int HeightItemWithData;
        private int maxvisitorsperpage = 0;
        /// <summary>
        /// Set by OnUpdateDisplay when the page count or page size changes. OnFormResize reads it
        /// to choose between a full rebuild and a restack.
        /// </summary>
        private bool haschangedpage = false;

        public frmVisitorSignIn(VelvoVex.Linkage link, FormLoadInfo forminfo)
        {
            // Must run first, because Translate and the rest of the constructor set properties on
            // the controls it creates.
            InitializeComponent();
            Translate();
            FormatForm(forminfo);
            pLinkage = link;
            // The item height must be known before OnUpdateDisplay divides the list height by it.
            // Calling it before that point would divide by zero or give wrong page counts.
            HeightItemWithData = VisitorSignIn.AutoSizeCalculateHeight(Width);
            dt_visitors = GetVisitors();
            // OnUpdateDisplay must come before OnUpdateButtonPanel. Until it sets
            // maxvisitorsperpage from 0, PopulateChoiceButtons would add no items.
            OnUpdateDisplay();
            OnUpdateButtonPanel();
            pnl_choicebuttons.BackColor = BackColor;
            panel2.BackColor = BackColor;
            pnl_listitems.BackColor = BackColor;
            btn_enter.BackColor = DisplaySettings.ButtonColour;
            btn_signout.BackColor = DisplaySettings.ButtonColour;
            btn_enter.ForeColor = DisplaySettings.ButtonTextColour;
            btn_signout.ForeColor = DisplaySettings.ButtonTextColour;
            lblSign.ForeColor = DisplaySettings.TextColour;
            lblResults.ForeColor = DisplaySettings.TextColour;
            this.Text = TM.Settings.tmSettings.ServiceProductName;
            lblSign.Text = VelvoVex.Language.GetText(ID.visitor_signin_subtitle, ID.visitor_signin_title, tmCompany.CompanyName);
            // The constructor blocks here until the form closes, so a caller receives a form that
            // has already been shown.
            ShowDialog();
        }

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

        /// <summary>
        /// Design size is 710 by 190, with a title panel of 86, a list of 66 and a button strip of
        /// 38. The resize handlers later recompute all of these sizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl_choicebuttons = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblResults = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.lblSign = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.btn_signout = new VelvoVex.Controls.Button.rrButton();
            this.btn_enter = new VelvoVex.Controls.Button.rrButton();
            this.pnl_listitems = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_choicebuttons
            // 
            this.pnl_choicebuttons.BackColor = System.Drawing.SystemColors.Control;
            this.pnl_choicebuttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_choicebuttons.Location = new System.Drawing.Point(0, 152);
            this.pnl_choicebuttons.Name = "panel3";
            this.pnl_choicebuttons.Size = new System.Drawing.Size(710, 38);
            this.pnl_choicebuttons.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.lblResults);
            this.panel2.Controls.Add(this.lblSign);
            this.panel2.Controls.Add(this.btn_signout);
            this.panel2.Controls.Add(this.btn_enter);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(710, 86);
            this.panel2.TabIndex = 8;
            // 
            // lblResults
            // 
            this.lblResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblResults.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.91658F);
            this.lblResults.FontAutoSize = true;
            this.lblResults.FontAutoSizePercentage = 45.833F;
            this.lblResults.Location = new System.Drawing.Point(29, 60);
            this.lblResults.Name = "lblResults";
            this.lblResults.Size = new System.Drawing.Size(662, 26);
            this.lblResults.TabIndex = 11;
            this.lblResults.Text = "lblResults";
            this.lblResults.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSign
            // 
            this.lblSign.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSign.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblSign.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold);
            this.lblSign.FontAutoSize = true;
            this.lblSign.FontAutoSizePercentage = 50F;
            this.lblSign.Location = new System.Drawing.Point(29, 34);
            this.lblSign.Name = "lblSign";
            this.lblSign.Size = new System.Drawing.Size(662, 26);
            this.lblSign.TabIndex = 10;
            this.lblSign.Text = "lblSign";
            this.lblSign.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_signout
            // 
            this.btn_signout.BackColor = System.Drawing.SystemColors.Control;
            this.btn_signout.ButtonColour = System.Drawing.SystemColors.Control;
            this.btn_signout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_signout.FlatAppearance.BorderSize = 0;
            this.btn_signout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_signout.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.4F, System.Drawing.FontStyle.Bold);
            this.btn_signout.FontAutoSize = true;
            this.btn_signout.FontAutoSizePercentage = 40F;
            this.btn_signout.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_signout.Location = new System.Drawing.Point(10, 9);
            this.btn_signout.Name = "btn_signout";
            this.btn_signout.Size = new System.Drawing.Size(120, 21);
            this.btn_signout.StGeorge = false;
            this.btn_signout.TabIndex = 7;
            this.btn_signout.Text = "SignOut";
            this.btn_signout.UseDefaultScheme = false;
            this.btn_signout.UseVisualStyleBackColor = false;
            this.btn_signout.Click += new System.EventHandler(this.btnSignOut_Click);
            // 
            // btn_enter
            // 
            this.btn_enter.BackColor = System.Drawing.SystemColors.Control;
            this.btn_enter.ButtonColour = System.Drawing.SystemColors.Control;
            this.btn_enter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_enter.FlatAppearance.BorderSize = 0;
            this.btn_enter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_enter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.4F, System.Drawing.FontStyle.Bold);
            this.btn_enter.FontAutoSize = true;
            this.btn_enter.FontAutoSizePercentage = 40F;
            this.btn_enter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_enter.Location = new System.Drawing.Point(154, 9);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(120, 21);
            this.btn_enter.StGeorge = false;
            this.btn_enter.TabIndex = 6;
            this.btn_enter.Text = " Enter visitors details";
            this.btn_enter.UseDefaultScheme = false;
            this.btn_enter.UseVisualStyleBackColor = false;
            this.btn_enter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // pnl_listitems
            // 
            this.pnl_listitems.BackColor = System.Drawing.SystemColors.Control;
            this.pnl_listitems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_listitems.Location = new System.Drawing.Point(0, 86);
            this.pnl_listitems.Name = "pnl_listitems";
            this.pnl_listitems.Size = new System.Drawing.Size(710, 66);
            this.pnl_listitems.TabIndex = 9;
            // 
            // frmVisitorSignIn
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(710, 190);
            this.Controls.Add(this.pnl_listitems);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnl_choicebuttons);
            this.Name = "frmVisitorSignIn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmVisitorSignIn";
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Every paging calculation goes through this count, so a null table acts as an empty list.
        /// </summary>
        private int VisitorCount()
        {
            if (dt_visitors != null)
            {
                return dt_visitors.Rows.Count;
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds the list items for currentpage. The page buttons themselves are drawn by
        /// BuildChoiceButtons.
        /// </summary>
        private void OnUpdateButtonPanel()
        {
            PopulateChoiceButtons(currentpage);
        }

        /// <summary>
        /// Rebuilds the list for one page from scratch. Rows start at (page-1)*perPage. Example:
        /// page 3 with 4 per page shows rows 8 to 11, or fewer on the last page.
        /// </summary>
        private void PopulateChoiceButtons(int newshowingchoicein)
        {
            rrLabelBase tempmsg;
            int iStartv = 0;
            string fieldvalue = "";
            bool shade = true;
            iStartv = 0;
            int visitorsadded = 0;
            // Clearing first matters because BuildItems places each item by counting the controls
            // already in the panel.
            pnl_listitems.Controls.Clear();
            // With maxvisitorsperpage still 0, this start is 0 and the loop below adds nothing.
            iStartv = (newshowingchoicein - 1) * maxvisitorsperpage;
            for (; iStartv < VisitorCount() && visitorsadded < maxvisitorsperpage; iStartv++, visitorsadded++)
            {
                DataRow dr = dt_visitors.Rows[iStartv];
                long lk_visitors_id = Convert.ToInt64(dr["TM_Linkage_SCT_Visitors_Id"]);
                long lk_comps_id = Convert.ToInt64(dr["TM_Linkage_SCT_VisitorsCompDetails_Id"]);
                string companyname = dr["TM_Linkage_SCT_VisitorsCompDetails_Companyname"].ToString();
                string name = dr["TM_Linkage_SCT_Visitors_Make"].ToString();
                fieldvalue = dr["LastTime"].ToString();
                bool state;
                // Only the exact text "ON" counts as signed in. Any other value, including null,
                // is read as signed out.
                if (dr["LastState"].ToString() == "ON") state = true; else state = false;
                // An empty LastTime is kept as an empty string. Otherwise it is parsed and shown
                // in local time.
                if (fieldvalue != string.Empty)
                {
                    // Convert.ToDateTime on this text gives a value of unspecified kind.
                    // ToLocalTime treats such a value as UTC and shifts it by the local offset.
                    DateTime dttemp = Convert.ToDateTime(fieldvalue);
                    fieldvalue = dttemp.ToLocalTime().ToString();
                }
                BuildItems(iStartv, lk_visitors_id, lk_comps_id, name, companyname, state, fieldvalue, shade);
                // Alternates the background shade, so adjacent items on a page differ.
                if (shade)
                {
                    shade = false;
                }
                else
                {
                    shade = true;
                }
            }

            // The header text and the Enter button depend on the total count, not on the rows of
            // this page.
            if (VisitorCount() > 0)
            {
                lblResults.Text = VelvoVex.Language.GetText(ID.signed_in_within_last, ID.twelve_hours);
                btn_enter.Visible = true;
            }
            else
            {
                lblResults.Text = VelvoVex.Language.GetText(ID.view_all_visitors_title, ID.none);
                // With no visitors, a prompt label takes the place of the items. It is kept in
                // lblMeaasge so later resizes can adjust its height.
                tempmsg = new rrLabelBase();
                // The prompt leaves 20 on each side, matching its x of 20. Its height is 30
                // percent of the title panel, so an 86 high panel gives 25.
                int msgwidth = pnl_listitems.Width - 40;
                int msgheight = (int)((float)panel2.Height / 100.0F * msgtextoffset);
                tempmsg.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                tempmsg.Font = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                tempmsg.ForeColor = DisplaySettings.TextColour;
                tempmsg.Location = new Point(20, 32);
                tempmsg.Name = "lblMessage";
                tempmsg.Size = new System.Drawing.Size(msgwidth, msgheight);
                tempmsg.TabIndex = 11;
                tempmsg.TextAlign = ContentAlignment.MiddleCenter;
                tempmsg.Text = VelvoVex.Language.GetText(ID.visitors_clickenter_reference, ID.sign_in);
                tempmsg.Visible = true;
                tempmsg.FontAutoSize = true;
                tempmsg.FontAutoSizePercentage = 45.833F;
                lblMeaasge = tempmsg;
                pnl_listitems.Controls.Add(tempmsg);
            }
        }

        private DataTable GetVisitors()
        {
            string szSql = "SELECT TM_Linkage_SCT_Visitors.TM_Linkage_SCT_Visitors_Id, ";
            szSql += "TM_Linkage_SCT_VisitorsCompDetails.TM_Linkage_SCT_VisitorsCompDetails_Id, ";
            szSql += "TM_Linkage_SCT_Visitors.TM_Linkage_SCT_Visitors_Make, ";
            szSql += "TM_Linkage_SCT_VisitorsCompDetails.TM_Linkage_SCT_VisitorsCompDetails_Companyname, ";
            // Rows are grouped by visitor, so each visitor appears once. LastTime is the latest
            // time and LastState is the state of the visitor's most recent entry.
            szSql += "max(TM_Linkage_SCT_Time.TM_Linkage_SCT_Time_TIme) as LastTime, ";
            // A visitor is 'ON' only when their latest ON time equals their latest time of any
            // kind. Example: ON at 09:00 and OFF at 12:00 gives 09:00 against 12:00, so the result
            // is 'OFF'. With no ON entry in the window, the inner MAX is null, the comparison
            // fails, and the result is 'OFF'.
            szSql += "CASE WHEN MAX(CASE WHEN TM_Linkage_SCT_Time.TM_Linkage_SCT_Time_ON_OFF = 'ON' THEN TM_Linkage_SCT_Time.TM_Linkage_SCT_Time_TIme END) = max(TM_Linkage_SCT_Time.TM_Linkage_SCT_Time_TIme) THEN 'ON' ELSE 'OFF' END as LastState ";
            szSql += " FROM TM_Linkage_SCT_Time ";
            szSql += " INNER JOIN TM_Linkage_SCT_VisitorsCompDetails ON ";
            szSql += "TM_Linkage_SCT_VisitorsCompDetails.TM_Linkage_SCT_VisitorsCompDetails_Id = ";
            szSql += "TM_Linkage_SCT_Time.TM_Linkage_SCT_Time_VisitorCompId ";
            szSql += " INNER JOIN TM_Linkage_SCT_Visitors ON ";
            szSql += "TM_Linkage_SCT_Time.TM_Linkage_SCT_Time_DriverId = ";
            szSql += "TM_Linkage_SCT_Visitors.TM_Linkage_SCT_Visitors_Id ";
            // Only entries from the last 12 hours before the database server's current time, and
            // only for this company's code, are read.
            szSql = szSql + " WHERE TM_Linkage_SCT_Time.TM_Linkage_SCT_Time_TIme > DATEADD(H,-12,getdate()) AND TM_Linkage_SCT_Time.TM_Linkage_SCT_Time_CompId = " + tmCompany.CompanyCode + " ";
            // The group key includes the company details id and name. One visitor with entries
            // under two companies therefore yields two rows.
            szSql += " Group by TM_Linkage_SCT_Visitors.TM_Linkage_SCT_Visitors_Id, ";
            szSql += "TM_Linkage_SCT_VisitorsCompDetails.TM_Linkage_SCT_VisitorsCompDetails_Id, ";
            szSql += "TM_Linkage_SCT_Visitors.TM_Linkage_SCT_Visitors_Make, TM_Linkage_SCT_VisitorsCompDetails.TM_Linkage_SCT_VisitorsCompDetails_Companyname ";
            return pLinkage.SqlCon.QueryAsDataTable(szSql);
        }

        /// <summary>
        /// position is the row index in the whole table, not on the page. Example: the first item
        /// of page 3 at 4 per page is named ctrl_button8, so names and tab indices do not repeat
        /// across pages.
        /// </summary>
        private void BuildItems(int position, long Id, long CompId, string visitorname, string company, bool state, string lastchange, bool shade)
        {
            VisitorSignIn ctrlbutton = new VisitorSignIn();
            int width = pnl_listitems.Width;
            int height = HeightItemWithData;
            // Items stack by how many controls the panel already holds, and the panel is cleared
            // before each page is built, so the first item sits at top 0.
            int top = pnl_listitems.Controls.Count * height;
            ctrlbutton.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            ctrlbutton.Location = new Point(0, top);
            ctrlbutton.Size = new Size(width, height);
            ctrlbutton.Name = "ctrl_button" + position.ToString();
            ctrlbutton.TabIndex = position;
            ctrlbutton.LK_VisitorId = Id;
            ctrlbutton.LK_CompsId = CompId;
            ctrlbutton.VisitorName = visitorname;
            ctrlbutton.Company = company;
            ctrlbutton.SetVisitorState(state, lastchange);
            // The item raises these with its own visitor id, company id and time, and OnArrive or
            // OnLeave then record the entry.
            ctrlbutton.EventArrive += OnArrive;
            ctrlbutton.EventLeave += OnLeave;
            ctrlbutton.ShadeBackground = shade;
            pnl_listitems.Controls.Add(ctrlbutton);
        }

        /// <summary>
        /// Writes an ON entry for the visitor. The confirmation form opens only when the insert
        /// reports success, and the form closes either way.
        /// </summary>
        private void OnArrive(object sender, System.EventArgs e, long LK_Visitor, long LK_Comp, System.DateTime StateTime)
        {
            // StateTime comes from the item, so the stored time and the time shown in the
            // confirmation are the same value.
            if (InsertStateEntry(LK_Visitor, LK_Comp, StateTime, "ON"))
            {
                new frmChangedInfo(GetFormInfo, (VelvoVex.Language.GetText(ID.visitor_signin_timestamp, ID.arrived)), StateTime);
            }
            // Closing ends the ShowDialog call in the constructor, which returns control to
            // whoever created this form.
            Close();
        }

        private void OnLeave(object sender, System.EventArgs e, long LK_Visitor, long LK_Comp, System.DateTime StateTime)
        {
            if (InsertStateEntry(LK_Visitor, LK_Comp, StateTime, "OFF"))
            {
                new frmChangedInfo(GetFormInfo, (VelvoVex.Language.GetText(ID.visitor_signin_timestamp, ID.left_site)), StateTime);
            }
            Close();
        }

        private bool InsertStateEntry(long LK_Visitors, long lk_Comp, DateTime StateTime, string state)
        {
            // Every value is written as a quoted string, including the numeric ids. state is only
            // "ON" or "OFF" from the two callers, which matches what GetVisitors compares against.
            string query = "INSERT INTO TM_Linkage_SCT_Time (TM_Linkage_SCT_Time_CompId,TM_Linkage_SCT_Time_CompLetter,TM_Linkage_SCT_Time_VisitorCompId,TM_Linkage_SCT_Time_DriverId,TM_Linkage_SCT_Time_Time,TM_Linkage_SCT_Time_ON_OFF) VALUES('" + tmCompany.CompanyCode + "', '" + tmCompany.CompanyLetter + "', '" + lk_Comp.ToString() + "', '" + LK_Visitors.ToString() + "', '" + CommonFunctions.DateTimeToString(StateTime) + "', '" + state + "')";
            // The returned bool decides whether OnArrive and OnLeave show the confirmation form.
            return pLinkage.SqlCon.ExecuteNoReturn(query);
        }

        private void btnSignOut_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnEnter_Click(object sender, System.EventArgs e)
        {
            long lk_comps_id;
            // The constructor call fills lk_comps_id through the out parameter, and the form
            // object itself is not used afterwards.
            VisitorSelectCompanyForm selcompany = new VisitorSelectCompanyForm(pLinkage, GetFormInfo, out lk_comps_id);
            // A company id of 0 or less means no company was chosen, so the name entry form is
            // skipped. The form still closes.
            if (lk_comps_id > 0)
            {
                new VisitorEnterNameForm(pLinkage, GetFormInfo, lk_comps_id);
            }
            Close();
        }

        private void OnUpdateDisplay()
        {
            // Pages hold as many whole items as fit the list panel, with a minimum of 1. Example:
            // a 66 high panel with 20 high items holds 3, so 7 visitors make 3 pages.
            int itemsPerPage = (int)((float)pnl_listitems.Height / (float)HeightItemWithData);
            if (itemsPerPage < 1)
            {
                itemsPerPage = 1;
            }
            // Integer division drops any partial page, and the check below adds it back. Example:
            // 7 / 3 gives 2, and 2 * 3 is below 7, so the result is 3 pages.
            int maxpages = (int)VisitorCount() / itemsPerPage;
            // Zero visitors still count as one page. A partial remainder adds a page.
            if (maxpages == 0 || (maxpages * itemsPerPage) < VisitorCount())
            {
                maxpages++; // add page
            }
            // Any change in the page count or the items per page flags that the current page must
            // be rebuilt. currentpage is clamped so it never points past the last page.
            if (maxvisitors != maxpages)
            {
                maxvisitors = maxpages;
                haschangedpage = true;
                if (currentpage > maxvisitors)
                {
                    currentpage = maxvisitors;
                }
            }
            if (maxvisitorsperpage != itemsPerPage)
            {
                maxvisitorsperpage = itemsPerPage;
                haschangedpage = true;
            }
            // The page buttons are rebuilt on every call, whether or not the paging changed.
            BuildChoiceButtons();
        }

        /// <summary>
        /// Restacks the current controls from top 0 in the order they were added, without creating
        /// new items. With no visitors it leaves the prompt label where it is.
        /// </summary>
        private void UpdateSizeScroll()
        {
            //Autosize the scroll
            if (VisitorCount() > 0)
            {
                int top = 0;
                foreach (Control itemcontrol in pnl_listitems.Controls)
                {
                    itemcontrol.Location = new System.Drawing.Point(0, top);
                    top += itemcontrol.Height;
                }
            }
        }

        /// <summary>
        /// Example with the 710 by 38 design strip: each button is 21 high and 42 wide, with a gap
        /// of 8. The buttons then sit at x 8, 58, 108 and so on.
        /// </summary>
        private void BuildChoiceButtons()
        {
            pnl_choicebuttons.Controls.Clear();
            // A single page needs no page buttons.
            if (maxvisitors < 2)
            {
                return;
            }

            int page = 1;
            rrButton choice;
            int choicepanelheight = (int)((float)pnl_choicebuttons.Height / 100.0F * choicebuttonsize);
            int choicepanelwidth = (int)((float)pnl_choicebuttons.Width / 100.0F * choicebuttonseperationsizepercent);
            int gapy = (pnl_choicebuttons.Height - choicepanelheight) / 2;
            int width = gapy;
            for (; page <= maxvisitors; page++)
            {
                choice = new rrButton();
                choice.UseDefaultScheme = false;
                choice.BackColor = DisplaySettings.ButtonColour;
                choice.ForeColor = DisplaySettings.TextColour;
                choice.Font = new Font("Arial", 9, FontStyle.Bold);
                choice.Location = new Point(width, gapy);
                choice.Name = "btnChoice" + page.ToString();
                choice.Size = new Size(choicepanelwidth, choicepanelheight);
                choice.TabIndex = page;
                choice.Text = page.ToString();
                choice.Tag = page;
                choice.Click += new System.EventHandler(this.ChoiceButtonPressed);
                choice.FontAutoSize = true;
                choice.FontAutoSizePercentage = 45;
                // The button for the page on show is disabled, so that page cannot be chosen
                // again.
                if (page == currentpage)
                {
                    choice.Enabled = false;
                }
                pnl_choicebuttons.Controls.Add(choice);
                width += choicepanelwidth + gapy;
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // OnFormResize runs first, so paging is worked out from the panel heights as they
            // stand before OnFormResizeUpdateItems sets the new title and button strip heights.
            OnFormResize();
            OnFormResizeUpdateItems();
        }

        protected override void OnFullScreenModeChanged()
        {
            base.OnFullScreenModeChanged();
            OnFormResize();
            OnFormResizeUpdateItems();
        }

        /// <summary>
        /// Resizes can happen before the base form finishes loading. Layout is skipped until then.
        /// A full rebuild happens only when paging changed; otherwise the existing items are just
        /// restacked.
        /// </summary>
        private void OnFormResize()
        {
            if (BaseFormLoaded == false)
            {
                return;
            }

            // Measures against the list panel width, whereas the constructor measures against the
            // whole form width.
            HeightItemWithData = VisitorSignIn.AutoSizeCalculateHeight(pnl_listitems.Width);
            OnUpdateDisplay();
            if (haschangedpage)
            {
                OnUpdateButtonPanel();
            }
            else
            {
                UpdateSizeScroll();
            }
        }

        private void ChoiceButtonPressed(object sender, System.EventArgs e)
        {
            try
            {
                rrButton btnchoice = (rrButton)sender;
                // The page number comes from the button's Tag. Every page button is then
                // re-enabled except the one just pressed.
                int newpage = Convert.ToInt32(btnchoice.Tag);
                // Tag holds the page number that BuildChoiceButtons stored as an int. The buttons
                // are not rebuilt here; only their enabled state changes.
                currentpage = newpage;
                OnUpdateButtonPanel();
                foreach (object enablebutton in pnl_choicebuttons.Controls)
                {
                    ((Control)enablebutton).Enabled = true;
                }
                btnchoice.Enabled = false;
            }
            catch { }
        }

        private void OnFormResizeUpdateItems()
        {
            if (BaseFormLoaded == false)
            {
                return;
            }

            float cliwidth = this.ClientRectangle.Width;
            float cliheight = this.ClientRectangle.Height;
            int buttonsize, FontSizeCalc;
            // Heights are set as fractions of the client height. Example: with a client height of
            // 190, the title panel is 41 and the button panel is 18.
            int titleheight = (int)((float)cliheight / 100.0F * titlesizepercent);
            // The button strip height is the base for the heights of Sign Out, Enter and the page
            // buttons below.
            int buttonposition = (int)((float)cliheight / 100.0F * buttonpanelsizepercent);
            panel2.Height = titleheight;
            pnl_choicebuttons.Height = buttonposition;

            FontSizeCalc = (int)((float)titleheight / 100.0F * msgtextoffset);
            int halfnofsizeFBOUT = (int)((float)titleheight / 100.0F * msgtextsizepercent);
            lblSign.Height = FontSizeCalc;
            lblResults.Height = FontSizeCalc;
            lblSign.Location = new Point(lblSign.Location.X, halfnofsizeFBOUT);
            lblResults.Location = new Point(lblResults.Location.X, halfnofsizeFBOUT + FontSizeCalc);
            if (lblMeaasge != null)
            {
                lblMeaasge.Height = FontSizeCalc;
            }
            buttonsize = (int)((float)buttonposition / 100.0F * choicebuttonsize);
            int signouthalf = (int)((float)cliwidth / 100.0F * signoutbtnsizepercent);
            // Uses the same 6 percent as BuildChoiceButtons, so existing page buttons keep their
            // width rule but take the new height and gap.
            int choicewidth = (int)((float)pnl_choicebuttons.Width / 100.0F * choicebuttonseperationsizepercent);
            int gapy = (buttonposition - buttonsize) / 2;
            btn_signout.Size = new Size(signouthalf, buttonsize);
            btn_enter.Size = new Size(signouthalf, buttonsize);
            // Example with a 710 by 190 client: both buttons are 118 by 10, with Sign Out at (4,
            // 4) and Enter at (126, 4).
            btn_signout.Location = new Point(gapy, gapy);
            // Enter sits one gap to the right of Sign Out, with both buttons sized to the same
            // width.
            btn_enter.Location = new Point((gapy * 2) + signouthalf, gapy);
            int width = gapy;
            foreach (Control choice in pnl_choicebuttons.Controls)
            {
                choice.Size = new Size(choicewidth, buttonsize);
                choice.Location = new Point(width, gapy);
                width += choicewidth + gapy;
            }
        }

        /// <summary>
        /// Overwrites the designer texts of the two buttons with the texts from VelvoVex.Language.
        /// </summary>
        private void Translate()
        {
            btn_signout.Text = VelvoVex.Language.GetText(ID.sign_out, ID.exit);
            btn_enter.Text = VelvoVex.Language.GetText(ID.visitor_signin_enter_details, ID.sign_in);
        }
    }
}
