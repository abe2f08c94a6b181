/*
 * Shows a modal summary for one company: drivers signed in, the matching company rows with their
 * licence, and signed-out drivers who have a vehicle, followed by a date taken from the server
 * clock. The constructor loads each DataTable through the linkage's SQL connection and lays it out
 * as runtime labels in a scrolling panel. The order is fixed because each Show method moves the
 * section headers below what it has just drawn. The same cached tables and date feed ViewAllPrint
 * for printing, while the top and bottom bars resize in proportion to the form.
 */
using VelvoVex;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex.Controls.Button;

namespace TM.SignIn
{
    /// <summary>
    /// The form opens itself modally from its constructor, and its three DataTable fields are
    /// filled once, before it is shown, and never re-queried.
    /// </summary>
    public class frmViewAll : FormSignInBase
    {
        private readonly Linkage linkage;

        private string companyCode;

        /// <summary>
        /// Server time captured when the form opens; printing reuses it rather than the time of the
        /// click.
        /// </summary>
        private DateTime printDate;

        private DataTable signedInDrivers;

        private DataTable signedOutDrivers;

        private DataTable companies;

        private rrButton btnBack;

        private rrButton btnPrint;

        private Label lblSignedIn;

        private Label lblSignedOut;

        private Label lblCompanies;

        private Panel pnlTop;

        private Label lblTotalInactive;

        private Label lblTotalActive;

        private Label lblTotalCompanies;

        private Label lblPrintDate;

        private Panel pnlMain;

        private Panel pnlBottom;

        private rrButton btnTop;

        private rrButton btnBottom;

        private rrButton btnPreview;

        private IContainer components;

        /// <summary>
        /// X positions of the two runtime label columns inside pnlMain. Labels are 248 wide, so a
        /// left label at 40 ends at 288, just short of a right label at 290.
        /// </summary>
        private int leftColumnX = 40;

        private int rightColumnX = 290;

        /// <summary>
        /// Height of each button bar as a percent of the form's client height. The two fields below
        /// size buttons as percents of that bar height and of the client width.
        /// </summary>
        private float barHeightPercent = 9.836f;

        private readonly float buttonHeightPercent = 55.556f;

        private readonly float buttonWidthPercent = 16.667f;

        public frmViewAll(Linkage link, FormLoadInfo forminfo, string companycode)
        {
            this.InitializeComponent();
            if (ClientSettings.AppIcon != null)
            {
                this.Icon = ClientSettings.AppIcon;
            }
            this.FormatForm(forminfo);
            this.SetLanguage();
            // The linkage has to be set before the Get calls below, which query through its
            // SqlCon.
            this.linkage = link;
            this.companyCode = companycode;
            this.ForeColor = DisplaySettings.TextColour;
            this.pnlMain.ForeColor = DisplaySettings.TextColour;
            this.btnBack.BackColor = DisplaySettings.ButtonColour;
            this.btnPrint.BackColor = DisplaySettings.ButtonColour;
            this.btnTop.BackColor = DisplaySettings.ButtonColour;
            this.btnBottom.BackColor = DisplaySettings.ButtonColour;
            this.btnPreview.BackColor = DisplaySettings.ButtonColour;
            this.btnBack.ForeColor = DisplaySettings.ButtonTextColour;
            this.btnPrint.ForeColor = DisplaySettings.ButtonTextColour;
            this.btnTop.ForeColor = DisplaySettings.ButtonTextColour;
            this.btnBottom.ForeColor = DisplaySettings.ButtonTextColour;
            this.btnPreview.ForeColor = DisplaySettings.ButtonTextColour;
            this.btnPreview.Visible = false;
            // Order matters: ShowSignedInDrivers places lblSignedOut, ShowCompanies fills rows
            // under it and moves lblCompanies, and ShowSignedOutDrivers then fills rows under
            // lblCompanies's final position.
            this.signedInDrivers = this.GetSignedInDrivers();
            this.ShowSignedInDrivers();
            this.companies = this.GetCompanies();
            this.ShowCompanies();
            this.signedOutDrivers = this.GetSignedOutDrivers();
            this.ShowSignedOutDrivers();
            this.ShowPrintDate();
            // Blocks until the form closes, so a caller only has to construct the form, and the
            // constructor returns after it has been closed.
            this.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The header Y positions here are starting values that the Show methods
        /// replace, and most captions are replaced by SetLanguage.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSignedIn = new Label();
            this.btnBack = new rrButton();
            this.btnPrint = new rrButton();
            this.lblSignedOut = new Label();
            this.lblCompanies = new Label();
            this.pnlTop = new Panel();
            this.btnPreview = new rrButton();
            this.btnBottom = new rrButton();
            this.pnlMain = new Panel();
            this.lblPrintDate = new Label();
            this.lblTotalCompanies = new Label();
            this.lblTotalActive = new Label();
            this.lblTotalInactive = new Label();
            this.pnlBottom = new Panel();
            this.btnTop = new rrButton();
            this.pnlTop.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            base.SuspendLayout();
            this.lblSignedIn.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblSignedIn.Location = new Point(29, 60);
            this.lblSignedIn.Name = "lblTodHoS";
            this.lblSignedIn.Size = new Size(297, 25);
            this.lblSignedIn.TabIndex = 0;
            this.lblSignedIn.Text = "Parti curent activ:";
            this.lblSignedIn.TextAlign = ContentAlignment.MiddleLeft;
            this.btnBack.BackColor = SystemColors.Control;
            this.btnBack.ButtonColour = SystemColors.Control;
            this.btnBack.Cursor = Cursors.Hand;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatStyle = FlatStyle.Flat;
            this.btnBack.Font = new Font("Segoe UI", 9.45f, FontStyle.Bold);
            this.btnBack.FontAutoSize = true;
            this.btnBack.FontAutoSizePercentage = 45f;
            this.btnBack.ForeColor = SystemColors.WindowText;
            this.btnBack.Location = new Point(10, 9);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(120, 21);
            this.btnBack.StGeorge = false;
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "Revenire";
            this.btnBack.UseDefaultScheme = false;
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += this.btnBack_Click;
            this.btnPrint.BackColor = SystemColors.Control;
            this.btnPrint.ButtonColour = SystemColors.Control;
            this.btnPrint.Cursor = Cursors.Hand;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Segoe UI", 9.45f, FontStyle.Bold);
            this.btnPrint.FontAutoSize = true;
            this.btnPrint.FontAutoSizePercentage = 45f;
            this.btnPrint.ForeColor = SystemColors.WindowText;
            this.btnPrint.Location = new Point(139, 9);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(120, 21);
            this.btnPrint.StGeorge = false;
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Listare";
            this.btnPrint.UseDefaultScheme = false;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += this.btnPrint_Click;
            this.lblSignedOut.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblSignedOut.Location = new Point(29, 112);
            this.lblSignedOut.Name = "label3";
            this.lblSignedOut.Size = new Size(297, 25);
            this.lblSignedOut.TabIndex = 4;
            this.lblSignedOut.Text = "Parti curent inactiv:";
            this.lblSignedOut.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCompanies.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCompanies.Location = new Point(29, 164);
            this.lblCompanies.Name = "lblTotCo";
            this.lblCompanies.Size = new Size(297, 24);
            this.lblCompanies.TabIndex = 5;
            this.lblCompanies.Text = "Companii:";
            this.lblCompanies.TextAlign = ContentAlignment.MiddleLeft;
            this.pnlTop.Controls.Add(this.btnPreview);
            this.pnlTop.Controls.Add(this.btnBottom);
            this.pnlTop.Controls.Add(this.btnPrint);
            this.pnlTop.Controls.Add(this.btnBack);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(556, 39);
            this.pnlTop.TabIndex = 6;
            this.btnPreview.BackColor = SystemColors.Control;
            this.btnPreview.ButtonColour = SystemColors.Control;
            this.btnPreview.Cursor = Cursors.Hand;
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatStyle = FlatStyle.Flat;
            this.btnPreview.Font = new Font("Segoe UI", 9.45f, FontStyle.Bold);
            this.btnPreview.FontAutoSize = true;
            this.btnPreview.FontAutoSizePercentage = 45f;
            this.btnPreview.ForeColor = SystemColors.WindowText;
            this.btnPreview.Location = new Point(265, 9);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(120, 21);
            this.btnPreview.StGeorge = false;
            this.btnPreview.TabIndex = 4;
            this.btnPreview.Text = "Previz";
            this.btnPreview.UseDefaultScheme = false;
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Visible = false;
            this.btnPreview.Click += this.btnPreview_Click;
            this.btnBottom.BackColor = SystemColors.Control;
            this.btnBottom.ButtonColour = SystemColors.Control;
            this.btnBottom.Cursor = Cursors.Hand;
            this.btnBottom.FlatAppearance.BorderSize = 0;
            this.btnBottom.FlatStyle = FlatStyle.Flat;
            this.btnBottom.Font = new Font("Segoe UI", 9.45f, FontStyle.Bold);
            this.btnBottom.FontAutoSize = true;
            this.btnBottom.FontAutoSizePercentage = 45f;
            this.btnBottom.ForeColor = SystemColors.WindowText;
            this.btnBottom.Location = new Point(432, 9);
            this.btnBottom.Name = "btnSelectTop";
            this.btnBottom.Size = new Size(120, 21);
            this.btnBottom.StGeorge = false;
            this.btnBottom.TabIndex = 3;
            this.btnBottom.Text = "Jos";
            this.btnBottom.UseDefaultScheme = false;
            this.btnBottom.UseVisualStyleBackColor = false;
            this.btnBottom.Click += this.btnBottom_Click;
            this.pnlMain.AutoScroll = true;
            this.pnlMain.BorderStyle = BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.lblPrintDate);
            this.pnlMain.Controls.Add(this.lblTotalCompanies);
            this.pnlMain.Controls.Add(this.lblTotalActive);
            this.pnlMain.Controls.Add(this.lblTotalInactive);
            this.pnlMain.Controls.Add(this.lblSignedOut);
            this.pnlMain.Controls.Add(this.lblCompanies);
            this.pnlMain.Controls.Add(this.lblSignedIn);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.ForeColor = SystemColors.ControlText;
            this.pnlMain.Location = new Point(0, 39);
            this.pnlMain.Name = "panel1";
            this.pnlMain.Size = new Size(556, 533);
            this.pnlMain.TabIndex = 7;
            this.lblPrintDate.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblPrintDate.Location = new Point(29, 17);
            this.lblPrintDate.Name = "lblTodHoP";
            this.lblPrintDate.Size = new Size(297, 25);
            this.lblPrintDate.TabIndex = 9;
            this.lblPrintDate.Text = "Data tiparire:";
            this.lblPrintDate.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTotalCompanies.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTotalCompanies.Location = new Point(336, 164);
            this.lblTotalCompanies.Name = "lblTotCoN";
            this.lblTotalCompanies.Size = new Size(106, 24);
            this.lblTotalCompanies.TabIndex = 8;
            this.lblTotalCompanies.Text = "--";
            this.lblTotalCompanies.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTotalActive.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTotalActive.Location = new Point(336, 60);
            this.lblTotalActive.Name = "lblTotAcN";
            this.lblTotalActive.Size = new Size(106, 25);
            this.lblTotalActive.TabIndex = 7;
            this.lblTotalActive.Text = "--";
            this.lblTotalActive.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTotalInactive.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTotalInactive.Location = new Point(336, 112);
            this.lblTotalInactive.Name = "lblTotInN";
            this.lblTotalInactive.Size = new Size(106, 25);
            this.lblTotalInactive.TabIndex = 6;
            this.lblTotalInactive.Text = "--";
            this.lblTotalInactive.TextAlign = ContentAlignment.MiddleLeft;
            this.pnlBottom.Controls.Add(this.btnTop);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 572);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(556, 39);
            this.pnlBottom.TabIndex = 8;
            this.btnTop.BackColor = SystemColors.Control;
            this.btnTop.ButtonColour = SystemColors.Control;
            this.btnTop.Cursor = Cursors.Hand;
            this.btnTop.FlatAppearance.BorderSize = 0;
            this.btnTop.FlatStyle = FlatStyle.Flat;
            this.btnTop.Font = new Font("Segoe UI", 9.45f, FontStyle.Bold);
            this.btnTop.FontAutoSize = true;
            this.btnTop.FontAutoSizePercentage = 45f;
            this.btnTop.ForeColor = SystemColors.WindowText;
            this.btnTop.Location = new Point(432, 9);
            this.btnTop.Name = "btnSelectBottom";
            this.btnTop.Size = new Size(120, 21);
            this.btnTop.StGeorge = false;
            this.btnTop.TabIndex = 3;
            this.btnTop.Text = "Sus";
            this.btnTop.UseDefaultScheme = false;
            this.btnTop.UseVisualStyleBackColor = false;
            this.btnTop.Click += this.btnTop_Click;
            this.AutoScaleBaseSize = new Size(6, 14);
            this.BackColor = SystemColors.ControlLightLight;
            base.ClientSize = new Size(556, 611);
            base.Controls.Add(this.pnlMain);
            base.Controls.Add(this.pnlBottom);
            base.Controls.Add(this.pnlTop);
            base.MinimumSize = new Size(472, 250);
            base.Name = "frmViewAll";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "frmViewAll";
            this.pnlTop.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Prints the tables cached when the form opened, not fresh data. Any failure while
        /// building or printing the document is reported in an error box and not rethrown.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                ViewAllPrint printDocument = new ViewAllPrint(this.printDate, this.signedInDrivers, this.signedOutDrivers, this.companies);
                printDocument.Document.Print();
            }
            catch (Exception ex)
            {
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(Language.GetText("N:456;E:32;F:Listare - Eroare", "Printing Error"), Language.GetText("N:31;E:31;F:Eroare", "Error"), ex, new int?(TM.Settings.tmSettings.ClientID));
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns rows with Signed_In equal to '1' for the constructor's company code, sorted by
        /// work place, then surname, then forenames.
        /// </summary>
        private DataTable GetSignedInDrivers()
        {
            string sql = "SELECT\r\n";
            sql += "T_Drivers.Surname, \r\n";
            sql += "T_Drivers.Christian_Names, \r\n";
            sql += "T_Drivers.Work_Place,\r\nT_Drivers.Lock_Status\r\n";
            sql = sql + " FROM T_Drivers WHERE Company = '" + EscapeSqlLiteral(this.companyCode) + "' ";
            sql += "AND Signed_In = '1' ";
            sql += "ORDER BY \r\n";
            sql += "T_Drivers.Work_Place ,\r\n";
            sql += "T_Drivers.Surname ,\r\n";
            sql += "T_Drivers.Christian_Names ;";
            return this.linkage.SqlCon.QueryAsDataTable(sql);
        }

        private DataTable GetSignedOutDrivers()
        {
            string sql = "SELECT\r\n";
            sql += "T_Drivers.Surname, \r\n";
            sql += "T_Drivers.Christian_Names, \r\n";
            sql += "T_Drivers.Work_Place,\r\nT_Drivers.Lock_Status\r\n";
            sql = sql + " FROM T_Drivers WHERE Company = '" + EscapeSqlLiteral(this.companyCode) + "' ";
            // Signed-out drivers are also limited to rows whose Vehicle_VRN compares greater than
            // the string '0'. The comparison is textual, so it follows the database collation.
            sql += "AND Signed_In = '0' AND Vehicle_VRN > '0' ";
            sql += "ORDER BY \r\n";
            sql += "T_Drivers.Work_Place ,\r\n";
            sql += "T_Drivers.Surname ,\r\n";
            sql += "T_Drivers.Christian_Names ;";
            return this.linkage.SqlCon.QueryAsDataTable(sql);
        }

        private DataTable GetCompanies()
        {
            string sql = "SELECT\r\n";
            sql += "cd.Company_Code,\r\n";
            sql += "cd.Company_Name ,\r\n";
            sql += "cd.Database_Name ,\r\n";
            sql += "cd.Connect_String,\r\n";
            sql += "cd.Database_Type ,\r\n";
            sql += " c.Licence ";
            sql += "FROM SYSTEM_Company_Data cd ";
            sql += "inner join SYSTEM_Company c on c.Code = cd.Company_Code ";
            // Filters by the code in TM.Settings.tmCompany, not by the companycode passed to the
            // constructor. Only active rows with a matching SYSTEM_Company code survive the inner
            // join.
            sql = sql + "WHERE cd.Company_Active = '1' AND cd.Company_Code = '" + EscapeSqlLiteral(TM.Settings.tmCompany.CompanyCode) + "' ";
            sql += "ORDER BY ";
            sql += "cd.Company_Name ";
            sql += ";";
            return this.linkage.SqlCon.QueryAsDataTable(sql);
        }

        private void ShowSignedInDrivers()
        {
            Label label;
            bool leftColumn = true;
            int count = 0;
            Point location = this.lblSignedIn.Location;
            // Rows start 40 below the header. Drivers fill the left column and then the right, and
            // top advances 25 only after a right-hand label, so two drivers share each row.
            int top = location.Y + 40;
            foreach (DataRow dataRow in this.signedInDrivers.Rows)
            {
                // A non-breaking space joins forenames and surname so the label cannot wrap
                // between them.
                string text = dataRow["Christian_Names"].ToString() + "\x00a0" + dataRow["Surname"].ToString();
                // Only the exact text Yes marks a driver as locked and adds the locked suffix.
                bool locked = dataRow["Lock_Status"].ToString() == "Yes";
                label = new Label();
                label.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
                if (leftColumn)
                {
                    label.Location = new Point(this.leftColumnX, top);
                }
                else
                {
                    label.Location = new Point(this.rightColumnX, top);
                }
                label.Name = "lblTodHoS" + count.ToString();
                label.Size = new Size(248, 20);
                label.TabIndex = 10;
                label.Text = text;
                if (locked)
                {
                    label.Text += Language.GetText("N:337;E:31;F:  (Blocat)", "  (Locked)");
                }
                label.TextAlign = ContentAlignment.MiddleLeft;
                this.pnlMain.Controls.Add(label);
                count++;
                if (leftColumn)
                {
                    leftColumn = false;
                }
                else
                {
                    leftColumn = true;
                    top += 25;
                }
            }
            // After the loop, top is brought back to the last row. With the header at 60 and 3
            // drivers, rows sit at 100 and 125 and leftColumn is false, so top stays 125. With 2
            // drivers, top has already moved on to 125 and is pulled back to 100. With none, it
            // becomes 75.
            if (leftColumn)
            {
                top -= 25;
            }
            this.lblTotalActive.Text = count.ToString();
            // The next header goes 48 below the last row, e.g. 125 + 48 = 173, and lblCompanies
            // another 48 lower. ShowCompanies later moves lblCompanies again.
            top += 48;
            Label signedOutHeader = this.lblSignedOut;
            location = this.lblSignedOut.Location;
            signedOutHeader.Location = new Point(location.X, top);
            Label signedOutTotal = this.lblTotalInactive;
            location = this.lblTotalInactive.Location;
            signedOutTotal.Location = new Point(location.X, top);
            top += 48;
            Label companiesHeader = this.lblCompanies;
            location = this.lblCompanies.Location;
            companiesHeader.Location = new Point(location.X, top);
            Label companiesTotal = this.lblTotalCompanies;
            location = this.lblTotalCompanies.Location;
            companiesTotal.Location = new Point(location.X, top);
        }

        /// <summary>
        /// Fills two columns under lblCompanies (the signed-out header), using the same pairing as
        /// the signed-in list. It runs last, so nothing below it needs repositioning.
        /// </summary>
        private void ShowSignedOutDrivers()
        {
            Label label;
            bool leftColumn = true;
            int count = 0;
            int top = this.lblCompanies.Location.Y + 40;
            foreach (DataRow dataRow in this.signedOutDrivers.Rows)
            {
                string text = dataRow["Christian_Names"].ToString() + "\x00a0" + dataRow["Surname"].ToString();
                bool locked = dataRow["Lock_Status"].ToString() == "Yes";
                label = new Label();
                label.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
                if (leftColumn)
                {
                    label.Location = new Point(this.leftColumnX, top);
                }
                else
                {
                    label.Location = new Point(this.rightColumnX, top);
                }
                label.Name = "lblTodHoR" + count.ToString();
                label.Size = new Size(248, 20);
                label.TabIndex = 10;
                label.Text = text;
                if (locked)
                {
                    label.Text += Language.GetText("N:337;E:31;F:  (Blocat)", "  (Locked)");
                }
                label.TextAlign = ContentAlignment.MiddleLeft;
                this.pnlMain.Controls.Add(label);
                count++;
                if (leftColumn)
                {
                    leftColumn = false;
                }
                else
                {
                    leftColumn = true;
                    top += 25;
                }
            }
            // The signed-out count is written to lblTotalCompanies, the total beside lblCompanies,
            // which SetLanguage titles as the signed-out drivers.
            this.lblTotalCompanies.Text = count.ToString();
            Panel panel = this.pnlMain;
            Size clientSize = this.pnlMain.ClientSize;
            int width = clientSize.Width;
            clientSize = this.pnlMain.ClientSize;
            // Adds 25 to the panel's client height, keeping the current width.
            panel.ClientSize = new Size(width, clientSize.Height + 25);
        }

        /// <summary>
        /// Lists one company per row, with its name in the left column and its licence in the
        /// right. The rows start under lblSignedOut, which SetLanguage titles as the companies, and
        /// lblCompanies, titled as the signed-out drivers, is moved below them.
        /// </summary>
        private void ShowCompanies()
        {
            int count = 0;
            // Unlike the driver lists, each company takes a whole row, so top advances by 25 on
            // every pass.
            int top = this.lblSignedOut.Location.Y + 40;
            foreach (DataRow dataRow in this.companies.Rows)
            {
                string text = dataRow["Company_Name"].ToString();
                string licence = dataRow["Licence"].ToString();
                Label nameLabel = new Label();
                nameLabel.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
                nameLabel.Location = new Point(this.leftColumnX, top);
                nameLabel.Name = "lblTodHcS" + count.ToString();
                nameLabel.Size = new Size(248, 20);
                nameLabel.TabIndex = 10;
                nameLabel.Text = text;
                nameLabel.TextAlign = ContentAlignment.MiddleLeft;
                this.pnlMain.Controls.Add(nameLabel);
                Label licenceLabel = new Label();
                licenceLabel.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
                licenceLabel.Location = new Point(this.rightColumnX, top);
                licenceLabel.Name = "lblTodHcR" + count.ToString();
                licenceLabel.Size = new Size(248, 20);
                licenceLabel.TabIndex = 10;
                // The licence value is passed as a format argument that fills the {0} placeholder.
                licenceLabel.Text = Language.GetText("N:337;E:31;F:Licenta {0}", "Licence {0}", licence);
                licenceLabel.TextAlign = ContentAlignment.MiddleLeft;
                this.pnlMain.Controls.Add(licenceLabel);
                count++;
                top += 25;
            }
            // The company count goes to lblTotalInactive, the total beside lblSignedOut, which
            // holds the companies heading.
            this.lblTotalInactive.Text = count.ToString();
            // Taking back the last 25 gives the last row's Y. With one company under a header at
            // 173, that row is at 213, and lblCompanies moves to 261. With no companies, it moves
            // to 173 + 40 - 25 + 48 = 236.
            top -= 25;
            top += 48;
            Label companiesHeader = this.lblCompanies;
            Point location = this.lblCompanies.Location;
            companiesHeader.Location = new Point(location.X, top);
            Label companiesTotal = this.lblTotalCompanies;
            location = this.lblTotalCompanies.Location;
            companiesTotal.Location = new Point(location.X, top);
        }

        private void ShowPrintDate()
        {
            // Reads the time from the database server, not the local clock, and keeps it for this
            // label and for printing. The label's designer caption is replaced by the date itself.
            this.printDate = this.linkage.SqlCon.DateTimeAtServer;
            this.lblPrintDate.Text = CommonFunctions.DateTimeToString(this.printDate);
        }

        /// <summary>
        /// Both this and the full-screen change re-run the proportional button layout.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.ResizeButtons();
        }

        protected override void OnFullScreenModeChanged()
        {
            base.OnFullScreenModeChanged();
            this.ResizeButtons();
        }

        private void ResizeButtons()
        {
            // InitializeComponent sets the client size, which raises a size change before the base
            // form reports itself loaded. The guard skips layout until then.
            if (!base.BaseFormLoaded)
            {
                return;
            }
            float width = (float)this.ClientRectangle.Width;
            // Example: a client height of 611 gives a bar of 60 (611 / 100 * 9.836 = 60.1),
            // buttons 33 high, and a margin of (60 - 33) / 2 = 13. A width of 556 gives buttons 92
            // wide, so btnBack sits at x 13 and btnPrint at 13 + 13 + 92 = 118.
            int barHeight = (int)((float)base.ClientRectangle.Height / 100f * this.barHeightPercent);
            this.pnlTop.Height = barHeight;
            this.pnlBottom.Height = barHeight;
            int buttonHeight = (int)((float)barHeight / 100f * this.buttonHeightPercent);
            int buttonWidth = (int)(width / 100f * this.buttonWidthPercent);
            int margin = (barHeight - buttonHeight) / 2;
            int x = margin;
            this.btnBack.Size = new Size(buttonWidth, buttonHeight);
            this.btnBack.Location = new Point(x, margin);
            x = x + margin + buttonWidth;
            this.btnPrint.Size = new Size(buttonWidth, buttonHeight);
            this.btnPrint.Location = new Point(x, margin);
            this.btnTop.Size = new Size(buttonWidth, buttonHeight);
            this.btnBottom.Size = new Size(buttonWidth, buttonHeight);
            // btnTop sits in pnlBottom and btnBottom in pnlTop. Both bars dock the full width, so
            // both buttons right-align using pnlTop.Width, e.g. 556 - 13 - 92 = 451. btnPreview is
            // not resized here.
            x = this.pnlTop.Width - margin - buttonWidth;
            this.btnTop.Location = new Point(x, margin);
            this.btnBottom.Location = new Point(x, margin);
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            int height = this.pnlMain.Height;
            // DisplayRectangle.Height is the whole scrollable height. AutoScrollPosition takes
            // positive values, and Windows Forms clamps them to the scrollable range.
            int offset = this.pnlMain.DisplayRectangle.Height - height;
            this.pnlMain.AutoScrollPosition = new Point(0, offset);
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            // Position 0,0 brings the print date header back into view.
            this.pnlMain.AutoScrollPosition = new Point(0, 0);
        }

        private void SetLanguage()
        {
            // lblCompanies receives the signed-out heading and lblSignedOut the companies heading,
            // matching how ShowCompanies and ShowSignedOutDrivers use them. btnPreview and
            // lblPrintDate get no text here.
            this.Text = Language.GetText("N:31;E:31;F:   Former la zi", "View all");
            this.btnBottom.Text = Language.GetText("N:31;E:31;F:Jos", "Bottom");
            this.lblCompanies.Text = Language.GetText("N:31;E:31;F:Parti inactive", "Drivers signed out");
            this.lblSignedOut.Text = Language.GetText("N:31;E:31;F:Companii:", "Companies:");
            this.btnPrint.Text = Language.GetText("N:31;E:31;F:Listare", "Print");
            this.btnBack.Text = Language.GetText("N:31;E:31;F:Revenire", "Back");
            this.lblSignedIn.Text = Language.GetText("N:31;E:31;F:Parti active", "Drivers signed in");
            this.btnTop.Text = Language.GetText("N:31;E:31;F:Sus", "Top");
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the same document that btnPrint_Click prints and shows it in a modal
                // preview window, with the same error reporting.
                ViewAllPrint printDocument = new ViewAllPrint(this.printDate, this.signedInDrivers, this.signedOutDrivers, this.companies);
                PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                printPreviewDialog.Document = printDocument.Document;
                printPreviewDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(Language.GetText("N:456;E:32;F:Listare - Eroare", "Printing Error"), Language.GetText("N:31;E:31;F:Eroare", "Error"), ex, new int?(TM.Settings.tmSettings.ClientID));
            }
        }
    }
}
