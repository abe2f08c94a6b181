/*
 * Runs a modal kiosk sign-in window in which a driver types a name on an on-screen QWERTY keypad
 * and then confirms it. The constructor builds the controls, sets translated captions, stores the
 * connection link and company id, formats and colours the buttons, and then blocks in ShowDialog.
 * Every key handler edits lbl_Code.Text, which is the only place the typed name is held, and
 * AddLetter chooses upper or lower case for each letter. DriverName_Click writes an index row,
 * reads back its key, writes a log row that refers to that key, commits both rows together and
 * closes the window. Size and full-screen changes re-run a proportional layout that sizes and
 * centres the panel first, then places the top button, labels and keys from the panel's size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Controls;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.MessageBox;
using VelvoVex.SQL;
using static VelvoVex.ClientSettings;

namespace TM.SignIn
{
    /// <summary>
    /// Kiosk sign-in window: the driver types a name on the on-screen keyboard and confirms it with
    /// the Driver Name button. One confirmation writes a sign-in row and a log row that points to
    /// it.
    /// </summary>
    public class KioskLoginForm : FormSignInBase
    {
        /// <summary>
        /// These four strings serve two roles. InitializeComponent uses them as key captions, and
        /// the handlers append them to the entry. SPACE is also the character AddLetter compares
        /// against when it decides whether the next letter is a capital.
        /// </summary>
        private const string SPACE = " ";
        private const string HYPHEN = "-";
        private const string APOSTROPHE = "'";
        private const string FULL_STOP = ".";

        /// <summary>
        /// mLink is used only for its SqlCon value when DriverName_Click opens the connection.
        /// mCompsId is written unchanged into the lk_comps_id column of both the index row and the
        /// log row.
        /// </summary>
        private Linkage mLink;
        private long mCompsId;

        private VelvoVex.Controls.Button.rrButton btnDriverName;
        private VelvoVex.Controls.TextCtrl.rrLabelBase lblMessage;
        private VelvoVex.Controls.Button.rrButton btnQ;
        private VelvoVex.Controls.Button.rrButton btnW;
        private VelvoVex.Controls.Button.rrButton btnE;
        private VelvoVex.Controls.Button.rrButton btnY;
        private VelvoVex.Controls.Button.rrButton btnT;
        private VelvoVex.Controls.Button.rrButton btnR;
        private VelvoVex.Controls.Button.rrButton btnO;
        private VelvoVex.Controls.Button.rrButton btnI;
        private VelvoVex.Controls.Button.rrButton btnU;
        private VelvoVex.Controls.Button.rrButton btnP;
        private VelvoVex.Controls.Button.rrButton btnHyphen;
        private VelvoVex.Controls.Button.rrButton btnSpaceBar;
        private VelvoVex.Controls.Button.rrButton btnC;
        private VelvoVex.Controls.Button.rrButton btnBackSpace;
        private VelvoVex.Controls.Button.rrButton btnFullStop;
        private VelvoVex.Controls.Button.rrButton btnB;
        private VelvoVex.Controls.Button.rrButton btnX;
        private VelvoVex.Controls.Button.rrButton btnV;
        private VelvoVex.Controls.Button.rrButton btnN;
        private VelvoVex.Controls.Button.rrButton btnZ;
        private VelvoVex.Controls.Button.rrButton btnM;
        private VelvoVex.Controls.Button.rrButton btnD;
        private VelvoVex.Controls.Button.rrButton btnApostrophe;
        private VelvoVex.Controls.Button.rrButton btnL;
        private VelvoVex.Controls.Button.rrButton btnK;
        private VelvoVex.Controls.Button.rrButton btnG;
        private VelvoVex.Controls.Button.rrButton btnS;
        private VelvoVex.Controls.Button.rrButton btnF;
        private VelvoVex.Controls.Button.rrButton btnH;
        private VelvoVex.Controls.Button.rrButton btnA;
        private VelvoVex.Controls.Button.rrButton btnJ;
        private VelvoVex.Controls.Button.rrButton mbtn_Close;
        private System.Windows.Forms.Panel mPnlMenu;
        private System.Windows.Forms.Panel mPnl_TopButtons;
        private VelvoVex.Controls.TextCtrl.rrLabelBase lblBorder;
        /// <summary>
        /// The Text of lbl_Code is the buffer for the typed name. The letter and punctuation
        /// handlers append to it, ONBACK_Click trims it, AddLetter inspects its last character, and
        /// DriverName_Click checks it for empty before escaping and inserting it.
        /// </summary>
        private VelvoVex.Controls.TextCtrl.rrLabelBase lbl_Code;
        private VelvoVex.Controls.TextCtrl.rrLabelBase lbl_Cour;
        private System.ComponentModel.Container components;

        /// <summary>
        /// AddLetter checks isCaps before autoFirstLetterCaps, so when isCaps is true it overrides
        /// the automatic capital. autoFirstLetterCaps starts true, so by default the first letter
        /// and each letter after a space are capitals.
        /// </summary>
        private bool isCaps;
        private bool autoFirstLetterCaps = true;

        /// <summary>
        /// Both values are percentages. The panel width is a percentage of the client width, and
        /// the panel height is a percentage of the panel width rather than of the client height.
        /// </summary>
        private float mNumberPanelWidth = 85f;
        private float mNumberPanelHeight = 59f;
        /// <summary>
        /// SetNumberButtonSize applies these two pixel floors together, so the clamp replaces the
        /// proportional height as well as the width. Example: 664 * 59 / 100 = 391.76, so the floor
        /// of 392 keeps very nearly the normal aspect ratio.
        /// </summary>
        private int MIN_BUTTON_PNL_WIDTH = 664;
        private int MIN_BUTTON_PNL_HEIGHT = 392;
        /// <summary>
        /// All of the following values are percentages. mButtonSectionHeight and mTopButtonWidth
        /// are taken of the client area, and mButtonSizePercentage of the top section height. The
        /// rest are taken of the keypad panel's width or height. mBtnSectionHeight sets the top of
        /// the first key row.
        /// </summary>
        private float mButtonSectionHeight = 9.836f;
        private float mButtonSizePercentage = 55.556f;
        private float mTopButtonWidth = 16.667f;
        private float mBtnSectionHeight = 40.816f;
        private float mBtnSectionWidth = 7.229f;
        private float mBtnSectionGap = 1.205f;
        private float mSpaceBarWidth = 53.012f;
        private float mCrdSectionHeight = 8.163f;
        private float mCrdSectionMargin = 6.122f;
        private float mCrdTop = 16.327f;
        private float mKeyPadWidth = 63.554f;
        private float mCrdBorderHeight = 6.122f;
        private float mDriverNameTop = 26.531f;
        private float mDriverNameWidth = 26.506f;
        private float mDriverNameHeight = 10.204f;

        /// <summary>
        /// The constructor shows the form modally, so `new KioskLoginForm(...)` does not return
        /// until the window has closed. Any setup must therefore happen before ShowDialog.
        /// </summary>
        public KioskLoginForm(Linkage link, FormLoadInfo forminfo, long lk_comps_id) : base()
        {
            // The controls must exist before SetText assigns their translated captions. SetText
            // overwrites the design-time texts for the Close, border, backspace and Driver Name
            // controls.
            InitializeComponent();
            SetText();

            // mLink and mCompsId are stored here, before the dialog opens. DriverName_Click
            // depends on both and can only run once the dialog is showing.
            mLink = link;
            mCompsId = lk_comps_id;

            // forminfo is used only in this call, and the form keeps no reference to it.
            FormatForm(forminfo);
            // This runs after FormatForm, so the button colours from DisplaySettings replace both
            // the designer colours and anything FormatForm applied to these buttons.
            TMCardLogin_Load();

            // The title comes from settings and replaces the title assigned in
            // InitializeComponent.
            this.Text = TM.Settings.tmSettings.ServiceProductName;

            // This call blocks until Close is called from Close_Click or from either path of
            // DriverName_Click.
            ShowDialog();
        }

        #region " Windows Form Designer generated code "

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here. The base class then disposes the
            // controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private void InitializeComponent()
        {
            this.btnDriverName = new VelvoVex.Controls.Button.rrButton();
            this.btnQ = new VelvoVex.Controls.Button.rrButton();
            this.lblMessage = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.btnW = new VelvoVex.Controls.Button.rrButton();
            this.btnE = new VelvoVex.Controls.Button.rrButton();
            this.btnY = new VelvoVex.Controls.Button.rrButton();
            this.btnT = new VelvoVex.Controls.Button.rrButton();
            this.btnR = new VelvoVex.Controls.Button.rrButton();
            this.btnO = new VelvoVex.Controls.Button.rrButton();
            this.btnI = new VelvoVex.Controls.Button.rrButton();
            this.btnU = new VelvoVex.Controls.Button.rrButton();
            this.btnP = new VelvoVex.Controls.Button.rrButton();
            this.btnHyphen = new VelvoVex.Controls.Button.rrButton();
            this.mPnlMenu = new System.Windows.Forms.Panel();
            this.lbl_Cour = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.lbl_Code = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.btnA = new VelvoVex.Controls.Button.rrButton();
            this.btnS = new VelvoVex.Controls.Button.rrButton();
            this.btnD = new VelvoVex.Controls.Button.rrButton();
            this.btnF = new VelvoVex.Controls.Button.rrButton();
            this.btnG = new VelvoVex.Controls.Button.rrButton();
            this.btnH = new VelvoVex.Controls.Button.rrButton();
            this.btnJ = new VelvoVex.Controls.Button.rrButton();
            this.btnK = new VelvoVex.Controls.Button.rrButton();
            this.btnL = new VelvoVex.Controls.Button.rrButton();
            this.btnApostrophe = new VelvoVex.Controls.Button.rrButton();
            this.btnZ = new VelvoVex.Controls.Button.rrButton();
            this.btnX = new VelvoVex.Controls.Button.rrButton();
            this.btnC = new VelvoVex.Controls.Button.rrButton();
            this.btnV = new VelvoVex.Controls.Button.rrButton();
            this.btnB = new VelvoVex.Controls.Button.rrButton();
            this.btnN = new VelvoVex.Controls.Button.rrButton();
            this.btnM = new VelvoVex.Controls.Button.rrButton();
            this.btnFullStop = new VelvoVex.Controls.Button.rrButton();
            this.btnBackSpace = new VelvoVex.Controls.Button.rrButton();
            this.btnSpaceBar = new VelvoVex.Controls.Button.rrButton();
            this.lblBorder = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.mbtn_Close = new VelvoVex.Controls.Button.rrButton();
            this.mPnl_TopButtons = new System.Windows.Forms.Panel();
            this.mPnlMenu.SuspendLayout();
            this.mPnl_TopButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDriverName
            // 
            this.btnDriverName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDriverName.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnDriverName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDriverName.FlatAppearance.BorderSize = 0;
            this.btnDriverName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDriverName.Font = new System.Drawing.Font("Verdana", 8.6f, System.Drawing.FontStyle.Bold);
            this.btnDriverName.FontAutoSize = true;
            this.btnDriverName.FontAutoSizePercentage = 20f;
            this.btnDriverName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnDriverName.Location = new System.Drawing.Point(293, 112);
            this.btnDriverName.Name = "KioskLoginForm_btnDriverName";
            this.btnDriverName.Size = new System.Drawing.Size(211, 43);
            this.btnDriverName.StGeorge = false;
            this.btnDriverName.TabIndex = 2;
            this.btnDriverName.Text = "Driver Name";
            this.btnDriverName.UseDefaultScheme = false;
            this.btnDriverName.UseVisualStyleBackColor = false;
            this.btnDriverName.Click += new System.EventHandler(this.DriverName_Click);
            // 
            // btnQ
            // 
            this.btnQ.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnQ.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnQ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQ.FlatAppearance.BorderSize = 0;
            this.btnQ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQ.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnQ.FontAutoSize = true;
            this.btnQ.FontAutoSizePercentage = 20.833f;
            this.btnQ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnQ.Location = new System.Drawing.Point(19, 172);
            this.btnQ.Name = "btnQ";
            this.btnQ.Size = new System.Drawing.Size(58, 52);
            this.btnQ.StGeorge = false;
            this.btnQ.TabIndex = 3;
            this.btnQ.Text = "Q";
            this.btnQ.UseDefaultScheme = false;
            this.btnQ.UseVisualStyleBackColor = false;
            this.btnQ.Click += new System.EventHandler(this.Click_Q);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.lblMessage.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblMessage.Font = new System.Drawing.Font("Verdana", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblMessage.Location = new System.Drawing.Point(10, 13);
            this.lblMessage.Name = "label1";
            this.lblMessage.Size = new System.Drawing.Size(780, 34);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Select New Item";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnW
            // 
            this.btnW.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnW.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnW.FlatAppearance.BorderSize = 0;
            this.btnW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnW.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnW.FontAutoSize = true;
            this.btnW.FontAutoSizePercentage = 20.833f;
            this.btnW.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnW.Location = new System.Drawing.Point(86, 172);
            this.btnW.Name = "btnW";
            this.btnW.Size = new System.Drawing.Size(58, 52);
            this.btnW.StGeorge = false;
            this.btnW.TabIndex = 4;
            this.btnW.Text = "W";
            this.btnW.UseDefaultScheme = false;
            this.btnW.UseVisualStyleBackColor = false;
            this.btnW.Click += new System.EventHandler(this.Click_W);
            // 
            // btnE
            // 
            this.btnE.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnE.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnE.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnE.FlatAppearance.BorderSize = 0;
            this.btnE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnE.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnE.FontAutoSize = true;
            this.btnE.FontAutoSizePercentage = 20.833f;
            this.btnE.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnE.Location = new System.Drawing.Point(154, 172);
            this.btnE.Name = "btnE";
            this.btnE.Size = new System.Drawing.Size(57, 52);
            this.btnE.StGeorge = false;
            this.btnE.TabIndex = 5;
            this.btnE.Text = "E";
            this.btnE.UseDefaultScheme = false;
            this.btnE.UseVisualStyleBackColor = false;
            this.btnE.Click += new System.EventHandler(this.Click_E);
            // 
            // btnY
            // 
            this.btnY.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnY.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnY.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnY.FlatAppearance.BorderSize = 0;
            this.btnY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnY.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnY.FontAutoSize = true;
            this.btnY.FontAutoSizePercentage = 20.833f;
            this.btnY.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnY.Location = new System.Drawing.Point(355, 172);
            this.btnY.Name = "btnY";
            this.btnY.Size = new System.Drawing.Size(58, 52);
            this.btnY.StGeorge = false;
            this.btnY.TabIndex = 8;
            this.btnY.Text = "Y";
            this.btnY.UseDefaultScheme = false;
            this.btnY.UseVisualStyleBackColor = false;
            this.btnY.Click += new System.EventHandler(this.Click_Y);
            // 
            // btnT
            // 
            this.btnT.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnT.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnT.FlatAppearance.BorderSize = 0;
            this.btnT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnT.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnT.FontAutoSize = true;
            this.btnT.FontAutoSizePercentage = 20.833f;
            this.btnT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnT.Location = new System.Drawing.Point(288, 172);
            this.btnT.Name = "btnT";
            this.btnT.Size = new System.Drawing.Size(58, 52);
            this.btnT.StGeorge = false;
            this.btnT.TabIndex = 7;
            this.btnT.Text = "T";
            this.btnT.UseDefaultScheme = false;
            this.btnT.UseVisualStyleBackColor = false;
            this.btnT.Click += new System.EventHandler(this.Click_T);
            // 
            // btnR
            // 
            this.btnR.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnR.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnR.FlatAppearance.BorderSize = 0;
            this.btnR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnR.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnR.FontAutoSize = true;
            this.btnR.FontAutoSizePercentage = 20.833f;
            this.btnR.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnR.Location = new System.Drawing.Point(221, 172);
            this.btnR.Name = "btnR";
            this.btnR.Size = new System.Drawing.Size(57, 52);
            this.btnR.StGeorge = false;
            this.btnR.TabIndex = 6;
            this.btnR.Text = "R";
            this.btnR.UseDefaultScheme = false;
            this.btnR.UseVisualStyleBackColor = false;
            this.btnR.Click += new System.EventHandler(this.Click_R);
            // 
            // btnO
            // 
            this.btnO.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnO.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnO.FlatAppearance.BorderSize = 0;
            this.btnO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnO.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnO.FontAutoSize = true;
            this.btnO.FontAutoSizePercentage = 20.833f;
            this.btnO.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnO.Location = new System.Drawing.Point(557, 172);
            this.btnO.Name = "btnO";
            this.btnO.Size = new System.Drawing.Size(57, 52);
            this.btnO.StGeorge = false;
            this.btnO.TabIndex = 11;
            this.btnO.Text = "O";
            this.btnO.UseDefaultScheme = false;
            this.btnO.UseVisualStyleBackColor = false;
            this.btnO.Click += new System.EventHandler(this.Click_O);
            // 
            // btnI
            // 
            this.btnI.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnI.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnI.FlatAppearance.BorderSize = 0;
            this.btnI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnI.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnI.FontAutoSize = true;
            this.btnI.FontAutoSizePercentage = 20.833f;
            this.btnI.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnI.Location = new System.Drawing.Point(490, 172);
            this.btnI.Name = "btnI";
            this.btnI.Size = new System.Drawing.Size(57, 52);
            this.btnI.StGeorge = false;
            this.btnI.TabIndex = 10;
            this.btnI.Text = "I";
            this.btnI.UseDefaultScheme = false;
            this.btnI.UseVisualStyleBackColor = false;
            this.btnI.Click += new System.EventHandler(this.Click_I);
            // 
            // btnU
            // 
            this.btnU.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnU.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnU.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnU.FlatAppearance.BorderSize = 0;
            this.btnU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnU.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnU.FontAutoSize = true;
            this.btnU.FontAutoSizePercentage = 20.833f;
            this.btnU.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnU.Location = new System.Drawing.Point(422, 172);
            this.btnU.Name = "btnU";
            this.btnU.Size = new System.Drawing.Size(58, 52);
            this.btnU.StGeorge = false;
            this.btnU.TabIndex = 9;
            this.btnU.Text = "U";
            this.btnU.UseDefaultScheme = false;
            this.btnU.UseVisualStyleBackColor = false;
            this.btnU.Click += new System.EventHandler(this.Click_U);
            // 
            // btnP
            // 
            this.btnP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnP.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnP.FlatAppearance.BorderSize = 0;
            this.btnP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnP.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnP.FontAutoSize = true;
            this.btnP.FontAutoSizePercentage = 20.833f;
            this.btnP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnP.Location = new System.Drawing.Point(624, 172);
            this.btnP.Name = "btnP";
            this.btnP.Size = new System.Drawing.Size(58, 52);
            this.btnP.StGeorge = false;
            this.btnP.TabIndex = 14;
            this.btnP.Text = "P";
            this.btnP.UseDefaultScheme = false;
            this.btnP.UseVisualStyleBackColor = false;
            this.btnP.Click += new System.EventHandler(this.Click_P);
            // 
            // btnHyphen
            // 
            this.btnHyphen.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnHyphen.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnHyphen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHyphen.FlatAppearance.BorderSize = 0;
            this.btnHyphen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHyphen.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnHyphen.FontAutoSize = true;
            this.btnHyphen.FontAutoSizePercentage = 20.833f;
            this.btnHyphen.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnHyphen.Location = new System.Drawing.Point(691, 172);
            this.btnHyphen.Name = "btnHyphen";
            this.btnHyphen.Size = new System.Drawing.Size(58, 52);
            this.btnHyphen.StGeorge = false;
            this.btnHyphen.TabIndex = 13;
            this.btnHyphen.Text = HYPHEN;
            this.btnHyphen.UseDefaultScheme = false;
            this.btnHyphen.UseVisualStyleBackColor = false;
            this.btnHyphen.Click += new System.EventHandler(this.Click_Hyphen);
            // 
            // mPnlMenu
            // 
            this.mPnlMenu.Controls.Add(this.lbl_Cour);
            this.mPnlMenu.Controls.Add(this.lbl_Code);
            this.mPnlMenu.Controls.Add(this.btnE);
            this.mPnlMenu.Controls.Add(this.btnDriverName);
            this.mPnlMenu.Controls.Add(this.lblMessage);
            this.mPnlMenu.Controls.Add(this.btnP);
            this.mPnlMenu.Controls.Add(this.btnHyphen);
            this.mPnlMenu.Controls.Add(this.btnO);
            this.mPnlMenu.Controls.Add(this.btnI);
            this.mPnlMenu.Controls.Add(this.btnT);
            this.mPnlMenu.Controls.Add(this.btnW);
            this.mPnlMenu.Controls.Add(this.btnR);
            this.mPnlMenu.Controls.Add(this.btnY);
            this.mPnlMenu.Controls.Add(this.btnQ);
            this.mPnlMenu.Controls.Add(this.btnU);
            this.mPnlMenu.Controls.Add(this.btnA);
            this.mPnlMenu.Controls.Add(this.btnS);
            this.mPnlMenu.Controls.Add(this.btnD);
            this.mPnlMenu.Controls.Add(this.btnF);
            this.mPnlMenu.Controls.Add(this.btnG);
            this.mPnlMenu.Controls.Add(this.btnH);
            this.mPnlMenu.Controls.Add(this.btnJ);
            this.mPnlMenu.Controls.Add(this.btnK);
            this.mPnlMenu.Controls.Add(this.btnL);
            this.mPnlMenu.Controls.Add(this.btnApostrophe);
            this.mPnlMenu.Controls.Add(this.btnZ);
            this.mPnlMenu.Controls.Add(this.btnX);
            this.mPnlMenu.Controls.Add(this.btnC);
            this.mPnlMenu.Controls.Add(this.btnV);
            this.mPnlMenu.Controls.Add(this.btnB);
            this.mPnlMenu.Controls.Add(this.btnN);
            this.mPnlMenu.Controls.Add(this.btnM);
            this.mPnlMenu.Controls.Add(this.btnFullStop);
            this.mPnlMenu.Controls.Add(this.btnBackSpace);
            this.mPnlMenu.Controls.Add(this.btnSpaceBar);
            this.mPnlMenu.Location = new System.Drawing.Point(38, 52);
            this.mPnlMenu.Name = "KioskLoginForm_mPnlMenu";
            this.mPnlMenu.Size = new System.Drawing.Size(797, 422);
            this.mPnlMenu.TabIndex = 15;
            this.mPnlMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.KioskLoginForm_PaintMenu);
            //
            //lbl_Cour
            //
            this.lbl_Cour.Border = true;
            this.lbl_Cour.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lbl_Cour.Font = new System.Drawing.Font("Verdana", 13f, System.Drawing.FontStyle.Bold);
            this.lbl_Cour.FontAutoSize = true;
            this.lbl_Cour.FontAutoSizePercentage = 50f;
            this.lbl_Cour.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Cour.Location = new System.Drawing.Point(355, 83);
            this.lbl_Cour.Name = "KioskLoginForm_lbl_Cour";
            this.lbl_Cour.Size = new System.Drawing.Size(298, 26);
            this.lbl_Cour.TabIndex = 36;
            this.lbl_Cour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //lbl_Code
            //
            this.lbl_Code.Border = true;
            this.lbl_Code.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lbl_Code.Font = new System.Drawing.Font("Verdana", 13f, System.Drawing.FontStyle.Bold);
            this.lbl_Code.FontAutoSize = true;
            this.lbl_Code.FontAutoSizePercentage = 50f;
            this.lbl_Code.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Code.Location = new System.Drawing.Point(355, 54);
            this.lbl_Code.Name = "KioskLoginForm_lbl_Code";
            this.lbl_Code.Size = new System.Drawing.Size(298, 26);
            this.lbl_Code.TabIndex = 15;
            this.lbl_Code.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //btnA
            //
            this.btnA.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnA.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnA.FlatAppearance.BorderSize = 0;
            this.btnA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnA.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnA.FontAutoSize = true;
            this.btnA.FontAutoSizePercentage = 20.833f;
            this.btnA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnA.Location = new System.Drawing.Point(58, 233);
            this.btnA.Name = "btnA";
            this.btnA.Size = new System.Drawing.Size(57, 51);
            this.btnA.StGeorge = false;
            this.btnA.TabIndex = 16;
            this.btnA.Text = "A";
            this.btnA.UseDefaultScheme = false;
            this.btnA.UseVisualStyleBackColor = false;
            this.btnA.Click += new System.EventHandler(this.Click_A);
            //
            //btnS
            //
            this.btnS.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnS.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnS.FlatAppearance.BorderSize = 0;
            this.btnS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnS.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnS.FontAutoSize = true;
            this.btnS.FontAutoSizePercentage = 20.833f;
            this.btnS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnS.Location = new System.Drawing.Point(125, 233);
            this.btnS.Name = "btnS";
            this.btnS.Size = new System.Drawing.Size(57, 51);
            this.btnS.StGeorge = false;
            this.btnS.TabIndex = 17;
            this.btnS.Text = "S";
            this.btnS.UseDefaultScheme = false;
            this.btnS.UseVisualStyleBackColor = false;
            this.btnS.Click += new System.EventHandler(this.Click_S);
            //
            //btnD
            //
            this.btnD.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnD.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnD.FlatAppearance.BorderSize = 0;
            this.btnD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnD.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnD.FontAutoSize = true;
            this.btnD.FontAutoSizePercentage = 20.833f;
            this.btnD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnD.Location = new System.Drawing.Point(192, 233);
            this.btnD.Name = "btnD";
            this.btnD.Size = new System.Drawing.Size(58, 51);
            this.btnD.StGeorge = false;
            this.btnD.TabIndex = 18;
            this.btnD.Text = "D";
            this.btnD.UseDefaultScheme = false;
            this.btnD.UseVisualStyleBackColor = false;
            this.btnD.Click += new System.EventHandler(this.Click_D);
            //
            //btnF
            //
            this.btnF.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnF.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnF.FlatAppearance.BorderSize = 0;
            this.btnF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnF.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnF.FontAutoSize = true;
            this.btnF.FontAutoSizePercentage = 20.833f;
            this.btnF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnF.Location = new System.Drawing.Point(259, 233);
            this.btnF.Name = "btnF";
            this.btnF.Size = new System.Drawing.Size(58, 51);
            this.btnF.StGeorge = false;
            this.btnF.TabIndex = 19;
            this.btnF.Text = "F";
            this.btnF.UseDefaultScheme = false;
            this.btnF.UseVisualStyleBackColor = false;
            this.btnF.Click += new System.EventHandler(this.Click_F);
            //
            //btnG
            //
            this.btnG.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnG.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnG.FlatAppearance.BorderSize = 0;
            this.btnG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnG.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnG.FontAutoSize = true;
            this.btnG.FontAutoSizePercentage = 20.833f;
            this.btnG.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnG.Location = new System.Drawing.Point(326, 233);
            this.btnG.Name = "btnG";
            this.btnG.Size = new System.Drawing.Size(58, 51);
            this.btnG.StGeorge = false;
            this.btnG.TabIndex = 20;
            this.btnG.Text = "G";
            this.btnG.UseDefaultScheme = false;
            this.btnG.UseVisualStyleBackColor = false;
            this.btnG.Click += new System.EventHandler(this.Click_G);
            //
            //btnH
            //
            this.btnH.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnH.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnH.FlatAppearance.BorderSize = 0;
            this.btnH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnH.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnH.FontAutoSize = true;
            this.btnH.FontAutoSizePercentage = 20.833f;
            this.btnH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnH.Location = new System.Drawing.Point(394, 233);
            this.btnH.Name = "btnH";
            this.btnH.Size = new System.Drawing.Size(57, 51);
            this.btnH.StGeorge = false;
            this.btnH.TabIndex = 21;
            this.btnH.Text = "H";
            this.btnH.UseDefaultScheme = false;
            this.btnH.UseVisualStyleBackColor = false;
            this.btnH.Click += new System.EventHandler(this.Click_H);
            //
            //btnJ
            //
            this.btnJ.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnJ.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJ.FlatAppearance.BorderSize = 0;
            this.btnJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJ.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnJ.FontAutoSize = true;
            this.btnJ.FontAutoSizePercentage = 20.833f;
            this.btnJ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnJ.Location = new System.Drawing.Point(461, 233);
            this.btnJ.Name = "btnJ";
            this.btnJ.Size = new System.Drawing.Size(57, 51);
            this.btnJ.StGeorge = false;
            this.btnJ.TabIndex = 22;
            this.btnJ.Text = "J";
            this.btnJ.UseDefaultScheme = false;
            this.btnJ.UseVisualStyleBackColor = false;
            this.btnJ.Click += new System.EventHandler(this.Click_J);
            //
            //btnK
            //
            this.btnK.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnK.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnK.FlatAppearance.BorderSize = 0;
            this.btnK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnK.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnK.FontAutoSize = true;
            this.btnK.FontAutoSizePercentage = 20.833f;
            this.btnK.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnK.Location = new System.Drawing.Point(528, 233);
            this.btnK.Name = "btnK";
            this.btnK.Size = new System.Drawing.Size(58, 51);
            this.btnK.StGeorge = false;
            this.btnK.TabIndex = 23;
            this.btnK.Text = "K";
            this.btnK.UseDefaultScheme = false;
            this.btnK.UseVisualStyleBackColor = false;
            this.btnK.Click += new System.EventHandler(this.Click_K);
            //
            //btnL
            //
            this.btnL.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnL.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnL.FlatAppearance.BorderSize = 0;
            this.btnL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnL.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnL.FontAutoSize = true;
            this.btnL.FontAutoSizePercentage = 20.833f;
            this.btnL.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnL.Location = new System.Drawing.Point(595, 233);
            this.btnL.Name = "btnL";
            this.btnL.Size = new System.Drawing.Size(58, 51);
            this.btnL.StGeorge = false;
            this.btnL.TabIndex = 24;
            this.btnL.Text = "L";
            this.btnL.UseDefaultScheme = false;
            this.btnL.UseVisualStyleBackColor = false;
            this.btnL.Click += new System.EventHandler(this.Click_L);
            //
            //btnApostrophe
            //
            this.btnApostrophe.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnApostrophe.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnApostrophe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnApostrophe.FlatAppearance.BorderSize = 0;
            this.btnApostrophe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApostrophe.Font = new System.Drawing.Font("Verdana", 10.62483f, System.Drawing.FontStyle.Bold);
            this.btnApostrophe.FontAutoSize = true;
            this.btnApostrophe.FontAutoSizePercentage = 20.833f;
            this.btnApostrophe.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnApostrophe.Location = new System.Drawing.Point(662, 233);
            this.btnApostrophe.Name = "btnApostrophe";
            this.btnApostrophe.Size = new System.Drawing.Size(58, 51);
            this.btnApostrophe.StGeorge = false;
            this.btnApostrophe.TabIndex = 25;
            this.btnApostrophe.Text = APOSTROPHE;
            this.btnApostrophe.UseDefaultScheme = false;
            this.btnApostrophe.UseVisualStyleBackColor = false;
            this.btnApostrophe.Click += new System.EventHandler(this.Click_Apostrophe);
            //
            //btnZ
            //
            this.btnZ.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnZ.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZ.FlatAppearance.BorderSize = 0;
            this.btnZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZ.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnZ.FontAutoSize = true;
            this.btnZ.FontAutoSizePercentage = 20.833f;
            this.btnZ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnZ.Location = new System.Drawing.Point(86, 293);
            this.btnZ.Name = "btnZ";
            this.btnZ.Size = new System.Drawing.Size(58, 52);
            this.btnZ.StGeorge = false;
            this.btnZ.TabIndex = 26;
            this.btnZ.Text = "Z";
            this.btnZ.UseDefaultScheme = false;
            this.btnZ.UseVisualStyleBackColor = false;
            this.btnZ.Click += new System.EventHandler(this.Click_Z);
            //
            //btnX
            //
            this.btnX.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnX.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnX.FlatAppearance.BorderSize = 0;
            this.btnX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnX.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnX.FontAutoSize = true;
            this.btnX.FontAutoSizePercentage = 20.833f;
            this.btnX.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnX.Location = new System.Drawing.Point(154, 293);
            this.btnX.Name = "btnX";
            this.btnX.Size = new System.Drawing.Size(57, 52);
            this.btnX.StGeorge = false;
            this.btnX.TabIndex = 27;
            this.btnX.Text = "X";
            this.btnX.UseDefaultScheme = false;
            this.btnX.UseVisualStyleBackColor = false;
            this.btnX.Click += new System.EventHandler(this.Click_X);
            //
            //btnC
            //
            this.btnC.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnC.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnC.FlatAppearance.BorderSize = 0;
            this.btnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnC.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnC.FontAutoSize = true;
            this.btnC.FontAutoSizePercentage = 20.833f;
            this.btnC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnC.Location = new System.Drawing.Point(221, 293);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(57, 52);
            this.btnC.StGeorge = false;
            this.btnC.TabIndex = 28;
            this.btnC.Text = "C";
            this.btnC.UseDefaultScheme = false;
            this.btnC.UseVisualStyleBackColor = false;
            this.btnC.Click += new System.EventHandler(this.Click_C);
            //
            //btnV
            //
            this.btnV.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnV.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnV.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnV.FlatAppearance.BorderSize = 0;
            this.btnV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnV.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnV.FontAutoSize = true;
            this.btnV.FontAutoSizePercentage = 20.833f;
            this.btnV.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnV.Location = new System.Drawing.Point(288, 293);
            this.btnV.Name = "btnV";
            this.btnV.Size = new System.Drawing.Size(58, 52);
            this.btnV.StGeorge = false;
            this.btnV.TabIndex = 29;
            this.btnV.Text = "V";
            this.btnV.UseDefaultScheme = false;
            this.btnV.UseVisualStyleBackColor = false;
            this.btnV.Click += new System.EventHandler(this.Click_V);
            //
            //btnB
            //
            this.btnB.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnB.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnB.FlatAppearance.BorderSize = 0;
            this.btnB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnB.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnB.FontAutoSize = true;
            this.btnB.FontAutoSizePercentage = 20.833f;
            this.btnB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnB.Location = new System.Drawing.Point(355, 293);
            this.btnB.Name = "btnB";
            this.btnB.Size = new System.Drawing.Size(58, 52);
            this.btnB.StGeorge = false;
            this.btnB.TabIndex = 30;
            this.btnB.Text = "B";
            this.btnB.UseDefaultScheme = false;
            this.btnB.UseVisualStyleBackColor = false;
            this.btnB.Click += new System.EventHandler(this.Click_B);
            //
            //btnN
            //
            this.btnN.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnN.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnN.FlatAppearance.BorderSize = 0;
            this.btnN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnN.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnN.FontAutoSize = true;
            this.btnN.FontAutoSizePercentage = 20.833f;
            this.btnN.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnN.Location = new System.Drawing.Point(422, 293);
            this.btnN.Name = "btnN";
            this.btnN.Size = new System.Drawing.Size(58, 52);
            this.btnN.StGeorge = false;
            this.btnN.TabIndex = 31;
            this.btnN.Text = "N";
            this.btnN.UseDefaultScheme = false;
            this.btnN.UseVisualStyleBackColor = false;
            this.btnN.Click += new System.EventHandler(this.Click_N);
            //
            //btnM
            //
            this.btnM.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnM.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnM.FlatAppearance.BorderSize = 0;
            this.btnM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnM.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnM.FontAutoSize = true;
            this.btnM.FontAutoSizePercentage = 20.833f;
            this.btnM.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnM.Location = new System.Drawing.Point(490, 293);
            this.btnM.Name = "btnM";
            this.btnM.Size = new System.Drawing.Size(57, 52);
            this.btnM.StGeorge = false;
            this.btnM.TabIndex = 32;
            this.btnM.Text = "M";
            this.btnM.UseDefaultScheme = false;
            this.btnM.UseVisualStyleBackColor = false;
            this.btnM.Click += new System.EventHandler(this.Click_M);
            //
            //btnFullStop
            //
            this.btnFullStop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnFullStop.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnFullStop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFullStop.FlatAppearance.BorderSize = 0;
            this.btnFullStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFullStop.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnFullStop.FontAutoSize = true;
            this.btnFullStop.FontAutoSizePercentage = 20.833f;
            this.btnFullStop.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnFullStop.Location = new System.Drawing.Point(557, 293);
            this.btnFullStop.Name = "btnFullStop";
            this.btnFullStop.Size = new System.Drawing.Size(57, 52);
            this.btnFullStop.StGeorge = false;
            this.btnFullStop.TabIndex = 33;
            this.btnFullStop.Text = FULL_STOP;
            this.btnFullStop.UseDefaultScheme = false;
            this.btnFullStop.UseVisualStyleBackColor = false;
            this.btnFullStop.Click += new System.EventHandler(this.Click_FullStop);
            //
            //btnBackSpace
            //
            this.btnBackSpace.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnBackSpace.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnBackSpace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackSpace.FlatAppearance.BorderSize = 0;
            this.btnBackSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackSpace.Font = new System.Drawing.Font("Verdana", 10.83316f, System.Drawing.FontStyle.Bold);
            this.btnBackSpace.FontAutoSize = true;
            this.btnBackSpace.FontAutoSizePercentage = 20.833f;
            this.btnBackSpace.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnBackSpace.Location = new System.Drawing.Point(624, 293);
            this.btnBackSpace.Name = "btnBackSpace";
            this.btnBackSpace.Size = new System.Drawing.Size(58, 52);
            this.btnBackSpace.StGeorge = false;
            this.btnBackSpace.TabIndex = 34;
            this.btnBackSpace.Text = "   " + "ß";
            this.btnBackSpace.UseDefaultScheme = false;
            this.btnBackSpace.UseVisualStyleBackColor = false;
            this.btnBackSpace.Click += new System.EventHandler(this.ONBACK_Click);
            //
            //btnSpaceBar
            //
            this.btnSpaceBar.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSpaceBar.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnSpaceBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSpaceBar.FlatAppearance.BorderSize = 0;
            this.btnSpaceBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSpaceBar.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSpaceBar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnSpaceBar.Location = new System.Drawing.Point(173, 353);
            this.btnSpaceBar.Name = "KioskLoginForm_btnSpaceBar";
            this.btnSpaceBar.Size = new System.Drawing.Size(422, 52);
            this.btnSpaceBar.StGeorge = false;
            this.btnSpaceBar.TabIndex = 35;
            this.btnSpaceBar.UseDefaultScheme = false;
            this.btnSpaceBar.UseVisualStyleBackColor = false;
            this.btnSpaceBar.Click += new System.EventHandler(this.ONSpace_Click);
            //
            //lblBorder
            //
            this.lblBorder.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.lblBorder.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblBorder.Font = new System.Drawing.Font("Courier New", 12f, System.Drawing.FontStyle.Bold);
            this.lblBorder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBorder.Location = new System.Drawing.Point(120, 96);
            this.lblBorder.Name = "KioskLoginForm_Border";
            this.lblBorder.Size = new System.Drawing.Size(424, 24);
            this.lblBorder.TabIndex = 36;
            this.lblBorder.Text = "Select New Item";
            this.lblBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //mbtn_Close
            //
            this.mbtn_Close.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mbtn_Close.ButtonColour = System.Drawing.SystemColors.Control;
            this.mbtn_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mbtn_Close.FlatAppearance.BorderSize = 0;
            this.mbtn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mbtn_Close.Font = new System.Drawing.Font("Verdana", 8.4f, System.Drawing.FontStyle.Bold);
            this.mbtn_Close.FontAutoSize = true;
            this.mbtn_Close.FontAutoSizePercentage = 40f;
            this.mbtn_Close.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mbtn_Close.Location = new System.Drawing.Point(10, 9);
            this.mbtn_Close.Name = "KioskLoginForm_mbtn_Close";
            this.mbtn_Close.Size = new System.Drawing.Size(120, 21);
            this.mbtn_Close.StGeorge = false;
            this.mbtn_Close.TabIndex = 16;
            this.mbtn_Close.Text = "Close";
            this.mbtn_Close.UseDefaultScheme = false;
            this.mbtn_Close.UseVisualStyleBackColor = false;
            this.mbtn_Close.Click += new System.EventHandler(this.Close_Click);
            //
            //mPnl_TopButtons
            //
            this.mPnl_TopButtons.Controls.Add(this.mbtn_Close);
            this.mPnl_TopButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.mPnl_TopButtons.Location = new System.Drawing.Point(0, 0);
            this.mPnl_TopButtons.Name = "KioskLoginForm_mPnl_TopButtons";
            this.mPnl_TopButtons.Size = new System.Drawing.Size(859, 39);
            this.mPnl_TopButtons.TabIndex = 17;
            // 
            // KioskLoginForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(859, 544);
            this.Controls.Add(this.mPnl_TopButtons);
            this.Controls.Add(this.mPnlMenu);
            this.MinimumSize = new System.Drawing.Size(312, 440);
            this.Name = "KioskLoginForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TachoManager Login";
            this.mPnlMenu.ResumeLayout(false);
            this.mPnl_TopButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Applies the display-setting colours to every key, the Close button and the Driver Name
        /// button. Labels and panels keep their designer colours. A key added to the layout must
        /// also be added here, or it will keep the designer colour.
        /// </summary>
        private void TMCardLogin_Load()
        {
            btnA.BackColor = DisplaySettings.ButtonColour;
            btnB.BackColor = DisplaySettings.ButtonColour;
            btnC.BackColor = DisplaySettings.ButtonColour;
            btnD.BackColor = DisplaySettings.ButtonColour;
            btnE.BackColor = DisplaySettings.ButtonColour;
            btnF.BackColor = DisplaySettings.ButtonColour;
            btnG.BackColor = DisplaySettings.ButtonColour;
            btnH.BackColor = DisplaySettings.ButtonColour;
            btnI.BackColor = DisplaySettings.ButtonColour;
            btnJ.BackColor = DisplaySettings.ButtonColour;
            btnK.BackColor = DisplaySettings.ButtonColour;
            btnL.BackColor = DisplaySettings.ButtonColour;
            btnM.BackColor = DisplaySettings.ButtonColour;
            btnN.BackColor = DisplaySettings.ButtonColour;
            btnO.BackColor = DisplaySettings.ButtonColour;
            btnP.BackColor = DisplaySettings.ButtonColour;
            btnQ.BackColor = DisplaySettings.ButtonColour;
            btnR.BackColor = DisplaySettings.ButtonColour;
            btnS.BackColor = DisplaySettings.ButtonColour;
            btnT.BackColor = DisplaySettings.ButtonColour;
            btnU.BackColor = DisplaySettings.ButtonColour;
            btnV.BackColor = DisplaySettings.ButtonColour;
            btnW.BackColor = DisplaySettings.ButtonColour;
            btnX.BackColor = DisplaySettings.ButtonColour;
            btnY.BackColor = DisplaySettings.ButtonColour;
            btnZ.BackColor = DisplaySettings.ButtonColour;
            btnApostrophe.BackColor = DisplaySettings.ButtonColour;
            mbtn_Close.BackColor = DisplaySettings.ButtonColour;
            btnBackSpace.BackColor = DisplaySettings.ButtonColour;
            btnDriverName.BackColor = DisplaySettings.ButtonColour;
            btnFullStop.BackColor = DisplaySettings.ButtonColour;
            btnHyphen.BackColor = DisplaySettings.ButtonColour;
            btnSpaceBar.BackColor = DisplaySettings.ButtonColour;

            // Text colours are set for the same 33 buttons as the back colours above. A button
            // added to only one of the two lists would end up with mismatched colours.
            btnA.ForeColor = DisplaySettings.ButtonTextColour;
            btnB.ForeColor = DisplaySettings.ButtonTextColour;
            btnC.ForeColor = DisplaySettings.ButtonTextColour;
            btnD.ForeColor = DisplaySettings.ButtonTextColour;
            btnE.ForeColor = DisplaySettings.ButtonTextColour;
            btnF.ForeColor = DisplaySettings.ButtonTextColour;
            btnG.ForeColor = DisplaySettings.ButtonTextColour;
            btnH.ForeColor = DisplaySettings.ButtonTextColour;
            btnI.ForeColor = DisplaySettings.ButtonTextColour;
            btnJ.ForeColor = DisplaySettings.ButtonTextColour;
            btnK.ForeColor = DisplaySettings.ButtonTextColour;
            btnL.ForeColor = DisplaySettings.ButtonTextColour;
            btnM.ForeColor = DisplaySettings.ButtonTextColour;
            btnN.ForeColor = DisplaySettings.ButtonTextColour;
            btnO.ForeColor = DisplaySettings.ButtonTextColour;
            btnP.ForeColor = DisplaySettings.ButtonTextColour;
            btnQ.ForeColor = DisplaySettings.ButtonTextColour;
            btnR.ForeColor = DisplaySettings.ButtonTextColour;
            btnS.ForeColor = DisplaySettings.ButtonTextColour;
            btnT.ForeColor = DisplaySettings.ButtonTextColour;
            btnU.ForeColor = DisplaySettings.ButtonTextColour;
            btnV.ForeColor = DisplaySettings.ButtonTextColour;
            btnW.ForeColor = DisplaySettings.ButtonTextColour;
            btnX.ForeColor = DisplaySettings.ButtonTextColour;
            btnY.ForeColor = DisplaySettings.ButtonTextColour;
            btnZ.ForeColor = DisplaySettings.ButtonTextColour;
            btnApostrophe.ForeColor = DisplaySettings.ButtonTextColour;
            mbtn_Close.ForeColor = DisplaySettings.ButtonTextColour;
            btnBackSpace.ForeColor = DisplaySettings.ButtonTextColour;
            btnDriverName.ForeColor = DisplaySettings.ButtonTextColour;
            btnFullStop.ForeColor = DisplaySettings.ButtonTextColour;
            btnHyphen.ForeColor = DisplaySettings.ButtonTextColour;
            btnSpaceBar.ForeColor = DisplaySettings.ButtonTextColour;
        }

        #endregion

        /// <summary>
        /// This closes the window without touching the database, so ShowDialog in the constructor
        /// returns and any typed name is discarded.
        /// </summary>
        private void Close_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Confirms the typed name. An empty entry is ignored and the window stays open. Otherwise
        /// the window closes after the attempt, whether it succeeds or fails.
        /// </summary>
        private void DriverName_Click(object sender, System.EventArgs e)
        {
            // Only an exactly empty entry is rejected. Text made only of spaces or punctuation
            // passes this check and is inserted as typed, with no trimming.
            if (lbl_Code.Text == string.Empty) { return; }

            bool rows_effected = false;
            // A single UTC timestamp is taken once, so the index row, the log row and the
            // confirmation all carry the same time.
            DateTime dt_now = DateTime.UtcNow;

            // sql is declared outside the try so that the catch can reach it for rollback and
            // close.
            SqlConnection sql = null;
            try
            {
                // Commit and Rollback are later called on this same object, so both inserts are
                // carried on this one connection and stand or fall together.
                sql = new SqlConnection(mLink.SqlCon, "KioskLoginForm");


                // The values are the company code and letter from Settings, mCompsId, the typed
                // name and dt_now, each placed between quotes. The name is the one value passed
                // through SqlFunc.Escape, and the apostrophe key can put a quote into it, as in
                // O'neil.
                string sql_string = "INSERT INTO kiosk_sign_in_index (company_code, company_letter, lk_comps_id, name, date_time) VALUES ('" + Settings.tmCompany.CompanyCode
                    + "', '" + Settings.tmCompany.CompanyLetter
                    + "', '" + mCompsId
                    + "', '" + SqlFunc.Escape(lbl_Code.Text)
                    + "', '" + CommonFunctions.DateTimeToString(dt_now)
                    + "')";

                //Insert Record.
                rows_effected = sql.ExecuteNoReturn(sql_string);


                // This reads the key of the index row just inserted, on the same connection and
                // before the commit. The log row stores it as index_id, so this call must stay
                // between the two inserts.
                string lk_comps_cdINDEX = sql.GetLastAutoIncrement("kiosk_sign_in_index", "recordcounter");


                // index_id links this log row back to the index row just written. Both rows carry
                // the same company code, company letter, mCompsId and dt_now.
                sql_string = "INSERT INTO kiosk_sign_in_log (company_code, company_letter, lk_comps_id, index_id, date_time) VALUES ('" + Settings.tmCompany.CompanyCode
                    + "', '" + Settings.tmCompany.CompanyLetter
                    + "', '" + mCompsId
                    + "', '" + lk_comps_cdINDEX
                    + "', '" + CommonFunctions.DateTimeToString(dt_now)
                    + "');";

                //Insert log record.
                rows_effected = sql.ExecuteNoReturn(sql_string);

                // Both inserts become permanent together here. An exception before this point
                // reaches the catch, which rolls back both.
                sql.Commit();
                // The connection is closed before the confirmation appears, so it is not held open
                // while the driver reads the message.
                sql.Close();

                // If rows effected then show the sign in status change.
                if (rows_effected)
                {
                    // The confirmation is shown only when the log insert reported affected rows.
                    // The window then closes either way.
                    new frmChangedInfo(GetFormInfo, Language.GetText("ID_MESSAGE_SIGN_IN_STATUS_CHANGED", "Sign in status changed"), dt_now);
                }

                // Closing here ends the ShowDialog call in the constructor, so control returns to
                // the code that created this form.
                Close();
            }
            catch (Exception ex)
            {
                // sql is null when the connection constructor itself threw. In that case there is
                // nothing to roll back or close.
                if (sql != null)
                {
                    // The rollback discards whichever of the two inserts had already run. A
                    // failure thrown by Commit also lands in this catch and is handled the same
                    // way.
                    sql.Rollback();
                    sql.Close();
                }


                // The failure is logged in full. The driver sees only a generic message, and the
                // window closes, so the name has to be typed again on the next attempt.
                Log.LogEvent(CommonFunctions.ExceptionToString(ex));
                rrMessageBox.Show(Language.GetText("ID_MESSAGE_SIGN_IN_STATUS_CHANGE_ERROR", "Unable to change sign in status"));

                // The form also closes on failure, so each failed attempt ends the dialog exactly
                // as a successful one does.
                Close();
            }
        }



        /// <summary>
        /// Appends one letter key, applying capitalisation. With isCaps set, every letter is upper
        /// case. Otherwise, with autoFirstLetterCaps set, a letter is upper case only at the start
        /// or straight after a space. Example: typing "john smith" gives "John Smith". Hyphen,
        /// apostrophe and full stop do not trigger capitals, so "o'neil" gives "O'neil".
        /// </summary>
        private void AddLetter(string letter)
        {
            if (isCaps)
            {
                letter = letter.ToUpper();
            }
            else if (autoFirstLetterCaps)
            {
                // Capitalisation depends only on the text already entered, so deleting characters
                // with backspace changes the case of the next letter.
                int len = lbl_Code.Text.Length;
                // An empty entry has no previous character to inspect, so it is handled before
                // Substring(len - 1, 1), which needs len >= 1.
                if (len == 0)
                {
                    letter = letter.ToUpper();
                }
                else
                {
                    // Only the final character is tested. After two spaces the next letter is
                    // still a capital, but after a hyphen, apostrophe or full stop it stays lower
                    // case.
                    if (lbl_Code.Text.Substring(len - 1, 1) == SPACE)
                    {
                        letter = letter.ToUpper();
                    }
                }

            }
            // Example: an empty entry followed by j gives "J". Then o, h and n give "John", and a
            // space followed by s gives "John S".
            lbl_Code.Text += letter;
        }



        /// <summary>
        /// Each letter handler passes the lower-case letter. AddLetter decides the case.
        /// </summary>
        private void Click_A(object sender, System.EventArgs e)
        {
            AddLetter("a");
        }
        /// <summary>
        /// Each handler is attached in InitializeComponent to the button for the same letter, such
        /// as btnB.Click to Click_B.
        /// </summary>
        private void Click_B(object sender, System.EventArgs e)
        {
            AddLetter("b");
        }
        private void Click_C(object sender, System.EventArgs e)
        {
            AddLetter("c");
        }
        private void Click_D(object sender, System.EventArgs e)
        {
            AddLetter("d");
        }
        private void Click_E(object sender, System.EventArgs e)
        {
            AddLetter("e");
        }
        private void Click_F(object sender, System.EventArgs e)
        {
            AddLetter("f");
        }
        private void Click_G(object sender, System.EventArgs e)
        {
            AddLetter("g");
        }
        private void Click_H(object sender, System.EventArgs e)
        {
            AddLetter("h");
        }
        private void Click_I(object sender, System.EventArgs e)
        {
            AddLetter("i");
        }
        private void Click_J(object sender, System.EventArgs e)
        {
            AddLetter("j");
        }
        private void Click_K(object sender, System.EventArgs e)
        {
            AddLetter("k");
        }
        private void Click_L(object sender, System.EventArgs e)
        {
            AddLetter("l");
        }
        private void Click_M(object sender, System.EventArgs e)
        {
            AddLetter("m");
        }
        private void Click_N(object sender, System.EventArgs e)
        {
            AddLetter("n");
        }
        private void Click_O(object sender, System.EventArgs e)
        {
            AddLetter("o");
        }
        private void Click_P(object sender, System.EventArgs e)
        {
            AddLetter("p");
        }
        private void Click_Q(object sender, System.EventArgs e)
        {
            AddLetter("q");
        }
        private void Click_R(object sender, System.EventArgs e)
        {
            AddLetter("r");
        }
        private void Click_S(object sender, System.EventArgs e)
        {
            AddLetter("s");
        }
        private void Click_T(object sender, System.EventArgs e)
        {
            AddLetter("t");
        }
        private void Click_U(object sender, System.EventArgs e)
        {
            AddLetter("u");
        }
        private void Click_V(object sender, System.EventArgs e)
        {
            AddLetter("v");
        }
        private void Click_W(object sender, System.EventArgs e)
        {
            AddLetter("w");
        }
        private void Click_X(object sender, System.EventArgs e)
        {
            AddLetter("x");
        }
        private void Click_Y(object sender, System.EventArgs e)
        {
            AddLetter("y");
        }
        private void Click_Z(object sender, System.EventArgs e)
        {
            AddLetter("z");
        }



        /// <summary>
        /// Punctuation and space are appended as they are. They are never case-mapped, and only a
        /// space makes the next letter a capital.
        /// </summary>
        private void ONSpace_Click(object sender, System.EventArgs e)
        {
            // Spaces are never collapsed, so a leading or doubled space is kept and inserted
            // exactly as typed.
            lbl_Code.Text += SPACE;
        }

        /// <summary>
        /// Unlike SPACE, a hyphen leaves the next letter lower case. Example: typing smith-jones
        /// gives "Smith-jones".
        /// </summary>
        private void Click_Hyphen(object sender, System.EventArgs e)
        {
            lbl_Code.Text += HYPHEN;
        }

        private void Click_Apostrophe(object sender, System.EventArgs e)
        {
            lbl_Code.Text += APOSTROPHE;
        }

        private void Click_FullStop(object sender, System.EventArgs e)
        {
            lbl_Code.Text += FULL_STOP;
        }

        private void ONBACK_Click(object sender, System.EventArgs e)
        {
            // Backspace on an empty entry does nothing, which avoids Remove(-1, 1).
            if (lbl_Code.Text.Length > 0)
            {
                // Removes the last character. Deleting back to a space or to empty re-arms the
                // automatic capital for the next letter.
                int length = lbl_Code.Text.Length - 1;
                // Example: "Smith J" becomes "Smith ", and the next letter typed is capitalised
                // again because the last character is now a space.
                lbl_Code.Text = lbl_Code.Text.Remove(length, 1);
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            // The base handler runs before the keypad is laid out again, so any base-class
            // handling of the new size comes first.
            base.OnSizeChanged(e);
            // Every size change triggers a full re-layout of the keypad.
            ThisForm_Resize();
        }

        /// <summary>
        /// A change of full-screen mode goes through the same ThisForm_Resize path as a size
        /// change, so the keypad is rebuilt from the current client area.
        /// </summary>
        protected override void OnFullScreenModeChanged()
        {
            base.OnFullScreenModeChanged();
            ThisForm_Resize();
        }

        /// <summary>
        /// Size must be set before location. SetNumberButtonLocation reads mPnlMenu.Width and
        /// Height, which SetNumberButtonSize has just set.
        /// </summary>
        private void ThisForm_Resize()
        {
            SetNumberButtonSize();
            SetNumberButtonLocation();
        }

        private void SetNumberButtonSize()
        {
            // Resize events can arrive during InitializeComponent and FormatForm, before the base
            // form is ready. Layout waits until BaseFormLoaded is true.
            if (BaseFormLoaded == false) { return; }

            // All layout starts from the form's client area, so the keypad scales with the window
            // and not with the screen.
            Rectangle clientRect = ClientRectangle;
            // The panel is 85% of the client width, and its height is 59% of that width, so the
            // aspect ratio is fixed. Example: a client width of 1000 gives a panel of 850 x 501.
            int pnlWidth = (int)(clientRect.Width / 100.0f * mNumberPanelWidth);
            int pnlHieght = (int)(pnlWidth / 100.0f * mNumberPanelHeight);

            // The panel never shrinks below 664 x 392. Example: a client width of 700 would give
            // 595, so the panel is clamped to 664 x 392. If the client is smaller than that, left
            // and top become negative and the panel overflows.
            if (pnlWidth < MIN_BUTTON_PNL_WIDTH)
            {
                pnlWidth = MIN_BUTTON_PNL_WIDTH;
                pnlHieght = MIN_BUTTON_PNL_HEIGHT;
            }

            // Setting the panel size can move its anchored child lblMessage, which is why
            // SetNumberButtonLocation keeps that label's X and resets only its height and top.
            mPnlMenu.Size = new Size(pnlWidth, pnlHieght);

            clientRect = ClientRectangle;
            // This centres the panel in the client area. Example: (1000 - 850) / 2 = 75.
            int left = (clientRect.Width - pnlWidth) / 2;
            clientRect = ClientRectangle;
            // The vertical centring uses the client height. Example: a height of 700 with a
            // 501-high panel gives (700 - 501) / 2 = 99 above and below.
            int top = (clientRect.Height - pnlHieght) / 2;

            mPnlMenu.Location = new System.Drawing.Point(left, top);
        }

        private void SetNumberButtonLocation()
        {
            if (BaseFormLoaded == false) { return; }

            // These values read back the panel size that SetNumberButtonSize has just applied.
            // Every label and key below is sized from them.
            float panelWidth = mPnlMenu.Width;
            int buttonSize;
            float panelHeight = mPnlMenu.Height;
            // clintWidth is used only to size the Close button, which belongs to the docked top
            // strip rather than to the keypad panel.
            float clintWidth = ClientRectangle.Width;

            // TOP BUTTONS
            int btnTopSectionHeight = (int)(ClientRectangle.Height / 100.0f * mButtonSectionHeight);
            // The top strip is docked, so changing its height also changes where it ends on the
            // form. Example: a client height of 600 gives 600 * 9.836 / 100 = 59.016, which
            // truncates to 59.
            mPnl_TopButtons.Height = btnTopSectionHeight;

            // the rest of the section height is the margin at the top and bottom of the button
            int btnTopHeight = (int)((btnTopSectionHeight / 100.0f) * mButtonSizePercentage);
            // Example: from a 59-pixel strip the button height is (int)32.78 = 32, and the margin
            // is (59 - 32) / 2 = 13. A client width of 1000 gives a Close width of (int)166.67 =
            // 166.
            int btnTopWidth = (int)(clintWidth / 100.0f * mTopButtonWidth);
            // The same margin is used for X and Y, so the Close button sits centred vertically
            // with an equal inset from the left.
            int topMarginTop = (btnTopSectionHeight - btnTopHeight) / 2;
            mbtn_Close.Size = new Size(btnTopWidth, btnTopHeight);
            mbtn_Close.Location = new Point(topMarginTop, topMarginTop);


            // MESSAGE
            int crdSectionHeight = (int)(panelHeight / 100.0f * mCrdSectionHeight);
            int topMargin = (int)(panelHeight / 100.0f * mCrdSectionMargin);
            // Example: a 501-high panel gives a message height of (int)40.9 = 40 and a top of
            // (int)30.7 = 30. The X and width come from the label's anchors.
            lblMessage.Height = crdSectionHeight;
            lblMessage.Location = new Point(lblMessage.Location.X, topMargin);

            // CODE
            int crdWidth = (int)(panelWidth / 100.0f * mKeyPadWidth);
            int crdBorderHeight = (int)(panelHeight / 100.0f * mCrdBorderHeight);
            int crdTop = (int)(panelHeight / 100.0f * mCrdTop);
            int borderLeft = ((int)panelWidth - crdWidth) / 2;
            // Example: a panel of 850 by 501 gives an entry label of 540 by 30 at left (850 - 540)
            // / 2 = 155 and top 81.
            lbl_Code.Size = new Size(crdWidth, crdBorderHeight);
            lbl_Code.Location = new Point(borderLeft, crdTop);

            // DRIVER NAME
            int driverNameWidth = (int)(panelWidth / 100.0f * mDriverNameWidth);
            int driverNameHeight = (int)(panelHeight / 100.0f * mDriverNameHeight);
            int driverNameTop = (int)(panelHeight / 100.0f * mDriverNameTop);
            int driverNameLeft = ((int)panelWidth - driverNameWidth) / 2;
            // Example: the same panel gives a Driver Name button of 225 by 51 at left (850 - 225)
            // / 2 = 312 and top 132, which places it below the entry label that ends at 111.
            btnDriverName.Size = new Size(driverNameWidth, driverNameHeight);
            btnDriverName.Location = new Point(driverNameLeft, driverNameTop);


            // SINGLE KEYS
            int btnAreaHeight = (int)(panelHeight / 100.0f * mBtnSectionHeight);
            int btnSectionWidth = (int)(panelWidth / 100.0f * mBtnSectionWidth);

            int btnSectionGap = (int)(panelWidth / 100.0f * mBtnSectionGap);
            int spaceBarWidth = (int)(panelWidth / 100.0f * mSpaceBarWidth);

            int btnTop;
            int btnLeft;
            // Keys are square: the height equals the width. The width is 7.229% of the panel, and
            // gaps are 1.205%. Example: a panel width of 850 gives keys of 61 and gaps of 10.
            buttonSize = btnSectionWidth;
            // Example: a 501-high panel puts the first key row at (int)204.49 = 204.
            btnTop = btnAreaHeight;
            // The first row has 11 keys and 10 gaps, centred. Example: 11*61 + 10*10 = 771, so
            // left = (850 - 771) / 2 = 39.
            btnLeft = (mPnlMenu.Width - (buttonSize * 11 + btnSectionGap * 10)) / 2;

            btnQ.Size = new Size(buttonSize, buttonSize);
            // Each row is positioned from mPnlMenu.Width while sizes come from the float
            // panelWidth. Both hold the same panel width, so the centring matches the computed
            // sizes.
            btnQ.Location = new Point(btnLeft, btnTop);

            // Each following key starts one key width plus one gap to the right. The order of
            // these blocks fixes the on-screen key order.
            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnW.Size = new Size(buttonSize, buttonSize);
            btnW.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnE.Size = new Size(buttonSize, buttonSize);
            btnE.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnR.Size = new Size(buttonSize, buttonSize);
            btnR.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnT.Size = new Size(buttonSize, buttonSize);
            btnT.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnY.Size = new Size(buttonSize, buttonSize);
            btnY.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnU.Size = new Size(buttonSize, buttonSize);
            btnU.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnI.Size = new Size(buttonSize, buttonSize);
            btnI.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnO.Size = new Size(buttonSize, buttonSize);
            btnO.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnP.Size = new Size(buttonSize, buttonSize);
            btnP.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnHyphen.Size = new Size(buttonSize, buttonSize);
            btnHyphen.Location = new Point(btnLeft, btnTop);

            // The row pitch equals the key pitch, so vertical and horizontal spacing match.
            btnTop = btnTop + buttonSize + btnSectionGap;
            // The second row has 10 keys and 9 gaps, so it starts half a key pitch further in than
            // the first row.
            btnLeft = (mPnlMenu.Width - (buttonSize * 10 + btnSectionGap * 9)) / 2;

            // Example: 10*61 + 9*10 = 700, so A starts at (850 - 700) / 2 = 75 and the apostrophe
            // key ends at 775.
            btnA.Size = new Size(buttonSize, buttonSize);
            btnA.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnS.Size = new Size(buttonSize, buttonSize);
            btnS.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnD.Size = new Size(buttonSize, buttonSize);
            btnD.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnF.Size = new Size(buttonSize, buttonSize);
            btnF.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnG.Size = new Size(buttonSize, buttonSize);
            btnG.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnH.Size = new Size(buttonSize, buttonSize);
            btnH.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnJ.Size = new Size(buttonSize, buttonSize);
            btnJ.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnK.Size = new Size(buttonSize, buttonSize);
            btnK.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnL.Size = new Size(buttonSize, buttonSize);
            btnL.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnApostrophe.Size = new Size(buttonSize, buttonSize);
            btnApostrophe.Location = new Point(btnLeft, btnTop);

            btnTop = btnTop + buttonSize + btnSectionGap;
            // The third row has 9 keys and 8 gaps, which gives the staggered keyboard look.
            // Changing the number of keys in a row requires changing these counts too.
            btnLeft = (mPnlMenu.Width - (buttonSize * 9 + btnSectionGap * 8)) / 2;

            // Example: 9*61 + 8*10 = 629, so Z starts at (850 - 629) / 2 = 110, and backspace ends
            // at 739.
            btnZ.Size = new Size(buttonSize, buttonSize);
            btnZ.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnX.Size = new Size(buttonSize, buttonSize);
            btnX.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnC.Size = new Size(buttonSize, buttonSize);
            btnC.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnV.Size = new Size(buttonSize, buttonSize);
            btnV.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnB.Size = new Size(buttonSize, buttonSize);
            btnB.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnN.Size = new Size(buttonSize, buttonSize);
            btnN.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnM.Size = new Size(buttonSize, buttonSize);
            btnM.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnFullStop.Size = new Size(buttonSize, buttonSize);
            btnFullStop.Location = new Point(btnLeft, btnTop);

            btnLeft = btnLeft + buttonSize + btnSectionGap;
            btnBackSpace.Size = new Size(buttonSize, buttonSize);
            btnBackSpace.Location = new Point(btnLeft, btnTop);



            // Example: with 61-pixel keys and 10-pixel gaps the rows start at 204, 275 and 346 and
            // the space bar at 417. The space bar ends at 478, inside a 501-high panel.
            btnTop = btnTop + buttonSize + btnSectionGap;

            // The space bar is 53.012% of the panel width, centred, and as tall as a key. Example:
            // a panel width of 850 gives a space bar of 450.
            btnLeft = (mPnlMenu.Width - spaceBarWidth) / 2;
            // Example: a space bar 450 wide in an 850-wide panel starts at (850 - 450) / 2 = 200.
            // Its height is buttonSize, so it lines up with the key rows.
            btnSpaceBar.Size = new Size(spaceBarWidth, buttonSize);
            btnSpaceBar.Location = new Point(btnLeft, btnTop);
        }

        private void SetText()
        {
            // Captions are looked up by keys prefixed with the form name. The letter keys,
            // punctuation keys and lblMessage are not looked up here, so they keep the captions
            // set in InitializeComponent.
            mbtn_Close.Text = Language.GetText("KioskLoginForm_mbtn_Close", "Close");
            lblBorder.Text = Language.GetText("KioskLoginForm_lblBorder", "Select New Item");
            // The default is the spaces-plus-glyph text also set in InitializeComponent, so an
            // untranslated caption matches the designer.
            btnBackSpace.Text = Language.GetText("KioskLoginForm_btnBackSpace", "   " + "ß");
            btnDriverName.Text = Language.GetText("KioskLoginForm_btnDriverName", "Driver Name");
        }

        private void KioskLoginForm_PaintMenu(object sender, PaintEventArgs e)
        {
        }
    }
}
