/*
 * Shows one day's activity totals as a painted table. SetTachoEvent copies the summary's eight
 * values into card and manual fields, sums them per activity, decides whether manual time is
 * present and sets the height. OnPaint then draws a title row, a label row and either one totals
 * row or separate card, manual and totals rows. Columns run work, drive, break, available; in
 * mixed mode an extra left column of firstCellWidth holds the row labels. OnResize places the four
 * icon boxes in the label row with the same column widths, so the isMixed flag drives both layout
 * and painting.
 */
using VelvoVex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TM.Tacho.Story;
using TM.Objects;

namespace TM.Tacho.WorkerCalendar
{
    /// <summary>
    /// Control for summarising the activities for a day.
    /// </summary>
    public class TachoEventSummaryControl : UserControl
    {

        // Colour of the outline and grid lines
        private Color shadingEmptySlots = Color.FromArgb(112, 128, 144);

        // The user control's data resource
        private StorySummary storySum;

        // Colours to use when drawing the control
        private Color darkBlue = Color.FromArgb(0, 0, 85);
        /// <summary>
        /// Back colour of the whole control, applied in InitializeComponent; only the rows below
        /// the label row are filled with lightBlue during painting.
        /// </summary>
        private Color TMBlue = Color.FromArgb(221, 221, 221);
        private Color lightBlue = Color.FromArgb(249, 249, 255);


        // Controls for the activity symbols
        private System.Windows.Forms.PictureBox pictureWork;
        private System.Windows.Forms.PictureBox pictureRest;
        private System.Windows.Forms.PictureBox pictureDrive;
        private System.Windows.Forms.PictureBox pictureAvailable;

        // Height of each line
        private int lineHeight = 22;

        // Width of the first column, when manual entries are shown
        private int firstCellWidth = 60;

        // Text information to diplay in control
        private string txtTotalTm = Language.GetText(typeof(TachoEventSummaryControl), "TKEventSummaryControl.11");
        /// <summary>
        /// Column headings, loaded once when the control is created; txtTotalTm is the title row
        /// text, and the totals row label in mixed mode uses the same text key.
        /// </summary>
        private string txtWork = Language.GetText(typeof(TachoEventSummaryControl), "TKEventSummaryControl.1");
        private string txtDrive = Language.GetText(typeof(TachoEventSummaryControl), "TKEventSummaryControl.2");
        private string txtBreak = Language.GetText(typeof(TachoEventSummaryControl), "TKEventSummaryControl.3");
        private string txtAvail = Language.GetText(typeof(TachoEventSummaryControl), "TKEventSummaryControl.4");
        private string txtMixed = Language.GetText(typeof(TachoEventSummaryControl), "TKEventSummaryControl.5");

        // The actual results of the summarisation
        private int secondsW;
        /// <summary>
        /// Per-activity totals over both origins, each the sum of its card and manual field; they
        /// are set only by SetTachoEvent and painted in the last row. GetTimeString reads these
        /// values as minutes.
        /// </summary>
        private int secondsD;
        private int secondsB;
        private int secondsA;

        // Breakdown of the results by origin of data 
        // (card or manual)
        private int secondsW_c;
        /// <summary>
        /// Card-origin and manual-origin parts of the totals; they are painted only in mixed mode.
        /// </summary>
        private int secondsD_c;
        private int secondsB_c;
        private int secondsA_c;
        private int secondsW_m;
        private int secondsD_m;
        private int secondsB_m;
        private int secondsA_m;

        // True when manual entries used
        private bool isMixed;

        private System.ComponentModel.Container components = null;



        #region initalise

        /// <summary>
        /// Summarises the daily activities for 
        /// a particular worker.
        /// </summary>
        public TachoEventSummaryControl()
        {

            // FixedHeight keeps Height unchanged when auto-scaling would rescale it, because the
            // height comes from SetTachoEvent; full painting in WM_PAINT plus double buffering
            // draws the table off-screen first, so each Invalidate redraws without flicker.
            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            InitializeComponent();

        }

        #endregion

        #region Dispose

        /// 
        /// Clean up any resources being used.
        /// 
        protected override void Dispose(bool disposing)
        {

            // No components are added in InitializeComponent, so components stays null and only
            // base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();

            }


            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated cod
        /// 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// 
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TachoEventSummaryControl));
            this.pictureWork = new System.Windows.Forms.PictureBox();
            this.pictureRest = new System.Windows.Forms.PictureBox();
            this.pictureDrive = new System.Windows.Forms.PictureBox();
            this.pictureAvailable = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureWork
            // 
            this.pictureWork.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureWork.Location = new System.Drawing.Point(8, 24);
            this.pictureWork.Name = "pictureBox7";
            this.pictureWork.Size = new System.Drawing.Size(16, 16);
            this.pictureWork.TabIndex = 0;
            this.pictureWork.TabStop = false;
            // 
            // pictureRest
            // 
            this.pictureRest.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox9.Image")));
            this.pictureRest.Location = new System.Drawing.Point(32, 24);
            this.pictureRest.Name = "pictureBox9";
            this.pictureRest.Size = new System.Drawing.Size(16, 16);
            this.pictureRest.TabIndex = 1;
            this.pictureRest.TabStop = false;
            // 
            // pictureDrive
            // 
            this.pictureDrive.Image = ((System.Drawing.Image)(resources.GetObject("axm.Image")));
            this.pictureDrive.Location = new System.Drawing.Point(64, 24);
            this.pictureDrive.Name = "axm";
            this.pictureDrive.Size = new System.Drawing.Size(16, 16);
            this.pictureDrive.TabIndex = 2;
            this.pictureDrive.TabStop = false;
            // 
            // pictureAvailable
            // 
            this.pictureAvailable.Image = ((System.Drawing.Image)(resources.GetObject("axn.Image")));
            this.pictureAvailable.Location = new System.Drawing.Point(96, 24);
            this.pictureAvailable.Name = "axn";
            this.pictureAvailable.Size = new System.Drawing.Size(16, 16);
            this.pictureAvailable.TabIndex = 0;
            this.pictureAvailable.TabStop = false;
            // 
            // TachoEventSummaryControl
            // 
            this.Controls.Add(this.pictureAvailable);
            this.Controls.Add(this.pictureDrive);
            this.Controls.Add(this.pictureRest);
            this.Controls.Add(this.pictureWork);
            this.Font = new System.Drawing.Font("MS Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TKEventSummaryControl";
            this.Size = new System.Drawing.Size(304, 56);
            this.BackColor = TMBlue;
            this.ResumeLayout(false);

        }
        #endregion

        #region set data

        /// <summary>
        /// Stores a new summary and works out the layout. Invalidate runs before the null check, so
        /// passing null clears the painted table; the old totals stay in the fields but are not
        /// painted while storySum is null.
        /// </summary>
        public void SetTachoEvent(StorySummary stysum)
        {
            storySum = stysum;
            Invalidate();

            if (stysum == null)
                return;

            // The first four summary values fill the card fields and the next four fill the manual
            // fields, each group in break, available, work, drive order.
            secondsB_c = stysum.S0;
            secondsA_c = stysum.S1;
            secondsW_c = stysum.S2;

            secondsD_c = stysum.S3;

            secondsB_m = stysum.S4;

            secondsA_m = stysum.S5;
            secondsW_m = stysum.S6;

            secondsD_m = stysum.S7;


            secondsW = secondsW_c + secondsW_m;
            secondsB = secondsB_c + secondsB_m;
            secondsD = secondsD_c + secondsD_m;
            secondsA = secondsA_c + secondsA_m;

            // The card-only total and the overall total differ only when the manual values add up
            // to something other than zero. Example: card 300+60+120+0 with all manual values 0
            // gives 480 for both, so not mixed; a manual work value of 30 gives 480 against 510,
            // so mixed.
            int secondsT_c = secondsW_c + secondsD_c + secondsB_c + secondsA_c;
            int secondsT = secondsW + secondsD + secondsB + secondsA;

            isMixed = !(secondsT_c == secondsT);

            // Mixed mode needs two more rows (card and manual), so the height is 110 px instead of
            // 66 px with lineHeight 22. A change of Height raises OnResize, which moves the icons
            // to the new column layout.
            if (isMixed)
                Height = lineHeight * 5;
            else
                Height = lineHeight * 3;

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

            if (storySum != null)
            {
                int x = 0, y = 0;

                int h = Height;
                int w = Width;

                int dy;

                StringFormat anch_ne;
                Brush brush_darkBlue;

                int cellWidth = 0;

                x = 0;
                // Row height; this literal matches lineHeight, so both have to change together.
                y = 22;
                cellWidth = 0;
                brush_darkBlue = new SolidBrush(darkBlue);

                // Example for the designer width 304: mixed mode gives (304 - 60) / 4 = 61 px per
                // activity column, otherwise 304 / 4 = 76 px.
                if (isMixed)
                    cellWidth = (w - firstCellWidth) / 4;
                else
                    cellWidth = w / 4;

 // background
                Brush brush_bgWhite = new SolidBrush(lightBlue);
                if (isMixed)
                    x = firstCellWidth;

                // Fills from the third row (y 44) downward, starting right of the label column in
                // mixed mode. The fill is three rows high, which is taller than the 66 px
                // non-mixed control, so the excess is clipped.
                e.Graphics.FillRectangle(brush_bgWhite, x, y * 2, w, y * 3);

                x = 0;
                Pen p1 = new Pen(shadingEmptySlots, 1);

                // The outline is inset by one pixel so that its right and bottom edges stay inside
                // the client area.
                e.Graphics.DrawRectangle(p1, x, 0, w - 1, h - 1);

                dy = y;
                e.Graphics.DrawLine(p1, x, dy, w, dy);

                int txtHeight = (int)e.Graphics.MeasureString("X", Font).Height;
                // Centres text vertically in a 22 px row by splitting the spare height above the
                // measured glyph height.
                int ytxt = (y - txtHeight) / 2;

                anch_ne = new StringFormat();
                anch_ne.Alignment = StringAlignment.Center;

                // The title row spans the full width; the StringFormat centres text horizontally
                // only.
                draw(e, txtTotalTm, x, ytxt, w, h, Font, brush_darkBlue, anch_ne);
                ytxt = ytxt + y;

                x = 0;
                dy = dy + y;
                e.Graphics.DrawLine(p1, x, dy, w, dy);

                if (isMixed)
                {
                    draw(e, txtMixed, x, ytxt, firstCellWidth, h, Font,
                        brush_darkBlue, anch_ne);
                    x += firstCellWidth;
                }

                // The column headings go in the second row, the same row where OnResize places the
                // activity icons.
                draw(e, txtWork, x, ytxt, cellWidth, h, Font,
                    brush_darkBlue, anch_ne);

                x += cellWidth;
                draw(e, txtDrive, x, ytxt, cellWidth, h, Font,
                    brush_darkBlue, anch_ne);

                x += cellWidth;
                draw(e, txtBreak, x, ytxt, cellWidth, h, Font,
                    brush_darkBlue, anch_ne);

                x += cellWidth;
                draw(e, txtAvail, x, ytxt, cellWidth, h, Font,
                    brush_darkBlue, anch_ne);


                // Values use a regular font, while the labels keep the control's bold Font.
                Font f2 = new Font("MS Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

                // Mixed mode inserts a card row and a manual row between the headings and the
                // totals.
                if (isMixed)
                {
                    ytxt += y;
                    x = 0;
                    dy = dy + y;
                    e.Graphics.DrawLine(p1, x, dy, w, dy);

                    draw(e, Language.GetText(typeof(TachoEventSummaryControl), "TKEventSummaryControl.7"), 
                        x, ytxt, firstCellWidth, h, Font,
                        brush_darkBlue, anch_ne);

                    x += firstCellWidth;

                    draw(e, secondsW_c, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);

                    x += cellWidth;
                    draw(e, secondsD_c, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);
                    x += cellWidth;
                    draw(e, secondsB_c, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);

                    x += cellWidth;
                    draw(e, secondsA_c, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);

                    ytxt += y;
                    x = 0;
                    dy = dy + y;
                    e.Graphics.DrawLine(p1, x, dy, w, dy);

                    draw(e, Language.GetText(typeof(TachoEventSummaryControl), "TKEventSummaryControl.10"),
                        x, ytxt, firstCellWidth, h, Font, brush_darkBlue, anch_ne);

                    x += firstCellWidth;
                    draw(e, secondsW_m, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);

                    x += cellWidth;
                    draw(e, secondsD_m, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);
                    x += cellWidth;
                    draw(e, secondsB_m, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);

                    x += cellWidth;
                    draw(e, secondsA_m, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);

                }

                ytxt += y;
                x = 0;
                dy = dy + y;
                e.Graphics.DrawLine(p1, x, dy, w, dy);

                if (isMixed)
                {
                    // The label for the totals row uses the same text key as the title row.
                    draw(e, Language.GetText(typeof(TachoEventSummaryControl), "TKEventSummaryControl.11"), x, ytxt, firstCellWidth, h, Font,
                        brush_darkBlue, anch_ne);

                    x += firstCellWidth;
                }

                draw(e, secondsW, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);
                x += cellWidth;
                draw(e, secondsD, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);
                x += cellWidth;
                draw(e, secondsB, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);

                x += cellWidth;
                draw(e, secondsA, x, ytxt, cellWidth, h, f2, brush_darkBlue, anch_ne);

            }

        }


        /// <summary>
        /// Draw vertical line at the specified point
        /// </summary>
        /// <param name="e"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void draw(PaintEventArgs e, int x, int y)
        {
            Pen p1 = new Pen(shadingEmptySlots, 1);
            // The separator runs one row height down from the given y, which is the text top
            // (ytxt) rather than the row top.
            e.Graphics.DrawLine(p1, x, y, x, y + lineHeight);

        }

        private void draw(PaintEventArgs e, int time, int x, int y, int w, int h, Font f, Brush b, StringFormat ns)
        {

            // Formats the number through GetTimeString, then draws it like any other cell text.
            string s = GetTimeString(time);
            draw(e, s, x, y, w, h, f, b, ns);


        }

        /// <summary>
        /// Draws text in a cell and then a vertical separator on the cell's right edge, so each
        /// cell closes itself; the last cell's line falls at x = w.
        /// </summary>
        private void draw(PaintEventArgs e, string s, int x, int y, int w, int h, Font f, Brush b, StringFormat ns)
        {
            RectangleF rect1 = new RectangleF(x, y, w, h);

            e.Graphics.DrawString(s, f, b, rect1, ns);
            draw(e, x + w, y);
        }

        /// <summary>
        /// Formats a count taken as minutes. Zero and exactly one day (1440 minutes) get fixed
        /// texts. Otherwise hours and minutes are each zero-padded to two digits and followed by a
        /// localised unit text, so 75 gives "01", unit, space, "15", unit.
        /// </summary>
        private string GetTimeString(int minutes)
        {


            TimeSpan span = new TimeSpan(0, minutes, 0);
            string disp = string.Empty;

            if (span.TotalMinutes == 0)
            {

                return Language.GetText("TEXT235835346");
            }

            if (span.TotalDays == 1)
            {

                return VelvoVex.Language.GetText("SINGLE") + " " +
                    VelvoVex.Language.GetText("TXTDATE235836252") ;
            }


            // Hours 00
            int h = span.Hours;
            if (h < 10)
                disp += "0";

            disp += span.Hours.ToString();

            disp = disp + VelvoVex.Language.GetText("TXTDATE235836252") + " ";

            // minutes 00
            int m = span.Minutes;
            if (m < 10)
                disp += "0";

            disp += span.Minutes.ToString();
            disp += VelvoVex.Language.GetText("TXTDATE235836253");
            return disp;
        }

        #endregion

        /// <summary>
        /// Positions the activity symbols over the columns.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            int y = lineHeight;

            // These widths match OnPaint: Width / 4, or (Width - firstCellWidth) / 4 in mixed
            // mode. Example for width 304 without manual time: icons at x 3, 79, 155, 231 and y
            // 25.
            int w = Width / 4;
            // The offset that centres a 16 px icon in a 22 px row (3 px); it sets the vertical
            // position and also the indent from each column's left edge.
            int mid = ((y - 16) / 2);
            int mid1 = mid;
            int ypic = y + mid;


            // adjust width if manual edits
            if (isMixed)
            {
                mid1 = mid1 + firstCellWidth;
                w = (Width - firstCellWidth) / 4;
            }


            // work symb
            this.pictureWork.Location = new System.Drawing.Point(mid1, ypic);
            // Placing drive and then rest follows the painted column order of work, drive, break,
            // available.
            mid1 += w; // driving symb

            this.pictureDrive.Location = new System.Drawing.Point(mid1, ypic);
            mid1 += w;
            // rest symb
            this.pictureRest.Location = new System.Drawing.Point(mid1, ypic);
            mid1 += w; // availability symb

            this.pictureAvailable.Location = new System.Drawing.Point(mid1, ypic);

            // Repaints because the column widths in OnPaint depend on the new Width.
            Invalidate();



        }
    }
}
