using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using TM.Objects.Calendar;
using TM.Objects.Tacho.EmployMap;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;
using TM.Tacho.Story;

namespace TM.Tacho.WorkerCalendar
{
  /// <summary>
  /// Summary description for CalendarForm.
  /// </summary>
  public class CalendarForm : System.Windows.Forms.Form
  {
    #region "Members"

    /// <summary>
    /// Holds information for SQL querys.
    /// </summary>
    private Linkage mLink;

    /// <summary>
    /// The date that is selected.
    /// </summary>
    private DateTime mSelectedDate;

    /// <summary>
    /// The number of days in this month.
    /// </summary>
    private int mDaysInThisMonth;

    /// <summary>
    /// The linkage code of the worker, used to search.
    /// </summary>
    private int mMemberLkCode;

    /// <summary>
    /// The member code of the worker that this form is refferring to.
    /// </summary>
    private int mMemCode;

    /// <summary>
    /// The story summary.
    /// </summary>
    private StorySummaryList mStorySummaryList;

    /// <summary>
    /// Generates all the statistical data for the worker.
    /// </summary>
    private WorkerSummary mWorkerSummaryData;

    /// <summary>
    /// This holds the organisation employ map.
    /// </summary>
    private EmployMap mOrganisationEmployMap;

    #region "Async Load Control"

    /// <summary>
    /// This helps to see whether the form has been loaded correctly.
    /// </summary>
    private bool mLoaded = false;

    /// <summary>
    /// Whether there was a fatal error.
    /// </summary>
    private bool mLoadError = false; 
    #endregion

    /// <summary>
    /// The site name.
    /// </summary>
    private string mSiteName = string.Empty;

    /// <summary>
    /// The local site name.
    /// </summary>
    private string mLocalSiteName = string.Empty;

    /// <summary>
    /// The late filing date.
    /// </summary>
    private DateTime mLateFilingDate = DateTime.MinValue;

    /// <summary>
    /// App Title.
    /// </summary>
    private string mSiteText = VelvoVex.Language.GetText( "1222221023", "1222221050" );

    /// <summary>
    /// It gets all the data from WorkerOutOfHours
    /// </summary>
    private System.Collections.Generic.List<WTDActivityCount> mWorkerOutOfHours = new System.Collections.Generic.List<WTDActivityCount>();

    /// <summary>
    /// The days that are loaded.
    /// </summary>
    private TachoCalendarDay[] mDaysloaded = new TachoCalendarDay[0];

    /// <summary>
    /// The calendar colour.
    /// </summary>
    private Color mCalendarColor = Color.FromArgb( 0, 0, 85 );

    /// <summary>
    /// Whether the date controls are being set from code.
    /// </summary>
    private bool mChangingDate;

    /// <summary>
    /// The number of days in a week.
    /// </summary>
    private int mInDays = 7;

    /// <summary>
    /// The smallest width a day may have.
    /// </summary>
    private int mDesiredWidth = 86;

    /// <summary>
    /// The current width of a day.
    /// </summary>
    private int mWidthOfDay = 86;

    /// <summary>
    /// The width taken off the panel before the days are sized.
    /// </summary>
    private int mMinimumWidth = 80;

    #region "Controls"

    /// <summary>
    /// The panel holding the days and the month selection.
    /// </summary>
    private Panel mPanelAllCtrls;

    /// <summary>
    /// The previous month button.
    /// </summary>
    private System.Windows.Forms.Button mButtonPrevMonth;

    /// <summary>
    /// The next month button.
    /// </summary>
    private System.Windows.Forms.Button mButtonNextMonth;

    /// <summary>
    /// The close button.
    /// </summary>
    private System.Windows.Forms.Button mButtonClose;

    /// <summary>
    /// The panel with the buttons for changing the month.
    /// </summary>
    private System.Windows.Forms.Panel mPanelDays;

    /// <summary>
    /// The label showing the local site name.
    /// </summary>
    private System.Windows.Forms.Label mTitleLabel;

    /// <summary>
    /// A panel for the days.
    /// </summary>
    private System.Windows.Forms.Panel mPanelShowDays;

    /// <summary>
    /// The name label.
    /// </summary>
    private System.Windows.Forms.Label mLabelName;

    /// <summary>
    /// The panel for the days of the week.
    /// </summary>
    private Panel mPanelWeekDays;

    /// <summary>
    /// The monday label.
    /// </summary>
    private Label mLabelMonday;

    /// <summary>
    /// The tuesday label.
    /// </summary>
    private Label mLabelTuesday;

    /// <summary>
    /// The wednesday label.
    /// </summary>
    private Label mLabelWednesday;

    /// <summary>
    /// The thursday label.
    /// </summary>
    private Label mLabelThursday;

    /// <summary>
    /// The friday label.
    /// </summary>
    private Label mLabelFriday;

    /// <summary>
    /// The saturday label.
    /// </summary>
    private Label mLabelSaturday;

    /// <summary>
    /// The sunday label.
    /// </summary>
    private Label mLabelSunday;

    /// <summary>
    /// The late filing panel.
    /// </summary>
    private Panel mPanelLateFiling;

    /// <summary>
    /// The summary panel.
    /// </summary>
    private WorkerSummaryControl mWorkerSummaryControl;

    /// <summary>
    /// The bottom panel.
    /// </summary>
    private Panel mBottomPanel;

    /// <summary>
    /// The tool strip.
    /// </summary>
    private ToolStrip mToolStrip1;

    /// <summary>
    /// The panel holding the summary control.
    /// </summary>
    private Panel mMainToolBarPanel;

    /// <summary>
    /// The change worker button.
    /// </summary>
    private ToolStripButton mButtonChangeWorker;

    /// <summary>
    /// The refresh button.
    /// </summary>
    private ToolStripButton mButtonRefresh;

    /// <summary>
    /// Withs the selection panel.
    /// </summary>
    private Panel mPanelSelection;

    /// <summary>
    /// The year.
    /// </summary>
    private NumericUpDown mNumericUpDownYear;

    /// <summary>
    /// The month.
    /// </summary>
    private ComboBox mComboBoxMonth;

    /// <summary>
    /// The late filing label.
    /// </summary>
    private Label mLabelLateFiling;
    #endregion
    #endregion

    #region "Columns"
    private System.ComponentModel.Container components = null;
    #endregion

    #region "Properties"
    /// <summary>
    /// Whether the form has been loaded correctly.
    /// </summary>
    public bool Loaded
    {
      get { return mLoaded; }
    }

    /// <summary>
    /// Whether there was a load error.
    /// </summary>
    public bool LoadError
    {
      get { return mLoadError; }
    }
    #endregion

    #region "Constructor"
    /// <summary>
    /// This forms a worker calendar method.
    /// </summary>
    /// <param name="link">Linkage</param>
    /// <param name="mem_code">The worker member code.</param>
    public CalendarForm( Linkage link, int mem_code )
    {
      // Double buffering together with painting only in WM_PAINT cuts flicker while many day
      // controls are redrawn.
      SetStyle( ControlStyles.FixedHeight, true );
      SetStyle( ControlStyles.AllPaintingInWmPaint, true );
      SetStyle( ControlStyles.DoubleBuffer, true );

      this.mLink = link;
      this.mMemCode = mem_code;
      //This will get the linkage code for this worker. Used to search.
      mMemberLkCode = TM.Settings.tmCache.GetMemberLkCode( mem_code, mLink.SqlCon );
      //Init the controls.
      this.InitializeComponent();
      //Load the language resources.
      this.LoadResources();

      if( ClientSettings.AppIcon != null )
      {
        this.Icon = ClientSettings.AppIcon;
      }

      //Fill the month list.
      this.InitMonthCombo();
      // The site and late filing data must be read before SetSummaryTitleData uses them to fill
      // the labels.
      this.FetchLateData();
      this.SetSummaryTitleData();

      //Initialise the date.
      this.SetDate( DateTime.Now.Month, DateTime.Now.Year );
      //Loaded it correctly.
      mLoaded = true;
    }

    #endregion

    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion
    #region "Form Designer generated code"
    private void InitializeComponent()
    {
      this.mButtonPrevMonth = new System.Windows.Forms.Button();
      this.mButtonNextMonth = new System.Windows.Forms.Button();
      this.mButtonClose = new System.Windows.Forms.Button();
      this.mPanelDays = new System.Windows.Forms.Panel();
      this.mPanelSelection = new System.Windows.Forms.Panel();
      this.mNumericUpDownYear = new System.Windows.Forms.NumericUpDown();
      this.mComboBoxMonth = new System.Windows.Forms.ComboBox();
      this.mLabelName = new System.Windows.Forms.Label();
      this.mPanelShowDays = new System.Windows.Forms.Panel();
      this.mPanelWeekDays = new System.Windows.Forms.Panel();
      this.mLabelMonday = new System.Windows.Forms.Label();
      this.mLabelTuesday = new System.Windows.Forms.Label();
      this.mLabelWednesday = new System.Windows.Forms.Label();
      this.mLabelThursday = new System.Windows.Forms.Label();
      this.mLabelFriday = new System.Windows.Forms.Label();
      this.mLabelSaturday = new System.Windows.Forms.Label();
      this.mLabelSunday = new System.Windows.Forms.Label();
      this.mLabelLateFiling = new System.Windows.Forms.Label();
      this.mBottomPanel = new System.Windows.Forms.Panel();
      this.mToolStrip1 = new System.Windows.Forms.ToolStrip();
      this.mButtonChangeWorker = new System.Windows.Forms.ToolStripButton();
      this.mButtonRefresh = new System.Windows.Forms.ToolStripButton();
      this.mMainToolBarPanel = new System.Windows.Forms.Panel();
      this.mWorkerSummaryControl = new WorkerSummaryControl();
      this.mPanelLateFiling = new System.Windows.Forms.Panel();
      this.mPanelAllCtrls = new System.Windows.Forms.Panel();
      this.mTitleLabel = new System.Windows.Forms.Label();
      this.mPanelDays.SuspendLayout();
      this.mPanelSelection.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.mNumericUpDownYear ) ).BeginInit();
      this.mPanelShowDays.SuspendLayout();
      this.mPanelWeekDays.SuspendLayout();
      this.mBottomPanel.SuspendLayout();
      this.mToolStrip1.SuspendLayout();
      this.mMainToolBarPanel.SuspendLayout();
      this.mPanelLateFiling.SuspendLayout();
      this.mPanelAllCtrls.SuspendLayout();
      this.SuspendLayout();
      // 
      // mButtonPrevMonth
      // 
      this.mButtonPrevMonth.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.mButtonPrevMonth.Cursor = System.Windows.Forms.Cursors.Hand;
      this.mButtonPrevMonth.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mButtonPrevMonth.Location = new System.Drawing.Point( 8, 5 );
      this.mButtonPrevMonth.Name = "mButtonPrevMonth";
      this.mButtonPrevMonth.Size = new System.Drawing.Size( 136, 23 );
      this.mButtonPrevMonth.TabIndex = 7;
      this.mButtonPrevMonth.Text = "&Change Worker";
      this.mButtonPrevMonth.UseVisualStyleBackColor = true;
      this.mButtonPrevMonth.Click += new System.EventHandler( this.PrevMonth );
      // 
      // mButtonNextMonth
      // 
      this.mButtonNextMonth.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.mButtonNextMonth.Cursor = System.Windows.Forms.Cursors.Hand;
      this.mButtonNextMonth.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mButtonNextMonth.Location = new System.Drawing.Point( 574, 5 );
      this.mButtonNextMonth.Name = "mButtonNextMonth";
      this.mButtonNextMonth.Size = new System.Drawing.Size( 136, 23 );
      this.mButtonNextMonth.TabIndex = 8;
      this.mButtonNextMonth.Text = "N/A";
      this.mButtonNextMonth.UseVisualStyleBackColor = true;
      this.mButtonNextMonth.Click += new System.EventHandler( this.NextMonth );
      // 
      // mButtonClose
      // 
      this.mButtonClose.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.mButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
      this.mButtonClose.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mButtonClose.Location = new System.Drawing.Point( 616, 11 );
      this.mButtonClose.Name = "mButtonClose";
      this.mButtonClose.Size = new System.Drawing.Size( 88, 23 );
      this.mButtonClose.TabIndex = 12;
      this.mButtonClose.Text = "&Close";
      this.mButtonClose.UseVisualStyleBackColor = true;
      this.mButtonClose.Click += new System.EventHandler( this.mButtonClose_Click );
      // 
      // mPanelDays
      // 
      this.mPanelDays.BackColor = System.Drawing.Color.Gainsboro;
      this.mPanelDays.Controls.Add( this.mPanelSelection );
      this.mPanelDays.Controls.Add( this.mButtonPrevMonth );
      this.mPanelDays.Controls.Add( this.mButtonNextMonth );
      this.mPanelDays.Dock = System.Windows.Forms.DockStyle.Top;
      this.mPanelDays.Location = new System.Drawing.Point( 0, 0 );
      this.mPanelDays.Name = "mPanelDays";
      this.mPanelDays.Size = new System.Drawing.Size( 716, 32 );
      this.mPanelDays.TabIndex = 13;
      // 
      // mPanelSelection
      // 
      this.mPanelSelection.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.mPanelSelection.Controls.Add( this.mNumericUpDownYear );
      this.mPanelSelection.Controls.Add( this.mComboBoxMonth );
      this.mPanelSelection.Location = new System.Drawing.Point( 246, -1 );
      this.mPanelSelection.Name = "mPanelSelection";
      this.mPanelSelection.Size = new System.Drawing.Size( 222, 32 );
      this.mPanelSelection.TabIndex = 10;
      // 
      // mNumericUpDownYear
      // 
      this.mNumericUpDownYear.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mNumericUpDownYear.Location = new System.Drawing.Point( 145, 4 );
      this.mNumericUpDownYear.Maximum = new decimal( new int[] {
            2100,
            0,
            0,
            0} );
      this.mNumericUpDownYear.Minimum = new decimal( new int[] {
            1970,
            0,
            0,
            0} );
      this.mNumericUpDownYear.Name = "mNumericUpDownYear";
      this.mNumericUpDownYear.Size = new System.Drawing.Size( 74, 24 );
      this.mNumericUpDownYear.TabIndex = 1;
      this.mNumericUpDownYear.Value = new decimal( new int[] {
            1970,
            0,
            0,
            0} );
      this.mNumericUpDownYear.ValueChanged += new System.EventHandler( this.mNumericUpDownYear_ValueChanged );
      // 
      // mComboBoxMonth
      // 
      this.mComboBoxMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mComboBoxMonth.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mComboBoxMonth.FormattingEnabled = true;
      this.mComboBoxMonth.Location = new System.Drawing.Point( 3, 4 );
      this.mComboBoxMonth.MaxDropDownItems = 12;
      this.mComboBoxMonth.Name = "mComboBoxMonth";
      this.mComboBoxMonth.Size = new System.Drawing.Size( 136, 24 );
      this.mComboBoxMonth.TabIndex = 0;
      this.mComboBoxMonth.SelectedIndexChanged += new System.EventHandler( this.mComboBoxMonth_SelectedIndexChanged );
      // 
      // mLabelName
      // 
      this.mLabelName.BackColor = System.Drawing.Color.White;
      this.mLabelName.Dock = System.Windows.Forms.DockStyle.Top;
      this.mLabelName.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold );
      this.mLabelName.Location = new System.Drawing.Point( 0, 0 );
      this.mLabelName.Name = "mLabelName";
      this.mLabelName.Size = new System.Drawing.Size( 716, 35 );
      this.mLabelName.TabIndex = 14;
      this.mLabelName.Text = "This should not be empty.";
      this.mLabelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // mPanelShowDays
      // 
      this.mPanelShowDays.AutoScroll = true;
      this.mPanelShowDays.BackColor = System.Drawing.Color.WhiteSmoke;
      this.mPanelShowDays.Controls.Add( this.mPanelWeekDays );
      this.mPanelShowDays.Cursor = System.Windows.Forms.Cursors.Default;
      this.mPanelShowDays.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mPanelShowDays.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.mPanelShowDays.Location = new System.Drawing.Point( 0, 32 );
      this.mPanelShowDays.Name = "mPanelShowDays";
      this.mPanelShowDays.Size = new System.Drawing.Size( 716, 227 );
      this.mPanelShowDays.TabIndex = 15;
      // 
      // mPanelWeekDays
      // 
      this.mPanelWeekDays.BackColor = System.Drawing.Color.Gainsboro;
      this.mPanelWeekDays.Controls.Add( this.mLabelMonday );
      this.mPanelWeekDays.Controls.Add( this.mLabelTuesday );
      this.mPanelWeekDays.Controls.Add( this.mLabelWednesday );
      this.mPanelWeekDays.Controls.Add( this.mLabelThursday );
      this.mPanelWeekDays.Controls.Add( this.mLabelFriday );
      this.mPanelWeekDays.Controls.Add( this.mLabelSaturday );
      this.mPanelWeekDays.Controls.Add( this.mLabelSunday );
      this.mPanelWeekDays.Dock = System.Windows.Forms.DockStyle.Top;
      this.mPanelWeekDays.Location = new System.Drawing.Point( 0, 0 );
      this.mPanelWeekDays.Name = "mPanelWeekDays";
      this.mPanelWeekDays.Size = new System.Drawing.Size( 716, 24 );
      this.mPanelWeekDays.TabIndex = 4;
      // 
      // mLabelMonday
      // 
      this.mLabelMonday.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mLabelMonday.ForeColor = System.Drawing.Color.Red;
      this.mLabelMonday.Location = new System.Drawing.Point( 0, 0 );
      this.mLabelMonday.Name = "mLabelMonday";
      this.mLabelMonday.Size = new System.Drawing.Size( 81, 23 );
      this.mLabelMonday.TabIndex = 0;
      this.mLabelMonday.Text = "Monday";
      this.mLabelMonday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // mLabelTuesday
      // 
      this.mLabelTuesday.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mLabelTuesday.ForeColor = System.Drawing.Color.Red;
      this.mLabelTuesday.Location = new System.Drawing.Point( 80, 0 );
      this.mLabelTuesday.Name = "mLabelTuesday";
      this.mLabelTuesday.Size = new System.Drawing.Size( 81, 23 );
      this.mLabelTuesday.TabIndex = 1;
      this.mLabelTuesday.Text = "Tuesday";
      this.mLabelTuesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // mLabelWednesday
      // 
      this.mLabelWednesday.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mLabelWednesday.ForeColor = System.Drawing.Color.Red;
      this.mLabelWednesday.Location = new System.Drawing.Point( 160, 0 );
      this.mLabelWednesday.Name = "mLabelWednesday";
      this.mLabelWednesday.Size = new System.Drawing.Size( 81, 23 );
      this.mLabelWednesday.TabIndex = 2;
      this.mLabelWednesday.Text = "Wednesday";
      this.mLabelWednesday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // mLabelThursday
      // 
      this.mLabelThursday.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mLabelThursday.ForeColor = System.Drawing.Color.Red;
      this.mLabelThursday.Location = new System.Drawing.Point( 240, 0 );
      this.mLabelThursday.Name = "mLabelThursday";
      this.mLabelThursday.Size = new System.Drawing.Size( 81, 23 );
      this.mLabelThursday.TabIndex = 3;
      this.mLabelThursday.Text = "Thursday";
      this.mLabelThursday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // mLabelFriday
      // 
      this.mLabelFriday.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mLabelFriday.ForeColor = System.Drawing.Color.Red;
      this.mLabelFriday.Location = new System.Drawing.Point( 320, 0 );
      this.mLabelFriday.Name = "mLabelFriday";
      this.mLabelFriday.Size = new System.Drawing.Size( 81, 23 );
      this.mLabelFriday.TabIndex = 4;
      this.mLabelFriday.Text = "Friday";
      this.mLabelFriday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // mLabelSaturday
      // 
      this.mLabelSaturday.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mLabelSaturday.ForeColor = System.Drawing.Color.Red;
      this.mLabelSaturday.Location = new System.Drawing.Point( 400, 0 );
      this.mLabelSaturday.Name = "mLabelSaturday";
      this.mLabelSaturday.Size = new System.Drawing.Size( 81, 23 );
      this.mLabelSaturday.TabIndex = 5;
      this.mLabelSaturday.Text = "Saturday";
      this.mLabelSaturday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // mLabelSunday
      // 
      this.mLabelSunday.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mLabelSunday.ForeColor = System.Drawing.Color.Red;
      this.mLabelSunday.Location = new System.Drawing.Point( 480, 0 );
      this.mLabelSunday.Name = "mLabelSunday";
      this.mLabelSunday.Size = new System.Drawing.Size( 81, 23 );
      this.mLabelSunday.TabIndex = 6;
      this.mLabelSunday.Text = "Sunday";
      this.mLabelSunday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // mLabelLateFiling
      // 
      this.mLabelLateFiling.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mLabelLateFiling.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.5F );
      this.mLabelLateFiling.Location = new System.Drawing.Point( 0, 0 );
      this.mLabelLateFiling.Name = "mLabelLateFiling";
      this.mLabelLateFiling.Size = new System.Drawing.Size( 716, 24 );
      this.mLabelLateFiling.TabIndex = 19;
      this.mLabelLateFiling.Text = "Late Filing";
      this.mLabelLateFiling.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // mBottomPanel
      // 
      this.mBottomPanel.Controls.Add( this.mButtonClose );
      this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.mBottomPanel.Location = new System.Drawing.Point( 0, 486 );
      this.mBottomPanel.Name = "mBottomPanel";
      this.mBottomPanel.Size = new System.Drawing.Size( 716, 46 );
      this.mBottomPanel.TabIndex = 21;
      // 
      // mToolStrip1
      // 
      this.mToolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mButtonChangeWorker,
            this.mButtonRefresh} );
      this.mToolStrip1.Location = new System.Drawing.Point( 0, 55 );
      this.mToolStrip1.Name = "mToolStrip1";
      this.mToolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.mToolStrip1.Size = new System.Drawing.Size( 716, 25 );
      this.mToolStrip1.TabIndex = 22;
      this.mToolStrip1.Text = "mToolStrip1";
      // 
      // mButtonChangeWorker
      // 
      this.mButtonChangeWorker.Image = Properties.Resources.ChangeWorker;
      this.mButtonChangeWorker.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.mButtonChangeWorker.Name = "mButtonChangeWorker";
      this.mButtonChangeWorker.Size = new System.Drawing.Size( 102, 22 );
      this.mButtonChangeWorker.Text = "&Shift Filter";
      this.mButtonChangeWorker.Click += new System.EventHandler( this.ChangeWorkerData );
      // 
      // mButtonRefresh
      // 
      this.mButtonRefresh.Image = Properties.Resources.Refresh;
      this.mButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.mButtonRefresh.Name = "mButtonRefresh";
      this.mButtonRefresh.Size = new System.Drawing.Size( 65, 22 );
      this.mButtonRefresh.Text = "&Refresh";
      this.mButtonRefresh.Click += new System.EventHandler( this.RefreshCalendar );
      // 
      // mMainToolBarPanel
      // 
      this.mMainToolBarPanel.Controls.Add( this.mWorkerSummaryControl );
      this.mMainToolBarPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.mMainToolBarPanel.Location = new System.Drawing.Point( 0, 80 );
      this.mMainToolBarPanel.Name = "mMainToolBarPanel";
      this.mMainToolBarPanel.Size = new System.Drawing.Size( 716, 123 );
      this.mMainToolBarPanel.TabIndex = 23;
      // 
      // mWorkerSummaryControl
      // 
      this.mWorkerSummaryControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.mWorkerSummaryControl.BackColor = System.Drawing.Color.WhiteSmoke;
      this.mWorkerSummaryControl.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.mWorkerSummaryControl.Location = new System.Drawing.Point( 57, 13 );
      this.mWorkerSummaryControl.Name = "mWorkerSummaryControl";
      this.mWorkerSummaryControl.Size = new System.Drawing.Size( 600, 100 );
      this.mWorkerSummaryControl.TabIndex = 1;
      // 
      // mPanelLateFiling
      // 
      this.mPanelLateFiling.Controls.Add( this.mLabelLateFiling );
      this.mPanelLateFiling.Dock = System.Windows.Forms.DockStyle.Top;
      this.mPanelLateFiling.Location = new System.Drawing.Point( 0, 203 );
      this.mPanelLateFiling.Name = "mPanelLateFiling";
      this.mPanelLateFiling.Size = new System.Drawing.Size( 716, 24 );
      this.mPanelLateFiling.TabIndex = 24;
      // 
      // mPanelAllCtrls
      // 
      this.mPanelAllCtrls.Controls.Add( this.mPanelShowDays );
      this.mPanelAllCtrls.Controls.Add( this.mPanelDays );
      this.mPanelAllCtrls.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mPanelAllCtrls.Location = new System.Drawing.Point( 0, 227 );
      this.mPanelAllCtrls.Name = "mPanelAllCtrls";
      this.mPanelAllCtrls.Size = new System.Drawing.Size( 716, 259 );
      this.mPanelAllCtrls.TabIndex = 25;
      // 
      // mTitleLabel
      // 
      this.mTitleLabel.BackColor = System.Drawing.Color.White;
      this.mTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
      this.mTitleLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F );
      this.mTitleLabel.Location = new System.Drawing.Point( 0, 35 );
      this.mTitleLabel.Name = "mTitleLabel";
      this.mTitleLabel.Padding = new System.Windows.Forms.Padding( 5, 0, 0, 0 );
      this.mTitleLabel.Size = new System.Drawing.Size( 716, 20 );
      this.mTitleLabel.TabIndex = 26;
      this.mTitleLabel.Text = "N/A";
      this.mTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // CalendarForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size( 6, 14 );
      this.AutoScroll = true;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size( 716, 532 );
      this.Controls.Add( this.mPanelAllCtrls );
      this.Controls.Add( this.mPanelLateFiling );
      this.Controls.Add( this.mMainToolBarPanel );
      this.Controls.Add( this.mToolStrip1 );
      this.Controls.Add( this.mBottomPanel );
      this.Controls.Add( this.mTitleLabel );
      this.Controls.Add( this.mLabelName );
      this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.MinimumSize = new System.Drawing.Size( 640, 472 );
      this.Name = "CalendarForm";
      this.Text = "Worker Calendar";
      this.mPanelDays.ResumeLayout( false );
      this.mPanelSelection.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.mNumericUpDownYear ) ).EndInit();
      this.mPanelShowDays.ResumeLayout( false );
      this.mPanelWeekDays.ResumeLayout( false );
      this.mBottomPanel.ResumeLayout( false );
      this.mToolStrip1.ResumeLayout( false );
      this.mToolStrip1.PerformLayout();
      this.mMainToolBarPanel.ResumeLayout( false );
      this.mPanelLateFiling.ResumeLayout( false );
      this.mPanelAllCtrls.ResumeLayout( false );
      this.ResumeLayout( false );
      this.PerformLayout();

    }
    #endregion

    #region "On Load"

    /// <summary>
    /// Initilises the secendary layout of the form.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );
      // The days are laid out again after the form has its real size. The constructor's layout
      // used the designer sizes.
      this.RedrawViewSize();
      this.ResizeDays();
    }
    #endregion

    #region "Month"

    /// <summary>
    /// The numer of days in this month.
    /// </summary>
    /// <param name="months"></param>
    /// <param name="years"></param>
    /// <returns></returns>
    private int GetDaysInMonth( int months, int years )
    {
      //Gets the days in a month depending upon the year. If its leap or not it will work out the day
      //of february.
      DateTime monthInOneDate = new DateTime( years, months, 1 );
      //Add one month and get the difference
      return ( int )monthInOneDate.AddMonths( 1 ).Subtract( monthInOneDate ).TotalDays;
    }

    /// <summary>
    /// Sets the date up for the on the control.
    /// </summary>
    protected void SetDate( int month, int year )
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        //Get the selected date as a date format.
        mSelectedDate = new DateTime( year, month, 1 );
        //Save the days in this month to this field.
        mDaysInThisMonth = GetDaysInMonth( month, year );
        //Edit the date to a new one.
        mChangingDate = true;
        // mChangingDate is raised around these assignments so that the combo and year change
        // handlers return straight away. Without it, each assignment would call SetDate again, and
        // the calendar would load several times.
        mComboBoxMonth.SelectedIndex = month - 1;
        // The year control only accepts values from 1970 to 2100. Setting a year outside that
        // range throws here, and the catch below reports it.
        mNumericUpDownYear.Value = ( decimal )year;
        mChangingDate = false;

        //Get the text for the next and previous month.
        Months fMonth = ( Months )mSelectedDate.AddMonths( 1 ).Month;
        // AddMonths wraps across years. For example, January's previous month is December of the
        // year before.
        Months bMonth = ( Months )mSelectedDate.AddMonths( -1 ).Month;
        mButtonNextMonth.Text = tmEnumerations.GetMonthText( fMonth );
        mButtonPrevMonth.Text = tmEnumerations.GetMonthText( bMonth );

        //Load the days for the month.
        this.LoadCalendar();
      }
      catch( Exception ex )
      {
        TM.Server.tmMessage.LogError( ex, "CdrMain : SetDate" );
        VelvoVex.Controls.MessageBox.rrErrorBox.Show( ex.Message, "1222214624", ex, TM.Settings.tmSettings.ClientID );
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Rebuilds the days and loads the calendar data for the selected month.
    /// </summary>
    private void LoadCalendar()
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        // The order matters. The old day controls are removed first, then the new ones are drawn,
        // and only then are they filled from the server. This way, data for the new month never
        // lands in the old month's array.
        this.ClearDays();
        this.DrawAllDays();
        this.LoadDays();
        // This uses the summary that LoadDays just built. If LoadDays failed, it still holds
        // whatever was set before.
        mWorkerSummaryControl.SetTachoEvent( mWorkerSummaryData );
        this.MakeDaysVisable();
        this.ResizeDays();
      }
      catch( Exception ex )
      {
        TM.Server.tmMessage.LogError( ex, "CdrMain : SetDate" );
        VelvoVex.Controls.MessageBox.rrErrorBox.Show( ex.Message, "1222214624", ex, TM.Settings.tmSettings.ClientID );
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Fills the month combo from the static lookup list.
    /// </summary>
    private void InitMonthCombo()
    {
      DataTable months = new VelvoVex.Controls.LookupCtrl.StaticLists( mLink ).GetDataTable( "1222214762", true );
      mComboBoxMonth.DataSource = months;
      mComboBoxMonth.ValueMember = "1222214781";
      mComboBoxMonth.DisplayMember = "1222214667";
    }

    /// <summary>
    /// Loads the language texts for the form.
    /// </summary>
    protected void LoadResources()
    {
      //This will load all the data for this form.
      this.Text = VelvoVex.Language.GetText( "1222215823", "1222215596" );
      mLabelSunday.Text = VelvoVex.Language.GetText( "1222215848", "1222215519" );
      mLabelMonday.Text = VelvoVex.Language.GetText( "1222216012", "1222215206" );
      mLabelTuesday.Text = VelvoVex.Language.GetText( "1222216016", "1222215371" );
      mLabelWednesday.Text = VelvoVex.Language.GetText( "1222216051", "1222215405" );
      mLabelThursday.Text = VelvoVex.Language.GetText( "1222215958", "1222215409" );
      mLabelFriday.Text = VelvoVex.Language.GetText( "1222215992", "1222215317" );
      mLabelSaturday.Text = VelvoVex.Language.GetText( "1222216156", "1222215353" );
      mButtonChangeWorker.Text = VelvoVex.Language.GetText( "1222216160", "1222215471" );
      mButtonRefresh.Text = VelvoVex.Language.GetText( "1222216076", "1222186599" );
      mLabelName.Text = VelvoVex.Language.GetText( "1222213819", "1222213954" );
      mButtonClose.Text = VelvoVex.Language.GetText( "1222192144", "1222185356" );
    }

    /// <summary>
    /// Open last month.
    /// </summary>
    private void PrevMonth( object sender, EventArgs e )
    {
      DateTime dt = mSelectedDate.AddMonths( -1 ); //Go back a month.
      this.SetDate( dt.Month, dt.Year );
    }

    /// <summary>
    /// Add next month
    /// </summary>
    private void NextMonth( object sender, EventArgs e )
    {
      DateTime dt = mSelectedDate.AddMonths( 1 ); //Go forward a month.
      this.SetDate( dt.Month, dt.Year );
    }

    #endregion

    #region "Day"

    /// <summary>
    /// Clear all existing TachoCalendarDays from our dictionary, the panel and release them from memory
    /// </summary>
    private void ClearDays()
    {
      //Remove all the event handlers.
      foreach( TachoCalendarDay day in mDaysloaded )
      {
        // The handler is detached before the control is removed, so that discarded days no longer
        // call back into this form.
        day.DaySelected -= new TachoCalendarDayHandler( OnDaySelected );
        mPanelShowDays.Controls.Remove( day );
      }
      //Clear the days.
      mDaysloaded = new TachoCalendarDay[0];
    }

    /// <summary>
    /// Makes the days visable for the form.
    /// </summary>
    private void MakeDaysVisable()
    {
      foreach( Control c in mPanelShowDays.Controls )
      {
        c.Visible = true;
      }
    }

    /// <summary>
    /// Draws all the days and fills them with data vars.
    /// </summary>
    private void DrawAllDays()
    {
      TachoCalendarDay day;
      int currentDayOfWeek, currentWeekOfMonth, weeksInMonth, xOffset;
      currentWeekOfMonth = 0;
      //Get the day of the week for the month.
      currentDayOfWeek = FetchDayIndex();
      //Get the number of weeks.
      weeksInMonth = FetchMonthIndex( currentDayOfWeek );
      //Calculate the width by taking in the parameters.
      mWidthOfDay = CalculateDayWidth( weeksInMonth );
      // This centres the seven-day grid horizontally. For example, a 716 wide panel with 86 wide
      // days leaves (716 - 602) / 2 = 57 on each side.
      xOffset = ( mPanelShowDays.Width - ( mWidthOfDay * mInDays ) ) / 2;
      // There is one slot per day of the month. LoadDays indexes this array as day-of-month minus
      // 1, so it must be rebuilt for the same month before LoadDays runs.
      mDaysloaded = new TachoCalendarDay[mDaysInThisMonth];
      //Generate each day.
      for( int i = 0; i < mDaysInThisMonth; i++ )
      {
        int dayX = currentDayOfWeek * mWidthOfDay + xOffset;
        // The rows start below the weekday header panel, which is docked at the top of the same
        // panel.
        int dayY = currentWeekOfMonth * mWidthOfDay + mPanelWeekDays.Height;
        day = new TachoCalendarDay();
        day.Location = new System.Drawing.Point( dayX, dayY );
        day.Size = new System.Drawing.Size( mWidthOfDay, mWidthOfDay );
        // Days are created hidden so that they do not paint half-filled. LoadCalendar shows them
        // all through MakeDaysVisable after LoadDays has filled them.
        day.Visible = false;
        day.DayNumber = i + 1;
        //Set the data.
        day.SetCalendarData( mMemCode, new DateTime( mSelectedDate.Year, mSelectedDate.Month, day.DayNumber ) );
        day.DaySelected += new TachoCalendarDayHandler( OnDaySelected );
        mPanelShowDays.Controls.Add( day );
        mDaysloaded[i] = day;
        currentDayOfWeek++;
        //Has incremented through a week, add to week counter.
        if( currentDayOfWeek >= mInDays )
        {
          currentWeekOfMonth++;
          currentDayOfWeek = 0;
        }
      }
    }

    /// <summary>
    /// This is for resizing when the form resizes.
    /// </summary>
    private void ResizeDays()
    {
      //Now realign all the columns.
      int dayStartX = ( mPanelShowDays.Width - ( mWidthOfDay * mInDays ) ) / 2;
      int dayStartY = 0;
      int dayHeight = mPanelWeekDays.Height;
      // This relies on the weekday labels being added to the panel from Monday to Sunday, so that
      // they line up left to right above the day columns.
      foreach( Control c in mPanelWeekDays.Controls )
      {
        c.Location = new System.Drawing.Point( dayStartX, dayStartY );
        c.Size = new System.Drawing.Size( mWidthOfDay, dayHeight );
        dayStartX += mWidthOfDay;
      }
    }

    /// <summary>
    /// Loads all the dates
    /// </summary>
    private void LoadDays()
    {
      string sql;
      rrDbDataReader ssData;
      StorySummary ss;
      WTDActivityCount activityCount;
      //The days.
      DateTime srchStart, temp, srchEnd;
      //The web service.
      TGAccess_S serviceAccess = new TGAccess_S();
      //The worker calendar data.
      TGWorkerCalendarMonth workerCalData = null;
      //Get the month data.
      srchStart = mSelectedDate;
      temp = mSelectedDate.AddMonths( 1 );
      // The end of the range is the last day of the month. For example, if the start is 1 March,
      // the end is 31 March.
      srchEnd = temp.AddDays( -1 );
      // The search bounds are kept as plain calendar dates, so they are not shifted by the local
      // UTC offset before they are sent.
      srchStart = DateTime.SpecifyKind( srchStart, DateTimeKind.Unspecified );
      srchEnd = DateTime.SpecifyKind( srchEnd, DateTimeKind.Unspecified );
      string exceptionResult;
      string handledMessage = null;
      bool workerPropagation = false;

      try
      {
        workerCalData = serviceAccess.SelectWorkerCalendarMonth( TM.Server.ws.Main.SessionId, mMemCode, srchStart, srchEnd );
        int linkCode = TM.Settings.tmCache.GetMemberLkCode( mMemCode, mLink.SqlCon );
        mOrganisationEmployMap = EmployMap.CreateFromServer( mLink.SqlCon, linkCode, workerCalData.EmploymentMap );

        foreach( EmployMapDay map in mOrganisationEmployMap.Values )
        {
          // Each map day is turned into an array index by subtracting 1 from its day of month.
          // This assumes the server only returns days inside the requested month.
          int day = map.Day.Day - 1;
          mDaysloaded[day].SetEmployMap( map.Employed, map.VehicleMatch );
        }

        //Now generate the Story Summary data.
        this.mStorySummaryList = new StorySummaryList();
        foreach( TGStorySummary ss2 in workerCalData.StorySummaryList )
        {
          if( ss2 != null )
          {
            //Now set the story summary codes.
            ss = StorySummary.Create( ss2 );
            this.mStorySummaryList.Add( ss );
            // The story summary is also kept in mStorySummaryList, so that OnDaySelected can pass
            // it to the day form later.
            int day = ss.AtDate.Day - 1;
            mDaysloaded[day].SetTachoData( ss );
          }
        }

        //Now set all hte leave days.
        foreach( TGLeave leave in workerCalData.LeaveList )
        {
          int day = leave.on_date.Day - 1;
          mDaysloaded[day].SetLeave( leave );
        }

        //Now set the days.
        foreach( TGTachoPlan plan in workerCalData.PlanList )
        {
          int day = plan.t.Day - 1;
          mDaysloaded[day].SetPlan( plan );
        }

        //Now create a copy of this class.
        mWorkerSummaryData = new WorkerSummary( workerCalData.WorkerSummary );

        //This is the night hours.
        foreach( WTDTimeQueueCount workerNightHours in workerCalData.WTDTimeQueueCountList )
        {
          WTDActivityCount data = new WTDActivityCount();
          data.Date = workerNightHours.Day;
          data.Count = workerNightHours.Count;
          data.OnServer = true;
          this.mWorkerOutOfHours.Add( data );
        }

        this.mWorkerOutOfHours = new List<WTDActivityCount>();

        //Select WTD/WTR
        sql = "SELECT Format(at_date, \'yyyy/MM/dd\'), Count(*) FROM CalendarDate ";
        sql += "WHERE (cal_status BETWEEN 2100 AND 2600)"
          + "AND (isnull(un_handled,0) = 0 OR un_handled = 5 OR un_handled = 7 OR un_handled = 9) "
          + "AND (oop_flags & 8) = 0 "
          + "AND (((cal_status - cal_sub_status) = 500) "
          + "OR (cal_sub_status = 2600 AND cal_prev_sub = 500) "
          + "OR (cal_sub_status = 2400 AND cal_prev_sub = 500) "
          + "OR (cal_sub_status = 2100 AND cal_prev_sub = 500)) ";
        //Now add the worker calendar.
        sql += "AND mem_lk = " + SqlFunc.SqlValue( mMemberLkCode );
        // Both bounds are inclusive, and they are the same converted values that were sent to the
        // web service.
        sql += " AND at_date >= " + SqlFunc.SqlValue( srchStart ) + " AND at_date <= " + SqlFunc.SqlValue( srchEnd );
        sql += "AND (isnull(oop_flags,0) & 1) = 0 "
          + "AND (isnull(oop_flags,0) & 2) = 0 "
          + "AND (isnull(oop_flags,0) & 4) = 0 ";
        sql += "GROUP BY Format(at_date, \'yyyy/MM/dd\')";
        //Now get all the worker night hours.
        ssData = mLink.SqlCon.Query( sql );

        // Each row holds one day and its matching record count. The day comes back as a yyyy/MM/dd
        // string, and GetDateTime is expected to read it.
        while( ssData.Read() )
        {
          activityCount = new WTDActivityCount();
          activityCount.Date = ssData.GetDateTime( 0 );
          activityCount.Count = ssData.GetInt32( 1 );
          activityCount.OnServer = false;
          this.mWorkerOutOfHours.Add( activityCount );
        }

        //Close the connection.
        ssData.Close();
      }
      catch( Exception err )
      {
        this.mLoadError = true;
        exceptionResult = "Tacho Master Worker Calendar received an error while attempting to load: Worker : " + this.mMemCode.ToString();
        exceptionResult += " StartDate : " + srchStart.ToString( "yyyy/MM/dd" );
        exceptionResult += " EndDate : " + srchEnd.ToString( "yyyy/MM/dd" );

        // If HandleException reports that it dealt with the error, the ordinary error box below is
        // skipped.
        if( TM.Server.ws.Main.HandleException( err, exceptionResult, false, out handledMessage, out workerPropagation ) )
        {
          if( workerPropagation )
          {
            // When the handler asks for the worker data to be propagated, the whole load is tried
            // again by calling LoadDays recursively. Each retry goes through this same handler
            // again.
            this.LoadDays();
          }
          else
          {
            VelvoVex.Controls.MessageBox.rrMessageBox.Show( handledMessage );
            // The calendar cannot be shown without its data, so the form closes after the message.
            this.Close();
          }
          //End function.
          return;
        }

        //Handle the ordinary exception.
        handledMessage = VelvoVex.Language.GetText( "1222214482", "1222214405" );
        handledMessage += Environment.NewLine;
        handledMessage += Environment.NewLine;
        handledMessage += err.Message;
        VelvoVex.Controls.MessageBox.rrErrorBox.Show( handledMessage, VelvoVex.Language.GetText( "1222214600", "1222214624" ), err, TM.Settings.tmSettings.ClientID );
        this.Close();
      }
    }

    /// <summary>
    /// open day of calendar form
    /// </summary>
    /// <param name="day"></param>
    private void OnDaySelected( object sender, EventArgs e, int day )
    {
      try
      {
        //Make sure you can open another form. Currently five forms are allowed. The following code
        //prevents the user from opening more than this.
        if( !this.CanOpenMoreDayForms() )
        {
          return;
        }

        CalendarDayForm dayFrm;
        StorySummary summary;
        //The date being edited.
        DateTime dt = new DateTime( mSelectedDate.Year, mSelectedDate.Month, day );
        //Get the story summary that is related to this day. Set it to null so that
        //error will not occur.
        summary = null;

        //Iterate through the story summary until we find a match.
        foreach( StorySummary ss in mStorySummaryList )
        {
          // The match uses exact DateTime equality, so the summary's date must be midnight of the
          // same day. If nothing matches, summary stays null and the day form gets null.
          if( dt == ss.AtDate )
          {
            summary = ss;
            break;
          }
        }

        //Create the day form.
        dayFrm = new CalendarDayForm( this.mLink, this.mMemCode, dt, summary, this.mSiteName, this.mLocalSiteName );

        // The day form's constructor can close the form itself, so it is only shown if it is still
        // alive.
        if( dayFrm != null && dayFrm.IsDisposed == false )
        {
          dayFrm.MdiParent = this.MdiParent;
          dayFrm.WindowState = this.WindowState;
          dayFrm.Show();
        }
      }
      catch( Exception ex )
      {
        TM.Server.tmMessage.LogError( ex, "CdrMain : ondaycalledbackex" );
        VelvoVex.Controls.MessageBox.rrErrorBox.Show( "1222214985", VelvoVex.Language.GetText( "1222214600", "1222214624" ), ex, TM.Settings.tmSettings.ClientID );
      }
    }

    /// <summary>
    /// Checks to see how many instances are open.
    /// </summary>
    /// <returns></returns>
    private bool CanOpenMoreDayForms()
    {
      int openDayForms = 0;

      // If there is no main form, there are no MDI children to count, so the limit is not applied.
      if( mLink.MainForm == null )
        return true;

      //Get the number of day forms opened.
      foreach( System.Windows.Forms.Form fm in mLink.MainForm.MdiChildren )
      {
        if( fm is CalendarDayForm )
        {
          openDayForms++;
        }
      }

      //Check if there are more than five forms.
      if( openDayForms < 5 )
      {
        return true;
      }

      string message = "1222214927";
      string title = "1222215011";
      // The limit value is passed into the localised message text, so it must be kept in step with
      // the comparison above.
      int number = 5;
      VelvoVex.Controls.MessageBox.rrMessageBox.Show( VelvoVex.Language.GetText( title, message, number.ToString() ) + Environment.NewLine + Environment.NewLine
      + VelvoVex.Language.GetText( "1222214965", "1222215105" ) );
      return false;
    }

    #endregion

    #region "Resize"

    /// <summary>
    /// This calculates the width for the day.
    /// </summary>
    /// <param name="dayOfWeek">The number of weeks shown.</param>
    private int CalculateDayWidth( int dayOfWeek )
    {
      //Calculate the overlayed width.
      int widthOfday = ( mPanelShowDays.Width - mMinimumWidth ) / mInDays;
      //Get the width.
      int height = ( mPanelShowDays.Height - mPanelWeekDays.Height ) / dayOfWeek;
      // The divisor is the number of rows, which FetchMonthIndex keeps at 4 to 6, so it is never
      // zero.
      int finalWidth = widthOfday;

      if( finalWidth > height )
      {
        finalWidth = height;
      }

      // The width never goes below mDesiredWidth, even when the panel is smaller than that. In
      // that case the days overflow the panel, and the panel's AutoScroll lets the user reach
      // them.
      if( finalWidth < mDesiredWidth )
        finalWidth = mDesiredWidth;

      return finalWidth;
    }
    #endregion

    #region "Day of Week"
    /// <summary>
    /// This returns the day width index. So it returns the integer index of the current day
    /// of the month.
    /// </summary>
    /// <returns></returns>
    private int FetchDayIndex()
    {
      // DayOfWeek counts from Sunday as 0, but the grid starts on Monday, so every value shifts
      // down by one. Sunday becomes -1 and is moved to the last column, 6. For example, Wednesday
      // (3) maps to column 2.
      int currentIndex = ( int )mSelectedDate.DayOfWeek - 1;

      if( currentIndex < 0 )
      {
        currentIndex = 6;
      }

      return currentIndex;
    }

    /// <summary>
    /// Gets the number of weeks the month spans.
    /// </summary>
    /// <returns></returns>
    private int FetchMonthIndex( int index )
    {
      int dayMonthIndex = 0;

      // This counts the calendar rows the month needs, rounding up: (days + leading blank cells) /
      // 7. For example, a 31-day month that starts on a Sunday (index 6) covers 37 cells, which
      // needs 6 rows. A 28-day month that starts on a Monday needs exactly 4 rows. The result is
      // always at least 4, because a month has at least 28 days.
      for( int i = mDaysInThisMonth + index; i > 0; i -= mInDays )
      {
        dayMonthIndex++;
      }

      return dayMonthIndex;
    }
    #endregion

    #region "Redraw View"

    /// <summary>
    /// Redraws the ui view by calculating where the controls are and so forth.
    /// </summary>
    private void RedrawViewSize()
    {
      int xOffset;
      int monthIndex = 0;
      //Get the day of the week for the month.
      int dayOfWeek = FetchDayIndex();
      //Get the number of weeks.
      int weekOfMonthIndex = FetchMonthIndex( dayOfWeek );
      //Calculate the width by taking in the parameters.
      mWidthOfDay = CalculateDayWidth( weekOfMonthIndex );
      xOffset = ( mPanelShowDays.Width - ( mWidthOfDay * mInDays ) ) / 2;

      //Generate each day.
      foreach( TachoCalendarDay day in mDaysloaded )
      {
        // RedrawViewSize repeats the layout from DrawAllDays on the existing controls. It must use
        // the same column index and row offset, or the days would move away from their weekday
        // labels.
        int dayX = dayOfWeek * mWidthOfDay + xOffset;
        int dayY = monthIndex * mWidthOfDay + mPanelWeekDays.Height;
        day.Location = new System.Drawing.Point( dayX, dayY );
        day.Size = new System.Drawing.Size( mWidthOfDay, mWidthOfDay );
        // All days are shown here even if they have not been filled yet.
        day.Visible = true;
        day.Invalidate();
        dayOfWeek++; //This will push the day onto the next day in the week.

        //Has incremented through a week.
        if( dayOfWeek >= mInDays )
        {
          monthIndex++;
          dayOfWeek = 0;
        }
      }
    }

    /// <summary>
    /// Repositions the days when the form is resized.
    /// </summary>
    protected override void OnResize( EventArgs e )
    {
      base.OnResize( e );

      // OnResize also fires while InitializeComponent is setting the size, before the calendar
      // exists. mLoaded is only set at the end of the constructor, so this guard skips those early
      // calls.
      if( mLoaded )
      {
        this.RedrawViewSize();
        this.ResizeDays();
      }
    }

    /// <summary>
    /// Refresh the calendar.
    /// </summary>
    private void RefreshCalendar( object sender, EventArgs e )
    {
      this.LoadCalendar();
    }

    /// <summary>
    /// Close the form
    /// </summary>
    private void mButtonClose_Click( object sender, EventArgs e )
    {
      this.Close();
    }
    #endregion

    #region "Summary Data"
    protected void SetSummaryTitleData()
    {
      string lateFilingText;
      Color lateFilingColor = Color.Black;
      // A new regular font is created each time, so that a previous worker's bold style does not
      // carry over.
      Font lateFilingFont = new Font( this.mLabelLateFiling.Font.Name, this.mLabelLateFiling.Font.Size, FontStyle.Regular );
      this.mLabelName.Text = mSiteText + ": " + mSiteName;
      this.mTitleLabel.Text = mLocalSiteName;

      // MinValue means no late filing date was found: either no row came back or the column was
      // null.
      if( mLateFilingDate == DateTime.MinValue )
      {
        lateFilingText = VelvoVex.Language.GetText( "1222215053", "1222215097" );
      }
      else
      {
        //Get the difference in date change.
        DateTime d = DateTime.Now;
        d = d.Date;
        // Only the dates are compared, so the time of day does not affect the count. For example,
        // a filing date of 1 March checked on 16 March gives 15 days.
        TimeSpan diff = d.Subtract( mLateFilingDate.Date );
        int count = ( int )diff.TotalDays;
        lateFilingText = VelvoVex.Language.GetText( "1222216312", "1222216229" );
        lateFilingText += ": ";

        // If the date is today, the "today" text is used. If it was yesterday (a count of 1), the
        // "yesterday" text is used. Otherwise the count of days is passed into the text.
        if( mLateFilingDate.Date == DateTime.Now.Date )
        {
          lateFilingText += VelvoVex.Language.GetText( "1222216409", "1222216438" );
        }
        else if( count == 1 )
        {
          lateFilingText += VelvoVex.Language.GetText( "1222216330", "1222216355" );
        }
        else
        {
          lateFilingText += VelvoVex.Language.GetText( "1222216371", "1222216557", count.ToString() );
        }

        lateFilingText += ": ";
        lateFilingText += mLateFilingDate.ToString( "dd/MM/yyyy" );
        lateFilingText += ".";

        //Edit the colour.
        if( diff.TotalDays > 14 )
        {
          lateFilingColor = Color.OrangeRed;
          lateFilingFont = new Font( this.mLabelLateFiling.Font.Name, this.mLabelLateFiling.Font.Size, FontStyle.Bold );
        }

        if( diff.TotalDays > 21 )
        {
          lateFilingColor = Color.Red;
        }
      }

      this.mLabelLateFiling.Text = lateFilingText;
      this.mLabelLateFiling.ForeColor = lateFilingColor;
      this.mLabelLateFiling.Font = lateFilingFont;
    }
    #endregion

    #region "Site Status"
    /// <summary>
    /// This cycles through the sites and checks whether the worker has been filing
    /// late or not.
    /// </summary>
    private void FetchLateData()
    {
      //Clear it.
      mSiteName = string.Empty;
      string sql;
      //Data.
      VelvoVex.SQL.rrDbDataReader dr;
      // If no row is returned, siteCode stays 0, and that is what is used to look up the local
      // site name.
      int siteCode = 0;
      //Reset the variable. This can be used to check for definative dates later on.
      mLateFilingDate = DateTime.MinValue;
      // Only the first row returned is read. Any further sites for the member are ignored.
      sql = "SELECT SiteCode, Name, LateFilingDate, CurrentSite FROM MemberSitesEh_WC WHERE MemberCode = " + mMemCode.ToString() + " ";
      dr = mLink.SqlCon.Query( sql );

      //Read the row.
      if( dr.Read() )
      {
        // The site name is built as "code: name" from the first two columns.
        mSiteName += dr.GetString( 0 );
        mSiteName += ": ";
        mSiteName += dr.GetString( 1 );

        if( !dr.IsDBNull( 2 ) )
        {
          mLateFilingDate = dr.GetDateTime( 2 );
        }

        siteCode = dr.GetInt32( 3 ); //Saved to save on calls to the server.
      }

      dr.Close();
      mLocalSiteName = TM.Settings.tmCache.GetSiteNameLocal( siteCode, mLink.SqlCon );
    }
    #endregion

    #region "Change Worker"

    private void ChangeWorkerData( object sender, EventArgs e )
    {
      int currentSelMemCode = 0;
      int memberCode = 0;

      try
      {
        // The dialog returns its choice through the out argument. If it returns 0 or less, nothing
        // was picked and the current worker stays.
        new TM.Admin.Forms.Worker.frmSelectWorker( this.mLink.SqlCon, out currentSelMemCode );

        if( currentSelMemCode > 0 )
        {
          memberCode = TM.Settings.tmCache.GetMemberCode( currentSelMemCode, mLink.SqlCon );

          // A member code of 0 means the selection did not resolve to a worker, so the current
          // worker is kept.
          if( memberCode != 0 )
          {
            // The worker fields are updated before the reloads, because FetchLateData and
            // LoadCalendar both read them.
            this.mMemCode = memberCode; //Set the new worker code.
            this.mMemberLkCode = TM.Settings.tmCache.GetMemberLkCode( memberCode, mLink.SqlCon );
            //Update the member site.
            this.FetchLateData();
            //Update the summary status.
            this.SetSummaryTitleData();
            //Reload everything.
            this.LoadCalendar();
          }
          else
          {
            VelvoVex.Controls.MessageBox.rrMessageBox.Show( VelvoVex.Language.GetText( "1222216634", "1222215767" ) + ": " + VelvoVex.Language.GetText( "1222215719", "1222215883" ) );
          }
        }
      }
      catch( Exception ex )
      {
        string mes = VelvoVex.CommonFunctions.ExceptionToString( ex );
        Console.WriteLine( mes );
        VelvoVex.Controls.MessageBox.rrMessageBox.Show( mes );
      }
      finally
      {
        // The cursor is reset here whatever happened, because the dialog or the reload may have
        // left it changed.
        VelvoVex.CommonFunctions.SetCursorToDefault();
      }
    }
    #endregion

    #region "Columns"

    private void mComboBoxMonth_SelectedIndexChanged( object sender, EventArgs e )
    {
      if( mChangingDate == true ) return;
      int alter = mSelectedDate.Month;

      try
      {
        // If the selected value cannot be parsed, the current month is kept. The year is still
        // re-applied from the control.
        alter = int.Parse( mComboBoxMonth.SelectedValue.ToString() );
      }
      catch
      {
      }

      this.SetDate( alter, ( int )mNumericUpDownYear.Value );
    }

    private void mNumericUpDownYear_ValueChanged( object sender, EventArgs e )
    {
      if( mChangingDate == true ) return;
      // The month stays the same and only the year changes. The month always has a day 1, so the
      // new date is always valid.
      this.SetDate( mSelectedDate.Month, ( int )mNumericUpDownYear.Value );
    }
    #endregion
  }
}
