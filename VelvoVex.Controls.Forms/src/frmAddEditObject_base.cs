/*
 * Base Windows form for adding, editing or viewing one rrDataObject, with Ok and Cancel buttons
 * and a notes toolbar and menu. After construction the caller passes the object to SetDataObject,
 * which subscribes to the object's events and sets the title; Load then fetches the notes and
 * restores the cursor. Every way of closing ends in frmAddEditObject_Closing: it commits while
 * needtosave is true, rolls back while the object still holds a lock, and closes open notes.
 * IsClosing stops the save and cancel helpers from calling Close again from inside that handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex.Controls.TextCtrl;
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.Controls.GroupBox;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Controls.Button;

namespace VelvoVex.Controls.Forms
{
	/// <summary>
	/// Summary description for frmAddEditObject.
	/// </summary>
	public class frmAddEditObject_base : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set only by SetDataObject; until then it is null and the save, cancel, notes and title
        /// code skip their database work.
        /// </summary>
        protected rrDataObject pObject;
        protected SqlConnection sqlCon;
        protected Form mainForm;
        protected Boolean RO;
        
        /// <summary>
        /// Starts true, so closing the window by any route commits the object, unless Ok, Cancel or
        /// the object's Finished event has already cleared it.
        /// </summary>
        protected bool needtosave = true;
        public bool UseApplicationIcon = true;
        
        /// <summary>
        /// True only while the Closing handler runs; FormSaveAndClose, FormCancelAndClose and
        /// pObject_Finished check it so they don't call Close from inside that handler.
        /// </summary>
        protected bool IsClosing;
        private bool NeedToSave
        {
            get { return this.needtosave; }
        }
        private bool NeedToClose
        {
            // True while the data object holds a lock, so the Closing handler rolls back to
            // release it even after a successful commit.
            get { return this.DataObject != null && this.DataObject.GotLock; }
        }

        #region objects

        private VelvoVex.Controls.Forms.Messaging.clsNote oNote;

		//Notes
		public VelvoVex.Messaging.Notes.clsNotes msgNotes;
		public ImageList IconList;
		protected ToolBar NoteToolBar;
		private ContextMenu cmnNotes;
		private MenuItem cmnNotesAddToTable;
		private MenuItem cmnNotesAddToRecord;
		private MenuItem cmnNotesEdit;
		private MenuItem cmnSeperator02;
		private MenuItem cmnNotesOpenAll;
		private MenuItem cmnSeperator01;
		private MenuItem cmnNotesCloseAll;
		protected System.Windows.Forms.Button btnCancel;
		protected System.Windows.Forms.Button btnOk;

		protected System.Windows.Forms.Button btnNotes;		
		private System.ComponentModel.IContainer components;

        #endregion


		#region events (FormAlteredDB and OnFormAlteredDB)

		public event EventHandler FormAlteredDB;
		/// <summary>
		/// Raises FormAlteredDB with this form as sender; it does nothing when there are no
		/// subscribers.
		/// </summary>
		protected void OnFormAlteredDB(EventArgs e)
		{
			if (FormAlteredDB != null)
			{
				FormAlteredDB(this, e);
			}
		}
		#endregion

		#region construction and destruction

		/// <summary>
		/// Leaves sqlCon and mainForm null, so SetCursor affects only this form.
		/// </summary>
		internal frmAddEditObject_base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public frmAddEditObject_base(SqlConnection sqlCon, Form mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
            this.sqlCon = sqlCon;
            this.mainForm = mainForm;
            // The wait cursor set here on both forms is reset in Load only when a data object has
            // been set by then.
            SetCursor(Cursors.WaitCursor);
			InitializeComponent();
            // Must follow InitializeComponent, because it writes to the buttons created there.
            this.setupLanguageText();
		}

        public VelvoVex.Data.rrDataObject DataObject
        {
            get { return this.pObject; }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAddEditObject_base));
            this.NoteToolBar = new System.Windows.Forms.ToolBar();
            this.IconList = new System.Windows.Forms.ImageList(this.components);
            this.cmnNotes = new System.Windows.Forms.ContextMenu();
            this.cmnNotesAddToTable = new System.Windows.Forms.MenuItem();
            this.cmnNotesAddToRecord = new System.Windows.Forms.MenuItem();
            this.cmnSeperator01 = new System.Windows.Forms.MenuItem();
            this.cmnNotesEdit = new System.Windows.Forms.MenuItem();
            this.cmnSeperator02 = new System.Windows.Forms.MenuItem();
            this.cmnNotesOpenAll = new System.Windows.Forms.MenuItem();
            this.cmnNotesCloseAll = new System.Windows.Forms.MenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnNotes = new VelvoVex.Controls.Button.rrButtonToolBar();
            this.SuspendLayout();
            // 
            // NoteToolBar
            // 
            this.NoteToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NoteToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.NoteToolBar.AutoSize = false;
            this.NoteToolBar.Dock = System.Windows.Forms.DockStyle.None;
            this.NoteToolBar.DropDownArrows = true;
            this.NoteToolBar.ImageList = this.IconList;
            this.NoteToolBar.Location = new System.Drawing.Point(16, 352);
            this.NoteToolBar.Name = "NoteToolBar";
            this.NoteToolBar.ShowToolTips = true;
            this.NoteToolBar.Size = new System.Drawing.Size(392, 24);
            this.NoteToolBar.TabIndex = 1002;
            this.NoteToolBar.Wrappable = false;
            this.NoteToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.NoteToolBar_ButtonClick);
            // 
            // IconList
            // 
            this.IconList.ImageSize = new System.Drawing.Size(16, 16);
            this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
            this.IconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmnNotes
            // 
            this.cmnNotes.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmnNotesAddToTable,
            this.cmnNotesAddToRecord,
            this.cmnSeperator01,
            this.cmnNotesEdit,
            this.cmnSeperator02,
            this.cmnNotesOpenAll,
            this.cmnNotesCloseAll});
            // 
            // cmnNotesAddToTable
            // 
            this.cmnNotesAddToTable.Index = 0;
            this.cmnNotesAddToTable.Text = "Add Note to Table";
            this.cmnNotesAddToTable.Click += new System.EventHandler(this.cmnNotesAddToTable_Click);
            // 
            // cmnNotesAddToRecord
            // 
            this.cmnNotesAddToRecord.Index = 1;
            this.cmnNotesAddToRecord.Text = "Add Note to Record";
            this.cmnNotesAddToRecord.Click += new System.EventHandler(this.cmnNotesAddToRecord_Click);
            // 
            // cmnSeperator01
            // 
            this.cmnSeperator01.Index = 2;
            this.cmnSeperator01.Text = "-";
            // 
            // cmnNotesEdit
            // 
            this.cmnNotesEdit.Enabled = false;
            this.cmnNotesEdit.Index = 3;
            this.cmnNotesEdit.Text = "Edit Note";
            this.cmnNotesEdit.Click += new System.EventHandler(this.cmnNotesEdit_Click);
            // 
            // cmnSeperator02
            // 
            this.cmnSeperator02.Index = 4;
            this.cmnSeperator02.Text = "-";
            // 
            // cmnNotesOpenAll
            // 
            this.cmnNotesOpenAll.Enabled = false;
            this.cmnNotesOpenAll.Index = 5;
            this.cmnNotesOpenAll.Text = "Open All";
            this.cmnNotesOpenAll.Click += new System.EventHandler(this.cmnNotesOpenAll_Click);
            // 
            // cmnNotesCloseAll
            // 
            this.cmnNotesCloseAll.Enabled = false;
            this.cmnNotesCloseAll.Index = 6;
            this.cmnNotesCloseAll.Text = "Close All";
            this.cmnNotesCloseAll.Click += new System.EventHandler(this.cmnNotesCloseAll_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCancel.Location = new System.Drawing.Point(520, 352);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.TabIndex = 1001;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnOk.Location = new System.Drawing.Point(424, 352);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 23);
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.TabIndex = 1000;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnNotes
            // 
            this.btnNotes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNotes.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnNotes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNotes.ImageIndex = 0;
            this.btnNotes.ImageList = this.IconList;
            this.btnNotes.Location = new System.Drawing.Point(2, 2);
            this.btnNotes.Name = "btnNotes";
            this.btnNotes.Size = new System.Drawing.Size(80, 20);
            this.btnNotes.UseVisualStyleBackColor = true;
            this.btnNotes.TabIndex = 1003;
            this.btnNotes.Text = "Notes";
            this.btnNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNotes.Click += new System.EventHandler(this.btnNotes_Click);
            // 
            // frmAddEditObject_base
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(616, 382);
            this.Controls.Add(this.btnNotes);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.NoteToolBar);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmAddEditObject_base";
            this.Text = "frmAddEditObject";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAddEditObject_Closing);
            this.Load += new System.EventHandler(this.frmAddEditObject_Load);
            this.ResumeLayout(false);

        }
		#endregion

		public void SetDataObject(rrDataObject rrdObject)
		{
			this.pObject = rrdObject;
			// Each call adds another set of handlers, so passing the same object twice makes each
			// handler run twice; the object must not be null.
			pObject.RollBack += new EventHandler(pObject_RollBack);
			pObject.Deleted += new EventHandler(pObject_Deleted);
			pObject.InfoMessage += new rrDataObjectMessageHandler(pObject_InfoMessage);
			pObject.DbWritten += new EventHandler(pObject_DbWritten);
            pObject.Finished += new EventHandler(pObject_Finished);
			this.SetTitle();

            // Shows any message the object raised before these handlers were attached.
            if (pObject.LastInfoMessage != string.Empty)
            {
                rrMessageBox.Show(pObject.LastInfoMessage, pObject.LastInfoTitle);
            }
		}

        /// <summary>
        /// form load event
        /// </summary>
		private void frmAddEditObject_Load(object sender, EventArgs e)
		{
            // The application icon replaces the designer icon only when UseApplicationIcon is true
            // and an icon is configured.
            if (this.UseApplicationIcon & ClientSettings.AppIcon != null)
            {
                this.Icon = ClientSettings.AppIcon;
            }
			// With no data object, notes are not loaded and the wait cursor from the constructor
			// stays in place.
			if (this.DataObject != null)
			{
				this.LoadNotes();
				if (!ClientSettings.FormsHaveNotes)
				{
					this.btnNotes.Visible = false;
					this.NoteToolBar.Visible = false;
                }
                SetCursor(Cursors.Default);
			}
		}

        /// <summary>
        /// Writes through DbSave and leaves the form open, unlike FormSaveAndClose, which uses
        /// DbCommit and closes; returns false when no object is set.
        /// </summary>
        public bool FormSave()
        {
            if (this.pObject != null)
            {
                SetCursor(Cursors.WaitCursor);
                bool WriteWorked = this.DataObject.DbSave();
                SetCursor(Cursors.Default);
                return WriteWorked;
            }
            return false;
        }

        /// <summary>
        /// On a failed commit it returns false and leaves needtosave true, so the form stays open
        /// and a later close tries again. With no object it just closes.
        /// </summary>
        protected virtual bool FormSaveAndClose()
        {
            ClientSettings.Log.LogEvent("FormSaveAndClose()");
			if (this.pObject != null)
			{
                SetCursor(Cursors.WaitCursor);
				if (!this.pObject.DbCommit())
				{
                    SetCursor(Cursors.Default);
                    return false;
                }
                SetCursor(Cursors.Default);
			}
            // Cleared before Close so the Closing handler does not commit a second time.
            this.needtosave = false;
            // Inside the Closing handler the form is already closing, so Close is not called
            // again.
            if (!IsClosing)
            {
                this.Close();
            }
			return true;
		}

		/// <summary>
		/// Mirror of FormSaveAndClose with DbRollback; a failed rollback returns false and keeps
		/// the form open.
		/// </summary>
		private bool FormCancelAndClose()
		{
            ClientSettings.Log.LogEvent("FormCancelAndClose()");
			if (this.pObject != null)
			{
                SetCursor(Cursors.WaitCursor);
				if (!this.pObject.DbRollback())
				{
                    SetCursor(Cursors.Default);
                    return false;
                }
                SetCursor(Cursors.Default);
			}
            this.needtosave = false;
            if (!IsClosing)
            {
                this.Close();
            }
			return true;
		}

		/// <summary>
		/// For example, if Ok is clicked on a locked object, the commit succeeds and Close runs.
		/// This handler then skips saving because needtosave is false, rolls back because GotLock
		/// is still true, and closes the notes. If the window's close box is used instead, the
		/// commit happens here first.
		/// </summary>
		private void frmAddEditObject_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            ClientSettings.Log.LogEvent(this.Name + " Closing....");
            IsClosing = true;
			if ((this.NeedToSave) && (!this.FormSaveAndClose()))
			{
				// A failed commit cancels the close, and the lock check below is then skipped.
				e.Cancel = true;
			}

			if ((!e.Cancel) && (NeedToClose))
			{
				if (!this.FormCancelAndClose())
				{
					e.Cancel = true;
				}
			}

			if ((!e.Cancel) && (this.msgNotes != null))
			{
				this.msgNotes.CloseAllNotes();
			}
            SetObjectsDefaultSearchValue();
             // Reset even when the close was cancelled, so later Ok or Cancel clicks can call
             // Close again.
             IsClosing = false;
        }

		private void btnOk_Click(object sender, System.EventArgs e)
		{
            // The result is ignored; a failed commit just leaves the form open.
            FormSaveAndClose();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            this.FormCancelAndClose();
		}

		private void NoteToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (this.msgNotes != null)
			{
				if (e.Button.Pushed) 
				{
					// The button's position in the toolbar is used as the note index; a pushed
					// button loads that note, and a released one unloads it.
					this.msgNotes.LoadNote(this.NoteToolBar.Buttons.IndexOf(e.Button));
				}
				else
				{
					this.msgNotes.UnLoadNote(this.NoteToolBar.Buttons.IndexOf(e.Button));
				}
			}
		}

		/// <summary>
		/// Needs a non-null DataObject, and every caller checks for it. The notes helper is created
		/// once and reused, then cleared and refilled with the notes for this table and this
		/// record's hash code.
		/// </summary>
		private void LoadNotes()
		{
			if (!ClientSettings.FormsHaveNotes)
			{
				return;
			}

			if (this.msgNotes == null)
			{
				// For a form shown modally, MdiParent is null.
				this.msgNotes = new  VelvoVex.Messaging.Notes.clsNotes(this.sqlCon, this, this.MdiParent );
				this.msgNotes.RequestReloadNotes += new EventHandler(msgNotes_RequestReloadNotes);
			}
			
			this.msgNotes.ClearNotes();
			string HashCode = this.DataObject.GetUniqueHashCode().ToString();
			this.msgNotes.GetNotes(this.DataObject.DbTableName, HashCode, this.NoteToolBar);

			// Edit, Open All and Close All are enabled only when at least one note exists, which
			// also means msgNotes has been created.
			if (this.msgNotes.Count > 0) 
			{
				this.cmnNotesEdit.Enabled = true;
				this.cmnNotesOpenAll.Enabled = true;
				this.cmnNotesCloseAll.Enabled = true;
			}
			else
			{
				this.cmnNotesEdit.Enabled = false;
				this.cmnNotesOpenAll.Enabled = false;
				this.cmnNotesCloseAll.Enabled = false;
			}
		}

		private void msgNotes_RequestReloadNotes(object sender, EventArgs e)
		{
			this.LoadNotes();
		}

		private void cmnNotesAddToTable_Click(object sender, EventArgs e)
		{
			if (this.DataObject != null)
			{
                if (this.oNote == null)
                {
                    this.oNote = new VelvoVex.Controls.Forms.Messaging.clsNote(this.sqlCon, this.mainForm);
                }
                // Passing this.Modal shows the note form the same way as this form; notes are
                // reloaded only when AddForm returns true.
                if (this.oNote.AddForm(this.Modal, this.DataObject.DbTableName))
				{
					this.LoadNotes();
				}
			}
		}

		private void cmnNotesAddToRecord_Click(object sender, EventArgs e)
		{
			if (this.DataObject != null)
			{
                if (this.oNote == null)
                {
                    this.oNote = new VelvoVex.Controls.Forms.Messaging.clsNote(this.sqlCon, this.mainForm);
                }
                // Unlike the table note above, the record's hash code ties this note to the
                // current record.
                if (this.oNote.AddForm(this.Modal, this.DataObject.DbTableName, this.DataObject.GetUniqueHashCode().ToString()))
				{
					this.LoadNotes();
				}
			}
		}

		private void cmnNotesEdit_Click(object sender, EventArgs e)
		{
			if (this.DataObject != null)
			{
                if (this.oNote == null)
                {
                    this.oNote = new VelvoVex.Controls.Forms.Messaging.clsNote(this.sqlCon, this.mainForm);
                }
				// Notes are reloaded whatever the edit outcome.
				this.oNote.EditForm(this.Modal);
				this.LoadNotes();
			}
		}

		private void cmnNotesCloseAll_Click(object sender, EventArgs e)
		{
			// Reached only through a menu item that LoadNotes enables after creating msgNotes.
			this.msgNotes.CloseAllNotes();
		}

		private void cmnNotesOpenAll_Click(object sender, EventArgs e)
		{
			this.msgNotes.OpenAllNotes();
		}

		private void pObject_InfoMessage(object sender, EventArgs e, string Message, string Title, out bool Displayed)
		{
            rrMessageBox.Show(Message, Title);
			// Tells the data object that the message has been shown to the user.
			Displayed = true;
		}

		private void pObject_RollBack(object sender, EventArgs e)
		{
			// When the object rolls back, the form closes through the cancel path.
			this.FormCancelAndClose();

		}

		private void pObject_Deleted(object sender, EventArgs e)
		{
            // When the object is deleted, the form closes through the save path, which commits
            // first.
            this.FormSaveAndClose();
		}

		private void pObject_DbWritten(object sender, EventArgs e)
		{
			// Refreshes the title so it shows the object's current state and key values after a
			// write.
			this.SetTitle();
		}

		public void SetGroupLabel(rrDataObject rrdObject, rrGroupHeader groupheader)
		{
			// The control's current text is used as the lookup key and then replaced, so a second
			// call would look up the already replaced text; the other overloads follow the same
			// pattern.
			groupheader.HeaderText = rrdObject.DbSetup.GetFieldGroupName(groupheader.HeaderText);
			groupheader.TextColour = SystemColors.ActiveCaption;
		}

		public void SetGroupLabel(rrDataObject rrdObject, rrLabel label)
		{
			label.Text = rrdObject.DbSetup.GetFieldGroupName(label.Text);
		}

        public void SetGroupLabel(rrDataObject rrdObject, System.Windows.Forms.Label label)
        {
            label.Text = rrdObject.DbSetup.GetFieldGroupName(label.Text);
        }

		public void SetGroupLabel(rrDataObject rrdObject, TabPage tabpage)
		{
			tabpage.Text = rrdObject.DbSetup.GetFieldGroupName(tabpage.Text);
		}

		
		public void SetGroupLabel(rrDataObjectCollection rrdoCollection, rrGroupHeader groupheader)
		{
			groupheader.HeaderText = rrdoCollection.DbSetup.GetFieldGroupName(groupheader.HeaderText);
			groupheader.TextColour = SystemColors.ActiveCaption;
		}

		public void SetGroupLabel(rrDataObjectCollection rrdoCollection, rrLabel label)
		{
			label.Text = rrdoCollection.DbSetup.GetFieldGroupName(label.Text);
		}

        public void SetGroupLabel(rrDataObjectCollection rrdoCollection, System.Windows.Forms.Label label)
        {
            label.Text = rrdoCollection.DbSetup.GetFieldGroupName(label.Text);
        }

		public void SetGroupLabel(rrDataObjectCollection rrdoCollection, TabPage tabpage)
		{
			tabpage.Text = rrdoCollection.DbSetup.GetFieldGroupName(tabpage.Text);
		}

		/// <summary>
		/// For example, FriendlyName "Customer" in Write state gives "Customer - New" (or the
		/// translated word). Otherwise the primary key values follow, separated by commas, for
		/// example "Customer - 12, A". With no data object the title is empty.
		/// </summary>
		protected void SetTitle()
		{
			string title = string.Empty;
            bool FirstTime = false;

			if (this.DataObject != null) 
  			{ 
				title = pObject.FriendlyName;

				if (this.pObject.State == rrDataObjectState.Write)
				{
					title = title + " - " + VelvoVex.Language.GetText("do_new","New");
				}
				else
				{
					title = title +  " - ";
					foreach(rrDataObjectPrimaryKey field in this.pObject.Fields.PrimaryKeys)
					{
                        // Despite its name, FirstTime becomes true after the first key, so the
                        // comma goes only between values.
                        if (FirstTime)
                        {
                            title = title + ", ";
                        }
						title = title + this.pObject.Fields[field.Field].Value;
                        FirstTime = true;
					}
				}
			}
			
			this.Text = title;
		}

		/*
		*	Path: Notes Toolbar options 
		*/
		private void btnNotes_Click(object sender, EventArgs e)
		{
            // The point is taken relative to the button. With the designer values, Location (2,2)
            // and height 20, the menu opens at (2,22).
            System.Drawing.Point showPoint = new System.Drawing.Point();
			showPoint.X = this.btnNotes.Location.X;
			showPoint.Y = this.btnNotes.Location.Y + this.btnNotes.Height;
			cmnNotes.Show(this.btnNotes, showPoint);
		}

        private void pObject_Finished(object sender, EventArgs e)
        {
            // Clearing needtosave makes the Closing handler skip the commit; during a close
            // already in progress it does nothing.
            if (!this.IsClosing)
            {
                needtosave = false;
                this.Close();
            }
        }

        private void SetObjectsDefaultSearchValue()
        {
        }

        private void setupLanguageText()
        {
            // Each text comes from the language lookup by key, with the English text as the
            // default.
            this.btnCancel.Text = VelvoVex.Language.GetText("btn_cancel", "Cancel");
            this.btnOk.Text = VelvoVex.Language.GetText("btn_ok", "Ok");
            this.btnNotes.Text = VelvoVex.Language.GetText("btn_notes", "Notes");
        }

        /// <summary>
        /// Changes the cursor on the main form, when there is one, and on this form.
        /// </summary>
        public void SetCursor(Cursor cursor)
        {
            if (this.mainForm != null)
            {
                this.mainForm.Cursor = cursor;
            }
            this.Cursor = cursor;
        }
	}
} // end namespace
