/*
 * Presents a dialog for adding, viewing or editing one site region record, built on the shared
 * add/edit base form. Either constructor first builds the controls in InitializeForm.
 * ConstructForm then attaches a site region data object and ties its code, name and supervisor
 * fields to their text boxes, drop-down and labels. It also sets the translated group title and
 * configures the supervisor lookup query. A company-wide membership read-only setting can force
 * the record read-only whatever the caller asked for, and styling is applied last, once all
 * controls exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Data;
using VelvoVex.Controls.Forms;
using TM.Objects;
using TM.Settings;

namespace TM.Admin.Forms.Site
{
  /// <summary>
  /// Add and edit form for a site region.
  /// </summary>
  public class SiteRegionForm : frmAddEditObject_base
  {

    #region "Add and Edit Forms for rrDataObject"

    #region "Specific to Particular Object"

    /// <summary>
    /// Opens the record selected by dbFilters. The data object is created from them in
    /// ConstructForm, and ReadOnly may still be forced to true by the company setting.
    /// </summary>
    public SiteRegionForm(VelvoVex.SQL.SqlConnection sqlCon, Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly) : base(sqlCon, mainForm)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeForm();
      // Must follow InitializeForm, because ConstructForm hands txtRecId, txtName and
      // cboSupervisorMemCode to the data object fields, and those controls are still null before
      // it runs.
      ConstructForm(dbFilters, ReadOnly);
      tmStyle.SetFormStyle(this);
    }

    /// <summary>
    /// Wraps a data object the caller already holds instead of building one from filters.
    /// </summary>
    public SiteRegionForm(VelvoVex.SQL.SqlConnection sqlCon, Form mainForm, rrDataObjectSiteRegion siteRegion) : base(sqlCon, mainForm)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeForm();
      ConstructForm(siteRegion);

      tmStyle.SetFormStyle(this);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only an explicit Dispose call releases the component container; base.Dispose runs in both
      // cases.
      if(disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    private System.Windows.Forms.Label lblSupervisor;
    private System.Windows.Forms.Label lblName;
    private VelvoVex.Controls.LookupCtrl.rrDropDownBox cboSupervisorMemCode;
    private VelvoVex.Controls.TextCtrl.rrTextBox txtName;
    private VelvoVex.Controls.TextCtrl.rrTextBox txtRecId;
    private System.Windows.Forms.Label lblCode;
    private System.Windows.Forms.GroupBox grpDetails;

    private System.ComponentModel.Container components = null;

    /// <summary>
    /// The same object is passed to SetDataObject; it is kept typed here so that fRecId, fName and
    /// fSupervisorMemCode can be reached without casting.
    /// </summary>
    private rrDataObjectSiteRegion m_dataObject;

    private void InitializeForm()
    {
      System.ComponentModel.ComponentResourceManager resources  = new System.ComponentModel.ComponentResourceManager(typeof(SiteRegionForm));

      this.grpDetails = new System.Windows.Forms.GroupBox();
      this.lblCode = new System.Windows.Forms.Label();
      this.lblName = new System.Windows.Forms.Label();
      this.txtRecId = new VelvoVex.Controls.TextCtrl.rrTextBox();
      this.txtName = new VelvoVex.Controls.TextCtrl.rrTextBox();
      this.cboSupervisorMemCode = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
      this.lblSupervisor = new System.Windows.Forms.Label();
      // Layout is suspended while properties and children are set, so the form and group box are
      // not laid out after every change; it is resumed at the end.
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
      // grpDetails
      // 
      this.grpDetails.Controls.Add(this.lblCode);
      this.grpDetails.Controls.Add(this.lblName);
      this.grpDetails.Controls.Add(this.txtRecId);
      this.grpDetails.Controls.Add(this.txtName);
      this.grpDetails.Controls.Add(this.cboSupervisorMemCode);
      this.grpDetails.Controls.Add(this.lblSupervisor);
      this.grpDetails.Location = new System.Drawing.Point(12, 12);
      this.grpDetails.Name = "grpDetails";
      this.grpDetails.Size = new System.Drawing.Size(405, 101);
      this.grpDetails.TabIndex = 0;
      this.grpDetails.TabStop = false;
      // Placeholder key; SetFormLanguageandSkin replaces it with translated text once the form is
      // constructed.
      this.grpDetails.Text = "siteRegionDetails";
      // 
      // lblCode
      // 
      this.lblCode.Location = new System.Drawing.Point(6, 17);
      this.lblCode.Name = "lblCode";
      this.lblCode.Size = new System.Drawing.Size(154, 22);
      this.lblCode.TabIndex = 1;
      this.lblCode.Text = "Code";
      this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblName
      // 
      this.lblName.Location = new System.Drawing.Point(6, 43);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(154, 21);
      this.lblName.TabIndex = 3;
      this.lblName.Text = "lblName";
      this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // txtRecId
      // 
      this.txtRecId.BackColor = System.Drawing.SystemColors.Control;
      this.txtRecId.Location = new System.Drawing.Point(182, 17);
      this.txtRecId.Name = "txtRecId";
      this.txtRecId.ShowValidationWarning = false;
      this.txtRecId.Size = new System.Drawing.Size(211, 20);
      this.txtRecId.TabIndex = 2;
      this.txtRecId.ValidationMessage = "";
      this.txtRecId.WordWrap = true;
      this.txtRecId.Load += new System.EventHandler(this.txtRecId_Load);
      // 
      // txtName
      // 
      this.txtName.BackColor = System.Drawing.SystemColors.Control;
      this.txtName.Location = new System.Drawing.Point(182, 43);
      this.txtName.Name = "txtName";
      this.txtName.ShowValidationWarning = false;
      this.txtName.Size = new System.Drawing.Size(211, 20);
      this.txtName.TabIndex = 4;
      this.txtName.ValidationMessage = "";
      this.txtName.WordWrap = true;
      // 
      // cboSupervisorMemCode
      // 
      this.cboSupervisorMemCode.BackColor = System.Drawing.SystemColors.Control;
      this.cboSupervisorMemCode.Location = new System.Drawing.Point(182, 69);
      this.cboSupervisorMemCode.Name = "cboSupervisorMemCode";
      this.cboSupervisorMemCode.ShowValidationWarning = false;
      this.cboSupervisorMemCode.Size = new System.Drawing.Size(211, 20);
      this.cboSupervisorMemCode.TabIndex = 19;
      this.cboSupervisorMemCode.ValidationMessage = "";
      // 
      // lblSupervisor
      // 
      this.lblSupervisor.Location = new System.Drawing.Point(6, 69);
      this.lblSupervisor.Name = "lblSupervisor";
      this.lblSupervisor.Size = new System.Drawing.Size(154, 22);
      this.lblSupervisor.TabIndex = 18;
      this.lblSupervisor.Text = "lblSupervisor";
      this.lblSupervisor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // frmMaintainSiteRegion
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(429, 157);
      this.Controls.Add(this.grpDetails);
      this.MinimumSize = new System.Drawing.Size(445, 195);
      this.Name = "frmMaintainSiteRegion";
      this.Text = "Site Region";
      // Each call moves a control to index 0, the front of the z-order, so later calls win. After
      // all five calls, btnOk is at index 0, followed by btnCancel, NoteToolBar, grpDetails and
      // btnNotes.
      this.Controls.SetChildIndex(this.btnNotes, 0);
      this.Controls.SetChildIndex(this.grpDetails, 0);
      this.Controls.SetChildIndex(this.NoteToolBar, 0);
      this.Controls.SetChildIndex(this.btnCancel, 0);
      this.Controls.SetChildIndex(this.btnOk, 0);
      // The group box is laid out explicitly because ResumeLayout(false) does not trigger a layout
      // pass.
      this.grpDetails.ResumeLayout(false);
      this.grpDetails.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private void ConstructForm(rrDbFilterCollection dbFilters, bool ReadOnly)
    {
      // Builds the data object from the filters and read-only flag using the form's connection,
      // then continues through the overload below.
      ConstructForm(new rrDataObjectSiteRegion(sqlCon, dbFilters, ReadOnly));
    }

    
    private void ConstructForm(rrDataObjectSiteRegion siteRegion)
    {
      // SetDataObject must receive the object before the read-only check, because SetReadOnly is
      // reached through the base class's DataObject.
      m_dataObject = siteRegion;
      this.SetDataObject(m_dataObject);
      // A company-level read-only membership setting overrides the caller's choice, so the form
      // can be read-only even when ReadOnly was false.
      if(tmCompany.MembershipReadOnly)
      {
        DataObject.SetReadOnly(true);
      }
      m_dataObject.fRecId.SetFormControl(txtRecId, lblCode);
      m_dataObject.fName.SetFormControl(txtName, lblName);

      m_dataObject.fSupervisorMemCode.SetFormControl(cboSupervisorMemCode, lblSupervisor);

      // Runs after the fields are bound, so the lookup and translated group title apply to
      // controls that already have their data fields.
      SetFormLanguageandSkin();
      SetupLookups();
    }

    private void SetupLookups()
    {
      //**
      // Initilialise the Supervisor drop down with lookup from User table.
      //**
      VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails lookup =  cboSupervisorMemCode.LookupDatabaseConfig;
      lookup.SqlSELECT = "SELECT @Code ,@Name";
      // Joins usrUser on both CompanyCode and UserCode, so a row matches only a user of the same
      // company with the same code.
      lookup.SqlJOIN = "LEFT JOIN usrUser USING (CompanyCode, UserCode)";
      // The company code goes through SqlFunc.SqlValue rather than being pasted in raw, and it
      // limits the supervisor list to the current company.
      lookup.SqlWHERE = "WHERE CompanyCode = " + VelvoVex.SQL.SqlFunc.SqlValue(tmCompany.CompanyCode);

      cboSupervisorMemCode.SetupLookup(lookup);
    }
    
    
    private void SetFormLanguageandSkin()
    {
      grpDetails.Text = Language.GetText("Site", "siteRegionDetails");
    }


    #endregion

    #region Event Handling

    private void txtRecId_Load(object sender, System.EventArgs e)
    {

    }
    #endregion
  }
}
