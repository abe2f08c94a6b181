/*
 * Provides a date entry control built from a text box that shows the date as dd/MM/yyyy, a
 * drop-down button that opens a month calendar form, and a check box that switches between a date
 * and DBNull. Every change goes through the Value setter, which stores the date in DateValue, sets
 * DateNull and the check box, hands the base a yyyy-MM-dd string and calls UpdateDisplay to
 * rewrite the text. Typing is handled segment by segment: the caret position picks the day, month
 * or year, and the *TextStart and *TextLength fields track how far that segment has been typed.
 * Once a segment is complete the text is parsed with d/M/yyyy and fed back through ChangeDate.
 * Arrow keys move between segments or step the date, and leaving the control commits a partial
 * edit or restores the last valid date.
 */
namespace VelvoVex.Controls.DateTimeCtrl
{
    using VelvoVex.Controls.Button;
    using VelvoVex.Controls.TextCtrl;
    using VelvoVex.SQL;
    using VelvoVex.SQL.Data;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    [Obsolete("This rrDate is obsolete; use System.Windows.Forms.DateTimePicker instead")]
    public class rrDate : rrControl
    {
        /// <summary>
        /// Whether Delete and Space may clear the value; set through AllowNullable and by
        /// FormatControl from the column's null rule.
        /// </summary>
        private bool Nullable = true;
        /// <summary>
        /// True while the value is DBNull; UpdateDisplay then shows empty text instead of
        /// DateValue.
        /// </summary>
        private bool DateNull = true;
        /// <summary>
        /// When true, changing AllowNullable also shows or hides the check box panel.
        /// </summary>
        private bool ControlNullable = true;
        private CheckBox chkActive;
        /// <summary>
        /// Last valid date, kept while the control is null so that checking the box or typing a
        /// digit brings it back.
        /// </summary>
        private DateTime DateValue = DateTime.Now;
        /// <summary>
        /// Digits currently in the day segment: 2 means complete, so the next digit replaces the
        /// whole segment; 1 means the first digit has been typed.
        /// </summary>
        private int DayTextLength = 2;
        private frmMonthCalendar rrcalDp;
        private IContainer components;
        private int DayTextStart;
        /// <summary>
        /// Set once a digit replaces a segment, while the text may not yet parse; cleared only by
        /// UpdateDisplay.
        /// </summary>
        private bool DateEditing;
        private int MonthTextLength = 2;
        /// <summary>
        /// Segment starts match the dd/MM/yyyy layout (day 0, month 3, year 6); UpdateDisplay
        /// restores them after each committed date.
        /// </summary>
        private int MonthTextStart = 3;
        private int YearTextLength = 4;
        private int YearTextStart = 6;
        private rrButtonDown btnDatePick;
        private rrTxt txtDate;
        private Panel panButton;
        private Panel panNull;
        private string SqlFormat = "yyyy-MM-dd";
        private bool showBorder = true;

        public event rrDateEventHandler Active_ChangedByUser;

        public event rrDateEventHandler DateValue_ActivatedFromNull;

        /// <summary>
        /// Starts with no date, unchecked and with empty text.
        /// </summary>
        public rrDate()
        {
            this.InitializeComponent();
            this.Value = DBNull.Value;
        }

        private void btnDatePick_Click(object sender, EventArgs e)
        {
            this.DropCalendar();
        }

        private void chkActive_CheckedChanged(object sender, EventArgs e)
        {
            this.SetNullState();
        }

        /// <summary>
        /// Goes through a yyyy-MM-dd string, so the time of day is dropped and the Value setter
        /// converts the string back with Convert.ToDateTime.
        /// </summary>
        private void ChangeDate(DateTime newDate)
        {
            string xString = newDate.ToString("yyyy-MM-dd");
            this.Value = xString;
        }

        /// <summary>
        /// Places the popup just below the text box in screen coordinates, then keeps it on the
        /// working area. Example: with a working area from y 0 to 1000, text box top at 900,
        /// control height 20 and calH 150, y becomes 920, and 920 + 150 &gt; 1000, so y -= 170 and
        /// the calendar opens at 750, ending at the control's top. The right-edge clamp runs after
        /// the left one, so a calendar wider than the area is aligned to the right edge.
        /// </summary>
        private System.Drawing.Point CalculateCalendarPosition(int calW, int calH)
        {
            Rectangle workingArea = Screen.GetWorkingArea(base.PointToScreen(base.Location));
            System.Drawing.Point point = base.PointToScreen(this.txtDate.Location);
            int x = point.X;
            int y = point.Y;
            y += base.Height;
            if (x < workingArea.X)
            {
                x = workingArea.X;
            }
            if ((y + calH) > (workingArea.Y + workingArea.Height))
            {
                y -= calH + base.Height;
            }
            if ((x + calW) > (workingArea.X + workingArea.Width))
            {
                x = (workingArea.X + workingArea.Width) - calW;
            }
            return new System.Drawing.Point(x, y);
        }

        /// <summary>
        /// Closes any open popup first so only one calendar is shown; the new one starts at
        /// DateValue even while the control is null, and its selection comes back through
        /// ChangeDate.
        /// </summary>
        private void DropCalendar()
        {
            if (this.ReadOnly)
            {
                return;
            }
            if (this.rrcalDp != null)
            {
                this.rrcalDp.Close();
            }
            this.rrcalDp = new frmMonthCalendar(this.DateValue);
            this.rrcalDp.SelectedDate_Changed += new SelectedDateEventHandler(this.rrcalDp_SelectedDate_Changed);
            System.Drawing.Point location = this.CalculateCalendarPosition(this.rrcalDp.Width, this.rrcalDp.Height);
            this.rrcalDp.Location = location;
            this.rrcalDp.Show();
        }

        /// <summary>
        /// Steps the date by one unit chosen by the caret: 0 days, 3 months, 6 years. At any other
        /// caret position the date is only re-applied and selectionStart stays 0, so the day is
        /// selected afterwards. AddMonths clamps the day, so day 31 stepped up one month lands on
        /// that month's last day. Empty or unparseable text throws inside the try and leaves the
        /// value alone, and the finally still resets the caret and selection.
        /// </summary>
        private void DateUpDown(bool Add)
        {
            int step = 1;
            int selectionStart = 0;
            try
            {
                DateTime date = DateTime.ParseExact(this.txtDate.Text, "d/M/yyyy", null);
                if (!Add)
                {
                    step = -1;
                }
                if (this.txtDate.SelectionStart == 0)
                {
                    date = date.AddDays(Convert.ToDouble(step));
                    selectionStart = 0;
                }
                else if (this.txtDate.SelectionStart == 3)
                {
                    date = date.AddMonths(step);
                    selectionStart = 3;
                }
                else if (this.txtDate.SelectionStart == 6)
                {
                    date = date.AddYears(step);
                    selectionStart = 6;
                }
                this.ChangeDate(date);
            }
            catch
            {
            }
            finally
            {
                this.txtDate.SelectionStart = selectionStart;
                this.DateSelection();
            }
        }

        /// <summary>
        /// With empty text (null state) DateValue is first written back through Value, which also
        /// checks the box, so there is text to overwrite. A caret outside a segment start ignores
        /// the digit. The result is always true, so the KeyPress is always consumed.
        /// </summary>
        private bool DateProcessKeyPress(int Key)
        {
            if (this.txtDate.Text == string.Empty)
            {
                this.Value = this.DateValue.ToString(this.SqlFormat);
            }
            if (this.txtDate.SelectionStart == this.DayTextStart)
            {
                this.KeyEditDay(Key);
            }
            else if (this.txtDate.SelectionStart == this.MonthTextStart)
            {
                this.KeyEditMonth(Key);
            }
            else if (this.txtDate.SelectionStart == this.YearTextStart)
            {
                this.KeyEditYear(Key);
            }
            return true;
        }

        /// <summary>
        /// Two-phase entry. The first digit replaces both day characters, leaving a one-digit day
        /// selected and DateEditing on. The second digit is inserted after it and DateEditingTryEnd
        /// parses the text: a valid day commits and returns 2, which moves on to the month.
        /// Example: 4 then 5 gives "45", which fails to parse; the catch replaces the day with "5",
        /// the length returns as 1, and the user is still typing the day.
        /// </summary>
        private void KeyEditDay(int Key)
        {
            if (this.DayTextLength == 2)
            {
                this.txtDate.SelectionStart = this.DayTextStart;
                this.txtDate.SelectionLength = this.DayTextLength;
                this.txtDate.SelectedText = Key.ToString();
                this.DayTextLength = 1;
                this.txtDate.SelectionStart = this.DayTextStart;
                this.txtDate.SelectionLength = this.DayTextLength;
                this.DateEditing = true;
            }
            else
            {
                this.txtDate.SelectionStart = this.DayTextStart + 1;
                this.txtDate.SelectionLength = 0;
                this.txtDate.SelectedText = Key.ToString();
                this.DayTextLength = this.DateEditingTryEnd(Key);
                if (this.DayTextLength == 2)
                {
                    this.MoveSelectionForward();
                }
            }
        }

        /// <summary>
        /// Same two-phase entry as the day; an invalid month such as 13 keeps only its last digit,
        /// 3, as a new first digit.
        /// </summary>
        private void KeyEditMonth(int Key)
        {
            if (this.MonthTextLength == 2)
            {
                this.txtDate.SelectionStart = this.MonthTextStart;
                this.txtDate.SelectionLength = this.MonthTextLength;
                this.txtDate.SelectedText = Key.ToString();
                this.MonthTextLength = 1;
                this.txtDate.SelectionStart = this.MonthTextStart;
                this.txtDate.SelectionLength = this.MonthTextLength;
                this.DateEditing = true;
            }
            else
            {
                this.txtDate.SelectionStart = this.MonthTextStart + 1;
                this.txtDate.SelectionLength = 0;
                this.txtDate.SelectedText = Key.ToString();
                this.MonthTextLength = this.DateEditingTryEnd(Key);
                if (this.MonthTextLength == 2)
                {
                    this.MoveSelectionForward();
                }
            }
        }

        /// <summary>
        /// The year collects up to four digits, each appended after the digits already typed and
        /// the selection widened to cover them. Only at four digits is the text parsed. A failed
        /// parse leaves the last digit as a one-digit year, and a successful one commits and moves
        /// the caret to the day.
        /// </summary>
        private void KeyEditYear(int Key)
        {
            if (this.YearTextLength == 4)
            {
                this.txtDate.SelectionStart = this.YearTextStart;
                this.txtDate.SelectionLength = this.YearTextLength;
                this.txtDate.SelectedText = Key.ToString();
                this.YearTextLength = 1;
                this.txtDate.SelectionStart = this.YearTextStart;
                this.txtDate.SelectionLength = this.YearTextLength;
                this.DateEditing = true;
            }
            else
            {
                this.txtDate.SelectionStart = this.YearTextStart + this.YearTextLength;
                this.txtDate.SelectionLength = 0;
                this.txtDate.SelectedText = Key.ToString();
                this.YearTextLength++;
                if (this.YearTextLength == 4)
                {
                    this.YearTextLength = this.DateEditingTryEnd(Key);
                    if (this.YearTextLength == 4)
                    {
                        this.MoveSelectionForward();
                    }
                }
                else
                {
                    this.txtDate.SelectionStart = this.YearTextStart;
                    this.txtDate.SelectionLength = this.YearTextLength;
                }
            }
        }

        /// <summary>
        /// Commits a partial edit when focus leaves or the selection moves; d/M/yyyy accepts
        /// one-digit parts, so a half-typed "5" day still parses as day 5. Unparseable text is
        /// replaced by the last DateValue (or emptied when null). The inner check redraws if the
        /// Value setter did not take the date. UpdateDisplay has therefore always cleared
        /// DateEditing before the finally calls DateSelection, which calls back here and stops at
        /// the outer check.
        /// </summary>
        private void DateEditingForceEnd()
        {
            if (this.DateEditing)
            {
                int selectionStart = this.txtDate.SelectionStart;
                try
                {
                    DateTime date = DateTime.ParseExact(this.txtDate.Text, "d/M/yyyy", null);
                    this.ChangeDate(date);
                    if (this.DateEditing)
                    {
                        this.UpdateDisplay();
                    }
                }
                catch
                {
                    this.UpdateDisplay();
                }
                finally
                {
                    this.txtDate.SelectionStart = selectionStart;
                    this.DateSelection();
                }
            }
        }

        /// <summary>
        /// Returns the number of digits now in the segment under the caret, 0 when no edit is
        /// active. On a failed parse the catch replaces the whole segment with the last digit.
        /// Either way the finally reselects the segment so its length can be measured.
        /// </summary>
        private int DateEditingTryEnd(int Key)
        {
            int length = 0;
            if (this.DateEditing)
            {
                int selectionStart = this.txtDate.SelectionStart;
                try
                {
                    DateTime date = DateTime.ParseExact(this.txtDate.Text, "d/M/yyyy", null);
                    this.ChangeDate(date);
                }
                catch
                {
                    this.txtDate.SelectionStart = selectionStart;
                    this.DateSelectionEdit();
                    this.txtDate.SelectedText = Key.ToString();
                }
                finally
                {
                    this.txtDate.SelectionStart = selectionStart;
                    this.DateSelectionEdit();
                    length = this.txtDate.SelectedText.Length;
                }
            }
            return length;
        }

        private void DateSelectionEdit()
        {
            // Counts characters missing from the full ten-character text, so a segment typed short
            // is still selected exactly: with "5/01/yyyy", missing is 1 and the day selection is 1
            // character long.
            int missing = 10 - this.txtDate.Text.Length;
            if (this.txtDate.SelectionStart <= 2)
            {
                this.txtDate.SelectionStart = 0;
                this.txtDate.SelectionLength = 2 - missing;
            }
            else if (this.txtDate.SelectionStart <= 5)
            {
                this.txtDate.SelectionStart = 3;
                this.txtDate.SelectionLength = 2 - missing;
            }
            else
            {
                this.txtDate.SelectionStart = 6;
                this.txtDate.SelectionLength = 4 - missing;
            }
        }

        /// <summary>
        /// Commits any pending edit first, then selects the segment the caret falls in: positions
        /// 0-2 day, 3-5 month, anything later year.
        /// </summary>
        private void DateSelection()
        {
            this.DateEditingForceEnd();
            if (this.txtDate.SelectionStart <= 2)
            {
                this.txtDate.SelectionStart = 0;
                this.txtDate.SelectionLength = this.DayTextLength;
            }
            else if (this.txtDate.SelectionStart <= 5)
            {
                this.txtDate.SelectionStart = 3;
                this.txtDate.SelectionLength = this.MonthTextLength;
            }
            else
            {
                this.txtDate.SelectionStart = 6;
                int length = this.txtDate.Text.Length - this.YearTextLength;
                this.txtDate.SelectionLength = length;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void FormatControl(VelvoVex.SQL.Data.RRColumnDetails rrColDetails, VelvoVex.SQL.SqlConnection sqlCon)
        {
            // The checkbox and the null rule follow the database column's null rule.
            this.ShowNullable = rrColDetails.AllowNull;
            this.Nullable = rrColDetails.AllowNull;
            base.FormatControl(rrColDetails, sqlCon);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ResourceManager manager = new ResourceManager(typeof(rrDate));
            this.chkActive = new CheckBox();
            this.btnDatePick = new rrButtonDown();
            this.txtDate = new rrTxt();
            this.panButton = new Panel();
            this.panNull = new Panel();
            this.panButton.SuspendLayout();
            this.panNull.SuspendLayout();
            base.SuspendLayout();
            this.chkActive.BackColor = SystemColors.Control;
            this.chkActive.FlatStyle = FlatStyle.System;
            this.chkActive.ImageAlign = ContentAlignment.MiddleRight;
            this.chkActive.Location = new Point(2, 3);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new Size(0x10, 14);
            this.chkActive.TabIndex = 0;
            this.chkActive.TabStop = false;
            this.chkActive.CheckedChanged += new EventHandler(this.chkActive_CheckedChanged);
            this.btnDatePick.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDatePick.Location = new Point(0, 2);
            this.btnDatePick.Name = "btnDatePick";
            this.btnDatePick.Size = new Size(15, 0x10);
            this.btnDatePick.TabIndex = 6;
            this.btnDatePick.TabStop = false;
            this.btnDatePick.Text = "rrButtonDown1";
            this.btnDatePick.Click += new EventHandler(this.btnDatePick_Click);
            this.txtDate.Dock = DockStyle.Fill;
            this.txtDate.Location = new Point(0x10, 0);
            this.txtDate.Name = "txtDate";
            this.txtDate.PaintRightBorder = false;
            this.txtDate.Size = new Size(0x40, 20);
            this.txtDate.TabIndex = 3;
            this.txtDate.TextAlign = HorizontalAlignment.Center;
            this.txtDate.KeyPress += new KeyPressEventHandler(this.txtDate_KeyPress);
            this.txtDate.Click += new EventHandler(this.txtDate_Click);
            this.txtDate.KeyDown += new KeyEventHandler(this.txtDate_KeyDown);
            this.txtDate.DoubleClick += new EventHandler(this.txtDate_DoubleClick);
            this.txtDate.Leave += new EventHandler(this.txtDate_Leave);
            this.txtDate.MouseUp += new MouseEventHandler(this.txtDate_MouseUp);
            this.txtDate.MouseDown += new MouseEventHandler(this.txtDate_MouseDown);
            this.panButton.BackColor = Color.Transparent;
            this.panButton.Controls.Add(this.btnDatePick);
            this.panButton.Dock = DockStyle.Right;
            this.panButton.Location = new Point(80, 0);
            this.panButton.Name = "panButton";
            this.panButton.Size = new Size(0x10, 20);
            this.panButton.TabIndex = 7;
            this.panButton.Visible = true;
            this.panNull.BackColor = Color.Transparent;
            this.panNull.Controls.Add(this.chkActive);
            this.panNull.Dock = DockStyle.Left;
            this.panNull.Location = new Point(0, 0);
            this.panNull.Name = "panNull";
            this.panNull.Size = new Size(0x10, 20);
            this.panNull.TabIndex = 8;
            base.Controls.Add(this.txtDate);
            base.Controls.Add(this.panNull);
            base.Controls.Add(this.panButton);
            base.Name = "rrDate";
            base.Size = new Size(0x60, 20);
            base.Leave += new EventHandler(this.rrDate_Leave);
            this.panButton.ResumeLayout(false);
            this.panNull.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the last date in SQL format even while the control is null.
        /// </summary>
        internal string GetDateValue
        {
            get
            {
                return this.DateValue.ToString(this.SqlFormat);
            }
        }

        /// <summary>
        /// Moves the caret one segment back, wrapping from the day (0 - 3 &lt; 0) to the year at 6;
        /// DateSelection then commits and reselects.
        /// </summary>
        private void MoveSelectionBack()
        {
            int newStart = this.txtDate.SelectionStart - 3;
            if (newStart < 0)
            {
                this.txtDate.SelectionStart = 6;
            }
            else
            {
                this.txtDate.SelectionStart = newStart;
            }
            this.DateSelection();
        }

        /// <summary>
        /// Moves one segment forward, wrapping from the year (6 + 3 = 9 &gt; 8) back to the day.
        /// </summary>
        private void MoveSelectionForward()
        {
            int newStart = this.txtDate.SelectionStart + 3;
            if (newStart > 8)
            {
                this.txtDate.SelectionStart = 0;
            }
            else
            {
                this.txtDate.SelectionStart = newStart;
            }
            this.DateSelection();
        }

        protected void OnActive_ChangedByUser(EventArgs e)
        {
            if (this.Active_ChangedByUser != null)
            {
                this.Active_ChangedByUser(this, e);
            }
        }

        protected void OnDateValue_ActivatedFromNull(EventArgs e)
        {
            if (this.DateValue_ActivatedFromNull != null)
            {
                this.DateValue_ActivatedFromNull(this, e);
            }
        }

        /// <summary>
        /// Draws the frame by hand; the right edge is drawn only when PaintRightBorder is set or
        /// the button panel is shown.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.ShowBorder && ((base.Width > 0) && (base.Height > 0)))
            {
                Pen pen;
                if (this.ShowValidationWarning)
                {
                    pen = new Pen(evsaNorettings.WarningControlBorder);
                }
                else
                {
                    pen = new Pen(evsaNorettings.DefaultControlBorder);
                }
                int y = base.Height - 1;
                int x = base.Width - 1;
                e.Graphics.DrawLine(pen, 0, 0, x, 0);
                e.Graphics.DrawLine(pen, 0, 0, 0, y);
                if (this.PaintRightBorder || this.ShowButton)
                {
                    e.Graphics.DrawLine(pen, x, 0, x, y);
                }
                e.Graphics.DrawLine(pen, 0, y, x, y);
            }
        }

        /// <summary>
        /// A date picked in the calendar becomes the value through the same string path as typed
        /// dates.
        /// </summary>
        private void rrcalDp_SelectedDate_Changed(object sender, EventArgs e)
        {
            this.ChangeDate(this.rrcalDp.GetSelectedDate);
        }

        /// <summary>
        /// Leaving the whole control and leaving the text box both commit a partial edit.
        /// </summary>
        private void rrDate_Leave(object sender, EventArgs e)
        {
            this.DateEditingForceEnd();
        }

        /// <summary>
        /// The text box is usable only while the control is enabled and the check box is checked.
        /// </summary>
        private void SetEnabled()
        {
            this.chkActive.Enabled = base.Enabled;
            if (base.Enabled)
            {
                this.txtDate.Enabled = this.chkActive.Checked;
            }
            else
            {
                this.txtDate.Enabled = false;
            }
        }

        /// <summary>
        /// Checking the box restores DateValue as the value, and unchecking sets DBNull. The Value
        /// setter toggles the box itself, so this handler also runs from inside that setter and
        /// sets Value again with the same state.
        /// </summary>
        private void SetNullState()
        {
            if (this.chkActive.Checked)
            {
                string xString = this.DateValue.ToString("yyyy-MM-dd HH:mm:ss");
                this.Value = xString;
            }
            else
            {
                this.Value = DBNull.Value;
            }
        }

        /// <summary>
        /// In read-only mode the check box is disabled as well, so the null state cannot be
        /// toggled.
        /// </summary>
        private void SetReadOnly(bool ro)
        {
            bool enabled = true;
            if (ro)
            {
                enabled = false;
            }
            this.txtDate.ReadOnly = ro;
            this.btnDatePick.ReadOnly = ro;
            this.chkActive.Enabled = enabled;
        }

        /// <summary>
        /// A null or DBNull default clears the value; both paths report success.
        /// </summary>
        public override bool SetToDefaultValue(object DefaultValue, VelvoVex.SQL.SqlConnection sqlCon)
        {
            if ((DefaultValue != null) && (DefaultValue != DBNull.Value))
            {
                this.Value = Defaults.GetDateDefault(DefaultValue, sqlCon);
                return true;
            }
            this.Value = DBNull.Value;
            return true;
        }

        public override void SetToolTip(string tip)
        {
            // Clears earlier tips before putting the same tip on the text box, check box and
            // button.
            this.tooltip.RemoveAll();
            this.txtDate.SetToolTip(tip);
            this.tooltip.SetToolTip(this.chkActive, tip);
            this.tooltip.SetToolTip(this.btnDatePick, tip);
        }

        public override void SetContextMenu(ContextMenu menu)
        {
            this.ContextMenu = menu;
            this.txtDate.SetContextMenu(menu);
            base.SetContextMenu(menu);
        }

        private void txtDate_Click(object sender, EventArgs e)
        {
            this.DateSelection();
        }

        private void txtDate_DoubleClick(object sender, EventArgs e)
        {
            this.DateSelection();
        }

        /// <summary>
        /// Keys in the switch are marked handled when not read-only, even when Delete or Space does
        /// nothing because nulls are not allowed. Keys not handled, and all keys while read-only,
        /// are passed on through OnKeyDown so the control's own KeyDown subscribers see them. Both
        /// slash keys jump to the next segment as if a separator were typed.
        /// </summary>
        private void txtDate_KeyDown(object sender, KeyEventArgs e)
        {
            bool handled = false;
            if (!this.ReadOnly)
            {
                handled = true;
                switch (e.KeyCode)
                {
                    case Keys.F4:
                        this.DropCalendar();
                        break;

                    case Keys.Delete:
                        if (this.AllowNullable)
                        {
                            this.Value = DBNull.Value;
                        }
                        break;

                    case Keys.Left:
                        this.MoveSelectionBack();
                        break;

                    case Keys.Up:
                        this.DateUpDown(true);
                        break;

                    case Keys.Right:
                        this.MoveSelectionForward();
                        break;

                    case Keys.Down:
                        this.DateUpDown(false);
                        break;

                    case Keys.Divide:
                        this.MoveSelectionForward();
                        break;

                    case Keys.OemQuestion:
                        this.MoveSelectionForward();
                        break;

                    case Keys.Space:
                    {
                        // Toggling the box fires CheckedChanged, which sets or clears the value;
                        // the event tells listeners the user made the change.
                        if (!this.AllowNullable)
                        {
                            break;
                        }
                        bool newChecked = true;
                        if (this.chkActive.Checked)
                        {
                            newChecked = false;
                        }
                        this.chkActive.Checked = newChecked;
                        this.OnActive_ChangedByUser(new EventArgs());
                        break;
                    }

                    default:
                        handled = false;
                        break;
                }
            }
            e.Handled = handled;
            if (!e.Handled)
            {
                this.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Only digits reach the segment editor; backspace, any other character and every key while
        /// read-only are swallowed, so the text changes only through segment editing.
        /// </summary>
        private void txtDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!this.ReadOnly)
            {
                char ch = e.KeyChar;
                int backspace = 8;
                if (ch == backspace)
                {
                    e.Handled = true;
                }
                else
                {
                    switch (ch.ToString())
                    {
                        case "0":
                            e.Handled = this.DateProcessKeyPress(0);
                            return;

                        case "1":
                            e.Handled = this.DateProcessKeyPress(1);
                            return;

                        case "2":
                            e.Handled = this.DateProcessKeyPress(2);
                            return;

                        case "3":
                            e.Handled = this.DateProcessKeyPress(3);
                            return;

                        case "4":
                            e.Handled = this.DateProcessKeyPress(4);
                            return;

                        case "5":
                            e.Handled = this.DateProcessKeyPress(5);
                            return;

                        case "6":
                            e.Handled = this.DateProcessKeyPress(6);
                            return;

                        case "7":
                            e.Handled = this.DateProcessKeyPress(7);
                            return;

                        case "8":
                            e.Handled = this.DateProcessKeyPress(8);
                            return;

                        case "9":
                            e.Handled = this.DateProcessKeyPress(9);
                            return;
                    }
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtDate_Leave(object sender, EventArgs e)
        {
            this.DateEditingForceEnd();
        }

        private void txtDate_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void txtDate_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        /// <summary>
        /// Rewrites the text from the stored state and resets all segment positions and lengths to
        /// the full dd/MM/yyyy layout, which ends any edit in progress.
        /// </summary>
        private void UpdateDisplay()
        {
            if (this.DateNull)
            {
                this.txtDate.Text = "";
                this.DateEditing = false;
            }
            else
            {
                this.txtDate.Text = this.DateValue.ToString("dd/MM/yyyy");
                this.DayTextLength = 2;
                this.DayTextStart = 0;
                this.MonthTextLength = 2;
                this.MonthTextStart = 3;
                this.YearTextLength = 4;
                this.YearTextStart = 6;
                this.DateEditing = false;
            }
        }

        /// <summary>
        /// The text box gets the same flag, so its border matches the frame OnPaint draws.
        /// </summary>
        public override bool ShowValidationWarning
        {
            get
            {
                return base.ShowValidationWarning;
            }
            set
            {
                base.ShowValidationWarning = value;
                this.txtDate.ShowValidationWarning = value;
            }
        }

        /// <summary>
        /// Setting this fires CheckedChanged, which sets the value to DateValue or to DBNull.
        /// </summary>
        [DefaultValue(false)]
        public bool Checked
        {
            get
            {
                return this.chkActive.Checked;
            }
            set
            {
                this.chkActive.Checked = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowButton
        {
            get
            {
                return this.panButton.Visible;
            }
            set
            {
                this.panButton.Visible = value;
            }
        }

        /// <summary>
        /// Controls only the visibility of the check box panel; AllowNullable still decides whether
        /// Delete and Space may clear the value.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowNullable
        {
            get
            {
                return this.panNull.Visible;
            }
            set
            {
                this.panNull.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool AllowNullable
        {
            get
            {
                return this.Nullable;
            }
            set
            {
                // When NullableControlled is on, the check box is shown exactly when nulls are
                // allowed.
                if (this.Nullable != value)
                {
                    if (this.NullableControlled)
                    {
                        this.ShowNullable = value;
                    }
                    this.Nullable = value;
                }
            }
        }

        [DefaultValue(true)]
        public bool ShowBorder
        {
            get
            {
                return this.showBorder;
            }
            set
            {
                // Invalidate repaints the hand-drawn frame in OnPaint.
                if (this.showBorder != value)
                {
                    this.showBorder = value;
                    this.txtDate.ShowBorder = value;
                    base.Invalidate();
                }
            }
        }

        [DefaultValue(false)]
        public bool PaintRightBorder
        {
            get
            {
                return this.txtDate.PaintRightBorder;
            }
            set
            {
                this.txtDate.PaintRightBorder = value;
            }
        }

        [DefaultValue(true)]
        public bool NullableControlled
        {
            get
            {
                return this.ControlNullable;
            }
            set
            {
                this.ControlNullable = value;
            }
        }

        [DefaultValue(false)]
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                if (base.ReadOnly != value)
                {
                    this.SetReadOnly(value);
                    this.btnDatePick.ReadOnly = value;
                    base.ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// The != compares object references, so setting DBNull again is skipped, while a new
        /// string with the same text still runs. A handler of OnBeforeValueChanged can cancel
        /// through e.Cancel. An empty string counts as null. A non-empty value is read with
        /// Convert.ToDateTime and stored in the base as yyyy-MM-dd. Checking the box from null
        /// raises DateValue_ActivatedFromNull. BeforeValueChangeEventRun is reset whether or not
        /// the change was cancelled.
        /// </summary>
        public override object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                if (base.Value != value)
                {
                    CancelEventArgs e = new CancelEventArgs();
                    this.OnBeforeValueChanged(this, e, value);
                    if (!e.Cancel)
                    {
                        if ((value == DBNull.Value) || (value.ToString() == string.Empty))
                        {
                            this.DateNull = true;
                            this.chkActive.Checked = false;
                            base.Value = DBNull.Value;
                        }
                        else
                        {
                            this.DateValue = Convert.ToDateTime(value);
                            this.DateNull = false;
                            if (!this.chkActive.Checked)
                            {
                                this.chkActive.Checked = true;
                                this.OnDateValue_ActivatedFromNull(new EventArgs());
                            }
                            base.Value = this.DateValue.ToString(this.SqlFormat);
                        }
                        this.UpdateDisplay();
                    }
                    base.BeforeValueChangeEventRun = false;
                }
            }
        }
    }
}
