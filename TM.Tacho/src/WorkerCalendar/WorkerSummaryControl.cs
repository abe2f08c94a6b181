/*
 * Paints a WorkerSummary as a title line above a three-row grid of alternating label and value
 * columns. SetTachoEvent only stores the summary and invalidates. OnPaint always draws the outline
 * and draws the text only when a summary is set, using paint to step down one row per call and
 * GetWorkString to turn hour values into hour and minute text. OnResize invalidates because all
 * positions are derived from the current Width and Height.
 */
using VelvoVex;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace TM.Tacho.WorkerCalendar
{
    /// <summary>
    /// Control for paining information from a TGWorkerSummary
    /// obtained from TMTachoTeamServer.
    /// </summary>
    public class WorkerSummaryControl : UserControl
    {

        /// <summary>
        /// Captions loaded once when the control is created; txt_totalTm is the title and the
        /// others label the grid rows.
        /// </summary>
        private string txt_totalTm = VelvoVex.Language.GetText(typeof(WorkerSummaryControl), "WorkerCalendar.21");
        private string txt_weeks = VelvoVex.Language.GetText(typeof(WorkerSummaryControl), "WeekDayNames.WEEK");
        private string txt_thisWeek = Language.GetText(typeof(WorkerSummaryControl),
                    "WorkerCalendar.17");
        private string txt_1 = Language.GetText(typeof(WorkerSummaryControl),
                    "WorkerCalendar.18");
        private string txt_2 = Language.GetText(typeof(WorkerSummaryControl),
                            "WorkerCalendar.19");

        private string txt_fornightDrive = Language.GetText(typeof(WorkerSummaryControl),
                            "WorkerCalendar.15");
        private string txt_caclFortDrive = Language.GetText(typeof(WorkerSummaryControl),
                    "WorkerCalendar.16");
        private string txt_workRest = VelvoVex.Language.GetText(typeof(WorkerSummaryControl),
                    "WorkerCalendar.21");
        private string txt_caclWorkRest = VelvoVex.Language.GetText(typeof(WorkerSummaryControl),
                            "WorkerCalendar.22");

        // Colours for painting the controls
        private Color controlBG = Color.FromArgb(239, 239, 239);
        private Color darkBlue = Color.FromArgb(0, 0, 85);
        private Color darkSilver = Color.FromArgb(47, 53, 65);
        private Color silverOutline = Color.FromArgb(119, 119, 119);

        // The data resource for the contorol.
        private WorkerSummary wSum;

        private System.ComponentModel.Container components = null;


        #region Initalise

        /// <summary>
        /// Summarises the weekly activities for 
        /// a particular worker.
        /// </summary>
        public WorkerSummaryControl()
        {
            
            // FixedHeight keeps Height unchanged when auto-scaling would rescale it; painting in
            // WM_PAINT with double buffering draws off-screen first, so each redraw runs without
            // flicker.
            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            InitializeComponent();
            // Set after InitializeComponent, which sets only the font, name and size.
            this.BackColor = controlBG;


        }

        #endregion

        #region Dispose

        /// 
        /// Clean up any resources being used.
        /// 
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();

            }


            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// 
        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("MS Sans Serif", 10F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WorkerSummaryControl";
            this.Size = new System.Drawing.Size(360, 64);


        }
        #endregion


        #region set data

        /// <summary>
        /// Sets up summary information for
        /// a worker's day.
        /// </summary>
        /// <param name="wSum"></param>
        public void SetTachoEvent(WorkerSummary wSum)
        {
            // Null is accepted; only the outline is then painted.
            this.wSum = wSum;
            // Redraw the control
            Invalidate();


        }

        #endregion

        #region paint      

        /// <summary>
        /// Paints the story summary.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {

            base.OnPaint(e);
            int x = 0, y = 0;

            int h = this.Height;
            int w = Width;

            x = 0;
            y = 0;

            // Height of the title line. The rest of the height is split into three equal rows,
            // e.g. (64 - 22) / 3 = 14 px with the designer size.
            int yOffset = 22;
            int hCell = (h - yOffset) / 3;
            int xPad = 5;

            // Outline rectangle
            Pen p1 = new Pen(silverOutline);
            // Drawn before the null check, so the outline appears even when no summary is set.
            e.Graphics.DrawRectangle(p1, x, y, w - 1, h - 1);


            if (wSum != null)
            {

                Font fBold = null;
                StringFormat anchor;
                anchor = new StringFormat();
                anchor.Alignment = StringAlignment.Center;
                anchor.LineAlignment = StringAlignment.Center;

                // Column layout for the designer width 360: wCell 120 and wCellAlt 60, which puts
                // labels at x 5 and 180 with width 120, and values at x 120 and 300 with width 60.
                int wCell = w / 3;
                int wCellAlt = w / 6;


                // The fonts take only the name of the control's font and fixed sizes, so changing
                // the Font size does not change the painted text.
                Font fBoldBig = new Font(Font.Name, 10F, FontStyle.Bold);
                fBold = new Font(Font.Name, 8F, FontStyle.Bold);
                Font fRegular = new Font(Font.Name, 8F, FontStyle.Regular);

                Brush brush1 = new SolidBrush(darkSilver);
                Brush brush2 = new SolidBrush(darkBlue);
                Rectangle rect = new Rectangle(x, y, w, yOffset);

                e.Graphics.DrawString(txt_totalTm, fBoldBig, brush1, rect, anchor);
                y += yOffset;

                // The title is centred both ways; grid text from here on is left-aligned and
                // vertically centred in its cell.
                anchor.Alignment = StringAlignment.Near;
                rect.Size = new Size(wCell, hCell);

                // Column 1
                x = xPad;
                paint(e.Graphics, x, ref y, txt_weeks, fBold, rect, brush2, anchor);
                paint(e.Graphics, x, ref y, txt_fornightDrive, fBold, rect, brush2, anchor);
                paint(e.Graphics, x, ref y, txt_workRest, fBold, rect, brush2, anchor);

                // Column 2
                y = yOffset;
                // The second label column starts after the first value column, which is wCellAlt
                // wide.
                x = wCell + wCellAlt;
                paint(e.Graphics, x, ref y, txt_thisWeek, fBold, rect, brush2, anchor);
                paint(e.Graphics, x, ref y, txt_1, fBold, rect, brush2, anchor);
                paint(e.Graphics, x, ref y, txt_2, fBold, rect, brush2, anchor);

                // Reson text
                rect.Size = new System.Drawing.Size(wCellAlt, hCell);

                // Column 3
                x = wCell;
                // y returns to the top of the grid for each column, so the three rows line up
                // across columns.
                y = yOffset;

                // Items from remote parties for first results
                string paintThis = wSum.ReferencePeriod.ToString() + " " +
                    VelvoVex.Language.GetText("TXTDATE235836253");
                // The reference period is followed by the same text key that GetWorkString appends
                // after minutes.
                paint(e.Graphics, x, ref y, paintThis, fRegular, rect, brush2, anchor);


                paintThis = wSum.Weeks;
                paint(e.Graphics, x, ref y, paintThis, fRegular, rect, brush2, anchor);

                paintThis = GetWorkString(wSum.TimeThisWeek);
                paint(e.Graphics, x, ref y, paintThis, fRegular, rect, brush2, anchor);

                y = yOffset;
                x = wCell + wCellAlt + wCell;
                // local time span calulated
                // values

                paintThis = GetWorkString(wSum.TotalTimeWorked);
                paint(e.Graphics, x, ref y, paintThis, fRegular, rect, brush2, anchor);

                paintThis = GetWorkString(wSum.AverageTimeWeek);
                paint(e.Graphics, x, ref y, paintThis, fRegular, rect, brush2, anchor);

                paintThis = GetWorkString(wSum.TimeNextWeek);
                paint(e.Graphics, x, ref y, paintThis, fRegular, rect, brush2, anchor);


            }

        }


        /// <summary>
        /// Rectangle is a struct, so rect is a copy and moving it here leaves the caller's
        /// rectangle unchanged; only y, passed by ref, carries the next row's position back.
        /// </summary>
        private void paint(Graphics g, int x, ref int y, string s,
            Font f, Rectangle rect, Brush b, StringFormat anchor)
        {
            rect.Location = new Point(x, y);
            g.DrawString(s, f, b, rect, anchor);
            y = y + rect.Height;
        }

        private string GetWorkString(float totalWork)
        {
            
            // Same hours-to-minutes conversion as the decimal overload below.
            int mins = (int)(totalWork * 60);

            return GetWorkString(mins);
        }

        private string GetWorkString(decimal totalWork)
        {
            // Converts hours to whole minutes, and the cast drops any fraction of a minute: 37.75
            // gives 2265.
            int mins = (int)(totalWork * 60);
            return GetWorkString(mins);
        }


        private string GetWorkString(int mins)
        {

            TimeSpan span = new TimeSpan(0, mins, 0);
            string disp = string.Empty;

            // Zero minutes get a fixed text instead of hour and minute parts.
            if (span.TotalMinutes == 0)
            {
                return Language.GetText("TEXT235835346");
            }


            // Hours
            disp += ((int)span.TotalHours).ToString();

            // TotalHours keeps every hour of totals longer than a day, and hours are not
            // zero-padded: 2265 minutes give "37", unit, space, "45", unit.
            disp = disp + VelvoVex.Language.GetText("TXTDATE235836252") + " ";

            // minutes
            if (span.Minutes > 0)
            {
                // Minutes are left out when they are zero, so 2400 minutes give "40", unit and a
                // trailing space.
                disp += span.Minutes.ToString();
                disp += VelvoVex.Language.GetText("TXTDATE235836253");
            }

            return disp;
        }


        #endregion


        /// <summary>
        /// Redraws the control when it is resized.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Repaints because every cell position comes from the current Width and Height.
            Invalidate();



        }

    }
}
