/*
 * Builds a modal dialog where the user marks which days in a two-month span count as employed for
 * one member code. The constructor loads an EmployMap for the month before and the chosen month,
 * then builds the controls, fills the title and legend, and shows four month calendars. Each
 * calendar is bound to the same map through SetCardEmployMap, and the buttons change Employed
 * flags on the map days those calendars hold. Paging moves the four calendars by one month within
 * the loaded range. The caller reads EmployeeMapSet after the form closes to learn whether Save
 * was pressed.
 */
namespace TM.Tacho.EmploymentMap
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using VelvoVex;
	using TM.Objects.Calendar;
	using TM.Objects.Tacho.EmployMap;
	using TM.Settings;

	public class frmEmployMap : Form
	{
		#region Data Elements
		private Linkage oLk;
		/// <summary>
		/// Day data shared by every calendar on the form; null if nothing was loaded, in which case
		/// SetupForm leaves the calendars unbound.
		/// </summary>
		private EmployMap oEmployMap;

		// the month that the main calendar should be showing
		private DateTime CurrentMonthBeingShown;

		// employee map saved
		private bool m_bEmployeeMapSet = false;

		private Button btnCancel;
		private Button btnSave;
		private EmployMapCalendar ecMain;
		private EmployMapCalendar ecSelectNow;
		private EmployMapCalendar ecSelectPrevious;
		private EmployMapCalendar ecSelectNext;
		private Button btnAddAll;
		private Button btnRemoveAll;
		private Button btnAddNew;
		private Button btnRemoveNew;
		private EmployMapCalendarDay dayEmployedNotFound;
		private EmployMapCalendarDay dayEmployedAndFound;
		private Label lblEmployedNotFound;
		private Label lblEmployedAndFound;
		private Label lblEmployedNotFoundServer;
		private EmployMapCalendarDay dayEmployedNotFoundServer;
		private Label lblEmployedAndFoundServer;
		private EmployMapCalendarDay dayEmployedAndFoundServer;
		private System.ComponentModel.Container components = null;
		private Label lblTitle;
		private Label lblSubTitle;
		#endregion Data Elements

		public frmEmployMap(Linkage link, Int32 lkMemCode, Int32 month, Int32 year)
		{
			oLk = link;
			
			// The loaded range runs from the first of the month before to the last day of the
			// chosen month; for month 3 of 2024 that is 1 February to 31 March.
			DateTime endDate = new DateTime(year, month, 1);
			endDate = endDate.AddMonths(1);
			endDate = endDate.AddDays(-1);

			DateTime startDate = new DateTime(year, month, 1);
			// Day one of the month before the chosen one, so the range always starts on a first of
			// the month.
			startDate = startDate.AddMonths(-1);

			// The map is loaded before InitializeComponent, so SetupForm must allow for a null
			// result, and the grid only ever covers these two months.
			this.oEmployMap = EmployMap.CreateFromServer(oLk.SqlCon, lkMemCode, startDate, endDate);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// 
			// Set the applicaiton icon
			//
			if (ClientSettings.AppIcon != null )
			{
				this.Icon = ClientSettings.AppIcon;
			}

			// SetupForm must follow InitializeComponent because it writes into the labels and
			// calendars created there; UpdateLanguageText then sets the window caption and button
			// texts.
			SetupForm();
			ShowLegend();
			UpdateLanguageText();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The two small calendars at the sides have DaysEnabled false and a Click handler, so they
		/// act as paging links rather than editable months; Cancel carries DialogResult.Cancel and
		/// is also the form's CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			this.ecSelectNow = new EmployMapCalendar();
			this.ecMain = new EmployMapCalendar();
			this.ecSelectPrevious = new EmployMapCalendar();
			this.ecSelectNext = new EmployMapCalendar();
			this.btnCancel = new Button();
			this.btnSave = new Button();
			this.lblTitle = new Label();
			this.lblSubTitle = new Label();
			this.btnAddAll = new Button();
			this.btnRemoveAll = new Button();
			this.btnAddNew = new Button();
			this.btnRemoveNew = new Button();
			this.dayEmployedNotFound = new EmployMapCalendarDay();
			this.dayEmployedAndFound = new EmployMapCalendarDay();
			this.lblEmployedNotFound = new Label();
			this.lblEmployedAndFound = new Label();
			this.lblEmployedNotFoundServer = new Label();
			this.dayEmployedNotFoundServer = new EmployMapCalendarDay();
			this.lblEmployedAndFoundServer = new Label();
			this.dayEmployedAndFoundServer = new EmployMapCalendarDay();
			this.SuspendLayout();
			// 
			// ecSelectNow
			// 
			this.ecSelectNow.BackColor = Color.White;
			this.ecSelectNow.DaysEnabled = true;
			this.ecSelectNow.FixedWeekRows = true;
			this.ecSelectNow.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ecSelectNow.HeaderHeight = 32;
			this.ecSelectNow.Location = new Point(104, 104);
			this.ecSelectNow.MonthLabelFont = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ecSelectNow.Name = "ecSelectNow";
			this.ecSelectNow.ReadOnly = false;
			this.ecSelectNow.ShowNextLink = false;
			this.ecSelectNow.ShowPreviousLink = false;
			this.ecSelectNow.ShowYear = true;
			this.ecSelectNow.Size = new Size(240, 264);
			this.ecSelectNow.TabIndex = 0;
			this.ecSelectNow.WeekDayFont = new Font("Tahoma", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ecSelectNow.WeekDayLabel = WeekDayLabelTypes.Short;
			// 
			// ecMain
			// 
			this.ecMain.BackColor = Color.White;
			this.ecMain.DaysEnabled = true;
			this.ecMain.FixedWeekRows = true;
			this.ecMain.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ecMain.HeaderHeight = 32;
			this.ecMain.Location = new Point(352, 104);
			this.ecMain.MonthLabelFont = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ecMain.Name = "ecMain";
			this.ecMain.ReadOnly = false;
			this.ecMain.ShowNextLink = false;
			this.ecMain.ShowPreviousLink = false;
			this.ecMain.ShowYear = true;
			this.ecMain.Size = new Size(240, 264);
			this.ecMain.TabIndex = 1;
			this.ecMain.WeekDayFont = new Font("Tahoma", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ecMain.WeekDayLabel = WeekDayLabelTypes.Short;
			// 
			// ecSelectPrevious
			// 
			this.ecSelectPrevious.BackColor = Color.White;
			this.ecSelectPrevious.Cursor = Cursors.Hand;
			this.ecSelectPrevious.DaysEnabled = false;
			this.ecSelectPrevious.FixedWeekRows = true;
			this.ecSelectPrevious.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ecSelectPrevious.HeaderHeight = 32;
			this.ecSelectPrevious.Location = new Point(8, 104);
			this.ecSelectPrevious.MonthLabelFont = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ecSelectPrevious.Name = "ecSelectPrevious";
			this.ecSelectPrevious.ReadOnly = false;
			this.ecSelectPrevious.ShowNextLink = false;
			this.ecSelectPrevious.ShowPreviousLink = false;
			this.ecSelectPrevious.ShowYear = false;
			this.ecSelectPrevious.Size = new Size(88, 136);
			this.ecSelectPrevious.TabIndex = 2;
			this.ecSelectPrevious.WeekDayFont = new Font("Tahoma", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ecSelectPrevious.WeekDayLabel = WeekDayLabelTypes.None;
			this.ecSelectPrevious.Click += new System.EventHandler(this.ecSelectPrevious_Click);
			// 
			// ecSelectNext
			// 
			this.ecSelectNext.BackColor = Color.White;
			this.ecSelectNext.Cursor = Cursors.Hand;
			this.ecSelectNext.DaysEnabled = false;
			this.ecSelectNext.FixedWeekRows = true;
			this.ecSelectNext.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ecSelectNext.HeaderHeight = 32;
			this.ecSelectNext.Location = new Point(600, 104);
			this.ecSelectNext.MonthLabelFont = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ecSelectNext.Name = "ecSelectNext";
			this.ecSelectNext.ReadOnly = false;
			this.ecSelectNext.ShowNextLink = false;
			this.ecSelectNext.ShowPreviousLink = false;
			this.ecSelectNext.ShowYear = false;
			this.ecSelectNext.Size = new Size(88, 136);
			this.ecSelectNext.TabIndex = 3;
			this.ecSelectNext.WeekDayFont = new Font("Tahoma", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ecSelectNext.WeekDayLabel = WeekDayLabelTypes.None;
			this.ecSelectNext.Click += new System.EventHandler(this.ecSelectNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnCancel.Cursor = Cursors.Hand;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.ForeColor = SystemColors.WindowText;
			this.btnCancel.Location = new Point(600, 444);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(88, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.btnSave.Cursor = Cursors.Hand;
			this.btnSave.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnSave.ForeColor = SystemColors.WindowText;
			this.btnSave.Location = new Point(504, 444);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(88, 23);
			this.btnSave.TabIndex = 14;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.lblTitle.Font = new Font("Tahoma", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new Point(8, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(680, 48);
			this.lblTitle.TabIndex = 15;
			this.lblTitle.Text = "EmploymentMap";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblSubTitle
			// 
			this.lblSubTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.lblSubTitle.Font = new Font("Tahoma", 8.5F);
			this.lblSubTitle.Location = new Point(8, 48);
			this.lblSubTitle.Name = "lblSubTitle";
			this.lblSubTitle.Size = new Size(680, 16);
			this.lblSubTitle.TabIndex = 20;
			this.lblSubTitle.Text = "FileAdjustDriverRemainer";
			this.lblSubTitle.TextAlign = ContentAlignment.MiddleLeft;
			this.lblSubTitle.UseMnemonic = false;
			// 
			// btnAddAll
			// 
			this.btnAddAll.Cursor = Cursors.Hand;
			this.btnAddAll.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnAddAll.ForeColor = SystemColors.WindowText;
			this.btnAddAll.Location = new Point(8, 72);
			this.btnAddAll.Name = "btnAddAll";
			this.btnAddAll.Size = new Size(88, 23);
			this.btnAddAll.TabIndex = 21;
			this.btnAddAll.Text = "Add All";
			this.btnAddAll.UseVisualStyleBackColor = true;
			this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.Cursor = Cursors.Hand;
			this.btnRemoveAll.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnRemoveAll.ForeColor = SystemColors.WindowText;
			this.btnRemoveAll.Location = new Point(104, 72);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Size = new Size(88, 23);
			this.btnRemoveAll.TabIndex = 22;
			this.btnRemoveAll.Text = "Remove All";
			this.btnRemoveAll.UseVisualStyleBackColor = true;
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
			// 
			// btnAddNew
			// 
			this.btnAddNew.Cursor = Cursors.Hand;
			this.btnAddNew.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnAddNew.ForeColor = SystemColors.WindowText;
			this.btnAddNew.Location = new Point(200, 72);
			this.btnAddNew.Name = "btnAddNew";
			this.btnAddNew.Size = new Size(88, 23);
			this.btnAddNew.TabIndex = 23;
			this.btnAddNew.Text = "Add New";
			this.btnAddNew.UseVisualStyleBackColor = true;
			this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
			// 
			// btnRemoveNew
			// 
			this.btnRemoveNew.Cursor = Cursors.Hand;
			this.btnRemoveNew.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnRemoveNew.ForeColor = SystemColors.WindowText;
			this.btnRemoveNew.Location = new Point(296, 72);
			this.btnRemoveNew.Name = "btnRemoveNew";
			this.btnRemoveNew.Size = new Size(88, 23);
			this.btnRemoveNew.TabIndex = 24;
			this.btnRemoveNew.Text = "Remove New";
			this.btnRemoveNew.UseVisualStyleBackColor = true;
			this.btnRemoveNew.Click += new System.EventHandler(this.btnRemoveNew_Click);
			// 
			// dayEmployedNotFound
			// 
			this.dayEmployedNotFound.Cursor = Cursors.No;
			this.dayEmployedNotFound.Enabled = false;
			this.dayEmployedNotFound.Location = new Point(112, 384);
			this.dayEmployedNotFound.Name = "dayEmployedNotFound";
			this.dayEmployedNotFound.ReadOnly = true;
			this.dayEmployedNotFound.Size = new Size(20, 20);
			this.dayEmployedNotFound.TabIndex = 25;
			// 
			// dayEmployedAndFound
			// 
			this.dayEmployedAndFound.Cursor = Cursors.No;
			this.dayEmployedAndFound.Enabled = false;
			this.dayEmployedAndFound.Location = new Point(112, 408);
			this.dayEmployedAndFound.Name = "dayEmployedAndFound";
			this.dayEmployedAndFound.ReadOnly = true;
			this.dayEmployedAndFound.Size = new Size(20, 20);
			this.dayEmployedAndFound.TabIndex = 26;
			// 
			// lblEmployedNotFound
			// 
			this.lblEmployedNotFound.Location = new Point(136, 384);
			this.lblEmployedNotFound.Name = "lblEmployedNotFound";
			this.lblEmployedNotFound.Size = new Size(216, 20);
			this.lblEmployedNotFound.TabIndex = 27;
			this.lblEmployedNotFound.Text = "Uploaded entries";
			this.lblEmployedNotFound.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblEmployedAndFound
			// 
			this.lblEmployedAndFound.Location = new Point(136, 408);
			this.lblEmployedAndFound.Name = "lblEmployedAndFound";
			this.lblEmployedAndFound.Size = new Size(216, 20);
			this.lblEmployedAndFound.TabIndex = 28;
			this.lblEmployedAndFound.Text = "New entries";
			this.lblEmployedAndFound.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblEmployedNotFoundServer
			// 
			this.lblEmployedNotFoundServer.Location = new Point(384, 384);
			this.lblEmployedNotFoundServer.Name = "lblEmployedNotFoundServer";
			this.lblEmployedNotFoundServer.Size = new Size(192, 20);
			this.lblEmployedNotFoundServer.TabIndex = 30;
			this.lblEmployedNotFoundServer.Text = "Deleted and uploaded entries to delete";
			this.lblEmployedNotFoundServer.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// dayEmployedNotFoundServer
			// 
			this.dayEmployedNotFoundServer.Cursor = Cursors.No;
			this.dayEmployedNotFoundServer.Enabled = false;
			this.dayEmployedNotFoundServer.Location = new Point(360, 384);
			this.dayEmployedNotFoundServer.Name = "dayEmployedNotFoundServer";
			this.dayEmployedNotFoundServer.ReadOnly = true;
			this.dayEmployedNotFoundServer.Size = new Size(20, 20);
			this.dayEmployedNotFoundServer.TabIndex = 29;
			// 
			// lblEmployedAndFoundServer
			// 
			this.lblEmployedAndFoundServer.Location = new Point(384, 408);
			this.lblEmployedAndFoundServer.Name = "lblEmployedAndFoundServer";
			this.lblEmployedAndFoundServer.Size = new Size(192, 20);
			this.lblEmployedAndFoundServer.TabIndex = 32;
			this.lblEmployedAndFoundServer.Text = "Entries that exist on local computer and on the server";
			this.lblEmployedAndFoundServer.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// dayEmployedAndFoundServer
			// 
			this.dayEmployedAndFoundServer.Cursor = Cursors.No;
			this.dayEmployedAndFoundServer.Enabled = false;
			this.dayEmployedAndFoundServer.Location = new Point(360, 408);
			this.dayEmployedAndFoundServer.Name = "dayEmployedAndFoundServer";
			this.dayEmployedAndFoundServer.ReadOnly = true;
			this.dayEmployedAndFoundServer.Size = new Size(20, 20);
			this.dayEmployedAndFoundServer.TabIndex = 31;
			// 
			// frmEmployMap
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(696, 472);
			this.Controls.Add(this.lblEmployedAndFoundServer);
			this.Controls.Add(this.dayEmployedAndFoundServer);
			this.Controls.Add(this.lblEmployedNotFoundServer);
			this.Controls.Add(this.dayEmployedNotFoundServer);
			this.Controls.Add(this.lblEmployedAndFound);
			this.Controls.Add(this.lblEmployedNotFound);
			this.Controls.Add(this.dayEmployedAndFound);
			this.Controls.Add(this.dayEmployedNotFound);
			this.Controls.Add(this.btnRemoveNew);
			this.Controls.Add(this.btnAddNew);
			this.Controls.Add(this.btnRemoveAll);
			this.Controls.Add(this.btnAddAll);
			this.Controls.Add(this.lblSubTitle);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.ecSelectNext);
			this.Controls.Add(this.ecSelectPrevious);
			this.Controls.Add(this.ecMain);
			this.Controls.Add(this.ecSelectNow);
			this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEmployMap";
			this.Text = "EmploymentMap";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// True only after Save was pressed; Cancel, Escape and the window close box leave it
		/// false.
		/// </summary>
		public bool EmployeeMapSet
		{
			get { return m_bEmployeeMapSet; }
		}

		#region General
		/// <summary>
		/// Leaves m_bEmployeeMapSet false, so the caller sees no save.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// This flag is what the caller reads through EmployeeMapSet; closing by Cancel leaves
			// it false.
			this.m_bEmployeeMapSet = true;
			// The Save button sets no DialogResult, so EmployeeMapSet, not the dialog result, is
			// what reports the save.
			this.Close();
		}


		private void btnAddAll_Click(object sender, System.EventArgs e)
		{
			// Only the two editable calendars are changed, and days without a map entry are
			// skipped.
			foreach (EmployMapCalendarDay calDay in ecMain.CalendarDayControls.Values)
			{
				if (calDay.MapDay != null)
					calDay.MapDay.Employed = true;
			}
			
			// Flags are set on the shared map days, so the calendars must be invalidated to
			// repaint.
			ecMain.Invalidate();

			foreach (EmployMapCalendarDay calDay in ecSelectNow.CalendarDayControls.Values)
			{
				if (calDay.MapDay != null)
					calDay.MapDay.Employed = true;
			}

			ecSelectNow.Invalidate();
		}

		/// <summary>
		/// Clears Employed on every mapped day in both editable calendars, including days already
		/// employed on the server.
		/// </summary>
		private void btnRemoveAll_Click(object sender, System.EventArgs e)
		{
			foreach (EmployMapCalendarDay calDay in ecMain.CalendarDayControls.Values)
			{
				if (calDay.MapDay != null)
					calDay.MapDay.Employed = false;
			}
			
			ecMain.Invalidate();

			foreach (EmployMapCalendarDay calDay in ecSelectNow.CalendarDayControls.Values)
			{
				if (calDay.MapDay != null)
					calDay.MapDay.Employed = false;
			}

			ecSelectNow.Invalidate();
		}

		private void btnAddNew_Click(object sender, EventArgs e)
		{
			foreach (EmployMapCalendarDay calDay in ecMain.CalendarDayControls.Values)
			{
				// Days already employed on the server are left alone; only days not yet on the
				// server are changed.
				if ((calDay.MapDay != null) && !calDay.MapDay.EmployedOnServer)
					calDay.MapDay.Employed = true;
			}
			
			ecMain.Invalidate();

			foreach (EmployMapCalendarDay calDay in ecSelectNow.CalendarDayControls.Values)
			{
				if ((calDay.MapDay != null) && !calDay.MapDay.EmployedOnServer)
					calDay.MapDay.Employed = true;
			}

			ecSelectNow.Invalidate();
		}

		/// <summary>
		/// Reverses Add New: only days with EmployedOnServer false are cleared, so days held on the
		/// server keep their flag.
		/// </summary>
		private void btnRemoveNew_Click(object sender, EventArgs e)
		{
			foreach (EmployMapCalendarDay calDay in ecMain.CalendarDayControls.Values)
			{
				if ((calDay.MapDay != null) && !calDay.MapDay.EmployedOnServer)
					calDay.MapDay.Employed = false;
			}
			
			ecMain.Invalidate();

			foreach (EmployMapCalendarDay calDay in ecSelectNow.CalendarDayControls.Values)
			{
				if ((calDay.MapDay != null) && !calDay.MapDay.EmployedOnServer)
					calDay.MapDay.Employed = false;
			}

			ecSelectNow.Invalidate();
		}

		/// <summary>
		/// Marks all four month calendars for repaint so they redraw from the shared map days.
		/// </summary>
		private void Refresh3Calendars()
		{
			ecSelectPrevious.Invalidate();
			ecSelectNow.Invalidate();
			ecMain.Invalidate();
			ecSelectNext.Invalidate();
		}
		#endregion general

		#region Next Month
		/// <summary>
		/// CurrentMonthBeingShown keeps the day of LastDay, so with a loaded range of 1 February to
		/// 31 March 2024 the first click tries 30 April, which is past LastDay and is ignored.
		/// </summary>
		private void ecSelectNext_Click(object sender, EventArgs e)
		{
			DateTime temp = CurrentMonthBeingShown.AddMonths(1);

			// Paging is only allowed while the month after the shown one still lies inside the
			// loaded range; otherwise the click is ignored.
			if (oEmployMap.LastDay >= temp)
			{
				ShowMonths( temp );
			}
		}

		/// <summary>
		/// Same example: from 31 March, AddMonths(-1) clamps to 29 February, which is not before
		/// FirstDay, so the view moves back one month; from 29 February the next step gives 29
		/// January, which is before FirstDay and is refused.
		/// </summary>
		private void ecSelectPrevious_Click(object sender, EventArgs e)
		{
			DateTime temp = CurrentMonthBeingShown.AddMonths(-1);
			// A month earlier than FirstDay has no loaded days, so the click does nothing there.
			if (oEmployMap.FirstDay <= temp)
			{
				ShowMonths( temp );
			}
		}
		#endregion Next Month

		#region general
		private void SetupForm()
		{
			if (oEmployMap == null)
				return;

			// The title text takes three format values: the local member name for the map's member
			// code and the first and last loaded dates as short dates.
			this.lblTitle.Text = VelvoVex.Language.GetText("strEmployMap", "EmploymentMap",
				tmCache.GetMemberNameLocal( oEmployMap.LkMemCode ,oLk.SqlCon),
				oEmployMap.FirstDay.Date.ToShortDateString(),
				oEmployMap.LastDay.Date.ToShortDateString());

			this.lblSubTitle.Text = VelvoVex.Language.GetText("strEmployMapSub", "FileAdjustDriverRemainer");

			// LastDay is the last day of the chosen month, so the main calendar opens on that
			// month and the small previous link shows two months back.
			ShowMonths( oEmployMap.LastDay );
		}

		/// <summary>
		/// Lays out four consecutive months ending one month after monthToShow and records
		/// monthToShow for paging. Example: for 29 February 2024 the calendars show 29 December, 29
		/// January, February and 29 March, and since AddMonths clamps the day, each calendar still
		/// lands in the intended month.
		/// </summary>
		private void ShowMonths( DateTime monthToShow)
		{
			// The previous link sits two months back because the month directly before is already
			// shown at full size in ecSelectNow.
			ecSelectPrevious.SetCardEmployMap( oEmployMap, monthToShow.AddMonths( -2 ) ); // 2 months 
			ecSelectNow.SetCardEmployMap( oEmployMap, monthToShow.AddMonths( -1 ) );
			ecMain.SetCardEmployMap( oEmployMap, monthToShow );
			ecSelectNext.SetCardEmployMap( oEmployMap, monthToShow.AddMonths( 1 ) );


			// Must be set on every call, because both paging handlers step from this value.
			CurrentMonthBeingShown = monthToShow;

			// The cursor mirrors the click checks above: a hand where paging will work and a
			// no-entry cursor where it will not.
			if (oEmployMap.LastDay >= monthToShow.AddMonths( 1 ))
				ecSelectNext.Cursor = Cursors.Hand;
			else
				ecSelectNext.Cursor = Cursors.No;

			if (oEmployMap.FirstDay <= monthToShow.AddMonths( -1 ))
				ecSelectPrevious.Cursor = Cursors.Hand;
			else
				ecSelectPrevious.Cursor = Cursors.No;
		}

		private void UpdateLanguageText()
		{
			// This replaces the caption set in InitializeComponent; the title label itself is
			// filled in SetupForm.
			this.Text = VelvoVex.Language.GetText("strEmployMap", "EmploymentMap");
			this.btnSave.Text = Language.GetText("strSave","Save");
			this.btnCancel.Text = Language.GetText("strCancel","Cancel");
		}

		/// <summary>
		/// set up the legend and and some validation info 4 types of states
		/// 1. not employee in local db
		/// 2. employee in local db
		/// 3. not employee in local db 4 server
		/// 4. employee in local db 4 server		
		/// </summary>
		private void ShowLegend()
		{
			// Each label sits beside the sample day with the same position in the layout, so the
			// label texts and the four sample days below must stay paired in this order.
			this.lblEmployedNotFound.Text = Language.GetText("strUploadedEntries","Uploaded entries");
			this.lblEmployedAndFound.Text = Language.GetText("strNewEntries","New entries");
			this.lblEmployedNotFoundServer.Text = Language.GetText("strDeletedAndUploaded","Deleted and uploaded entries to delete");
			this.lblEmployedAndFoundServer.Text = Language.GetText("strLocalAndUploaded","Entries that exist on local computer and on the server");
			
			
			// Legend samples use a fixed date, since only their flags and server state decide the
			// colour; the order of these four must match the four labels above.
			EmployMapDay overRideMapDay1 = new EmployMapDay(new DateTime(2000,1,1),true,true,MapServerStates.EmployedOnServerOnly,false,false);
			// The samples differ only in the two leading flags and the server state, and each one
			// is given to a disabled read-only day control so the user cannot click it.
			this.dayEmployedNotFound.SetEmployMapDay( overRideMapDay1);

			EmployMapDay overRideMapDay2 = new EmployMapDay(new DateTime(2000,1,1),true,true,MapServerStates.Undefined,false,false);
			this.dayEmployedAndFound.SetEmployMapDay( overRideMapDay2);

			EmployMapDay overRideMapDay3 = new EmployMapDay(new DateTime(2000,1,1),false,false,MapServerStates.Undefined,false,false);
			this.dayEmployedNotFoundServer.SetEmployMapDay( overRideMapDay3);

			EmployMapDay overRideMapDay4 = new EmployMapDay(new DateTime(2000,1,1),false,true,MapServerStates.Undefined,false,false);
			this.dayEmployedAndFoundServer.SetEmployMapDay( overRideMapDay4);
		}

		#endregion general
	}
}
