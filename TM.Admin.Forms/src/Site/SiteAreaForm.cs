/*
 * Shows a dialog for adding or editing a site area, with a code, a name, a region and a
 * supervisor. Each constructor builds the controls first, then binds them to a
 * rrDataObjectSiteArea, then applies the house style. That data object is either created from
 * filters or passed in by the caller. SetupData registers the object with the base form and may
 * force it read-only. It then binds each field to its control and label, refreshes the caption and
 * fills the two lookup lists, both limited to the current company code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Data;
using TM.Objects;
using VelvoVex.Controls;
using VelvoVex.SQL;
using TM.Settings;

namespace TM.Admin.Forms.Site
{
	public class SiteAreaForm : VelvoVex.Controls.Forms.frmAddEditObject_base
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label ctrlSupervisorLabel;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox ctrlSupervisor;
		private VelvoVex.Controls.TextCtrl.rrTextBox ctrlName;
		private VelvoVex.Controls.TextCtrl.rrTextBox ctrlCode;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.GroupBox gbSitearea;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox ctrlRegion;
		private System.Windows.Forms.Label lblRegion;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Data object behind the form; its fields are bound to the controls in SetupData.
		/// </summary>
		private TM.Objects.rrDataObjectSiteArea mvarDataObject;

		/// <summary>
		/// Creates a new data object from the filters and the read-only flag.
		/// </summary>
		public SiteAreaForm(SqlConnection sqlCon, Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly) : base(sqlCon, mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Do this after initialisation since events need to fire to setup controls
			SetupData(dbFilters, ReadOnly);
			
			// Setup style
			tmStyle.SetFormStyle(this);
		}

		/// <summary>
		/// Edits a data object supplied by the caller instead of building one from filters.
		/// </summary>
		public SiteAreaForm(SqlConnection sqlCon, Form mainForm, TM.Objects.rrDataObjectSiteArea siteArea) : base(sqlCon, mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Do this after initialisation since events need to fire to setup controls
			SetupData(siteArea);
			
			// Setup style
			tmStyle.SetFormStyle(this);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteAreaForm));
			this.gbSitearea = new System.Windows.Forms.GroupBox();
			this.ctrlRegion = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.lblRegion = new System.Windows.Forms.Label();
			this.lblCode = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.ctrlCode = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.ctrlName = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.ctrlSupervisor = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.ctrlSupervisorLabel = new System.Windows.Forms.Label();
			this.gbSitearea.SuspendLayout();
			this.SuspendLayout();
			// 
			// IconList
			// 
			this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
			this.IconList.Images.SetKeyName(0, "");
			// 
			// NoteToolBar
			// 
			this.NoteToolBar.Location = new System.Drawing.Point(16, 156);
			this.NoteToolBar.Size = new System.Drawing.Size(165, 25);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(309, 156);
			this.btnCancel.Size = new System.Drawing.Size(105, 24);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(189, 156);
			this.btnOk.Size = new System.Drawing.Size(106, 24);
			// 
			// btnNotes
			// 
			this.btnNotes.Size = new System.Drawing.Size(96, 22);
			// 
			// gbSitearea
			// 
			this.gbSitearea.Controls.Add(this.ctrlRegion);
			this.gbSitearea.Controls.Add(this.lblRegion);
			this.gbSitearea.Controls.Add(this.lblCode);
			this.gbSitearea.Controls.Add(this.lblName);
			this.gbSitearea.Controls.Add(this.ctrlCode);
			this.gbSitearea.Controls.Add(this.ctrlName);
			this.gbSitearea.Controls.Add(this.ctrlSupervisor);
			this.gbSitearea.Controls.Add(this.ctrlSupervisorLabel);
			this.gbSitearea.Location = new System.Drawing.Point(12, 12);
			this.gbSitearea.Name = "gbSitearea";
			this.gbSitearea.Size = new System.Drawing.Size(405, 132);
			this.gbSitearea.TabIndex = 0;
			this.gbSitearea.TabStop = false;
			this.gbSitearea.Text = "Region";
			// 
			// ctrlRegion
			// 
			this.ctrlRegion.BackColor = System.Drawing.SystemColors.Control;
			this.ctrlRegion.Location = new System.Drawing.Point(182, 69);
			this.ctrlRegion.Name = "ctrlRegion";
			this.ctrlRegion.ShowValidationWarning = false;
			this.ctrlRegion.Size = new System.Drawing.Size(211, 20);
			this.ctrlRegion.TabIndex = 5;
			this.ctrlRegion.ValidationMessage = "";
			// 
			// lblRegion
			// 
			this.lblRegion.Location = new System.Drawing.Point(6, 69);
			this.lblRegion.Name = "lblRegion";
			this.lblRegion.Size = new System.Drawing.Size(154, 22);
			this.lblRegion.TabIndex = 4;
			this.lblRegion.Text = "lblRegion";
			this.lblRegion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(6, 17);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(154, 22);
			this.lblCode.TabIndex = 0;
			this.lblCode.Text = "lblCode";
			this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(6, 43);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(154, 21);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "lblName";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ctrlCode
			// 
			this.ctrlCode.BackColor = System.Drawing.SystemColors.Control;
			this.ctrlCode.Location = new System.Drawing.Point(182, 17);
			this.ctrlCode.Name = "ctrlCode";
			this.ctrlCode.ShowValidationWarning = false;
			this.ctrlCode.Size = new System.Drawing.Size(211, 20);
			this.ctrlCode.TabIndex = 1;
			this.ctrlCode.ValidationMessage = "";
			this.ctrlCode.WordWrap = true;
			this.ctrlCode.Load += new System.EventHandler(this.ctrlId_Load);
			// 
			// ctrlName
			// 
			this.ctrlName.BackColor = System.Drawing.SystemColors.Control;
			this.ctrlName.Location = new System.Drawing.Point(182, 43);
			this.ctrlName.Name = "ctrlName";
			this.ctrlName.ShowValidationWarning = false;
			this.ctrlName.Size = new System.Drawing.Size(211, 20);
			this.ctrlName.TabIndex = 3;
			this.ctrlName.ValidationMessage = "";
			this.ctrlName.WordWrap = true;
			// 
			// ctrlSupervisor
			// 
			this.ctrlSupervisor.BackColor = System.Drawing.SystemColors.Control;
			this.ctrlSupervisor.Location = new System.Drawing.Point(182, 95);
			this.ctrlSupervisor.Name = "ctrlSupervisor";
			this.ctrlSupervisor.ShowValidationWarning = false;
			this.ctrlSupervisor.Size = new System.Drawing.Size(211, 20);
			this.ctrlSupervisor.TabIndex = 7;
			this.ctrlSupervisor.ValidationMessage = "";
			// 
			// ctrlSupervisorLabel
			// 
			this.ctrlSupervisorLabel.Location = new System.Drawing.Point(6, 95);
			this.ctrlSupervisorLabel.Name = "ctrlSupervisorLabel";
			this.ctrlSupervisorLabel.Size = new System.Drawing.Size(154, 22);
			this.ctrlSupervisorLabel.TabIndex = 6;
			this.ctrlSupervisorLabel.Text = "ctrlSupervisorLabel";
			this.ctrlSupervisorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SiteAreaForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(429, 186);
			this.Controls.Add(this.gbSitearea);
			this.MinimumSize = new System.Drawing.Size(445, 195);
			this.Name = "SiteAreaForm";
			this.Text = "Site Area details";
			this.Controls.SetChildIndex(this.btnNotes, 0);
			this.Controls.SetChildIndex(this.gbSitearea, 0);
			this.Controls.SetChildIndex(this.NoteToolBar, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.gbSitearea.ResumeLayout(false);
			this.gbSitearea.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		private void SetupData(rrDbFilterCollection dbFilters, bool ReadOnly)
		{
			SetupData(new rrDataObjectSiteArea(sqlCon, dbFilters, ReadOnly));
		}

		private void SetupData(TM.Objects.rrDataObjectSiteArea dataObject)
		{
			// Save in form var
			mvarDataObject = dataObject;

			// Set the data object
			SetDataObject(mvarDataObject);

			// If we are in read only membership mode then we need to set the read only property of the data object, which also stops the user 
			// being able to change it.
			if (tmCompany.MembershipReadOnly)
			{
				// Company-wide membership read-only can only turn read-only on, so it overrides a
				// false ReadOnly argument but never clears a true one.
				DataObject.SetReadOnly(true);
			}
			
			// Set the controls to fields in the business object
			mvarDataObject.fRecId.SetFormControl(ctrlCode, lblCode);
			mvarDataObject.fName.SetFormControl(ctrlName, lblName);
			mvarDataObject.fRegionLkRecId.SetFormControl(ctrlRegion, lblRegion);
			mvarDataObject.fSupervisorMemCode.SetFormControl(ctrlSupervisor, ctrlSupervisorLabel);

			// Force translation to update
			RefreshTranslations();

			// Setup lookups
			SetupLookupCtrlSupervisor();
			// Lookups are configured after the field bindings and the translation refresh.
			SetupLookupCtrlRegion();
		}

		
		private void SetupLookupCtrlSupervisor()
		{
			VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails siteAreaLkp = ctrlSupervisor.LookupDatabaseConfig;
			// If the known-as name is null, initials and surname are joined with no space, so "J"
			// and "Smith" give "JSmith".
			siteAreaLkp.SqlSELECT = "SELECT Mem.Mem_Code, Name=ISNULL(Mem_Known_As, Mem_Initials+ Mem_Surname) ";
			siteAreaLkp.SqlJOIN =	"FROM tblMember Mem "; 
			// Lists only members of the current company, with the code passed through
			// SqlFunc.SqlValue.
			siteAreaLkp.SqlWHERE =	"WHERE Mem.Co_Code=" + SqlFunc.SqlValue(tmCompany.CompanyCode);
			ctrlSupervisor.SetupLookup(siteAreaLkp);
		}

		private void SetupLookupCtrlRegion()
		{
			VelvoVex.Controls.LookupCtrl.LookupDatabaseDetails siteAreaLkp = ctrlRegion.LookupDatabaseConfig;
			// The FROM clause sits in the SELECT text here, so no SqlJOIN is set.
			siteAreaLkp.SqlSELECT = "SELECT RecId, Description FROM tblRegion ";
			siteAreaLkp.SqlWHERE = "WHERE Co_Code=" + SqlFunc.SqlValue(tmCompany.CompanyCode);
			ctrlRegion.SetupLookup(siteAreaLkp);
		}

			

		#region Translations
		private void RefreshTranslations()
		{
			// Set text
			gbSitearea.Text = Language.GetText("AdminSiteArea", "Region");
		}
		#endregion

		/// <summary>
		/// Wired to ctrlCode.Load in InitializeComponent.
		/// </summary>
		private void ctrlId_Load(object sender, System.EventArgs e)
		{
	
		}

	}
}
