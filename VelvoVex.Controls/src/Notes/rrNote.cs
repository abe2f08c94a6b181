/*
 * Shows one note in a small borderless form of fixed size. The subject goes into the window
 * caption, the sender and creation date into labels, the message into a read-only text box and the
 * numeric code into a label. Closing the note hides the form, and hiding or closing raises
 * Note_Closed_or_Hidden with the caller's index. Delete is offered only when the sender equals the
 * user name given to the constructor; it expires the note in the notes table through the shared
 * connection and raises NoteDeleted. Dragging the From label moves the form, and
 * rrNoteDetailsCollection holds NoteDetails values in a list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VelvoVex.Controls.MessageBox;
using VelvoVex.SQL;

namespace VelvoVex.Controls.Notes
{
    public class rrNote : System.Windows.Forms.Form
    {
        #region controls
        private System.Windows.Forms.Label lblCreatedDate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblFrom;
        #endregion
        private System.ComponentModel.Container components;

        #region sql details
        /// <summary>
        /// UserName is compared with From to decide whether Delete is offered, and cSQL both
        /// supplies the server time and runs the delete update.
        /// </summary>
        private string UserName;
        private SqlConnection cSQL;
        #endregion
        private string TitleSubject = "Note: ";
        private string TitleFrom = "From: ";
        private string TitleCreatedDate = "Created: ";
        private string TitleClose = "Close";
        private string noteSubject = string.Empty;
        private string noteFrom = string.Empty;
        private string noteCreatedDate = string.Empty;
        /// <summary>
        /// Stays -1 until the caller sets Note_index; the value is handed back unchanged to every
        /// Note_Closed_or_Hidden handler so the owner can tell which note was dismissed.
        /// </summary>
        private int _index = -1;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Button btnDelete;
        /// <summary>
        /// Drag state for the From label: the last screen position of the pointer, and whether a
        /// left-button drag is in progress.
        /// </summary>
        private System.Drawing.Point StartMousePoint;
        private bool MouseMovingNote;

        #region properties
        public long Code
        {
            get
            {
                // An empty label reads as code 0; any other text must parse as a whole number or
                // Convert.ToInt64 throws.
                if (this.lblCode.Text == string.Empty)
                {
                    return 0;
                }
                else
                {
                    return System.Convert.ToInt64(this.lblCode.Text);
                }
            }
            set { this.lblCode.Text = System.Convert.ToString(value); }
        }
        public string Subject
        {
            get { return noteSubject; }
            set
            {
                noteSubject = value;
                this.Text = TitleSubject + noteSubject;
            }
        }

        public string From
        {
            get { return noteFrom; }
            set
            {
                noteFrom = value;
                this.lblFrom.Text = TitleFrom + noteFrom;
                // The button is only ever made visible here and is never hidden again, so setting
                // From to another sender afterwards leaves Delete showing.
                if (noteFrom == UserName)
                {
                    this.btnDelete.Visible = true;
                }
            }
        }

        public string Message
        {
            get { return this.txtMessage.Text; }
            set { this.txtMessage.Text = value; }
        }

        public object CreatedDate
        {
            get
            {

                // An empty stored date comes back as DBNull.Value rather than a DateTime, so
                // callers must check the type before casting.
                if (noteCreatedDate == string.Empty)
                {
                    return System.DBNull.Value;
                }
                else
                {
                    return System.DateTime.ParseExact(noteCreatedDate, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                }
            }
            set
            {
                // Any value other than DBNull goes through Convert.ToDateTime and is kept only to
                // the second, so reading it back drops milliseconds.
                if (value == System.DBNull.Value)
                {
                    noteCreatedDate = string.Empty;
                }
                else
                {
                    System.DateTime ndt = System.Convert.ToDateTime(value);
                    // The date is stored as formatted text, and the getter parses it back with
                    // the same format, so the round trip does not depend on the culture's date order.
                    noteCreatedDate = ndt.ToString("dd/MM/yyyy HH:mm:ss");
                }
                this.lblCreatedDate.Text = TitleCreatedDate + noteCreatedDate;

            }
        }

        public int Note_index
        {
            get { return this._index; }
            set { this._index = value; }
        }
        #endregion

        #region events
        //////////////////////////////////////////////////////////////////////
        // Note Closed Event
        //
        public event VelvoVex.Controls.Notes.rrNoteEventHandler Note_Closed_or_Hidden;
        /// <summary>
        /// Exceptions thrown by subscribers are caught and discarded, so a failing handler never
        /// stops the note from hiding or closing.
        /// </summary>
        protected void OnNote_Closed_or_Hidden(System.EventArgs e)
        {
            if (Note_Closed_or_Hidden != null)
            {
                try
                {

                    Note_Closed_or_Hidden(this, e, this._index);
                }
                catch { }
            }
        }

        //////////////////////////////////////////////////////////////////////
        // Note Deleted Event
        //
        public event System.EventHandler NoteDeleted;
        protected void OnNoteDeleted(System.EventArgs e)
        {
            if (NoteDeleted != null)
            {
                NoteDeleted(this, e);
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// The connection and user name are stored before InitializeComponent, but btnDelete only
        /// exists after it, so From has to be set after construction.
        /// </summary>
        public rrNote(SqlConnection linkSQL, string username)
        {
            this.cSQL = linkSQL;
            this.UserName = username;
            InitializeComponent();
        }
        #endregion

        #region housekeeping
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCreatedDate = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblFrom = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCreatedDate
            // 
            this.lblCreatedDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCreatedDate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.lblCreatedDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCreatedDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCreatedDate.Location = new System.Drawing.Point(0, 143);
            this.lblCreatedDate.Name = "lblCreatedDate";
            this.lblCreatedDate.Size = new System.Drawing.Size(153, 17);
            this.lblCreatedDate.TabIndex = 0;
            this.lblCreatedDate.Text = "lblCreatedDate";
            this.lblCreatedDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(154, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(56, 19);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Ok";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblFrom
            // 
            this.lblFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFrom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.lblFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFrom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFrom.Location = new System.Drawing.Point(0, 0);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(160, 19);
            this.lblFrom.TabIndex = 5;
            this.lblFrom.Text = "From:";
            this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFrom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblFrom_MouseUp);
            this.lblFrom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblFrom_MouseMove);
            this.lblFrom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblFrom_MouseDown);
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMessage.Location = new System.Drawing.Point(0, 18);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessage.Size = new System.Drawing.Size(209, 126);
            this.txtMessage.TabIndex = 6;
            this.txtMessage.Text = "txtMessage";
            // 
            // lblCode
            // 
            this.lblCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCode.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.lblCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCode.Location = new System.Drawing.Point(152, 143);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(58, 17);
            this.lblCode.TabIndex = 7;
            this.lblCode.Text = "0";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Location = new System.Drawing.Point(96, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(59, 19);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // rrNote
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(210, 160);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblCreatedDate);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lblFrom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(210, 160);
            this.MinimumSize = new System.Drawing.Size(210, 160);
            this.Name = "rrNote";
            this.ShowInTaskbar = false;
            this.Text = "Note:";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.rrNote_Closing);
            this.Load += new System.EventHandler(this.rrNote_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region EventHandlers
        private void rrNote_Load(object sender, System.EventArgs e)
        {
            // Replaces the designer caption "Ok" with TitleClose when the form first loads.
            this.btnClose.Text = TitleClose;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // The form is hidden, not closed, so the same instance can be shown again later.
            this.Hide();
            OnNote_Closed_or_Hidden(new System.EventArgs());
        }

        private void rrNote_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A form that was hidden and is then closed raises Note_Closed_or_Hidden a second
            // time.
            OnNote_Closed_or_Hidden(new System.EventArgs());
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (VelvoVex.Controls.MessageBox.rrMessageBox.Show("Are you sure you want to delete this note", "Delete Note", VelvoVex.Controls.MessageBox.Buttons.YesNo) == rrDialogResult.Yes)
            {
                // The row is kept; its expiry is set to one second before the server's current
                // time, formatted by CommonFunctions.DateTimeToString, for the row whose code
                // matches this note.
                string sql = "UPDATE notes SET expiry = '" + CommonFunctions.DateTimeToString(this.cSQL.DateTimeAtServer.AddSeconds(-1)) + "' " +
                            "WHERE code = " + this.Code.ToString();
                this.cSQL.ExecuteNoReturn(sql);
                this.Hide();
                // Only NoteDeleted is raised here; Note_Closed_or_Hidden is not, even though the
                // form is hidden.
                OnNoteDeleted(new System.EventArgs());
            }

        }

        private void lblFrom_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // lblFrom sits at the form's client origin, so converting label coordinates with the
            // form's PointToScreen still gives matching deltas.
            StartMousePoint = this.PointToScreen(new System.Drawing.Point(e.X, e.Y));
            MouseMovingNote = true;
        }

        private void lblFrom_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseMovingNote = false;
        }

        private void lblFrom_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (MouseMovingNote == true)
            {
                System.Drawing.Point NewPoint = this.PointToScreen(new System.Drawing.Point(e.X, e.Y));
                // The form moves by the pointer's movement since the last event; from (300, 200)
                // to (310, 195) shifts Location by +10 and -5.
                int NewLeft = NewPoint.X - StartMousePoint.X;
                int NewTop = NewPoint.Y - StartMousePoint.Y;
                System.Drawing.Point FormXY = new System.Drawing.Point(this.Location.X + NewLeft, this.Location.Y + NewTop);
                // The flag is cleared while Location changes, so any MouseMove handled during the
                // move applies no second offset.
                MouseMovingNote = false;
                this.Location = FormXY; ;
                MouseMovingNote = true;
                // Each step is measured from the previous pointer position, not from where the
                // drag started.
                StartMousePoint = NewPoint;

            }
        }

        #endregion



    }
    #region Class rrNoteDetailsCollection
    public class rrNoteDetailsCollection : CollectionBase
    {
        public rrNoteDetailsCollection()
        {
        }

        // Adds an item to the collection.
        public void Add(NoteDetails NoteDetail)
        {
            InnerList.Add(NoteDetail);
        }

        /// <summary>
        /// Builds a NoteDetails from the separate values and appends it, just as the other Add
        /// overload appends a ready-made one.
        /// </summary>
        public void Add(int Code, string Subject, string Message, string From, System.DateTime CreatedDate, System.DateTime ValidFrom, System.DateTime Expiry, string Importance)
        {
            NoteDetails rrd;
            rrd = default(NoteDetails);
            rrd.code = Code;
            rrd.Subject = Subject;
            rrd.Message = Message;
            rrd.From = From;
            rrd.CreatedDate = CreatedDate;
            rrd.ValidFrom = ValidFrom;
            rrd.Expiry = Expiry;
            rrd.Importance = Importance;
            InnerList.Add(rrd);
        }

        public NoteDetails Item(int index)
        {
            // Casts the stored item back to NoteDetails; an index outside the list makes the
            // underlying list throw.
            return ((NoteDetails)List[index]);
        }



    }

	#endregion


}
