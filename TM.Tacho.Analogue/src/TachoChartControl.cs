/*
 * Paints one analogue tachograph chart record as a fixed-height row and turns user input on that
 * row into actions on the record. The row starts with six 25-pixel icon slots for the marked and
 * status flags, followed by text columns whose left edges are running sums of the width constants.
 * OnPaint draws four layers in order: a focus fill, a bottom line, the record's data and a hover
 * rectangle. The focus and mouse handlers only set two flags and invalidate. Double-click, keys, a
 * left click in the first slot and the context menu all lead to three actions: opening the
 * analyser form, toggling Marked, or deleting after a confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Controls.MessageBox;
using TM.Objects.Tacho;
using TM.Settings;


namespace TM.Tacho.Analogue
{
    /// <summary>
    /// Summary description for TachoControl.
    /// </summary>
	public class TachoChartControl:UserControl
	{
        /// <summary>
        /// Icon slot widths. DrawData adds one of these to x after each slot, so the first text
        /// column, the start date, begins at 6 * 25 = 150.
        /// </summary>
        public const int widthMark = 25;
        public const int widthAnalysed = 25;
        public const int widthCenter = 25;
        public const int widthAudited = 25;
        public const int widthSubmitted = 25;
        public const int widthGotBack = 25;
        
        /// <summary>
        /// Text column widths, added in order after the icon slots. Driver starts at 150 + 85 =
        /// 235, vehicle at 435, distance at 505, start place at 575, end place at 660, analysis at
        /// 745, scan time at 815, and the scanned-by name at 947.
        /// </summary>
        public const int widthTachoDate = 85;
        public const int widthDriver = 200;
        public const int widthVehicle = 70;
        public const int widthDistance = 70;
        public const int widthStartPlace = 85;
        public const int widthEndPlace = 85;
        public const int widthAnalysis = 70;
        public const int widthScanTime = 132;

        /// <summary>
        /// The record shown by this row. Marking, deleting and opening the analyser all read or
        /// change it.
        /// </summary>
        private AnalogueImageRecord air;
        /// <summary>
        /// Supplies the SQL connection and main form when the analyser form is opened.
        /// </summary>
        private VelvoVex.Linkage L;

        private System.Windows.Forms.ContextMenu TachoMenu;
        private System.Windows.Forms.MenuItem mnuOpen;
        private System.Windows.Forms.MenuItem mnuAnalyse;
        private System.Windows.Forms.MenuItem mnuMark;
        private System.Windows.Forms.MenuItem mnuDelete;
        /// <summary> Required designer variable.</summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set by the mouse enter/leave and focus overrides and read during painting. They only
        /// change what is drawn.
        /// </summary>
        private bool isMouseOver;
        private bool hasFocus;

        /// <summary>
        /// Class to contain the data from the database and be used as a directly related control in the interface.
        /// </summary>
        /// <param name="link">VelvoVex Linkage.</param>
        /// <param name="air">Analogue Image Record</param>
		public TachoChartControl( Linkage link, AnalogueImageRecord air )
		{
            // FixedHeight keeps the row height constant. AllPaintingInWmPaint with DoubleBuffer
            // makes each repaint happen in one pass into an off-screen buffer, which limits
            // flicker on the frequent hover and focus invalidations.
            SetStyle( ControlStyles.FixedHeight, true );
            SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            SetStyle( ControlStyles.DoubleBuffer, true );

            L = link;
            this.air = air;
            // InitializeComponent creates the menu items, so it must run before the language texts
            // are applied and before mnuDelete is touched below.
            InitializeComponent();
            tachoChartControl_setLanguageText();
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            // Hides Delete when the record forbids it. DeleteChart checks CanDelete again because
            // the Delete key reaches it without the menu.
            mnuDelete.Visible = air.CanDelete;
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
            this.TachoMenu = new System.Windows.Forms.ContextMenu();
            this.mnuOpen = new System.Windows.Forms.MenuItem();
            this.mnuMark = new System.Windows.Forms.MenuItem();
            this.mnuAnalyse = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // TachoMenu
            // 
            this.TachoMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOpen,
            this.mnuMark,
            this.mnuAnalyse,
            this.mnuDelete});
            this.TachoMenu.Popup += new System.EventHandler(this.TachoMenu_Popup);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Index = 0;
            this.mnuOpen.Text = "Open";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuMark
            // 
            this.mnuMark.Index = 1;
            this.mnuMark.Text = "Mark";
            this.mnuMark.Click += new System.EventHandler(this.mnuMark_Click);
            // 
            // mnuAnalyse
            // 
            this.mnuAnalyse.Enabled = false;
            this.mnuAnalyse.Index = 2;
            this.mnuAnalyse.Text = "Analyse";
            this.mnuAnalyse.Visible = false;
            this.mnuAnalyse.Click += new System.EventHandler(this.mnuAnalyse_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Index = 3;
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // TachoChartControl
            // 
            this.ContextMenu = this.TachoMenu;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TachoChartControl";
            this.Size = new System.Drawing.Size(736, 30);
            this.DoubleClick += new System.EventHandler(this.TachoControl_DoubleClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TachoControl_KeyDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TachoControl_MouseUp);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Draws a 1-pixel grey line on the last pixel row, so stacked rows are visually separated.
		/// </summary>
		private void DrawOutline( Graphics g )
		{
			Pen p = new Pen( Color.FromArgb( 186, 186, 186), 1 );
			int x = 0;
			int iHeight = this.Height;
            int iWidth = this.Width;
            //Draw bottom
            g.DrawLine( p, x, iHeight -1, iWidth, iHeight -1 );
		}

		/// <summary>
		/// Does nothing when there is no record. Each icon is drawn into a rectangle 23 pixels wide
		/// and 2 pixels shorter than the row, placed 1 pixel down and 1 pixel into its slot; a
		/// 30-pixel row gives 23x28 icons. Text is vertically centred: for a text height of 14, y =
		/// (30 - 14) / 2 = 8.
		/// </summary>
		private void DrawData( Graphics g )
        {
            if (air == null)
                return;

            Brush b = Brushes.Black;

            int x = 0;
			int y = 0;
			int iHeight = this.Height;
            string s = string.Empty;
            int iXoff = 1;
            //Get the text vertical start point
            int iTextHeight = (int)g.MeasureString("TEST", this.Font).Height;
            y = (iHeight - iTextHeight) / 2;
            Rectangle rect = new Rectangle(0, 0, 23, iHeight - 2);
            int iFromTop = 1;

            if (air.Marked)
            {
                rect.Location = new Point(x + iXoff, iFromTop);
                g.DrawImage(TM.Tacho.Analogue.Properties.Resources.star_24, rect);
            }
            x += widthMark;

            if (air.IsAnalysed)
            {
                rect.Location = new Point(x + iXoff, iFromTop);
                g.DrawImage(TM.Tacho.Analogue.Properties.Resources.sphere_24, rect);
            }
            x += widthAnalysed;

            if (air.IsCentreFieldPopulated)
            {
                rect.Location = new Point(x + iXoff, iFromTop);
                g.DrawImage(TM.Tacho.Analogue.Properties.Resources.sphere_24, rect);
            }
            x += widthCenter;

            if (air.IsAudited)
            {
                rect.Location = new Point(x + iXoff, iFromTop);
                g.DrawImage(TM.Tacho.Analogue.Properties.Resources.sphere_24, rect);
            }
            x += widthAudited;

            if (air.IsSubmittedZenvavia)
            {
                rect.Location = new Point(x + iXoff, iFromTop);
                g.DrawImage(TM.Tacho.Analogue.Properties.Resources.sphere_24, rect);
            }
            x += widthSubmitted;

            if (air.GotBack)
            {
                rect.Location = new Point(x + iXoff, iFromTop);
                g.DrawImage(TM.Tacho.Analogue.Properties.Resources.sphere_24, rect);
            }
                
            x += widthGotBack;

            // An empty cell is shown when the record has no start duty date.
            s = air.StartDutyDate.HasValue ? CommonFunctions.DateToString(air.StartDutyDate.Value) : string.Empty;
            g.DrawString(s, this.Font, b, x, y);
            x += widthTachoDate;

            // The driver name is cut to 26 characters and drawn inside a 200-pixel rectangle
            // matching widthDriver, so a long name is bounded by its column.
            RectangleF rectF = new RectangleF(x, y, 200, iHeight);
            s = cutLength(air.DriverName, 26);
            g.DrawString(s, this.Font, b, rectF);
            x += widthDriver;

            s = air.VehicleRegistration;
            g.DrawString(s, this.Font, b, x, y);
            x += widthVehicle;

            s = air.ActualDistance.ToString();
            g.DrawString(s, this.Font, b, x, y);
            x += widthDistance;

            // Place names are cut to 18 characters and bounded by their column width, like the
            // driver name.
            rectF = new RectangleF(x, y, widthStartPlace, iHeight);
            s = cutLength(air.StartPlace, 18);
            g.DrawString(s, this.Font, b, rectF);
            x += widthStartPlace;

            rectF = new RectangleF(x, y, widthEndPlace, iHeight);
            s = cutLength(air.EndPlace, 18);
            g.DrawString(s, this.Font, b, rectF);
            x += widthEndPlace;

            s = air.GetAnalysisMethod();
            g.DrawString(s, this.Font, b, x, y);
            x += widthAnalysis;

			// Uses the default DateTime formatting of the current culture, unlike the start date,
			// which goes through CommonFunctions.
			s = air.Scanned.ToString();
			g.DrawString( s, this.Font, b, x, y );
			x += widthScanTime;

			s = air.ScannedByName;
			g.DrawString( s, this.Font, b, x, y );
        }

        /// <summary>
        /// Method will return only a portion of a string.
        /// </summary>
        /// <param name="s">String to be cut.</param>
        /// <param name="size">Required string length.</param>
        /// <returns>Portion of the supplied string.</returns>
        private string cutLength(string s, int size)
        {
            if (s != null && s.Length > size)
                return s.Substring(0, size);
            return s;
        }

        /// <summary>
		/// Gets or sets the marked status of the control.
		/// </summary>
        public bool Marked
        {
            get { return air.Marked; }
            // Writes and repaints only when the value actually changes. The keyboard and mouse
            // toggles go through this setter, so they trigger the repaint.
            set { 
                if (air.Marked != value) 
                { 
                    air.Marked = value; 
                    Invalidate(); 
                }
            }
        }

        #region Painting
        /// <summary>
        /// Fills the whole control light blue while it has focus. It is drawn first so the outline,
        /// data and hover rectangle stay visible on top.
        /// </summary>
        private void DrawFocus(Graphics g)
        {
            if (hasFocus)
            {
                Brush brush = Brushes.LightBlue;
                g.FillRectangle(brush, 0, 0, this.Width, this.Height);
            }
        }
        
        private void DrawMouseOver(Graphics g)
        {
            if (isMouseOver)
            {
                int moveright = 1;
                int movedown = 1;
                // Insets the yellow rectangle so its 2-pixel pen stays inside the control. On a
                // 736x30 row it is 732x27, drawn from (1,1).
                int width = this.Width - 4;
                int height = this.Height - 3;
                Pen p = new Pen(Color.Yellow, 2);

                g.DrawRectangle(p, moveright, movedown, width, height);

                p.Dispose();
            }
        }
        #endregion Painting

		#region Focus methods
        /// <summary>
        /// Overridden method of User Control.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );
			// Only records the state and invalidates; the paint methods decide what to draw from
			// these flags.
			hasFocus = true;
			this.Invalidate();
		}

        /// <summary>
        /// Overridden method of User Control.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLostFocus( EventArgs e )
		{
			base.OnLostFocus( e );
			hasFocus = false;
			this.Invalidate();
		}

        /// <summary>
        /// Overridden method of User Control.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseEnter( EventArgs e )
		{
			base.OnMouseEnter( e );
			isMouseOver = true;
			this.Invalidate();
		}

        /// <summary>
        /// Overridden method of User Control.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseLeave( EventArgs e )
		{
			base.OnMouseLeave( e );
			isMouseOver = false;
			this.Invalidate();
		}
		#endregion focus methods

		#region Events
        protected override void OnPaint( PaintEventArgs e )
		{
			// The layer order matters: painting the focus fill after the data would cover the text
			// and icons.
			base.OnPaint( e );
            DrawFocus( e.Graphics );
        	DrawOutline( e.Graphics );
            DrawData( e.Graphics );
            DrawMouseOver( e.Graphics );
        }

        private void TachoControl_DoubleClick( object sender, System.EventArgs e )
		{
            LoadAnalyserForm();
        }

        private void TachoControl_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			// Enter opens the analyser, Space or M toggles the mark, and Delete goes through the
			// delete checks. All other keys are ignored.
			switch( e.KeyCode )
			{
				case Keys.Enter:
					{
                        LoadAnalyserForm();
						break;
					}
				case Keys.Space:
				case Keys.M:
					{
						Marked = !Marked;
						break;
					}
				case Keys.Delete:
					{
                        DeleteChart();
						break;
					}
			}
		}

		private void TachoControl_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			//Check to see if we clicked the mark boxes
			if( e.Button == MouseButtons.Left )
			{
				// Only left clicks within the first 25 pixels, the star slot, toggle the mark.
				// Clicks elsewhere in the row do nothing here.
				if( (e.X <= widthMark) )
					Marked = !Marked;
            }
        }
        

		private void ai_Deleted( object sender, System.EventArgs e )
		{
            // Process deleting - event raised by the object.
			this.Visible = false;
        }

        /// <summary>
        /// If deletion is allowed, the user must confirm, and only OK deletes the record. Otherwise
        /// a reason is shown: "audited" takes precedence over missing access rights, and when
        /// neither applies a generic message is used.
        /// </summary>
        private void DeleteChart()
        {
            if (air.CanDelete)
            {
                rrDialogResult result = rrMessageBox.Show(Language.GetText("ta.alog.sure.del", "Are you sure you want to delete this chart?"),
                    Language.GetText("deltachch", "Delete Tachograph Chart"), Buttons.OKCancel);
                if (result == rrDialogResult.OK)
                    air.Delete();
            }
            else
            {
                string s = string.Empty;
                if (air.IsAudited)
                    s = Language.GetText("chartlist-cantdelaudit", "Cannot delete an audited chart!");
                else if (!TM.Settings.tmSession.AccessRights.ChartAdminRights && !TM.Settings.tmSession.AccessRights.IsAdministrator)
                    s = Language.GetText("chartlist-cantdelperm", "You do not have sufficient access rights to delete this chart!");

                if (s == string.Empty)
                    s = Language.GetText("chartlist-cantdel", "Cannot delete this chart!");
                rrMessageBox.Show(s);
            }
        }
        #endregion Events

		#region Context menu
		private void TachoMenu_Popup(object sender, EventArgs e)
		{
			// The label is refreshed each time the menu opens, so it always offers the opposite of
			// the current mark state.
			if( air.Marked )
				mnuMark.Text = Language.GetText( "glob.unmark", "Unmark" );
			else
				mnuMark.Text = Language.GetText( "glob.mark", "Mark" );
		}

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            LoadAnalyserForm();
        }
        

		private void mnuMark_Click(object sender, EventArgs e)
		{
			air.Marked = !air.Marked;
		}

		private void mnuAnalyse_Click(object sender, EventArgs e)
		{

		}

		private void mnuDelete_Click(object sender, EventArgs e)
		{
            DeleteChart();
        }
		#endregion Context menu

        private void tachoChartControl_setLanguageText()
        {
            // Replaces the designer's fixed English texts with translated ones; the second
            // argument is the fallback text.
            mnuAnalyse.Text = Language.GetText("btn.glob.analyse", "Analyse");
            mnuOpen.Text = Language.GetText("mnu_open", "Open");
            mnuMark.Text = Language.GetText("btn.glob.mark", "Mark");
            mnuDelete.Text = Language.GetText("btn_delete", "Delete");
        }

        /// <summary>
        /// Load analyser form.
        /// </summary>
        private void LoadAnalyserForm()
        {
            // Each open reloads the full image from the database, using the record's id and image
            // store. The form then receives the linkage and main form.
            AnalogueImage ai = AnalogueImage.CreateFromDatabase(L.SqlCon, air.LkRecordId, air.ImageStore);
            ChartAnalyseForm.LoadForm(L, ai, L.MainForm);
        }

    }
}
