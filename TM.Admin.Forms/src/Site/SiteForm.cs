/*
 * Edits one site record in a form with three group boxes: site number, name and area; the postal
 * address; and the registration contact, phone and account code. Both constructors build the
 * designer controls first. InitializeNewForm then takes a site data object, either built from
 * filters or passed in, and hands it to the base form. It binds each field to a control and label,
 * limits the area lookup to the current company and translates two group titles. Read-only is
 * forced when tmCompany.MembershipReadOnly is set, whatever flag the filter constructor received.
 */
using System.Windows.Forms;
using System.Drawing;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.Controls.Forms;
using TM.Objects;
using TM.Settings;

namespace TM.Admin.Forms.Site
{
    public class SiteForm : frmAddEditObject_base
    {
        System.Windows.Forms.Label lblSiteNo;
        System.Windows.Forms.Label lblFName;
        System.Windows.Forms.Label lblAddress1;
        System.Windows.Forms.Label lblAddress2;
        System.Windows.Forms.Label lblAddress3;
        System.Windows.Forms.Label lblTown;
        System.Windows.Forms.Label lblCounty;
        System.Windows.Forms.Label lblCountry;
        VelvoVex.Controls.LookupCtrl.rrDropDownBox lkRcountry;
        VelvoVex.Controls.TextCtrl.rrTextBox txtRpostcode;
        VelvoVex.Controls.TextCtrl.rrTextBox txtRcounty;
        VelvoVex.Controls.TextCtrl.rrTextBox txtRtown;
        VelvoVex.Controls.TextCtrl.rrTextBox txtRAddress3;
        VelvoVex.Controls.TextCtrl.rrTextBox txtRAddress2;
        VelvoVex.Controls.TextCtrl.rrTextBox txtRAddress1;
        VelvoVex.Controls.TextCtrl.rrTextBox txtFName;
        VelvoVex.Controls.TextCtrl.rrTextBox txtSiteNo;
        System.Windows.Forms.Label lblPostcode;
        System.Windows.Forms.GroupBox groupBox1;
        System.Windows.Forms.GroupBox groupBox2;
        System.Windows.Forms.GroupBox groupBox3;
        VelvoVex.Controls.TextCtrl.rrTextBox txtAccCode;
        VelvoVex.Controls.TextCtrl.rrTextBox txtCpcEmail;
        VelvoVex.Controls.TextCtrl.rrTextBox txtCpcName;
        System.Windows.Forms.Label lblCpcName;
        System.Windows.Forms.Label lblCpcEmail;
        System.Windows.Forms.Label lblAccCode;
        VelvoVex.Controls.TextCtrl.rrTextBox txtPhone1;
        System.Windows.Forms.Label lblPhone1;
        System.Windows.Forms.Label lblArea;
        VelvoVex.Controls.LookupCtrl.rrDropDownBox lkArea;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The site being edited; assigned in InitializeNewForm and used to reach each field for
        /// binding.
        /// </summary>
        private rrDataObjectSite rrDObject;

        public SiteForm(SqlConnection sqlCon, Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly)
            : base(sqlCon, mainForm)
        {
            
            // InitializeComponent must run first, because InitializeNewForm binds the controls it
            // creates and would otherwise get null fields.
            InitializeComponent();
            InitializeNewForm(dbFilters, ReadOnly);
            tmStyle.SetFormStyle(this);
        }

        /// <summary>
        /// Wraps an already built site object instead of building one from filters.
        /// </summary>
        public SiteForm(SqlConnection sqlCon, Form mainForm, rrDataObjectSite site)
            : base(sqlCon, mainForm)
        {
            
            InitializeComponent();
            InitializeNewForm(site);
            tmStyle.SetFormStyle(this);

        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is not assigned in this class, so the null check lets Dispose go straight
            // to the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region The Rest

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblArea = new System.Windows.Forms.Label();
            this.lblSiteNo = new System.Windows.Forms.Label();
            this.lblFName = new System.Windows.Forms.Label();
            this.txtFName = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.txtRAddress1 = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblAddress3 = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblTown = new System.Windows.Forms.Label();
            this.lblCounty = new System.Windows.Forms.Label();
            this.lblPostcode = new System.Windows.Forms.Label();
            this.lkRcountry = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
            this.txtRpostcode = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.txtRcounty = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.txtRtown = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.txtRAddress3 = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.txtRAddress2 = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.txtSiteNo = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtPhone1 = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblPhone1 = new System.Windows.Forms.Label();
            this.lblCpcName = new System.Windows.Forms.Label();
            this.txtAccCode = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lblCpcEmail = new System.Windows.Forms.Label();
            this.lblAccCode = new System.Windows.Forms.Label();
            this.txtCpcEmail = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.txtCpcName = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.lkArea = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // IconList
            // 
            this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
            this.IconList.Images.SetKeyName(0, "");
            // 
            // NoteToolBar
            // 
            this.NoteToolBar.Location = new System.Drawing.Point(16, 439);
            this.NoteToolBar.Size = new System.Drawing.Size(165, 25);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(309, 439);
            this.btnCancel.Size = new System.Drawing.Size(105, 24);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(189, 439);
            this.btnOk.Size = new System.Drawing.Size(106, 24);
            // 
            // btnNotes
            // 
            this.btnNotes.Size = new System.Drawing.Size(96, 22);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblArea);
            this.groupBox1.Controls.Add(this.lkArea);
            this.groupBox1.Controls.Add(this.lblSiteNo);
            this.groupBox1.Controls.Add(this.lblFName);
            this.groupBox1.Controls.Add(this.txtSiteNo);
            this.groupBox1.Controls.Add(this.txtFName);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(405, 95);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Site";
            // 
            // lblArea
            // 
            this.lblArea.Location = new System.Drawing.Point(6, 65);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(154, 22);
            this.lblArea.TabIndex = 4;
            this.lblArea.Text = "lblArea";
            this.lblArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSiteNo
            // 
            this.lblSiteNo.Location = new System.Drawing.Point(6, 17);
            this.lblSiteNo.Name = "lblSiteNo";
            this.lblSiteNo.Size = new System.Drawing.Size(154, 22);
            this.lblSiteNo.TabIndex = 0;
            this.lblSiteNo.Text = "lblSiteNo";
            this.lblSiteNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFName
            // 
            this.lblFName.Location = new System.Drawing.Point(6, 41);
            this.lblFName.Name = "lblFName";
            this.lblFName.Size = new System.Drawing.Size(154, 21);
            this.lblFName.TabIndex = 2;
            this.lblFName.Text = "lblFName";
            this.lblFName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtFName
            // 
            this.txtFName.BackColor = System.Drawing.SystemColors.Control;
            this.txtFName.Location = new System.Drawing.Point(182, 41);
            this.txtFName.Name = "txtFName";
            this.txtFName.ShowValidationWarning = false;
            this.txtFName.Size = new System.Drawing.Size(211, 20);
            this.txtFName.TabIndex = 3;
            this.txtFName.ValidationMessage = "";
            this.txtFName.WordWrap = true;
            // 
            // txtRAddress1
            // 
            this.txtRAddress1.BackColor = System.Drawing.SystemColors.Control;
            this.txtRAddress1.Location = new System.Drawing.Point(182, 17);
            this.txtRAddress1.Name = "txtRAddress1";
            this.txtRAddress1.ShowValidationWarning = false;
            this.txtRAddress1.Size = new System.Drawing.Size(211, 20);
            this.txtRAddress1.TabIndex = 7;
            this.txtRAddress1.ValidationMessage = "";
            this.txtRAddress1.WordWrap = true;
            // 
            // lblAddress1
            // 
            this.lblAddress1.Location = new System.Drawing.Point(6, 17);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(154, 22);
            this.lblAddress1.TabIndex = 6;
            this.lblAddress1.Text = "label0";
            this.lblAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAddress2
            // 
            this.lblAddress2.Location = new System.Drawing.Point(6, 41);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(154, 22);
            this.lblAddress2.TabIndex = 8;
            this.lblAddress2.Text = "lblAddress2";
            this.lblAddress2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAddress3
            // 
            this.lblAddress3.Location = new System.Drawing.Point(6, 65);
            this.lblAddress3.Name = "lblAddress3";
            this.lblAddress3.Size = new System.Drawing.Size(154, 22);
            this.lblAddress3.TabIndex = 10;
            this.lblAddress3.Text = "lblAddress3";
            this.lblAddress3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCountry
            // 
            this.lblCountry.Location = new System.Drawing.Point(6, 161);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(154, 22);
            this.lblCountry.TabIndex = 18;
            this.lblCountry.Text = "lblCountry";
            this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTown
            // 
            this.lblTown.Location = new System.Drawing.Point(6, 89);
            this.lblTown.Name = "lblTown";
            this.lblTown.Size = new System.Drawing.Size(154, 21);
            this.lblTown.TabIndex = 12;
            this.lblTown.Text = "lblTown";
            this.lblTown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCounty
            // 
            this.lblCounty.Location = new System.Drawing.Point(6, 113);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.Size = new System.Drawing.Size(154, 21);
            this.lblCounty.TabIndex = 14;
            this.lblCounty.Text = "lblCounty";
            this.lblCounty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPostcode
            // 
            this.lblPostcode.Location = new System.Drawing.Point(6, 137);
            this.lblPostcode.Name = "lblPostcode";
            this.lblPostcode.Size = new System.Drawing.Size(154, 21);
            this.lblPostcode.TabIndex = 16;
            this.lblPostcode.Text = "lblPostcode";
            this.lblPostcode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lkRcountry
            // 
            this.lkRcountry.BackColor = System.Drawing.SystemColors.Control;
            this.lkRcountry.Location = new System.Drawing.Point(182, 161);
            this.lkRcountry.Name = "lkRcountry";
            this.lkRcountry.ShowValidationWarning = false;
            this.lkRcountry.Size = new System.Drawing.Size(211, 20);
            this.lkRcountry.TabIndex = 19;
            this.lkRcountry.ValidationMessage = "";
            // 
            // txtRpostcode
            // 
            this.txtRpostcode.BackColor = System.Drawing.SystemColors.Control;
            this.txtRpostcode.Location = new System.Drawing.Point(182, 137);
            this.txtRpostcode.Name = "txtRpostcode";
            this.txtRpostcode.ShowValidationWarning = false;
            this.txtRpostcode.Size = new System.Drawing.Size(211, 20);
            this.txtRpostcode.TabIndex = 17;
            this.txtRpostcode.ValidationMessage = "";
            this.txtRpostcode.WordWrap = true;
            // 
            // txtRcounty
            // 
            this.txtRcounty.BackColor = System.Drawing.SystemColors.Control;
            this.txtRcounty.Location = new System.Drawing.Point(182, 113);
            this.txtRcounty.Name = "txtRcounty";
            this.txtRcounty.ShowValidationWarning = false;
            this.txtRcounty.Size = new System.Drawing.Size(211, 20);
            this.txtRcounty.TabIndex = 15;
            this.txtRcounty.ValidationMessage = "";
            this.txtRcounty.WordWrap = true;
            // 
            // txtRtown
            // 
            this.txtRtown.BackColor = System.Drawing.SystemColors.Control;
            this.txtRtown.Location = new System.Drawing.Point(182, 89);
            this.txtRtown.Name = "txtRtown";
            this.txtRtown.ShowValidationWarning = false;
            this.txtRtown.Size = new System.Drawing.Size(211, 20);
            this.txtRtown.TabIndex = 13;
            this.txtRtown.ValidationMessage = "";
            this.txtRtown.WordWrap = true;
            // 
            // txtRAddress3
            // 
            this.txtRAddress3.BackColor = System.Drawing.SystemColors.Control;
            this.txtRAddress3.Location = new System.Drawing.Point(182, 65);
            this.txtRAddress3.Name = "txtRAddress3";
            this.txtRAddress3.ShowValidationWarning = false;
            this.txtRAddress3.Size = new System.Drawing.Size(211, 20);
            this.txtRAddress3.TabIndex = 11;
            this.txtRAddress3.ValidationMessage = "";
            this.txtRAddress3.WordWrap = true;
            // 
            // txtRAddress2
            // 
            this.txtRAddress2.BackColor = System.Drawing.SystemColors.Control;
            this.txtRAddress2.Location = new System.Drawing.Point(182, 41);
            this.txtRAddress2.Name = "txtRAddress2";
            this.txtRAddress2.ShowValidationWarning = false;
            this.txtRAddress2.Size = new System.Drawing.Size(211, 20);
            this.txtRAddress2.TabIndex = 9;
            this.txtRAddress2.ValidationMessage = "";
            this.txtRAddress2.WordWrap = true;
            // 
            // txtSiteNo
            // 
            this.txtSiteNo.BackColor = System.Drawing.SystemColors.Control;
            this.txtSiteNo.Location = new System.Drawing.Point(182, 17);
            this.txtSiteNo.Name = "txtSiteNo";
            this.txtSiteNo.ShowValidationWarning = false;
            this.txtSiteNo.Size = new System.Drawing.Size(211, 20);
            this.txtSiteNo.TabIndex = 1;
            this.txtSiteNo.ValidationMessage = "";
            this.txtSiteNo.WordWrap = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblAddress1);
            this.groupBox2.Controls.Add(this.lblAddress2);
            this.groupBox2.Controls.Add(this.lblAddress3);
            this.groupBox2.Controls.Add(this.lblTown);
            this.groupBox2.Controls.Add(this.lblCounty);
            this.groupBox2.Controls.Add(this.lblPostcode);
            this.groupBox2.Controls.Add(this.lblCountry);
            this.groupBox2.Controls.Add(this.txtRAddress1);
            this.groupBox2.Controls.Add(this.txtRAddress2);
            this.groupBox2.Controls.Add(this.txtRAddress3);
            this.groupBox2.Controls.Add(this.lkRcountry);
            this.groupBox2.Controls.Add(this.txtRtown);
            this.groupBox2.Controls.Add(this.txtRpostcode);
            this.groupBox2.Controls.Add(this.txtRcounty);
            this.groupBox2.Location = new System.Drawing.Point(12, 113);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(405, 190);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Address";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtPhone1);
            this.groupBox3.Controls.Add(this.lblPhone1);
            this.groupBox3.Controls.Add(this.lblCpcName);
            this.groupBox3.Controls.Add(this.txtAccCode);
            this.groupBox3.Controls.Add(this.lblCpcEmail);
            this.groupBox3.Controls.Add(this.txtCpcEmail);
            this.groupBox3.Controls.Add(this.lblAccCode);
            this.groupBox3.Controls.Add(this.txtCpcName);
            this.groupBox3.Location = new System.Drawing.Point(12, 309);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(405, 118);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "NHVR registration";
            // 
            // txtPhone1
            // 
            this.txtPhone1.BackColor = System.Drawing.SystemColors.Control;
            this.txtPhone1.Location = new System.Drawing.Point(182, 65);
            this.txtPhone1.Name = "txtPhone1";
            this.txtPhone1.ShowValidationWarning = false;
            this.txtPhone1.Size = new System.Drawing.Size(211, 20);
            this.txtPhone1.TabIndex = 5;
            this.txtPhone1.ValidationMessage = "";
            this.txtPhone1.WordWrap = true;
            // 
            // lblPhone1
            // 
            this.lblPhone1.Location = new System.Drawing.Point(6, 65);
            this.lblPhone1.Name = "lblPhone1";
            this.lblPhone1.Size = new System.Drawing.Size(154, 22);
            this.lblPhone1.TabIndex = 4;
            this.lblPhone1.Text = "lblPhone1";
            this.lblPhone1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCpcName
            // 
            this.lblCpcName.Location = new System.Drawing.Point(6, 17);
            this.lblCpcName.Name = "lblCpcName";
            this.lblCpcName.Size = new System.Drawing.Size(154, 22);
            this.lblCpcName.TabIndex = 0;
            this.lblCpcName.Text = "lblCpcName";
            this.lblCpcName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAccCode
            // 
            this.txtAccCode.BackColor = System.Drawing.SystemColors.Control;
            this.txtAccCode.Location = new System.Drawing.Point(182, 89);
            this.txtAccCode.Name = "txtAccCode";
            this.txtAccCode.ShowValidationWarning = false;
            this.txtAccCode.Size = new System.Drawing.Size(211, 20);
            this.txtAccCode.TabIndex = 7;
            this.txtAccCode.ValidationMessage = "";
            this.txtAccCode.WordWrap = true;
            // 
            // lblCpcEmail
            // 
            this.lblCpcEmail.Location = new System.Drawing.Point(6, 41);
            this.lblCpcEmail.Name = "lblCpcEmail";
            this.lblCpcEmail.Size = new System.Drawing.Size(154, 22);
            this.lblCpcEmail.TabIndex = 2;
            this.lblCpcEmail.Text = "lblCpcEmail";
            this.lblCpcEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAccCode
            // 
            this.lblAccCode.Location = new System.Drawing.Point(6, 89);
            this.lblAccCode.Name = "lblAccCode";
            this.lblAccCode.Size = new System.Drawing.Size(154, 22);
            this.lblAccCode.TabIndex = 6;
            this.lblAccCode.Text = "lblAccCode";
            this.lblAccCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCpcEmail
            // 
            this.txtCpcEmail.BackColor = System.Drawing.SystemColors.Control;
            this.txtCpcEmail.Location = new System.Drawing.Point(182, 41);
            this.txtCpcEmail.Name = "txtCpcEmail";
            this.txtCpcEmail.ShowValidationWarning = false;
            this.txtCpcEmail.Size = new System.Drawing.Size(211, 20);
            this.txtCpcEmail.TabIndex = 3;
            this.txtCpcEmail.ValidationMessage = "";
            this.txtCpcEmail.WordWrap = true;
            // 
            // txtCpcName
            // 
            this.txtCpcName.BackColor = System.Drawing.SystemColors.Control;
            this.txtCpcName.Location = new System.Drawing.Point(182, 17);
            this.txtCpcName.Name = "txtCpcName";
            this.txtCpcName.ShowValidationWarning = false;
            this.txtCpcName.Size = new System.Drawing.Size(211, 20);
            this.txtCpcName.TabIndex = 1;
            this.txtCpcName.ValidationMessage = "";
            this.txtCpcName.WordWrap = true;
            // 
            // lkArea
            // 
            this.lkArea.BackColor = System.Drawing.SystemColors.Control;
            this.lkArea.Location = new System.Drawing.Point(182, 65);
            this.lkArea.Name = "lkArea";
            this.lkArea.ShowValidationWarning = false;
            this.lkArea.Size = new System.Drawing.Size(211, 20);
            this.lkArea.TabIndex = 5;
            this.lkArea.ValidationMessage = "";
            // 
            // SiteForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(429, 469);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(437, 477);
            this.Name = "SiteForm";
            this.Text = "frmSite";
            this.Controls.SetChildIndex(this.btnNotes, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.NoteToolBar, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }


        private void InitializeNewForm(rrDbFilterCollection dbFilters, bool ReadOnly)
        {
            // Builds the site object on the base form's connection, then uses the overload below
            // so both constructors share one binding path.
            InitializeNewForm( new rrDataObjectSite(sqlCon, dbFilters, ReadOnly));
        }

        private void InitializeNewForm(rrDataObjectSite site)
        {
            rrDObject = site;
            this.SetDataObject(rrDObject);
            // Comes after SetDataObject so the read-only setting reaches the object the base now
            // holds, overriding a false ReadOnly flag.
            if(tmCompany.MembershipReadOnly){
				base.DataObject.SetReadOnly(true);
			}
            // Each call passes a field its edit control and caption label, so the designer
            // controls and the data fields must stay paired one to one.
            rrDObject.fSiteNo.SetFormControl(txtSiteNo, lblSiteNo);
            rrDObject.fName.SetFormControl(txtFName, lblFName);
            rrDObject.fAreaLkRecId.SetFormControl(lkArea, lblArea);
            rrDObject.fAddress1.SetFormControl(txtRAddress1, lblAddress1);
            rrDObject.fAddress2.SetFormControl(txtRAddress2, lblAddress2);
            rrDObject.fAddress3.SetFormControl(txtRAddress3, lblAddress3);
            rrDObject.fTown.SetFormControl(txtRtown, lblTown);
            rrDObject.fCounty.SetFormControl(txtRcounty, lblCounty);
            rrDObject.fPostCode.SetFormControl(txtRpostcode, lblPostcode);
            rrDObject.fCountry.SetFormControl(lkRcountry, lblCountry);
            rrDObject.fCpcHolder.SetFormControl(txtCpcName, lblCpcName);
            rrDObject.fCpcHolderEmail.SetFormControl(txtCpcEmail, lblCpcEmail);
            rrDObject.fPhone1.SetFormControl(txtPhone1, lblPhone1);
            rrDObject.fTgAccountCode.SetFormControl(txtAccCode, lblAccCode);
            SetupControls();
            TranslateForm();

        }

        private void SetupControls()
        {
            // Area choices are read as lk_rec_id and name, limited to rows whose comp_code equals
            // the current company code as formatted by SqlFunc.SqlValue.
            VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails details = lkArea.LookupDatabaseConfig;
            details.SqlSELECT = "SELECT lk_rec_id, name";
            details.SqlWHERE = "WHERE comp_code = " + SqlFunc.SqlValue(tmCompany.CompanyCode);
            lkArea.SetupLookup(details);
            
        }

        private void TranslateForm()
        {
            // The second argument is the default text used for the key; groupBox3 keeps the text
            // set in InitializeComponent.
            this.groupBox1.Text = Language.GetText("frmSite-title", "Site");
            this.groupBox2.Text = Language.GetText("frmSite-title-address", "Address");
        }

        #endregion

    }
}
