/*
 * Implements one day cell of an employee calendar as a WinForms control that paints itself and
 * carries its own context menu. A host must first call SetCalendarData to set the employee, the
 * date and the context menu. It then sets the employment state, the day's tacho summaries, leave
 * and plan through the Set methods. Those calls, and the menu handlers, share one set of fields.
 * UpdateMenu, GetDayColour and OnPaint read those fields, so each change is reflected in the menu
 * and in the next paint. The menu handlers write leave, employment and plan changes through the
 * TGAccess_S web service, then update the local state and repaint. A left click raises DaySelected
 * with the day number.
 */
namespace TM.Tacho.WorkerCalendar
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using TM.Server.WebService4;
    using static TM.Server.ws;
    using TM.Settings;
    using VelvoVex;

    /// <summary>
    /// Painted by hand in OnPaint. The designer panels and labels only set the layout and the
    /// default font size.
    /// </summary>
    public class CalendarDayControl : UserControl
    {
        /// <summary>
        /// Only GetDayColour chooses among the fill colours. It uses okColour for tacho data or a
        /// plan, infringe and warning colours for flagged days, three leave colours keyed on leave
        /// type, and disabledColour for days not employed or with no data. disabledColour is also
        /// the plain background in OnPaint.
        /// </summary>
        private Color borderColour = Color.SteelBlue;
        private Color okColour = Color.FromArgb(214, 235, 218);
        private Color infringeColour = Color.FromArgb(255, 221, 221);
        private Color warningColour = Color.FromArgb(255, 237, 221);
        private Color disabledColour = Color.FromArgb(221, 221, 221);
        private Color disabledTextColour = Color.FromArgb(168, 168, 168);
        private Color textColour = Color.FromArgb(0, 0, 85);
        private Color dayTextColour = Color.FromArgb(0, 0, 200);
        private Color missedLeaveColour = Color.FromArgb(255, 255, 221);
        private Color earlyLeaveColour = Color.FromArgb(255, 204, 204);
        private Color leaveColour = Color.FromArgb(204, 221, 255);
        private DateTime calendarDate = DateTime.MinValue;
        /// <summary>
        /// These four times stay zero until SetTachoData receives an Activity record with some
        /// non-zero time.
        /// </summary>
        private TimeSpan availTime = new TimeSpan(0);
        private TimeSpan breakTime = new TimeSpan(0);
        private TimeSpan driveTime = new TimeSpan(0);
        private TimeSpan otherTime = new TimeSpan(0);
        /// <summary>
        /// Holds the flag tags built by GetStatusFlags. It stays empty when no flag bit is set, and
        /// OnPaint then draws nothing in the top right corner.
        /// </summary>
        private string statusText = String.Empty;
        private int dayNumber;
        private bool gotTachoData;
        /// <summary>
        /// employeeCode and calendarDate are set only by SetCalendarData. Every web service call
        /// here uses them to identify the row it changes.
        /// </summary>
        private int employeeCode = 0;
        private TGLeave leave;
        private TGTachoPlan plan;
        private bool gotInfringement;
        private bool gotWarning;
        /// <summary>
        /// Defaults to true, so tacho data is accepted until SetEmployMap(false, ...) is called.
        /// SetTachoData drops all records while this is false.
        /// </summary>
        private bool employed = true;
        private bool mouseOver;
        /// <summary>
        /// Set when bit 2 of a summary's S8 flags is set, and never cleared here. While true,
        /// CanChangeEmployment returns false, which hides the employment menu item.
        /// </summary>
        private bool vehicleChange;
        /// <summary>
        /// When true, CanChangeEmployment returns false.
        /// </summary>
        private bool empVehMatch;
        /// <summary>
        /// Font size as a percentage of the paintable width. At the designer width of 251, the
        /// paintable width is 247, so the text font is 247 / 100 * 10 = 24.7 points.
        /// </summary>
        private float shrinkDaytoFreeSpaceBy = 10F;

        private ContextMenu contextMenu;
        private MenuItem menuMissed;
        private MenuItem menuSick;
        private MenuItem menuLate;
        private MenuItem menuDeleteLeave;
        private MenuItem menuEmployment;
        private MenuItem menuPlan;
        private MenuItem menuSeparator1;
        private MenuItem menuSeparator2;
        private MenuItem menuUnemployed;

        private Panel mPanel;
        private Panel cmdPanel;
        private Label lblAux;
        private Label lblDayNumber;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructors

        /// <summary>
        /// InitializeComponent must run before SetEmployMap and TranslateMenu, because both write
        /// Text on menu items it creates. The double-buffer and all-painting styles let OnPaint
        /// draw the whole cell without flicker. The context menu is not attached yet;
        /// SetCalendarData does that.
        /// </summary>
        public CalendarDayControl()
        {
            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            this.Cursor = Cursors.Hand;
            SetEmployMap(true, false);
            TranslateMenu();
        }

        #endregion
        #region Definitions
        /// <summary>
        /// A day is fixed when it has a plan, has leave, or lies after today. For example,
        /// tomorrow's date returns true even with no data. Fixed days keep full painting while not
        /// employed, and their employment cannot be toggled from the menu.
        /// </summary>
        private bool IsDayFixed() {
                if (this.plan != null)   // got a plan so cannot be changed
                {
                    return true;
                }
                if (this.leave != null)   // got leave so cannot be changed
                {
                    return true;
                }
                if (this.calendarDate > DateTime.Now.Date)  // future date?
                {
                    return true;
                }
                return false;
        }
        #endregion

        #region Clean-Up Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Class Properties

        /// <summary>
        /// Setting this does not repaint. OnPaint draws it on the next paint, and OnDaySelected
        /// passes it to handlers.
        /// </summary>
        public int DayNumber
        {
            get { return dayNumber; }
            set { dayNumber = value; }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuMissed = new System.Windows.Forms.MenuItem();
            this.menuUnemployed = new System.Windows.Forms.MenuItem();
            this.menuSick = new System.Windows.Forms.MenuItem();
            this.menuLate = new System.Windows.Forms.MenuItem();
            this.menuDeleteLeave = new System.Windows.Forms.MenuItem();
            this.menuSeparator1 = new System.Windows.Forms.MenuItem();
            this.menuEmployment = new System.Windows.Forms.MenuItem();
            this.menuSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuPlan = new System.Windows.Forms.MenuItem();
            this.mPanel = new System.Windows.Forms.Panel();
            this.cmdPanel = new System.Windows.Forms.Panel();
            this.lblAux = new System.Windows.Forms.Label();
            this.lblDayNumber = new System.Windows.Forms.Label();
            this.mPanel.SuspendLayout();
            this.cmdPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuMissed,
            this.menuUnemployed,
            this.menuSick,
            this.menuLate,
            this.menuDeleteLeave,
            this.menuSeparator1,
            this.menuEmployment,
            this.menuSeparator2,
            this.menuPlan});
            // 
            // menuMissed
            // 
            this.menuMissed.Index = 0;
            this.menuMissed.Text = "Mark the Unemployed Leave for this Day";
            this.menuMissed.Visible = false;
            this.menuMissed.Click += new System.EventHandler(this.MenuMissed_Click);
            // 
            // menuUnemployed
            // 
            this.menuUnemployed.Index = 1;
            this.menuUnemployed.Text = "Mark as unemployed";
            this.menuUnemployed.Click += new System.EventHandler(this.MenuUnemployed_Click);
            // 
            // menuSick
            // 
            this.menuSick.Index = 2;
            this.menuSick.Text = "Sick";
            this.menuSick.Visible = false;
            this.menuSick.Click += new System.EventHandler(this.MenuSick_Click);
            // 
            // menuLate
            // 
            this.menuLate.Index = 3;
            this.menuLate.Text = "Late";
            this.menuLate.Visible = false;
            this.menuLate.Click += new System.EventHandler(this.MenuLate_Click);
            // 
            // menuDeleteLeave
            // 
            this.menuDeleteLeave.Index = 4;
            this.menuDeleteLeave.Text = "Delete Leave";
            this.menuDeleteLeave.Visible = false;
            this.menuDeleteLeave.Click += new System.EventHandler(this.MenuDeleteLeave_Click);
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Index = 5;
            this.menuSeparator1.Text = "-";
            this.menuSeparator1.Visible = false;
            // 
            // menuEmployment
            // 
            this.menuEmployment.Index = 6;
            this.menuEmployment.Text = "Mark as Working";
            this.menuEmployment.Visible = false;
            this.menuEmployment.Click += new System.EventHandler(this.MenuEmployment_Click);
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Index = 7;
            this.menuSeparator2.Text = "-";
            this.menuSeparator2.Visible = false;
            // 
            // menuPlan
            // 
            this.menuPlan.Index = 8;
            this.menuPlan.Text = "Setup plan for day if employee is late";
            this.menuPlan.Visible = false;
            this.menuPlan.Click += new System.EventHandler(this.MenuPlan_Click);
            // 
            // mPanel
            // 
            this.mPanel.Controls.Add(this.cmdPanel);
            this.mPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanel.Font = new System.Drawing.Font("Ubuntu", 10.5F);
            this.mPanel.Location = new System.Drawing.Point(1, 1);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(249, 215);
            this.mPanel.TabIndex = 0;
            // 
            // cmdPanel
            // 
            this.cmdPanel.Controls.Add(this.lblAux);
            this.cmdPanel.Controls.Add(this.lblDayNumber);
            this.cmdPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmdPanel.Location = new System.Drawing.Point(0, 0);
            this.cmdPanel.Name = "cmdPanel";
            this.cmdPanel.Size = new System.Drawing.Size(249, 21);
            this.cmdPanel.TabIndex = 0;
            // 
            // lblDayNumber
            // 
            this.lblDayNumber.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDayNumber.Location = new System.Drawing.Point(0, 0);
            this.lblDayNumber.Name = "lblDayNumber";
            this.lblDayNumber.Size = new System.Drawing.Size(35, 21);
            this.lblDayNumber.TabIndex = 0;
            this.lblDayNumber.Text = "0";
            this.lblDayNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAux
            // 
            this.lblAux.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAux.Location = new System.Drawing.Point(35, 0);
            this.lblAux.Name = "lblAux";
            this.lblAux.Size = new System.Drawing.Size(214, 21);
            this.lblAux.TabIndex = 1;
            this.lblAux.Text = "-";
            this.lblAux.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CalendarDayControl
            // 
            this.Controls.Add(this.mPanel);
            this.Font = new System.Drawing.Font("Ubuntu", 8F);
            this.Name = "CalendarDayControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(251, 217);
            this.mPanel.ResumeLayout(false);
            this.cmdPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events
        /// <summary>
        /// Handlers receive the sender, an empty EventArgs and this cell's day number, so one
        /// handler can serve many cells.
        /// </summary>
        public event TachoCalendarDayHandler DaySelected;

        /// <summary>
        /// Called only from OnMouseUp for the left button. The right button opens the context menu
        /// instead.
        /// </summary>
        protected virtual void OnDaySelected()
        {
            if (this.DaySelected != null)
            {
                this.DaySelected(this, new EventArgs(), this.dayNumber);
            }
        }
        #endregion

        #region Process TM Server Objects
        /// <summary>
        /// Can be called once per summary record for the day, and each record type updates its own
        /// fields. Call SetEmployMap before this: while the day is not employed, every record is
        /// discarded, including the vehicle change bit. No repaint is requested here, so the host
        /// must invalidate after loading.
        /// </summary>
        public void SetTachoData(TM.Tacho.Story.StorySummary StySum)
        {
            if (!this.employed) { //  apply employment map
                return;
            }
            // Bit 2 of S8 is checked before the record type, so any record kind can mark the
            // vehicle change.
            if ((StySum.S8 & 2) == 2 ) //  vehicle change on this day
   
            {
                this.vehicleChange = true;
            }
            switch (StySum.RecType)
            {
                case TM.Tacho.Story.StoryRecordTypes.Activity:
                // Each activity total adds two summary fields. For example, S0 = 120 and S4 = 30
                // give 150 driving minutes, painted as 2 hours 30 minutes.
                int driveMins = StySum.S0 + StySum.S4;
                int otherMins = StySum.S1 + StySum.S5;
                int availMins = StySum.S2 + StySum.S6;
                int breakMins = StySum.S3 + StySum.S7;

                // A record with no driving, other, available or break time is ignored. Such a day
                // keeps the no-data colour and shows no times.
                if (driveMins <= 0 && otherMins <= 0 && availMins <= 0 && breakMins <= 0) { return; }

                this.driveTime = new TimeSpan(0, driveMins, 0);
                this.otherTime = new TimeSpan(0, otherMins, 0);
                this.availTime = new TimeSpan(0, availMins, 0);
                this.breakTime = new TimeSpan(0, breakMins, 0);

                this.statusText = GetStatusFlags(StySum);
                this.gotTachoData = true;
                // The menu is refreshed because gotTachoData decides whether the plan item is
                // offered.
                UpdateMenu();
                break;

                case TM.Tacho.Story.StoryRecordTypes.Speed:
                case TM.Tacho.Story.StoryRecordTypes.Warning:
                
                // Speed and warning records count only when their Total is positive. Either kind
                // raises the amber warning colour.
                if (StySum.Total <= 0) { return; }
                this.gotWarning = true;
                break;

                case TM.Tacho.Story.StoryRecordTypes.Infringe:
                case TM.Tacho.Story.StoryRecordTypes.ManualInfringe:
                case TM.Tacho.Story.StoryRecordTypes.ChartIngringe:
                
                // Any of the three infringement kinds with a positive Total sets gotInfringement,
                // which outranks every other colour in GetDayColour.
                if (StySum.Total > 0) { this.gotInfringement = true; }
                break;
                
                // These record kinds have no effect on the cell beyond the vehicle change bit
                // checked above.
                case TM.Tacho.Story.StoryRecordTypes.PlaceDaily:
                case TM.Tacho.Story.StoryRecordTypes.Special:
                case TM.Tacho.Story.StoryRecordTypes.Event:
               case TM.Tacho.Story.StoryRecordTypes.Fault:
                
                
                break;
 
            }
        }

        /// <summary>
        /// Passing null clears the leave. UpdateMenu then switches between the four add-leave items
        /// and Delete Leave. The caller is responsible for repainting.
        /// </summary>
        public void SetLeave(TGLeave tgLeave)
        {
            this.leave = tgLeave;
            UpdateMenu();
        }

        /// <summary>
        /// Also refreshes the plan item text, because the same item adds a plan when there is none
        /// and removes it when one exists.
        /// </summary>
        public void SetPlan(TGTachoPlan tgPlan)
        {
            this.plan = tgPlan;
            UpdateMenu();
            UpdatePlanMenuText();
        }

        /// <summary>
        /// Set the employment map for this day
        /// </summary>
        /// <param name="employed">True if employed</param>
        /// <param name="empVehMatch">Not used</param>
        /// 
            public void SetEmployMap(bool employed, bool empVehMatch)
            {
                this.employed = employed;
                if (this.employed)
                {
                    this.menuEmployment.Text = Language.GetText("dates", "Mark as unemployed");
                }
                else
                {
                    this.menuEmployment.Text = Language.GetText("dates", "Mark as employed");
                }
            }

        /// <summary>
        /// Attaching the context menu here means no right-click menu appears before this call.
        /// calendarDate then drives IsDayFixed and CanChangeEmployment.
        /// </summary>
        public void SetCalendarData(int memCode, DateTime calDate)
        {
            this.employeeCode = memCode;
            this.calendarDate = calDate;

            this.ContextMenu = this.contextMenu; // allow menu

            UpdateMenu();
        }

        public bool GotTachoData { get { return this.gotTachoData; } }
        public bool GotLeave { get { return this.leave != null; } }
        public bool GotPlan { get { return this.plan != null; } }

        #endregion

        #region Paint Method
        /// <summary>
        /// Layout is fixed by the scaled font. selTop is the height of one text line, dtTop is
        /// where the data area starts below the day number, and each following line moves down by
        /// selTop.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int selTop;
            Font selFont;

            int paintableWidth = this.Width - 4;
            
            int paintableHeight = this.Height - 4;

            // A control narrower or shorter than 5 pixels draws nothing. Returning here also
            // avoids a font size of zero or less.
            if (paintableWidth < 1 || paintableHeight < 1) { return; }

            float shrinkFont = ((float)paintableWidth / 100F) * this.shrinkDaytoFreeSpaceBy;
            selFont = new Font(this.Font.FontFamily, shrinkFont, this.Font.Style);
            
            selTop = (int)e.Graphics.MeasureString("X", selFont).Height;

            string usrLong; // user displayed long string

            Brush brText = new SolidBrush(this.textColour);

            Brush brTextDaySelected;
            
            // Day number and leave text are greyed only for days that are neither employed nor
            // fixed.
            if ( this.employed || IsDayFixed() )
            {
                brTextDaySelected = new SolidBrush(this.dayTextColour);
            } 
            else 
            {
                brTextDaySelected = new SolidBrush(this.disabledTextColour); // Gray out these days
            }

            int dtLeft = 25;
            int dtTop = selTop + 4 + 2;
            
            int dtInc = 0;

            Pen p;
            Brush fillA;

            Brush fillB;

            string t; // user displayed string

            Rectangle rect;
            
            // While hovered, the border is red and the top band uses BackColor. Otherwise the
            // border is steel blue over the disabled grey band.
            if (MouseOver)
            {
                p = Pens.Red;
                fillA = new SolidBrush(this.BackColor); 
            }
            else
            {
                p = new Pen(this.borderColour, 1);
                fillA = new SolidBrush(this.disabledColour);
            }
            
            e.Graphics.FillRectangle(fillA, 2, 2, paintableWidth, paintableHeight);
            
            //  If got some tacho data, the fill the rest of data in big hit.
            if (this.GotLeave || this.GotTachoData || this.GotPlan)
            {
                fillB = new SolidBrush(GetDayColour());
                e.Graphics.FillRectangle(fillB, 2, dtTop, paintableWidth, paintableHeight - dtTop + 2);
            }

            // Draw Border
            e.Graphics.DrawRectangle(p, 2, 2, paintableWidth, paintableHeight);

            //  Day Number
            t = this.DayNumber.ToString();
            // The leave label goes next to the day number only when tacho data also exists,
            // because the data lines then occupy the body. Leave without tacho data is drawn in
            // the body further down.
            if (this.GotLeave && this.GotTachoData)
            {
                t += " "; // adorn day number or not.
                t += GetLeaveText(); // Either Missed or Leave
            }
            e.Graphics.DrawString(t, selFont, brTextDaySelected, 4, 4);

            // This clamp runs after dtTop was computed, so it changes only the spacing between the
            // data lines, not where the first one starts.
            if (selTop < 16) { selTop = 16; }

            //  If got some tacho data, the fill the rest of data in big hit.
            if (this.GotTachoData)
            {
                


                //  if this is an editable day or is the current day, then show a fuller data set
                
                if (this.employed || IsDayFixed()) 
                {
                    //  Status flags in the top right corner
                   
                    if (statusText != string.Empty)
                    {
                        t = statusText; // active status on the day
                        // The flag text goes in a 40-pixel box at the right edge, right-aligned.
                        // Longer flag strings wrap inside the box.
                        rect = new Rectangle(paintableWidth - 40, 4, 40, 20);
                        StringFormat sfr = new StringFormat();
                        sfr.Alignment = StringAlignment.Far;
                        e.Graphics.DrawString(t, selFont, brText, rect, sfr);
                    }
                    //---

                    usrLong = FormatTime(this.availTime);
                    e.Graphics.DrawString(usrLong, selFont, brText, dtLeft, dtTop);
                    dtTop += selTop + dtInc;

                    usrLong = FormatTime(this.breakTime);
                    e.Graphics.DrawString(usrLong, selFont, brText, dtLeft, dtTop);
                    dtTop += selTop + dtInc;

                    usrLong = FormatTime(this.driveTime);
                    e.Graphics.DrawString(usrLong, selFont, brText, dtLeft, dtTop);
                    dtTop += selTop + dtInc;

                    usrLong = FormatTime(this.otherTime);
                    e.Graphics.DrawString(usrLong, selFont, brText, dtLeft, dtTop);
                    dtTop += selTop + dtInc;

                    // Returning here skips the leave and plan text, so a day with tacho data never
                    // shows its leave comment or Training label in the body.
                    return;
                }
            }
            
            /////////////
            //  Override if there is a leave/missed day
            /////////////

            string px;

            if (this.GotLeave) 
            {
                rect = new Rectangle(4, dtTop, paintableWidth, paintableHeight);
                e.Graphics.DrawString(GetLeaveText(), selFont, brTextDaySelected, rect);

                // The leave comment goes on a second line, only when it is not empty.
                if (this.leave.leave_comment != string.Empty)
                {
                    dtTop += selTop + dtInc;

                    rect = new Rectangle(4, dtTop, paintableWidth, paintableHeight);
                    e.Graphics.DrawString(this.leave.leave_comment, selFont, brTextDaySelected, rect);
                }
            } 
            else if (this.GotPlan)
            {
                rect = new Rectangle(4, dtTop, paintableWidth, paintableHeight);
                px = Language.GetText("dates", "Training");
                e.Graphics.DrawString(px, selFont, brTextDaySelected, rect);
            }
         }
        /// <summary>
        /// Zero prints "-", and exactly one day prints the approved holiday text. Anything else
        /// prints zero-padded hours and minutes with localised units. Because .Hours ignores whole
        /// days, 1500 minutes prints as 1 hour 0 minutes. For example, 90 minutes prints as 01
        /// hours and 30 minutes.
        /// </summary>
        private string FormatTime(TimeSpan usrTime)
        {
            // Flattens a timespan to a string of hours and minutes.

            string a = string.Empty;
            if (usrTime.TotalSeconds == 0)
            {
                return ("-");
            }

            if (usrTime.TotalDays == 1)
            {
                return ("Holiday: " + Language.GetText("dates", "Approved"));
            }

            if (usrTime.Hours < 10) { a += "0"; }
            a += usrTime.Hours;
            a = a + Language.GetText("dates", "hours") + "h ";
            if (usrTime.Minutes < 10) { a += "0"; }
            a += usrTime.Minutes;
            a += Language.GetText("dates", "minutes");
            return a;
        }

        #endregion

        #region Painting Support
        /// <summary>
        /// Read by OnPaint to choose the red border and the BackColor fill.
        /// </summary>
        protected bool MouseOver
        {
            get { return this.mouseOver; }
        }

        /// <summary>
        /// Invalidate is needed so the hover border appears at once. Without it the change would
        /// wait for an unrelated repaint.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.mouseOver = true;
            this.Cursor = Cursors.Hand;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.mouseOver = false;
            this.Cursor = Cursors.Default;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                this.OnDaySelected();
            }
        }

        /// <summary>
        /// Each bit of S8 adds one tag with a trailing space, in a fixed order. For example, S8 = 3
        /// gives "(B/H) (V/C) ", and S8 = 0 gives an empty string.
        /// </summary>
        private string GetStatusFlags(TM.Tacho.Story.StorySummary StySum)
        {
            string ret = string.Empty;
            if ((StySum.S8 & 1) == 1) { ret += "(B/H) "; }
            if ((StySum.S8 & 2) == 2) { ret += "(V/C) "; }
            if ((StySum.S8 & 4) == 4) { ret += "(Err) "; }
            if ((StySum.S8 & 8) == 8) { ret += "(Dupe) "; }
            return ret;
        }


        /// <summary>
        /// Order matters. A day that is neither employed nor fixed is grey whatever its data.
        /// Infringement then beats warning, warning beats leave, and leave beats plain tacho data
        /// or a plan. For example, a day with both sick leave and an infringement is painted with
        /// the infringement colour.
        /// </summary>
        private Color GetDayColour()
        {
            if (!this.employed && !IsDayFixed()) {
                //  Day Not Employed On this day, Day not editable
                return this.disabledColour;
            } 
            
            //  Employment Map Over Rides Leave/Tacho data.

            else if (this.gotInfringement) { return this.infringeColour;  } //  Infringe of speeding, red
            else if (this.gotWarning) { return this.warningColour;  } //  Warning encountered, amber
            else if (this.GotLeave) //  Leave Encountered
            {
                // "missed" and "sick" share one colour, "broken early" has its own, and every
                // other leave type uses the general leave colour.
                if (this.leave.leave_type == "missed") { return this.missedLeaveColour; }
                else if (this.leave.leave_type == "sick") { return this.missedLeaveColour; }
                else if (this.leave.leave_type == "broken early") { return this.earlyLeaveColour; }
                else { return this.leaveColour; }
            }
            else if ( this.GotTachoData ) { return this.okColour; }  //  Got some data for this particular 
                                                                //  calendar day, green.
            else if (this.GotPlan) { return this.okColour; }         //  Plan for this day, force green
            else 
            { 
                //  Day not employed on this day, day not editable
                return this.disabledColour;; 
            }
        }

        #endregion

        #region Context Menu Driven Methods
        /// <summary>
        /// Requires a non-null leave, and callers check GotLeave first. Known types map to
        /// localised short labels, and any other type is shown as its raw stored text. "missed" and
        /// "broke early" both show Missed, while "broken early" and "personal" show Early Sign Off.
        /// </summary>
        private string GetLeaveText()
        {
            string lt = this.leave.leave_type;
            switch (lt)
            {
                case "missed":
                case "broke early":
                    return (Language.GetText("dates", "Missed"));
                case "broken early":
                case "personal":
                    return (Language.GetText("dates", "Early Sign Off"));
                case "care of child":
                    return (Language.GetText("dates", "Child Care"));
                case "compassionate":
                    return (Language.GetText("dates", "Compassion"));
                case "court":
                    return (Language.GetText("dates", "Court Atd."));
                case "diverted from route":
                    return (Language.GetText("dates", "Diverted"));
                case "holiday":
                    return (Language.GetText("dates", "Holiday"));
                case "jury service":
                    return (Language.GetText("dates", "Jury Duty"));
                case "late for duty":
                    return (Language.GetText("dates", "Late"));
                case "lost card":
                    return (Language.GetText("dates", "Card Issue"));
                case "rest":
                    return (Language.GetText("dates", "Resting"));
                default: 
                    return (this.leave.leave_type); // something else...
            }
        }

        /// <summary>
        /// Each leave handler passes a fixed type string. The Unemployed and Sick items both insert
        /// "sick", and the Late item inserts "broken early".
        /// </summary>
        private void MenuMissed_Click(object sender, EventArgs e)
        {
            this.InsertLeave("missed");
        }

        private void MenuUnemployed_Click(object sender, EventArgs e)
        {
            this.InsertLeave("sick");
        }

        private void MenuSick_Click(object sender, EventArgs e)
        {
            this.InsertLeave("sick");
        }

        private void MenuLate_Click(object sender, EventArgs e)
        {
            this.InsertLeave("broken early");
        }

        private void MenuDeleteLeave_Click(object sender, EventArgs e)
        {
            this.DeleteLeave();
        }

        /// <summary>
        /// The server row is removed only when leave exists, but the local leave is cleared either
        /// way. If the server call throws, the leave stays in place and is not cleared.
        /// </summary>
        private void DeleteLeave()
        {
            string usrStr = default(string);
            try
            {
                // check if leave entry exists, remove it if so.
                if (this.leave != null)
                {
                    new TGAccess_S().RemoveTGLeave(Main.SessionId, this.leave);
                }
                this.leave = null;
                UpdateMenu();
                this.Invalidate();
            }
            catch (Exception ex)
            {
                // When HandleException reports the flag as true, the whole delete runs again from
                // the start without logging. Otherwise the error is logged and shown.
                bool userCancelledLogin = false;
                Main.HandleException(ex, false, out usrStr, out userCancelledLogin);
                if (userCancelledLogin) { this.DeleteLeave(); return; }

                TM.Server.tmMessage.LogError(ex, "Deleting leave...");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(
                    "An error occured while deleting this leave",
                    "Delete Leave",
                    ex,
                    TM.Settings.tmSettings.ClientID);

            }
        }

        /// <summary>
        /// Builds a one-day leave record for this employee and date, with UTC creation and update
        /// times. The object returned by the server replaces the local leave, so later deletes use
        /// what the server stored.
        /// </summary>
        private void InsertLeave(string leaveType)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                TGAccess_S wsObj = new TGAccess_S();

                TGLeave tgLeave = new TGLeave();
                tgLeave.mem_code = this.employeeCode;
                tgLeave.leave_type = leaveType;
                tgLeave.on_date = this.calendarDate;
                tgLeave.duration = 1F;
                tgLeave.method = ELeaveMethod.eLeaveMethodCompCentre;
                tgLeave.created = DateTime.UtcNow;
                tgLeave.last_update = DateTime.UtcNow;

                tgLeave = wsObj.InsertAmendTGLeave(Main.SessionId, tgLeave);

                this.SetLeave(tgLeave);
                this.Invalidate();
            }
            catch (Exception ex)
            {
                bool userCancelledLogin = false;
                string usrStr = default(string);
                Main.HandleException(ex, false, out usrStr, out userCancelledLogin);

                // On the flag from HandleException the insert is repeated with the same type. This
                // finally block still runs after the nested call, so the cursor ends up as Default
                // either way.
                if (userCancelledLogin)
                {
                    this.InsertLeave(leaveType);
                }
                else
                {
                    TM.Server.tmMessage.LogError(ex, "inserting leave...");
                    VelvoVex.Controls.MessageBox.rrErrorBox.Show(
                        "An error occured whilst processing this leave",
                        "unemployement record",
                        ex,
                        TM.Settings.tmSettings.ClientID);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Hides every item first, then shows only those the current state allows. For workers
        /// everything stays hidden, so the menu shows nothing. For example, a past day with tacho
        /// data, no leave and no plan shows the four leave items and, if allowed, the employment
        /// item, but not the plan item.
        /// </summary>
        private void UpdateMenu()
        {
            // hide all 
            menuMissed.Visible = false;
            menuUnemployed.Visible = false;
            menuSick.Visible = false;
            menuLate.Visible = false;
            menuDeleteLeave.Visible = false;
            menuEmployment.Visible = false;
            menuPlan.Visible = false;
            menuSeparator1.Visible = false;
            menuSeparator2.Visible = false;

            if (!TM.Settings.tmSession.AccessRights.IsWorker) {
                if (this.leave == null) {
                    menuMissed.Visible = true;
                    menuUnemployed.Visible = true;
                    menuSick.Visible = true;
                    menuLate.Visible = true;
                    
                
                }
                else {
                    menuDeleteLeave.Visible = true;
                }

                if (CanChangeEmployment())
                {
                    menuEmployment.Visible = true;
                    menuSeparator1.Visible = true;
                }
                
                // The plan item appears when a plan exists, so it can be removed, or when there is
                // no tacho data, so one can be added.
                if (GotPlan || !this.gotTachoData)
                {
                    menuPlan.Visible = true;
                    menuSeparator2.Visible = true;
                }
            }
        }


        /// <summary>
        /// Employment can be changed only on today or earlier. It is blocked when the day has no
        /// tacho data and is already not employed, when empVehMatch is set, and on vehicle change
        /// days. For example, yesterday with employed = true and no vehicle change returns true.
        /// </summary>
        private bool CanChangeEmployment()
        {
            if (this.calendarDate.Date > DateTime.Now.Date) { return false; }

            if (!this.gotTachoData && !this.employed) { return false; }

            if (this.empVehMatch) { return false; }

            if (this.vehicleChange) { return false; } // disable menu customisation for VC days
            return true;
        }

        /// <summary>
        /// trans is the new employed state. A fixed day may be set to employed but never set to not
        /// employed. The server is updated first, and the local flag and menu text follow only if
        /// that call succeeds.
        /// </summary>
        private void SetEmployment(bool trans)
        {
            string usrStr = default(string);
            try
            {
                if (this.IsDayFixed() && !trans) { return; }

                TGAccess_S wsobj = new TGAccess_S();
                wsobj.UpdateEmployMap(
                    TM.Server.ws.Main.SessionId,
                    this.employeeCode,
                    this.calendarDate,
                    trans);

                this.SetEmployMap(trans, this.empVehMatch);
                this.Invalidate();
            }
            catch (Exception ex)
            {
                bool userCancelledLogin = false;
                TM.Server.ws.Main.HandleException(ex, false, out usrStr, out userCancelledLogin);
                // As in the other server calls, a true flag from HandleException repeats the
                // operation instead of reporting the error.
                if (userCancelledLogin) { this.SetEmployment(trans); return; }

                TM.Server.tmMessage.LogError(ex, "Unemploying employee...");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(
                    "an error occured while processing employee unemployment",
                    "Unemployment",
                    ex,
                    TM.Settings.tmSettings.ClientID);
            }
        }

        /// <summary>
        /// Toggles the current state, but only on days that are not fixed.
        /// </summary>
        private void MenuEmployment_Click(object sender, EventArgs e)
        {
            if (!this.IsDayFixed())
            {
                this.SetEmployment(!this.employed);
            }
        }
       
        /// <summary>
        /// Sets localised text for the static items. The employment item text comes from
        /// SetEmployMap, and the plan item text comes from UpdatePlanMenuText.
        /// </summary>
        private void TranslateMenu()
        {
            this.menuMissed.Text = Language.GetText("dates", "Mark the Unemployed Leave for this Day");
            this.menuUnemployed.Text = Language.GetText("dates", "Mark as unemployed");
            this.menuSick.Text = Language.GetText("dates", "Sick");
            this.menuLate.Text = Language.GetText("dates", "Late");
            this.menuDeleteLeave.Text = Language.GetText("dates", "Delete Leave");
            UpdatePlanMenuText();
        }

        private void MenuPlan_Click(object sender, EventArgs e)
        {
            if (this.plan == null)
            {
                AddPlan();
            }
            else
            {
                RemovePlan();
            }
        }

        /// <summary>
        /// The text shows whether the next click on the plan item will add or remove a plan.
        /// </summary>
        private void UpdatePlanMenuText()

        {
            if (this.plan == null)
            {
                this.menuPlan.Text = Language.GetText("dates", "Set up \"Day\" Crew Plan for this training day");
            }
            else
            {
                this.menuPlan.Text = Language.GetText("dates", "Remove the Crew Plan for this training day");
            }
        }

        /// <summary>
        /// The plan is built locally in the Planned state, with the current user as planner and an
        /// empty comment. The server receives its fields, not the object, and the local object
        /// becomes the stored plan. ToLocalTime leaves a Local date unchanged but treats an
        /// Unspecified date as UTC and converts it.
        /// </summary>
        private void AddPlan()
        {
            string usrStr = default(string);
            try
            {
                TGAccess_S wsObj = new TGAccess_S();

                TGTachoPlan x = new TGTachoPlan();
                x.memCode = this.employeeCode;
                x.t = this.calendarDate.ToLocalTime();
                x.state = EPlanState.Planned;
                x.plannerMemCode = TM.Settings.tmSession.UserMemCode;
                x.plannerComment = String.Empty;

                wsObj.InsertTGTachoPlan(
                        TM.Server.ws.Main.SessionId,
                        x.memCode,
                        x.t,
                        x.plannerMemCode,
                        x.plannerComment);

                this.SetPlan(x);
                this.Invalidate();
            }
            catch (Exception ex)
            {
                bool userCancelledLogin = false;
                TM.Server.ws.Main.HandleException(ex, false, out usrStr, out userCancelledLogin);
                if (userCancelledLogin) { this.AddPlan(); return; }

                TM.Server.tmMessage.LogError(ex, "Inserting plan...");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(
                    "An error occured while setting up this plan",
                    "Crew Plan",
                    ex,
                    TM.Settings.tmSettings.ClientID);
            }
        }

        /// <summary>
        /// Removes the plan by member code and plan time. SetPlan(null) then flips the plan item
        /// back to its add text.
        /// </summary>
        private void RemovePlan()
        {
            string usrStr = default(string);
            try
            {
                if (this.plan == null) { return; }

                TGAccess_S wsObj = new TGAccess_S();
                wsObj.RemoveTGTachoPlan(TM.Server.ws.Main.SessionId, this.plan.memCode, this.plan.t);
                this.SetPlan(null);
                this.Invalidate();
            }
            catch (Exception ex)
            {
                bool userCancelledLogin = false;
                TM.Server.ws.Main.HandleException(ex, false, out usrStr, out userCancelledLogin);
                if (userCancelledLogin) { this.RemovePlan(); return; }

                TM.Server.tmMessage.LogError(ex, "Removing plan...");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(
                    "An error occured while removing this plan",
                    "Crew Plan",
                    ex,
                    TM.Settings.tmSettings.ClientID);
            }
        }
        #endregion

    }
}
