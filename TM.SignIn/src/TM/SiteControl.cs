/*
 * Shows one site as a clickable tile and reports a click on it, or on either of its two labels,
 * through SiteSelected with the site number, linked site number and name fixed at construction.
 * Mouse enter and leave flip a hover flag and invalidate the control. OnPaint then draws a
 * light-blue vertical gradient only while hovered, and a one-pixel darker bottom line on every
 * paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TM
{
    public class SiteControl : UserControl
    {
        VelvoVex.Linkage _link;
        Label lblSiteName;
        Label lblLastUdate;
        System.ComponentModel.Container components = null;
        string _siteName = string.Empty;
        int _siteNo;
        int _lksiteNo;

        public SiteControl(VelvoVex.Linkage link, int siteno, int lksiteno, string sitename)
        {
            // Must run before the fields below are used, since it creates lblSiteName; setting its
            // Text earlier would throw a NullReferenceException.
            InitializeComponent();

            _link = link;
            _siteNo = siteno;
            _lksiteNo = lksiteno;
            _siteName = sitename;
            lblSiteName.Text = sitename;
        }


        public string SiteName
        {
            get { return _siteName; }
        }

        public int SiteNo
        {
            get { return _siteNo; }
        }

        public int LkSiteNo
        {
            get { return _lksiteNo; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSiteName = new System.Windows.Forms.Label();
            this.lblLastUdate = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSiteName
            // 
            this.lblSiteName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSiteName.BackColor = System.Drawing.Color.Transparent;
            this.lblSiteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSiteName.ForeColor = System.Drawing.Color.Black;
            this.lblSiteName.Location = new System.Drawing.Point(8, 8);
            this.lblSiteName.Name = "lblSiteName";
            this.lblSiteName.Size = new System.Drawing.Size(504, 29);
            this.lblSiteName.TabIndex = 2;
            this.lblSiteName.Text = "lblSiteName";
            this.lblSiteName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSiteName.UseMnemonic = false;
            this.lblSiteName.Click += new System.EventHandler(this.Control_Click);
            this.lblSiteName.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lblSiteName.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // 
            // lblLastUdate
            // 
            this.lblLastUdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastUdate.BackColor = System.Drawing.Color.Transparent;
            this.lblLastUdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastUdate.ForeColor = System.Drawing.Color.DimGray;
            this.lblLastUdate.Location = new System.Drawing.Point(9, 37);
            this.lblLastUdate.Name = "lblLastUdate";
            this.lblLastUdate.Size = new System.Drawing.Size(408, 23);
            this.lblLastUdate.TabIndex = 3;
            this.lblLastUdate.Text = "Last update";
            this.lblLastUdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLastUdate.UseMnemonic = false;
            this.lblLastUdate.Click += new System.EventHandler(this.Control_Click);
            this.lblLastUdate.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lblLastUdate.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // 
            // SiteControl
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.lblLastUdate);
            this.Controls.Add(this.lblSiteName);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SiteControl";
            this.Size = new System.Drawing.Size(520, 91);
            this.Click += new System.EventHandler(this.Control_Click);
            this.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.ResumeLayout(false);

        }
        #endregion


        private void Control_Click(object sender, EventArgs e)
        {
            SelectSite();
        }

        #region Events
        public event SiteSelectedHandler SiteSelected;

        private void SelectSite()
        {
            // Raising is skipped when no handler is attached; each handler gets a new EventArgs
            // plus the stored numbers and name.
            if (SiteSelected != null)
                SiteSelected(this, new EventArgs(), _siteNo, _lksiteNo, _siteName);
        }

        bool hover = false;
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            hover = true;
            // Invalidate queues a repaint so OnPaint picks up the new hover state.
            this.Invalidate();
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            hover = false;
            this.Invalidate();
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first so the gradient and line land on top of the background.
            base.OnPaint(e);

            if (hover == true)
            {
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(this.DisplayRectangle, Color.LightBlue, Color.WhiteSmoke, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                e.Graphics.FillRectangle(brush, this.DisplayRectangle);
            }
            Pen p = new Pen(ControlPaint.Dark(this.BackColor), 1);
            // Height - 1 is the last pixel row; at the designer height of 91 the line is drawn at
            // y = 90.
            int linePos = this.Height - 1;
            int rightPos = this.Width;
            e.Graphics.DrawLine(p, 0, linePos, rightPos, linePos);
            p.Dispose();
        }

        private void SetColor(Color col)
        {
            base.BackColor = col;
        }
    }

    public delegate void SiteSelectedHandler(object sender, EventArgs e, int siteNoSelected, int lksitenoSelected, string siteNameSelected);
}
