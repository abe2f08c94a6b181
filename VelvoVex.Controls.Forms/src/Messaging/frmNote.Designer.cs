using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using VelvoVex.Controls.CheckBox;
using VelvoVex.Controls.DateTimeCtrl;
using VelvoVex.Controls.GroupBox;
using VelvoVex.Controls.LookupCtrl;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Data;
using VelvoVex.SQL;
using System.Windows.Forms;

namespace VelvoVex.Controls.Forms.Messaging
{
    public class frmNote : frmAddEditObject_base
    {
	    #region Designer 
	    private rrTextBox txtCode;
		private rrTextBox txtSubject;
		private rrTextBox txtMessage;
		private rrTextBox txtForName;
		private rrTextBox txtForCode;
		private rrDropDownBox rrLupForType;
		private rrDropDownBox rrLupImportance;
		private rrDateTime rrdtCreatedDate;
		private rrDateTime rrdtValidFrom;
		private rrDateTime rrdtExpiry;
		private rrGroupHeader grhMessage;
		private rrGroupHeader grhDetails;
		private Label lblCode;
		private Label lblCreatedBy;
		private Label lblForName;
		private Label lblForCode;
		private Label lblForType;
		private Label lblImportance;
		private Label lblCreatedDate;
		private Label lblValidFrom;
		private Label lblExpiry;
		private Label lblSubject;
		private rrDropDownBox rrddbCreatedBy;
		private rrCheckBox rrchkAlwaysLoad;
		private System.Windows.Forms.Button rrbtnDelete;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			//Resource Manager
			var MyResources = new System.Resources.ResourceManager(typeof(frmNote));

			//Labels
			this.lblCode = new System.Windows.Forms.Label();
			this.lblCreatedBy = new System.Windows.Forms.Label();
			this.lblForName = new System.Windows.Forms.Label();
			this.lblForCode = new System.Windows.Forms.Label();
			this.lblForType = new System.Windows.Forms.Label();
			this.lblImportance = new System.Windows.Forms.Label();
			this.lblCreatedDate = new System.Windows.Forms.Label();
			this.lblValidFrom = new System.Windows.Forms.Label();
			this.lblExpiry = new System.Windows.Forms.Label();
			this.lblSubject = new System.Windows.Forms.Label();
			
			//Text Boxes
			this.txtCode = new rrTextBox();
			this.txtSubject = new rrTextBox();
			this.txtMessage = new rrTextBox();
			this.txtForName = new rrTextBox();
			this.txtForCode = new rrTextBox();

			//Drop Down Boxes
			this.rrLupForType = new rrDropDownBox();
			this.rrLupImportance = new rrDropDownBox();
			this.rrddbCreatedBy = new rrDropDownBox();


			//rrGHeader Controls
			this.grhMessage = new rrGroupHeader();
			this.grhDetails = new rrGroupHeader();

			//Date time Controls
			this.rrdtCreatedDate = new rrDateTime();
			this.rrdtValidFrom = new rrDateTime();
			this.rrdtExpiry = new rrDateTime();

			//CheckBox
			this.rrchkAlwaysLoad = new VelvoVex.Controls.CheckBox.rrCheckBox();
			
			//Delete Button
			this.rrbtnDelete = new System.Windows.Forms.Button();

			this.SuspendLayout();
			
			//Image List Setup
			this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(MyResources.GetObject("IconList.ImageStream")));
			
			//Note Toolbar
			this.NoteToolBar.Location = new System.Drawing.Point(112, 328);
			this.NoteToolBar.Name = "NoteToolBar";
			this.NoteToolBar.Size = new System.Drawing.Size(304, 24);
			this.NoteToolBar.TabIndex = 25;

			//Cancel Button
			this.btnCancel.Location = new System.Drawing.Point(8, 328);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 24;
			
			//OK Button
			this.btnOk.Location = new System.Drawing.Point(432, 328);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 23;
			
			//Notes Button
			this.btnNotes.Name = "btnNotes";

			//Code
			this.lblCode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCode.Location = new System.Drawing.Point(8, 40);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(80, 23);
			this.lblCode.TabIndex = 0;
			this.lblCode.Text = "lblCode";
			this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.txtCode.Location = new System.Drawing.Point(96, 40);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(136, 20);
			this.txtCode.TabIndex = 1;

			//Subject Line
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
											| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSubject.Location = new System.Drawing.Point(96, 176);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(424, 20);
			this.txtSubject.TabIndex = 20;

			this.lblSubject.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSubject.Location = new System.Drawing.Point(8, 176);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(80, 23);
			this.lblSubject.TabIndex = 19;
			this.lblSubject.Text = "lblSubject";
			this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			//Message Body
			this.txtMessage.AcceptsReturn = true;
			this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
											| System.Windows.Forms.AnchorStyles.Left) 
											| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMessage.Location = new System.Drawing.Point(8, 216);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(512, 104);
			this.txtMessage.TabIndex = 22;
			
			//Created By
			this.lblCreatedBy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCreatedBy.Location = new System.Drawing.Point(8, 80);
			this.lblCreatedBy.Name = "lblCreatedBy";
			this.lblCreatedBy.Size = new System.Drawing.Size(80, 23);
			this.lblCreatedBy.TabIndex = 3;
			this.lblCreatedBy.Text = "lblCreatedBy";
			this.lblCreatedBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			//For Name
			this.txtForName.Location = new System.Drawing.Point(96, 128);
			this.txtForName.Name = "txtForName";
			this.txtForName.Size = new System.Drawing.Size(136, 20);
			this.txtForName.TabIndex = 8;

			this.lblForName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblForName.Location = new System.Drawing.Point(8, 128);
			this.lblForName.Name = "lblForName";
			this.lblForName.Size = new System.Drawing.Size(80, 23);
			this.lblForName.TabIndex = 7;
			this.lblForName.Text = "lblForName";
			this.lblForName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			//For Code
			this.txtForCode.Location = new System.Drawing.Point(96, 152);
			this.txtForCode.Name = "txtForCode";
			this.txtForCode.Size = new System.Drawing.Size(136, 20);
			this.txtForCode.TabIndex = 10;

			this.lblForCode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblForCode.Location = new System.Drawing.Point(8, 152);
			this.lblForCode.Name = "lblForCode";
			this.lblForCode.Size = new System.Drawing.Size(80, 23);
			this.lblForCode.TabIndex = 9;
			this.lblForCode.Text = "lblForCode";
			this.lblForCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			//For Type Dropdown box
			this.rrLupForType.BackColor = System.Drawing.SystemColors.Window;
			this.rrLupForType.Location = new System.Drawing.Point(96, 104);
			this.rrLupForType.Name = "rrLupForType";
			this.rrLupForType.Size = new System.Drawing.Size(136, 20);
			this.rrLupForType.TabIndex = 6;

			//Importance Dropdown
			this.rrLupImportance.BackColor = System.Drawing.SystemColors.Window;
			this.rrLupImportance.Location = new System.Drawing.Point(336, 80);
			this.rrLupImportance.Name = "rrLupImportance";
			this.rrLupImportance.Size = new System.Drawing.Size(96, 20);
			this.rrLupImportance.TabIndex = 12;


			//Created By Dropdown
			this.rrddbCreatedBy.BackColor = System.Drawing.SystemColors.Window;
			this.rrddbCreatedBy.Location = new System.Drawing.Point(96, 80);
			this.rrddbCreatedBy.Name = "rrddbCreatedBy";
			this.rrddbCreatedBy.Size = new System.Drawing.Size(136, 20);
			this.rrddbCreatedBy.TabIndex = 4;

			//For Type
			this.lblForType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblForType.Location = new System.Drawing.Point(8, 104);
			this.lblForType.Name = "lblForType";
			this.lblForType.Size = new System.Drawing.Size(80, 23);
			this.lblForType.TabIndex = 5;
			this.lblForType.Text = "lblForType";
			this.lblForType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			//Importance
			this.lblImportance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblImportance.Location = new System.Drawing.Point(248, 80);
			this.lblImportance.Name = "lblImportance";
			this.lblImportance.Size = new System.Drawing.Size(80, 23);
			this.lblImportance.TabIndex = 11;
			this.lblImportance.Text = "lblImportance";
			this.lblImportance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			//Created Date
			this.rrdtCreatedDate.Gap = 8;
			this.rrdtCreatedDate.Location = new System.Drawing.Point(336, 104);
			this.rrdtCreatedDate.Name = "rrdtCreatedDate";
			this.rrdtCreatedDate.Size = new System.Drawing.Size(184, 20);
			this.rrdtCreatedDate.TabIndex = 14;
			this.rrdtCreatedDate.Value = MyResources.GetObject("rrdtCreatedDate.Value");

			this.lblCreatedDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCreatedDate.Location = new System.Drawing.Point(248, 104);
			this.lblCreatedDate.Name = "lblCreatedDate";
			this.lblCreatedDate.Size = new System.Drawing.Size(80, 23);
			this.lblCreatedDate.TabIndex = 13;
			this.lblCreatedDate.Text = "lblCreatedDate";
			this.lblCreatedDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			//Valid From
			this.rrdtValidFrom.Gap = 8;
			this.rrdtValidFrom.Location = new System.Drawing.Point(336, 128);
			this.rrdtValidFrom.Name = "rrdtValidFrom";
			this.rrdtValidFrom.Size = new System.Drawing.Size(184, 20);
			this.rrdtValidFrom.TabIndex = 16;
			this.rrdtValidFrom.Value = MyResources.GetObject("rrdtValidFrom.Value");

			this.lblValidFrom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblValidFrom.Location = new System.Drawing.Point(248, 128);
			this.lblValidFrom.Name = "lblValidFrom";
			this.lblValidFrom.Size = new System.Drawing.Size(80, 23);
			this.lblValidFrom.TabIndex = 15;
			this.lblValidFrom.Text = "lblValidFrom";
			this.lblValidFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			//Expiry
			this.rrdtExpiry.Gap = 8;
			this.rrdtExpiry.Location = new System.Drawing.Point(336, 152);
			this.rrdtExpiry.Name = "rrdtExpiry";
			this.rrdtExpiry.Size = new System.Drawing.Size(184, 20);
			this.rrdtExpiry.TabIndex = 18;
			this.rrdtExpiry.Value = MyResources.GetObject("rrdtExpiry.Value");

			this.lblExpiry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblExpiry.Location = new System.Drawing.Point(248, 152);
			this.lblExpiry.Name = "lblExpiry";
			this.lblExpiry.Size = new System.Drawing.Size(80, 23);
			this.lblExpiry.TabIndex = 17;
			this.lblExpiry.Text = "lblExpiry";
			this.lblExpiry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			//Message Header
			this.grhMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
										| System.Windows.Forms.AnchorStyles.Right)));
			this.grhMessage.HeaderText = "message";
			this.grhMessage.Location = new System.Drawing.Point(8, 200);
			this.grhMessage.Name = "grhMessage";
			this.grhMessage.Size = new System.Drawing.Size(512, 16);
			this.grhMessage.TabIndex = 21;
			this.grhMessage.TabStop = false;

			//Details Header
			this.grhDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.grhDetails.HeaderText = "details";
			this.grhDetails.Location = new System.Drawing.Point(8, 64);
			this.grhDetails.Name = "grhDetails";
			this.grhDetails.Size = new System.Drawing.Size(512, 16);
			this.grhDetails.TabIndex = 2;
			this.grhDetails.TabStop = false;

			//Always Load Check Box
			this.rrchkAlwaysLoad.Label = "rrchkAlwaysLoad";
			this.rrchkAlwaysLoad.Location = new System.Drawing.Point(248, 40);
			this.rrchkAlwaysLoad.Name = "rrchkAlwaysLoad";
			this.rrchkAlwaysLoad.Size = new System.Drawing.Size(144, 20);
			this.rrchkAlwaysLoad.TabIndex = 26;

			//Delete Button
			this.rrbtnDelete.BackColor = System.Drawing.SystemColors.Control;
			this.rrbtnDelete.Location = new System.Drawing.Point(432, 32);
			this.rrbtnDelete.Name = "rrbtnDelete";
			this.rrbtnDelete.Size = new System.Drawing.Size(88, 23);
			this.rrbtnDelete.TabIndex = 27;
			this.rrbtnDelete.Text = "Delete";
			this.rrbtnDelete.Click += new System.EventHandler(this.rrbtnDelete_Click);

			//frmNote
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(528, 358);

			//Controls
			this.Controls.Add(this.rrbtnDelete);
			this.Controls.Add(this.rrchkAlwaysLoad);
			this.Controls.Add(this.rrddbCreatedBy);
			this.Controls.Add(this.lblSubject);
			this.Controls.Add(this.rrdtExpiry);
			this.Controls.Add(this.rrdtValidFrom);
			this.Controls.Add(this.rrdtCreatedDate);
			this.Controls.Add(this.grhDetails);
			this.Controls.Add(this.grhMessage);
			this.Controls.Add(this.lblExpiry);
			this.Controls.Add(this.lblValidFrom);
			this.Controls.Add(this.lblCreatedDate);
			this.Controls.Add(this.lblImportance);
			this.Controls.Add(this.lblForType);
			this.Controls.Add(this.rrLupImportance);
			this.Controls.Add(this.rrLupForType);
			this.Controls.Add(this.txtForCode);
			this.Controls.Add(this.lblForCode);
			this.Controls.Add(this.txtForName);
			this.Controls.Add(this.lblForName);
			this.Controls.Add(this.lblCreatedBy);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.lblCode);
			this.Icon = ((System.Drawing.Icon)(MyResources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(536, 380);
			this.Name = "frmNote";
			this.Load += new System.EventHandler(this.frmNote_Load);
			this.Controls.SetChildIndex(this.btnNotes, 0);
			this.Controls.SetChildIndex(this.lblCode, 0);
			this.Controls.SetChildIndex(this.txtCode, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.NoteToolBar, 0);
			this.Controls.SetChildIndex(this.txtSubject, 0);
			this.Controls.SetChildIndex(this.txtMessage, 0);
			this.Controls.SetChildIndex(this.lblCreatedBy, 0);
			this.Controls.SetChildIndex(this.lblForName, 0);
			this.Controls.SetChildIndex(this.txtForName, 0);
			this.Controls.SetChildIndex(this.lblForCode, 0);
			this.Controls.SetChildIndex(this.txtForCode, 0);
			this.Controls.SetChildIndex(this.rrLupForType, 0);
			this.Controls.SetChildIndex(this.rrLupImportance, 0);
			this.Controls.SetChildIndex(this.lblForType, 0);
			this.Controls.SetChildIndex(this.lblImportance, 0);
			this.Controls.SetChildIndex(this.lblCreatedDate, 0);
			this.Controls.SetChildIndex(this.lblValidFrom, 0);
			this.Controls.SetChildIndex(this.lblExpiry, 0);
			this.Controls.SetChildIndex(this.grhMessage, 0);
			this.Controls.SetChildIndex(this.grhDetails, 0);
			this.Controls.SetChildIndex(this.rrdtCreatedDate, 0);
			this.Controls.SetChildIndex(this.rrdtValidFrom, 0);
			this.Controls.SetChildIndex(this.rrdtExpiry, 0);
			this.Controls.SetChildIndex(this.lblSubject, 0);
			this.Controls.SetChildIndex(this.rrddbCreatedBy, 0);
			this.Controls.SetChildIndex(this.rrchkAlwaysLoad, 0);
			this.Controls.SetChildIndex(this.rrbtnDelete, 0);
			this.ResumeLayout(false);

		}
        
	    #endregion
    	#region Contstruct & Dispose
		public frmNote(SqlConnection sqlCon, System.Windows.Forms.Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly) :
			base(sqlCon, mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Add any constructor code after InitializeComponent call
			//
			SetupFormDataObject(sqlCon, dbFilters, ReadOnly);
		}
		public frmNote(SqlConnection sqlCon, System.Windows.Forms.Form mainForm, rrDataObject_Note note) :
			base(sqlCon, mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Add any constructor code after InitializeComponent call
			//
			SetupFormDataObject(note);
		}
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
		#endregion
		#region properties


		public string SetTableName
		{
			set
			{
				this.Note.f_ForType.Value = "T";
				this.Note.f_ForType.ReadOnly = true;
				this.Note.f_ForName.Value = value;
				this.Note.f_ForName.ReadOnly = true;
			}
		}

		public string SetRecord
		{
			set
			{
				this.Note.f_ForType.Value = "R";
				this.Note.f_ForType.ReadOnly = true;
				this.Note.f_ForCode.Value = value;
				this.Note.f_ForCode.ReadOnly = true;
			}
		}
		#endregion


		private void frmNote_Load(object sender, System.EventArgs e)
		{
			txtSubject.Select();
		}

		private rrDataObject_Note Note = null;

		private void rrbtnDelete_Click(object sender, System.EventArgs e)
		{
			Note.ExpireNote();
		}

		#region Setup Functions

		private void SetupFormDataObject(SqlConnection sqlCon, rrDbFilterCollection dbFilters, bool ReadOnly)
		{
			this.SetupFormDataObject(new rrDataObject_Note(sqlCon, dbFilters,ReadOnly));
		}

		private void SetupFormDataObject(rrDataObject_Note note)
		{
			this.Note = note;
			base.SetDataObject(this.Note);
			this.Note.f_Code.SetFormControl(txtCode, this.lblCode);
			this.Note.f_Subject.SetFormControl(txtSubject, this.lblSubject);
			this.Note.f_Message.SetFormControl(txtMessage);
			this.Note.f_CreatedBy.SetFormControl(rrddbCreatedBy, this.lblCreatedBy);
			this.Note.f_CreatedDate.SetFormControl(rrdtCreatedDate, this.lblCreatedDate);
			this.Note.f_ForType.SetFormControl(rrLupForType, this.lblForType);
			this.Note.f_ForName.SetFormControl(txtForName, this.lblForName);
			this.Note.f_ForCode.SetFormControl(txtForCode, this.lblForCode);
			this.Note.f_ValidFrom.SetFormControl(rrdtValidFrom, this.lblValidFrom);
			this.Note.f_Expiry.SetFormControl(rrdtExpiry, this.lblExpiry);
			this.Note.f_Importance.SetFormControl(rrLupImportance, this.lblImportance);
			this.Note.f_AlwaysLoad.SetFormControl(rrchkAlwaysLoad);

			this.SetGroupLabel(this.Note, grhDetails);
			this.SetGroupLabel(this.Note, grhMessage);
		}
		#endregion

    }

}
