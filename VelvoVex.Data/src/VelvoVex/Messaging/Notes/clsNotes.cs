/*
 * Loads the notes that apply to a table or to one record of it, and shows each as a toggle button
 * on a toolbar and as an rrNote window, keeping the two in step. GetNotes queries the notes table
 * and fills NDcoll. AddNotesToToolbar then builds one button and one rrNote per entry, so the same
 * index addresses NDcoll, Notes and the toolbar buttons. LoadNote and UnLoadNote show or hide a
 * window by that index, and window close or hide events release the matching button. A deleted
 * note raises RequestReloadNotes so the caller can ClearNotes and call GetNotes again.
 */
using System;
using System.Text;
using VelvoVex.Controls.Notes;
using System.Windows.Forms;
using System.Collections;

namespace VelvoVex.Messaging.Notes
{
    public class clsNotes
    {
        /// <summary>
        /// Incremented once for each row read in ReadToNDcoll.
        /// </summary>
        private int _count = 0;

        public int Count
        {
            get { return this._count; }
        }


        private SQL.SqlConnection sqlCon;
        /// <summary>
        /// Note data in query order; entry i here matches Notes[i] and toolbar button i.
        /// </summary>
        private rrNoteDetailsCollection NDcoll = new VelvoVex.Controls.Notes.rrNoteDetailsCollection() ;
        /// <summary>
        /// Holds the rrNote windows, one per NDcoll entry, added by AddNotesToToolbar; entries are
        /// stored as object, so every read casts back to rrNote.
        /// </summary>
        private ArrayList Notes = new ArrayList();
        private Form nOwner;
        private Form nMdiParent;
        /// <summary>
        /// Set once AddNotesToToolbar has run, and checked before any access to NoteToolBar
        /// buttons.
        /// </summary>
        private bool OnToolBar;
        private ToolBar NoteToolBar;

        public clsNotes(SQL.SqlConnection sqlCon, Form NotesOwner, Form MdiParent)
        {
            this.sqlCon = sqlCon;
            this.nOwner = NotesOwner;
            this.nMdiParent = MdiParent;
        }

        public bool GetNotes(string tablename,string code, ToolBar NotesToolBar)
        {
            // Selects notes attached to the whole table (for_type 'T') or to this one record
            // (for_type 'R'), both limited to those valid at the server's current time.
            string sql = "SELECT code, subject, message, created_by, created_date, valid_from, expiry, importance," +
                    " always_load" +
                    " FROM notes" +
                    " WHERE (" + this.sql_where_table(tablename) + ")" +
                    " or (" + this.sql_where_record(tablename, code) + ")";

            SQL.rrDbDataReader reader = this.sqlCon.Query(sql);

            ReadToNDcoll(reader);

            reader.Close();

            //load notes onto this.. using the MdiParent .. If we do not have an MDI parent, use the 'Owner' Form..
            this.AddNotesToToolbar(NotesToolBar);
            // Windows for notes flagged always_load open straight away; NoteId is advanced in step
            // with the foreach, so it equals each entry's index.
            int NoteId = 0;
            foreach (NoteDetails nD in this.NDcoll)
            {
                if(nD.AlwaysLoad) {this.LoadNote(NoteId);}
                NoteId++;
            }

            return true;
        }


        private string sql_where_table(string tablename)
        {
            // A note is current when valid_from is at or before the server time and expiry is
            // later or null; the comparison uses the connection's server time, not the client
            // clock.
            return "(for_type = 'T') AND (for_name = '" + SqlText(tablename) + "') " +
                        " AND (valid_from <= '" + CommonFunctions.DateTimeToString(sqlCon.DateTimeAtServer) + "')" +
                        " AND ((expiry > '" + CommonFunctions.DateTimeToString(sqlCon.DateTimeAtServer) + "') OR (expiry is null))";
        }
        private string sql_where_record(string tablename, string code)
        {
            return "(for_type = 'R') AND (for_name = '" + SqlText(tablename) + "') AND (for_code = '"+ SqlText(code) +"')" +
                        " AND (valid_from <= '" + CommonFunctions.DateTimeToString(sqlCon.DateTimeAtServer) + "')" +
                        " AND ((expiry > '" + CommonFunctions.DateTimeToString(sqlCon.DateTimeAtServer) + "') OR (expiry is null))";
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
            // becomes O''Neil; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private void ReadToNDcoll(VelvoVex.SQL.rrDbDataReader reader)
        {
            while (reader.Read())
            {
                NoteDetails nD = new NoteDetails();
                nD.code = reader.GetInt64(0);
                nD.Subject = reader.GetString(1);
                nD.Message = reader.GetString(2);
                nD.From = reader.GetString(3);
                nD.CreatedDate = reader.GetDateTime(4);
                nD.ValidFrom = reader.GetDateTime(5);
                // The expiry column may be null, in which case Expiry is left unset.
                if (!reader.IsDBNull(6)) { nD.Expiry = reader.GetDateTime(6); }
                nD.Importance = reader.GetString(7);
                nD.AlwaysLoad = reader.GetBoolean(8);
                this.NDcoll.Add(nD);
                this._count++;
            }
        }
        public void LoadNote(int NoteIndex)
        {
            //we should inform the main form to drop down to a non-maximized state yes?
            if (nOwner.WindowState == FormWindowState.Maximized) { nOwner.WindowState = FormWindowState.Normal; }
            
            // Requires AddNotesToToolbar to have run first; otherwise Notes is empty and the index
            // is out of range.
            rrNote rrN = (rrNote)this.Notes[NoteIndex];
            NoteDetails ND = this.NDcoll.Item(NoteIndex);
            // A note closed by the user or by CloseAllNotes is disposed and cannot be shown again,
            // so a new window is built from the stored details at the same index.
            if (rrN.IsDisposed)
            {
                this.Notes[NoteIndex] = this.NewNote(ND, NoteIndex);
                rrN = (rrNote)this.Notes[NoteIndex];
            }

            if (this.OnToolBar)
            {
                // Keeps the toggle button pressed while its window is open;
                // rrNote_Note_Closed_or_Hidden releases it.
                this.NoteToolBar.Buttons[NoteIndex].Pushed = true;
            }


            rrN.Show();
        }

        public void UnLoadNote(int NoteIndex)
        {
            rrNote rrN = (rrNote)this.Notes[NoteIndex];
            rrN.Hide();
        }

        private bool AddNotesToToolbar(ToolBar NotesToolbar)
        {
            int noteindex = 0;
            foreach (NoteDetails nD in this.NDcoll)
            {
                ToolBarButton but = new ToolBarButton();
                but.Style = ToolBarButtonStyle.ToggleButton;
                but.ToolTipText = "Note: " + nD.Subject;
                but.ImageIndex = 0;
                NotesToolbar.Buttons.Add(but);

                // Windows are created here but not shown; GetNotes and LoadNote decide when they
                // appear.
                this.Notes.Add(this.NewNote(nD, noteindex));
                noteindex++;
            }
            this.OnToolBar = true;
            this.NoteToolBar = NotesToolbar;
            return true;
        }

        public void CloseAllNotes()
        {
            // Closes and disposes every window but keeps the list entries, which is why LoadNote
            // checks IsDisposed before showing one.
            for (int i = 0; i <= this.Notes.Count - 1; i++)
            {
                rrNote rrN = (rrNote)this.Notes[i];
                rrN.Close();
                rrN.Dispose();
            }
        }

        public void OpenAllNotes()
        {
            for (int i = 0; i <= this.Notes.Count - 1; i++)
            {
                rrNote rrN = (rrNote)this.Notes[i];
                if (!rrN.Visible)
                {
                    this.LoadNote(i);
                }
            }
        }

        private rrNote NewNote(NoteDetails ND, int index)
        {
            VelvoVex.Controls.Notes.rrNote rrN = new rrNote(this.sqlCon, ClientSettings.UserName);
            rrN.Code = ND.code;
            rrN.Subject = ND.Subject;
            rrN.From = ND.From;
            rrN.Message = ND.Message;
            rrN.CreatedDate = ND.CreatedDate;
            rrN.Note_index = index;
            // if it's always load, do not attach it to the form, it should stand alone
            if (!ND.AlwaysLoad) { rrN.MdiParent = nMdiParent; }
            // if there is no mdi parent (event calling function does not have one) create another owner/topmost form link..
            if (rrN.MdiParent == null)
            {
                // Reached for always-load notes as well as whenever nMdiParent is null.
                rrN.TopMost = true;
                rrN.Owner = this.nOwner;
            }
            // The handler receives the note's index, set as Note_index above, and uses it to find
            // the toolbar button.
            rrN.Note_Closed_or_Hidden += new VelvoVex.Controls.Notes.rrNoteEventHandler(rrNote_Note_Closed_or_Hidden);
            rrN.NoteDeleted += new EventHandler(rrN_NoteDeleted);
            return rrN;
        }
        private void rrNote_Note_Closed_or_Hidden(object sender, EventArgs e, int NoteIndex)
        {
            if (this.OnToolBar)
            {
                this.NoteToolBar.Buttons[NoteIndex].Pushed = false;
            }
        }

        public void ClearNotes()
        {
            // Windows are closed first, then buttons and both lists are emptied together so their
            // indexes stay aligned for the next GetNotes.
            this.CloseAllNotes();
            if (this.NoteToolBar != null)
            { 
                this.NoteToolBar.Buttons.Clear();
            }
            this.Notes.Clear();
            this.NDcoll.Clear();
        }

       

        private void rrN_NoteDeleted(object sender, EventArgs e)
        {
            // Deletion only forwards to RequestReloadNotes; this class removes nothing itself.
            OnRequestReloadNotes(e);
        }

        public event EventHandler RequestReloadNotes;
        protected void OnRequestReloadNotes(EventArgs e)
        {
            if (RequestReloadNotes != null)
            {
                RequestReloadNotes(this, new EventArgs());
            }

        }
    }
}
