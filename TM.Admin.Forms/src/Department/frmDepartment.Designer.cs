using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using VelvoVex.Data;
using VelvoVex.SQL;

namespace TM.Admin.Forms.Department
{
	public class frmDepartment : VelvoVex.Controls.Forms.frmAddEditObject_base
	{
		private System.Windows.Forms.Label labelParent;
		private System.Windows.Forms.Label label1;

		private VelvoVex.Controls.Button.rrButtonToolBar btnDelete;
		TM.Objects.Department.rrDataObjectDepartment dept= null;

		private VelvoVex.Controls.TextCtrl.rrTextBox txtDepartment;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddParent;
		private System.Windows.Forms.GroupBox groupBox1;

		private System.ComponentModel.Container components = null;

		public frmDepartment( SqlConnection sqlCon, Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly)
			:base(sqlCon, mainForm)
		{
			InitializeComponent();
			ctor( dbFilters, ReadOnly );

		}

		public frmDepartment(SqlConnection sqlCon, Form mainForm, TM.Objects.Department.rrDataObjectDepartment dept)
			:base(sqlCon, mainForm)
		{			
			InitializeComponent();
			ctor( dept );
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDepartment));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelParent = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnDelete = new VelvoVex.Controls.Button.rrButtonToolBar();
			this.txtDepartment = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.ddParent = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// IconList
			// 
			this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
			this.IconList.Images.SetKeyName(0, "");
			// 
			// NoteToolBar
			// 
			this.NoteToolBar.Location = new System.Drawing.Point(16, 134);
			this.NoteToolBar.Size = new System.Drawing.Size(163, 26);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Location = new System.Drawing.Point(313, 134);
			this.btnCancel.Size = new System.Drawing.Size(105, 25);
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.SystemColors.Control;
			this.btnOk.Location = new System.Drawing.Point(193, 134);
			this.btnOk.Size = new System.Drawing.Size(106, 25);
			// 
			// btnNotes
			// 
			this.btnNotes.Location = new System.Drawing.Point(2, 0);
			this.btnNotes.Size = new System.Drawing.Size(96, 22);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ddParent);
			this.groupBox1.Controls.Add(this.labelParent);
			this.groupBox1.Controls.Add(this.txtDepartment);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 30);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 82);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Department";
			// 
			// labelParent
			// 
			this.labelParent.Location = new System.Drawing.Point(6, 17);
			this.labelParent.Name = "labelParent";
			this.labelParent.Size = new System.Drawing.Size(154, 22);
			this.labelParent.TabIndex = 1;
			this.labelParent.Text = "labelParent";
			this.labelParent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(154, 21);
			this.label1.TabIndex = 3;
			this.label1.Text = "label1";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
			this.btnDelete.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDelete.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnDelete.Location = new System.Drawing.Point(298, 2);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Pushable = false;
			this.btnDelete.Pushed = false;
			this.btnDelete.ShowText = true;
			this.btnDelete.Size = new System.Drawing.Size(105, 22);
			this.btnDelete.StGeorge = false;
			this.btnDelete.TabIndex = 1006;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// txtDepartment
			// 
			this.txtDepartment.BackColor = System.Drawing.SystemColors.Control;
			this.txtDepartment.Location = new System.Drawing.Point(171, 53);
			this.txtDepartment.Name = "txtDepartment";
			this.txtDepartment.ShowValidationWarning = false;
			this.txtDepartment.Size = new System.Drawing.Size(224, 20);
			this.txtDepartment.TabIndex = 4;
			this.txtDepartment.ValidationMessage = "";
			this.txtDepartment.WordWrap = true;
			// 
			// ddParent
			// 
			this.ddParent.BackColor = System.Drawing.SystemColors.Control;
			this.ddParent.Location = new System.Drawing.Point(171, 19);
			this.ddParent.Name = "ddParent";
			this.ddParent.ShowValidationWarning = false;
			this.ddParent.Size = new System.Drawing.Size(224, 20);
			this.ddParent.TabIndex = 1004;
			this.ddParent.ValidationMessage = "";
			// 
			// frmDepartment
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size( 431, 166 );
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.groupBox1);
			this.MinimumSize = new System.Drawing.Size(360, 200);
			this.Name = "frmDepartment";
			this.Text = "frmDepartment";
			this.Controls.SetChildIndex(this.NoteToolBar, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.btnNotes, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.btnDelete, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Control

		private void ctor(rrDbFilterCollection dbFilters, bool ReadOnly)
		{
			ctor(new TM.Objects.Department.rrDataObjectDepartment(sqlCon,dbFilters, ReadOnly));
		}
		private void ctor(TM.Objects.Department.rrDataObjectDepartment newDataObject)
		{
			dept = newDataObject;

			this.SetDataObject(dept);
			////Check Permission	
            if (TM.Settings.tmCompany.MembershipReadOnly)
			{
				DataObject.SetReadOnly( true );
			}

			// Link the form controls to the DataFields
			dept.f_Department.SetFormControl(this.txtDepartment, this.label1);
			dept.f_LK_Parent.SetFormControl(this.ddParent, this.labelParent);
			
			SetButton();

			


			SetCultureInfo();
		}
		
		private void SetButton()
		{
			string errorMessage = null;

			if ((dept.State == rrDataObjectState.Update)&&
				(dept.CanDeleteDepartment(out errorMessage)))
			{
				btnDelete.Visible = true;
			}
			else
			{
				btnDelete.Visible = false;
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			string errorMessage = null;

			if (VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("Are you sure you wish to delete this {0}?", "Department"), VelvoVex.Language.GetText("Delete {0}", "Department"), VelvoVex.Controls.MessageBox.Buttons.YesNo)==VelvoVex.Controls.MessageBox.rrDialogResult.Yes)
			{
                if (dept.CanDeleteDepartment(out errorMessage))
				{
					dept.f_Deleted.Value = true;
					btnOk.PerformClick();
				}
				else
				{
					dept.SendInfoMessage(errorMessage, VelvoVex.Language.GetText("Delete {0}", "Department"));
				}
			}
		}

		private void SetCultureInfo()
		{
			this.groupBox1.Text = VelvoVex.Language.GetText("Department", "Department");
			this.btnDelete.Text = VelvoVex.Language.GetText("Delete|Verb: delete an item", "Delete");
		}
		#endregion
	}
}
