/*
 * Lets the user pick one of the current company's sites. The constructor restores the saved window
 * size, then calls SearchDatabase, which queries the sites whose code starts with the search text
 * and stacks one SiteControl row per result in the scrolling panel. A row's SiteSelected event, or
 * Enter when a single row remains, copies that row's site number, link-site number and name into
 * the private fields behind the read-only properties and closes the form. Every close saves the
 * window size through Flags, which RestoreFlags reads back next time.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using TM.Settings;

using VelvoVex;
using VelvoVex.SQL;

namespace TM.SignIn
{
    /// <summary>
    /// Sign-in dialog listing the current company's sites. The caller reads SiteNo, LkSiteNo and
    /// SiteName after it closes.
    /// </summary>
    public class SelectCompanySiteForm : Form
    {
        /// <summary>
        /// The connection handed in by the caller. SearchDatabase queries through its SqlCon, each
        /// row receives it, and both Flags methods build on it. A null link fails in the
        /// constructor's SearchDatabase call, because that call catches nothing.
        /// </summary>
        private Linkage link = null;
        public SelectCompanySiteForm(Linkage link)
        {
            this.link = link;

            // Must run first, since RestoreFlags and SearchDatabase use the panel, the search box
            // and the label it creates.
            InitializeComponent();

            tmStyle.SetFormStyle(this);

            // Restored before the list is built, so the anchored panel already has its final width
            // when rows take their width from it.
            RestoreFlags();

            if (ClientSettings.AppIcon != null)
                this.Icon = ClientSettings.AppIcon;
            // The search box is still empty here, so the dialog opens listing every site of the
            // company. A query error escapes from the constructor.
            SearchDatabase();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        private Button btnCancel;
        private System.ComponentModel.IContainer components;

        private string siteName = string.Empty;
        public string SiteName
        {
            get { return siteName; }
        }
        private int siteNo = 0;
        public int SiteNo
        {
            get { return siteNo; }
        }
        private int lkSiteNo = 0;
        public int LkSiteNo
        {
            get { return lkSiteNo; }
        }
        /// <summary>
        /// A zero link-site number means nothing was chosen. Cancel, or closing the window, leaves
        /// it at 0.
        /// </summary>
        public bool SiteSelected
        {
            get
            {
                if (lkSiteNo == 0)
                    return false;
                else
                    return true;
            }
        }
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.pnlSites = new Panel();
            this.lbl_Search = new Label();
            this.txt_Search = new TextBox();
            this.lblSites = new Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCancel.Location = new System.Drawing.Point(586, 299);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlSites
            // 
            this.pnlSites.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.pnlSites.AutoScroll = true;
            this.pnlSites.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSites.Location = new System.Drawing.Point(0, 39);
            this.pnlSites.Name = "pnlSites";
            this.pnlSites.Size = new System.Drawing.Size(682, 252);
            this.pnlSites.TabIndex = 3;
            // 
            // lbl_Search
            // 
            this.lbl_Search.Location = new System.Drawing.Point(8, 9);
            this.lbl_Search.Name = "lbl_Search";
            this.lbl_Search.Size = new System.Drawing.Size(64, 23);
            this.lbl_Search.TabIndex = 1;
            this.lbl_Search.Text = "Search:";
            this.lbl_Search.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Search
            // 
            this.txt_Search.Location = new System.Drawing.Point(78, 12);
            this.txt_Search.Name = "txt_Search";
            this.txt_Search.Size = new System.Drawing.Size(216, 21);
            this.txt_Search.TabIndex = 2;
            this.txt_Search.TextChanged += new System.EventHandler(this.txt_Search_TextChanged);
            this.txt_Search.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_Search_KeyUp);
            // 
            // lblSites
            // 
            this.lblSites.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.lblSites.AutoSize = true;
            this.lblSites.Location = new System.Drawing.Point(8, 304);
            this.lblSites.Name = "lblSites";
            this.lblSites.Size = new System.Drawing.Size(72, 13);
            this.lblSites.TabIndex = 5;
            this.lblSites.Text = "Total Sites: 0";
            this.lblSites.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectLocation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(682, 329);
            this.Controls.Add(this.lblSites);
            this.Controls.Add(this.txt_Search);
            this.Controls.Add(this.lbl_Search);
            this.Controls.Add(this.pnlSites);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 300);
            this.Name = "SelectLocation";
            this.Text = "Select Site";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Panel pnlSites;
        private Label lbl_Search;
        private TextBox txt_Search;
        private Label lblSites;

        


        private void SearchDatabase()
        {
            int x = 0;
            int y = 0;

            // Rows are stacked 100 px apart, so the third site starts at y=200.
            int sciHeight = 100;
            // The width is read once per search. The rows are anchored left and right, so they
            // still follow later resizes of the panel.
            int sciWidth = this.pnlSites.Width;

            int row = 0;

            // Each search rebuilds the list from scratch, so every keystroke replaces all the
            // rows.
            this.pnlSites.Controls.Clear();

            // The column order here fixes the positions read in the loop below.
            string query = "SELECT " + CF.Sites.SiteCode + ", " + CF.Sites.SiteNo + ", " + CF.LinkSites.LinkSiteNo + ", " + CF.Sites.SiteDesc + " FROM " +
                    CF.Sites.SiteTable + " WHERE " + CF.Sites.CompanyCode + "=" + tmCompany.CompanyCode;

            // An empty search box lists every site of the company.
            if (this.txt_Search.Text != string.Empty)
            {
                // This is a case-insensitive prefix match: typing "ab" adds LIKE 'AB%', which
                // matches a code such as "Abc01" but not "xAb".
                query += " AND UCASE(" + CF.Sites.SiteCode + ") LIKE '" + SqlFunc.Escape(this.txt_Search.Text.ToUpper()) + "%' ";
            }

            VelvoVex.SQL.rrDbDataReader sqlResult = this.link.SqlCon.Query(query);

            // Columns are read by position: 1 is the site number, 2 the link-site number, 3 the
            // description. Column 0 is not read.
            while (sqlResult.Read())
            {
                int siteNo = sqlResult.GetInt32(1);
                int lkSiteNo = sqlResult.GetInt32(2);
                string siteName = sqlResult.GetString(3);

                // Clicking a row raises SiteSelected, which stores that row's values and closes
                // the dialog.
                SiteControl sc = new SiteControl(this.link, siteNo, lkSiteNo, siteName);
                sc.SiteSelected += new SiteSelectedHandler(Site_Selected);
                sc.Location = new Point(x, y);
                sc.Size = new Size(sciWidth, sciHeight);
                sc.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                this.pnlSites.Controls.Add(sc);

                // Each row starts where the previous row's actual height ends.
                y = y + sc.Height;
                row++;
            }

            sqlResult.Close();

            // Shows how many rows the current search returned. It reads 0 when nothing matches.
            this.lblSites.Text = "Total Sites: " + row.ToString();
        }
        /// <summary>
        /// This handler is shared by every row, and the values come from the row that raised the
        /// event. Close raises OnClosing, so the window size is saved on this path too.
        /// </summary>
        private void Site_Selected(object sender, EventArgs e, int siteNo, int lksitno, string selSite)
        {
            this.siteNo = siteNo;
            lkSiteNo = lksitno;
            siteName = selSite;
            base.Close();
        }
        /// <summary>
        /// Nothing is stored, so the three fields keep their initial values and SiteSelected
        /// reports false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        
        #region Size Position Flags


        /// <summary>
        /// Errors from Flags are only written to the console, so the dialog still opens at its
        /// designer size.
        /// </summary>
        private void RestoreFlags()
        {
            try
            {
                Flags flags = new Flags(link);

                int width = flags.GetFlagInt32("SelectLocationWidth");
                int height = flags.GetFlagInt32("SelectLocationHeight");

                // A missing or non-positive stored size keeps the designer size of 682x329 client
                // area. MinimumSize still limits what the user can shrink it to.
                if (width > 0 && height > 0)
                {
                    this.Size = new Size(width, height);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Problem reading stored setting.");
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// It stores the outer Width and Height, which RestoreFlags applies back to Size, so the
        /// two keys round-trip unchanged.
        /// </summary>
        private void SaveFlags()
        {
            try
            {
                Flags flags = new Flags(link);

                flags.SaveFlag("SelectLocationWidth", this.Width.ToString());
                flags.SaveFlag("SelectLocationHeight", this.Height.ToString());
            }
            catch (Exception e)
            {
                Console.WriteLine("Problem reading stored setting.");
                Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// The size is saved on every close, whether a site was picked or the dialog was cancelled.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            SaveFlags();

            base.OnClosing(e);
        }

        #endregion
        #region DRIVERS
        /// <summary>
        /// Every edit reruns the query, so typing a five-letter code runs five searches.
        /// </summary>
        private void txt_Search_TextChanged(object sender, EventArgs e)
        {
            SearchDatabase();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Brings the dialog to the front once it is shown.
            this.Activate();
        }

        /// <summary>
        /// The list was already rebuilt by TextChanged, so this check sees the rows for the current
        /// text.
        /// </summary>
        private void txt_Search_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter picks a site only when the search leaves exactly one row. Otherwise it
                // does nothing.
                if(pnlSites.Controls.Count == 1 && pnlSites.Controls[0] is SiteControl)
                {
                    SiteControl siteControl = (SiteControl)pnlSites.Controls[0];
                    
                    // It reads the values from the single row instead of an event, but leaves the
                    // same state as Site_Selected, including the size save on close.
                    siteNo = siteControl.SiteNo;
                    lkSiteNo = siteControl.LkSiteNo;
                    siteName = siteControl.SiteName;
                    base.Close();
                }
                
            }
        }


        #endregion
    }
}
