/*
 * Provides the add/edit dialog for a visit, built on frmAddEditObject_base. Both constructors
 * build the controls and then bind a rrDataObjectVisitMaster through SetDataObject: one loads the
 * visit from database filters, the other takes an object the caller already has. Binding ties the
 * company name, visit date and visitors grid to their controls, subscribes to AfterDbCommit, sets
 * whether Delete is enabled, and applies translated captions. Delete marks the visit as deleted
 * and then clicks OK, and each commit refreshes the view registered through SetPrevious, if one
 * was set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Controls;
using VelvoVex.Controls.Forms;
using VelvoVex.Data;
using VelvoVex.Controls.DateTimeCtrl;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.MessageBox;

using TM.Objects;
using TM.Settings;
using TM.Objects.Visitors;

namespace TM.Admin.Forms.Visitors
{
    /// <summary>
    /// Add / edit form for a visit.
    /// </summary>
    public class frmVisit : frmAddEditObject_base
    {
        private System.Windows.Forms.GroupBox grpVisit;
        private System.Windows.Forms.Button btnDelete;
        /// <summary>
        /// Shows the visit's Visitors collection once SetDataObject binds it, even though its group
        /// is captioned as notes.
        /// </summary>
        private VelvoVex.Controls.DataGridCtrl.rrDataGrid grdDetails;
        private System.Windows.Forms.GroupBox grpDetails;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblCompany;
        private VelvoVex.Controls.DateTimeCtrl.rrDate txtDate;
        private VelvoVex.Controls.TextCtrl.rrTextBox txtCompany;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose only calls the
        /// base.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The visit edited by this form; each SetDataObject overload sets it.
        /// </summary>
        private rrDataObjectVisitMaster Visit;
        /// <summary>
        /// View to refresh after a commit; left null when the form is opened without SetPrevious.
        /// </summary>
        private frmView previous;

        #region Constructor #######################################################################################
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sqlCon"></param>
        /// <param name="mainForm"></param>
        /// <param name="dbFilters"></param>
        /// <param name="ReadOnly"></param>
        public frmVisit(SqlConnection sqlCon, Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly)
            : base(sqlCon, mainForm)
        {
            // Must come before SetDataObject, because binding calls SetFormControl and
            // SetFormDataGrid on controls that only exist after this call.
            InitializeComponent();
            SetDataObject(dbFilters, ReadOnly);
        }

        /// <summary>
        /// Binds a visit object supplied by the caller instead of loading one from filters.
        /// </summary>
        public frmVisit(SqlConnection sqlCon, Form mainForm, rrDataObjectVisitMaster visit)
            : base(sqlCon, mainForm)
        {
            InitializeComponent();
            SetDataObject(visit);
        }

        #endregion ################################################################################################

        #region Dispose ###########################################################################################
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
        #endregion ################################################################################################

        #region Component Designer generated code

        /// <summary>
        /// The captions of btnDelete, grpVisit and grpDetails set here are overwritten by
        /// LanguageUpdate, and btnDelete starts disabled until LoadNotes decides its state.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVisit));
            this.grpVisit = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.grdDetails = new VelvoVex.Controls.DataGridCtrl.rrDataGrid();
            this.grpDetails = new System.Windows.Forms.GroupBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtDate = new VelvoVex.Controls.DateTimeCtrl.rrDate();
            this.txtCompany = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.grpVisit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            this.grpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // IconList
            // 
            this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
            this.IconList.Images.SetKeyName(0, "");
            // 
            // NoteToolBar
            // 
            this.NoteToolBar.Location = new System.Drawing.Point(16, 310);
            this.NoteToolBar.Size = new System.Drawing.Size(318, 26);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(470, 310);
            this.btnCancel.Size = new System.Drawing.Size(105, 25);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(350, 310);
            this.btnOk.Size = new System.Drawing.Size(106, 25);
            // 
            // btnNotes
            // 
            this.btnNotes.Size = new System.Drawing.Size(96, 22);
            // 
            // grpVisit
            // 
            this.grpVisit.Controls.Add(this.btnDelete);
            this.grpVisit.Controls.Add(this.lblCompany);
            this.grpVisit.Controls.Add(this.lblDate);
            this.grpVisit.Controls.Add(this.txtCompany);
            this.grpVisit.Controls.Add(this.txtDate);
            this.grpVisit.Location = new System.Drawing.Point(12, 12);
            this.grpVisit.Name = "grpVisit";
            this.grpVisit.Size = new System.Drawing.Size(555, 86);
            this.grpVisit.TabIndex = 0;
            this.grpVisit.TabStop = false;
            this.grpVisit.Text = "Visit";
            // 
            // btnDelete
            // 
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.Enabled = false;
            this.btnDelete.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDelete.Location = new System.Drawing.Point(438, 49);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(106, 24);
            this.btnDelete.TabIndex = 1012;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grdDetails
            // 
            this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.CaptionVisible = false;
            this.grdDetails.DataMember = "";
            this.grdDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdDetails.Location = new System.Drawing.Point(6, 20);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.PreferredRowHeight = 17;
            this.grdDetails.RowHeadersVisible = false;
            this.grdDetails.Size = new System.Drawing.Size(538, 161);
            this.grdDetails.TabIndex = 6;
            // 
            // grpDetails
            // 
            this.grpDetails.Controls.Add(this.grdDetails);
            this.grpDetails.Location = new System.Drawing.Point(12, 104);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(555, 187);
            this.grpDetails.TabIndex = 5;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Visit Notes";
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(6, 49);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(154, 21);
            this.lblDate.TabIndex = 3;
            this.lblDate.Text = "Date Of Visit:";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(6, 17);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(154, 22);
            this.lblCompany.TabIndex = 1;
            this.lblCompany.Text = "Cmp:";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDate
            // 
            this.txtDate.BackColor = System.Drawing.SystemColors.Control;
            this.txtDate.Location = new System.Drawing.Point(179, 49);
            this.txtDate.Name = "txtDate";
            this.txtDate.ShowValidationWarning = false;
            this.txtDate.Size = new System.Drawing.Size(144, 20);
            this.txtDate.TabIndex = 4;
            this.txtDate.ValidationMessage = "";
            this.txtDate.Value = resources.GetObject("txtDate.Value");
            // 
            // txtCompany
            // 
            this.txtCompany.BackColor = System.Drawing.SystemColors.Control;
            this.txtCompany.Location = new System.Drawing.Point(179, 17);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ShowValidationWarning = false;
            this.txtCompany.Size = new System.Drawing.Size(365, 20);
            this.txtCompany.TabIndex = 2;
            this.txtCompany.ValidationMessage = "";
            this.txtCompany.WordWrap = true;
            // 
            // frmVisit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(580, 342);
            this.Controls.Add(this.grpDetails);
            this.Controls.Add(this.grpVisit);
            this.MinimumSize = new System.Drawing.Size(480, 376);
            this.Name = "frmVisit";
            this.Text = "Visit";
            this.Controls.SetChildIndex(this.NoteToolBar, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnNotes, 0);
            this.Controls.SetChildIndex(this.grpVisit, 0);
            this.Controls.SetChildIndex(this.grpDetails, 0);
            this.grpVisit.ResumeLayout(false);
            this.grpVisit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion ################################################################################################

        #region SetDataObject #####################################################################################
        /// <summary>
        /// Builds the visit from the base form's sqlCon, then sends it through the same binding
        /// path as the other constructor.
        /// </summary>
        private void SetDataObject(rrDbFilterCollection dbFilters, bool ReadOnly)
        {
            // Loads the visit that matches the filters, read-only when requested.
            SetDataObject(new rrDataObjectVisitMaster(sqlCon, dbFilters, ReadOnly));
        }

        private void SetDataObject(rrDataObjectVisitMaster visit)
        {
            // Stored first because every later step, and GetDataObject, reads this field.
            Visit = visit;

            // The read-only lock below goes through the base form's DataObject, so it has to
            // follow this call.
            base.SetDataObject(Visit);

            // When the company's membership is read-only, the whole visit is locked whatever mode
            // was asked for.
            if (tmCompany.MembershipReadOnly)
            {
                DataObject.SetReadOnly(true);
            }

            ((rrDataObjectVisitCompany)Visit).f_CompanyName.SetFormControl(txtCompany, lblCompany);
            // The date field lives on the nested Visit.Visit object, not on the master object
            // itself.
            Visit.Visit.f_VisitDate.SetFormControl(txtDate, lblDate);

            ((rrDataObjectCollection)Visit.Visitors).SetFormDataGrid(grdDetails);

            ((rrDataObject)Visit).AfterDbCommit += new EventHandler(frmVisit_AfterDbCommit);

            // Must run after the data object is bound, because it reads the visit's State.
            LoadNotes();
            // Runs last, so the translated texts replace the designer captions.
            LanguageUpdate();
        }
        #endregion ################################################################################################

        #region Methods ###########################################################################################

        /// <summary>
        /// Returns the object that SetDataObject stored, with any edits made through the bound
        /// controls.
        /// </summary>
        internal rrDataObjectVisitMaster GetDataObject()
        {
            return Visit;
        }

        /// <summary>
        /// Optional; if it is never called, commits still succeed but no view is refreshed.
        /// </summary>
        internal void SetPrevious(frmView frmPrev)
        {
            previous = frmPrev;
        }

        /// <summary>
        /// Refreshes the view after each commit, including the one caused by marking the visit
        /// deleted.
        /// </summary>
        private void frmVisit_AfterDbCommit(object sender, EventArgs e)
        {
            // Guards the case where no view was registered through SetPrevious.
            if (previous != null)
            {
                previous.RefreshView();
            }
        }

        /// <summary>
        /// Enable the Delete button only when the visit can be deleted.
        /// </summary>
        private void LoadNotes()
        {
            // The reason text from CanDeleteVisit is not used here; only its true or false result
            // sets the button.
            string strMsg = null;
            // Only a visit already valid, not a new one, that passes CanDeleteVisit gets an
            // enabled Delete button.
            if (((rrDataObject)Visit).State == rrDataObjectState.Update && Visit.CanDeleteVisit(out strMsg))
            {
                btnDelete.Enabled = true;
            }
            else
            {
                btnDelete.Enabled = false;
            }
        }
        #endregion ################################################################################################

        #region Event Handlers ####################################################################################
        /// <summary>
        /// Asks for confirmation, checks CanDeleteVisit again, then sets f_Deleted and saves
        /// through the OK button; if the check fails, the reason is shown as an info message
        /// instead.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string strDeleteMsg = null;

            // Shares message texts with the vehicle definitions screens.
            if (rrMessageBox.Show(Language.GetText("VehicleDefinitions", "msgDelete1"), Language.GetText("VehicleDefinitions", "msgDelete2"), Buttons.YesNo) == rrDialogResult.Yes)
            {
                // Checked again at click time because the visit may have changed since the form
                // was loaded.
                if (Visit.CanDeleteVisit(out strDeleteMsg))
                {
                    ((rrDataObjectVisitCompany)Visit).f_Deleted.Value = true;
                    // Deletion is a flag saved through the normal OK path, so the record is kept
                    // with Deleted set and is filtered out of the lists.
                    btnOk.PerformClick();
                }
                else
                {
                    // Display why this current record cannot be deleted
                    ((rrDataObject)Visit).SendInfoMessage(strDeleteMsg, Language.GetText("VehicleDefinitions", "msgDelete2"));
                }
            }
        }


        /// <summary>
        /// Reads each caption from the Language table by section and key, so the shown texts depend
        /// on the loaded language and not on the designer values.
        /// </summary>
        private void LanguageUpdate()
        {
            //
            //btnDelete
            //
            btnDelete.Text = Language.GetText("Global", "btnDelete");

            //
            //grpVisit
            //
            this.grpVisit.Text = VelvoVex.Language.GetText("ProspectNotes", "grpVisit");

            //
            //grpDetails
            //
            this.grpDetails.Text = VelvoVex.Language.GetText("Notes", "GroupBox");

        }

        #endregion ################################################################################################
    }
}
