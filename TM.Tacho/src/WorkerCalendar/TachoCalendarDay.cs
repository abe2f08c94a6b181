using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VelvoVex;
using TM.Server;
using static TM.Server.ws;
using TM.Settings;
using TM.Tacho.Story;
using TM.Server.WebService4;


namespace TM.Tacho.WorkerCalendar
{
	#region TachoCalendarDay Class Declaration ////////////////////////////////

	/// <summary>
	/// A user control used to display the tacho link calendar day information.
	/// </summary>
	public class TachoCalendarDay : System.Windows.Forms.UserControl
	{

		#region Instance Variables /////////////////////////////////////////////

		private Color borderColour = Color.SteelBlue;
		private Color tachoDataColour = Color.FromArgb(214, 235, 218); // 0xd6ebda
		private Color infringeColour = Color.FromArgb(255, 221, 221); // 0xffdddd
		private Color speedingColour = Color.FromArgb(255, 237, 221); // 0xffeddd
		private Color unmappedColour = Color.FromArgb(221, 221, 221); // 0xdddddd
		private Color greyTextColour = Color.FromArgb(168, 168, 168); // 0xa8a8a8
		private Color textColour = Color.FromArgb(0, 0, 85);          // 0x000055
		private Color dayTextColour = Color.FromArgb(0, 0, 200);     // 0x0000c8
		private Color holidayColour = Color.FromArgb(255, 255, 221); // 0xffffdd
		private Color schoolHolidayColour = Color.FromArgb(255, 204, 204); // 0xffcccc
		private Color otherLeaveColour = Color.FromArgb(204, 221, 255); // 0xccddff
		private int memberCode;
		private int dayNumber;

		private bool gotTachoData;

		private DateTime calendarDate = DateTime.MinValue;

		private TimeSpan restTime = new TimeSpan(0);
		private TimeSpan availableTime = new TimeSpan(0);
		private TimeSpan workTime = new TimeSpan(0);
		private TimeSpan drivingTime = new TimeSpan(0);
		private string cardStatus = String.Empty;

		private TGLeave leave;
		private TGTachoPlan plan;

		private bool gotInfringement;
		private bool gotSpeeding;
		private bool isEmployed;
		private bool empVehMatch;
		private bool cardDied;

		/// <summary>
		/// Contains the PictureBox used for the Work symbol.
		/// </summary>
		private System.Windows.Forms.PictureBox picWork;

		/// <summary>
		/// Contains the PictureBox used for the Driving symbol.
		/// </summary>
		private System.Windows.Forms.PictureBox picDriving;

		/// <summary>
		/// Contains the PictureBox used for the Rest symbol.
		/// </summary>
		private System.Windows.Forms.PictureBox picRest;

		/// <summary>
		/// Contains the PictureBox used for the Available symbol.
		/// </summary>
		private System.Windows.Forms.PictureBox picAvailable;

		/// <summary>
		/// Contains the ContextMenu used for the day's context menu.
		/// </summary>
		private System.Windows.Forms.ContextMenu dayContextMenu;

		/// <summary>
		/// Contians the MenuItem used by the day's context menu to
		/// apply "Absent (Sick)" leave.
		/// </summary>
		private System.Windows.Forms.MenuItem menuAbsentSick;

		/// <summary>
		/// Contians the MenuItem used by the day's context menu to
		/// apply "Absent (Vocational)" leave.
		/// </summary>
		private System.Windows.Forms.MenuItem menuAbsentVocational;

		/// <summary>
		/// Contians the MenuItem used by the day's context menu to
		/// apply "On Call (Voluntary)" leave.
		/// </summary>
		private System.Windows.Forms.MenuItem menuOnCallVoluntary;

		/// <summary>
		/// Contains the MenuItem used for the delete leave option.
		/// </summary>
		private System.Windows.Forms.MenuItem menuRemoveLeave;

		/// <summary>
		/// Contains the MenuItem used for the map/unmap option.
		/// </summary>
		private System.Windows.Forms.MenuItem menuMap;

		/// <summary>
		/// Contains the MenuItem used for the plan download option.
		/// </summary>
		private System.Windows.Forms.MenuItem menuPlan;

		/// <summary>
		/// Contains the MenuItem used as the separator before the map/unmap option.
		/// </summary>
		private System.Windows.Forms.MenuItem menuMapSeparator;

		/// <summary>
		/// Contains the MenuItem used as the separator before the plan option.
		/// </summary>
		private System.Windows.Forms.MenuItem menuPlanSeparator;

		/// <summary>
		/// Contians the MenuItem used by the day's context menu to
		/// apply annual/public/school holiday leave.
		/// </summary>
		private System.Windows.Forms.MenuItem menuOnCallHoliday;

		/// <summary>
		/// Underlying component container.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Contains a flag of the mouse is over the control.
		/// </summary>
		private bool isMouseOver;

		/// <summary>
		/// Contains the percentage of the control's width that the font
		/// should be.
		/// </summary>
		private float fontPercentage = 10f;

		#endregion ////////////////////////////////////////////////////////////

		
		#region Public Methods /////////////////////////////////////////////////

		/// <summary>
		/// Class constructor.
		/// </summary>
		public TachoCalendarDay()
		{
			// Double buffering and painting only in WM_PAINT stop flicker when the cell repaints
			// on mouse enter and leave.
			SetStyle(ControlStyles.FixedHeight, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			
			// Initialise the control.
			InitializeComponent();
			// The hand cursor is set here and again on mouse enter, and on mouse leave it goes
			// back to the default.
			Cursor = Cursors.Hand;
			// Set the symbols.
			SetSymbols();
			// Set the initial employment mapping.
			SetEmployMap(true, false);
			// Set the language texts.
			SetLanguageText();
		}

		/// <summary>
		/// Used to set the images for the control.
		/// </summary>
		private void SetSymbols()
		{
			// Declare and initialise a local variable to hold a set of
			// system colours.
			TachoSymbols SystemSymbols = new TachoSymbols();

			// Set the control images.
			picAvailable.Image = SystemSymbols.GetSymbolAvailable();
			picWork.Image = SystemSymbols.GetSymbolWork();
			picDriving.Image = SystemSymbols.GetSymbolDriving();
			picRest.Image = SystemSymbols.GetSymbolRest();
		} //-----------------------------*/


		/// <summary>
		/// Checks whether a leave record or a plan is present for this day
		/// or the day is in the future. In these cases returns true, otherwise
		/// returns false.
		/// </summary>
		/// <returns></returns>
		private bool IsMappedOrFuture()
		{
			// Check if a leave record has been applied.
			if (leave != null)
				return true;

			// Check if a plan has been downloaded for this day.
			if (plan != null)
				return true;

			// Check if the day is in the future.
			if (calendarDate > (DateTime.Now).Date)
				return true;

			// Otherwise, return false.
			return false;
		} //----------------------------*/


		/// <summary>
		/// Returns or sets the day number displayed by this instance
		/// of the control.
		/// </summary>
		public int DayNumber
		{
			get { return dayNumber; }
			set { dayNumber = value; }
		} //--------------*/

		#endregion ////////////////////////////////////////////////////////////


		#region Dispose Handler ////////////////////////////////////////////////

		/// <summary>
		/// Used by the component container to dispose directly nested 
		/// components and controls.
		/// </summary>
		/// <param name="disposing">Set to true (from the Dispose() method).</param>
		protected override void Dispose(bool disposing)
		{
			// Check if the component container exists.
			if (disposing && components != null)
				components.Dispose();

			// Call the control's base class.
			base.Dispose(disposing);

		} //------------------------------------*/

		#endregion ////////////////////////////////////////////////////////////


		#region Visual Studio Designer Code ////////////////////////////////////
		
		/// <summary>
		/// Do not modify.  This required method declaration and its contents are
		/// updated by the visual studio windows(r) designer. Modifications may
		/// cause unpredictable behaviour.
		/// </summary>
		private void InitializeComponent()
		{
			picWork = new System.Windows.Forms.PictureBox();
			picDriving = new System.Windows.Forms.PictureBox();
			picRest = new System.Windows.Forms.PictureBox();
			picAvailable = new System.Windows.Forms.PictureBox();
			dayContextMenu = new System.Windows.Forms.ContextMenu();
			menuAbsentSick = new System.Windows.Forms.MenuItem();
			menuOnCallHoliday = new System.Windows.Forms.MenuItem();
			menuAbsentVocational = new System.Windows.Forms.MenuItem();
			menuOnCallVoluntary = new System.Windows.Forms.MenuItem();
			menuRemoveLeave = new System.Windows.Forms.MenuItem();
			menuMapSeparator = new System.Windows.Forms.MenuItem();
			menuMap = new System.Windows.Forms.MenuItem();
			menuPlanSeparator = new System.Windows.Forms.MenuItem();
			menuPlan = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.picWork)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDriving)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRest)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picAvailable)).BeginInit();
			this.SuspendLayout();
			// 
			// picWork
			// 
			this.picWork.Location = new System.Drawing.Point(16, 24);
			this.picWork.Name = "picWork";
			this.picWork.Size = new System.Drawing.Size(16, 16);
			this.picWork.TabIndex = 0;
			this.picWork.TabStop = false;
			this.picWork.Visible = false;
			// 
			// picDriving
			// 
			this.picDriving.Location = new System.Drawing.Point(48, 24);
			this.picDriving.Name = "picDriving";
			this.picDriving.Size = new System.Drawing.Size(16, 16);
			this.picDriving.TabIndex = 1;
			this.picDriving.TabStop = false;
			this.picDriving.Visible = false;
			// 
			// picRest
			// 
			this.picRest.Location = new System.Drawing.Point(16, 48);
			this.picRest.Name = "picRest";
			this.picRest.Size = new System.Drawing.Size(16, 16);
			this.picRest.TabIndex = 2;
			this.picRest.TabStop = false;
			this.picRest.Visible = false;
			// 
			// picAvailable
			// 
			this.picAvailable.Location = new System.Drawing.Point(48, 48);
			this.picAvailable.Name = "picAvailable";
			this.picAvailable.Size = new System.Drawing.Size(16, 16);
			this.picAvailable.TabIndex = 3;
			this.picAvailable.TabStop = false;
			this.picAvailable.Visible = false;
			// 
			// dayContextMenu
			// 
			this.dayContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.menuAbsentSick,
																				this.menuOnCallHoliday,
																				this.menuAbsentVocational,
																				this.menuOnCallVoluntary,
																				this.menuRemoveLeave,
																				this.menuMapSeparator,
																				this.menuMap,
																				this.menuPlanSeparator,
																				this.menuPlan});
			// 
			// menuAbsentSick
			// 
			this.menuAbsentSick.Index = 0;
			this.menuAbsentSick.Text = Language.GetText(Convert.ToUInt32(2215008952), Convert.ToUInt32(1070279334));

			this.menuAbsentSick.Visible = false;
			this.menuAbsentSick.Click += new System.EventHandler(this.menuAbsentSick_Click);
			// 
			// menuOnCallHoliday
			// 
			this.menuOnCallHoliday.Index = 1;
			this.menuOnCallHoliday.Text = Language.GetText(Convert.ToUInt32(2215008971), Convert.ToUInt32(1070279304));
			this.menuOnCallHoliday.Click += new System.EventHandler(this.menuOnCallHoliday_Click);
			// 
			// menuAbsentVocational
			// 
			this.menuAbsentVocational.Index = 2;
			this.menuAbsentVocational.Text = Language.GetText(Convert.ToUInt32(2215009008), Convert.ToUInt32(1070279340));
			this.menuAbsentVocational.Visible = false;
			this.menuAbsentVocational.Click += new System.EventHandler(this.menuAbsentVocational_Click);
			// 
			// menuOnCallVoluntary
			// 
			this.menuOnCallVoluntary.Index = 3;
			this.menuOnCallVoluntary.Text = Language.GetText(Convert.ToUInt32(2215008882), Convert.ToUInt32(1070279658));
			this.menuOnCallVoluntary.Visible = false;
			this.menuOnCallVoluntary.Click += new System.EventHandler(this.menuOnCallVoluntary_Click);
			// 
			// menuRemoveLeave
			// 
			this.menuRemoveLeave.Index = 4;
			this.menuRemoveLeave.Text = Language.GetText(Convert.ToUInt32(2215008958), Convert.ToUInt32(1070279269));
			this.menuRemoveLeave.Visible = false;
			this.menuRemoveLeave.Click += new System.EventHandler(this.menuRemoveLeave_Click);
			// 
			// menuMapSeparator
			// 
			this.menuMapSeparator.Index = 5;
			this.menuMapSeparator.Text = "-";

			this.menuMapSeparator.Visible = false;
			// 
			// menuMap
			// 
			this.menuMap.Index = 6;
			this.menuMap.Text = Language.GetText(Convert.ToUInt32(2215008947), Convert.ToUInt32(1070279308));

			this.menuMap.Visible = false;
			this.menuMap.Click += new System.EventHandler(this.menuMap_Click);
			// 
			// menuPlanSeparator
			// 
			this.menuPlanSeparator.Index = 7;
			this.menuPlanSeparator.Text = "-";
			this.menuPlanSeparator.Visible = false;
			// 
			// menuPlan
			// 
			this.menuPlan.Index = 8;
			this.menuPlan.Text = Language.GetText(Convert.ToUInt32(2215008962), Convert.ToUInt32(1070279358));

			this.menuPlan.Visible = false;
			this.menuPlan.Click += new System.EventHandler(this.menuPlan_Click);
			// 
			// TachoCalendarDay
			// 
			this.Controls.Add(this.picAvailable);
			this.Controls.Add(this.picRest);
			this.Controls.Add(this.picDriving);
			this.Controls.Add(this.picWork);
			this.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TachoCalendarDay";
			this.Size = new System.Drawing.Size(157, 129);
			((System.ComponentModel.ISupportInitialize)(this.picWork)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picDriving)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRest)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picAvailable)).EndInit();
			this.ResumeLayout(false);

		} //----------------------------------*/

		#endregion ////////////////////////////////////////////////////////////


		#region Custom Events //////////////////////////////////////////////////

		/// <summary>
		/// Used to indicate when a tacho link calendar day has been selected.
		/// </summary>
		public event TachoCalendarDayHandler DaySelected;


		/// <summary>
		/// Used to raise the day selected event.
		/// </summary>
		protected virtual void OnDaySelected()
		{
			// The day number is passed with the event so that one handler can serve every cell in
			// the calendar.
			if (DaySelected != null)
				DaySelected(this, new EventArgs(), dayNumber);
		} //---------------------------------*/

		#endregion ////////////////////////////////////////////////////////////
		

		#region Authorized Specific Code ///////////////////////////////////////

		/// <summary>
		/// Used to set the Tacho data for this instance of the user control.
		/// </summary>
		/// <param name="StySum"></param>
		public void SetTachoData(StorySummary StySum)
		{
			// Check the summary information's story record type.
			switch (StySum.RecType)
			{
				// Check that it is an activity story record.
				case StoryRecordTypes.Activity:
					// Check if there is anything to mark on the calendar.
					int iAll = StySum.S0 + StySum.S4;
					// Each activity is the sum of two summary counters, taken as minutes below;
					// work is S0+S4, driving S1+S5, rest S2+S6 and available S3+S7.
					int iDrv = StySum.S1 + StySum.S5;
					int iRst = StySum.S2 + StySum.S6;
					int iAvl = StySum.S3 + StySum.S7;

					// Work minutes alone do not mark the day; a summary with only work time leaves
					// the times, card status and flags untouched.
					if (iDrv > 0 || iRst > 0 || iAvl > 0)
					{
						// Set the individual times.
						workTime = new TimeSpan(0, iAll, 0);
						// The sums are minutes, so 90 gives 01:30 and 1440 gives exactly one day,
						// which FormatTime shows as the 24 hour text.
						drivingTime = new TimeSpan(0, iDrv, 0);
						restTime = new TimeSpan(0, iRst, 0);
						availableTime = new TimeSpan(0, iAvl, 0);

						// Set the driver card status based on the summary's S8 value.
						cardStatus = GetCardStatus(StySum);

						// Set the tacho data flag.
						gotTachoData = true;

						// Update the symbols.
						UpdateSymbols();
						UpdateMenu();
					}

					// UpdateColours runs after the switch for every record type, so a
					// violation-only record still recolours the symbols.
					break;

				// Check for individual violation records.
				case StoryRecordTypes.Speed:
				// Speed and warning records only ever set the speeding flag; a later summary with
				// a zero total does not clear it.
				case StoryRecordTypes.Warning:
					if (StySum.Total > 0)
						gotSpeeding = true;

					break;

				// Check for aggregated violation records.
				case StoryRecordTypes.Infringe:
				// Infringement flags are sticky like speeding, and infringement outranks speeding
				// when the background colour is chosen.
				case StoryRecordTypes.ManualInfringe:
				case StoryRecordTypes.ChartIngringe:
					if (StySum.Total > 0)
						gotInfringement = true;

					break;
			}

			// Update the colours of this instance.
			UpdateColours();

		} //------------------------------*/


		/// <summary>
		/// Used to set the visibility of the symbol picture boxes.
		/// </summary>
		private void UpdateSymbols()
		{
			// Check if the staff are employed and tacho data is present.
			bool b = isEmployed && GotTachoData;

			// Set the picture box visibility.
			picWork.Visible = b;
			picDriving.Visible = b;
			picRest.Visible = b;
			picAvailable.Visible = b;

			// Update the control colours.
			UpdateColours();

		} //---------------------------------------*/


		/// <summary>
		/// Used to set the leave information for this control.
		/// </summary>
		/// <param name="tgLeave"></param>
		public void SetLeave(TGLeave tgLeave)
		{
			// Setting leave rebuilds the menu and recolours the symbols; the caller must still
			// call Invalidate to redraw the text.
			leave = tgLeave;
			UpdateMenu();
			UpdateColours();
		} //----------------------*/


		/// <summary>
		/// Used to set the tacho link day plan information.
		/// </summary>
		/// <param name="tgPlan"></param>
		public void SetPlan(TGTachoPlan tgPlan)
		{
			// SetPlan does not recolour the symbols, so their background only changes on the next
			// colour update.
			plan = tgPlan;
			UpdateMenu();
			SetPlanMenuText();
		} //------------------------*/


		/// <summary>
		/// Used to set the employment map flags for this control.
		/// </summary>
		/// <param name="employed"></param>
		/// <param name="empVehMatch"></param>
		public void SetEmployMap(bool employed, bool empVehMatch)
		{
			// Both flags are stored before UpdateSymbols runs, because it reads isEmployed and the
			// colour choice reads the mapping state.
			isEmployed = employed;
			this.empVehMatch = empVehMatch;

			// Set the context menu option.
			if (isEmployed == true)
				menuMap.Text = Language.GetText(Convert.ToUInt32(2215008951), Convert.ToUInt32(1075074646));
			else
				menuMap.Text = Language.GetText(Convert.ToUInt32(2215009007), Convert.ToUInt32(1075074663));

			// Set the day's picture boxes.
			UpdateSymbols();

		} //---------------------------*/


		/// <summary>
		/// Used to set the calendar day information.
		/// </summary>
		/// <param name="memCode"></param>
		/// <param name="calDate"></param>
		public void SetCalendarData(int memCode, DateTime calDate)
		{
			memberCode = memCode;
			calendarDate = calDate;
			// The context menu is only attached here, so a cell with no calendar data shows no
			// menu.
			ContextMenu = dayContextMenu;
			UpdateMenu();
		} //--------------*/


		/// <summary>
		/// Used to update the colours of this control.
		/// </summary>
		private void UpdateColours()
		{
			// Obtain the background colour and repaint the symbol picture boxes.
			Color b = GetBackgroundColour();
			picWork.BackColor = b;
			picDriving.BackColor = b;
			picRest.BackColor = b;
			picAvailable.BackColor = b;
		} //--------------------------*/


		/// <summary>
		/// Returns a flag indicating if the control retrieved and displays
		/// tachograph data.
		/// </summary>
		public bool GotTachoData
		{
			get { return gotTachoData; }
		} //----------------------*/


		/// <summary>
		/// Returns a flag indicating if a leave record is present.
		/// </summary>
		public bool GotLeave
		{
			// Leave, plan and tacho data are separate; GotTachoData only becomes true once an
			// activity summary has non-zero driving, rest or available time.
			get { return leave != null; }
		} //-------------------*/


		/// <summary>
		/// Returns a flag indicating if plan information is present.
		/// </summary>
		public bool GotPlan
		{
			get { return plan != null; }
		} //-------------------*/

		#endregion ////////////////////////////////////////////////////////////


		#region Instance Methods ///////////////////////////////////////////////

		/// <summary>
		/// Override the OnPaint() event of the control to provide
		/// selective repainting of any images or special drawings
		/// required.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			int iSY = 25;
			int iTH, iRH, iSH;
			int iWD = Width - 4;
			int iHT = Height - 4;

			// A control shrunk to under 5 pixels either way gives a zero or negative inner size,
			// and the Font constructor cannot take a zero size.
			if (iWD < 1 || iHT < 1)
				return;

			// The font size is fontPercentage of the inner width, so a 157 pixel wide control
			// gives (153 / 100) * 10 = 15.3 points.
			float iLC = ((float)iWD / 100.0F) * fontPercentage;
			Font fDayFont = new Font(Font.FontFamily, iLC, Font.Style);

			// Text line height comes from measuring a sample word in the scaled font and sets the
			// spacing of every row below the day number.
			iTH = (int)e.Graphics.MeasureString("Rest", fDayFont).Height;

			System.Drawing.Brush bBlack = new SolidBrush(textColour);
			System.Drawing.Brush bGrey;

			// The day number keeps its normal colour when the staff are employed or the day has
			// leave, a plan or is in the future; otherwise it is greyed out.
			if (isEmployed || IsMappedOrFuture())
				bGrey = new SolidBrush(dayTextColour);
			else
				bGrey = new SolidBrush(greyTextColour);

			// The coloured band starts 6 pixels below the day number line so the number keeps the
			// plain top strip.
			iRH = iTH + 6;
			iSH = 0;

			string saBuffer;

			System.Drawing.Pen pBorder;
			System.Drawing.Brush bBackGround;

			// Draw the background and the border.
			if (MouseOver == true)
			{
				// Under the mouse the top strip uses the control BackColor and a red border;
				// otherwise it uses the unmapped grey with the normal border.
				pBorder = Pens.Red;
				bBackGround = new SolidBrush(BackColor);
			}
			else
			{
				pBorder = new Pen(borderColour, 1);
				bBackGround = new SolidBrush(unmappedColour);
			}

			// Draw the main rectangle.
			e.Graphics.FillRectangle(bBackGround, 2, 2, iWD, iHT);

			// Check if a pick is required to show the tacho information.
			if (GotLeave || GotTachoData || GotPlan)
			{
				// The lower band shows the status colour only when there is leave, tacho data or a
				// plan; otherwise the whole cell keeps the strip fill.
				System.Drawing.Brush bPick = new SolidBrush(GetBackgroundColour());
				e.Graphics.FillRectangle(bPick, 2, iRH, iWD, iHT - iRH + 2);
			}

			// Draw the border.
			e.Graphics.DrawRectangle(pBorder, 2, 2, iWD, iHT);

			// Draw the day string.
			string sWord = DayNumber.ToString();
			// When both leave and tacho data exist, the leave name goes beside the day number
			// because the lower band is taken by the times.
			if (GotLeave == true && GotTachoData == true)
			{
				sWord += " - ";
				sWord += GetLeaveText();
			}
			e.Graphics.DrawString(sWord, fDayFont, bGrey, 4, 4);

			// The floor of 16 matches the 16 pixel symbol boxes, so rows never overlap the icons.
			if (iTH < 16)
				iTH = 16;

			// Check if tacho data is present to be displayed and the staff
			// are mapped or are in the future.
			if (GotTachoData == true && (isEmployed || IsMappedOrFuture()))
			{
				// Draw the driver card status.
				if (cardStatus != String.Empty)
				{
					// The card status is right-aligned in a 40 by 20 box at the top right, so long
					// status text is clipped rather than wrapping into the times.
					Rectangle RectDrv = new Rectangle(iWD - 40, 4, 40, 20);
					StringFormat SFMiddle = new StringFormat();
					SFMiddle.Alignment = StringAlignment.Far;
					e.Graphics.DrawString(cardStatus, fDayFont, bBlack, RectDrv, SFMiddle);
				}

				// Draw the work time.
				saBuffer = FormatTime(workTime);
				// The rows are drawn as work, driving, rest and available, at a fixed x of 25 to
				// leave room for the symbols at the left.
				e.Graphics.DrawString(saBuffer, fDayFont, bBlack, iSY, iRH);
				iRH = iRH + iTH + iSH;

				// Draw the driving time.
				saBuffer = FormatTime(drivingTime);
				e.Graphics.DrawString(saBuffer, fDayFont, bBlack, iSY, iRH);
				iRH = iRH + iTH + iSH;

				// Draw the rest time.
				saBuffer = FormatTime(restTime);
				e.Graphics.DrawString(saBuffer, fDayFont, bBlack, iSY, iRH);
				iRH = iRH + iTH + iSH;

				// Draw the available time.
				saBuffer = FormatTime(availableTime);
				e.Graphics.DrawString(saBuffer, fDayFont, bBlack, iSY, iRH);
				iRH = iRH + iTH + iSH;
			}
			else if (GotLeave)
			{
				// Draw the upper left absence type.
				Rectangle RectLeav = new Rectangle(4, iRH, iWD, iHT);
					// With leave and no tacho data, the leave name fills the band and the comment
					// sits one line lower.
					e.Graphics.DrawString(GetLeaveText(), fDayFont, bGrey, RectLeav);

				// Check if the leave comment is not blank.
				if (leave.leave_comment != String.Empty)
				{
					// Draw the leave comment.
					iRH = iRH + iTH + iSH;
					Rectangle RectComm = new Rectangle(4, iRH, iWD, iHT);
					e.Graphics.DrawString(leave.leave_comment, fDayFont, bGrey, RectComm);
				}

			} // is gotLeave == true
			else if (GotPlan)
			{
				// Draw the symbolic download plan byte.
				Rectangle RectPlan = new Rectangle(4, iRH, iWD, iHT);

                // A plan is only drawn as text when there is no tacho data or leave, which take
                // priority in that order.
                string saText = Language.GetText(2215008935, 232145688);	// Planned
				e.Graphics.DrawString(saText, fDayFont, bGrey, RectPlan);
			}
		} //-------------------------*/


		/// <summary>
		/// Used to format a string representing the ticks contained
		/// in the provided time span.
		/// </summary>
		/// <param name="timeTicks"></param>
		/// <returns></returns>
		private string FormatTime(TimeSpan timeTicks)
		{
			// Declare and initialise an empty string.
			string saTimeStr = String.Empty;

			// Check if it is a null timespan.
			if (timeTicks.TotalSeconds == 0)
				return "-";

			// Check if it is a 24 hour timespan.
			if (timeTicks.TotalDays == 1)
				return "24" + Language.GetText(Convert.ToUInt32(1085852170), Convert.ToUInt32(232145688));	// 24 Hrs

			// Add the hours.
			if (timeTicks.Hours < 10)
				saTimeStr = saTimeStr + "0";

			// Hours come from TimeSpan.Hours, which is 0 to 23; the whole-day case is caught
			// above, so times of a day or more never reach this line.
			saTimeStr += timeTicks.Hours.ToString();
			// A localised text is added after the hours and before the colon, so the separator
			// layout depends on the language table.
			saTimeStr = saTimeStr + Language.GetText(Convert.ToUInt32(1085852170), Convert.ToUInt32(702846)) + ":";

			// Add the minute field.
			if (timeTicks.Minutes < 10)
				saTimeStr = saTimeStr + "0";

			saTimeStr += timeTicks.Minutes.ToString();
			saTimeStr = saTimeStr + Language.GetText(Convert.ToUInt32(1085852170), Convert.ToUInt32(232145688)); // Hrs

			return saTimeStr;

		} //----------------------------*/


		/// <summary>
		/// Returns a flag indicating if the control is currently experiening
		/// a mouse over event.
		/// </summary>
		protected bool MouseOver
		{
			get { return isMouseOver; }
		} //---------------------*/


		/// <summary>
		/// Override the OnMouseEnter event to support highlighting.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			isMouseOver = true;
			Cursor = Cursors.Hand;
			Invalidate();
		} //--------------------------*/


		/// <summary>
		/// Override the OnMouseLeave event to stop highlighting.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			isMouseOver = false;
			Cursor = Cursors.Default;
			Invalidate();
		} //--------------------------*/


		/// <summary>
		/// Used to capture the selection of the day.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			// Selection can occur for left mouse button only.
			if (e.Button == MouseButtons.Left)
				OnDaySelected();

		} //--------------------------*/


		/// <summary>
		/// Used to capture the selection of the day.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDayClick(object sender, System.EventArgs e)
		{
			OnDaySelected();
		} //------------------------*/


		/// <summary>
		/// Override the OnResize event to dynamically change the font
		/// size.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// Call the code to recalculate the positions of the
			// symbols.
			PositionSymbols();
		} //----------------*/


		/// <summary>
		/// Used to recalculate the symbol picture box locations.
		/// </summary>
		private void PositionSymbols()
		{
			// Check if tacho data is present for the day.
			if (GotTachoData == true)
			{
				// Create an object reference to the current graphics
				// object for this instance of the control.
				Graphics objGrfx = CreateGraphics();

				// Dimension variables to hold the font size, the textual height
				// for use in calculating space between each line, the spacing
				// for adjustments to the line spacing, the full width of the control,
				// the textual height.
				int iRectHeight;
				int iTxtHeight;
				int iLineSpace;
				int iLineWidth;
				int iSymbolX = 4;

				// Calculate the width of the control.
				iLineWidth = Width - 4;

				// Calculate the width percentage to represent
				// 10% of the width of the control.
				float iLineChars = ((float)iLineWidth / 100.0F) * fontPercentage;

				// Create a new font object.
				Font fFont = new Font(Font.FontFamily, iLineChars, Font.Style);

				// Measure the text for the day to obtain the height.
				iTxtHeight = (int)objGrfx.MeasureString("Rest", fFont).Height;

				// Set the start position of the lines.
				iRectHeight = iTxtHeight + 6;

				// Set the symbol positions as default static values. 
				// If running in windows and tacho windows the automatic spacing
				// adjustment is not required.
				iLineSpace = 0;

				// Check if the measured height of the control is below the default
				// character height and adjust to cleanup.
				if (iTxtHeight <= 16)
				{
					iTxtHeight = 16;
				}
				else
				{
					// Adjust and centre the position of the symbols.
					iRectHeight = iRectHeight + ((iTxtHeight - 16) / 2);
				} // iTxtHeight <= 16

				// Reposition the symbol picture boxes.
				picWork.Location = new System.Drawing.Point(iSymbolX, iRectHeight);
				iRectHeight = iRectHeight + iTxtHeight + iLineSpace;
				picDriving.Location = new System.Drawing.Point(iSymbolX, iRectHeight);
				iRectHeight = iRectHeight + iTxtHeight + iLineSpace;
				picRest.Location = new System.Drawing.Point(iSymbolX, iRectHeight);
				iRectHeight = iRectHeight + iTxtHeight + iLineSpace;
				picAvailable.Location = new System.Drawing.Point(iSymbolX, iRectHeight);
			} // GotTachoData == true

		} //--------------------------*/


		/// <summary>
		/// Used to format a driver card status string using the provided
		/// status bits.
		/// </summary>
		/// <param name="StySum"></param>
		/// <returns></returns>
		private string GetCardStatus(StorySummary StySum)
		{
			// Dimension a local string variable to hold the driver status string.
			string saCardStatus = String.Empty;

			// Check the first status bit.
			if ((StySum.S8 & 1) == 1)
			{
				// S8 is a bit field: bit 1 adds an asterisk, bit 2 the card-died text, bit 4 the
				// CA-error text and bit 8 the accident text; several bits join into one string.
				saCardStatus += "*";
			} // S8 = 1

			// Check if the driver card died.
			if ((StySum.S8 & 2) == 2)
			{
				saCardStatus += Language.GetText(Convert.ToUInt32(832632873), Convert.ToUInt32(1217787172));
				// cardDied stays set once any summary reports it, and it blocks the map option in
				// CanMap for the life of this control.
				cardDied = true;
			} // S8 = 2
			// Check if a CA-error has been recorded.
			if ((StySum.S8 & 4) == 4)
			{
                saCardStatus += Language.GetText(Convert.ToUInt32(832632897), Convert.ToUInt32(231647048));
			}
			
			// Check if the vehicle hit an accident.
			if ((StySum.S8 & 8) == 8)
			{
                saCardStatus += Language.GetText(Convert.ToUInt32(832632889), Convert.ToUInt32(231661296));
			}
			return saCardStatus;
		} //-----------------------------------*/


		/// <summary>
		/// Used to select different colours for the background of the control.
		/// These colours are used to distinguish the mapping status of the
		/// driver when no leave option is present.
		/// </summary>
		private Color GetBackgroundColour()
		{
			// Check if there are no staff employed.
			if (isEmployed == false && IsMappedOrFuture() == false)
				return unmappedColour;

			// Check if there are DRIVER card data checks.
			if (gotInfringement == true)
				return infringeColour;

			// Check if speeding has been detected.
			if (gotSpeeding == true)
				return speedingColour;

			// Check if there is a leave record and return its associated colour.
			if (GotLeave == true)
			{
				// Check if the leave record is annual, public holiday or school holiday.
				if (leave.leave_type == "V")
					return holidayColour;
				else if (leave.leave_type == "P")
					return holidayColour;
				else if (leave.leave_type == "S")
					return schoolHolidayColour;

				// Return the colour as other.
				return otherLeaveColour;
			} // GotLeave == true

			// Check if tacho data is present.
			if (GotTachoData == true)
				return tachoDataColour;

			// Check if a plan is available.
			if (GotPlan == true)
				return tachoDataColour;

			// Otherwise, return the workers mapped background colour.
			return unmappedColour;

		} //-----------------------*/


		/// <summary>
		/// Called when the control is loaded by the container.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// Call the size adjustment code.
			PositionSymbols();

			// Call the owner's base class.
			base.OnLoad (e);
		} //-------------------*/


		/// <summary>
		/// Used to format a string representing the leave record status.
		/// </summary>
		/// <returns></returns>
		private string GetLeaveText()
		{
			// Dimension a local string variable to hold the leave type and
			// description.
			string saLvType = leave.leave_type;

			// Dimension and initialise a local string variable to hold the
			// element text retrieval information.
			string saElText = "";

			// Maps the stored leave code to display text; any code not listed is shown as the raw
			// code itself, so a new code still displays rather than coming out blank.
			switch (saLvType)
			{
				case "U":
					saElText = Language.GetText(Convert.ToUInt32(2215009036), Convert.ToUInt32(1085852170));	// > Unknown									
					break;

				case "W":
					saElText = Language.GetText(Convert.ToUInt32(2215008981), Convert.ToUInt32(1085833186));	// > On Call (Voluntary)
					break;

				case "S":
					saElText = Language.GetText(Convert.ToUInt32(2215008899), Convert.ToUInt32(1085833186));	// > School Holiday							
					break;

				case "R":
					saElText = Language.GetText(Convert.ToUInt32(2215009063), Convert.ToUInt32(1085803489));	// > Annual Leave							
					break;

				case "P":
					saElText = Language.GetText(Convert.ToUInt32(2215008941), Convert.ToUInt32(1085833186));	// > Public Holiday							
					break;

				case "O":
					saElText = Language.GetText(Convert.ToUInt32(2215009011), Convert.ToUInt32(1085803489));	// > On Call (Standby)						
					break;

				case "N":
					saElText = Language.GetText(Convert.ToUInt32(2215008961), Convert.ToUInt32(1085819522));	// > Other										
					break;

				case "M":
					saElText = Language.GetText(Convert.ToUInt32(2215009080), Convert.ToUInt32(689525828));	// > Vehicle Break						
					break;

				case "L":
					saElText = Language.GetText(Convert.ToUInt32(2215009083), Convert.ToUInt32(702925652));	// > Duty Detail Idle							
					break;

				case "I":
					saElText = Language.GetText(Convert.ToUInt32(2215008940), Convert.ToUInt32(1085803489));	// > Absence (Vocational)						
					break;

				case "H":
					saElText = Language.GetText(Convert.ToUInt32(2215008917), Convert.ToUInt32(1085852170));	// > Absence (Sick)							
					break;

				default:
					saElText = leave.leave_type;
					break;
			} // switch saLvType

			// Return the element text.
			return saElText;

		} //---------------------------*/


		/// <summary>
		/// Used to capture the selection of absent (Sick).
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuAbsentSick_Click(object sender, System.EventArgs e)
		{
			// Call the method to apply the leave.
			ApplyLeave("H");	// Absent (Sick)
		} //------------------------------------*/


		/// <summary>
		/// Used to capture the selection of the annual/public/school holiday leave.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuOnCallHoliday_Click(object sender, System.EventArgs e)
		{
			// Call the method to apply the leave.
			ApplyLeave("P");
		} //------------------------------------*/


		/// <summary>
		/// Used to capture the selection of absent (Vocational).
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuAbsentVocational_Click(object sender, System.EventArgs e)
		{
			// Call the method to apply the leave.
			ApplyLeave("I");	// Absent (Vocational)
		} //------------------------------------*/


		/// <summary>
		/// Used to capture the selection of on call (Voluntary)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuOnCallVoluntary_Click(object sender, System.EventArgs e)
		{
			// Call the method to apply the leave.
			ApplyLeave("W");	// On Call (Voluntary)
		} //------------------------------------*/


		/// <summary>
		/// Used to capture the selection of the remove leave option.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuRemoveLeave_Click(object sender, System.EventArgs e)
		{
			// Call the method to remove the leave.
			RemoveLeave();
		} //------------------------------------*/


		/// <summary>
		/// Used to remove the current leave applied to the day.
		/// </summary>
		private void RemoveLeave()
		{
			// Declare a local variable to hold the error information
			// and reference one of the leave records.
			string saError = null;
			// The record sent to the service is a field-by-field copy of the current leave,
			// including its id, so the service can identify the row to remove.
			TGLeave tgLeave;

			// The local leave is only cleared after the service call returns; on failure the day
			// keeps its leave and menu as they were.
			try
			{
				// Check if a leave record exists.
				if (leave != null)
				{
					// Create a new web service reference and a copy of the
					// current record for this day.
					TGAccess_S objTgAccess = new TGAccess_S();
					tgLeave = new TGLeave();
					tgLeave.leave_id = leave.leave_id;
					tgLeave.leave_type = leave.leave_type;
					tgLeave.mem_code = leave.mem_code;
					tgLeave.method = leave.method;
					tgLeave.on_date = leave.on_date;
					tgLeave.leave_comment = leave.leave_comment;
					tgLeave.duration = leave.duration;
					tgLeave.last_update = leave.last_update;
					tgLeave.created = leave.created;
					objTgAccess.RemoveTGLeave(Main.SessionId, tgLeave);
				} // leave != null

				// Destroy the current leave record and update the day.
				leave = null;
				UpdateMenu();
				UpdateColours();
				Invalidate();
			} // try
			catch (System.Exception e)
			{
				// When HandleException asks for a retry, the whole method runs again recursively;
				// there is no retry limit in this method.
				bool blRetry = false;
				Main.HandleException(e, false, out saError, out blRetry);

				// Check if the operation needs to be retried.
				if (blRetry == true)
				{
					RemoveLeave();
					return;
				}

				// Errors are logged and shown only once the retry is declined.
				tmMessage.LogError(e, "TachoCalendarDay: RemoveLeave");
				VelvoVex.Controls.MessageBox.rrErrorBox.Show("There was an error removing this leave record. You should try to re-establish a connection to the team manager source and try again.", "TM.Tacho.WorkerCalendar.TachoCalendayDay Class : RemoveLeave Method", e, tmSettings.ClientID);
			} // catch
		} //---------------------------*/


		/// <summary>
		/// Used to apply the specified leave type to the calendar day.
		/// </summary>
		/// <param name="LvType"></param>
		private void ApplyLeave(string LvType)
		{
			// Declare a variable to hold any error information and a reference
			// to a leave record.
			string saError = null;
			// The leave is always one whole day on calendarDate, with created and updated times in
			// UTC.
			TGLeave tgLeave;

			try
			{
				// Set the wait mouse pointer.
				Cursor = Cursors.WaitCursor;

				// Create a new TGLeave instance and populate it.
				TGAccess_S objTgAccess = new TGAccess_S();
				// The record returned by InsertAmendTGLeave replaces the local one, so fields set
				// by the service come back into this control.
				tgLeave = new TGLeave();
				tgLeave.mem_code = memberCode;
				tgLeave.leave_type = LvType;
				tgLeave.on_date = calendarDate;
				tgLeave.duration = 1.0f;
				tgLeave.method = ELeaveMethod.InformalCaptureAmend;
				tgLeave.created = DateTime.UtcNow;
				tgLeave.last_update = DateTime.UtcNow;

				// Insert the record and assign this to a variable.
				tgLeave = objTgAccess.InsertAmendTGLeave(Main.SessionId, tgLeave);

				// Initialise the leave for this session and repaint the control.
				SetLeave(tgLeave);
				Invalidate();
			} // try
			catch (System.Exception e)
			{
				// Support retrying if communications are lost.
				bool blRetry = false;
				// Retry recursion runs inside the try, so the finally block resets the cursor once
				// per level; the outer level resets it last.
				Main.HandleException(e, false, out saError, out blRetry);
				if (blRetry == true)
				{
					ApplyLeave(LvType);
					return;
				}

				tmMessage.LogError(e, "TachoCalendarDay: ApplyLeave");
				VelvoVex.Controls.MessageBox.rrErrorBox.Show
					("There was an error adding this leave record. You should try to re-establish a connection to the team manager source and try again.", 
						"TM.Tacho.WorkerCalendar.TachoCalendayDay Class : ApplyLeave Method", e, tmSettings.ClientID);
			}
			finally
			{
				// Reinitialise the mouse pointer.
				Cursor = Cursors.Default;
			}
		} //---------------------------*/


		/// <summary>
		/// Used to set the visibility of the menu items in the control's context menu.
		/// </summary>
		private void UpdateMenu()
		{
			// Set the absence option's visibility to off.
			menuAbsentSick.Visible = false;
			// Every option is hidden first so that each call rebuilds the menu state from scratch
			// rather than from the last state.
			menuOnCallHoliday.Visible = false;
			menuAbsentVocational.Visible = false;
			menuOnCallVoluntary.Visible = false;
			menuRemoveLeave.Visible = false;

			// Set the mapping visibility to off by default.
			menuMap.Visible = false;
			menuPlan.Visible = false;
			menuMapSeparator.Visible = false;
			menuPlanSeparator.Visible = false;

			// Check if the user owns staff.
			if (tmSession.AccessRights.IsWorker == false)
			{
				// Check if a leave record is available to be modified.
				if (leave == null)
				{
					// Enable the absence and special leave options.
					menuAbsentSick.Visible = true;
					// Add and remove leave are exclusive: the add options show only when there is
					// no leave, and remove only when there is one.
					menuOnCallHoliday.Visible = true;
					menuAbsentVocational.Visible = true;
					menuOnCallVoluntary.Visible = true;
				}
				else
				{
					// Enable the leave delete option.
					menuRemoveLeave.Visible = true;
				}

				// Check if employment mapping is available for the day.
				if (CanMap() == true)
				{
					// Enable the mapping options.
					menuMap.Visible = true;
					// The map separator is shown only together with the map item, so no stray
					// separator appears.
					menuMapSeparator.Visible = true;
				}

				// Check if a plan is available for the day or if tacho data
				// is not available.
				if (GotPlan == true || GotTachoData == false)
				{
					// Enable the plan operations.
					menuPlan.Visible = true;
					// The plan item shows when a plan exists, so it can be deleted, or when there
					// is no tacho data, so one can be added.
					menuPlanSeparator.Visible = true;
				}
			} // IsWorker == false
		} //--------------------------*/


		/// <summary>
		/// Used to indicate if the mapping options can be applied.
		/// </summary>
		/// <returns></returns>
		private bool CanMap()
		{
			// Check if the day is in the future.
			if (calendarDate.Date > DateTime.Now.Date)
				return false;

			// Check if tacho data is not available and the staff are not mapped.
			if (GotTachoData == false && isEmployed == false)
				return false;

			// Check if the staff's card owner is in the network.
			if (empVehMatch == true)
				return false;

			// Check if the driver's card has died.
			if (cardDied == true)
				return false;

			// Mapping can be controlled to this control.
			return true;
		} //-------------------------*/


		/// <summary>
		/// Used to set the mapped status of the current day for the staff.
		/// </summary>
		/// <param name="mapped"></param>
		private void SetDayMap(bool mapped)
		{
			// Declare a variable to hold any error information.
			string saError = null;

			// Unmapping is refused when the day has leave, a plan or is in the future; mapping is
			// still allowed.
			try
			{
				// Check if the previous value was not mapped and the operation to
				// the required value is not mapped.
				if (IsMappedOrFuture() == true && mapped == false)
					return;

				// Create a new web service reference.
				TGAccess_S objTgAccess = new TGAccess_S();

				// Update the current session's information.
				objTgAccess.UpdateEmployMap(Main.SessionId, memberCode, calendarDate, mapped);

				// Apply the new map status to the control.
				SetEmployMap(mapped, empVehMatch);

				// Repaint the control's surface.
				Invalidate();
			} // try
			catch (System.Exception e)
			{
				// Support retrying if communications are lost.
				bool blRetry = false;
				// A retry reruns the whole call, including the early return check, with the same
				// target state.
				Main.HandleException (e, false, out saError, out blRetry);
				if (blRetry == true)
				{
					SetDayMap(mapped);
					return;
				}

				tmMessage.LogError (e, "TachoCalendarDay: SetDayMap");
				VelvoVex.Controls.MessageBox.rrErrorBox.Show(
					"There was a problem mapping this day for the staff. You should try to re-establish a connection to the team manager source and try again.", 
					"TM.Tacho.WorkerCalendar.TachoCalendayDay Class : UpdateEmployMap Method", e, tmSettings.ClientID);
			}
		} //-------------------*/


		/// <summary>
		/// Used to change the mapping option of the day context menu.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuMap_Click(object sender, System.EventArgs e)
		{
			// Check that these options are allowed for this date and
			// progress the mapping.
			if (IsMappedOrFuture() == false)
				SetDayMap(!isEmployed);
		} //-------------------*/


		/// <summary>
		/// Used to set the control's context menu text information.
		/// </summary>
		private void SetLanguageText()
		{
			// These texts replace the ones set in InitializeComponent, so the menu shows the keys
			// used here.
			menuAbsentSick.Text = Language.GetText( Convert.ToUInt32(2215008953), Convert.ToUInt32(1070279334));	// .&1. Absent (Sick)
			menuOnCallHoliday.Text = Language.GetText( Convert.ToUInt32(2215008965), Convert.ToUInt32(1070279304));	// On Call Annual/Public/School Hol
			menuAbsentVocational.Text = Language.GetText( Convert.ToUInt32(2215008942), Convert.ToUInt32(1070279340));	// .&2. Absent (Vocational)
			menuOnCallVoluntary.Text = Language.GetText( Convert.ToUInt32(2215008978), Convert.ToUInt32(1070279658));	// On Call (Voluntary)
			menuRemoveLeave.Text = Language.GetText( Convert.ToUInt32(2215008982), Convert.ToUInt32(1070279269));	// Remove Special Leave Record

			// The plan text depends on whether a plan exists, so it is set apart from the fixed
			// texts.
			SetPlanMenuText();
		} //--------------*/


		/// <summary>
		/// Used to capture the selection of the download/delete plan menu item.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuPlan_Click(object sender, System.EventArgs e)
		{
			// Call the routine to download/delete the plan information.
			if (plan == null)
				DownloadPlan();	// Download
			else
				DeletePlan();	// Delete
		} //----------------*/


		/// <summary>
		/// Used to display the correct text for the plan menu item.
		/// </summary>
		private void SetPlanMenuText()
		{
			// One menu item doubles as add and delete, and menuPlan_Click uses the same plan null
			// test, so the text and the action always agree.
			if (plan == null)
				menuPlan.Text = Language.GetText( Convert.ToUInt32(2215008937), Convert.ToUInt32(1070182416));	// Download Plan
			else
				menuPlan.Text = Language.GetText( Convert.ToUInt32(2215008949), Convert.ToUInt32(1070305534));	// Delete Plan Information
		} //---------------*/


		/// <summary>
		/// Used to download the plan information to the control.
		/// </summary>
		private void DownloadPlan()
		{
			// Declare a variable to hold any error information.
			string saError = null;

			// Reference a plan element.
			TGTachoPlan tgPlan;

			try
			{
				// Create a new web service element reference and attempt to
				// insert the plan information.
				TGAccess_S objTGAccess = new TGAccess_S();

				tgPlan = new TGTachoPlan();
				tgPlan.memCode = memberCode;
				// The plan time sent to the service is calendarDate converted with ToLocalTime,
				// and the same value is kept locally for a later delete.
				tgPlan.t = calendarDate.ToLocalTime();
				tgPlan.state = EPlanState.Planned;
				tgPlan.plannerMemCode = tmSession.UserMemCode;
				tgPlan.plannerComment = String.Empty;

				// The service is called with the plan fields; the local plan is only set after the
				// call succeeds.
				objTGAccess.InsertTGTachoPlan(Main.SessionId, tgPlan.memCode,
					tgPlan.t, tgPlan.plannerMemCode, tgPlan.plannerComment);

				// Set the plan element and repaint the control.
				SetPlan(tgPlan);
				Invalidate();
			} // try
			catch (Exception e)
			{
				// Support retrying if communications are lost.
				bool blRetry = false;
				Main.HandleException(e, false, out saError, out blRetry);
				if (blRetry == true)
				{
					DownloadPlan();
					return;
				}

				tmMessage.LogError(e, "TachoCalendarDay: DownloadPlan");
                VelvoVex.Controls.MessageBox.rrErrorBox.Show("There was a problem adding the download plan information for this member. You should try to re-establish a connection to the team manager source and try again.",
                    "TM.Tacho.WorkerCalendar.TachoCalendayDay Class : InsertTGTachoPlan Method", e, tmSettings.ClientID);
			} // catch

		} //--------------------*/


		/// <summary>
		/// Used to remove the plan information for this instance of
		/// the control.
		/// </summary>
		private void DeletePlan()
		{
			// Declare a local variable to hold any error information.
			string saError = null;

			// A null plan returns before any service call, so a repeated delete does nothing.
			try
			{
				// Check that there is something to delete.
				if (plan == null)
					return;

				// Create a new instance of the web service and attempt to
				// remove the plan information.
				TGAccess_S objTGAccess = new TGAccess_S();
				// The plan is removed by member code and time, so both must match what was stored
				// when it was added.
				objTGAccess.RemoveTGTachoPlan(Main.SessionId, plan.memCode, plan.t);

				// Clear the current plan information and repaint the instance.
				SetPlan(null);
				Invalidate();
			} // try
			catch (Exception e)
			{

				// Support retrying if communications are lost.
				bool blRetry = false;
				Main.HandleException(e, false, out saError, out blRetry);
				if (blRetry == true)
				{
					DeletePlan();
					return;
				}

				tmMessage.LogError(e, "TachoCalendarDay: DeletePlan");
				VelvoVex.Controls.MessageBox.rrErrorBox.Show("There was a problem attempting to delete this plan. You should try to re-establish a connection to the team manager source and try again.", "TM.Tacho.WorkerCalendar.TachoCalendayDay Class : RemoveTGTachoPlan Method", e, tmSettings.ClientID);
			} // catch
		} //---------------------*/

		#endregion ////////////////////////////////////////////////////////////
	}
	#endregion ///////////////////////////////////////////////////////////////
}
