/*
 * Provides the list-side object and the edit dialog for customer contract records.
 * CustomerContract keeps the connection and main form and limits searches to the current company.
 * Its NewForm overloads build a CustomerContractForm either from filters and a read-only flag or
 * from an existing data object. The form creates its controls, binds each field of its
 * rrDataObjectCustomerContract to a control and label, and then fills the sector drop-down from a
 * lookup query.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.Forms;

using TM.Settings;
using TM.Objects;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.LookupCtrl;

namespace TM.Admin.Forms
{
    /// <summary>
    /// Summary description for CustomerContract.
    /// </summary>
    /// 
    public class CustomerContract : clsFormObject
    {
        public CustomerContract(SqlConnection sqlCon, Form mainForm)
            : base(sqlCon, mainForm, "CustomerContract", "CC_Name")
        {
            arrFields.Add("CC_Name");
            // Rows whose CC_CpyKey is either the current company code or 0 both match, so with
            // code 7 the filter reads (CC_CpyKey = 7 OR CC_CpyKey = 0).
            this.SearchFilter = "(CC_CpyKey = " + TM.Settings.tmCompany.CompanyCode + " OR CC_CpyKey = 0)";

        }

        public override frmAddEditObject_base NewForm()
        {
            // Opens the form with no filters and in editable mode, because ReadOnly is false.
            CustomerContractForm frmCustomercontractForm = new CustomerContractForm(this.sqlCon, this.mainForm, (rrDbFilterCollection)null, false);
            return frmCustomercontractForm;
        }

        public override frmAddEditObject_base NewForm(rrDbFilterCollection dbFilters, bool ReadOnly)
        {
            CustomerContractForm frmCustomercontractForm = new CustomerContractForm(this.sqlCon, this.mainForm, dbFilters, ReadOnly);
            return frmCustomercontractForm;
        }

        public override frmAddEditObject_base NewForm(rrDataObject rrdObject)
        {
            // The cast throws InvalidCastException when rrdObject is not an
            // rrDataObjectCustomerContract, while a null rrdObject passes through the cast as
            // null.
            CustomerContractForm frmCustomercontractForm = new CustomerContractForm(this.sqlCon, this.mainForm, (rrDataObjectCustomerContract)rrdObject);
            return frmCustomercontractForm;
        }
    }

    /// <summary>
    /// Summary description for CustomerContractForm.
    /// </summary>
    public class CustomerContractForm : frmAddEditObject_base
    {
        private Label lbl_Opr_recId;
        private rrTextBox rrTB_RecID;
        private rrTextBox rrTB_Name;
        private Label lbl_Opr_name;
        private GroupBox groupBox_Details;
        private rrDropDownBox rrDD_Sector;
        private System.Windows.Forms.Label lbl_Opr_companyRating;
        private System.ComponentModel.Container components;

        private rrDataObjectCustomerContract customerContract;

        public CustomerContractForm(SqlConnection sqlCon, Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly)
            : base(sqlCon, mainForm)
        {
            // InitializeComponent runs first because SetupForm binds data fields to controls that
            // must already exist.
            InitializeComponent();
            SetupForm(dbFilters, ReadOnly);
            tmStyle.SetFormStyle(this);
        }

        public CustomerContractForm(SqlConnection sqlCon, Form mainForm, rrDataObjectCustomerContract customerContract)
            : base(sqlCon, mainForm)
        {
            InitializeComponent();
            SetupForm(customerContract);
            tmStyle.SetFormStyle(this);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerContractForm));
            this.groupBox_Details = new System.Windows.Forms.GroupBox();
            this.rrDD_Sector = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
            this.lbl_Opr_companyRating = new System.Windows.Forms.Label();
            this.lbl_Opr_recId = new System.Windows.Forms.Label();
            this.lbl_Opr_name = new System.Windows.Forms.Label();
            this.rrTB_RecID = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.rrTB_Name = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.groupBox_Details.SuspendLayout();
            this.SuspendLayout();
            // 
            // IconList
            // 
            this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
            this.IconList.Images.SetKeyName(0, "");
            // 
            // NoteToolBar
            // 
            this.NoteToolBar.Location = new System.Drawing.Point(16, 127);
            this.NoteToolBar.Size = new System.Drawing.Size(165, 25);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(309, 127);
            this.btnCancel.Size = new System.Drawing.Size(105, 24);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(189, 127);
            this.btnOk.Size = new System.Drawing.Size(106, 24);
            // 
            // btnNotes
            // 
            this.btnNotes.Size = new System.Drawing.Size(96, 22);
            // 
            // groupBox_Details
            // 
            this.groupBox_Details.Controls.Add(this.rrDD_Sector);
            this.groupBox_Details.Controls.Add(this.lbl_Opr_companyRating);
            this.groupBox_Details.Controls.Add(this.lbl_Opr_recId);
            this.groupBox_Details.Controls.Add(this.lbl_Opr_name);
            this.groupBox_Details.Controls.Add(this.rrTB_RecID);
            this.groupBox_Details.Controls.Add(this.rrTB_Name);
            this.groupBox_Details.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Details.Name = "groupBox_Details";
            this.groupBox_Details.Size = new System.Drawing.Size(405, 104);
            this.groupBox_Details.TabIndex = 0;
            this.groupBox_Details.TabStop = false;
            this.groupBox_Details.Text = "Details";
            // 
            // rrDD_Sector
            // 
            this.rrDD_Sector.BackColor = System.Drawing.SystemColors.Control;
            this.rrDD_Sector.Location = new System.Drawing.Point(182, 69);
            this.rrDD_Sector.Name = "rrDD_Sector";
            this.rrDD_Sector.ShowValidationWarning = false;
            this.rrDD_Sector.Size = new System.Drawing.Size(211, 20);
            this.rrDD_Sector.TabIndex = 5;
            this.rrDD_Sector.ValidationMessage = "";
            // 
            // lbl_Opr_companyRating
            // 
            this.lbl_Opr_companyRating.Location = new System.Drawing.Point(6, 69);
            this.lbl_Opr_companyRating.Name = "lbl_Opr_companyRating";
            this.lbl_Opr_companyRating.Size = new System.Drawing.Size(154, 22);
            this.lbl_Opr_companyRating.TabIndex = 4;
            this.lbl_Opr_companyRating.Text = "lbl_Opr_companyRating";
            this.lbl_Opr_companyRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Opr_recId
            // 
            this.lbl_Opr_recId.Location = new System.Drawing.Point(6, 17);
            this.lbl_Opr_recId.Name = "lbl_Opr_recId";
            this.lbl_Opr_recId.Size = new System.Drawing.Size(154, 22);
            this.lbl_Opr_recId.TabIndex = 0;
            this.lbl_Opr_recId.Text = "lbl_Opr_recId";
            this.lbl_Opr_recId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_Opr_name
            // 
            this.lbl_Opr_name.Location = new System.Drawing.Point(6, 43);
            this.lbl_Opr_name.Name = "lbl_Opr_name";
            this.lbl_Opr_name.Size = new System.Drawing.Size(154, 21);
            this.lbl_Opr_name.TabIndex = 2;
            this.lbl_Opr_name.Text = "lbl_Opr_name";
            this.lbl_Opr_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rrTB_RecID
            // 
            this.rrTB_RecID.BackColor = System.Drawing.SystemColors.Control;
            this.rrTB_RecID.Location = new System.Drawing.Point(182, 17);
            this.rrTB_RecID.Name = "rrTB_RecID";
            this.rrTB_RecID.ShowValidationWarning = false;
            this.rrTB_RecID.Size = new System.Drawing.Size(211, 20);
            this.rrTB_RecID.TabIndex = 1;
            this.rrTB_RecID.ValidationMessage = "";
            this.rrTB_RecID.WordWrap = true;
            this.rrTB_RecID.Load += new System.EventHandler(this.rrTB_RecID_Load);
            // 
            // rrTB_Name
            // 
            this.rrTB_Name.BackColor = System.Drawing.SystemColors.Control;
            this.rrTB_Name.Location = new System.Drawing.Point(182, 43);
            this.rrTB_Name.Name = "rrTB_Name";
            this.rrTB_Name.ShowValidationWarning = false;
            this.rrTB_Name.Size = new System.Drawing.Size(211, 20);
            this.rrTB_Name.TabIndex = 3;
            this.rrTB_Name.ValidationMessage = "";
            this.rrTB_Name.WordWrap = true;
            // 
            // CustomerContractForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(429, 157);
            this.Controls.Add(this.groupBox_Details);
            this.MinimumSize = new System.Drawing.Size(445, 195);
            this.Name = "CustomerContractForm";
            this.Text = "Customer contract";
            this.Controls.SetChildIndex(this.btnNotes, 0);
            this.Controls.SetChildIndex(this.groupBox_Details, 0);
            this.Controls.SetChildIndex(this.NoteToolBar, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.groupBox_Details.ResumeLayout(false);
            this.groupBox_Details.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void SetupForm(rrDbFilterCollection dbFilters, bool ReadOnly)
        {
            this.SetupForm(new rrDataObjectCustomerContract(this.sqlCon, dbFilters, ReadOnly));
        }

        /// <summary>
        /// Stores the data object, registers it with the base form and then binds each field to its
        /// control and caption label. When the company membership is read-only, the object is made
        /// read-only whatever flag it was built with.
        /// </summary>
        private void SetupForm(rrDataObjectCustomerContract customerContract)
        {
            this.customerContract = customerContract;
            base.SetDataObject(this.customerContract);
            if (tmCompany.MembershipReadOnly)
                base.DataObject.SetReadOnly(true);

            this.customerContract.fRecId.SetFormControl(this.rrTB_RecID, this.lbl_Opr_recId);
            this.customerContract.fName.SetFormControl(this.rrTB_Name, this.lbl_Opr_name);
            // The sector field is bound together with the label named lbl_Opr_companyRating, which
            // sits beside the sector drop-down.
            this.customerContract.fSectorLkRecId.SetFormControl(this.rrDD_Sector, lbl_Opr_companyRating);
            this.SetupLanguageSettings();
            this.SetupSector();
        }

        /// <summary>
        /// Points the sector drop-down's lookup at LS_RecId and LS_Name from rows of type SECTORS
        /// for the current company only. The company code goes through SqlFunc.SqlValue before it
        /// is appended. Unlike the search filter, rows with company key 0 are not included here.
        /// </summary>
        private void SetupSector()
        {
            LookupDatabaseDetails dbDetailsRatings = this.rrDD_Sector.LookupDatabaseConfig;
            dbDetailsRatings.SqlSELECT = "LS_RecId, LS_Name";
            dbDetailsRatings.SqlWHERE = "LS_Type = 'SECTORS' AND LS_CpyKey = " + SqlFunc.SqlValue(tmCompany.CompanyCode);
            this.rrDD_Sector.SetupLookup(dbDetailsRatings);
        }

        #region Language Settings

        private void SetupLanguageSettings()
        {
            // Only the group box caption is translated here, with "Details" passed as the default
            // text for the groupBox_Details key.
            this.groupBox_Details.Text = Language.GetText("groupBox_Details", "Details");
        }

        #endregion

        #region Event Handlers

        private void rrTB_RecID_Load(object sender, System.EventArgs e)
        {
        }

        #endregion
    }
}
