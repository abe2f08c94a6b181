/*
 * Windows Forms dialog for adding or editing one agency record, with contact fields in a General
 * group and postal fields in an Address group. Both constructors follow the same steps: build the
 * controls, hand an agency data object to SetupControls, then apply the shared form style.
 * SetupControls registers the object with the base form and binds each of its fields to a text box
 * or drop-down and its label. It also hooks a pre-validation check that queries the agency table
 * and cancels the save when another agency in the current company already has the same name.
 */
namespace TM.Admin.Forms.Agency
{
    using VelvoVex;
    using VelvoVex.Controls;
    using VelvoVex.Controls.Forms;
    using VelvoVex.Controls.LookupCtrl;
    using VelvoVex.Controls.MessageBox;
    using VelvoVex.Controls.TextCtrl;
    using VelvoVex.Data;
    using VelvoVex.SQL;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TM.Objects;
    using TM.Settings;

    public class frmAgency : frmAddEditObject_base
    {
        /// <summary>
        /// The record being edited, set only in SetupControls; OnAgencyValidate reads its id to
        /// leave the record itself out of the duplicate count.
        /// </summary>
        private rrDataObjectAgency agencyObject;
        private Label lblAddress1;
        private Label lblAddress2;
        private Label lblAddress3;
        private Label lblTown;
        private Label lblCounty;
        private Label lblPostCode;
        private Label lblCountry;
        private rrDropDownBox ddbCountry;
        private rrTextBox txtPostCode;
        private rrTextBox txtCounty;
        private rrTextBox txtTown;
        private rrTextBox txtAddress3;
        private rrTextBox txtAddress2;
        private rrTextBox txtAddress1;
        private GroupBox grpGeneral;
        private GroupBox grpAddress;
        private Label lblContact;
        private Label lblPhone;
        private Label lblEmail;
        private Label lblFax;
        private Label lblAgency;
        private rrTextBox txtAgency;
        private rrTextBox txtEmail;
        private rrTextBox txtFax;
        private rrTextBox txtPhone;
        private rrTextBox txtContact;
        private Container components;

        /// <summary>
        /// Add path: builds a new agency object from dbFilters, and ReadOnly is passed through to
        /// that object. InitializeComponent must run first because SetupControls binds fields to
        /// the controls it creates.
        /// </summary>
        public frmAgency(SqlConnection sqlCon, Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly) : base(sqlCon, mainForm)
        {
            this.InitializeComponent();
            this.SetupControls(dbFilters, ReadOnly);
            // Styling comes last so it reaches every control already created and bound.
            tmStyle.SetFormStyle(this);
        }

        /// <summary>
        /// Edits an agency object the caller already holds.
        /// </summary>
        public frmAgency(SqlConnection sqlCon, Form mainForm, rrDataObjectAgency agency) : base(sqlCon, mainForm)
        {
            this.InitializeComponent();
            this.SetupControls(agency);
            tmStyle.SetFormStyle(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels sit at x = 6 and inputs at x = 0xb6 (182), with rows 0x18 (24) pixels apart; for
        /// example, Address 1 is at y = 0x11 (17) and Address 2 at y = 0x29 (41). Tab indexes
        /// alternate between label and box, so Agency is 1 and 2, Contact is 3 and 4, and so on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmAgency));
            this.grpGeneral = new GroupBox();
            this.lblAgency = new Label();
            this.lblAddress1 = new Label();
            this.lblAddress2 = new Label();
            this.lblAddress3 = new Label();
            this.lblTown = new Label();
            this.lblCounty = new Label();
            this.lblPostCode = new Label();
            this.lblCountry = new Label();
            this.ddbCountry = new rrDropDownBox();
            this.txtPostCode = new rrTextBox();
            this.txtCounty = new rrTextBox();
            this.txtTown = new rrTextBox();
            this.txtAddress3 = new rrTextBox();
            this.txtAddress2 = new rrTextBox();
            this.txtAddress1 = new rrTextBox();
            this.txtAgency = new rrTextBox();
            this.grpAddress = new GroupBox();
            this.txtEmail = new rrTextBox();
            this.txtFax = new rrTextBox();
            this.txtPhone = new rrTextBox();
            this.txtContact = new rrTextBox();
            this.lblContact = new Label();
            this.lblPhone = new Label();
            this.lblEmail = new Label();
            this.lblFax = new Label();
            this.grpGeneral.SuspendLayout();
            this.grpAddress.SuspendLayout();
            base.SuspendLayout();
            base.IconList.ImageStream = (ImageListStreamer) manager.GetObject("IconList.ImageStream");
            base.IconList.Images.SetKeyName(0, "");
            base.NoteToolBar.Location = new Point(0x10, 0x17d);
            base.NoteToolBar.Size = new Size(0x9e, 0x19);
            base.btnCancel.Location = new Point(0x12e, 0x17d);
            base.btnCancel.Size = new Size(0x69, 0x18);
            base.btnOk.Location = new Point(0xb6, 0x17d);
            base.btnOk.Size = new Size(0x6a, 0x18);
            base.btnNotes.Size = new Size(0x60, 0x16);
            this.grpGeneral.Controls.Add(this.txtEmail);
            this.grpGeneral.Controls.Add(this.lblAgency);
            this.grpGeneral.Controls.Add(this.txtFax);
            this.grpGeneral.Controls.Add(this.txtAgency);
            this.grpGeneral.Controls.Add(this.txtPhone);
            this.grpGeneral.Controls.Add(this.lblContact);
            this.grpGeneral.Controls.Add(this.txtContact);
            this.grpGeneral.Controls.Add(this.lblPhone);
            this.grpGeneral.Controls.Add(this.lblEmail);
            this.grpGeneral.Controls.Add(this.lblFax);
            this.grpGeneral.Location = new Point(10, 12);
            this.grpGeneral.Name = "GrpGeneral";
            this.grpGeneral.Size = new Size(0x191, 0x9e);
            this.grpGeneral.TabIndex = 0;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = @"General";
            this.lblAgency.Location = new Point(6, 0x11);
            this.lblAgency.Name = "LblAgency";
            this.lblAgency.Size = new Size(0x9a, 0x15);
            this.lblAgency.TabIndex = 1;
            this.lblAgency.Text = @"Agency";
            this.lblAgency.TextAlign = ContentAlignment.MiddleLeft;
            this.lblAddress1.Location = new Point(6, 0x11);
            this.lblAddress1.Name = "LblAddress1";
            this.lblAddress1.Size = new Size(0x9a, 0x16);
            this.lblAddress1.TabIndex = 12;
            this.lblAddress1.Text = @"Address 1";
            this.lblAddress1.TextAlign = ContentAlignment.MiddleLeft;
            this.lblAddress2.Location = new Point(6, 0x29);
            this.lblAddress2.Name = "LblAddress2";
            this.lblAddress2.Size = new Size(0x9a, 0x16);
            this.lblAddress2.TabIndex = 14;
            this.lblAddress2.Text = @"Address 2";
            this.lblAddress2.TextAlign = ContentAlignment.MiddleLeft;
            this.lblAddress3.Location = new Point(6, 0x41);
            this.lblAddress3.Name = "LblAddress3";
            this.lblAddress3.Size = new Size(0x9a, 0x16);
            this.lblAddress3.TabIndex = 0x10;
            this.lblAddress3.Text = @"Address 3";
            this.lblAddress3.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTown.Location = new Point(6, 0x59);
            this.lblTown.Name = "LblTown";
            this.lblTown.Size = new Size(0x9a, 0x15);
            this.lblTown.TabIndex = 0x12;
            this.lblTown.Text = @"Town";
            this.lblTown.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCounty.Location = new Point(6, 0x71);
            this.lblCounty.Name = "LblCounty";
            this.lblCounty.Size = new Size(0x9a, 0x15);
            this.lblCounty.TabIndex = 20;
            this.lblCounty.Text = @"County";
            this.lblCounty.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPostCode.Location = new Point(6, 0x89);
            this.lblPostCode.Name = "LblPostCode";
            this.lblPostCode.Size = new Size(0x9a, 0x15);
            this.lblPostCode.TabIndex = 0x16;
            this.lblPostCode.Text = @"Post Code";
            this.lblPostCode.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCountry.Location = new Point(6, 0xa1);
            this.lblCountry.Name = "LblCountry";
            this.lblCountry.Size = new Size(0x9a, 0x16);
            this.lblCountry.TabIndex = 0x18;
            this.lblCountry.Text = @"Country";
            this.lblCountry.TextAlign = ContentAlignment.MiddleLeft;
            this.ddbCountry.BackColor = SystemColors.Control;
            this.ddbCountry.Location = new Point(0xb6, 0xa1);
            this.ddbCountry.Name = "DdbCountry";
            this.ddbCountry.ShowValidationWarning = false;
            this.ddbCountry.Size = new Size(0xd3, 20);
            this.ddbCountry.TabIndex = 0x19;
            this.ddbCountry.ValidationMessage = "";
            this.txtPostCode.BackColor = SystemColors.Control;
            this.txtPostCode.Location = new Point(0xb6, 0x89);
            this.txtPostCode.Name = "TxtPostCode";
            this.txtPostCode.ShowValidationWarning = false;
            this.txtPostCode.Size = new Size(0xd3, 20);
            this.txtPostCode.TabIndex = 0x17;
            this.txtPostCode.ValidationMessage = "";
            this.txtPostCode.WordWrap = true;
            this.txtCounty.BackColor = SystemColors.Control;
            this.txtCounty.Location = new Point(0xb6, 0x71);
            this.txtCounty.Name = "TxtCounty";
            this.txtCounty.ShowValidationWarning = false;
            this.txtCounty.Size = new Size(0xd3, 20);
            this.txtCounty.TabIndex = 0x15;
            this.txtCounty.ValidationMessage = "";
            this.txtCounty.WordWrap = true;
            this.txtTown.BackColor = SystemColors.Control;
            this.txtTown.Location = new Point(0xb6, 0x59);
            this.txtTown.Name = "TxtTown";
            this.txtTown.ShowValidationWarning = false;
            this.txtTown.Size = new Size(0xd3, 20);
            this.txtTown.TabIndex = 0x13;
            this.txtTown.ValidationMessage = "";
            this.txtTown.WordWrap = true;
            this.txtAddress3.BackColor = SystemColors.Control;
            this.txtAddress3.Location = new Point(0xb6, 0x41);
            this.txtAddress3.Name = "TxtAddress3";
            this.txtAddress3.ShowValidationWarning = false;
            this.txtAddress3.Size = new Size(0xd3, 20);
            this.txtAddress3.TabIndex = 0x11;
            this.txtAddress3.ValidationMessage = "";
            this.txtAddress3.WordWrap = true;
            this.txtAddress2.BackColor = SystemColors.Control;
            this.txtAddress2.Location = new Point(0xb6, 0x29);
            this.txtAddress2.Name = "TxtAddress2";
            this.txtAddress2.ShowValidationWarning = false;
            this.txtAddress2.Size = new Size(0xd3, 20);
            this.txtAddress2.TabIndex = 15;
            this.txtAddress2.ValidationMessage = "";
            this.txtAddress2.WordWrap = true;
            this.txtAddress1.BackColor = SystemColors.Control;
            this.txtAddress1.Location = new Point(0xb6, 0x11);
            this.txtAddress1.Name = "TxtAddress1";
            this.txtAddress1.ShowValidationWarning = false;
            this.txtAddress1.Size = new Size(0xd3, 20);
            this.txtAddress1.TabIndex = 13;
            this.txtAddress1.ValidationMessage = "";
            this.txtAddress1.WordWrap = true;
            this.txtAgency.BackColor = SystemColors.Control;
            this.txtAgency.Location = new Point(0xb6, 0x11);
            this.txtAgency.Name = "TxtAgency";
            this.txtAgency.ShowValidationWarning = false;
            this.txtAgency.Size = new Size(0xd3, 20);
            this.txtAgency.TabIndex = 2;
            this.txtAgency.ValidationMessage = "";
            this.txtAgency.WordWrap = true;
            this.grpAddress.Controls.Add(this.lblAddress1);
            this.grpAddress.Controls.Add(this.ddbCountry);
            this.grpAddress.Controls.Add(this.lblAddress2);
            this.grpAddress.Controls.Add(this.txtPostCode);
            this.grpAddress.Controls.Add(this.lblAddress3);
            this.grpAddress.Controls.Add(this.txtCounty);
            this.grpAddress.Controls.Add(this.lblTown);
            this.grpAddress.Controls.Add(this.txtTown);
            this.grpAddress.Controls.Add(this.lblCounty);
            this.grpAddress.Controls.Add(this.txtAddress3);
            this.grpAddress.Controls.Add(this.lblPostCode);
            this.grpAddress.Controls.Add(this.txtAddress2);
            this.grpAddress.Controls.Add(this.lblCountry);
            this.grpAddress.Controls.Add(this.txtAddress1);
            this.grpAddress.Location = new Point(10, 0xb3);
            this.grpAddress.Name = "GrpAddress";
            this.grpAddress.Size = new Size(0x191, 0xbb);
            this.grpAddress.TabIndex = 11;
            this.grpAddress.TabStop = false;
            this.grpAddress.Text = @"Address";
            this.txtEmail.BackColor = SystemColors.Control;
            this.txtEmail.Location = new Point(0xb6, 0x79);
            this.txtEmail.Name = "TxtEmail";
            this.txtEmail.ShowValidationWarning = false;
            this.txtEmail.Size = new Size(0xd3, 20);
            this.txtEmail.TabIndex = 10;
            this.txtEmail.ValidationMessage = "";
            this.txtEmail.WordWrap = true;
            this.txtFax.BackColor = SystemColors.Control;
            this.txtFax.Location = new Point(0xb6, 0x61);
            this.txtFax.Name = "TxtFax";
            this.txtFax.ShowValidationWarning = false;
            this.txtFax.Size = new Size(0xd3, 20);
            this.txtFax.TabIndex = 8;
            this.txtFax.ValidationMessage = "";
            this.txtFax.WordWrap = true;
            this.txtPhone.BackColor = SystemColors.Control;
            this.txtPhone.Location = new Point(0xb6, 0x49);
            this.txtPhone.Name = "TxtPhone";
            this.txtPhone.ShowValidationWarning = false;
            this.txtPhone.Size = new Size(0xd3, 20);
            this.txtPhone.TabIndex = 6;
            this.txtPhone.ValidationMessage = "";
            this.txtPhone.WordWrap = true;
            this.txtContact.BackColor = SystemColors.Control;
            this.txtContact.Location = new Point(0xb6, 0x31);
            this.txtContact.Name = "TxtContact";
            this.txtContact.ShowValidationWarning = false;
            this.txtContact.Size = new Size(0xd3, 20);
            this.txtContact.TabIndex = 4;
            this.txtContact.ValidationMessage = "";
            this.txtContact.WordWrap = true;
            this.lblEmail.Location = new Point(6, 0x79);
            this.lblEmail.Name = "LblEmail";
            this.lblEmail.Size = new Size(0x9a, 0x15);
            this.lblEmail.TabIndex = 9;
            this.lblEmail.Text = @"Email";
            this.lblEmail.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFax.Location = new Point(6, 0x61);
            this.lblFax.Name = "LblFax";
            this.lblFax.Size = new Size(0x9a, 0x16);
            this.lblFax.TabIndex = 7;
            this.lblFax.Text = @"Fax";
            this.lblFax.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPhone.Location = new Point(6, 0x49);
            this.lblPhone.Name = "LblPhone";
            this.lblPhone.Size = new Size(0x9a, 0x16);
            this.lblPhone.TabIndex = 5;
            this.lblPhone.Text = @"Phone";
            this.lblPhone.TextAlign = ContentAlignment.MiddleLeft;
            this.lblContact.Location = new Point(6, 0x31);
            this.lblContact.Name = "LblContact";
            this.lblContact.Size = new Size(0x9a, 0x16);
            this.lblContact.TabIndex = 3;
            this.lblContact.Text = @"Contact";
            this.lblContact.TextAlign = ContentAlignment.MiddleLeft;
            this.AutoScaleBaseSize = new Size(6, 14);
            this.AutoScroll = true;
            base.ClientSize = new Size(0x1a6, 0x19b);
            base.Controls.Add(this.grpAddress);
            base.Controls.Add(this.grpGeneral);
            this.MinimumSize = new Size(424, 424);
            base.Name = "frmAgency";
            this.Text = @"Agency Form";
            base.Load += new EventHandler(this.frmAgency_Load);
            base.Controls.SetChildIndex(base.btnNotes, 0);
            base.Controls.SetChildIndex(this.grpGeneral, 0);
            base.Controls.SetChildIndex(base.NoteToolBar, 0);
            base.Controls.SetChildIndex(base.btnCancel, 0);
            base.Controls.SetChildIndex(base.btnOk, 0);
            base.Controls.SetChildIndex(this.grpAddress, 0);
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.grpAddress.ResumeLayout(false);
            this.grpAddress.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs before the agency object is validated; setting e.Cancel stops the save. Counts
        /// agencies in the current company whose name matches the typed one, ignoring case and
        /// surrounding spaces.
        /// </summary>
        private void OnAgencyValidate(object sender, CancelEventArgs e)
        {
            // Trim removes only leading and trailing spaces. Inner spacing still counts, so "Acme
            // Ltd" and "Acme  Ltd" are treated as different names.
            string str = this.txtAgency.Text.ToLower().Trim();
            // Both sides are lowered, so "Acme " and "ACME" count as the same name; the company code
            // and the typed text are escaped and quoted by SqlFunc.SqlValue before being placed in the query.
            string sql = "SELECT COUNT(*) FROM agency WHERE glcompcode = " + SqlFunc.SqlValue(tmCompany.CompanyCode) + " AND LOWER(agency) = " + SqlFunc.SqlValue(str);
            // An existing record carries an id, so it is excluded here and saving an unchanged
            // name is not reported as a duplicate. A new record has an empty id and is compared
            // against every agency in the company.
            if (!this.agencyObject.fLkRecId.ValueIsEmpty)
            {
                sql = sql + " AND lkrecid <> " + this.agencyObject.fLkRecId.SqlValue();
            }
            // The query returns a match count. Zero lets validation go on, and any positive count
            // blocks the save.
            if (base.sqlCon.QueryInt32(sql) > 0)
            {
                e.Cancel = true;
                // The message shows the name as typed, not the lowered and trimmed form used for
                // the comparison.
                rrMessageBox.Show(Language.GetText("DataDuplicate", "The value {0} already exists for this object", this.txtAgency.Text));
            }
        }

        /// <summary>
        /// Swaps the group titles for language-file text, with the English words as the fallback
        /// when no translation is found.
        /// </summary>
        private void ResetCaption()
        {
            this.grpGeneral.Text = Language.GetText("General", "General");
            this.grpAddress.Text = Language.GetText("Address", "Address");
        }

        /// <summary>
        /// Builds a new agency object from the given filters, so this path is for adding a record.
        /// </summary>
        private void SetupControls(rrDbFilterCollection dbFilters, bool ReadOnly)
        {
            this.SetupControls(new rrDataObjectAgency(base.sqlCon, dbFilters, ReadOnly));
        }

        /// <summary>
        /// Order matters: the data object must be set on the base form before the read-only flag is
        /// applied and the fields are bound to their controls.
        /// </summary>
        private void SetupControls(rrDataObjectAgency agency)
        {
            // Stored before anything else, because the validation handler hooked below reads this
            // field.
            this.agencyObject = agency;
            // The base form tracks this object as its DataObject, and the read-only check below
            // acts on it through that property.
            base.SetDataObject(this.agencyObject);
            // A read-only membership forces the whole object read-only, whatever the caller passed
            // in.
            if (tmCompany.MembershipReadOnly)
            {
                base.DataObject.SetReadOnly(true);
            }
            // Each field is tied to an input control and its label; the first eleven use text
            // boxes, and Country uses a drop-down.
            this.agencyObject.fAgency.SetFormControl(this.txtAgency, this.lblAgency);
            this.agencyObject.fContactName.SetFormControl(this.txtContact, this.lblContact);
            this.agencyObject.fPhone1.SetFormControl(this.txtPhone, this.lblPhone);
            this.agencyObject.fFax.SetFormControl(this.txtFax, this.lblFax);
            this.agencyObject.fEmail.SetFormControl(this.txtEmail, this.lblEmail);
            this.agencyObject.fAddress1.SetFormControl(this.txtAddress1, this.lblAddress1);
            this.agencyObject.fAddress2.SetFormControl(this.txtAddress2, this.lblAddress2);
            this.agencyObject.fAddress3.SetFormControl(this.txtAddress3, this.lblAddress3);
            this.agencyObject.fTown.SetFormControl(this.txtTown, this.lblTown);
            this.agencyObject.fCounty.SetFormControl(this.txtCounty, this.lblCounty);
            this.agencyObject.fPostCode.SetFormControl(this.txtPostCode, this.lblPostCode);
            this.agencyObject.fCountry.SetFormControl(this.ddbCountry, this.lblCountry);
            // Hooked after binding so the duplicate-name check runs on every validation of this
            // object.
            this.agencyObject.BeforeValidate += new CancelEventHandler(this.OnAgencyValidate);
            // Runs at the end of both constructor paths, so the captions are set in every mode.
            this.ResetCaption();
        }

        private void frmAgency_Load(object sender, EventArgs e)
        {
        }
    }
}
