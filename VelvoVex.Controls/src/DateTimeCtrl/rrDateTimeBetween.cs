/*
 * Shows two rrDateTime editors as a from/to range, with one shared null checkbox between them and
 * a context menu of preset time spans. Each editor's ValueChanged handler adjusts the other
 * editor: it clears both when one is emptied, and keeps From no later than To. The validating flag
 * stops those cross-updates, and the checkbox handler, from feeding back into each other. Presets
 * from the menu, or from Ctrl+A, Ctrl+D and Ctrl+M, set only the time parts of both editors. If
 * either editor is read-only, the presets and the checkbox are disabled. An arrow is painted in
 * the space between the editors.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelvoVex.Controls.DateTimeCtrl
{
	public class rrDateTimeBetween : System.Windows.Forms.UserControl
	{
		#region born to labour

		private System.Windows.Forms.ContextMenu ctxmnuBetween;
		private System.Windows.Forms.CheckBox chkActive;

		public rrDateTime rrdtFrom;
		private System.Windows.Forms.MenuItem mnuMorning;
		private System.Windows.Forms.MenuItem mnuAllDay;
		private System.Windows.Forms.MenuItem mnuAfternoon;
		public rrDateTime rrdtTo;

		/// <summary>
		/// Set while one handler is changing the other editor or the checkbox, so the handlers that
		/// this raises do nothing.
		/// </summary>
		private bool validating = false;
		/// <summary>
		/// The preset times are plain strings written straight into the editors' rrTime1.Value.
		/// </summary>
		private string dtMorningFrom = "08:00";
		private string dtMorningTo = "12:00";
		private string dtAllDayFrom = "08:00";
		private string dtAllDayTo = "17:00";
		private string dtAfternoonFrom = "12:00";
		private string dtAfternoonTo = "17:00";

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public rrDateTimeBetween()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(rrDateTimeBetween));
			this.rrdtFrom = new rrDateTime();
			this.ctxmnuBetween = new System.Windows.Forms.ContextMenu();
			this.mnuMorning = new System.Windows.Forms.MenuItem();
			this.mnuAllDay = new System.Windows.Forms.MenuItem();
			this.mnuAfternoon = new System.Windows.Forms.MenuItem();
			this.rrdtTo = new rrDateTime();
			this.chkActive = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// rrdtFrom
			// 
            this.rrdtFrom.AlwaysHideNullable = true;
            this.rrdtFrom.ContextMenu = this.ctxmnuBetween;
            this.rrdtFrom.Gap = 8;
            this.rrdtFrom.Location = new System.Drawing.Point(0, 0);
            this.rrdtFrom.Name = "rrdtFrom";
            this.rrdtFrom.ShowNullable = false;
            this.rrdtFrom.Size = new System.Drawing.Size(80, 44);
            this.rrdtFrom.TabIndex = 0;
            this.rrdtFrom.TimePosition = VelvoVex.Controls.DateTimeCtrl.TimePositions.Bottom;
            this.rrdtFrom.Value = ((object)(resources.GetObject("rrdtFrom.Value")));
            this.rrdtFrom.ShowNullableChanged += new System.EventHandler(this.rrdtFrom_ShowNullableChanged);
            this.rrdtFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rrdtFrom_KeyDown);
            this.rrdtFrom.ValueChanged += new System.EventHandler(this.rrdtFrom_ValueChanged);
            this.rrdtFrom.ReadOnlyChanged += new System.EventHandler(this.rrdtFrom_ReadOnlyChanged);
			// 
			// ctxmnuBetween
			// 
			this.ctxmnuBetween.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.mnuMorning,
														this.mnuAllDay,
														this.mnuAfternoon});
			// 
			// mnuMorning
			// 
			this.mnuMorning.Index = 0;
			this.mnuMorning.Text = "Morning";
			this.mnuMorning.Click += new System.EventHandler(this.mnuMorning_Click);
			// 
			// mnuAllDay
			// 
			this.mnuAllDay.Index = 1;
			this.mnuAllDay.Text = "All Day";
			this.mnuAllDay.Click += new System.EventHandler(this.mnuAllDay_Click);
			// 
			// mnuAfternoon
			// 
			this.mnuAfternoon.Index = 2;
			this.mnuAfternoon.Text = "Afternoon";
			this.mnuAfternoon.Click += new System.EventHandler(this.mnuAfternoon_Click);
			// 
			// rrdtTo
			// 
            this.rrdtTo.AlwaysHideNullable = true;
            this.rrdtTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rrdtTo.ContextMenu = this.ctxmnuBetween;
            this.rrdtTo.Gap = 8;
            this.rrdtTo.Location = new System.Drawing.Point(144, 0);
            this.rrdtTo.Name = "rrdtTo";
            this.rrdtTo.ShowNullable = false;
            this.rrdtTo.Size = new System.Drawing.Size(80, 44);
            this.rrdtTo.TabIndex = 2;
            this.rrdtTo.TimePosition = VelvoVex.Controls.DateTimeCtrl.TimePositions.Bottom;
            this.rrdtTo.Value = ((object)(resources.GetObject("rrdtTo.Value")));
            this.rrdtTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rrdtTo_KeyDown);
            this.rrdtTo.ValueChanged += new System.EventHandler(this.rrdtTo_ValueChanged);
            this.rrdtTo.ReadOnlyChanged += new System.EventHandler(this.rrdtTo_ReadOnlyChanged);
			// 
			// chkActive
			// 
			this.chkActive.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkActive.BackColor = System.Drawing.SystemColors.Control;
			this.chkActive.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkActive.Location = new System.Drawing.Point(104, 16);
			this.chkActive.Name = "chkActive";
			this.chkActive.Size = new System.Drawing.Size(13, 13);
			this.chkActive.TabIndex = 1;
			this.chkActive.TabStop = false;
			this.chkActive.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
			this.chkActive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkActive_KeyDown);
			this.chkActive.CheckedChanged += new System.EventHandler(this.chkActive_CheckedChanged);
			// 
			// rrDateTimeBetween
			// 
			this.ContextMenu = this.ctxmnuBetween;
			this.Controls.Add(this.chkActive);
			this.Controls.Add(this.rrdtTo);
			this.Controls.Add(this.rrdtFrom);
			this.Name = "rrDateTimeBetween";
			this.Size = new System.Drawing.Size(224, 44);
			this.Load += new System.EventHandler(this.rrDateTimeBetween_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rrDateTimeBetween_KeyDown);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region value changed handlers

		private void rrdtFrom_ValueChanged(object sender, System.EventArgs e)
		{
			if (!validating)
			{
				validating = true;
				// Emptying From also empties To. Otherwise, if From is now later than To, To is
				// moved up to equal From; if To was empty it is switched on. Checking chkActive
				// here does not push back, because validating is set.
				if (rrdtFrom.ValueIsEmpty)
				{
					rrdtTo.Value = System.DBNull.Value;
					this.chkActive.Checked = false;
				}
				else
				{
					if (!rrdtTo.ValueIsEmpty)
					{
						DateTime f = Convert.ToDateTime(rrdtFrom.Value);
						DateTime t = Convert.ToDateTime(rrdtTo.Value);
						if (f > t)
						{
							rrdtTo.Value = rrdtFrom.Value;
						}
					}
					else
					{
						rrdtTo.Checked = true;
					}

					this.chkActive.Checked = true;
				}
				validating = false;
			}
		}

		private void rrdtTo_ValueChanged(object sender, System.EventArgs e)
		{
			if (!validating)
			{
				validating = true;
				// The mirror of rrdtFrom_ValueChanged: if To is now earlier than From, From is
				// pulled back to equal To.
				if (rrdtTo.ValueIsEmpty)
				{
					rrdtFrom.Value = System.DBNull.Value;
					this.chkActive.Checked = false;
				}
				else
				{
					if (!rrdtFrom.ValueIsEmpty)
					{
						DateTime f = Convert.ToDateTime(rrdtFrom.Value);
						DateTime t = Convert.ToDateTime(rrdtTo.Value);
						if (t < f)
						{
							rrdtFrom.Value = rrdtTo.Value;
						}
					}
					else
					{
						rrdtFrom.Checked = true;
					}

					this.chkActive.Checked = true;
				}
				validating = false;
			}
		}

		[DefaultValue(true)]
		public bool SpaceControls
		{
			// Reads From only; the setter always writes both editors, so they stay equal.
			get{return this.rrdtFrom.SpaceControls;}
			set
			{
				this.rrdtFrom.SpaceControls = value;
				this.rrdtTo.SpaceControls = value;
			}
		}


		#endregion
		#region
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.Width > 0)
			{
				DrawArrow(e);
			}
		}

		private void DrawArrow(PaintEventArgs e)
		{
			int gap = 3;
			// arrowGap is half the space left between the editors. With Width 224 and Height 44
			// and two editors 80 wide, arrowGap is 32, midx is 112 and midy is 22. The outlined
			// triangle then runs from (83,3) and (83,41) to its tip at (141,22).
			int arrowGap = (Width - rrdtFrom.Width - rrdtTo.Width)/2;
			int midx = Width/2, midy = Height/2;

			Pen p = System.Drawing.Pens.RoyalBlue;
 
			Point p31 = new Point(midx - arrowGap + gap, gap);
			Point p32 = new Point(midx + arrowGap-gap, midy);
			Point p33 = new Point(midx - arrowGap + gap, Height - gap);
			System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(midx - arrowGap + gap, midy), p32, Color.FromArgb(126,153,224), Color.FromArgb(212,225,247));
			Point[] pnts3 = new Point[] {p31, p32, p33};
			e.Graphics.FillPolygon(lgb, pnts3);
			e.Graphics.DrawPolygon(p, pnts3);

			// The second, narrower triangle starts at midx and is filled with the same brush,
			// which is disposed after this fill.
			Point p21 = new Point(midx, gap);
			Point p22 = new Point(midx + arrowGap - gap, midy);
			Point p23 = new Point(midx, Height - gap);
			Point[] pnts2 = new Point[] { p21, p22, p23};
			e.Graphics.FillPolygon(lgb, pnts2);
			lgb.Dispose();

			// The outline runs from partway up the line at midx, over the narrow triangle, and
			// back down. With the numbers above, it starts at (112,12) and ends at (112,31).
			Point p23top = new Point(midx, gap + (midy - gap)/2);
			Point p23bot = new Point(midx, midy + (midy - gap)/2);
			Point [] pnts = new Point[] {p23top, p21, p22, p23, p23bot};
			e.Graphics.DrawLines(p, pnts);
		}

		#endregion
		
		#region Quick Time Buttons

		#region context menu item handlers
		private void mnuMorning_Click(object sender, System.EventArgs e)
		{
			SetTimeToMorning();
		}

		private void mnuAllDay_Click(object sender, System.EventArgs e)
		{
			SetTimeToAllDay();
		}

		private void mnuAfternoon_Click(object sender, System.EventArgs e)
		{
			SetTimeToAfternoon();
		}
		#endregion

		#region set times
		private void SetTimeToAfternoon()
		{
			// Only the time editors of both sides are written; the dates are left as they are.
			rrdtTo.rrTime1.Value = dtAfternoonTo;
			rrdtFrom.rrTime1.Value = dtAfternoonFrom;
		}

		private void SetTimeToMorning()
		{
			rrdtTo.rrTime1.Value = dtMorningTo;
			rrdtFrom.rrTime1.Value = dtMorningFrom;
		}
		private void SetTimeToAllDay()
		{
			rrdtTo.rrTime1.Value = dtAllDayTo;
			rrdtFrom.rrTime1.Value = dtAllDayFrom;
		}
		#endregion
		#endregion

		#region readonly shite

		private void rrdtFrom_ReadOnlyChanged(object sender, System.EventArgs e)
		{
			// Either editor being read-only disables the presets and the checkbox. They are
			// enabled again only when both editors are editable.
			if (rrdtFrom.ReadOnly)
			{
				SetReadonly(true);
			}
			else if(!rrdtTo.ReadOnly)
			{
				SetReadonly(false);
			}		
		}

		private void rrdtTo_ReadOnlyChanged(object sender, System.EventArgs e)
		{
			if (rrdtTo.ReadOnly)
			{
				SetReadonly(true);
			}
			else if(!rrdtFrom.ReadOnly)
			{
				SetReadonly(false);
			}
		}

		private void SetReadonly(bool ro)
		{
			bool enabled = !ro;
			mnuMorning.Enabled = enabled;
			mnuAllDay.Enabled = enabled;
			mnuAfternoon.Enabled = enabled;
			chkActive.Enabled = enabled;
		}

		#endregion

		private void rrdtFrom_ShowNullableChanged(object sender, System.EventArgs e)
		{
			// Both editors always hide their own checkboxes, so this one shared checkbox stands in
			// for them. Its visibility follows From's ShowNullable.
			chkActive.Visible = rrdtFrom.ShowNullable;
		}

		private void chkActive_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!validating)
			{
				validating = true;
				// Applies the shared checkbox to both editors. The validating flag makes their
				// ValueChanged handlers skip the range checks meanwhile.
				this.rrdtFrom.Checked = chkActive.Checked;
				this.rrdtTo.Checked = chkActive.Checked;
				validating = false;
			}
		}

		private void rrDateTimeBetween_Load(object sender, System.EventArgs e)
		{
			// Sets the first visibility, since ShowNullableChanged is raised only when the setting
			// changes.
			chkActive.Visible = rrdtFrom.ShowNullable;
		}

		private void rrDateTimeBetween_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			KeyDown_Shortcut(e);
		}
		private void rrdtTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			KeyDown_Shortcut(e);
		}
		private void rrdtFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			KeyDown_Shortcut(e);
		
		}
		private void chkActive_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			KeyDown_Shortcut(e);
		}

		private void KeyDown_Shortcut(KeyEventArgs e)
		{
			// Ctrl+A sets afternoon, Ctrl+D sets all day and Ctrl+M sets morning. These keys are
			// ignored while either editor is read-only.
			if (e.Control && !rrdtFrom.ReadOnly && !rrdtTo.ReadOnly)
			{
				switch (e.KeyCode)
				{
					case Keys.A:
						SetTimeToAfternoon();
						break;
					case Keys.D:
						SetTimeToAllDay();
						break;
					case Keys.M:
						SetTimeToMorning();
						break;
				}
			}

		}
	}
}
