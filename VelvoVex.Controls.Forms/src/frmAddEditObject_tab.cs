/*
 * Adds a tab control with a single detail page to the base add/edit form, filling the area above
 * the Ok and Cancel row. On Load it selects every page in turn and then restores the original
 * selection. A second Ok handler, subscribed after the base one, shows each page after the base
 * handler's save-and-close has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.Controls;
using VelvoVex.Messaging;

namespace VelvoVex.Controls.Forms
{
	/// <summary>
	/// Summary description for frmAddEditObject.
	/// </summary>
	public class frmAddEditObject_tab : frmAddEditObject_base
	{
		protected System.Windows.Forms.TabControl tabMain;
		protected System.Windows.Forms.TabPage tabDetail;
		private System.ComponentModel.IContainer components;
		
		internal frmAddEditObject_tab()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public frmAddEditObject_tab(SqlConnection sqlCon, Form mainForm) : base(sqlCon, mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
				// The tab control is disposed here explicitly, in addition to this class's own
				// container.
				if( this.tabMain != null )
				{
					this.tabMain.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAddEditObject_tab));
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabDetail = new System.Windows.Forms.TabPage();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 2;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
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
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tabDetail);
            this.tabMain.Location = new System.Drawing.Point(8, 72);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(600, 272);
            this.tabMain.TabIndex = 1;
            // 
            // tabDetail
            // 
            this.tabDetail.Location = new System.Drawing.Point(4, 22);
            this.tabDetail.Name = "tabDetail";
            this.tabDetail.Size = new System.Drawing.Size(592, 246);
            this.tabDetail.TabIndex = 0;
            this.tabDetail.Text = "detail";
            // 
            // frmAddEditObject_tab
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(616, 382);
            this.Controls.Add(this.tabMain);
            this.Name = "frmAddEditObject_tab";
            this.Load += new System.EventHandler(this.frmAddEditObject_tab_Load);
            // 
            // frmAddEditObject_tab.InheritedControls
            // 
            this.Controls.SetChildIndex(this.tabMain, 0);
            this.Controls.SetChildIndex(this.NoteToolBar, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.tabMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// The base Ok handler runs first, because the base constructor subscribes it before
			// this class's InitializeComponent runs.
			foreach(TabPage page in this.tabMain.TabPages)
			{
				page.Show();
			}
		}

		private void frmAddEditObject_tab_Load(object sender, EventArgs e)
		{
			// Selecting each page in turn shows every page once; the saved index then puts the
			// user back on the page they started from.
			int selected = this.tabMain.SelectedIndex;
			foreach(TabPage page in this.tabMain.TabPages)
			{
				this.tabMain.SelectedTab = page;
			}
			this.tabMain.SelectedIndex = selected;
		}

	}
} // end namespace
