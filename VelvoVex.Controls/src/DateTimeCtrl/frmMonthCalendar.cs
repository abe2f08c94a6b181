using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelvoVex.Controls.DateTimeCtrl
{
	/// <summary>
	/// Summary description for frmMonthCalendar.
	/// </summary>
	public class frmMonthCalendar : System.Windows.Forms.Form
	{
		#region SelectedDate Event Handling
		/// <summary>
		/// The Event that is raised whenever the passed in DateTime field changes.
		/// </summary>
		public event SelectedDateEventHandler SelectedDate_Changed;

		protected void OnSelectedDate_Changed(EventArgs e)
		{
			if (SelectedDate_Changed != null)
			{
				SelectedDate_Changed(this, e);
			}
		}
		#endregion


		#region Get & Set Date
		/// <summary>
		/// Gets the selection within the Calandar
		/// </summary>
		public System.DateTime GetSelectedDate
		{
			get {return cal.SelectionStart;}
		}

		/// <summary>
		/// Sets the value to display in the Calandar
		/// </summary>
		public System.DateTime SetSelectedDate
		{
			set 
			{
				try
				{
					// SelectionStart throws for dates outside the calendar's range. Such dates
					// fall back to today.
					cal.SelectionStart = value;
				}
				catch
				{
					cal.SelectionStart = DateTime.Today;
				}
			}
		}
		#endregion

		#region Constructor & Variables
		public const int frmHeight = 157;
		public const int frmWidth = 201;
		
		System.DateTime OrignialDate;
		
		private System.Windows.Forms.MonthCalendar cal;
		private System.ComponentModel.Container components = null;
		
		public frmMonthCalendar(System.DateTime DateValue)
		{
			InitializeComponent();

			OrignialDate = DateValue;

			SetSelectedDate = DateValue;

			// The handler is attached after the initial date is set, so construction raises no
			// SelectedDate_Changed.
			cal.DateChanged += new DateRangeEventHandler(this.cal_DateChanged);
		}


		#endregion

		
		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.cal = new System.Windows.Forms.MonthCalendar();
			this.SuspendLayout();
			// 
			// cal
			// 
			this.cal.BackColor = System.Drawing.SystemColors.Window;
			this.cal.Location = new System.Drawing.Point(1, 1);
			this.cal.MaxSelectionCount = 1;
			this.cal.Name = "cal";
			this.cal.TabIndex = 2;
			this.cal.SizeChanged += new System.EventHandler(this.cal_SizeChanged);
			this.cal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cal_KeyDown);
			this.cal.DateSelected += new DateRangeEventHandler(this.cal_DateSelected);
			// 
			// frmMonthCalendar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(180, frmMonthCalendar.frmHeight);
			this.Controls.Add(this.cal);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMonthCalendar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "frmMonthCalendar";
			this.Leave += new System.EventHandler(this.frmMonthCalendar_Leave);
			this.Deactivate += new System.EventHandler(this.frmMonthCalendar_Deactivate);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Events

		/// <summary>
		/// Losing activation closes the pop-up and keeps the chosen date.
		/// </summary>
		private void frmMonthCalendar_Deactivate(object sender, System.EventArgs e)
		{
			ExitOk();
		}

		/// <summary>
		/// Handles the event if the user clicks on it
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cal_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			ExitOk();
		}
		/// <summary>
		/// Handles the event when the user takes focus off this control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmMonthCalendar_Leave(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Handles the event whenthe date is changed i.e.
		/// the clicking of an arrow button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cal_DateChanged(object sender, DateRangeEventArgs e)
		{
			// Every change, including arrow navigation, is passed on at once, so the owner already
			// holds the date when the pop-up hides.
			OnSelectedDate_Changed(e);
		}
		/// <summary>
		/// Handles the event of a key being pressed down
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Escape : 
					ExitCancel();
					break;
				case Keys.F4 : 
					ExitOk();
					break;
				case Keys.Return : 
					ExitOk();
					break;
				case Keys.Space : 
					ExitOk();
					break;
				case Keys.Tab : 
					ExitOk();
					break;
			}
		}

		
		private void ExitCancel()
		{
			// Restores the date the pop-up opened with, then raises the event so the owner takes
			// it back.
			SetSelectedDate = OrignialDate;
			OnSelectedDate_Changed(new System.EventArgs());
			this.Hide();
		}

		private void ExitOk()
		{
			// Only hides: the date was already reported through SelectedDate_Changed, and the
			// instance stays reusable.
			this.Hide();
		}

		private void cal_SizeChanged(object sender, System.EventArgs e)
		{
			ClientSettings.Log.LogEvent("Calender Size Changed!");
			// The form is kept two pixels larger than the calendar each way, leaving room for the
			// one-pixel border drawn in OnPaint.
			int newheight = cal.Height + 2;
			int newwidth = cal.Width + 2;

			ClientSettings.Log.LogEvent("current size = " + this.Size.ToString());

			System.Drawing.Size ClientSize = new Size(newwidth, newheight);

			ClientSettings.Log.LogEvent("setting to = " + ClientSize.ToString());

			this.Size = ClientSize;
				
			ClientSettings.Log.LogEvent("new size = " + this.Size.ToString());
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			int xPos = 0;
			int yPos = 0;

			int width = cal.Height + 1;
			int height = cal.Width + 1;

			Pen BorderPen = System.Drawing.Pens.Black;

			e.Graphics.DrawRectangle(BorderPen,xPos,yPos,height,width); 
		}

		#endregion

		public static int test = 698;
	}
}
