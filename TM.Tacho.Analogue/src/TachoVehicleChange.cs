/*
 * Draws one vehicle entry as a single row of fixed-width columns: registration, start time, start
 * odometer, end odometer and distance. The row works with the TachoVehicleChangeList given by
 * SetVehicleList. On focus it reports itself as current and takes the list's ButtonsEnabled to
 * enable Edit, Insert and Delete. Edit, Insert and the Home, End and Ctrl+Up/Down keys are
 * forwarded to the list. Delete asks for confirmation and then deletes the vehicle; when the
 * vehicle raises Deleted, the row hides itself and raises VehicleDeleted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TM.Tacho.Analogue
{
	/// <summary>
	/// Summary description for TachoVehicleChange.
	/// </summary>
	public class TachoVehicleChange : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Vehicle drawn by this row; while it is null, only the borders are painted.
		/// </summary>
		private TM.Objects.Tacho.AnalogueVehicle aVehicle;
		private System.Windows.Forms.ContextMenu mnuContext;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuInsert;
		/// <summary>
		/// Owning list; with none set, focus leaves every menu item disabled.
		/// </summary>
		private TachoVehicleChangeList tvcList;
		private System.ComponentModel.Container components = null;

		//-----------------------------------------------------------
		internal const int widthVehicle			= 100;
		/// <summary>
		/// Column dividers fall at the running totals of these widths: 100, 170, 280, 390 and 500
		/// pixels.
		/// </summary>
		internal const int widthStartTime		= 70;
		internal const int widthStartOdo		= 110;
		internal const int widthEndOdo			= 110;
		/// <summary>
		/// The distance column reuses the start odometer width of 110 pixels.
		/// </summary>
		internal const int widthDistance		= widthStartOdo;
		
		// Drawing variables
		private bool hasFocus;
		/// <summary>
		/// Records whether the list marked this row as current; SetCurrentContol repaints only when
		/// this value changes.
		/// </summary>
		private bool currentControl;

		/// <summary>
		/// setButtons sets this to the inverse of the list's ButtonsEnabled each time the row gains
		/// focus.
		/// </summary>
		private bool  	readOnly = true;


		//-----------------------------------------------------------------------------------------
		public TachoVehicleChange()
		{
			this.SetStyle(System.Windows.Forms.ControlStyles.FixedHeight, true);
			// Double buffering, with all painting done in WM_PAINT, avoids a separate background
			// erase when focus changes trigger repaints.
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			tachoVehicleChange_SetText();
			this.Cursor = Cursors.Hand;
		}

		//-----------------------------------------------------------------------------------------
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

		//-----------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.mnuContext = new System.Windows.Forms.ContextMenu();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuInsert = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			// 
			// mnuContext
			// 
			this.mnuContext.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuEdit,
																					   this.mnuInsert,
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
			// mnuInsert
			// 
			this.mnuInsert.Enabled = false;
			this.mnuInsert.Index = 1;
			this.mnuInsert.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			this.mnuInsert.Text = "Insert";
			this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Enabled = false;
			this.mnuDelete.Index = 2;
			this.mnuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.mnuDelete.Text = "Delete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// TachoVehicleChange
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ContextMenu = this.mnuContext;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TachoVehicleChange";
			this.Size = new System.Drawing.Size(296, 24);
			this.DoubleClick += new System.EventHandler(this.TachoVehicleChange_DoubleClick);

		}

		//-----------------------------------------------------------------------------------------
		public TM.Objects.Tacho.AnalogueVehicle analogueVehicle
		{
			get {return this.aVehicle;}
		}

		//-----------------------------------------------------------------------------------------
		public void SetAnalogueVehicle(TM.Objects.Tacho.AnalogueVehicle av)
		{
			this.aVehicle = av;
			// A null vehicle is stored without subscribing, which leaves the row blank.
			if (this.aVehicle != null)
				this.aVehicle.Deleted += new EventHandler(aVehicle_Deleted);
		}

		//-----------------------------------------------------------------------------------------
		public void SetVehicleList(TachoVehicleChangeList tvcl)
		{
			this.tvcList = tvcl;
		}


		//-----------------------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// Paint the background if has focus as active control
			if (hasFocus)
			{
				Brush b = Brushes.LightBlue;
				// Focus shows as a light blue fill painted before the borders and text, so they
				// stay on top of it.
				e.Graphics.FillRectangle(b, 0, 0, this.Width, this.Height);
			}

			paintBorder(e.Graphics);
			paintData(e.Graphics);
		}

		//-----------------------------------------------------------------------------------------
		private void paintBorder(Graphics g)
		{
			Pen p = Pens.Navy;
			int x = 0;
			int y = 0;
			int h = this.Height;
			// The bottom line sits at h - 1, the last visible pixel row: y = 23 for the default
			// height of 24.
			int w = this.Width;
			// Paint around control bottom
			g.DrawLine(p, x, h - 1, w, h - 1);
			
			x += widthVehicle;
			g.DrawLine(p, x, y, x, h);
			x += widthStartTime;
			g.DrawLine(p, x, y, x, h);
			x += widthStartOdo;
			g.DrawLine(p, x, y, x, h);
			x += widthEndOdo;
			g.DrawLine(p, x, y, x, h);
			x += widthDistance;
			g.DrawLine(p, x, y, x, h);
		}

		//-----------------------------------------------------------------------------------------
		private void paintData(Graphics g)
		{
			if (aVehicle == null)
				return;
			Brush b = Brushes.Black;
			string s;
			int padding = 2;
			int x = 0;
			int y = 0;
			int h = this.Height;
			Rectangle r;
			StringFormat format = new StringFormat();
			format.Alignment	= StringAlignment.Center;
			int textHeight = (int) g.MeasureString("TEST", this.Font).Height;
			// Centres text vertically: a height of 24 and a measured text height of 13 give y =
			// (24 - 13) / 2 = 5.
			y = (h - textHeight) / 2;
			// Registration
			s = this.aVehicle.Registration;
			g.DrawString(s, this.Font, b, x + padding, y);
			x += widthVehicle;
			// Only the start time is centred in its 70-pixel column; the other values sit 2 pixels
			// inside their columns, at x = 2, 172, 282 and 392.
			r = new Rectangle(x, y, widthStartTime, textHeight);
			s = this.aVehicle.StartTime.ToString("HH:mm");
			g.DrawString(s, this.Font, b, r, format);
			x += widthStartTime;
			s = this.aVehicle.StartOdometer.ToString();
			g.DrawString(s, this.Font, b, x + padding, y);
			x += widthStartOdo;
			s = this.aVehicle.EndOdometer.ToString();
			g.DrawString(s, this.Font, b, x + padding, y);
			x += widthEndOdo;
			s = this.aVehicle.ActualDistance.ToString();
			g.DrawString(s, this.Font, b, x + padding, y);
			x += widthDistance;
		}

		//-----------------------------------------------------------------------------------------
		public void SetCurrentContol(bool setCurrent)
		{
			// Invalidates only on a real change, which avoids needless repaints.
			if (currentControl != setCurrent)
			{
				currentControl = setCurrent;
				this.Invalidate();
			}
		}

		//-----------------------------------------------------------------------------------------
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			hasFocus = true;
			this.Invalidate();
			if (tvcList != null)
			{
				// The row becomes current only when it belongs to a list, and the list is told
				// which row that is.
				this.SetCurrentContol(true);
				tvcList.setCurrentTachoControl(this);
			}
			// Runs even without a list; in that case every menu item ends up disabled.
			setButtons();
		}

		//-----------------------------------------------------------------------------------------
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			hasFocus = false;
			this.Invalidate();
		}

		//-----------------------------------------------------------------------------------------
		private void mnuEdit_Click(object sender, System.EventArgs e)
		{
			if (tvcList != null)
				tvcList.EditEvent();
		}

		//-----------------------------------------------------------------------------------------
		private void mnuInsert_Click(object sender, System.EventArgs e)
		{
			if (tvcList != null)
				tvcList.InsertEvent();
		}

		//-----------------------------------------------------------------------------------------
		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			if (VelvoVex.Controls.MessageBox.rrMessageBox.Show(VelvoVex.Language.GetText("ta.alog.tvc.del.vehq", "Are you sure you want to delete this vehicle?"), 
				VelvoVex.Language.GetText("btn.glob.delveh", "Delete Vehicle"),
				VelvoVex.Controls.MessageBox.Buttons.YesNo)==VelvoVex.Controls.MessageBox.rrDialogResult.Yes)
			{
				// The row is not hidden here; aVehicle_Deleted hides it when the vehicle raises
				// its Deleted event.
				aVehicle.Delete();
			}
		}

		//-----------------------------------------------------------------------------------------
		private void DeleteEvent()
		{
			// Deletes without asking for confirmation and hides the row directly.
			aVehicle.Delete();
			this.Visible = false;
		}
		//-----------------------------------------------------------------------------------------
		private void setButtons()
		{
			bool valid = false;
			if (tvcList != null)
				valid = tvcList.ButtonsEnabled;
			// Set class variable
			readOnly = !valid;
			mnuInsert.Enabled	= valid;
			mnuEdit.Enabled		= valid;
			mnuDelete.Enabled	= valid;
		}

		//-----------------------------------------------------------------------------------------
		#region VehicleDeleted Event
		
		public event EventHandler VehicleDeleted;

		//-----------------------------------------------------------------------------------------
		/// <summary>
		/// Raises the VehicleDeleted event.
		/// </summary>
        protected void OnVehicleDeleted()
		{
			if (VehicleDeleted != null)
				VehicleDeleted(this, new EventArgs());
		}
		#endregion

		//-----------------------------------------------------------------------------------------
		private void aVehicle_Deleted(object sender, EventArgs e)
		{
			// Hides the row before raising VehicleDeleted, so listeners find it already hidden.
			this.Visible = false;
			OnVehicleDeleted();
		}

		//-----------------------------------------------------------------------------------------
		private void TachoVehicleChange_DoubleClick(object sender, EventArgs e)
		{
			// A double-click edits only while Edit is enabled, that is, after focus found the
			// list's buttons enabled.
			if (mnuEdit.Enabled && tvcList != null)
				tvcList.EditEvent();
		}

		//-----------------------------------------------------------------------------------------
		protected override void OnKeyUp(KeyEventArgs e)
		{
			Console.WriteLine("KeyUp   : " + e.KeyCode.ToString());
			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.Home:
					// Without a list these keys do nothing.
					if (tvcList != null)
						tvcList.SelectFirstControl();
					break;
				case System.Windows.Forms.Keys.End:
					if (tvcList != null)
						tvcList.SelectLastControl();
					break;
				case System.Windows.Forms.Keys.Up:
					// Up and Down navigate only while Ctrl is held; plain arrow keys do nothing
					// here.
					if (e.Control && tvcList != null)
						tvcList.SelectFirstControl();
					break;
				case System.Windows.Forms.Keys.Down:
					if (e.Control && tvcList != null)
						tvcList.SelectLastControl();
					break;
			}
			// The base handler runs after navigation, so KeyUp subscribers are notified after the
			// selection has moved.
			base.OnKeyUp (e);
		}

		//-----------------------------------------------------------------------------------------
		private void tachoVehicleChange_SetText()
		{
			// Replaces the designer's menu text with the current language's text, keeping English
			// as fallback.
			this.mnuDelete.Text = VelvoVex.Language.GetText("btn.glob.delete", "Delete");
			this.mnuInsert.Text = VelvoVex.Language.GetText("btn.glob.insert", "Insert");
			this.mnuEdit.Text = VelvoVex.Language.GetText("btn.glob.edit", "Edit");
		}
	}
}
