/*
 * Shows one month of the current company's visits as a vertical list of VisitControl entries, with
 * buttons to go back or forward a month, refresh or add a visit, and a visit count in the footer.
 * DrawForm queries the month, merges consecutive rows into one entry each, stores the month and
 * year shown and counts the entries. SetHeader then reads those fields to set the captions and the
 * Back button, so every navigation path calls DrawForm before SetHeader. The constructor starts at
 * the current month and applies the language texts last.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.DateTimeCtrl;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.Forms;

using TM.Objects;
using TM.Settings;

using VelvoVex.SQL;





namespace TM.Admin.Forms.Visitors
{
    /// <summary>
    /// Summary description for frmView.
    /// </summary>
    public class frmView : System.Windows.Forms.Form
    {
        #region DEFINITIONS ########################################################################################

        /// <summary>
        /// Supplies the SQL connection for the month query and the main form for new visit forms.
        /// </summary>
        private Linkage lnk;
        /// <summary>
        /// Number of entries drawn for the shown month; DrawForm resets and counts it, SetHeader
        /// displays it.
        /// </summary>
        private int iCounter = 0;
        /// <summary>
        /// Month and year currently shown; they start at today and DrawForm updates them only after
        /// drawing.
        /// </summary>
        private int iMonth = DateTime.Now.Month;
        private int iYear = DateTime.Now.Year;
        /// <summary>
        /// Used both as the left and right inset of each entry and as the vertical gap between
        /// entries.
        /// </summary>
        private int leftMargin = 40;
        /// <summary>
        /// Y position for the next entry in panel1; DrawForm resets it to 20 and DrawNote advances
        /// it.
        /// </summary>
        private int ctrlTop = 20;
        /// <summary>
        /// Tab index and name suffix for the next entry; DrawForm does not reset it, so it keeps
        /// growing across redraws and control names stay distinct.
        /// </summary>
        private int ctrlIndex = 12;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOk;

        private System.Windows.Forms.Panel pnlControl;

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnForward;
        private VelvoVex.Controls.TextCtrl.lbl txtMonth;
        private System.Windows.Forms.Button btnBackward;
        private VelvoVex.Controls.TextCtrl.lbl txtVisits;
        private System.Windows.Forms.Button btnRefresh;



        private System.Windows.Forms.Label lblHeader;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion #################################################################################################

        #region FORM LOAD / INIT ###################################################################################

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pLink"></param>
        public frmView(Linkage pLink)
        {
            // Set before anything is drawn because DrawForm runs its query through lnk.SqlCon.
            lnk = pLink;
            InitializeComponent();

            this.BackColor = evsaNorettings.DefaultBackGround;
            pnlHeader.BackColor = evsaNorettings.DefaultBackGround;
            panel1.BackColor = evsaNorettings.DefaultBackGround;
            pnlControl.BackColor = evsaNorettings.DefaultBackGround;

            // Set the Application Icon.
            if (ClientSettings.AppIcon != null)
            {
                this.Icon = ClientSettings.AppIcon;
            }

            //  Display today's Month and Year.
            DrawForm(iMonth, iYear);

            //  Apply the Header settings.
            SetHeader();
            
            //  Apply the Form language settings.
            SetLanguage();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.btnBackward = new System.Windows.Forms.Button();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.txtVisits = new VelvoVex.Controls.TextCtrl.lbl();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtMonth = new VelvoVex.Controls.TextCtrl.lbl();
            this.pnlControl.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.panel1.Location = new System.Drawing.Point(0, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(656, 318);
            this.panel1.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOk.Location = new System.Drawing.Point(576, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefresh.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnRefresh.Location = new System.Drawing.Point(576, 48);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnForward
            // 
            this.btnForward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnForward.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnForward.Location = new System.Drawing.Point(232, 48);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(104, 23);
            this.btnForward.UseVisualStyleBackColor = true;
            this.btnForward.TabIndex = 4;
            this.btnForward.Text = "Forward";
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // btnBackward
            // 
            this.btnBackward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackward.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnBackward.Location = new System.Drawing.Point(8, 48);
            this.btnBackward.Name = "btnBackward";
            this.btnBackward.Size = new System.Drawing.Size(104, 23);
            this.btnBackward.UseVisualStyleBackColor = true;
            this.btnBackward.TabIndex = 5;
            this.btnBackward.Text = "Back";
            this.btnBackward.Click += new System.EventHandler(this.btnBackward_Click);
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.txtVisits);
            this.pnlControl.Controls.Add(this.btnOk);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControl.Location = new System.Drawing.Point(0, 398);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(656, 40);
            this.pnlControl.TabIndex = 6;
            this.pnlControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFooter_Paint);
            // 
            // txtVisits
            // 
            this.txtVisits.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.txtVisits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVisits.Location = new System.Drawing.Point(8, 8);
            this.txtVisits.Name = "txtVisits";
            this.txtVisits.Size = new System.Drawing.Size(72, 21);
            this.txtVisits.TabIndex = 7;
            this.txtVisits.Text = "0";
            this.txtVisits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.btnAdd);
            this.pnlHeader.Controls.Add(this.txtMonth);
            this.pnlHeader.Controls.Add(this.btnRefresh);
            this.pnlHeader.Controls.Add(this.btnForward);
            this.pnlHeader.Controls.Add(this.btnBackward);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(656, 80);
            this.pnlHeader.TabIndex = 7;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblHeader.Location = new System.Drawing.Point(8, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(264, 32);
            this.lblHeader.TabIndex = 8;
            this.lblHeader.Text = "Visits";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnAdd.Location = new System.Drawing.Point(496, 48);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Add New Visit";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtMonth
            // 
            this.txtMonth.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.txtMonth.Location = new System.Drawing.Point(120, 49);
            this.txtMonth.Name = "txtMonth";
            this.txtMonth.Size = new System.Drawing.Size(104, 21);
            this.txtMonth.TabIndex = 6;
            this.txtMonth.Text = "September - 2006";
            this.txtMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(656, 438);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlControl);
            this.Name = "frmView";
            this.Text = "View Visits";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pnlControl.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion #################################################################################################

        #region PRIVATE METHODS ####################################################################################

        /// <summary>
        /// Create a new view.
        /// </summary>
        /// <param name="pMonth"></param>
        /// <param name="pYear"></param>
        private void DrawForm(int pMonth, int pYear)
        {
            // State of the entry being collected; lLast holds its column-2 value, and 0 means no
            // entry has started yet.
            long lLast = 0;
            long lProspect = 0;
            ArrayList alNotes = new ArrayList();
            string strCompany = String.Empty;
            DateTime dtDate = DateTime.Now;

            // Purge all controls.
            panel1.Controls.Clear();

            ctrlTop = 20;
            iCounter = 0;

            // A code such as AB'C becomes AB''C so it stays inside the SQL literal; month and year
            // are integers and are inserted as they are.
            string strCompanyCode = (tmCompany.CompanyCode ?? String.Empty).Replace("'", "''");
            // A visit joined to several companies or detail rows returns several rows. Columns are
            // 0 DataObjectID, 1 membership name or '-', 2 Visit, 3 VisitDate and 4 notes or ''.
            // Only undeleted visits of the company in the given month and year are returned,
            // ordered by DataObjectID.
            string strSql = "SELECT visits.DataObjectID, COALESCE( Company.CompanyName, '-'), visits.Visit, visits.VisitDate, coalesce(visdet.Notes, '') "
            + "FROM         Visits AS visits LEFT OUTER JOIN "
            + "                            (SELECT     COALESCE (Memberships.MembershipName, 'No Membership') AS CompanyName, VisitID,DataObjectID AS CompanyID "
            + "                               FROM Company LEFT OUTER JOIN "
            + "     Memberships ON Company.MembershipID = Memberships.DataObjectID "
            + "AND Company.CompanyCode = Memberships.CompanyCode) AS Company ON visits.DataObjectID = Company.VisitID "
            + " Left outer join(Select dataobjectID, Notes, VisitDetails.VisitID, VisitDetails.CompanyCode as CompanyCode from VisitDetails ) as visdet on visits.DataObjectID = visdet.VisitID "
            + "WHERE     (visits.COMPANYCODE = '" + strCompanyCode + "') AND (visits.Deleted = 0) AND (MONTH(visits.VisitDate) = " + pMonth + ") AND (YEAR(visits.VisitDate) = " + pYear + ") Order by Visits.DataObjectID";

            VelvoVex.SQL.rrDbDataReader rdReader = lnk.SqlCon.Query(strSql);
            // Consecutive rows with the same column-2 value form one entry: for values 7, 7, 9 the
            // loop draws entry 7 with both rows' notes when it reaches 9, draws 9 after the loop,
            // and iCounter ends at 2.
            while (rdReader.Read())
            {
                // Same visit as the previous row: add its note.
                if (lLast == rdReader.GetInt64(2))
                {
                    // Later rows of an entry add their note only when it is not empty.
                    if (rdReader.GetString(4) != String.Empty)
                    {
                        alNotes.Add(rdReader.GetString(4));
                    }
                }
                else
                {
                    // Draw the previous visit.
                    if (lLast > 0)
                    {
                        // An entry is drawn only when its column-2 value is positive, and only
                        // once a row with another value arrives or the loop ends.
                        DrawNote(lProspect, lLast, dtDate, strCompany, alNotes);
                    }

                    //  Reset the ArrayList.
                    alNotes = new ArrayList();

                    // Start a new visit.
                    lLast = rdReader.GetInt64(2);
                    // The first row of an entry supplies the ID, company and date shown for the
                    // whole entry.
                    lProspect = rdReader.GetInt64(0);
                    strCompany = rdReader.GetString(1);
                    dtDate = rdReader.GetDateTime(3);

                    if (!rdReader.IsDBNull(4))
                    {
                        alNotes.Add(rdReader.GetString(4));
                    }

                    // Counts entries, not rows.
                    iCounter++;
                }
            }
            rdReader.Close();

            // Display final note.
            if (lLast > 0)
            {
                DrawNote(lProspect, lLast, dtDate, strCompany, alNotes);
            }

            // Store the current view values in memory.
            iMonth = pMonth;
            // Stored before the empty check because DrawNoVisitNotifaction builds its message from
            // iMonth and iYear.
            iYear = pYear;

            // If there is no note found for the selected month.
            if (panel1.Controls.Count == 0)
            {
                // Display "no found" message.
                DrawNoVisitNotifaction();
            }
        }


        /// <summary>
        /// Add a control displaying one visit.
        /// </summary>
        /// <param name="pProspectID"></param>
        /// <param name="pNoteID"></param>
        /// <param name="pDate"></param>
        /// <param name="pCompany"></param>
        /// <param name="pNotes"></param>
        private void DrawNote(long pProspectID, long pNoteID, DateTime pDate, string pCompany, ArrayList pNotes)
        {
            // The entry gets the visit data and this form; its own height is kept and only its
            // width is set.
            VisitControl ctl = new VisitControl(lnk, pProspectID, pNoteID, pDate, pCompany, pNotes, this);
            ctl.Location = new System.Drawing.Point(leftMargin, ctrlTop);
            int iHeight = ctl.Height;
            // Leaves leftMargin on both sides: a client width of 656 gives 576, and the left and
            // right anchors keep the entry stretched when the panel resizes.
            int iWidth = panel1.ClientSize.Width - (leftMargin * 2);
            ctl.Size = new System.Drawing.Size(iWidth, iHeight);
            ctl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ctl.TabIndex = ctrlIndex;
            ctl.Name = "ctlVisitViewControl" + ctrlIndex.ToString();
            panel1.Controls.Add(ctl);

            // The next entry starts one leftMargin below this one: an entry at 20 with height 100
            // puts the next at 160.
            ctrlTop = ctrlTop + ctl.Height + leftMargin;
            ctrlIndex++;
        }

        /// <summary>
        /// Display a message that no visits were found for the month.
        /// </summary>
        private void DrawNoVisitNotifaction()
        {
            lbl lbl = new lbl();

            // 
            // lbl
            // 
            lbl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lbl.BackColor = System.Drawing.Color.MistyRose;
            lbl.BorderColour = System.Drawing.Color.Red;
            lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl.ForeColor = System.Drawing.Color.Red;
            lbl.Location = new System.Drawing.Point(40, 20);
            lbl.Name = "lbl";
            // Uses the panel's full width rather than its client width, less 40 on each side.
            int iWidth = panel1.Width - (leftMargin * 2);
            lbl.Size = new System.Drawing.Size(iWidth, 28);
            lbl.TabIndex = 5;
            lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The localized message takes the month name and year as arguments, read from the
            // fields DrawForm has just set.
            lbl.Text = Language.GetText("Visits", "lblNoVisitsFound", GetMonth(iMonth), iYear.ToString());

            this.panel1.Controls.Add(lbl);
        }

        /// <summary>
        /// Close the form.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Display the current month, the navigation captions and the number of visits.
        /// </summary>
        private void SetHeader()
        {
            // GetMonth wraps the neighbouring months, so in December the Forward caption shows
            // January and in January the Back caption shows December.
            txtMonth.Text = GetMonth(iMonth) + " - " + iYear.ToString();
            btnForward.Text = GetMonth(iMonth + 1) + " >>";
            btnBackward.Text = "<< " + GetMonth(iMonth - 1);

            // Do not allow moving back before the current month.
            DateTime dtPrevious = new DateTime(iYear, iMonth, 1);
            // Back is disabled when the month before the shown one is earlier than the current
            // month: showing the current month disables it, and showing the next month enables it.
            dtPrevious = dtPrevious.AddMonths(-1);
            DateTime dtCurrent = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            if (dtPrevious < dtCurrent)
            {
                btnBackward.Enabled = false;
            }
            else
            {
                btnBackward.Enabled = true;
            }

            // Shows the count DrawForm left, so this has to run after DrawForm.
            txtVisits.Text = iCounter.ToString();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pMonth"></param>
        /// <returns></returns>
        private string GetMonth(int pMonth)
        {
            // Roll around the Month's if the Number has gone over its range.
            if (pMonth > 12)
            {
                // Wraps by one step only: 13 becomes 1 and 0 becomes 12, which covers the iMonth +
                // 1 and iMonth - 1 calls in SetHeader; any value above 12 becomes 1.
                pMonth = 1;
            }
            if (pMonth < 1)
            {
                pMonth = 12;
            }

            // Define the Month.
            switch (pMonth)
            {
                case 1:
                    // Month names come from the Months language section, so the captions follow
                    // the current language.
                    return Language.GetText("Months", "January");

                case 2:
                    return Language.GetText("Months", "February");

                case 3:
                    return Language.GetText("Months", "March");

                case 4:
                    return Language.GetText("Months", "April");

                case 5:
                    return Language.GetText("Months", "May");

                case 6:
                    return Language.GetText("Months", "June");

                case 7:
                    return Language.GetText("Months", "July");

                case 8:
                    return Language.GetText("Months", "August");

                case 9:
                    return Language.GetText("Months", "September");

                case 10:
                    return Language.GetText("Months", "October");

                case 11:
                    return Language.GetText("Months", "November");

                case 12:
                    return Language.GetText("Months", "December");

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Show the previous month.
        /// </summary>
        private void btnBackward_Click(object sender, EventArgs e)
        {
            // Starting from the first day lets AddMonths carry the year: January goes back to
            // December of the previous year.
            DateTime dtDate = new DateTime(iYear, iMonth, 1);
            dtDate = dtDate.AddMonths(-1);
            DrawForm(dtDate.Month, dtDate.Year);
            // Runs after DrawForm because it reads the month, year and count that DrawForm stores.
            SetHeader();
        }

        /// <summary>
        /// Show the next month.
        /// </summary>
        private void btnForward_Click(object sender, EventArgs e)
        {
            DateTime dtDate = new DateTime(iYear, iMonth, 1);
            // Forward has no limit; December moves to January of the next year.
            dtDate = dtDate.AddMonths(1);
            DrawForm(dtDate.Month, dtDate.Year);
            SetHeader();
        }

        /// <summary>
        /// Draw a line along the bottom of the header.
        /// </summary>
        private void pnlHeader_Paint(object sender, PaintEventArgs e)
        {
            // A pen in the border colour is made on each paint, and the line sits on the header's
            // last pixel row.
            Pen pen = new Pen(evsaNorettings.DefaultControlBorder, 1f);
            int iTop = pnlHeader.Height - 1;
            int iWidth = pnlHeader.Width;
            e.Graphics.DrawLine(pen, 0, iTop, iWidth, iTop);
        }

        /// <summary>
        /// Draw a line along the top of the footer.
        /// </summary>
        private void pnlFooter_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(evsaNorettings.DefaultControlBorder, 1f);
            // Draws the same border line along the footer's top edge.
            e.Graphics.DrawLine(pen, 0, 0, pnlControl.Width, 0);
        }

        /// <summary>
        /// Redraw the current month.
        /// </summary>
        internal void RefreshView()
        {
            // Runs the query again for the stored month, so the list shows the current state of
            // the database, then updates the header.
            DrawForm(iMonth, iYear);
            SetHeader();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshView();
        }

        /// <summary>
        /// Open the form for a new visit.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            clsFormController controller = new clsFormController(lnk.MainForm);
            // The NewForm overload with no arguments builds a frmVisit with no filters and not
            // read-only; the cast relies on clsVisit returning that type.
            frmVisit frm = (frmVisit)new clsVisit(lnk.SqlCon, lnk.MainForm).NewForm();
            // The new form is given this view before the controller loads it.
            frm.SetPrevious(this);
            controller.LoadAddAmendForm(frm);
        }

        /// <summary>
        /// Apply the Form language settings.
        /// </summary>
        private void SetLanguage()
        {
            // Runs after SetHeader and replaces only the designer's fixed texts, leaving the
            // month, Back and Forward captions as SetHeader set them.
            this.Text = Language.GetText("VisitView", "Visits");
            lblHeader.Text = Language.GetText("VisitView", "Visits");
            btnOk.Text = Language.GetText("Buttons", "OK");
            btnAdd.Text = Language.GetText("VisitAdd", "Add New Visit");
            btnRefresh.Text = Language.GetText("VisitRefresh", "Refresh");
        }

        #endregion #################################################################################################

    }
}
