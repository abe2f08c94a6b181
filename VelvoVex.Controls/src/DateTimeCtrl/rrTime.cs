/*
 * Edits a time of day: a text box shows HH:mm:ss or HH:mm, a tick box on the left switches between
 * null and a time, and arrow buttons on the right step the field under the caret. Typing, arrow
 * keys, buttons and the tick box all end by assigning Value. That runs the before-change check,
 * stores DBNull or an HH:mm:ss string in the base value, and redraws the text. Typing works per
 * field at caret positions 0, 3 and 6: the first digit replaces the field, the second completes
 * it, then the text is parsed and the selection moves on. Leaving the control commits or reverts
 * an unfinished entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.Button;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Controls.DateTimeCtrl
{
	[Obsolete("This rrTime is obsolete; use System.Windows.Forms.DateTimePicker instead")]
    public class rrTime : rrControl
    {
		private System.Windows.Forms.CheckBox chkActive;
		private System.ComponentModel.IContainer components;
		private rrButtonDown btnTimeDown;
		private rrButtonUp btnTimeUp;
		private rrTxt txtTime;
		private System.Windows.Forms.Panel panNull;
		private System.Windows.Forms.Panel panButton;

		public rrTime()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Builds the child controls. The tick box sits in a panel docked left, the two arrow
		/// buttons are stacked in a panel docked right, and the text box fills the space between
		/// them. Neither the tick box nor the arrow buttons take tab stops.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.chkActive = new System.Windows.Forms.CheckBox();
			this.btnTimeDown = new rrButtonDown();
			this.btnTimeUp = new rrButtonUp();
			this.txtTime = new rrTxt();
			this.panNull = new System.Windows.Forms.Panel();
			this.panButton = new System.Windows.Forms.Panel();
			this.panNull.SuspendLayout();
			this.panButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkActive
			// 
			this.chkActive.BackColor = System.Drawing.SystemColors.Control;
			this.chkActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkActive.Location = new System.Drawing.Point(2, 3);
			this.chkActive.Name = "chkActive";
			this.chkActive.Size = new System.Drawing.Size(16, 14);
			this.chkActive.TabIndex = 0;
			this.chkActive.TabStop = false;
			this.chkActive.CheckedChanged += new System.EventHandler(this.chkActive_CheckedChanged);
			// 
			// btnTimeDown
			// 
			this.btnTimeDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnTimeDown.Location = new System.Drawing.Point(1, 10);
			this.btnTimeDown.Name = "btnTimeDown";
			this.btnTimeDown.Size = new System.Drawing.Size(15, 8);
			this.btnTimeDown.TabIndex = 27;
			this.btnTimeDown.TabStop = false;
			this.btnTimeDown.Text = "rrButtonDown9";
			this.btnTimeDown.Click += new System.EventHandler(this.btnTimeDown_Click);
			this.btnTimeDown.GotFocus += new System.EventHandler(this.btnTimeDown_GotFocus);
			this.btnTimeDown.LostFocus += new System.EventHandler(this.btnTimeDown_LostFocus);
			this.btnTimeDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnTimeDown_KeyDown);
			// 
			// btnTimeUp
			// 
			this.btnTimeUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnTimeUp.Location = new System.Drawing.Point(1, 2);
			this.btnTimeUp.Name = "btnTimeUp";
			this.btnTimeUp.Size = new System.Drawing.Size(15, 8);
			this.btnTimeUp.TabIndex = 26;
			this.btnTimeUp.TabStop = false;
			this.btnTimeUp.Text = "rrButtonUp2";
			this.btnTimeUp.Click += new System.EventHandler(this.btnTimeUp_Click);
			this.btnTimeUp.GotFocus += new System.EventHandler(this.btnTimeUp_GotFocus);
			this.btnTimeUp.LostFocus += new System.EventHandler(this.btnTimeUp_LostFocus);
			this.btnTimeUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnTimeUp_KeyDown);
			// 
			// txtTime
			// 
			this.txtTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTime.Location = new System.Drawing.Point(16, 0);
			this.txtTime.Name = "txtTime";
			this.txtTime.PaintRightBorder = false;
			this.txtTime.Size = new System.Drawing.Size(63, 20);
			this.txtTime.TabIndex = 3;
			this.txtTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtTime.Click += new System.EventHandler(this.txtTime_Click);
			this.txtTime.DoubleClick += new System.EventHandler(this.txtTime_DoubleClick);
			this.txtTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTime_KeyPress);
			this.txtTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTime_KeyDown);
			this.txtTime.Leave += new System.EventHandler(this.txtTime_Leave);
			this.txtTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtTime_MouseUp);
			this.txtTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtTime_MouseDown);
			this.txtTime.GotFocus += new System.EventHandler(this.txtTime_GotFocus);
			this.txtTime.LostFocus += new System.EventHandler(this.txtTime_LostFocus);
			// 
			// panNull
			// 
			this.panNull.BackColor = System.Drawing.Color.Transparent;
			this.panNull.Controls.Add(this.chkActive);
			this.panNull.Dock = System.Windows.Forms.DockStyle.Left;
			this.panNull.Location = new System.Drawing.Point(0, 0);
			this.panNull.Name = "panNull";
			this.panNull.Size = new System.Drawing.Size(16, 20);
			this.panNull.TabIndex = 28;
			// 
			// panButton
			// 
			this.panButton.BackColor = System.Drawing.Color.Transparent;
			this.panButton.Controls.Add(this.btnTimeUp);
			this.panButton.Controls.Add(this.btnTimeDown);
			this.panButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.panButton.Location = new System.Drawing.Point(79, 0);
			this.panButton.Name = "panButton";
			this.panButton.Size = new System.Drawing.Size(17, 20);
			this.panButton.TabIndex = 29;
			// 
			// rrTime
			// 
			this.Controls.Add(this.txtTime);
			this.Controls.Add(this.panButton);
			this.Controls.Add(this.panNull);
			this.Name = "rrTime";
			this.Size = new System.Drawing.Size(96, 20);
			this.Leave += new System.EventHandler(this.rrTime_Leave);
			this.panNull.ResumeLayout(false);
			this.panButton.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

        #region Properties

		/// <summary>
		/// Only a changed value goes further, and the before-change handler can cancel it, which
		/// leaves both value and display untouched. DBNull or an empty string makes the control
		/// null. Anything else goes through Convert.ToDateTime and is stored in the base value as
		/// an HH:mm:ss string, even while seconds are hidden.
		/// </summary>
		public override object Value
		{
			get { return base.Value; }
			set 
			{ 
				if(base.Value != value)
				{
					System.ComponentModel.CancelEventArgs oCancel = new System.ComponentModel.CancelEventArgs();
					OnBeforeValueChanged(this, oCancel, value);
					if(oCancel.Cancel == false)
					{
						if(value == DBNull.Value || value.ToString() == string.Empty)
						{
							TimeNull = true;
							// If the box was ticked, unticking it raises CheckedChanged, whose
							// handler assigns DBNull to Value again. That nested assignment runs
							// the before-change handler once more before this one stores DBNull.
							chkActive.Checked = false;
                            base.Value = DBNull.Value;
						}
						else
						{
							TimeValue = Convert.ToDateTime(value);
							TimeNull = false;
                            // Ticking likewise re-enters Value through SetNullState with the time
                            // just stored in TimeValue. Only after that is
                            // TimeValue_ActivatedFromNull raised.
                            if (chkActive.Checked == false)
                            {
                                chkActive.Checked = true;
                                OnTimeValue_ActivatedFromNull(new System.EventArgs());
                            }
							base.Value = TimeValue.ToString(SqlFormat);
						}
						UpdateDisplay();
                    }
					// Reset on every changed assignment, whether or not the change was cancelled.
					BeforeValueChangeEventRun = false;
				}
			}
		}
  
		[DefaultValue(true)]
		public bool ShowNullable
		{
			get {return panNull.Visible;}
			set {panNull.Visible = value;}
		}

		/// <summary>
		/// Returns the last held time as HH:mm:ss even while the control is null, because clearing
		/// the value leaves TimeValue alone.
		/// </summary>
		public string GetTimeValue
		{
			get {return TimeValue.ToString(SqlFormat);}
		}

        [DefaultValue(true)]
		public bool NullableControlled
		{
			get {return ControlNullable;}
			set {ControlNullable = value;}
		}

        [DefaultValue(true)]
		public bool AllowNullable
		{
			get {return Nullable;}
			set 
			{
				// While NullableControlled is on, changing the null rule also shows or hides the
				// tick box panel.
				if(Nullable != value)
				{
					if(NullableControlled)
					{
						ShowNullable = value;
					}
					Nullable = value;
				}
			}
		}

		[DefaultValue(false)]
		public bool Checked
		{
			get {return chkActive.Checked;}
			set {chkActive.Checked = value;}
		}

        [DefaultValue(false)]
		public override bool ReadOnly
		{
			get {return base.ReadOnly;}
			set 
			{
				// Going read-only makes the text and both buttons read-only and disables the tick
				// box, so the null state can't be toggled by clicking it either.
				if (base.ReadOnly != value) 
				{
					SetReadOnly(value);
					btnTimeDown.ReadOnly = value;
					btnTimeUp.ReadOnly = value;
					base.ReadOnly = value;
				}
			}
		}

        [DefaultValue(true)]
		public bool ShowButton
		{
			get {return panButton.Visible;}
			set {panButton.Visible = value;}
		}

        [DefaultValue(false)]
		public bool PaintRightBorder
		{
			get {return txtTime.PaintRightBorder;}
			set 
			{
				txtTime.PaintRightBorder = value;
			}
		}

        [DefaultValue(true)]
		public bool PaintLeftBorder
		{
			get {return paintleftborder;}
			set 
			{
				// The text box only gets the flag while the tick box panel is hidden, since then
				// its left edge is the control's left edge. OnPaint reads the stored flag for the
				// outer border.
				paintleftborder = value;
				if(!ShowNullable)
				{
					txtTime.PaintLeftBorder = value;
				}
			}
		}

		public bool ShowSeconds
		{
			get {return showseconds;}
			set
			{
				if(showseconds!=value)
				{
					// Redraws so the text switches between HH:mm:ss and HH:mm; the stored base
					// value keeps seconds either way.
					showseconds = value;
					UpdateDisplay();
				}
			}
		}

		/// <summary>
		/// Length of the shown text, 8 for HH:mm:ss and 5 for HH:mm. It bounds forward navigation
		/// and tells TimeSelectionEdit how many digits a field has lost.
		/// </summary>
		private int TimeLength
		{
			get
			{
				if(ShowSeconds)
				{
					return 8;
				}
				else
				{
					return 5;
				}
			}
		}

		[DefaultValue(true)]
		public bool ShowBorder
		{
			get {return showBorder;}
			set 
			{ 
				if(showBorder != value)
				{
					showBorder = value;
					txtTime.ShowBorder = value;
					Invalidate();
				}
			}
		}

		private void SetReadOnly(bool ro)
		{
			bool enabled = !ro;
			txtTime.ReadOnly = ro;
			btnTimeDown.ReadOnly = ro;
			btnTimeUp.ReadOnly = ro;
			chkActive.Enabled = enabled;
		}

		#endregion

        #region Events

		public event rrTimeEventHandler TimeValue_ActivatedFromNull;
		public event rrTimeEventHandler Active_ChangedByUser;

		protected void OnTimeValue_ActivatedFromNull(EventArgs e)
		{
			if (TimeValue_ActivatedFromNull != null)
			{
				TimeValue_ActivatedFromNull( this, e );
			}

		}

		protected void OnActive_ChangedByUser(EventArgs e)
		{
			if (Active_ChangedByUser != null)
			{
				Active_ChangedByUser( this, e );
			}

		}

		#endregion

        #region Variables

		/// <summary>
		/// Start position and current width of each field in the text. Width 2 means untouched, and
		/// 1 means the first digit of a new entry has been typed. UpdateDisplay resets all of them
		/// whenever a time is shown.
		/// </summary>
		private int HourTextLength = 2;
		private int MinuteTextLength = 2;
		private int MinuteTextStart = 3;
		private int SecondTextLength = 2;
		private int SecondTextStart = 6;
		private int HourTextStart  = 0;
		private string SqlFormat = "HH:mm:ss";
		private bool Nullable = true;
		private bool ControlNullable = true;
		/// <summary>
		/// Last time held, starting at midnight. It is kept while the control is null, so ticking
		/// the box or typing a digit brings it back.
		/// </summary>
		private DateTime TimeValue = new DateTime(2003,1,1,0,0,0);
		private bool TimeNull = true;
		private bool paintleftborder = true;
		private bool showseconds = true;
		private bool showBorder = true;
		/// <summary>
		/// True from the first typed digit of a field until the text is parsed and redrawn.
		/// </summary>
		private bool TimeEditing = false;

        #endregion

        #region Methods

		private void chkActive_CheckedChanged(object sender, System.EventArgs e)
		{
			SetNullState();
		}

		private void txtTime_Click(object sender, System.EventArgs e)
		{
			TimeSelection();
		}

		private void txtTime_DoubleClick(object sender, System.EventArgs e)
		{
			TimeSelection();
		}

		private void txtTime_Leave(object sender, System.EventArgs e)
		{
			TimeEditingForceEnd();
		}

		private void rrTime_Leave(object sender, System.EventArgs e)
		{
			TimeEditingForceEnd();
		}

		private void btnTimeUp_Click(object sender, System.EventArgs e)
		{
			TimeUpDown(true);
		}

		private void btnTimeDown_Click(object sender, System.EventArgs e)
		{
			TimeUpDown(false);
		}

		private void SetEnabled()
		{
			// The tick box follows the control's enabled state. The text box is enabled only when
			// the control is enabled and the box is ticked.
			chkActive.Enabled = this.Enabled;
			if (this.Enabled)
			{
				txtTime.Enabled = chkActive.Checked;
			}
			else
			{
				txtTime.Enabled = false;
			}
		}

		private void SetNullState()
		{
			// Ticking reuses the last held time rather than what is on screen; unticking clears
			// the value to DBNull.
			if(chkActive.Checked)
			{
				string s = TimeValue.ToString("HH:mm:ss");
				Value = s;
			}
			else
			{
				Value = DBNull.Value;
			}
		}

		private void ChangeTime(DateTime newTime)
		{
			string s = newTime.ToString("HH:mm:ss");
			Value = s;
		}

		/// <summary>
		/// Steps the field under the caret by one hour, minute or second with DateTime arithmetic,
		/// and only the time of day is kept: 23:15:00 plus one hour shows as 00:15:00. Text that
		/// won't parse, such as the empty text of a null control, is passed over without error. A
		/// caret not at 0, 3 or 6 stores the time unchanged and puts the selection on the hour.
		/// </summary>
		private void TimeUpDown(bool Add)
		{
			if(ReadOnly)
				return;

			int CashPos = 0;
			try
			{
				int Sign = 1;
				DateTime time = Convert.ToDateTime(txtTime.Text);
				if(!Add)
					Sign = -1;
				if(txtTime.SelectionStart == 0)
				{
					time = time.AddHours(Convert.ToDouble(Sign));
					CashPos = 0;
				}
				else if(txtTime.SelectionStart == 3)
				{
					time = time.AddMinutes(Convert.ToDouble(Sign));
					CashPos = 3;
				}
				else if(txtTime.SelectionStart == 6)
				{
					time = time.AddSeconds(Sign);
					CashPos = 6;
				}
				ChangeTime(time);
			}
			catch
			{}
			finally
			{
				txtTime.SelectionStart = CashPos;
				TimeSelection();
			}
		}

		private void UpdateDisplay()
		{
			// Null shows empty text and returns early. Otherwise the time is drawn in the current
			// format and the field widths and TimeEditing are reset; this reset is how a
			// successful parse ends an entry.
			if(TimeNull)
			{
				txtTime.Text = "";
				return;
			}
			else
			{
				if(ShowSeconds)
				{
					txtTime.Text = TimeValue.ToString("HH:mm:ss");
				}
				else
				{
					txtTime.Text = TimeValue.ToString("HH:mm");
				}
			}
			HourTextLength = 2;
			HourTextStart  = 0;
			MinuteTextLength = 2;
			MinuteTextStart = 3;
			SecondTextLength = 2;
			SecondTextStart = 6;
			TimeEditing = false;
		}

		private void txtTime_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every key is marked handled, so the text box never inserts characters on its own.
			// Digits go to TimeProcessKeyPress, backspace and all other characters are dropped,
			// and read-only drops everything.
			if(!ReadOnly)
			{
				switch(e.KeyChar)
				{
					case(char)8:
					{
						e.Handled = true;
						break;
					}
					case '0':
					{
						e.Handled = TimeProcessKeyPress(0);
						break;
					}
					case '1':
					{
						e.Handled = TimeProcessKeyPress(1);
						break;
					}
					case '2':
					{
						e.Handled = TimeProcessKeyPress(2);
						break;
					}
					case '3':
					{
						e.Handled = TimeProcessKeyPress(3);
						break;
					}
					case '4':
					{
						e.Handled = TimeProcessKeyPress(4);
						break;
					}
					case '5':
					{
						e.Handled = TimeProcessKeyPress(5);
						break;
					}
					case '6':
					{
						e.Handled = TimeProcessKeyPress(6);
						break;
					}
					case '7':
					{
						e.Handled = TimeProcessKeyPress(7);
						break;
					}
					case '8':
					{
						e.Handled = TimeProcessKeyPress(8);
						break;
					}
					case '9':
					{
						e.Handled = TimeProcessKeyPress(9);
						break;
					}
					default:
					{
						e.Handled = true;
						break;
					}
				}
			}
			else
			{
				e.Handled = true;
			}
		}

		private bool TimeProcessKeyPress(int Key)
		{
			// Empty text, as shown for null, is first filled with the last held time so there are
			// fields to type into.
			if(txtTime.Text == string.Empty)
			{
				Value = TimeValue.ToString(SqlFormat);
			}
			// The caret position picks the field; at any other position the digit is ignored. The
			// method always returns true, so the caller swallows the key.
			if(txtTime.SelectionStart == HourTextStart)
			{
				KeyEditHour(Key);
			}
			else if (txtTime.SelectionStart == MinuteTextStart)
			{
				KeyEditMinute(Key);
			}
			else if(txtTime.SelectionStart == SecondTextStart)
			{
				KeyEditSecond(Key);
			}
			return(true);
		}

		/// <summary>
		/// With "09:30:00" and the hour selected, typing 1 replaces "09", giving "1:30:00" and
		/// width 1. Typing 2 then inserts after it, giving "12:30:00", which TimeEditingTryEnd
		/// parses and stores. The returned width 2 moves the selection on to the minutes.
		/// </summary>
		private void KeyEditHour(int Key)
		{
			if(HourTextLength == 2)
			{
				txtTime.SelectionStart = HourTextStart;
				txtTime.SelectionLength = HourTextLength;
				txtTime.SelectedText = Key.ToString();
				HourTextLength = 1;
				txtTime.SelectionStart = HourTextStart;
				txtTime.SelectionLength = HourTextLength;
				TimeEditing = true;
			}
			else
			{
				txtTime.SelectionStart = HourTextStart + 1;
				txtTime.SelectionLength = 0;
				txtTime.SelectedText = Key.ToString();
				HourTextLength = TimeEditingTryEnd(Key);
				if(HourTextLength == 2)
				{
					MoveSelectionForward();
				}
			}
		}

		/// <summary>
		/// Same two-step entry as KeyEditHour, for the minute field at position 3.
		/// </summary>
		private void KeyEditMinute(int Key)
		{
			if(MinuteTextLength == 2)
			{
				txtTime.SelectionStart = MinuteTextStart;
				txtTime.SelectionLength = MinuteTextLength;
				txtTime.SelectedText = Key.ToString();
				MinuteTextLength = 1;
				txtTime.SelectionStart = MinuteTextStart;
				txtTime.SelectionLength = MinuteTextLength;
				TimeEditing = true;
			}
			else
			{
				txtTime.SelectionStart = MinuteTextStart + 1;
				txtTime.SelectionLength = 0;
				txtTime.SelectedText = Key.ToString();
				MinuteTextLength = TimeEditingTryEnd(Key);
				if(MinuteTextLength == 2)
				{
					MoveSelectionForward();
				}
			}
		}

		/// <summary>
		/// Same two-step entry for the second field at position 6.
		/// </summary>
		private void KeyEditSecond(int Key)
		{
			if(SecondTextLength == 2)
			{
				txtTime.SelectionStart = SecondTextStart;
				txtTime.SelectionLength = SecondTextLength;
				txtTime.SelectedText = Key.ToString();
				SecondTextLength = 1;
				txtTime.SelectionStart = SecondTextStart;
				txtTime.SelectionLength = SecondTextLength;
				TimeEditing = true;
			}
			else
			{
				txtTime.SelectionStart = SecondTextStart + 1;
				txtTime.SelectionLength = 0;
				txtTime.SelectedText = Key.ToString();
				SecondTextLength = TimeEditingTryEnd(Key);
				if(SecondTextLength == 2)
				{
					MoveSelectionForward();
				}
			}
		}

		/// <summary>
		/// Commits an unfinished entry, for example "1:30:00" left after one hour digit, which
		/// parses as 01:30:00 and is stored through ChangeTime. If the edit flag is still set
		/// afterwards because the change did not take, the stored time is redrawn. Text that won't
		/// parse is replaced by the stored time. Either way the field at the old caret is selected
		/// again.
		/// </summary>
		private void TimeEditingForceEnd()
		{
			if(TimeEditing)
			{
				int CashPos = txtTime.SelectionStart;
				try
				{
					DateTime time = Convert.ToDateTime(txtTime.Text);
					ChangeTime(time);
					if(TimeEditing)
					{
						UpdateDisplay();
					}
				}
				catch
				{
					UpdateDisplay();
				}
				finally
				{
					txtTime.SelectionStart = CashPos;
					TimeSelection();
				}
			}
		}

		/// <summary>
		/// Tries to finish a field after its second digit and returns the field's new width, or 0
		/// when no entry is in progress. Parseable text is stored and redrawn, giving width 2. If
		/// parsing fails, say hour 9 then 9 giving "99:30:00", the field is overwritten with just
		/// the new digit, "9:30:00". The width then comes back as 1, so the next digit is again
		/// appended.
		/// </summary>
		private int TimeEditingTryEnd(int Key)
		{
			int length = 0;
			if(TimeEditing)
			{
				int CashPos = txtTime.SelectionStart;
				try
				{
					DateTime time = Convert.ToDateTime(txtTime.Text);
					ChangeTime(time);
				}
				catch
				{
					txtTime.SelectionStart = CashPos;
					TimeSelectionEdit();
					txtTime.SelectedText = Key.ToString();
				}
				finally
				{
					txtTime.SelectionStart = CashPos;
					TimeSelectionEdit();
					length = txtTime.SelectedText.Length;
				}
			}
			return(length);
		}

		private void TimeSelectionEdit()
		{
			// Selects the field around the caret, shortened by however many characters the text
			// falls below its full length. With seconds shown, "9:30:00" is 7 long, so the hour
			// selection is 2 - 1 = 1 character.
			int length = TimeLength - txtTime.Text.Length;
			if(txtTime.SelectionStart<=2) //Hour
			{
				txtTime.SelectionStart = 0;
				txtTime.SelectionLength = 2 - length;
			}
			else if(txtTime.SelectionStart<=5) //Minute
			{
				txtTime.SelectionStart = 3;
				txtTime.SelectionLength = 2 - length;
			}
			else //Second
			{
				txtTime.SelectionStart = 6;
				txtTime.SelectionLength = 2 - length;
			}
		}

		private void TimeSelection()
		{
			// Ends any pending entry first, then snaps the selection to the whole field containing
			// the caret using the tracked widths. Positions up to 2 count as hour and up to 5 as
			// minute.
			TimeEditingForceEnd();
			if(txtTime.SelectionStart<=2) //Hour
			{
				txtTime.SelectionStart = 0;
				txtTime.SelectionLength = HourTextLength;
			} 
			else if(txtTime.SelectionStart<=5) //Minute
			{
				txtTime.SelectionStart = 3;
				txtTime.SelectionLength = MinuteTextLength;
			}
			else //Second
			{
				txtTime.SelectionStart = 6;
				txtTime.SelectionLength = SecondTextLength;
			}
		}
		
		private void txtTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keys this control acts on are marked handled. Any other key, and every key while
			// read-only, is passed on through OnKeyDown so handlers on the control see it. Delete
			// clears the value, and Space toggles the tick box and raises Active_ChangedByUser, in
			// both cases only when nulls are allowed.
			bool BubbleKeyDown = false;
			if(!ReadOnly)
			{
				BubbleKeyDown = true;
				switch(e.KeyCode)
				{
					case Keys.Left:
					{
						MoveSelectionBack();
						break;
					}
					case Keys.Right:
					{
						MoveSelectionForward();
						break;
					}
					case Keys.Up:
					{
						TimeUpDown(true);
						break;
					}
					case Keys.Down:
					{
						TimeUpDown(false);
						break;
					}
					case Keys.Delete:
					{
						if(AllowNullable)
						{
							Value = DBNull.Value;
						}
						break;
					}
					case Keys.Space:
					{
						if(AllowNullable)
						{
							bool BubbleUp = true;
							if(chkActive.Checked)
							{
								BubbleUp = false;
							}
							chkActive.Checked = BubbleUp;
							OnActive_ChangedByUser(new System.EventArgs() );
						}
						break;
					}
					case Keys.End:
					case Keys.Home:
					case Keys.PageDown:
					case Keys.PageUp:
					default:
					{
						BubbleKeyDown = false;
						break;
					}
				}//End Switch
			}
			e.Handled = BubbleKeyDown;
			if(!e.Handled)
			{
				OnKeyDown(e);
			}
		}

		private void MoveSelectionBack()
		{
			// Moves to the previous field, wrapping from the hour (0 - 3 is below zero) to
			// position 6.
			int pos = txtTime.SelectionStart - 3;
			if(pos<0)
			{
				txtTime.SelectionStart = 6;
			}
			else
			{
				txtTime.SelectionStart = pos;
			}
			TimeSelection();
		}

		private void MoveSelectionForward()
		{
			// Moves to the next field and wraps to the hour once past TimeLength. With seconds
			// hidden, 3 + 3 = 6 exceeds 5, so the minutes go back to the hour; with seconds shown,
			// 6 + 3 = 9 exceeds 8.
			int pos = txtTime.SelectionStart + 3;
			if(pos>TimeLength)
			{
				txtTime.SelectionStart = 0;
			}
			else
			{
				txtTime.SelectionStart = pos;
			}
			TimeSelection();
		}

		#region Overides

		public override void FormatControl(RRColumnDetails rrColDetails, SqlConnection sqlCon)
		{
			// The tick box and the null rule follow the column's null rule before the base formatting runs.
			ShowNullable = rrColDetails.AllowNull;
			Nullable = rrColDetails.AllowNull;
			base.FormatControl (rrColDetails, sqlCon);
		}

		public override bool SetToDefaultValue(object DefaultValue, SqlConnection sqlCon)
		{
			// A given default goes through Defaults.GetDateDefault with the connection, while null
			// or DBNull makes the control null. Returns true in every case.
			if(DefaultValue != null && DefaultValue!=System.DBNull.Value)
			{
				Value = Defaults.GetDateDefault(DefaultValue, sqlCon);
			}
			else
			{
				Value = System.DBNull.Value;
			}
			return(true);
		}

		public override void SetToolTip(string tip)
		{
			// Clears everything on the shared tool tip, then gives each child the same text; the
			// text box sets its own.
			this.tooltip.RemoveAll();
			this.txtTime.SetToolTip(tip);
			this.tooltip.SetToolTip(this.chkActive,tip);
			this.tooltip.SetToolTip(this.btnTimeUp,tip);
			this.tooltip.SetToolTip(this.btnTimeDown, tip);
		}
		#endregion

		#region Arrows 
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);

			// The outer border is drawn only while the arrow buttons are shown, in the warning
			// colour while a validation warning is on. The left edge is drawn only when
			// PaintLeftBorder is set.
			if(ShowButton && Width>0 && Height>0)
			{
				Pen BorderPen;
				if(ShowValidationWarning)
				{
					BorderPen = new Pen(evsaNorettings.WarningControlBorder);
				}
				else
				{
					BorderPen = new Pen(evsaNorettings.DefaultControlBorder);
				}

				int BorderBottom = Height-1;
				int BorderRight = Width-1;

				e.Graphics.DrawLine(BorderPen, 0,0, BorderRight, 0); //top border

				if(Convert.ToBoolean(PaintLeftBorder))
				{
					e.Graphics.DrawLine(BorderPen, 0,0, 0, BorderBottom); //Left border
				}

				e.Graphics.DrawLine(BorderPen, BorderRight,0, BorderRight, BorderBottom); //Right border
				e.Graphics.DrawLine(BorderPen, 0, BorderBottom, BorderRight, BorderBottom); // Bottom border
			}
		}
        #endregion

		private void txtTime_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mouse, focus and key events from the children are raised again as this control's
			// own, so handlers attached to the control see them.
			OnMouseUp (e);
		}

		public override void SetContextMenu(System.Windows.Forms.ContextMenu menu)
		{
			// The menu is set on the control itself, on the text box, and then through the base.
			ContextMenu = menu;
			this.txtTime.SetContextMenu(menu);
			base.SetContextMenu (menu);
		}

		private void txtTime_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			OnMouseDown (e);
		}

		private void txtTime_GotFocus(object sender, System.EventArgs e)
		{
			OnGotFocus (e);
		}

		private void txtTime_LostFocus(object sender, System.EventArgs e)
		{
			OnLostFocus (e);
		}

		private void btnTimeUp_GotFocus(object sender, System.EventArgs e)
		{
			OnGotFocus(e);
		}

		private void btnTimeUp_LostFocus(object sender, System.EventArgs e)
		{
			OnLostFocus(e);
		}

		private void btnTimeDown_GotFocus(object sender, System.EventArgs e)
		{
			OnGotFocus(e);
		}

		private void btnTimeDown_LostFocus(object sender, System.EventArgs e)
		{
			OnLostFocus(e);
		}

        #region Validation Warning

        public override bool ShowValidationWarning
        {
            get
            {
                return base.ShowValidationWarning;
            }
            set
            {
                // Passes the warning on to the text box so it shows it too.
                base.ShowValidationWarning = value;
                this.txtTime.ShowValidationWarning = value;
            }
        }

        #endregion

        private void btnTimeDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void btnTimeUp_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        #endregion
    }
}
