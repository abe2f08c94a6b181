/*
 * Combines a date editor, a time editor and a null checkbox into one control whose Value is either
 * DBNull or a string made of the date text and the time text joined by a space. Setting Value
 * first raises the before-change event. If that is not cancelled, SetDisplay pushes the value into
 * both editors and the checkbox, and CalculateValue then rebuilds the stored value from the
 * editors. Edits made in either child editor, or a click on the checkbox, go back through the
 * Value setter. The bValueBeingSet flag stops the child ValueChanged handlers from re-entering
 * that setter while SetDisplay writes to them. Mouse and key events from the child editors are
 * re-raised as this control's own events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Controls.DateTimeCtrl
{
	[Obsolete("This rrDateTime is obsolete; use System.Windows.Forms.DateTimePicker instead")]
	public class rrDateTime : rrControl
	{
		#region Declarations
		private bool shownullable = true;
		private bool alwayshidenullable = false;
		private System.Windows.Forms.CheckBox chkActive;
		private System.ComponentModel.Container components = null;
		private bool spacecontrols = true;
		/// <summary>
		/// True only while SetDisplay is writing into the child editors. rrDate1_ValueChanged and
		/// rrTime1_ValueChanged check it so they do not recompute Value in the middle of that
		/// write.
		/// </summary>
		private bool bValueBeingSet = false;
		#endregion

		#region value,datetimetype, timeposition

		public override object Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				// When the before-change handler cancels, the editors are reset to show the stored
				// base value, so the screen does not drift from Value. BeforeValueChangeEventRun
				// is cleared after either branch.
				if (base.Value != value)
				{
					System.ComponentModel.CancelEventArgs e = new CancelEventArgs();
					OnBeforeValueChanged(this, e, value);
					if (!e.Cancel)
					{
						SetDisplay(value);
						base.Value = CalculateValue();
					}
					else
					{
						SetDisplay(base.Value);				
					}
					BeforeValueChangeEventRun = false;

				}
			}
		}
	
		/// <summary>
		/// Right matches the designer layout, which docks rrTime1 to the right with rrDate1 filling
		/// the rest.
		/// </summary>
		TimePositions timeposition = TimePositions.Right;
		[DefaultValue(TimePositions.Right)]
		public TimePositions TimePosition
		{
			get{return timeposition;}
			set
			{
				if (timeposition != value)
				{
					timeposition = value;
					SetTimeControlPosition(value);
				}
			}
		}

		[DefaultValue(true)]
		public bool SpaceControls
		{
			get{return spacecontrols;}
			set
			{
				if (spacecontrols != value)
				{
					spacecontrols = value;
					SetTimeControlPosition(TimePosition);
				}
			}
		}

	
		private void SetDisplay(object oDT)
		{
			bValueBeingSet = true;
			// Both DBNull and any value whose text is empty count as null. Either way, both
			// editors are cleared and the checkbox is unchecked.
			if (oDT == System.DBNull.Value || oDT.ToString() == string.Empty )
			{
				rrDate1.Value = System.DBNull.Value;
				rrTime1.Value = System.DBNull.Value;
				// The checkbox is only written when its state really changes, because each change
				// raises chkActive_CheckedChanged, which goes through SetNullState and back into
				// the Value setter.
				if (chkActive.Checked)
				{
					chkActive.Checked = false;
				}
			}
			else
			{
				// The same object goes to both editors; each one takes the part it shows.
				rrDate1.Value=oDT;
				rrTime1.Value=oDT;	
				if (!chkActive.Checked)
				{
					chkActive.Checked = true;
				}
			}
			bValueBeingSet = false;
		}

		/// <summary>
		/// When the control is checked, date text D and time text T give the string "D T". When it
		/// is unchecked, the result is DBNull whatever the editors hold.
		/// </summary>
		private object CalculateValue()
		{
			if (chkActive.Checked)
			{
				return rrDate1.Value.ToString() + " " + rrTime1.Value.ToString();
			}
			else
			{
				return System.DBNull.Value;
			}
		}


		[DefaultValue(true)]
		public virtual bool ShowNullable
		{
			get{return shownullable;}
			set
			{
				if (shownullable != value)
				{
					shownullable = value;		
					// The editors' AllowNullable always follows the new value, but the null
					// panel's visibility is forced off while AlwaysHideNullable is set.
					this.rrDate1.AllowNullable = value;
					this.rrTime1.AllowNullable = value;
					if (AlwaysHideNullable)
					{
						this.panNull.Visible = false;
					}
					else
					{
						this.panNull.Visible = value;
					}
					OnShowNullableChanged(new EventArgs());
				}
			}
		}

		[DefaultValue(false)]
		public override bool ReadOnly
		{
			get{return base.ReadOnly;}	
			set
			{
				if (base.ReadOnly != value)
				{
					// The child editors and the checkbox are updated before the base flag is
					// stored.
					SetReadOnly(value);
					base.ReadOnly = value;
				}
			}
		}

		[DefaultValue(false)]
		public bool AlwaysHideNullable
		{
			get{return alwayshidenullable;}
			set
			{
				if (alwayshidenullable != value)
				{
					alwayshidenullable = value;
					// Turning this on forces ShowNullable off. Turning it off again does not
					// restore ShowNullable.
					if (alwayshidenullable)
					{
						ShowNullable = false;
					}
				}
			}
		}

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

		public int Gap
		{
			// The width of the spacer panel between the date and time editors. The spacer is only
			// visible while the time editor is docked to the right.
			get{return this.panGap.Width;}
			set{this.panGap.Width = value;}
		}

		public event EventHandler ShowNullableChanged;

		protected void OnShowNullableChanged(EventArgs e)
		{
			if (ShowNullableChanged != null)
			{
				ShowNullableChanged(this, e);
			}
		}

		private void SetReadOnly(bool ro)
		{
			bool enabled = true;
			if (ro)
			{
				enabled = false;
			}
			rrDate1.ReadOnly = ro;
			rrTime1.ReadOnly = ro;
			// While read-only, the checkbox is disabled so the null state cannot be toggled.
			chkActive.Enabled = enabled;
		}


		#endregion

		#region Constructors

		public rrDateTime()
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
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
#endregion

		#region Component Designer generated code
		#region components

		protected internal VelvoVex.Controls.DateTimeCtrl.rrDate rrDate1;
		protected internal VelvoVex.Controls.DateTimeCtrl.rrTime rrTime1;
		/// <summary>
		/// Holds chkActive docked on the left. Hiding it removes the null checkbox from view.
		/// </summary>
		private System.Windows.Forms.Panel panNull;
		private System.Windows.Forms.Panel panGap;
		#endregion
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(rrDateTime));
			this.chkActive = new System.Windows.Forms.CheckBox();
			this.rrDate1 = new rrDate();
			this.rrTime1 = new rrTime();
			this.panNull = new System.Windows.Forms.Panel();
			this.panGap = new System.Windows.Forms.Panel();
			this.panNull.SuspendLayout();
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
			// rrDate1
			// 
			this.rrDate1.AllowNullable = true;
			this.rrDate1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rrDate1.Location = new System.Drawing.Point(16, 0);
			this.rrDate1.Name = "rrDate1";
			this.rrDate1.NullableControlled = false;
			this.rrDate1.ShowNullable = false;
			this.rrDate1.Size = new System.Drawing.Size(80, 20);
			this.rrDate1.TabIndex = 10;
			this.rrDate1.Value = ((object)(resources.GetObject("rrDate1.Value")));
			this.rrDate1.DateValue_ActivatedFromNull += new VelvoVex.Controls.DateTimeCtrl.rrDateEventHandler(this.rrDate1_DateValue_ActivatedFromNull);
			this.rrDate1.Active_ChangedByUser += new VelvoVex.Controls.DateTimeCtrl.rrDateEventHandler(this.rrDate1_Active_ChangedByUser);
			this.rrDate1.ValueChanged += new System.EventHandler(this.rrDate1_ValueChanged);
			this.rrDate1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rrDate1_MouseUp);
			this.rrDate1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rrDate1_MouseDown);
			this.rrDate1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rrDate1_KeyDown);
			// 
			// rrTime1
			// 
			this.rrTime1.Dock = System.Windows.Forms.DockStyle.Right;
			this.rrTime1.Location = new System.Drawing.Point(104, 0);
			this.rrTime1.Name = "rrTime1";
			this.rrTime1.NullableControlled = false;
			this.rrTime1.ShowNullable = false;
			this.rrTime1.Size = new System.Drawing.Size(80, 20);
			this.rrTime1.TabIndex = 11;
			this.rrTime1.Value = ((object)(resources.GetObject("rrTime1.Value")));
			this.rrTime1.Active_ChangedByUser += new VelvoVex.Controls.DateTimeCtrl.rrTimeEventHandler(this.rrTime1_Active_ChangedByUser);
			this.rrTime1.TimeValue_ActivatedFromNull += new VelvoVex.Controls.DateTimeCtrl.rrTimeEventHandler(this.rrTime1_TimeValue_ActivatedFromNull);
			this.rrTime1.ValueChanged += new System.EventHandler(this.rrTime1_ValueChanged);
			this.rrTime1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rrTime1_MouseUp);
			this.rrTime1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rrTime1_MouseDown);
			this.rrTime1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rrTime1_KeyDown);
			// 
			// panNull
			// 
			this.panNull.BackColor = System.Drawing.Color.Transparent;
			this.panNull.Controls.Add(this.chkActive);
			this.panNull.Dock = System.Windows.Forms.DockStyle.Left;
			this.panNull.Location = new System.Drawing.Point(0, 0);
			this.panNull.Name = "panNull";
			this.panNull.Size = new System.Drawing.Size(16, 20);
			this.panNull.TabIndex = 12;
			// 
			// panGap
			// 
			this.panGap.Dock = System.Windows.Forms.DockStyle.Right;
			this.panGap.Location = new System.Drawing.Point(96, 0);
			this.panGap.Name = "panGap";
			this.panGap.Size = new System.Drawing.Size(8, 20);
			this.panGap.TabIndex = 13;
			// 
			// rrDateTime
			// 
			this.Controls.Add(this.rrDate1);
			this.Controls.Add(this.panGap);
			this.Controls.Add(this.panNull);
			this.Controls.Add(this.rrTime1);
			this.Name = "rrDateTime";
			this.Size = new System.Drawing.Size(184, 20);
			this.EnabledChanged += new System.EventHandler(this.rrDateTime_EnabledChanged);
			this.panNull.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		#region Amendment Handlers

		private void chkActive_CheckedChanged(object sender, System.EventArgs e)
		{
			// Every change of the checkbox, whether by the user or by code, is turned into a new
			// Value through SetNullState.
			SetNullState();		
		}

		private void rrDateTime_EnabledChanged(object sender, System.EventArgs e)
		{
			SetEnabled();
		}

		/// <summary>
		/// Typing into an empty date or time editor switches the whole control on.
		/// </summary>
		private void rrDate1_DateValue_ActivatedFromNull(object sender, EventArgs e)
		{
			chkActive.Checked = true;
		}

		private void rrTime1_TimeValue_ActivatedFromNull(object sender, EventArgs e)
		{
			chkActive.Checked = true;
		}

		private void rrDate1_Active_ChangedByUser(object sender, EventArgs e)
		{
			// Keeps the shared checkbox in step with a child's own active flag. It is compared
			// first so no redundant CheckedChanged is raised.
			if (chkActive.Checked != rrDate1.Checked)
			{
				chkActive.Checked = rrDate1.Checked;
			}
		}

		private void rrTime1_Active_ChangedByUser(object sender, EventArgs e)
		{
			if (chkActive.Checked != rrTime1.Checked)
			{
				chkActive.Checked = rrTime1.Checked;
			}
		}

		#endregion

		#region Private Helper Methods

		/// <summary>
		/// Runs on EnabledChanged. When the control is enabled, the editors are enabled only if the
		/// checkbox is checked; when it is disabled, everything is disabled.
		/// </summary>
		private void SetEnabled()
		{
			chkActive.Enabled = this.Enabled;
			if (this.Enabled)
			{	
				rrDate1.Enabled = chkActive.Checked;
				rrTime1.Enabled = chkActive.Checked;
			}
			else
			{
				//checkbox disabled
				rrDate1.Enabled = false;
				rrTime1.Enabled = false;
			}
		}

		private void SetNullState()
		{
			// Builds the value from the children's GetDateValue and GetTimeValue joined with a
			// space. Because it goes through the Value setter, the before-change event can still
			// cancel it.
			if (chkActive.Checked)
			{
				string DateTime = rrDate1.GetDateValue + " " + rrTime1.GetTimeValue;
				this.Value = DateTime;
			}
			else
			{
				this.Value = System.DBNull.Value;
			}
		}
		#endregion

		#region Control Specifics

		public override void SetToolTip(string tip)
		{
			rrDate1.SetToolTip(tip);
			rrTime1.SetToolTip(tip);
			// A new ToolTip is created for the checkbox on each call.
			ToolTip tTip = new ToolTip();
			tTip.SetToolTip(this.chkActive,tip);
		}
		#endregion 

		public override bool SetToDefaultValue(object DefaultValue, SqlConnection sqlCon)
		{
			// A null or DBNull default clears the control. Any other default is resolved through
			// Defaults.GetDateDefault with the given connection. The method always returns true.
			if (DefaultValue != null && DefaultValue != System.DBNull.Value)
			{	
				this.Value = Defaults.GetDateDefault(DefaultValue, sqlCon);
			}
			else
			{
				this.Value = System.DBNull.Value;
			}

			return true;
		}

		public override void FormatControl(RRColumnDetails rrColDetails, SqlConnection sqlCon)
		{
            // Whether the column allows nulls decides if the null checkbox is offered. This is set
            // before the base formatting runs.
            ShowNullable = rrColDetails.AllowNull;
			base.FormatControl (rrColDetails, sqlCon);
		}

		#region Date & Time tricky handlers

		private void rrDate1_ValueChanged(object sender, System.EventArgs e)
		{
			if (!bValueBeingSet)
			{
				// If a child editor was switched off, the whole control is unchecked first. That
				// route already sets DBNull, and CalculateValue then confirms it.
				if (!rrDate1.Checked)
				{
					this.Checked = false;
				}
				this.Value = CalculateValue();
			}
		}

		private void rrTime1_ValueChanged(object sender, System.EventArgs e)
		{
			if (!bValueBeingSet)
			{
				if (!rrTime1.Checked)
				{
					this.Checked = false;
				}
				this.Value = CalculateValue();
			}
		}

		private void SetTimeControlPosition (TimePositions tp)
		{
			// Right docks the time editor on the right, shows the gap and lets the date fill.
			// Bottom hides the gap and stacks the date editor above the time editor. Any other
			// value leaves the layout as it is.
			switch (tp)
			{
				case TimePositions.Right:
					rrTime1.Dock = DockStyle.Right;
					panGap.Visible = true;
					rrDate1.Dock = DockStyle.Fill;
					break;
				case TimePositions.Bottom:
					panGap.Visible = false;
					rrTime1.Dock = DockStyle.Bottom;
					rrDate1.Dock = DockStyle.Top;
					break;

			}
 
		}

		#endregion

		#region Draw Border
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// chkActive.Visible is false while its panel is hidden, so the border is drawn only
			// when the null checkbox is shown. It is drawn at Width-1 and Height-1 so it stays
			// inside the client area.
			if (this.Width > 0 & this.Height > 0 && chkActive.Visible)
			{               
				Pen p = new Pen(Color.FromArgb(127,157,185), 1);
				int bottomOfControl = this.Height-1;
				int sideOfControl = this.Width-1;
				e.Graphics.DrawLine(p, 0, 0, sideOfControl, 0);
				e.Graphics.DrawLine(p, 0, 0, 0, bottomOfControl);
				e.Graphics.DrawLine(p, sideOfControl, 1, sideOfControl, bottomOfControl);
				e.Graphics.DrawLine(p, 1, bottomOfControl, sideOfControl, bottomOfControl);
			}
		}
		#endregion

		#region Mouse Up Overrides

		private void rrDate1_MouseUp(object sender, MouseEventArgs e)
		{
			// Date editor coordinates are passed on unchanged.
			this.OnMouseUp(e);
		}

		private void rrTime1_MouseUp(object sender, MouseEventArgs e)
		{
			MouseEventArgs arg;
			// Converts to this control's coordinates; for example, a click at (5,3) in a time
			// editor located at (104,0) is raised as (109,3).
			Point p = new Point(e.X + this.rrTime1.Location.X, e.Y + this.rrTime1.Location.Y);
			arg = new MouseEventArgs(e.Button, e.Clicks, p.X , p.Y, e.Delta);
			this.OnMouseUp(arg);
		}

		
		public override void SetContextMenu(ContextMenu menu)
		{
			// The menu is set on this control and on both editors, so a right-click anywhere shows
			// it.
			this.ContextMenu = menu;
			this.rrDate1.SetContextMenu(menu);
            this.rrTime1.SetContextMenu(menu);
            base.SetContextMenu (menu);

		}

		private void rrDate1_MouseDown(object sender, MouseEventArgs e)
		{
			this.OnMouseDown(e);
		}

		private void rrTime1_MouseDown(object sender, MouseEventArgs e)
		{
			MouseEventArgs arg;
			Point p = new Point(e.X + this.rrTime1.Location.X, e.Y + this.rrTime1.Location.Y);
			arg = new MouseEventArgs(e.Button, e.Clicks, p.X , p.Y, e.Delta);
			this.OnMouseDown(arg);
		}


		#endregion

		#region key down events

		private void rrDate1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key presses in either editor are raised as this control's KeyDown, so handlers
			// attached to the composite see them.
			OnKeyDown(e);
		}

		private void rrTime1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			OnKeyDown(e);
		}

		#endregion

	}
}
