/*
 * Adds a second "notes" tab page to the tabbed add/edit form, holding a multiline text box that
 * scrolls vertically and stretches with the page. Only layout is added here: loading, saving and
 * closing come from the base classes, and nothing in this class reads or writes txtNotes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex.SQL;
using VelvoVex.Controls.TextCtrl;

namespace VelvoVex.Controls.Forms
{
	/// <summary>
	/// Summary description for frmAddEditObject.
	/// </summary>
	public class frmAddEditObject_tab_note : frmAddEditObject_tab
	{
		public TabPage tabNotes;
		public rrTextBox txtNotes;
		private System.ComponentModel.IContainer components;

		internal frmAddEditObject_tab_note()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public frmAddEditObject_tab_note(SqlConnection sqlCon, Form mainForm ) : base(sqlCon, mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Disposes only this class's container; the base classes dispose the tab control and
			// their own components.
			if( disposing && components != null )
			{
				components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAddEditObject_tab_note));
            this.tabNotes = new System.Windows.Forms.TabPage();
            this.txtNotes = new VelvoVex.Controls.TextCtrl.rrTextBox();
            this.tabMain.SuspendLayout();
            this.tabNotes.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabNotes);
            this.tabMain.Name = "tabMain";
            this.tabMain.TabIndex = 1;
            this.tabMain.Controls.SetChildIndex(this.tabNotes, 0);
            this.tabMain.Controls.SetChildIndex(this.tabDetail, 0);
            // 
            // tabDetail
            // 
            this.tabDetail.Name = "tabDetail";
            // 
            // btnOk
            // 
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            // 
            // IconList
            // 
            this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
            // 
            // NoteToolBar
            // 
            this.NoteToolBar.Name = "NoteToolBar";
            this.NoteToolBar.TabIndex = 4;
            // 
            // tabNotes
            // 
            this.tabNotes.Controls.Add(this.txtNotes);
            this.tabNotes.Location = new System.Drawing.Point(4, 22);
            this.tabNotes.Name = "tabNotes";
            this.tabNotes.Size = new System.Drawing.Size(592, 246);
            this.tabNotes.TabIndex = 1;
            this.tabNotes.Text = "notes";
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes.Location = new System.Drawing.Point(8, 8);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(576, 232);
            this.txtNotes.TabIndex = 0;
            this.txtNotes.Text = "";
            // 
            // frmAddEditObject_tab_note
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(616, 382);
            this.Name = "frmAddEditObject_tab_note";
            this.tabMain.ResumeLayout(false);
            this.tabNotes.ResumeLayout(false);

        }
		#endregion
	}
} // end namespace
