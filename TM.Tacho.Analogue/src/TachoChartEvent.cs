/*
 * Shows one analogue event as a fixed-height row: its time, length, mode, crew state and source
 * sit in columns built from the width constants, on a background coloured by the event's mode. The
 * control is created empty. SetAnalogueEvent attaches the event and subscribes to its Deleted
 * event, and SetEventList links the row to a TachoChartEventList. That list tracks the current
 * row, says whether editing is allowed, and performs editing and first/last navigation. On gaining
 * focus the row makes itself current in the list and recomputes read-only state and menu
 * availability. When the event reports deletion, the row hides itself and raises EventDeleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TM.Objects.Tacho;
using VelvoVex.Controls.MessageBox;
using VelvoVex;
using TM.Settings;

namespace TM.Tacho.Analogue
{
    /// <summary>
    /// Summary description for TachoChartEvent.
    /// </summary>
	public class TachoChartEvent:UserControl
    {
        #region Properties
        /// <summary>
        /// Column widths used by both painters. Separators fall at the running sums 12, 57, 117,
        /// 179 and 217, and the source text occupies 217 to 267.
        /// </summary>
        internal const int widthMarker = 12;
        internal const int widthTime = 45;
        internal const int widthLength = 60;
        internal const int widthMode = 62;
        internal const int widthCrew = 38;
        internal const int widthSource = 50;

        /// <summary>
        /// The event shown. While it is null, painting draws only the border and no data.
        /// </summary>
        private AnalogueEvent aEvent;
        /// <summary>
        /// Set only through SetEventList. When it is null, editing, focus tracking and navigation
        /// keys do nothing.
        /// </summary>
        private TachoChartEventList tceList;
        private bool editMode;

        private System.Windows.Forms.ContextMenu mnuContext;
        private System.Windows.Forms.MenuItem mnuEdit;
        private System.Windows.Forms.MenuItem mnuDelete;
        /// <summary> Required designer variable.</summary>
        private System.ComponentModel.Container components = null;
        #endregion Properties

        /// <summary>
        /// Class to contain the data from the database and be used as a directly related control in the interface. This control is used exclusively as an edit,view screen for data visible 'graphically'.
        /// </summary>
        public TachoChartEvent()
		{
            // Same paint styles as the chart row: constant height and buffered painting, to avoid
            // flicker on repaints.
            SetStyle( ControlStyles.FixedHeight, true );
            SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            SetStyle( ControlStyles.DoubleBuffer, true );
            
            InitializeComponent();

            this.Cursor = System.Windows.Forms.Cursors.Hand;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mnuContext = new System.Windows.Forms.ContextMenu();
            this.mnuEdit = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            // 
            // mnuContext
            // 
            this.mnuContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuEdit,
            this.mnuDelete});
            // 
            // mnuEdit
            // 
            this.mnuEdit.Enabled = false;
            this.mnuEdit.Index = 0;
            this.mnuEdit.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            this.mnuEdit.Text = "Edit";
            this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Enabled = false;
            this.mnuDelete.Index = 1;
            this.mnuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // TachoChartEvent
            // 
            this.ContextMenu = this.mnuContext;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TachoChartEvent";
            this.Size = new System.Drawing.Size(296, 24);
            this.DoubleClick += new System.EventHandler(this.TachoChartEvent_DoubleClick);

        }
		#endregion

        #region Public Methods
        /// <summary>
        /// Gets the analogue event the control is representing.
        /// </summary>
        public AnalogueEvent analogueEvent
        {
            get { return aEvent; }
        }

        /// <summary>
        /// Method to load the analogueEvent into the control.
        /// </summary>
        /// <param name="ae"></param>
        public void SetAnalogueEvent( AnalogueEvent ae )
        {
            // Stores the event, colours the background at once, and listens for the event's
            // deletion. A null argument leaves the current colour unchanged.
            aEvent = ae;
            if( aEvent != null )
            {
                setBackColour();
                aEvent.Deleted += new EventHandler( aEvent_Deleted );
            }
        }

        /// <summary>
        /// Sets the chart event control as part of an analogueEventList object.
        /// </summary>
        /// <param name="tcel"></param>
        public void SetEventList( TachoChartEventList tcel )
        {
            tceList = tcel;
        }

        /// <summary>
        /// Gets whether the control is in edit mode.
        /// </summary>
        public bool EditMode
        {
            get { return editMode; }
        }

        /// <summary>
        /// Method to set the control's back colour based on the mode.
        /// </summary>
        public void setBackColour()
        {
            Color c = this.BackColor;
            switch( aEvent.Mode )
            {
                case AnalogueEventModes.Start:
                case AnalogueEventModes.End:
                    c = tmColours.ActivityLightNull;
                    break;
                case AnalogueEventModes.Available:
                    c = tmColours.ActivityLightAvailable;
                    break;
                case AnalogueEventModes.Drive:
                    c = tmColours.ActivityLightDrive;
                    break;
                case AnalogueEventModes.Rest:
                    c = tmColours.ActivityLightRest;
                    break;
                case AnalogueEventModes.Work:
                    c = tmColours.ActivityLightWork;
                    break;
            }

            this.BackColor = c;
        }
        #endregion Public Methods

        #region Painting
        protected override void OnPaint( PaintEventArgs e )
        {
            // The colour is taken from the event on every paint, so a change of mode shows on the
            // next repaint. Until an event is set the current BackColor is kept.
            if( aEvent != null )
                setBackColour();
			base.OnPaint( e );
            paintBorder( e.Graphics );
            paintData( e.Graphics );
        }

        /// <summary>
        /// Draws the bottom line and one vertical separator after each column except the last. A
        /// chevron is added in the marker column when the row has focus or is the list's current
        /// row.
        /// </summary>
        private void paintBorder( Graphics g )
		{
            Pen p = Pens.Navy;
            int x = 0;
			int y = 0;
			int iHeight = this.Height;
            int iWidth = this.Width;

            g.DrawLine( p, x, iHeight - 1, iWidth, iHeight - 1 );

            x += widthMarker;
            g.DrawLine( p, x, y, x, iHeight );
            x += widthTime;
            g.DrawLine( p, x, y, x, iHeight );
            x += widthLength;
            g.DrawLine( p, x, y, x, iHeight );
            x += widthMode;
            g.DrawLine( p, x, y, x, iHeight );
            x += widthCrew;
            g.DrawLine( p, x, y, x, iHeight );

            // Set after the grid lines, so the straight separators are drawn without smoothing and
            // only the chevron is smoothed.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			p = new Pen( Color.Navy, 2 );
			int origin = 3;
			if( hasFocus || currentControl )
			{
				// With origin 3 and a 24-pixel row: x1 = 3, y1 = 4, x2 = 9, y2 = 18, medy = (18 -
				// 4) / 2 + 4 = 11. The two lines meet at (9, 11), forming a right-pointing arrow
				// inside the 12-pixel marker column.
				int x1 = origin;
				int y1 = origin + 1;
				int x2 = widthMarker - origin;
				int y2 = iHeight - origin * 2;
				int medy = ( y2 - y1 ) / 2 + y1;
				g.DrawLine( p, x1, y1, x2, medy );
				g.DrawLine( p, x1, y2, x2, medy );
			}
        }

        private void paintData( Graphics g )
        {
            if( aEvent == null )
                return;

            Brush b = Brushes.Black;
            Rectangle rect;
            int iXoff = 2;
            int x = 0;
            int y = 0;
            int iHeight = this.Height;
            string s = string.Empty;
            // Time, length and crew are centred in their columns; mode and source are drawn
            // left-aligned, 2 pixels in.
            StringFormat f = new StringFormat();
            f.Alignment = StringAlignment.Center;
            //Get the text vertical start point
            int iTextHeight = (int)g.MeasureString("TEST", this.Font).Height;
            y = (iHeight - iTextHeight) / 2;

            x += widthMarker;
            rect = new Rectangle( x, y, widthTime, iTextHeight );
            // Shown as 24-hour hours and minutes.
            s = aEvent.EventTime.ToString( "HH:mm" );
            g.DrawString( s, this.Font, b, rect, f );
            x += widthTime;

            rect = new Rectangle( x, y, widthLength, iTextHeight );
            s = tmFunctions.FormatTimeSpan( aEvent.Length, true );
            g.DrawString( s, this.Font, b, rect, f );
            x += widthLength;

            s = aEvent.Mode.ToString();
            g.DrawString( s, this.Font, b, x + iXoff, y );
            x += widthMode;

            rect = new Rectangle( x, y, widthCrew, iTextHeight );
            s = getCrewString( aEvent );
            g.DrawString( s, this.Font, b, rect, f );
            x += widthCrew;

            // The source is a fixed English label: "Analyser" when the event came from the chart,
            // otherwise "Manual".
            s = ( aEvent.FromChart ? "Analyser" : "Manual" );
            g.DrawString( s, this.Font, b, x + iXoff, y );
            x += widthSource;
        }

		/// <summary>
		/// Start and End rows show no crew code. The three known activity states map to two-letter
		/// codes, and any other state shows "--".
		/// </summary>
		private string getCrewString( AnalogueEvent aEvent )
		{
			if( aEvent.Mode == AnalogueEventModes.Start || aEvent.Mode == AnalogueEventModes.End )
				return string.Empty;

			switch( aEvent.ActivityState )
			{
				case ActivityStates.DriverOnly:
					return "DS";
				case ActivityStates.DriverAndCo:
					return "DC";
				case ActivityStates.CoDriver:
					return "CD";
			}
			return "--";
        }
        #endregion Painting
        
		#region private methods
		public void SetCurrentContol( bool setCurrent )
		{
			// Returns early when the flag is unchanged, so repeated calls from the list cause no
			// repaint.
			if( currentControl == setCurrent )
				return;
			currentControl = setCurrent;
			this.Invalidate();
		}

		private void setEditControls( bool edit )
		{

		}

        private void endEditMode( bool cancel )
        {
            setEditControls( false );
        }
		#endregion private methods

		#region Focus methods
		private bool hasFocus;
		private bool currentControl;
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            hasFocus = true;
            this.Invalidate();
        
			// Only a row that belongs to a list becomes current and notifies the list.
			if( tceList != null )
			{
				SetCurrentContol( true );
				tceList.setCurrentTachoControl( this );
			}

            // Permissions are recomputed on every focus, so they follow changes in the list's
            // ButtonsEnabled.
            setButtons();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            hasFocus = false;
            this.Invalidate();
        }
		#endregion focus methods

        #region Events
        /// <summary>
        /// Starts true, so editing and crew changes are blocked until setButtons runs on first
        /// focus.
        /// </summary>
        private bool readOnly = true;
        private void mnuEdit_Click(object sender, EventArgs e)
        {
            EditEvent();
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            rrDialogResult result = rrMessageBox.Show(
                Language.GetText("ta.alog.tcev.delevq", "Are you sure you want to delete this event?"),
                Language.GetText("ta.alog.tcev.delev", "Delete Event"), Buttons.OKCancel);

            // The row is not hidden here; it hides when the event raises Deleted, which
            // aEvent_Deleted handles.
            if( result == rrDialogResult.OK )
                aEvent.Delete();
        }

		private void DeleteEvent()
		{
			// Does nothing when the event forbids deletion; otherwise it deletes the event and
			// hides the row directly.
			if( !aEvent.CanDelete )
				return;

			aEvent.Delete();
			this.Visible = false;
        }

		private void setButtons()
		{
            // readOnly depends only on the list's ButtonsEnabled, and CanDelete narrows the menu
            // afterwards. So an event that cannot be deleted stays editable by double-click or
            // keys while both menu items are disabled. Without a list, the row is read-only and
            // both items are disabled.
            bool buttonsVisible = false;
			if( tceList != null )
				buttonsVisible = tceList.ButtonsEnabled;

            readOnly = !buttonsVisible;

            if (buttonsVisible && aEvent != null)
                buttonsVisible = aEvent.CanDelete;

            mnuDelete.Enabled = buttonsVisible;
            mnuEdit.Enabled = buttonsVisible;
        }

        #region Event deleted
        public event EventHandler EventDeleted;
        protected void OnEventDeleted()
        {
            // The event is raised only when there are subscribers.
            if (EventDeleted != null)
                EventDeleted(this, EventArgs.Empty);
        }

        private void aEvent_Deleted(object sender, EventArgs e)
        {
            // Hides the row before notifying subscribers, so handlers already see it invisible.
            this.Visible = false;
            OnEventDeleted();
        }
        #endregion Event deleted

        private void TachoChartEvent_DoubleClick(object sender, EventArgs e)
        {
            EditEvent();
        }

		private void EditEvent()
		{
            // The row does no editing itself; it asks the list to edit, and only when the row is
            // not read-only.
            if (!readOnly && tceList != null)
                tceList.EditEvent();
        }

		protected override void OnKeyUp( System.Windows.Forms.KeyEventArgs e )
		{
            Console.WriteLine( "KeyUp   : " + e.KeyCode.ToString() );
			// Keys are handled on key-up. Home and End, or Ctrl+Up and Ctrl+Down, jump to the
			// list's first or last row; plain Up and Down are ignored here. The base handler runs
			// after the switch.
			switch( e.KeyCode )
			{
				case Keys.E:
					EditEvent();
					break;
				case Keys.Escape:
					setEditControls( false );
					break;
				case Keys.C:
					ChangeCrew();
					break;
				case Keys.Home:
					{
						// Without a list these keys do nothing, as in EditEvent.
						if( tceList != null )
							tceList.SelectFirstControl();
						break;
					}
				case Keys.End:
					{
						if( tceList != null )
							tceList.SelectLastControl();
						break;
					}
				case Keys.Up:
					{
						if( e.Control && tceList != null )
							tceList.SelectFirstControl();
						break;
					}
				case Keys.Down:
					{
						if( e.Control && tceList != null )
							tceList.SelectLastControl();
						break;
					}
			}
			base.OnKeyUp( e );
		}

		private void ChangeCrew()
		{
            // Cycles the activity state value 1, 2, 3, then back to 1; for example, 3 becomes 1. A
            // Drive event never lands on CoDriver: it is replaced by DriverOnly. Only activity
            // records can change, and only when the row is not read-only.
            if (!readOnly && aEvent.IsActivityRecord)
            {
                short i = (short)aEvent.ActivityState;
                i++;
                if (i > 3)
                    i = 1;
                if (i == (short)ActivityStates.CoDriver && aEvent.Mode == AnalogueEventModes.Drive)
                    i = (short)ActivityStates.DriverOnly;
                aEvent.ActivityState = (ActivityStates)i;
                Invalidate();
            }
        }
        #endregion Events

        private void tachoChartEvent_setLanguageText()
        {
            // Sets the menu labels from language keys, with English fallbacks.
            mnuEdit.Text = Language.GetText("btn_edit", "Edit");
            mnuDelete.Text = Language.GetText("btn_delete", "Delete");
        }
    }
}
