using System;
using System.Drawing;
using System.ComponentModel;

using System.Windows.Forms;
using VelvoVex.Controls.Forms;
using VelvoVex.Data;
using VelvoVex.SQL;

using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls;
using TM.Objects;


namespace TM.Admin.Forms
{
	/// <summary>
	/// Summary description for frmMarketSector.
	/// </summary>
	public class MarketSectorForm : VelvoVex.Controls.Forms.frmAddEditObject_base
	{
		// Controls:
		private System.Windows.Forms.Label lRecIdLabel;
		private rrTextBox tbRecId;
		private rrTextBox tbName;
		private System.Windows.Forms.Label lNameLabel;

		// Existing variables
		private System.Windows.Forms.GroupBox gbGeneral;
		private System.ComponentModel.Container components = null;
		private rrDataObjectMarketSector marketSectorData;

		/// <summary>
		/// Generic constructor - new, read-only or show company specified records
		/// </summary>
		/// <param name="sqlCon"></param>
		/// <param name="mainForm"></param>
		/// <param name="dbFilters"></param>
		/// <param name="ReadOnly"></param>
		public MarketSectorForm(
			VelvoVex.SQL.SqlConnection sqlCon,
			Form mainForm,
			VelvoVex.Data.rrDbFilterCollection dbFilters,
			bool ReadOnly) : base(sqlCon, mainForm)
		{
			// Required by Win Form Designer
			InitializeComponent();
			
			// Check if have company defined dbFilters			
			this.Construct(dbFilters, ReadOnly);
			
			// Apply customer styling
			TM.Settings.tmStyle.SetFormStyle(this);

		}
		/// <summary>
		/// Specific constructor - load the MarketSector data object
		/// </summary>
		/// <param name="sqlCon"></param>
		/// <param name="mainForm"></param>
		/// <param name="marketSector"></param>
		public MarketSectorForm(
			VelvoVex.SQL.SqlConnection sqlCon,
			Form mainForm,
			rrDataObjectMarketSector marketSector ) : base(sqlCon, mainForm)
		{
			// Required by Win Form Designer
			InitializeComponent();
			
			// Load the data object and construct form
			this.Construct(marketSector);
			
			// Apply customer styling
			TM.Settings.tmStyle.SetFormStyle(this);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarketSectorForm));
			this.gbGeneral = new System.Windows.Forms.GroupBox();
			this.lNameLabel = new System.Windows.Forms.Label();
			this.lRecIdLabel = new System.Windows.Forms.Label();
			this.tbName = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.tbRecId = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.gbGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// IconList
			// 
			this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
			this.IconList.Images.SetKeyName(0, "");
			// 
			// NoteToolBar
			// 
			this.NoteToolBar.Location = new System.Drawing.Point(16, 104);
			this.NoteToolBar.Size = new System.Drawing.Size(165, 25);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(309, 104);
			this.btnCancel.Size = new System.Drawing.Size(105, 24);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(189, 104);
			this.btnOk.Size = new System.Drawing.Size(106, 24);
			// 
			// btnNotes
			// 
			this.btnNotes.Size = new System.Drawing.Size(96, 22);
			// 
			// gbGeneral
			// 
			this.gbGeneral.Controls.Add(this.lNameLabel);
			this.gbGeneral.Controls.Add(this.lRecIdLabel);
			this.gbGeneral.Controls.Add(this.tbName);
			this.gbGeneral.Controls.Add(this.tbRecId);
			this.gbGeneral.Location = new System.Drawing.Point(12, 12);
			this.gbGeneral.Name = "gbGeneral";
			this.gbGeneral.Size = new System.Drawing.Size(405, 80);
			this.gbGeneral.TabIndex = 0;
			this.gbGeneral.TabStop = false;
			this.gbGeneral.Text = "General";
			// 
			// lNameLabel
			// 
			this.lNameLabel.Location = new System.Drawing.Point(6, 17);
			this.lNameLabel.Name = "lNameLabel";
			this.lNameLabel.Size = new System.Drawing.Size(154, 22);
			this.lNameLabel.TabIndex = 1;
			this.lNameLabel.Text = "Record Id:";
			this.lNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lRecIdLabel
			// 
			this.lRecIdLabel.Location = new System.Drawing.Point(6, 43);
			this.lRecIdLabel.Name = "lRecIdLabel";
			this.lRecIdLabel.Size = new System.Drawing.Size(154, 21);
			this.lRecIdLabel.TabIndex = 3;
			this.lRecIdLabel.Text = "lRecIdLabel";
			this.lRecIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbName
			// 
			this.tbName.BackColor = System.Drawing.SystemColors.Control;
			this.tbName.Location = new System.Drawing.Point(182, 17);
			this.tbName.Name = "tbName";
			this.tbName.ShowValidationWarning = false;
			this.tbName.Size = new System.Drawing.Size(211, 20);
			this.tbName.TabIndex = 2;
			this.tbName.ValidationMessage = "";
			this.tbName.WordWrap = true;
			this.tbName.Load += new System.EventHandler(this.tbName_Load);
			// 
			// tbRecId
			// 
			this.tbRecId.BackColor = System.Drawing.SystemColors.Control;
			this.tbRecId.Location = new System.Drawing.Point(182, 43);
			this.tbRecId.Name = "tbRecId";
			this.tbRecId.ShowValidationWarning = false;
			this.tbRecId.Size = new System.Drawing.Size(211, 20);
			this.tbRecId.TabIndex = 4;
			this.tbRecId.ValidationMessage = "";
			this.tbRecId.WordWrap = true;
			// 
			// MarketSectorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(429, 134);
			this.Controls.Add(this.gbGeneral);
			this.MinimumSize = new System.Drawing.Size(445, 150);
			this.Name = "MarketSectorForm";
			this.Text = "Market Sector";
			this.Controls.SetChildIndex(this.gbGeneral, 0);
			this.Controls.SetChildIndex(this.btnNotes, 0);
			this.Controls.SetChildIndex(this.NoteToolBar, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.gbGeneral.ResumeLayout(false);
			this.gbGeneral.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// General constructor function
		/// </summary>
		/// <param name="dbFilters"></param>
		/// <param name="Readonly"></param>
		private void Construct(rrDbFilterCollection dbFilters,
			bool Readonly)
		{
			// Create blank data object, load the data and construct form
			Construct(new rrDataObjectMarketSector(this.sqlCon, dbFilters, Readonly));
		}
		/// <summary>
		/// Load Data Object handling function
		/// </summary>
		/// <param name="marketSector"></param>
		private void Construct(rrDataObjectMarketSector marketSector)
		{
			// The field is set before SetDataObject, so the control bindings below use the same
			// object the base form holds.
			marketSectorData = marketSector;
			
			// Save the object
			this.SetDataObject(marketSectorData);

				// if effective company is membership read only - failsafe
				if (TM.Settings.tmCompany.MembershipReadOnly)
				{
					// A read-only company membership forces read-only mode even when the caller
					// asked for an editable form.
					this.DataObject.SetReadOnly(true);
				}

			
			// Link the DataObject with the Form
			marketSectorData.fRecId.SetFormControl(tbName, lNameLabel);
			// The top text box (tbName, beside the "Record Id:" label) is bound to fRecId, and the
			// lower box is bound to fName. The bindings follow screen position, not control names.
			marketSectorData.fName.SetFormControl(tbRecId, lRecIdLabel);
		
			// Set text
			ShowText();

			
		}

		/// <summary>
		/// Apply language text accross controls
		/// </summary>
		private void ShowText()
		{
			// Only the group caption is translated here. The field labels come from the data
			// object bindings.
			this.gbGeneral.Text = VelvoVex.Language.GetText("General","General"); 
		}


		#region Event Handlers


		private void tbName_Load(object sender, System.EventArgs e)
		{
		
		}


		#endregion

	}
}
