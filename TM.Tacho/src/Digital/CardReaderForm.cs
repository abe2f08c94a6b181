/*
 * Reads tachograph driver cards, either live from a smart-card reader or from card files on disk.
 * Each card is matched to a driver record, a card image (and an employment map where one applies)
 * is saved to the local database, and the driver's hours, infringements and assessment status are
 * shown. A CardListener raises insert, removal and reader events off the UI thread, and the
 * handlers marshal them onto the form. There, ReadCard reads the header files and hands driver
 * cards to ReadDriverCard or ReadGen2Card according to the generation detected on insertion. The
 * _cardRead and _isCardGen2 fields carry state between the insert handler, the read methods and
 * the removal handler. Reads run synchronously on the UI thread, so progress and message updates
 * pump the message loop to repaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Controls.MessageBox;
using VelvoVex.SQL;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using TM.Objects.Tacho;
using TM.Objects.Tacho.EmployMap;
using TM.Server;
using TM.Settings;
using TM.Synchroniser;
using TM.Tacho.Card;
using TM.Tacho.Driver;
using TM.Tacho.EmploymentMap;

namespace TM.Tacho.Digital
{

    /// <summary>
    /// Reads tachograph driver cards from a card reader or from card files.
    /// </summary>
    public class CardReaderForm : System.Windows.Forms.Form
    {

        #region Class Members

        /// <summary>Allows access to the database</summary>
        private Linkage _dhLink;

        /// <summary>Handle card reader access to chip cards</summary>
        private TachoSmartCard _tachoSmartCard;

        /// <summary>Handle card reader access to the driver card chip card</summary>
        private DriverSmartCard _driverSmartCard;

        /// <summary>Synchronisation state</summary>
        private SynchroniserStatus _synchroniserStatus;

        /// <summary>Listens for smart card insertions and removals</summary>
        private CardListener _cardListener;

        /// <summary>Tacho smart card issue manager</summary>
        private DriverCardIssueManager _driverCardIssueManager;

        /// <summary>True if a card was read</summary>
        private bool _cardRead;

        /// <summary>True if the card inserted is a Gen 2 card</summary>
        private bool _isCardGen2;

        /// <summary>True while a card is being read</summary>
        private bool _isReading;

        /// <summary>Colour for something prohibited</summary>
        private Color _prohibitedColour = System.Drawing.Color.FromArgb(255, 192, 192);

        /// <summary>Colour of something success</summary>
        private Color _successColour = Color.FromArgb(89, 206, 83);

        #endregion

        #region Controls

        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Label _lblProgress;
        private System.Windows.Forms.ProgressBar _pgbProgress;
        private System.Windows.Forms.CheckBox _cbCopyToFile;
        private System.Windows.Forms.Button _btnOpenLocalFile;
        private System.Windows.Forms.Panel panelDriverCardInfo;
        private System.Windows.Forms.TabControl _tabControlOutputs;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// Multiline read-only log on the second tab; every UpdateLog call appends to it, and
        /// ClearLog empties it at the start of each read or reader change.
        /// </summary>
        private System.Windows.Forms.TextBox _txtDebugInfo;
        /// <summary>
        /// Message panel on the first tab; ShowInfoPanel docks it to fill the tab and hides panel5,
        /// and HideInfoPanel reverses that once data is ready.
        /// </summary>
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TextBox textBoxDrivingLicence;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxDriveCardIssuingAuth;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxLastCardFilename;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label _lblOpenCard;
        private System.Windows.Forms.Panel panelFolderSummary;
        private System.Windows.Forms.Label label6;
        private TM.Tacho.Digital.DriverWeekChartControl driverWeekChartControl1;
        private TM.Tacho.Digital.TachoAnalysisSummary tachoAnalysisSummary1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Left-docked container for the ID, infringements and last-file panels; it is hidden
        /// whenever a message is on screen.
        /// </summary>
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label8;
        private TM.Tacho.Digital.TachoInfringements _tachoInfringements;
        private System.Windows.Forms.Panel panelCardMap;
        private System.Windows.Forms.TextBox textBoxLastCardFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelLastCard;
        private System.Windows.Forms.TextBox textBoxLastCardFileDate;
        private System.Windows.Forms.Label _lblState;
        private System.Windows.Forms.Label _lblCurrentState;
        private System.Windows.Forms.Label _lblInstructions;
        private System.Windows.Forms.Panel panelTachoInfringements;
        private System.Windows.Forms.TextBox textBoxDrivingLicenceIssueCountry;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxDriverCardIssueState;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Sits above the debug log and shows the connected reader's name, or a no-reader text, as
        /// set by ReaderAttachedMethod.
        /// </summary>
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button _btnTachoLog;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel7;
        /// <summary>
        /// Status banner inside panelFolderSummary; UpdateIDInformation sets its colour, text and
        /// visibility from the driver's prohibition, card expiry and assessment state.
        /// </summary>
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Designer container; only it is released in Dispose, while card connections and the
        /// listener are released in Form1_Closing.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

        #region Private Methods

        /// <summary>
        /// Constructor calls the initialise controls function
        /// </summary>
        private CardReaderForm(Linkage L, SynchroniserStatus syncstate)
        {
            this._dhLink = L;
            this._synchroniserStatus = syncstate;
            // Kept for the life of the form and closed in Form1_Closing; ReadCard and the insert
            // handler each use their own short-lived TachoSmartCard instead.
            this._tachoSmartCard = new TachoSmartCard(this._dhLink);
            this._driverCardIssueManager = new DriverCardIssueManager(this._dhLink.SqlCon);

            // InitializeLanguage must follow InitializeComponent, because it assigns text to
            // controls that only exist once the designer code has created them.
            InitializeComponent();
            InitializeLanguage();

            // Check for a custom application ico
            if (ClientSettings.AppIcon != null)
                this.Icon = ClientSettings.AppIcon;

            // Check if configured for the debug build
            if (tmSettings.CardReaderDebug)
            {
                // The checkbox is hidden by the designer code; once shown and ticked, both read
                // paths also write the raw card bytes through WriteToFile.
                _cbCopyToFile.Visible = true;
            }

            //Create a new card listener
            this._cardListener = new CardListener();
            // All four handlers are attached before the listener starts in CardReaderForm_Load, so
            // no event is missed. Each handler hands its work to the UI thread.
            this._cardListener.CardInserted += new EventHandler(_cardListener_CardInserted);
            this._cardListener.CardRemoved += new EventHandler(_cardListener_CardRemoved);
            this._cardListener.ReaderAttached += new EventHandler(_cardListener_ReaderAttached);
            this._cardListener.ReaderRemoved += new EventHandler(_cardListener_ReaderRemoved);

            // Sets the initial reader status and message; listening itself only begins in
            // CardReaderForm_Load.
            ReaderAttachedMethod();
        }

        /// <summary>
        /// Opens this form, starts listening for cards
        /// </summary>
        public static void LoadReader(Linkage L, SynchroniserStatus syncstate, Form parent)
        {
            // Does nothing for read-only memberships.
            if (tmFunctions.CheckMembershipReadOnly() == false)
            {
                CardReaderForm f = null;
                if (parent != null)
                {
                    // Only one reader form is kept per MDI parent; an existing one is brought
                    // forward instead of starting a second listener.
                    foreach (Form form in parent.MdiChildren)
                    {
                        if (form is CardReaderForm)
                        {
                            f = (CardReaderForm)form;
                            f.Select();
                            return;
                        }
                    }
                }

                // If we didn't find a child form, make a new one
                if (f == null)
                {
                    // The constructor is private, so this is the only way the form is created in
                    // the shown code.
                    f = new CardReaderForm(L, syncstate);
                }

                if (parent != null)
                {
                    // With a parent, the form becomes a maximised MDI child. With a null parent,
                    // it opens as an ordinary top-level window and the duplicate check above is
                    // skipped.
                    f.MdiParent = parent;
                    f.WindowState = FormWindowState.Maximized;
                }

                // Show is non-modal and returns at once; the first show raises Load, which starts
                // the card listener.
                f.Show();
            }
        }

        /// <summary>Clean up any resources being used</summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; card connections and the listener are
            // closed by the Closing handler, which runs before disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates all the visual control objects
        /// </summary>
        private void InitializeComponent()
        {
            _btnClose = new System.Windows.Forms.Button();
            _pgbProgress = new System.Windows.Forms.ProgressBar();
            _lblProgress = new System.Windows.Forms.Label();
            _lblState = new System.Windows.Forms.Label();
            _cbCopyToFile = new System.Windows.Forms.CheckBox();
            _btnOpenLocalFile = new System.Windows.Forms.Button();
            _lblCurrentState = new System.Windows.Forms.Label();
            _lblOpenCard = new System.Windows.Forms.Label();
            panelDriverCardInfo = new System.Windows.Forms.Panel();
            textBoxDriveCardIssuingAuth = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            textBoxDrivingLicence = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            textBoxDrivingLicenceIssueCountry = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            textBoxDriverCardIssueState = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            _tabControlOutputs = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            label6 = new System.Windows.Forms.Label();
            panel7 = new System.Windows.Forms.Panel();
            label5 = new System.Windows.Forms.Label();
            panel5 = new System.Windows.Forms.Panel();
            panelTachoInfringements = new System.Windows.Forms.Panel();
            _tachoInfringements = new TM.Tacho.Digital.TachoInfringements();
            panelCardMap = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            panelLastCard = new System.Windows.Forms.Panel();
            label3 = new System.Windows.Forms.Label();
            panel8 = new System.Windows.Forms.Panel();
            textBoxLastCardFileDate = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            textBoxLastCardFilename = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            textBoxLastCardFolder = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            panelFolderSummary = new System.Windows.Forms.Panel();
            label14 = new System.Windows.Forms.Label();
            tachoAnalysisSummary1 = new TM.Tacho.Digital.TachoAnalysisSummary();
            driverWeekChartControl1 = new TM.Tacho.Digital.DriverWeekChartControl();
            tabPage2 = new System.Windows.Forms.TabPage();
            _btnTachoLog = new System.Windows.Forms.Button();
            _txtDebugInfo = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            _lblInstructions = new System.Windows.Forms.Label();
            panelDriverCardInfo.SuspendLayout();
            _tabControlOutputs.SuspendLayout();
            tabPage1.SuspendLayout();
            panel7.SuspendLayout();
            panel5.SuspendLayout();
            panelTachoInfringements.SuspendLayout();
            panelCardMap.SuspendLayout();
            panelLastCard.SuspendLayout();
            panel8.SuspendLayout();
            panelFolderSummary.SuspendLayout();
            tabPage2.SuspendLayout();
            SuspendLayout();
            // 
            // btnClose
            // 
            _btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            _btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnClose.Font = new System.Drawing.Font(p.co(1222185344), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _btnClose.ForeColor = System.Drawing.SystemColors.WindowText;
            _btnClose.Location = new System.Drawing.Point(806, 668);
            _btnClose.Name = p.co(1222183101);
            _btnClose.Size = new System.Drawing.Size(88, 24);
            _btnClose.TabIndex = 2;
            _btnClose.Text = p.co(1222185356);
            _btnClose.UseVisualStyleBackColor = true;
            _btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pgbProgress
            // 
            _pgbProgress.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            _pgbProgress.Location = new System.Drawing.Point(168, 80);
            _pgbProgress.Name = p.co(1222183247);
            _pgbProgress.Size = new System.Drawing.Size(726, 24);
            _pgbProgress.TabIndex = 3;
            // 
            // _lblProgress
            // 
            _lblProgress.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            _lblProgress.Font = new System.Drawing.Font(p.co(1222185344), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblProgress.Location = new System.Drawing.Point(838, 48);
            _lblProgress.Name = p.co(1222183233);
            _lblProgress.Size = new System.Drawing.Size(56, 23);
            _lblProgress.TabIndex = 4;
            _lblProgress.Text = p.co(1222183248);
            _lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblState
            // 
            _lblState.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            _lblState.Font = new System.Drawing.Font(p.co(1222185344), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblState.ForeColor = System.Drawing.Color.Green;
            _lblState.Location = new System.Drawing.Point(168, 48);
            _lblState.Name = p.co(1222183271);
            _lblState.Size = new System.Drawing.Size(606, 24);
            _lblState.TabIndex = 7;
            _lblState.Text = p.co(1222183281);
            _lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbCopyToFile
            // 
            _cbCopyToFile.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            _cbCopyToFile.Font = new System.Drawing.Font(p.co(1222185344), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _cbCopyToFile.ForeColor = System.Drawing.Color.Red;
            _cbCopyToFile.Location = new System.Drawing.Point(16, 670);
            _cbCopyToFile.Name = p.co(1222183173);
            _cbCopyToFile.Size = new System.Drawing.Size(104, 24);
            _cbCopyToFile.TabIndex = 8;
            _cbCopyToFile.Text = p.co(1222183185);
            _cbCopyToFile.Visible = false;
            // 
            // btnOpenLocalFile
            // 
            _btnOpenLocalFile.Cursor = System.Windows.Forms.Cursors.Hand;
            _btnOpenLocalFile.Font = new System.Drawing.Font(p.co(1222185344), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _btnOpenLocalFile.ForeColor = System.Drawing.Color.Black;
            _btnOpenLocalFile.Location = new System.Drawing.Point(8, 80);
            _btnOpenLocalFile.Name = p.co(1222183230);
            _btnOpenLocalFile.Size = new System.Drawing.Size(152, 24);
            _btnOpenLocalFile.TabIndex = 9;
            _btnOpenLocalFile.Text = p.co(1222183369);
            _btnOpenLocalFile.UseVisualStyleBackColor = true;
            _btnOpenLocalFile.Click += new System.EventHandler(this.btnOpenLocalFile_Click);
            // 
            // _lblCurrentState
            // 
            _lblCurrentState.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            _lblCurrentState.Location = new System.Drawing.Point(8, 104);
            _lblCurrentState.Name = p.co(1222183380);
            _lblCurrentState.Size = new System.Drawing.Size(886, 40);
            _lblCurrentState.TabIndex = 10;
            _lblCurrentState.Text = p.co(1222183423);
            _lblCurrentState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblOpenCard
            // 
            _lblOpenCard.BackColor = System.Drawing.Color.White;
            _lblOpenCard.Dock = System.Windows.Forms.DockStyle.Top;
            _lblOpenCard.Font = new System.Drawing.Font(p.co(1222185344), 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblOpenCard.Location = new System.Drawing.Point(0, 0);
            _lblOpenCard.Name = p.co(1222184571);
            _lblOpenCard.Size = new System.Drawing.Size(902, 40);
            _lblOpenCard.TabIndex = 11;
            _lblOpenCard.Text = p.co(1222184460);
            _lblOpenCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDriverCardInfo
            // 
            panelDriverCardInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelDriverCardInfo.Controls.Add(textBoxDriveCardIssuingAuth);
            panelDriverCardInfo.Controls.Add(label13);
            panelDriverCardInfo.Controls.Add(textBoxDrivingLicence);
            panelDriverCardInfo.Controls.Add(label9);
            panelDriverCardInfo.Controls.Add(textBoxDrivingLicenceIssueCountry);
            panelDriverCardInfo.Controls.Add(label11);
            panelDriverCardInfo.Controls.Add(textBoxDriverCardIssueState);
            panelDriverCardInfo.Controls.Add(label12);
            panelDriverCardInfo.Location = new System.Drawing.Point(8, 16);
            panelDriverCardInfo.Name = p.co(1222184466);
            panelDriverCardInfo.Size = new System.Drawing.Size(312, 120);
            panelDriverCardInfo.TabIndex = 0;
            // 
            // textBoxDriveCardIssuingAuth
            // 
            textBoxDriveCardIssuingAuth.BackColor = System.Drawing.SystemColors.Control;
            textBoxDriveCardIssuingAuth.Location = new System.Drawing.Point(128, 88);
            textBoxDriveCardIssuingAuth.Name = p.co(1222184488);
            textBoxDriveCardIssuingAuth.ReadOnly = true;
            textBoxDriveCardIssuingAuth.Size = new System.Drawing.Size(176, 21);
            textBoxDriveCardIssuingAuth.TabIndex = 7;
            // 
            // label13
            // 
            label13.Location = new System.Drawing.Point(8, 88);
            label13.Name = p.co(1222184498);
            label13.Size = new System.Drawing.Size(120, 20);
            label13.TabIndex = 6;
            label13.Text = p.co(1222184668);
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDrivingLicence
            // 
            textBoxDrivingLicence.BackColor = System.Drawing.SystemColors.Control;
            textBoxDrivingLicence.Location = new System.Drawing.Point(128, 40);
            textBoxDrivingLicence.Name = p.co(1222182647);
            textBoxDrivingLicence.ReadOnly = true;
            textBoxDrivingLicence.Size = new System.Drawing.Size(176, 21);
            textBoxDrivingLicence.TabIndex = 5;
            // 
            // label9
            // 
            label9.Location = new System.Drawing.Point(8, 40);
            label9.Name = p.co(1222182703);
            label9.Size = new System.Drawing.Size(120, 20);
            label9.TabIndex = 4;
            label9.Text = p.co(1222184679);
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDrivingLicenceIssueCountry
            // 
            textBoxDrivingLicenceIssueCountry.BackColor = System.Drawing.SystemColors.Control;
            textBoxDrivingLicenceIssueCountry.Location = new System.Drawing.Point(128, 64);
            textBoxDrivingLicenceIssueCountry.Name = p.co(1222184692);
            textBoxDrivingLicenceIssueCountry.ReadOnly = true;
            textBoxDrivingLicenceIssueCountry.Size = new System.Drawing.Size(176, 21);
            textBoxDrivingLicenceIssueCountry.TabIndex = 3;
            // 
            // label11
            // 
            label11.Location = new System.Drawing.Point(8, 64);
            label11.Name = p.co(1222184582);
            label11.Size = new System.Drawing.Size(120, 20);
            label11.TabIndex = 2;
            label11.Text = p.co(1222184600);
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDriverCardIssueState
            // 
            textBoxDriverCardIssueState.BackColor = System.Drawing.SystemColors.Control;
            textBoxDriverCardIssueState.Location = new System.Drawing.Point(128, 16);
            textBoxDriverCardIssueState.Name = p.co(1222184620);
            textBoxDriverCardIssueState.ReadOnly = true;
            textBoxDriverCardIssueState.Size = new System.Drawing.Size(176, 21);
            textBoxDriverCardIssueState.TabIndex = 1;
            // 
            // label12
            // 
            label12.Location = new System.Drawing.Point(8, 16);
            label12.Name = p.co(1222184638);
            label12.Size = new System.Drawing.Size(120, 20);
            label12.TabIndex = 0;
            label12.Text = p.co(1222184624);
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _tabControlOutputs
            // 
            _tabControlOutputs.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            _tabControlOutputs.Controls.Add(tabPage1);
            _tabControlOutputs.Controls.Add(tabPage2);
            _tabControlOutputs.Location = new System.Drawing.Point(8, 144);
            _tabControlOutputs.Name = p.co(1222184772);
            _tabControlOutputs.SelectedIndex = 0;
            _tabControlOutputs.Size = new System.Drawing.Size(886, 518);
            _tabControlOutputs.TabIndex = 13;
            // 
            // tabPage1
            // 
            tabPage1.AutoScroll = true;
            tabPage1.Controls.Add(label6);
            tabPage1.Controls.Add(panel7);
            tabPage1.Controls.Add(panel5);
            tabPage1.Controls.Add(panelFolderSummary);
            tabPage1.Controls.Add(tachoAnalysisSummary1);
            tabPage1.Controls.Add(driverWeekChartControl1);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = p.co(1222184794);
            tabPage1.Size = new System.Drawing.Size(878, 492);
            tabPage1.TabIndex = 0;
            tabPage1.Text = p.co(1222184810);
            // 
            // label6
            // 
            label6.Dock = System.Windows.Forms.DockStyle.Bottom;
            label6.Location = new System.Drawing.Point(320, 465);
            label6.Name = p.co(1222184829);
            label6.Size = new System.Drawing.Size(558, 27);
            label6.TabIndex = 3;
            label6.Text = p.co(1222184708);
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel7
            // 
            panel7.Controls.Add(label5);
            panel7.Location = new System.Drawing.Point(183, 146);
            panel7.Name = p.co(1222184727);
            panel7.Size = new System.Drawing.Size(552, 135);
            panel7.TabIndex = 15;
            // 
            // label5
            // 
            label5.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            label5.Font = new System.Drawing.Font(p.co(1222185344), 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new System.Drawing.Point(8, 12);
            label5.Name = p.co(1222182857);
            label5.Size = new System.Drawing.Size(536, 111);
            label5.TabIndex = 3;
            label5.Text = p.co(1222184708);
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel5
            // 
            panel5.Controls.Add(panelTachoInfringements);
            panel5.Controls.Add(panelCardMap);
            panel5.Controls.Add(panelLastCard);
            panel5.Dock = System.Windows.Forms.DockStyle.Left;
            panel5.Location = new System.Drawing.Point(0, 0);
            panel5.Name = p.co(1222184742);
            panel5.Size = new System.Drawing.Size(320, 492);
            panel5.TabIndex = 26;
            // 
            // panelTachoInfringements
            // 
            panelTachoInfringements.Controls.Add(_tachoInfringements);
            panelTachoInfringements.Dock = System.Windows.Forms.DockStyle.Fill;
            panelTachoInfringements.Location = new System.Drawing.Point(0, 146);
            panelTachoInfringements.Name = p.co(1222184760);
            panelTachoInfringements.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            panelTachoInfringements.Size = new System.Drawing.Size(320, 226);
            panelTachoInfringements.TabIndex = 28;
            // 
            // _tachoInfringements
            // 
            _tachoInfringements.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            _tachoInfringements.BorderColour = System.Drawing.Color.Black;
            _tachoInfringements.Dock = System.Windows.Forms.DockStyle.Fill;
            _tachoInfringements.Font = new System.Drawing.Font(p.co(1222185344), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _tachoInfringements.Location = new System.Drawing.Point(8, 0);
            _tachoInfringements.Name = p.co(1222184897);
            _tachoInfringements.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
            _tachoInfringements.Size = new System.Drawing.Size(312, 226);
            _tachoInfringements.TabIndex = 24;
            // 
            // panelCardMap
            // 
            panelCardMap.Controls.Add(label4);
            panelCardMap.Controls.Add(panelDriverCardInfo);
            panelCardMap.Dock = System.Windows.Forms.DockStyle.Top;
            panelCardMap.Location = new System.Drawing.Point(0, 0);
            panelCardMap.Name = p.co(1222184942);
            panelCardMap.Size = new System.Drawing.Size(320, 146);
            panelCardMap.TabIndex = 18;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.LightGray;
            label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label4.Font = new System.Drawing.Font(p.co(1222185344), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new System.Drawing.Point(16, 8);
            label4.Name = p.co(1222184951);
            label4.Size = new System.Drawing.Size(99, 15);
            label4.TabIndex = 17;
            label4.Text = p.co(1222184842);
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLastCard
            // 
            panelLastCard.Controls.Add(label3);
            panelLastCard.Controls.Add(panel8);
            panelLastCard.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelLastCard.Location = new System.Drawing.Point(0, 372);
            panelLastCard.Name = p.co(1222184853);
            panelLastCard.Size = new System.Drawing.Size(320, 120);
            panelLastCard.TabIndex = 27;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.Color.LightGray;
            label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label3.Font = new System.Drawing.Font(p.co(1222185344), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new System.Drawing.Point(16, 8);
            label3.Name = p.co(1222184867);
            label3.Size = new System.Drawing.Size(128, 15);
            label3.TabIndex = 25;
            label3.Text = p.co(1222184886);
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel8
            // 
            panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel8.Controls.Add(textBoxLastCardFileDate);
            panel8.Controls.Add(label8);
            panel8.Controls.Add(textBoxLastCardFilename);
            panel8.Controls.Add(label7);
            panel8.Controls.Add(textBoxLastCardFolder);
            panel8.Controls.Add(label1);
            panel8.Location = new System.Drawing.Point(8, 16);
            panel8.Name = p.co(1222184027);
            panel8.Size = new System.Drawing.Size(312, 96);
            panel8.TabIndex = 2;
            // 
            // textBoxLastCardFileDate
            // 
            textBoxLastCardFileDate.BackColor = System.Drawing.SystemColors.Control;
            textBoxLastCardFileDate.Location = new System.Drawing.Point(128, 40);
            textBoxLastCardFileDate.Name = p.co(1222184046);
            textBoxLastCardFileDate.ReadOnly = true;
            textBoxLastCardFileDate.Size = new System.Drawing.Size(176, 21);
            textBoxLastCardFileDate.TabIndex = 7;
            // 
            // label8
            // 
            label8.Location = new System.Drawing.Point(8, 40);
            label8.Name = p.co(1222184060);
            label8.Size = new System.Drawing.Size(120, 20);
            label8.TabIndex = 6;
            label8.Text = p.co(1222183951);
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLastCardFilename
            // 
            textBoxLastCardFilename.BackColor = System.Drawing.SystemColors.Control;
            textBoxLastCardFilename.Location = new System.Drawing.Point(128, 64);
            textBoxLastCardFilename.Name = p.co(1222183966);
            textBoxLastCardFilename.ReadOnly = true;
            textBoxLastCardFilename.Size = new System.Drawing.Size(176, 21);
            textBoxLastCardFilename.TabIndex = 5;
            // 
            // label7
            // 
            label7.Location = new System.Drawing.Point(8, 64);
            label7.Name = p.co(1222183980);
            label7.Size = new System.Drawing.Size(120, 20);
            label7.TabIndex = 4;
            label7.Text = p.co(1222183994);
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLastCardFolder
            // 
            textBoxLastCardFolder.BackColor = System.Drawing.SystemColors.Control;
            textBoxLastCardFolder.Location = new System.Drawing.Point(128, 16);
            textBoxLastCardFolder.Name = p.co(1222184132);
            textBoxLastCardFolder.ReadOnly = true;
            textBoxLastCardFolder.Size = new System.Drawing.Size(176, 21);
            textBoxLastCardFolder.TabIndex = 3;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(8, 16);
            label1.Name = p.co(1222184146);
            label1.Size = new System.Drawing.Size(120, 20);
            label1.TabIndex = 2;
            label1.Text = p.co(1222184160);
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelFolderSummary
            // 
            panelFolderSummary.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            panelFolderSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelFolderSummary.Controls.Add(label14);
            panelFolderSummary.Location = new System.Drawing.Point(648, 16);
            panelFolderSummary.Name = p.co(1222184079);
            panelFolderSummary.Size = new System.Drawing.Size(222, 164);
            panelFolderSummary.TabIndex = 20;
            // 
            // label14
            // 
            label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(206)))), ((int)(((byte)(83)))));
            label14.Dock = System.Windows.Forms.DockStyle.Fill;
            label14.Font = new System.Drawing.Font(p.co(1222185344), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label14.ForeColor = System.Drawing.Color.WhiteSmoke;
            label14.Location = new System.Drawing.Point(0, 0);
            label14.Name = p.co(1222184087);
            label14.Size = new System.Drawing.Size(220, 162);
            label14.TabIndex = 4;
            label14.Text = p.co(1222184087);
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label14.Visible = false;
            // 
            // tachoAnalysisSummary1
            // 
            tachoAnalysisSummary1.Font = new System.Drawing.Font(p.co(1222185344), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tachoAnalysisSummary1.Location = new System.Drawing.Point(328, 8);
            tachoAnalysisSummary1.Name = p.co(1222184125);
            tachoAnalysisSummary1.Size = new System.Drawing.Size(312, 172);
            tachoAnalysisSummary1.TabIndex = 23;
            // 
            // driverWeekChartControl1
            // 
            driverWeekChartControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            driverWeekChartControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            driverWeekChartControl1.Font = new System.Drawing.Font(p.co(1222185344), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            driverWeekChartControl1.Location = new System.Drawing.Point(328, 186);
            driverWeekChartControl1.Name = p.co(1222184267);
            driverWeekChartControl1.Size = new System.Drawing.Size(542, 276);
            driverWeekChartControl1.TabIndex = 22;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(_btnTachoLog);
            tabPage2.Controls.Add(_txtDebugInfo);
            tabPage2.Controls.Add(label2);
            tabPage2.Location = new System.Drawing.Point(4, 22);
            tabPage2.Name = p.co(1222184278);
            tabPage2.Size = new System.Drawing.Size(878, 492);
            tabPage2.TabIndex = 1;
            tabPage2.Text = p.co(1222184297);
            // 
            // btnTachoLog
            // 
            _btnTachoLog.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            _btnTachoLog.Location = new System.Drawing.Point(712, -1);
            _btnTachoLog.Name = p.co(1222184319);
            _btnTachoLog.Size = new System.Drawing.Size(136, 23);
            _btnTachoLog.TabIndex = 15;
            _btnTachoLog.Text = p.co(1222184203);
            _btnTachoLog.UseVisualStyleBackColor = true;
            _btnTachoLog.Click += new System.EventHandler(this.btnCardLog_Click);
            // 
            // txtDebugInfo
            // 
            _txtDebugInfo.AcceptsReturn = true;
            _txtDebugInfo.BackColor = System.Drawing.SystemColors.Control;
            _txtDebugInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            _txtDebugInfo.Font = new System.Drawing.Font(p.co(1222186502), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _txtDebugInfo.Location = new System.Drawing.Point(0, 20);
            _txtDebugInfo.Multiline = true;
            _txtDebugInfo.Name = p.co(1222184211);
            _txtDebugInfo.ReadOnly = true;
            _txtDebugInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            _txtDebugInfo.Size = new System.Drawing.Size(878, 472);
            _txtDebugInfo.TabIndex = 7;
            // 
            // label2
            // 
            label2.Dock = System.Windows.Forms.DockStyle.Top;
            label2.Location = new System.Drawing.Point(0, 0);
            label2.Name = p.co(1222184226);
            label2.Size = new System.Drawing.Size(878, 20);
            label2.TabIndex = 8;
            label2.Text = p.co(1222184396);
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblInstructions
            // 
            _lblInstructions.Font = new System.Drawing.Font(p.co(1222185344), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblInstructions.Location = new System.Drawing.Point(8, 48);
            _lblInstructions.Name = p.co(1222184430);
            _lblInstructions.Size = new System.Drawing.Size(164, 24);
            _lblInstructions.TabIndex = 14;
            _lblInstructions.Text = p.co(1222184435);
            _lblInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CardReaderForm
            // 
            AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(902, 698);
            Controls.Add(_lblInstructions);
            Controls.Add(_tabControlOutputs);
            Controls.Add(_lblOpenCard);
            Controls.Add(_lblCurrentState);
            Controls.Add(_btnOpenLocalFile);
            Controls.Add(_cbCopyToFile);
            Controls.Add(_lblState);
            Controls.Add(_lblProgress);
            Controls.Add(_pgbProgress);
            Controls.Add(_btnClose);
            Font = new System.Drawing.Font(p.co(1222185344), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            MinimumSize = new System.Drawing.Size(576, 296);
            Name = p.co(1222184345);
            Text = p.co(1222184356);
            Closing += new CancelEventHandler(this.Form1_Closing);
            Load += new EventHandler(CardReaderForm_Load);
            panelDriverCardInfo.ResumeLayout(false);
            panelDriverCardInfo.PerformLayout();
            _tabControlOutputs.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            panel7.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panelTachoInfringements.ResumeLayout(false);
            panelCardMap.ResumeLayout(false);
            panelCardMap.PerformLayout();
            panelLastCard.ResumeLayout(false);
            panelLastCard.PerformLayout();
            panel8.ResumeLayout(false);
            panel8.PerformLayout();
            panelFolderSummary.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Close form event
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises the Closing event, so Form1_Closing releases the card connections and
            // the listener.
            Close();
        }

        /// <summary>
        /// Reads the card from the card reader
        /// </summary>
        private void ReadCard()
        {
            // The flag is set to true and never changed, so the LogError calls it guards run on
            // every failure in this method.
            bool priorToG1G2Update = true;

            string message;
            // A new connection object is made for each read, separate from the one kept in
            // _tachoSmartCard.
            TachoSmartCard tachoSmartcard = new TachoSmartCard(this._dhLink);

            // ClearLog resets the log and progress bar and empties the ID, hours and last-file
            // panels before anything from the new card is shown.
            ClearLog();
            // The bool overload only records that a read is in progress; the CardReaderStatus
            // overload is the one that changes the status label.
            UpdateState(true);
            UpdateState(CardReaderStatus.ReadingCard);
            // Provisional maximum so the bar can move while the header files are read;
            // ReadDriverCard and ReadGen2Card replace it with the real card size once the file
            // list is known.
            this._pgbProgress.Maximum = 26500;

            try
            {
                this._cardRead = false;
                // Stops the listener so insert and remove events cannot start a second read while
                // this one holds the reader; the finally block restarts it on every exit path,
                // including the early returns.
                this._cardListener.Stop();
                // A failed context connection is reported as no reader. The return still passes
                // through finally, which clears the reading flag and restarts the listener.
                if (tachoSmartcard.ContextConnect() == false)
                {
                    ShowInfoPanel(Language.GetText(p.co(1222193759), p.co(1222193679)));
                    UpdateState(CardReaderStatus.NoReader);
                    return;
                }

                // The reader context exists but the card could not be opened, so the state is
                // Failed rather than NoReader.
                if (tachoSmartcard.CardConnect() == false)
                {
                    message = Language.GetText(p.co(1222193867), p.co(1222193893));
                    message += Environment.NewLine;
                    message += Environment.NewLine;
                    message += Language.GetText(p.co(1222193819), p.co(1222193842));
                    ShowInfoPanel(message);
                    UpdateState(CardReaderStatus.Failed);
                    return;
                }

                ShowInfoPanel(Language.GetText(p.co(1222193926), p.co(1222193956)));
                byte[] cardBlob = new byte[0];
                try
                {
                    // The header file list is read first, and ReadFiles returns those bytes
                    // through cardBlob; both driver-card readers put this blob at the start of the
                    // stored image.
                    CardFileDefinition[] fileDefinitions = tachoSmartcard.GetCardHeaderFileList();
                    tachoSmartcard.ReadFiles(fileDefinitions, out cardBlob);
                }

                catch (Exception e)
                {
                    // Header read errors get their own message here and return early, instead of
                    // reaching the generic handler of the outer catch.
                    UpdateLog(e);
                    message = Language.GetText(p.co(1222194119), p.co(1222194147));
                    message += Environment.NewLine;
                    message += Environment.NewLine;
                    message += Language.GetText(p.co(1222194059), p.co(1222194106));
                    ShowInfoPanel(message);
                    UpdateState(CardReaderStatus.Failed);

                    if (priorToG1G2Update == true)
                    {
                        tmMessage.LogError(e, p.co(1222193237));
                    }
                    
                    return;
                }

                ShowInfoPanel(Language.GetText(p.co(1222193179), p.co(1222193204)));
                // The card type is taken from the header connection just made; a value that
                // matches none of the listed card types falls to the default branch's generic
                // message.
                TachoCardType cardType = (TachoCardType)tachoSmartcard.GetCardType();

                // The header connection is closed before the type-specific readers open their own
                // connection through DriverSmartCard.
                tachoSmartcard.Close();

                // Only driver cards are read further. Company, control and workshop cards each get
                // their own explanatory message and leave the state as Failed.
                switch (cardType)
                {
                    case TachoCardType.DriverCard:
                        UpdateLog(Language.GetText(p.co(1222193361), p.co(1222193290), cardType.ToString()));

                        // _isCardGen2 was set by _cardListener_CardInserted before this method was
                        // queued, so the branch depends on that handler having connected to the
                        // card first.
                        if (this._isCardGen2)
                        {
                            UpdateLog(p.co(1222193304));
                            ReadGen2Card(cardBlob);
                        }
                        else
                        {
                            UpdateLog(p.co(1222193312));
                            ReadDriverCard(cardBlob);
                        }
                        break;
                    case TachoCardType.CompanyCard:
                        message = Language.GetText(p.co(1222193480), p.co(1222193506));
                        message += Environment.NewLine;
                        message += Environment.NewLine;
                        message += Language.GetText(p.co(1222193413), p.co(1222193459));
                        message += Environment.NewLine;
                        message += Environment.NewLine;
                        message += Language.GetText(p.co(1222193551), p.co(1222193578));
                        message += Environment.NewLine;
                        message += Environment.NewLine;
                        message += Language.GetText(p.co(1222194059), p.co(1222194106));
                        ShowInfoPanel(message);
                        UpdateState(CardReaderStatus.Failed);
                        break;
                    case TachoCardType.ControlCard:
                        message = Language.GetText(p.co(1222194911), p.co(1222194829));
                        message += Environment.NewLine;
                        message += Environment.NewLine;
                        message += Language.GetText(p.co(1222194059), p.co(1222194106));
                        ShowInfoPanel(message);
                        UpdateState(CardReaderStatus.Failed);
                        break;
                    case TachoCardType.WorkshopCard:
                        message = Language.GetText(p.co(1222195017), p.co(1222195062));
                        message += Environment.NewLine;
                        message += Environment.NewLine;
                        message += Language.GetText(p.co(1222194059), p.co(1222194106));
                        ShowInfoPanel(message);
                        UpdateState(CardReaderStatus.Failed);

                        break;
                    default:
                        message = Language.GetText(p.co(1222194119), p.co(1222194147));
                        message += Environment.NewLine;
                        message += Environment.NewLine;
                        message += Language.GetText(p.co(1222194059), p.co(1222194106));
                        ShowInfoPanel(message);
                        UpdateState(CardReaderStatus.Failed);
                        break;
                }
            }
            catch(Exception ex)
            {
                // The outer catch covers failures outside the inner header try, including those in
                // the type-specific readers' calls, and closes the header connection before
                // reporting.
                tachoSmartcard.Close();
                UpdateLog(ex);

                // The panel message starts with fixed text, followed by a blank line and the
                // exception's own message.
                message = p.co(1222194994);
                message += Environment.NewLine;
                message += Environment.NewLine;
                message += ex.Message;
                this.ShowInfoPanel(message);
                UpdateState(CardReaderStatus.Failed);

                if (priorToG1G2Update == true)
                {
                    tmMessage.LogError(ex, p.co(1222195158));
                }
            }
            finally
            {
                // Runs after every outcome, so the listener resumes even when a read path returned
                // early or threw.
                UpdateState(false);
                this._cardListener.Restart();
            }
        }

        /// <summary>
        /// Reads a gen 1 driver card from the card reader
        /// </summary>
        private void ReadDriverCard(byte[] payload)
        {
            bool priorToG1G2Update = true;

            string message;

            // Stored in a field rather than a local so OnBytesReadChanged can read BytesRead and
            // Form1_Closing can close it if the form shuts mid-read.
            this._driverSmartCard = new DriverSmartCard(this._dhLink);
            // The finally block detaches with a new delegate instance; C# delegate removal matches
            // on target and method, so that removes this subscription.
            this._driverSmartCard.BytesReadChanged += new EventHandler(OnBytesReadChanged);

            DriverIdentification driverIdentification = null;
            List<byte> completeDriverCardFile = new List<byte>();

            try
            {
                // Set before any card access, so a removal during or after the read goes to the
                // Ready branch of CheckDriverCardRemoval instead of clearing the screen.
                this._cardRead = true;
                this._cardListener.Stop();

                ShowInfoPanel(Language.GetText(p.co(1222195194), p.co(1222195091)));
                this._driverSmartCard.CardConnect();


                CardIdentification cardIdentification;
                DriverCardHolderIdentification holderInformation;

                try
                {
                    // The header bytes from ReadCard go first, and the card's own files are
                    // appended after them; the stored image is that concatenation.
                    completeDriverCardFile.AddRange(payload);

                    ShowInfoPanel(Language.GetText(p.co(1222195122), p.co(1222194257)));

                    // The G1 application identification is needed before the G1 file list can be
                    // selected on the card.
                    DriverCardApplicationIdentification appInfo = this._driverSmartCard.GetApplicationIdentificationG1();
                    this._driverSmartCard.GetDriverCardFileListG1(appInfo);
                    // GetDriverCardSize reflects the file list just selected; the extra 10 keeps
                    // the bar below 100 percent until the final UpdateProgress call.
                    this._pgbProgress.Maximum = this._driverSmartCard.GetDriverCardSize() + 10; // Updates _dataSize

                    ShowInfoPanel(Language.GetText(p.co(1222194177), p.co(1222194234)));
                    // Card and holder identification are read straight from the chip, so the
                    // driver match can happen before the long file read.
                    cardIdentification = this._driverSmartCard.GetCardIdentification();
                    holderInformation = this._driverSmartCard.GetDriverCardHolderIdentification();
                    this.UpdateLog(p.co(1222194386) + cardIdentification.CardNumber.Val);               
                }
                catch (Exception err)
                {
                    // Rethrows to the outer catch, which logs the error, shows the read-failed
                    // message and sets Failed.
                    throw err;
                }

            
                // The card is matched to a driver before the long file read. With no match,
                // nothing is read further or saved.
                driverIdentification = AssociateDriver.GetCardDriverDetails(this._dhLink.SqlCon, cardIdentification, holderInformation);


                if (driverIdentification == null)
                {
                    this._driverSmartCard.Close();
                    ShowInfoPanel(Language.GetText(p.co(1222194429), p.co(1222194330)));
                    UpdateState(CardReaderStatus.Failed);
                    return;
                }

                // Builds the display name first name first, as ReadGen2Card does; only the file
                // import puts the surname first.
                string driversName = driverIdentification.FirstName + p.co(1222186210) + driverIdentification.Surname;

                UpdateLog(Language.GetText(p.co(1222194518), p.co(1222194544), driversName));

                // An invalid assessment and a prohibition are only logged here and do not stop the
                // read; the visible banner comes later from UpdateIDInformation.
                if (driverIdentification.AssessmentRequired && !driverIdentification.AssessmentValid)
                {
                    UpdateLog(Language.GetText(p.co(1222194451), p.co(1222194632)));
                }

                if (driverIdentification.Prohibited == true)
                {
                    UpdateLog(Language.GetText(p.co(1222194678), p.co(1222194577)));
                }

                //add a space before reading the drivers remaining files
                UpdateLog(string.Empty);

                // The message names the driver and the service product while the slow full read
                // runs; progress arrives through OnBytesReadChanged.
                ShowInfoPanel(Language.GetText(p.co(1222195805), p.co(1222195836), driversName, tmSettings.ServiceProductName));

                TimeSpan time;

                try
                {
                    // The second argument differs from the Gen2 path, which passes false for its
                    // Gen2 pass.
                    completeDriverCardFile.AddRange(this._driverSmartCard.ReadCard(out time, true));   
                }
                catch (Exception err)
                {
                    throw err;
                }
                                
                // Runs before the image is built, so the status reflects the driver record at read
                // time.
                DriverStatusCheck.PerformCheck(this._dhLink.SqlCon, driverIdentification);
                
                // Captured in UTC as the moment of reading; the file path uses the latest record
                // time found in the file instead.
                DateTime cardReadUtc = DateTime.Now.ToUniversalTime();
                // Both other-area dates are fixed placeholders of 1 January 2000 and are never
                // taken from the card.
                DateTime otherArea1 = new DateTime(2000, 1, 1);
                DateTime otherArea2 = new DateTime(2000, 1, 1);


                // The image holds the header bytes plus the G1 files, is tagged as a card-reader
                // read with the listener's reader name, and takes the read time in UTC and the
                // driver's site.
                DriverCardImage cardImage = new DriverCardImage(this._dhLink.SqlCon,
                                                                driverIdentification.LkRRID,
                                                                driverIdentification.LkMemberCode,
                                                                completeDriverCardFile.ToArray(),
                                                                TachoTypes.Image,
                                                                ClientSettings.AppVersion.ToString(),
                                                                TachoDataSources.CardReader,
                                                                cardReadUtc,
                                                                this._cardListener.ReaderName,
                                                                otherArea1,
                                                                otherArea2,
                                                                driverIdentification.lkSiteNo);

                UpdateLog(Language.GetText(p.co(1222195749), p.co(1222195932)));

                // Called after the image is built but before the connection is closed, since it
                // acts on the open card.
                this._driverSmartCard.writeLastCardDownload();

                this._driverSmartCard.Close();

                // The elapsed time comes from the out value of ReadCard, and is logged in seconds.
                UpdateLog(Language.GetText(p.co(1222195850), p.co(1222195879), time.TotalSeconds.ToString()));

                UpdateLog(Language.GetText(p.co(1222196041), p.co(1222196070)));

                // The employment map is built from the image before the image is saved, but it can
                // only be saved afterwards, because it is keyed on the LkRecordId that
                // SaveToLocalDb assigns.
                CardEmployMap emp = UpdateEmployMap(cardImage);

                UpdateLog(Language.GetText(p.co(1222195973), p.co(1222196000)));
                cardImage.SaveToLocalDb();

                // Null when the member is Casual or the map could not be built; the image is still
                // kept in that case.
                if (emp != null)
                {
                    emp.SaveToLocalDb(cardImage.LkRecordId);
                }

                // Debug copy of exactly the bytes that were saved, written only when the hidden
                // checkbox is shown and ticked.
                if (this._cbCopyToFile.Checked)
                {
                    this._driverSmartCard.WriteToFile(completeDriverCardFile.ToArray());
                }
                UpdateLog(p.co(1222196168));

                UpdateLog(Language.GetText(p.co(1222196204), p.co(1222196101)));

                // Records the read time against the member once the image is stored.
                string sqlstr = p.co(1222196136);
                sqlstr += p.co(1222195279) + SqlFunc.SqlValue(cardImage.ReadFromSource);
                sqlstr += p.co(1222195309) + SqlFunc.SqlValue(driverIdentification.LkMemberCode);

                // The read time written here is the image's ReadFromSource value, keyed by member
                // code.
                this._dhLink.SqlCon.ExecuteNoReturn(sqlstr);

                UpdateCommentary(Language.GetText(p.co(1222195314), p.co(1222195245)));
                // Forces the bar to 100 percent, since the extra 10 added to Maximum was never
                // reached by the reported byte counts.
                this.UpdateProgress(this._pgbProgress.Maximum);
                UpdateState(CardReaderStatus.Ready);

                //check to see if we need to update DriverMemberLicense with licens holder details...
                DriverCard driverCard = TM.Objects.Tacho.DriverCardImage.ParseDriverCard(completeDriverCardFile.ToArray());

                // The licence block is taken from the parsed card; UpdateDriverLicenseIfRequired
                // only writes when the member has no stored licence.
                UpdateDriverLicenseIfRequired(this._dhLink.SqlCon, driverIdentification.LkMemberCode, driverCard.CardDrivingLicenseInfo);

                DateTime cardExpiry = driverCard.Identification.CardIdentification.CardExpiryDate.Time.Value;

                // ShowInfoPanel also logs the message, so the expiry note stays in the debug log
                // after HideInfoPanel clears the panel. A card expiring today or earlier shows no
                // message here, and UpdateIDInformation shows the expired banner instead.
                if (cardExpiry > DateTime.Today)
                {
                    ShowInfoPanel(string.Format(p.co(1222195401), cardExpiry.ToShortDateString()));
                }

                // UpdateDriverHours catches its own errors, so a failed hours calculation does not
                // mark the whole read as Failed.
                UpdateDriverHours(driverCard);

                // Runs after the expiry message, so the data panels replace that message straight
                // away.
                HideInfoPanel();

                UpdateIDInformation(driverIdentification, driverCard);
            }
            catch (Exception e)
            {
                // Also reached by the rethrows from the inner blocks and by any error while saving
                // or after it, so a failure late in the method can come after the image has been
                // stored.
                UpdateLog(e);

                message = Language.GetText(p.co(1222195427), p.co(1222195342));
                this.ShowInfoPanel(message);
                UpdateState(CardReaderStatus.Failed);

                if (priorToG1G2Update == true)
                {
                    tmMessage.LogError(e, p.co(1222195534));
                }
            }
            finally
            {
                // Detaching here stops a later read's byte counts from being reported twice
                // through this form.
                this._driverSmartCard.BytesReadChanged -= new EventHandler(OnBytesReadChanged);
                this._driverSmartCard.Close();
                // Set even on failure, so a later removal keeps the last results and message
                // visible.
                this._cardRead = true;
            }
        }

        private void btnOpenLocalFile_Click(object sender, EventArgs e)
        {
            string sqlOfDriver;
            string errorLog;
            // Prefix added to the per-file log lines so each entry can be told apart within a
            // batch.
            string linePrefix = p.co(1222195564);
            
            DriverIdentification driverIdentification;
            DriverCard driverCard = null;


            // Declared outside the loop, so each file overwrites it with its own chosen date.
            DateTime lastPlaceRecord = DateTime.MinValue;
            try
            {
                // Stopped so an inserted card cannot queue ReadCard while files are being imported
                // on the UI thread.
                this._cardListener.Stop();

                // Clears the previous results before the dialog opens.
                UpdateIDInformation();

                // Resets the bar and its label by hand, because ClearLog is called only after
                // this.
                this._pgbProgress.Value = this._pgbProgress.Minimum;
                _lblProgress.Text = p.co(1222183248);

                ClearLog();
                ShowInfoPanel(Language.GetText(p.co(1222195552), p.co(1222195472)));

                OpenFileDialog openFileDialogue = new OpenFileDialog();

                string fileTypes = Language.GetText(p.co(1222195651), p.co(1222195682));
                fileTypes += p.co(1222195697);
                fileTypes += Language.GetText(p.co(1222196814), p.co(1222196826));
                fileTypes += p.co(1222196842);
                openFileDialogue.Filter = fileTypes;

                openFileDialogue.FilterIndex = 0;
                // Several files can be chosen, and each is handled in its own try blocks, so one
                // bad file does not end the batch.
                openFileDialogue.Multiselect = true;

                // Cancelling restores the ready state and listening.
                if (openFileDialogue.ShowDialog() != DialogResult.OK)
                {
                    ShowInfoPanel(Language.GetText(p.co(1222196858), p.co(1222196756)));
                    UpdateState(CardReaderStatus.Ready);
                    // Restarted on cancel before returning; the finally block also runs on this
                    // path.
                    this._cardListener.Start();
                    return;
                }

                // The total is kept so every file that is not successful can be counted as failed
                // in the summary.
                int numberofFiles = openFileDialogue.FileNames.Length;
                int successful = 0;
                int notSuccessful = 0;

                this.UpdateLog(Language.GetText(p.co(1222196797), p.co(1222196934), numberofFiles.ToString()));

                foreach (string curFile in openFileDialogue.FileNames)
                {
                    // Reset for each file so a previous file's driver and bytes are never reused.
                    driverIdentification = null;
                    byte[] payload = null;

                    try
                    {
                        UpdateLog(string.Empty);
                        UpdateLog(Language.GetText(p.co(1222196982), p.co(1222196891), curFile));

                        FileStream fs = new FileStream(curFile, FileMode.Open, FileAccess.Read);
                        this.UpdateCommentary(Language.GetText(p.co(1222196909), p.co(1222197066)));

                        PackedAlignedReaderStream pocoReader = new PackedAlignedReaderStream(fs);

                        ImageFlags flags = new ImageFlags();
                        // CreatePOCO is used only for the flags it fills by reference with the
                        // image type and generation; the object it returns is discarded.
                        ImageFactory.CreatePOCO(pocoReader, ref flags);
                        // Rewinds after the image type is detected; the bytes are read again from
                        // the FileStream below.
                        pocoReader.Position = 0;

                        // Files that are not card downloads are skipped and never counted as
                        // successful.
                        if (flags.ImageType != EImageType.eCardDownload)
                        {
                            // Driver or company lock files get their own message, and any other
                            // non-download type gets a general one.
                            if (flags.ImageType == EImageType.eDriverCompanyLocks)
                            {
                                this.ShowInfoPanel(Language.GetText(p.co(1222197076), p.co(1222197105)));
                            }
                            else
                            {
                                this.ShowInfoPanel(Language.GetText(p.co(1222197016), p.co(1222197049)));
                            }
                            fs.Close();
                            continue;
                        }

                        switch (flags.Generation)
                        {
                            case EGen.eGen1:
                                this._isCardGen2 = false;
                                UpdateLog(p.co(1222197236));
                                break;
                            case EGen.eGen2:
                                this._isCardGen2 = true;
                                UpdateLog(p.co(1222197129));
                                break;
                        }

                        // The underlying stream was moved by the type probe, so it is rewound
                        // before the whole file is copied.
                        fs.Position = 0;
                        payload = new byte[fs.Length];
                        fs.Read(payload, 0, (int)fs.Length);
                        fs.Close();

                        if (this._isCardGen2)
                        {
                            // Extract the Gen1 card from the Gen2 card file.
                            driverCard = (DriverCard)DriverCardImage.ParseDriverCombinedCard(payload).G1Card;
                        }
                        else
                        {
                            // A Gen1 file is parsed whole; the Gen2 branch above keeps only the G1
                            // part of the combined card for matching and display.
                            driverCard = DriverCardImage.ParseDriverCard(payload);
                        }

                    }
                    catch (Exception err)
                    {
                       
                        // Open, read or parse failures for this file are logged and skipped, and
                        // the file is counted as failed.
                        UpdateLog(string.Empty);
                        UpdateLog(p.co(1222197150));
                        UpdateLog(string.Empty);
                        UpdateLog(err.Message);
                        UpdateLog(string.Empty);
                        this.ShowInfoPanel(Language.GetText(p.co(1222197179), p.co(1222197049)));

                        // Logged centrally only when the setting is on, unlike the second catch
                        // below, which always logs.
                        if (tmSettings.LogAllCardReaderErrors)
                        {
                            tmMessage.LogError(err, p.co(1222196313));
                        }

                        continue;
                    }

                    try
                    {
                        // Matches on the parsed card from the file, instead of the live card and
                        // holder identification used by the reader paths.
                        driverIdentification = AssociateDriver.GetCardDriverDetails(this._dhLink.SqlCon, driverCard);

                        if (driverIdentification == null)
                        {
                            this.UpdateLog(linePrefix + Language.GetText(p.co(1222196339), p.co(1222196260)));
                            this._cardListener.Start();
                            // Unmatched files are skipped without being saved.
                            continue;
                        }

                        DriverStatusCheck.PerformCheck(this._dhLink.SqlCon, driverIdentification);
                       

                        // The name is built surname first here, while the card-reader paths put
                        // the first name first.
                        string driversName = driverIdentification.Surname + p.co(1222186323) + driverIdentification.FirstName;

                        //getting last place record is timeconsuming and not entirely necessary... savedate may be good enough
                        this.UpdateLog(linePrefix + Language.GetText(p.co(1222196451), p.co(1222196382)) + driversName);

                        // Both start at MinValue, so an unset candidate never wins the comparisons
                        // below.
                        DateTime fileNamedate = DateTime.MinValue;
                        DateTime saveDate = DateTime.MinValue;

                        // Any failure here, including a name that does not convert, falls into the
                        // empty catch, and the date that failed stays at MinValue.
                        try
                        {
                            // A file with no download record leaves saveDate at MinValue.
                            if (driverCard.CardDownload != null)
                            {
                                saveDate = driverCard.CardDownload.Time.Value;
                            }

                            string filename = Path.GetFileName(curFile);
                            // Only names that start with the expected prefix and are longer than
                            // 15 characters carry a timestamp: 13 characters from index 2, with
                            // underscores turned into spaces and separators inserted at 4, 7 and
                            // 13.
                            if (filename.StartsWith(p.co(1222196386)) && filename.Length > 15)
                            {
                                string s1 = filename.Substring(2, 13).Replace('_', ' ');
                                string s2 = p.co(1222196409);
                                string s3 = p.co(1222196401);
                                // Convert.ToDateTime parses with the current culture, so the built
                                // text must suit the machine's date format.
                                fileNamedate = Convert.ToDateTime(s1.Insert(4, s2).Insert(7, s2).Insert(13, s3));
                            }
                        }
                        catch { }

                        // Parses the payload a second time; for a Gen2 file this sees the full
                        // combined bytes.
                        lastPlaceRecord = this.GetLastPlaceRecord(payload);

                        // Keeps the latest of the last record, the file-name date and the download
                        // time, ignoring any candidate dated in the future.
                        if (lastPlaceRecord < fileNamedate && fileNamedate < DateTime.Now)
                            lastPlaceRecord = fileNamedate;

                        // Example: with the last record on day 10, the file-name date on day 12
                        // and the save date on day 11, all in the past, the first test gives day
                        // 12 and the second leaves it.
                        if (lastPlaceRecord < saveDate && saveDate < DateTime.Now)
                            lastPlaceRecord = saveDate;

                        UpdateLog(linePrefix + Language.GetText(p.co(1222196553), p.co(1222196585), lastPlaceRecord.ToString()));

                        DateTime otherArea1 = new DateTime(2000, 1, 1);
                        DateTime otherArea2 = new DateTime(2000, 1, 1);
                        // Unlike the reader paths, the source is LocalFile, the reader name is
                        // empty, and the read time is the chosen date rather than the current
                        // time.
                        DriverCardImage cardImage = new DriverCardImage(this._dhLink.SqlCon,
                                                                        driverIdentification.LkRRID,
                                                                        driverIdentification.LkMemberCode,
                                                                        payload,
                                                                        TachoTypes.Image,
                                                                        ClientSettings.AppVersion.ToString(),
                                                                        TachoDataSources.LocalFile,
                                                                        lastPlaceRecord,
                                                                        string.Empty,
                                                                        otherArea1,
                                                                        otherArea2,
                                                                        driverIdentification.lkSiteNo);

                        UpdateLog(linePrefix + Language.GetText(p.co(1222196041), p.co(1222196070)));

                        CardEmployMap emp = UpdateEmployMap(cardImage);
                        
                        UpdateLog(linePrefix + Language.GetText(p.co(1222196491), p.co(1222196000)));
                        // The map was built before this save, but it is stored after it because it
                        // needs the LkRecordId that the save assigns.
                        cardImage.SaveToLocalDb();

                        if (emp != null)
                        {
                            emp.SaveToLocalDb(cardImage.LkRecordId);
                        }

                        // The update only runs when the image has a read time; MinValue means no
                        // date could be found.
                        if (cardImage.ReadFromSource > DateTime.MinValue)
                        {
                            sqlOfDriver = p.co(1222196136);
                            sqlOfDriver += p.co(1222195279) + SqlFunc.SqlValue(cardImage.ReadFromSource);
                            sqlOfDriver += p.co(1222196516) + SqlFunc.SqlValue(driverIdentification.LkMemberCode);
                            sqlOfDriver += p.co(1222196680) + SqlFunc.SqlValue(cardImage.ReadFromSource);
                            sqlOfDriver += p.co(1222196708);

                            // The statement is built from fixed pieces, with the read time used
                            // twice and the member code used once.
                            this._dhLink.SqlCon.ExecuteNoReturn(sqlOfDriver);
                        }

                        UpdateDriverLicenseIfRequired(this._dhLink.SqlCon, driverIdentification.LkMemberCode, driverCard.CardDrivingLicenseInfo);

                        DateTime cardExpiry = driverCard.Identification.CardIdentification.CardExpiryDate.Time.Value;

                        if (cardExpiry > DateTime.Today)
                        {
                            ShowInfoPanel(string.Format(p.co(1222195401), cardExpiry.ToShortDateString()));
                        }


                        UpdateDriverHours(driverCard);

                        HideInfoPanel();

                        // Each successful file overwrites the panels, so after a batch they show
                        // the last file processed.
                        UpdateIDInformation(driverIdentification, driverCard);

                        // Fills the last-file panel with the file's folder, its name and the
                        // chosen date.
                        UpdateLocalFileInformation(curFile, lastPlaceRecord);

                        // Counted only after every step for the file has finished without an
                        // exception.
                        successful++;
                    }
                    catch(Exception ex)
                    {
                        // Failures after the driver match are shown with the exception message and
                        // always logged, and the loop moves on to the next file.
                        errorLog = Language.GetText(p.co(1222196636), p.co(1222196624));
                        errorLog += Environment.NewLine;
                        errorLog += Language.GetText(p.co(1222196644), p.co(1222189636));
                        errorLog += Environment.NewLine;
                        errorLog += Environment.NewLine;
                        errorLog += ex.Message;

                        ShowInfoPanel(errorLog);
                        tmMessage.LogError(ex, p.co(1222189573));
                    }
                }

                // Every file that was not counted as successful is reported as failed, including
                // skipped non-download and unmatched files.
                notSuccessful = numberofFiles - successful;
                
                // Example: 5 files with 3 successes give a summary of 3 with the success text,
                // then 2 with the failure text.
                errorLog = successful.ToString() + p.co(1222186210) + Language.GetText(p.co(1222189600), p.co(1222189789));

                if (notSuccessful > 0)
                {
                    errorLog += notSuccessful.ToString() + p.co(1222186210) + Language.GetText(p.co(1222189817), p.co(1222189720));
                }

                this.UpdateCommentary(errorLog);

                //set progress bar
                this.UpdateProgress(this._pgbProgress.Maximum);
            }
            catch (Exception ex)
            {
                // Handles failures outside the per-file blocks, such as building the dialog or the
                // summary.
                UpdateLog(ex);
                
                UpdateLog(string.Empty);
                errorLog = Language.GetText(p.co(1222189753), p.co(1222189919));
                errorLog += Environment.NewLine;
                errorLog += Environment.NewLine;
                errorLog += ex.Message;
                ShowInfoPanel(errorLog);
                tmMessage.LogError(ex, p.co(1222189940));
            }
            finally
            {
                // Restarts listening whatever happened to the batch, since every per-file error is
                // caught inside the loop.
                this._cardListener.Start();
            }
        }

        /// <summary>
        /// Sets the card reading flag
        /// </summary>
        private void UpdateState(bool reading)
        {
            this._isReading = reading;
        }

        /// <summary>
        /// Updates the progress indicator
        /// </summary>
        private void OnBytesReadChanged(object sender, EventArgs e)
        {
            // Raised by DriverSmartCard during ReadCard; the running BytesRead total is passed on
            // to update the bar.
            this.UpdateProgress(this._driverSmartCard.BytesRead);
        }

        /// <summary>
        /// Updates the progress indicator
        /// </summary>
        private void UpdateProgress(int bytes)
        {
            // Clamps the value, because the bytes reported can go past the estimated maximum and
            // ProgressBar.Value throws above Maximum.
            if (bytes <= this._pgbProgress.Maximum)
                this._pgbProgress.Value = bytes;
            else
                this._pgbProgress.Value = this._pgbProgress.Maximum;

            // Example: 13250 read of a 26500 maximum gives 50, followed by the suffix text.
            _lblProgress.Text = this.CalculatePercentage(this._pgbProgress.Maximum, this._pgbProgress.Value).ToString() + p.co(1222189845);
            // Pumps messages so the bar and label repaint during the synchronous card read. Other
            // queued UI events can also run at this point.
            Application.DoEvents();
        }

        /// <summary>
        /// Calculates the percentage
        /// </summary>
        private int CalculatePercentage(int dataSize, int dataRead)
        {
            // Equal values return 100 directly, which also covers 0 of 0.
            if (dataSize == dataRead)
                return 100;

            // Called from UpdateProgress with Value clamped to Maximum, so a zero Maximum always
            // meets the equality test above and the division by zero is never reached.
            decimal ds = (decimal)dataSize;
            decimal ba = (decimal)dataRead;

            // Example: 100 / 26500 * 13250 = 50. decimal.ToInt32 truncates toward zero, so 1 of 3
            // gives 33.
            decimal percentage = ((decimal)100 / ds) * ba;

            return decimal.ToInt32(percentage);
        }

        /// <summary>
        /// Logs exception message
        /// </summary>
        private void UpdateLog(Exception ex)
        {
            // The translated header sits between two separator lines, followed by a blank line,
            // the message and the stack trace.
            UpdateLog(p.co(1222189869));
            UpdateLog(Language.GetText(p.co(1222190030), p.co(1222190053)));
            UpdateLog(p.co(1222189869));
            UpdateLog(string.Empty);
            UpdateLog(ex.Message);
            UpdateLog(ex.StackTrace);
            UpdateLog(string.Empty);
        }

        /// <summary>
        /// Logs a message
        /// </summary>
        private void UpdateLog(string s)
        {
            // Rewrites the whole text box each time, then scrolls to the end so the newest line is
            // visible.
            _txtDebugInfo.Text += s;
            _txtDebugInfo.Text += Environment.NewLine;
            // Moves the caret to the end so ScrollToCaret brings the newest line into view.
            _txtDebugInfo.SelectionStart = _txtDebugInfo.Text.Length;
            _txtDebugInfo.SelectionLength = 0;
            _txtDebugInfo.ScrollToCaret();
        }

        /// <summary>
        /// Clears the log display text area
        /// </summary>
        private void ClearLog()
        {
            // Resets the log and progress for the next card or reader change.
            _txtDebugInfo.Text = string.Empty;
            _lblProgress.Text = p.co(1222183248);
            this._pgbProgress.Value = 0;
            // Also empties the ID, last-file and hours panels, so results from a previous card are
            // never left showing.
            UpdateIDInformation();
        }

        /// <summary>
        /// Handles the closing event
        /// </summary>
        private void Form1_Closing(object sender, CancelEventArgs e)
        {
            // _tachoSmartCard is created in the constructor; _driverSmartCard stays null until a
            // driver card has been read, hence the check.
            if (this._tachoSmartCard != null)
            {
                this._tachoSmartCard.Close();
            }
            if (this._driverSmartCard != null)
            {
                this._driverSmartCard.Close();
            }

            // Runs on close so items saved by this form are queued for synchronisation.
            this._synchroniserStatus.CheckForItemsToBeSynchronised(tmCompany.CompanyCode);

            // The listener is closed last, after both card connections.
            this._cardListener.Close();
        }

        /// <summary>
        /// Updates the status label
        /// </summary>
        private void UpdateState(CardReaderStatus state)
        {
            // The three company-card states and default leave the label as it was.
            switch (state)
            {
                case CardReaderStatus.Ready:
                    _lblState.Text = Language.GetText(p.co(1222189958), p.co(1222183281));
                    _lblState.ForeColor = Color.Green;
                    break;
                case CardReaderStatus.ReadingCard:
                    _lblState.Text = Language.GetText(p.co(1222189994), p.co(1222189132));
                    _lblState.ForeColor = Color.Blue;
                    break;
                case CardReaderStatus.NoReader:
                    _lblState.Text = Language.GetText(p.co(1222189150), p.co(1222189183));
                    _lblState.ForeColor = Color.Red;
                    break;
                case CardReaderStatus.Failed:
                    _lblState.Text = Language.GetText(p.co(1222189059), p.co(1222189094));
                    _lblState.ForeColor = Color.Red;
                    break;
                case CardReaderStatus.NotListening:
                    _lblState.Text = Language.GetText(p.co(1222189113), p.co(1222189273));
                    _lblState.ForeColor = Color.Orange;
                    break;
                case CardReaderStatus.WaitingCompanyCard:
                    break;
                case CardReaderStatus.CompanyCardReady:
                    break;
                case CardReaderStatus.CompanyCardAuthenticating:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Updates the tacho & wtd analysis controls
        /// </summary>
        private void UpdateDriverHours(DriverCard driverCard)
        {
            try
            {
                // One calculator built from the parsed card feeds all three display controls, so
                // they show the same analysis.
                DriverHoursCalculator driverWorkHours = new DriverHoursCalculator(this._dhLink.SqlCon, driverCard);
                this.UpdateLog(p.co(1222189297));

                this.tachoAnalysisSummary1.SetDriverHoursResult(driverWorkHours);
                this.driverWeekChartControl1.SetActivityList(driverWorkHours.ActivityList);
                this._tachoInfringements.SetInfringements(driverWorkHours, this._dhLink.SqlCon);
            }
            catch (Exception e)
            {
                // Errors are written to the debug log and the central log but not rethrown, so the
                // caller carries on to hide the panel and fill the ID information.
                this.UpdateLog(p.co(1222189221));
                this.UpdateLog(p.co(1222189420));
                this.UpdateLog(CommonFunctions.ExceptionToString(e));
                this.UpdateLog(p.co(1222189221));
                tmMessage.LogError(e, p.co(1222189430));
            }
        }

        /// <summary>
        /// Copies len bytes starting at offset; offset + len must not exceed the array length.
        /// </summary>
        private byte[] ReadTestData(byte[] epb, int offset, int len)
        {
            // Example: offset 4 and len 3 return epb[4], epb[5] and epb[6]; a range past the end
            // raises IndexOutOfRangeException.
            byte[] data = new byte[len];

            for (int loop = 0; loop < len; loop++)
            {
                data[loop] = epb[offset + loop];
            }

            return data;
        }

        /// <summary>
        /// Handles the insertion of a card event
        /// </summary>
        private void _cardListener_CardInserted(object sender, EventArgs e)
        {
            // Runs on the listener's thread and opens the card only to find its generation, before
            // ReadCard is queued.
            TachoSmartCard tachocard = null;
            tachocard = new TachoSmartCard(this._dhLink);
            if (tachocard.CardConnect())
            {
                // _isCardGen2 is only set when the connection succeeds; otherwise the value from
                // the last card or file stays in place.
                this._isCardGen2 = tachocard.IsGen2Card();
                if (!this._isCardGen2)
                {
                    // Console output only; the log box is updated through the queued call on the
                    // next line.
                    Console.WriteLine(p.co(1222189335));
                    // UpdateLog changes a control, so it is queued onto the UI thread instead of
                    // being called from the listener's thread.
                    this.BeginInvoke(new Action<string>(UpdateLog), p.co(1222193304));
                }
                else
                {
                    Console.WriteLine(p.co(1222189369));
                    this.BeginInvoke(new Action<string>(UpdateLog), p.co(1222193312));
                }
                // The card is released before ReadCard is queued, so the detection connection is
                // not left open.
                tachocard.CloseCard();
            }

            // The listener raises this outside the UI message loop, so ReadCard is queued onto the
            // form's thread. The generation check above runs first, so _isCardGen2 is already set
            // when ReadCard runs.
            this.BeginInvoke(new CardReaderDelegte(ReadCard));
        }

        /// <summary>
        /// Event loads the listener
        /// </summary>
        private void CardReaderForm_Load(object sender, EventArgs e)
        {
            // When the listener cannot start, the form stays open for opening files, and the state
            // shows not listening.
            if(!this._cardListener.Start())
            {
                // The state label is set before the blocking message box opens, so it already
                // shows not listening while the box is up.
                UpdateState(CardReaderStatus.NotListening);
                rrMessageBox.Show(Language.GetText(p.co(1222189535), p.co(1222189455), tmSettings.ServiceProductName),
                                  Language.GetText(p.co(1222190695), p.co(1222190592)));
            }
        }

        /// <summary>
        /// Returns the timestamp of the last place record entered
        /// </summary>
        public DateTime GetLastPlaceRecord(byte[] blob)
        {
            // Stays MinValue when the blob holds no usable records; the file import treats
            // MinValue as a date that loses to any other candidate.
            DateTime currentRecord = DateTime.MinValue;

            try
            {
                // Parses the blob as a Gen1 driver card; a null result returns MinValue.
                DriverCard dc = DriverCardImage.ParseDriverCard(blob);

                if (dc == null)
                {
                    return currentRecord;
                }

                
                PlaceRecord pr = null;
                if (dc.CardPlaceDailyWorkPeriod.PlaceRecords == null)
                {
                    return currentRecord;
                }

                if (dc.CardPlaceDailyWorkPeriod == null)
                {
                    return currentRecord;
                }

                foreach (object o in dc.CardPlaceDailyWorkPeriod.PlaceRecords)
                {
                    // The exact type test leaves out null entries and any subclass of PlaceRecord.
                    if (o != null && o.GetType() == typeof(PlaceRecord))
                    {
                        pr = (PlaceRecord)o;
                        // Keeps the latest entry time found among the place records.
                        if (pr.EntryTime.Time > currentRecord)
                            currentRecord = (DateTime)pr.EntryTime.Time;
                    }
                }

                //  need to check activity table for place record might not be present...
                VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardActivityDailyRecord CardActivityDailyRecord = null;
                // Finds the daily record with the latest date; on equal dates the first one met is
                // kept.
                foreach (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardActivityDailyRecord d in dc.CardDriverActivity.ActivityDailyRecords)
                {
                    if (CardActivityDailyRecord != null)
                    { 
                        // Keeps the record with the latest date; a record with the same or an
                        // earlier date is passed over.
                        if (!(CardActivityDailyRecord.ActivityRecordDate.Time < d.ActivityRecordDate.Time))
                        {
                            continue;
                        }
                    }

                    CardActivityDailyRecord = d;
                }

                //shouldn't / mustn't be null because everyone driver record will have at least one period of no activity
                Console.WriteLine(CardActivityDailyRecord.ActivityRecordDate.Time);

                // The result is the later of the newest place entry and the last activity change
                // on the newest day; for example, an entry at 09:00 loses to a change at 15:30 the
                // same day.
                foreach (ActivityChangeInfo a in CardActivityDailyRecord.ActivityChangeInfoData)
                {
                    // dt is rebuilt from the record date on each pass, so the minute offsets are
                    // not added together.
                    DateTime dt = (DateTime)CardActivityDailyRecord.ActivityRecordDate.Time;
                    // Each change time is minutes from the start of the record's date, for example
                    // 930 minutes giving 15:30 that day.
                    dt = dt.AddMinutes(a.TimeMins);
                    if (currentRecord < dt)
                        currentRecord = dt;
                }

                return currentRecord;
            }
            catch (Exception ex)
            {
                // Failures are only logged, and any value found before the failure is returned, so
                // a bad file does not stop a batch.
                ClientSettings.Log.LogEvent(p.co(1222190627));
                // Only a fixed line and the exception message are logged, and the value found so
                // far is returned below.
                ClientSettings.Log.LogEvent(p.co(1222190808) + ex.Message);

                return currentRecord;
            }
        }

        /// <summary>
        /// Set text strings
        /// </summary>
        private void InitializeLanguage()
        {
            // Each call passes a text key and the same text that InitializeComponent assigned to
            // that control.
            this.Text = Language.GetText(p.co(1222190822), p.co(1222184356));
            _lblOpenCard.Text = Language.GetText(p.co(1222190745), p.co(1222184460));
            _btnOpenLocalFile.Text = Language.GetText(p.co(1222190757), p.co(1222183369));
            _cbCopyToFile.Text = Language.GetText(p.co(1222190913), p.co(1222183185));
            _pgbProgress.Name = Language.GetText(p.co(1222190975), p.co(1222183247));
            _btnClose.Text = Language.GetText(p.co(1222190848), p.co(1222185356));
            _lblCurrentState.Text = Language.GetText(p.co(1222190891), p.co(1222191049));
            label6.Text = Language.GetText(p.co(1222190149), p.co(1222190188));
        }

        /// <summary>
        /// Handles changes in card readers connected to the system
        /// </summary>
        private void _cardListener_ReaderAttached(object sender, EventArgs e)
        {
            // Queued onto the UI thread because ReaderAttachedMethod changes labels and the log.
            this.BeginInvoke(new CardReaderDelegte(ReaderAttachedMethod));
        }

        private void _cardListener_ReaderRemoved(object sender, EventArgs e)
        {
            // Uses the blocking Invoke rather than BeginInvoke, so the listener waits until the
            // interface shows the no-reader state.
            this.Invoke(new CardReaderDelegte(ReaderAttachedMethod));
        }

        /// <summary>
        /// Sets interface depending on the cardreader state
        /// </summary>
        private void ReaderAttachedMethod()
        {
            // Every reader attach or removal wipes the log and the previous card's results before
            // showing the new reader state.
            ClearLog();

            string readerMessage;

            // IsReaderConnected alone decides between the Ready state with the reader's name and
            // the NoReader state with the longer guidance message.
            if (this._cardListener.IsReaderConnected)
            {
                this.label2.Text = p.co(1222190277) + this._cardListener.ReaderName;
                UpdateState(CardReaderStatus.Ready);

                readerMessage = Environment.NewLine;
                readerMessage += Language.GetText(p.co(1222190315), p.co(1222190214));
            }
            else
            {
                this.label2.Text = p.co(1222184396);
                UpdateState(CardReaderStatus.NoReader);

                readerMessage = Environment.NewLine;
                readerMessage += Language.GetText(p.co(1222190415), p.co(1222190439));
                readerMessage += Environment.NewLine;                
                readerMessage += Language.GetText(p.co(1222190376), p.co(1222190559));
                readerMessage += Environment.NewLine;
                readerMessage += Language.GetText(p.co(1222191685), p.co(1222191742));
            }

            // Always ends with the message panel showing, which hides any data panels.
            ShowInfoPanel(readerMessage);
        }

        /// <summary>
        /// Updates the current employeement map, if statutory card read
        /// </summary>
        private CardEmployMap UpdateEmployMap(DriverCardImage image)
        {
            CardEmployMap employMapNew = null;

            // The employment type is looked up from the image's member code before any map is
            // built.
            EmploymentTypes thisType = tmFunctions.GetMemberEmploymentType(image.LkMemberCode, _dhLink.SqlCon);

            this.UpdateLog(p.co(1222191825) + thisType.ToString());

            // Casual members get no employment map, so nothing is recorded for them.
            if (thisType == EmploymentTypes.Casual)
            {
                return null;
            }

            try
            {
                this.UpdateLog(p.co(1222191866));
                // Built from the card image before it is saved; the caller stores the map once the
                // image has its record id.
                employMapNew = CardEmployMap.CreateFromCardImage(this._dhLink.SqlCon, image);

                // The dialog is only shown when prompting is turned on and the card produced days;
                // it is modal and top-most, so saving waits for it.
                if (tmCompany.PromptEmploymentMap && employMapNew.GotDays)
                {
                    Form f = new frmCardEmployMap(this._dhLink.SqlCon, employMapNew);

                    f.StartPosition = FormStartPosition.CenterScreen;
                    f.ShowInTaskbar = false;
                    f.TopLevel = true;
                    f.TopMost = true;

                    f.ShowDialog();

                    return employMapNew;
                }

                // When prompting is off or the map has no days, the map is returned without the
                // dialog and is still saved.
                return employMapNew;
            }
            catch (Exception e)
            {
                // Logged and shown in an error box with the client id; the caller still saves the
                // card image without a map.
                tmMessage.LogError(e, p.co(1222191770));
                rrErrorBox.Show(p.co(1222191946),
                                p.co(1222191968),
                                e,
                                tmSettings.ClientID);

                // Errors are reported and return null so the card image is still saved.
                return null;
            }
        }

        /// <summary>
        /// Updates the drivers ID panel
        /// </summary>
        private void UpdateIDInformation(DriverIdentification id, DriverCard fullCardDownload)
        {
            // These boxes show driver record fields (name, site, card number and employee type),
            // not the licence data their names suggest.
            textBoxDriverCardIssueState.Text = id.Name;
            textBoxDrivingLicenceIssueCountry.Text = id.SiteName;
            textBoxDrivingLicence.Text = id.CardNo;
            textBoxDriveCardIssuingAuth.Text = id.EmployeeType.ToString();

            // Logs whether the driver is current and whether the session may access the driver's
            // site; neither affects the banner.
            UpdateLog(p.co(1222191883));
            UpdateLog(p.co(1222191893) + id.IsCurrent.ToString());
            UpdateLog(p.co(1222191920) + tmSession.AccessRights.HasAccessToLkSite(id.lkSiteNo).ToString());
            // Hidden first, so the banner stays hidden when none of the branches below applies.
            label14.Visible = false;
            
            DateTime expiryDate = fullCardDownload.Identification.CardIdentification.CardExpiryDate.Time.Value;
            UpdateLog(p.co(1222192107) + expiryDate.ToShortDateString());

            // Precedence: prohibited first, then expired card, then assessment status, each of
            // which returns early.
            if (id.Prohibited == true)
            {
                label14.BackColor = this._prohibitedColour;
                label14.ForeColor = Color.WhiteSmoke;
                label14.Text = p.co(1222192013);
                label14.Visible = true;
                return;
            }

            // A card that expires today counts as expired here, which is the opposite of the read
            // paths' test that the expiry is later than today.
            if (expiryDate <= DateTime.Today)
            {
                label14.BackColor = this._prohibitedColour;
                label14.ForeColor = Color.Black;
                label14.Text = p.co(1222192028) + expiryDate.ToShortDateString();
                label14.Visible = true;
                return;
            }

            // Out-of-date assessment: a failed pass shows grey; otherwise a red banner is shown
            // only when a category is present.
            if (id.AssessmentRequired && !id.AssessmentValid)  // Assessment Required but is out of date
            {
                if (!id.AssessmentPass)  // Assessment doesn't pass
                {
                    label14.BackColor = Color.Gray;
                    label14.ForeColor = Color.Black;
                    label14.Text = p.co(1222192061);
                    label14.Visible = true;
                }
                else
                {
                    label14.BackColor = this._prohibitedColour;
                    label14.ForeColor = Color.WhiteSmoke;
                    label14.Text = p.co(1222191177);

                    // The banner text and colour are set, but it only becomes visible when a
                    // category is present; with no category the banner stays hidden.
                    if (!string.IsNullOrEmpty(id.AssessmentCategory))
                    {
                        label14.Visible = true;
                    }
                }
            }
            else if (id.AssessmentPass == true)
            {
                label14.BackColor = this._successColour;
                label14.ForeColor = Color.WhiteSmoke;
                label14.Text = p.co(1222191184);

                if (!string.IsNullOrEmpty(id.AssessmentName))
                {
                    label14.Text += Environment.NewLine;
                    label14.Text += id.AssessmentName;
                }
                if (!string.IsNullOrEmpty(id.AssessmentGrade))
                {
                    label14.Text += Environment.NewLine;
                    label14.Text += id.AssessmentGrade;
                }
                // A category equal to one fixed value is left out of the banner text.
                if (!string.IsNullOrEmpty(id.AssessmentCategory) && id.AssessmentCategory != p.co(1222191224))
                {
                    label14.Text += Environment.NewLine;
                    label14.Text += id.AssessmentCategory;
                }
                label14.Visible = true;
            }
        }

        /// <summary>
        /// Update the local file Information when loading a file
        /// </summary>
        private void UpdateLocalFileInformation(string filename, DateTime lastPlaceRecord)
        {
            // Removing the file name from the full path leaves the folder path.
            string path = filename.Replace(Path.GetFileName(filename), string.Empty);

            // Shows the folder part of the chosen file path.
            this.textBoxLastCardFolder.Text = path;
            this.textBoxLastCardFilename.Text = Path.GetFileName(filename);
            // The value is shown as local time.
            this.textBoxLastCardFileDate.Text = lastPlaceRecord.ToLocalTime().ToString();
            this.panelLastCard.Visible = true;
        }

        /// <summary>
        /// Clears driver ID card information
        /// </summary>
        private void UpdateIDInformation()
        {
            // Blanks the ID boxes that UpdateIDInformation(id, card) fills.
            this.textBoxDriverCardIssueState.Text = string.Empty;
            this.textBoxDrivingLicenceIssueCountry.Text = string.Empty;
            this.textBoxDrivingLicence.Text = string.Empty;
            this.textBoxDriveCardIssuingAuth.Text = string.Empty;

            this.textBoxLastCardFolder.Text = string.Empty;
            this.textBoxLastCardFilename.Text = string.Empty;
            this.textBoxLastCardFileDate.Text = string.Empty;
            // The last-file panel is hidden until a file import fills it again.
            panelLastCard.Visible = false;

            // Passing null to the chart and infringements controls clears them; the same SQL
            // connection is still passed to the infringements control.
            this.tachoAnalysisSummary1.ClearDriversHours();
            this.driverWeekChartControl1.SetActivityList(null);
            this._tachoInfringements.SetInfringements(null, this._dhLink.SqlCon);
        }

        /// <summary>
        /// Opens the reading card panel
        /// </summary>
        private void ShowInfoPanel(string instruction)
        {
            // Hides the data panels while the message fills the tab; HideInfoPanel reverses this.
            label5.Text = instruction;
            // Docking to Fill lets the message take the whole tab while the data panels are
            // hidden.
            panel7.Dock = DockStyle.Fill;
            panel7.Visible = true;
            panel5.Visible = false;

            this.UpdateLog(instruction);
            // Pumps pending messages so the new text is painted during a synchronous read.
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the info "processing card" panel and shows data panels
        /// </summary>
        private void HideInfoPanel()
        {
            // The label is cleared so old text cannot reappear the next time the panel is shown.
            label5.Text = string.Empty;
            panel7.Visible = false;
            panel5.Visible = true;
        }

        /// <summary>
        /// Shows the current activity and logs it
        /// </summary>
        private void UpdateCommentary(string activityString)
        {
            // The text goes to the state label under the progress bar and is also added to the
            // log.
            this._lblCurrentState.Text = activityString;
            this.UpdateLog(activityString);
            Application.DoEvents();
        }

        /// <summary>
        /// When a card is removed
        /// </summary>
        private void _cardListener_CardRemoved(object sender, EventArgs e)
        {
            // Removal is raised off the UI thread, so the check is queued onto the form's thread.
            this.BeginInvoke(new CardReaderDelegte(CheckDriverCardRemoval));
        }

        /// <summary>
        /// Checks if the reader has a card, sets interface depending
        /// </summary>
        private void CheckDriverCardRemoval()
        {
            // Before a read, removal resets to the reader message; after a read attempt the
            // results stay on screen.
            if (!this._cardRead)
            {
                ReaderAttachedMethod();
            }
            else
            {
                // After a read attempt, removal only resets the state and the instruction text,
                // and leaves the last results on screen.
                UpdateState(CardReaderStatus.Ready);
                UpdateCommentary(Language.GetText(p.co(1222190891), p.co(1222191049)));
            }
        }

        /// <summary>
        /// Opens Card Log
        /// </summary>
        private void btnCardLog_Click(object sender, EventArgs e)
        {
            // The log form is modal.
            Form f = new CardLogForm();
            // Opened centred on screen; the reader form waits until it closes.
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ShowDialog();      
        }
             
        /// <summary>
        /// Cross reference a driver card license with whats in RR, and update if necessary
        /// </summary>
        private void UpdateDriverLicenseIfRequired(SqlConnection sql, int lkMemberCode, CardDrivingLicenceInformation cdli)
        {
            // A card with no licence block, or one with a blank licence number, leaves the stored
            // licence unchanged.
            if (cdli == null)
            {
                return;
            }

            // A licence number made only of spaces counts as blank.
            if (cdli.DrivingLicenceNumber.Trim() == string.Empty)
            {
                // Info not valid - new card that has never been used for driving
                return;
            }

            string sqlstr;
            rrDbDataReader dr;

            string currentLicence = string.Empty;

            // Reads the first column of the first row for the member; no row leaves the value
            // empty, which counts as no stored licence.
            sqlstr = p.co(1222191114) + SqlFunc.SqlValue(lkMemberCode);
            dr = sql.Query(sqlstr);
            if (dr.Read())
            {
                currentLicence = dr.GetString(0);
            }
            // The reader is closed before the update runs on the same connection.
            dr.Close();

            // An existing stored licence is never overwritten; only an empty one is filled from
            // the card.
            if (currentLicence != string.Empty)
            {
                // RR already has info in the system. This will have put in place for a reason, so don't over-write
                return;
            }

            Console.WriteLine(cdli.DrivingLicenceNumber + p.co(1222191305) + ((int)cdli.DrivingLicenceIssuingNation.Val).ToString() + p.co(1222191305) + cdli.DrivingLicenceIssuingAuthority.Val);

            sqlstr = p.co(1222191327);
            sqlstr += p.co(1222191330);
            // Number and issuing authority are trimmed before they are written.
            sqlstr += p.co(1222191244) + SqlFunc.SqlValue(cdli.DrivingLicenceNumber.Trim());
            sqlstr += p.co(1222191250) + SqlFunc.SqlValue(cdli.DrivingLicenceIssuingAuthority.Val.Trim());
            // The nation is written as its numeric code.
            sqlstr += p.co(1222191285) + SqlFunc.SqlValue((int)cdli.DrivingLicenceIssuingNation.Val);
            sqlstr += p.co(1222195309) + SqlFunc.SqlValue(lkMemberCode);

            // The update is keyed by the member code and only runs when no licence was stored.
            sql.ExecuteNoReturn(sqlstr);
        }

        /// <summary>
        /// Reads a gen 2 driver card from the card reader, then processes its G1 portion like a gen 1 card.
        /// </summary>
        private void ReadGen2Card(byte[] payload)
        {
            bool priorToG1G2Update = true;

            string message;

            // Same setup as ReadDriverCard: the field lets the progress handler and the Closing
            // handler reach the connection.
            this._driverSmartCard = new DriverSmartCard(this._dhLink);
            this._driverSmartCard.BytesReadChanged += new EventHandler(OnBytesReadChanged);

            DriverIdentification driverIdentification = null;
            List<byte> completeDriverCardFile = new List<byte>();

            try
            {
                // Set before card access for the same reason as in ReadDriverCard, so a removal
                // keeps the results showing.
                this._cardRead = true;
                this._cardListener.Stop();

                ShowInfoPanel(Language.GetText(p.co(1222195194), p.co(1222195091)));
                this._driverSmartCard.CardConnect();

                CardIdentification cardIdentification;
                DriverCardHolderIdentification holderInformation;

                try
                {
                    // The header bytes from ReadCard start the image, followed by the G1 files and
                    // then the G2 files.
                    completeDriverCardFile.AddRange(payload);

                    ShowInfoPanel(Language.GetText(p.co(1222195122), p.co(1222194257)));

                    // Both application identifications are read up front, because the G1 and G2
                    // file lists are selected one after the other.
                    VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.DriverCardApplicationIdentification appInfoV2 = this._driverSmartCard.GetApplicationIdentificationG2();
                    DriverCardApplicationIdentification appInfo1 = this._driverSmartCard.GetApplicationIdentificationG1();

                    // The G2 list is selected first only to measure its size; the G1 list is
                    // selected last, so the first ReadCard below reads the G1 files.
                    this._driverSmartCard.GetDriverCardFileListG2(appInfoV2);
                    // The size reflects the G2 list just selected, before the G1 list replaces it.
                    int sizeofGen2File = this._driverSmartCard.GetDriverCardSize();

                    this._driverSmartCard.GetDriverCardFileListG1(appInfo1);
                    int sizeofGen1File = this._driverSmartCard.GetDriverCardSize() + 10; // Updates _dataSize

                    // The bar covers both passes, for example G2 20000 plus G1 15000 + 10 gives
                    // 35010.
                    this._pgbProgress.Maximum = sizeofGen2File + sizeofGen1File;

                    ShowInfoPanel(Language.GetText(p.co(1222194177), p.co(1222194234)));
                    // Identification is read while the G1 list is selected, and is used for the
                    // driver match below.
                    cardIdentification = this._driverSmartCard.GetCardIdentification();
                    holderInformation = this._driverSmartCard.GetDriverCardHolderIdentification();
                }
                catch (Exception err)
                {
                    throw err;
                }

                // With no matching driver, nothing more is read and nothing is saved.
                driverIdentification = AssociateDriver.GetCardDriverDetails(this._dhLink.SqlCon, cardIdentification, holderInformation);

                if (driverIdentification == null)
                {
                    this._driverSmartCard.Close();
                    ShowInfoPanel(Language.GetText(p.co(1222194429), p.co(1222194330)));
                    UpdateState(CardReaderStatus.Failed);
                    return;
                }

                string driversName = driverIdentification.FirstName + p.co(1222186210) + driverIdentification.Surname;

                UpdateLog(Language.GetText(p.co(1222194518), p.co(1222194544), driversName));

                if (driverIdentification.AssessmentRequired && !driverIdentification.AssessmentValid)
                {
                    UpdateLog(Language.GetText(p.co(1222194451), p.co(1222194632)));
                }

                if (driverIdentification.Prohibited == true)
                {
                    UpdateLog(Language.GetText(p.co(1222194678), p.co(1222194577)));
                }

                //add a space before reading the drivers remaining files
                UpdateLog(string.Empty);

                ShowInfoPanel(Language.GetText(p.co(1222195805), p.co(1222195836), driversName, tmSettings.ServiceProductName));

                // Started before the G1 pass so the elapsed time covers both passes.
                Stopwatch sw = Stopwatch.StartNew();
                TimeSpan time;

                try
                {
                    // The G1 pass uses the G1 list left selected above, with the same true
                    // argument as the Gen1 path.
                    completeDriverCardFile.AddRange(this._driverSmartCard.ReadCard(out time, true));

                    // Selects the G2 file list again, because the G1 list was left active for the
                    // first pass.
                    VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.DriverCardApplicationIdentification appInfoGen2 = this._driverSmartCard.GetApplicationIdentificationG2();
                    // The G2 file list has to be selected again on the card before the second
                    // pass.
                    this._driverSmartCard.GetDriverCardFileListG2(appInfoGen2);

                    byte[] bufferGen2 = new byte[0];
                    // The G2 pass passes false, unlike the G1 pass before it.
                    bufferGen2 = this._driverSmartCard.ReadCard(out time, false);
                    // The stopwatch replaces the per-pass time, so the logged seconds cover both
                    // passes.
                    time = sw.Elapsed;

                    // An empty G2 pass adds nothing, leaving the image as header plus G1 files.
                    if (bufferGen2.Length > 0)
                    {
                        completeDriverCardFile.AddRange(bufferGen2);
                    }

                }
                catch (Exception err)
                {
                    throw err;
                }

                DriverStatusCheck.PerformCheck(this._dhLink.SqlCon, driverIdentification);

                // The read time is taken in UTC after both passes finish.
                DateTime cardReadUtc = DateTime.Now.ToUniversalTime();
                DateTime otherArea1 = new DateTime(2000, 1, 1);
                DateTime otherArea2 = new DateTime(2000, 1, 1);


                // Built the same way as in ReadDriverCard, but the bytes are the combined header,
                // G1 and G2 data.
                DriverCardImage cardImage = new DriverCardImage(this._dhLink.SqlCon,
                                                                driverIdentification.LkRRID,
                                                                driverIdentification.LkMemberCode,
                                                                completeDriverCardFile.ToArray(),
                                                                TachoTypes.Image,
                                                                ClientSettings.AppVersion.ToString(),
                                                                TachoDataSources.CardReader,
                                                                cardReadUtc,
                                                                this._cardListener.ReaderName,
                                                                otherArea1,
                                                                otherArea2,
                                                                driverIdentification.lkSiteNo);

                UpdateLog(Language.GetText(p.co(1222195749), p.co(1222195932)));

                // Called while the card is still open, after the image has been built.
                this._driverSmartCard.writeLastCardDownload();

                this._driverSmartCard.Close();

                UpdateLog(Language.GetText(p.co(1222195850), p.co(1222195879), time.TotalSeconds.ToString()));

                UpdateLog(Language.GetText(p.co(1222196041), p.co(1222196070)));

                // The map is built from the combined image before saving, and stored after the
                // save assigns LkRecordId.
                CardEmployMap emp = UpdateEmployMap(cardImage);

                UpdateLog(Language.GetText(p.co(1222195973), p.co(1222196000)));
                cardImage.SaveToLocalDb();

                if (emp != null)
                {
                    emp.SaveToLocalDb(cardImage.LkRecordId);
                }

                if (this._cbCopyToFile.Checked)
                {
                    this._driverSmartCard.WriteToFile(completeDriverCardFile.ToArray());
                }
                UpdateLog(p.co(1222196168));

                UpdateLog(Language.GetText(p.co(1222196204), p.co(1222196101)));

                string sqlstr = p.co(1222196136);
                sqlstr += p.co(1222195279) + SqlFunc.SqlValue(cardImage.ReadFromSource);
                sqlstr += p.co(1222195309) + SqlFunc.SqlValue(driverIdentification.LkMemberCode);

                // Records the read time against the member, as in the Gen1 path.
                this._dhLink.SqlCon.ExecuteNoReturn(sqlstr);

                UpdateCommentary(Language.GetText(p.co(1222195314), p.co(1222195245)));
                // Forces the bar to 100 percent across the two-pass maximum.
                this.UpdateProgress(this._pgbProgress.Maximum);
                UpdateState(CardReaderStatus.Ready);

                // The combined image is split, and only its G1 part drives the licence check,
                // hours and ID panel.
                CombinedCard cbStuff = DriverCardImage.ParseDriverCombinedCard(completeDriverCardFile.ToArray());
                // Cast to the Gen1 DriverCard type so the hours and ID panels can use it as they
                // do for Gen1 cards.
                DriverCard driverCard = (DriverCard)cbStuff.G1Card;

                //check to see if we need to update DriverMemberLicense with licens holder details...
                UpdateDriverLicenseIfRequired(this._dhLink.SqlCon, driverIdentification.LkMemberCode, cbStuff.G1Card.CardDrivingLicenseInfo);

                // Unlike the Gen1 path, no expiry message is shown first; UpdateIDInformation
                // still shows the expired banner when it applies.
                UpdateDriverHours(driverCard);

                HideInfoPanel();

                UpdateIDInformation(driverIdentification, driverCard);
            }
            catch (Exception e)
            {
                // Reached by the rethrows and by any later error, including ones after the image
                // was saved.
                UpdateLog(e);

                message = Language.GetText(p.co(1222195427), p.co(1222195342));
                this.ShowInfoPanel(message);
                UpdateState(CardReaderStatus.Failed);

                if (priorToG1G2Update == true)
                {
                    tmMessage.LogError(e, p.co(1222195534));
                }
            }
            finally
            {
                // Detaches the progress handler and closes the connection on every path, including
                // the early return after a failed match.
                this._driverSmartCard.BytesReadChanged -= new EventHandler(OnBytesReadChanged);
                this._driverSmartCard.Close();
                this._cardRead = true;
            }
        }
        #endregion
    }
}
