/*
 * Runs a visitor sign-in form with two tabs. The first is an on-screen keyboard that builds a car
 * registration in a textbox. The second shows site-policy text and an image, loaded from the
 * database for the current site the first time that tab is selected. Layout is driven by
 * percentages: OnShown and OnSizeChanged call ResizeForm, which sizes and centres the keyboard
 * panel from the client area and then places every key, the title, the textbox and the navigation
 * strip from that panel's size, but only once the base form reports it is loaded. Letter and digit
 * keys append through AddCharacter, the space and symbol keys append directly, and Del trims one
 * character. Releasing Enter on the navigation button raises OnPolicyAcceptedDone with the
 * registration and a true flag, then closes the form; the outlet-message button closes it without
 * raising anything, and Alt shortcuts switch tabs or move focus between the two strip buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;
using VelvoVex;
using VelvoVex.Controls;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.SQL;
using TM.Settings;

using System.Data;
using System.Data.Common;

namespace TM.SignIn.Visitors
{
    
    // ---------------------------------------------------------------------------------------
    // CLASS: VisitorExtraForm

    public class VisitorExtraForm: FormSignInBase
    {
        
        // Variable declarations
        // ---------------------
        private SqlConnection m_sqlcon;
        /// <summary>
        /// Holds the raw policy image bytes. LoadisitorPCSImage writes them and LoadVisitorPCS
        /// turns them into the picture, so the two must run in that order. The buffer stays null
        /// when the query returns no row or a size of zero or less.
        /// </summary>
        private byte[] m_BoardingVisitorPolicyImageBuffer;
        /// <summary>
        /// Read once in the constructor from tmSession. Both policy queries filter on it, so a
        /// session change after construction does not reach this form.
        /// </summary>
        private int CurLkSiteNo;
        private string m_StrCarReg = string.Empty;
        /// <summary>
        /// False until the first visit to the policies tab, then true for the rest of the form's
        /// life, which blocks any later reload.
        /// </summary>
        private bool bLoadedSitePolicy;
        /// <summary>
        /// Nothing in this class assigns it after initialisation. Every key sent through
        /// AddCharacter is therefore upper-cased, and the after-space rule below is not reached.
        /// </summary>
        private bool m_AutoUpper = true;
        /// <summary>
        /// Consulted only when m_AutoUpper is false. In that case the first character, and any key
        /// that follows the compared character, are upper-cased, while other keys keep their case.
        /// </summary>
        private bool m_AutoUpperAfterSpaces = true;
        /// <summary>
        /// Panel width as a percentage of client width. The height below is a percentage of that
        /// width.
        /// </summary>
        private float m_PercentWidth = 85F;
        /// <summary>
        /// With 59, the panel is about 0.59 times as tall as it is wide. For example, 700 wide
        /// gives (int)(700 / 100 * 59) = 413, before ResizeBase applies its minimum rule.
        /// </summary>
        private float m_PercentHeight = 59F;
        /// <summary>
        /// Client widths up to 781 fall under this minimum: 781 / 100 * 85 = 663.85 truncates to
        /// 663, which is below 664. A width of 782 gives 664 and keeps the computed size.
        /// </summary>
        private int m_MinFormWidth = 664;           // NOTE these are based on 640x360 resolution
        /// <summary>
        /// At the threshold, the ratio would give (int)(664 / 100 * 59) = 391, so this pair is one
        /// pixel taller than the computed height.
        /// </summary>
        private int m_MinFormHeight = 392;          // NOTE these are based on 640x360 resolution
        /// <summary>
        /// Navigation strip height as a percentage of client height.
        /// </summary>
        private float m_PercentNavHeightReg = 09.836F;
        /// <summary>
        /// Navigation button height as a percentage of the strip height.
        /// </summary>
        private float m_PercentNavHeightDigits = 55.556F;
        /// <summary>
        /// Navigation button width as a percentage of client width.
        /// </summary>
        private float m_PercentNavHeightLetters = 16.667F;
        /// <summary>
        /// Top of the first key row as a percentage of panel height. For 473: 125.
        /// </summary>
        private float m_PercentControlVertSpacing = 26.500F;
        /// <summary>
        /// Side of each square key as a percentage of panel width.
        /// </summary>
        private float m_PercentControlHorzSpacing = 05.500F;
        /// <summary>
        /// Gap between keys, both across and down, as a percentage of panel width.
        /// </summary>
        private float m_PercentControlHorzGap = 02.500F;
        /// <summary>
        /// Space bar width as a percentage of panel width.
        /// </summary>
        private float m_PercentTextboxWidth = 53.012F;
        /// <summary>
        /// Sets the title label's height. For a 473-high panel, 473 / 100 * 8.163 = 38.6, giving
        /// 38.
        /// </summary>
        private float m_PercentTextboxHeight = 08.163F;
        /// <summary>
        /// Used for the title label's top.
        /// </summary>
        private float m_PercentTextboxVertSpacing = 06.122F;
        /// <summary>
        /// Used for the registration textbox's top.
        /// </summary>
        private float m_PercentCarRegLabelHeight = 16.327F;
        /// <summary>
        /// Used for the registration textbox's width. For an 803-wide panel: 160, centred at 321.
        /// </summary>
        private float m_PercentCarRegLabelWidth = 20.000F;
        /// <summary>
        /// Used for the registration textbox's height.
        /// </summary>
        private float m_PercentOutletHeight = 06.122F;            
        
        // Controls
        // --------
        private rrLabelBase labelVisitorExtra;
        /// <summary>
        /// Key buttons start at the designer's positions. Once the base form is loaded,
        /// ResetControlPositions makes every key square and moves it, and InitDisplayStyle has
        /// already recoloured them.
        /// </summary>
        private rrButton m_btnQ;
        private rrButton m_btnW;
        private rrButton m_btnE;
        private rrButton m_btnY;
        private rrButton m_btnT;
        private rrButton m_btnR;
        private rrButton m_btnO;
        private rrButton m_btnI;
        private rrButton m_btnU;
        private rrButton m_btnP;
        private rrButton m_btnSymbol1;
        private rrButton m_btnSpace;
        private rrButton m_btnC;
        private rrButton m_ButtonDeleteNumber;
        private rrButton m_btnSymbol3;
        private rrButton m_btnB;
        private rrButton m_btnX;
        private rrButton m_btnV;
        private rrButton m_btnN;
        private rrButton m_btnZ;
        private rrButton m_btnM;
        private rrButton m_btnD;
        private rrButton m_btnSymbol2;
        private rrButton m_btnL;
        private rrButton m_btnK;
        private rrButton m_btnG;
        private rrButton m_btnS;
        private rrButton m_btnF;
        private rrButton m_btnH;
        private rrButton m_btnA;
        private rrButton m_btnJ;
        /// <summary>
        /// Closes the form on a click, or on an Enter key press while focused, without raising
        /// OnPolicyAcceptedDone.
        /// </summary>
        private rrButton m_btnOutletMessage;
        /// <summary>
        /// The designer docks this panel with Fill. ResizeBase undocks it so it can be sized from
        /// the client width and centred.
        /// </summary>
        private System.Windows.Forms.Panel panelVisitorExtra;
        private System.Windows.Forms.Panel panelNavigation;
        private rrLabelBase labelCarReg;
        /// <summary>
        /// Its Text is the registration handed to listeners when the policy is accepted. Keys
        /// append to it and Del trims its end.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCarReg;
        private rrButton m_btn1;
        private rrButton m_btn2;
        private rrButton m_btn3;
        private rrButton m_btn4;
        private rrButton m_btn6;
        private rrButton m_btn5;
        private rrButton m_btn7;
        private rrButton m_btn8;
        private rrButton m_btn9;
        private rrButton m_btn0;
        /// <summary>
        /// Tab index 0 is the process page and index 1 is the policies page. The index-1 test in
        /// m_BoardingVisitorPolicies_Show depends on this order.
        /// </summary>
        private System.Windows.Forms.TabControl m_NavigationSystem;
        private System.Windows.Forms.TabPage m_BoardingVisitorProcess;
        private System.Windows.Forms.TabPage m_BoardingVisitorPolicies;
        private System.Windows.Forms.SplitContainer m_BoardingVisitorSplitContainer;
        private System.Windows.Forms.TextBox m_BoardingVisitorPolicyContent;
        private System.Windows.Forms.PictureBox m_BoardingVisitorPolicyImage;
        /// <summary>
        /// Has no Click handler. Releasing Enter while this button has focus raises the accepted
        /// event and closes the form.
        /// </summary>
        private rrButton m_btnNavigation;
        private System.ComponentModel.Container components;
        
        // Events
        // ------
        public event PolicyAcceptedEventHandler OnPolicyAcceptedDone;
        
        // ---------------------------------------------------------------------------------------
        // CLASS: VisitorExtraForm
        
        // CONSTRUCTORS: VisitorExtraForm
        // ==============================
        
        public VisitorExtraForm(SqlConnection sqlCon)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // The connection is only held. Dispose does not close or dispose it, so the caller
            // keeps ownership.
            m_sqlcon = sqlCon;
            //
            KeyPreview = true;
            //
            m_btnNavigation.KeyUp += new KeyEventHandler(VisitorExtraForm_KeyUp);
            // These two key handlers are wired here rather than in the designer code. Because
            // KeyPreview is set, the form's OnKeyDown sees keys before whichever control has
            // focus.
            m_btnOutletMessage.KeyPress += new KeyPressEventHandler(VisitorExtraForm_KeyPress);

            // Captions are set after InitializeComponent, so they override the designer's values.
            m_btnNavigation.Text = "Navigation";
            m_btnOutletMessage.Text = "OUTLET MESSAGE";
            //
            labelVisitorExtra.Text = "MTP VISITOR PROCESS" + Environment.NewLine + "PLEASE FILL IN ALL SECTIONS";
            // Site No.:
            CurLkSiteNo = tmSession.UserLkSiteNo;
            // This runs after InitializeComponent so the DisplaySettings colours replace the
            // designer's defaults.
            InitDisplayStyle();
            // This replaces the designer's window title.
            this.Text = tmSettings.ServiceProductName;
            // We don't Know the site policy
            bLoadedSitePolicy = false;
        }

        /// <summary>
        /// Only the components container is disposed here. Child controls are disposed by the base
        /// form through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalisation, and managed objects are
            // left alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both cases so the base form can release its own resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.m_btnQ = new rrButton();
            this.labelVisitorExtra = new rrLabelBase();
            this.m_btnW = new rrButton();
            this.m_btnE = new rrButton();
            this.m_btnY = new rrButton();
            this.m_btnT = new rrButton();
            this.m_btnR = new rrButton();
            this.m_btnO = new rrButton();
            this.m_btnI = new rrButton();
            this.m_btnU = new rrButton();
            this.m_btnP = new rrButton();
            this.m_btnSymbol1 = new rrButton();
            this.panelVisitorExtra = new System.Windows.Forms.Panel();
            this.m_btn0 = new rrButton();
            this.m_btn9 = new rrButton();
            this.m_btn8 = new rrButton();
            this.m_btn7 = new rrButton();
            this.m_btn6 = new rrButton();
            this.m_btn5 = new rrButton();
            this.m_btn4 = new rrButton();
            this.m_btn3 = new rrButton();
            this.m_btn2 = new rrButton();
            this.m_btn1 = new rrButton();
            this.textBoxCarReg = new System.Windows.Forms.TextBox();
            this.m_btnA = new rrButton();
            this.m_btnS = new rrButton();
            this.m_btnD = new rrButton();
            this.m_btnF = new rrButton();
            this.m_btnG = new rrButton();
            this.m_btnH = new rrButton();
            this.m_btnJ = new rrButton();
            this.m_btnK = new rrButton();
            this.m_btnL = new rrButton();
            this.m_btnSymbol2 = new rrButton();
            this.m_btnZ = new rrButton();
            this.m_btnX = new rrButton();
            this.m_btnC = new rrButton();
            this.m_btnV = new rrButton();
            this.m_btnB = new rrButton();
            this.m_btnN = new rrButton();
            this.m_btnM = new rrButton();
            this.m_btnSymbol3 = new rrButton();
            this.m_ButtonDeleteNumber = new rrButton();
            this.m_btnSpace = new rrButton();
            this.labelCarReg = new rrLabelBase();
            this.m_btnOutletMessage = new rrButton();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.m_btnNavigation = new rrButton();
            this.m_NavigationSystem = new System.Windows.Forms.TabControl();
            this.m_BoardingVisitorProcess = new System.Windows.Forms.TabPage();
            this.m_BoardingVisitorPolicies = new System.Windows.Forms.TabPage();
            this.m_BoardingVisitorSplitContainer = new System.Windows.Forms.SplitContainer();
            this.m_BoardingVisitorPolicyContent = new System.Windows.Forms.TextBox();
            this.m_BoardingVisitorPolicyImage = new System.Windows.Forms.PictureBox();
            this.panelVisitorExtra.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.m_NavigationSystem.SuspendLayout();
            this.m_BoardingVisitorProcess.SuspendLayout();
            this.m_BoardingVisitorPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_BoardingVisitorSplitContainer)).BeginInit();
            this.m_BoardingVisitorSplitContainer.Panel1.SuspendLayout();
            this.m_BoardingVisitorSplitContainer.Panel2.SuspendLayout();
            this.m_BoardingVisitorSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_BoardingVisitorPolicyImage)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnQ
            // 
            this.m_btnQ.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnQ.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnQ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnQ.FlatAppearance.BorderSize = 0;
            this.m_btnQ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnQ.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnQ.FontAutoSize = true;
            this.m_btnQ.FontAutoSizePercentage = 20.833F;
            this.m_btnQ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnQ.Location = new System.Drawing.Point(19, 156);
            this.m_btnQ.Name = "";
            this.m_btnQ.Size = new System.Drawing.Size(58, 52);
            this.m_btnQ.StGeorge = false;
            this.m_btnQ.TabIndex = 12;
            this.m_btnQ.Text = "";
            this.m_btnQ.UseDefaultScheme = false;
            this.m_btnQ.UseVisualStyleBackColor = false;
            this.m_btnQ.Click += new System.EventHandler(this.m_btnQ_Click);
            // 
            // labelVisitorExtra
            // 
            this.labelVisitorExtra.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVisitorExtra.BorderColour = System.Drawing.Color.FromArgb(127, 157, 185);
            this.labelVisitorExtra.Font = new System.Drawing.Font("", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVisitorExtra.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelVisitorExtra.Location = new System.Drawing.Point(3, 0);
            this.labelVisitorExtra.Name = "";
            this.labelVisitorExtra.Size = new System.Drawing.Size(912, 51);
            this.labelVisitorExtra.TabIndex = 0;
            this.labelVisitorExtra.Text = "MTP VISITOR PROCESS";
            this.labelVisitorExtra.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnW
            // 
            this.m_btnW.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnW.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnW.FlatAppearance.BorderSize = 0;
            this.m_btnW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnW.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnW.FontAutoSize = true;
            this.m_btnW.FontAutoSizePercentage = 20.833F;
            this.m_btnW.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnW.Location = new System.Drawing.Point(86, 156);
            this.m_btnW.Name = "";
            this.m_btnW.Size = new System.Drawing.Size(58, 52);
            this.m_btnW.StGeorge = false;
            this.m_btnW.TabIndex = 13;
            this.m_btnW.Text = "";
            this.m_btnW.UseDefaultScheme = false;
            this.m_btnW.UseVisualStyleBackColor = false;
            this.m_btnW.Click += new System.EventHandler(this.m_btnW_Click);
            // 
            // m_btnE
            // 
            this.m_btnE.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnE.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnE.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnE.FlatAppearance.BorderSize = 0;
            this.m_btnE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnE.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnE.FontAutoSize = true;
            this.m_btnE.FontAutoSizePercentage = 20.833F;
            this.m_btnE.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnE.Location = new System.Drawing.Point(154, 156);
            this.m_btnE.Name = "";
            this.m_btnE.Size = new System.Drawing.Size(57, 52);
            this.m_btnE.StGeorge = false;
            this.m_btnE.TabIndex = 14;
            this.m_btnE.Text = "";
            this.m_btnE.UseDefaultScheme = false;
            this.m_btnE.UseVisualStyleBackColor = false;
            this.m_btnE.Click += new System.EventHandler(this.m_btnE_Click);
            // 
            // m_btnY
            // 
            this.m_btnY.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnY.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnY.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnY.FlatAppearance.BorderSize = 0;
            this.m_btnY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnY.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnY.FontAutoSize = true;
            this.m_btnY.FontAutoSizePercentage = 20.833F;
            this.m_btnY.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnY.Location = new System.Drawing.Point(355, 156);
            this.m_btnY.Name = "";
            this.m_btnY.Size = new System.Drawing.Size(58, 52);
            this.m_btnY.StGeorge = false;
            this.m_btnY.TabIndex = 17;
            this.m_btnY.Text = "";
            this.m_btnY.UseDefaultScheme = false;
            this.m_btnY.UseVisualStyleBackColor = false;
            this.m_btnY.Click += new System.EventHandler(this.m_btnY_Click);
            // 
            // m_btnT
            // 
            this.m_btnT.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnT.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnT.FlatAppearance.BorderSize = 0;
            this.m_btnT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnT.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnT.FontAutoSize = true;
            this.m_btnT.FontAutoSizePercentage = 20.833F;
            this.m_btnT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnT.Location = new System.Drawing.Point(288, 156);
            this.m_btnT.Name = "";
            this.m_btnT.Size = new System.Drawing.Size(58, 52);
            this.m_btnT.StGeorge = false;
            this.m_btnT.TabIndex = 16;
            this.m_btnT.Text = "";
            this.m_btnT.UseDefaultScheme = false;
            this.m_btnT.UseVisualStyleBackColor = false;
            this.m_btnT.Click += new System.EventHandler(this.m_btnT_Click);
            // 
            // m_btnR
            // 
            this.m_btnR.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnR.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnR.FlatAppearance.BorderSize = 0;
            this.m_btnR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnR.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnR.FontAutoSize = true;
            this.m_btnR.FontAutoSizePercentage = 20.833F;
            this.m_btnR.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnR.Location = new System.Drawing.Point(221, 156);
            this.m_btnR.Name = "";
            this.m_btnR.Size = new System.Drawing.Size(57, 52);
            this.m_btnR.StGeorge = false;
            this.m_btnR.TabIndex = 15;
            this.m_btnR.Text = "";
            this.m_btnR.UseDefaultScheme = false;
            this.m_btnR.UseVisualStyleBackColor = false;
            this.m_btnR.Click += new System.EventHandler(this.m_btnR_Click);
            // 
            // m_btnO
            // 
            this.m_btnO.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnO.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnO.FlatAppearance.BorderSize = 0;
            this.m_btnO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnO.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnO.FontAutoSize = true;
            this.m_btnO.FontAutoSizePercentage = 20.833F;
            this.m_btnO.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnO.Location = new System.Drawing.Point(557, 156);
            this.m_btnO.Name = "";
            this.m_btnO.Size = new System.Drawing.Size(57, 52);
            this.m_btnO.StGeorge = false;
            this.m_btnO.TabIndex = 20;
            this.m_btnO.Text = "";
            this.m_btnO.UseDefaultScheme = false;
            this.m_btnO.UseVisualStyleBackColor = false;
            this.m_btnO.Click += new System.EventHandler(this.m_btnO_Click);
            // 
            // m_btnI
            // 
            this.m_btnI.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnI.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnI.FlatAppearance.BorderSize = 0;
            this.m_btnI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnI.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnI.FontAutoSize = true;
            this.m_btnI.FontAutoSizePercentage = 20.833F;
            this.m_btnI.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnI.Location = new System.Drawing.Point(490, 156);
            this.m_btnI.Name = "";
            this.m_btnI.Size = new System.Drawing.Size(57, 52);
            this.m_btnI.StGeorge = false;
            this.m_btnI.TabIndex = 19;
            this.m_btnI.Text = "";
            this.m_btnI.UseDefaultScheme = false;
            this.m_btnI.UseVisualStyleBackColor = false;
            this.m_btnI.Click += new System.EventHandler(this.m_btnI_Click);
            // 
            // m_btnU
            // 
            this.m_btnU.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnU.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnU.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnU.FlatAppearance.BorderSize = 0;
            this.m_btnU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnU.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnU.FontAutoSize = true;
            this.m_btnU.FontAutoSizePercentage = 20.833F;
            this.m_btnU.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnU.Location = new System.Drawing.Point(422, 156);
            this.m_btnU.Name = "";
            this.m_btnU.Size = new System.Drawing.Size(58, 52);
            this.m_btnU.StGeorge = false;
            this.m_btnU.TabIndex = 18;
            this.m_btnU.Text = "";
            this.m_btnU.UseDefaultScheme = false;
            this.m_btnU.UseVisualStyleBackColor = false;
            this.m_btnU.Click += new System.EventHandler(this.m_btnU_Click);
            // 
            // m_btnP
            // 
            this.m_btnP.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnP.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnP.FlatAppearance.BorderSize = 0;
            this.m_btnP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnP.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnP.FontAutoSize = true;
            this.m_btnP.FontAutoSizePercentage = 20.833F;
            this.m_btnP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnP.Location = new System.Drawing.Point(624, 156);
            this.m_btnP.Name = "";
            this.m_btnP.Size = new System.Drawing.Size(58, 52);
            this.m_btnP.StGeorge = false;
            this.m_btnP.TabIndex = 21;
            this.m_btnP.Text = "";
            this.m_btnP.UseDefaultScheme = false;
            this.m_btnP.UseVisualStyleBackColor = false;
            this.m_btnP.Click += new System.EventHandler(this.m_btnP_Click);
            // 
            // m_btnSymbol1
            // 
            this.m_btnSymbol1.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnSymbol1.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnSymbol1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnSymbol1.FlatAppearance.BorderSize = 0;
            this.m_btnSymbol1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSymbol1.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnSymbol1.FontAutoSize = true;
            this.m_btnSymbol1.FontAutoSizePercentage = 20.833F;
            this.m_btnSymbol1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnSymbol1.Location = new System.Drawing.Point(691, 156);
            this.m_btnSymbol1.Name = "";
            this.m_btnSymbol1.Size = new System.Drawing.Size(58, 52);
            this.m_btnSymbol1.StGeorge = false;
            this.m_btnSymbol1.TabIndex = 22;
            this.m_btnSymbol1.Text = "";
            this.m_btnSymbol1.UseDefaultScheme = false;
            this.m_btnSymbol1.UseVisualStyleBackColor = false;
            this.m_btnSymbol1.Click += new System.EventHandler(this.m_btnSymbol1_Click);
            // 
            // panelVisitorExtra
            // 
            this.panelVisitorExtra.Controls.Add(this.m_btn0);
            this.panelVisitorExtra.Controls.Add(this.m_btn9);
            this.panelVisitorExtra.Controls.Add(this.m_btn8);
            this.panelVisitorExtra.Controls.Add(this.m_btn7);
            this.panelVisitorExtra.Controls.Add(this.m_btn6);
            this.panelVisitorExtra.Controls.Add(this.m_btn5);
            this.panelVisitorExtra.Controls.Add(this.m_btn4);
            this.panelVisitorExtra.Controls.Add(this.m_btn3);
            this.panelVisitorExtra.Controls.Add(this.m_btn2);
            this.panelVisitorExtra.Controls.Add(this.m_btn1);
            this.panelVisitorExtra.Controls.Add(this.textBoxCarReg);
            this.panelVisitorExtra.Controls.Add(this.m_btnE);
            this.panelVisitorExtra.Controls.Add(this.labelVisitorExtra);
            this.panelVisitorExtra.Controls.Add(this.m_btnP);
            this.panelVisitorExtra.Controls.Add(this.m_btnSymbol1);
            this.panelVisitorExtra.Controls.Add(this.m_btnO);
            this.panelVisitorExtra.Controls.Add(this.m_btnI);
            this.panelVisitorExtra.Controls.Add(this.m_btnT);
            this.panelVisitorExtra.Controls.Add(this.m_btnW);
            this.panelVisitorExtra.Controls.Add(this.m_btnR);
            this.panelVisitorExtra.Controls.Add(this.m_btnY);
            this.panelVisitorExtra.Controls.Add(this.m_btnQ);
            this.panelVisitorExtra.Controls.Add(this.m_btnU);
            this.panelVisitorExtra.Controls.Add(this.m_btnA);
            this.panelVisitorExtra.Controls.Add(this.m_btnS);
            this.panelVisitorExtra.Controls.Add(this.m_btnD);
            this.panelVisitorExtra.Controls.Add(this.m_btnF);
            this.panelVisitorExtra.Controls.Add(this.m_btnG);
            this.panelVisitorExtra.Controls.Add(this.m_btnH);
            this.panelVisitorExtra.Controls.Add(this.m_btnJ);
            this.panelVisitorExtra.Controls.Add(this.m_btnK);
            this.panelVisitorExtra.Controls.Add(this.m_btnL);
            this.panelVisitorExtra.Controls.Add(this.m_btnSymbol2);
            this.panelVisitorExtra.Controls.Add(this.m_btnZ);
            this.panelVisitorExtra.Controls.Add(this.m_btnX);
            this.panelVisitorExtra.Controls.Add(this.m_btnC);
            this.panelVisitorExtra.Controls.Add(this.m_btnV);
            this.panelVisitorExtra.Controls.Add(this.m_btnB);
            this.panelVisitorExtra.Controls.Add(this.m_btnN);
            this.panelVisitorExtra.Controls.Add(this.m_btnM);
            this.panelVisitorExtra.Controls.Add(this.m_btnSymbol3);
            this.panelVisitorExtra.Controls.Add(this.m_ButtonDeleteNumber);
            this.panelVisitorExtra.Controls.Add(this.m_btnSpace);
            this.panelVisitorExtra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVisitorExtra.Location = new System.Drawing.Point(3, 3);
            this.panelVisitorExtra.Name = "";
            this.panelVisitorExtra.Size = new System.Drawing.Size(929, 446);
            this.panelVisitorExtra.TabIndex = 0;
            this.panelVisitorExtra.Paint += new System.Windows.Forms.PaintEventHandler(this.panelVisitorExtra_Paint);
            // 
            // m_btn0
            // 
            this.m_btn0.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn0.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn0.FlatAppearance.BorderSize = 0;
            this.m_btn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn0.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn0.FontAutoSize = true;
            this.m_btn0.FontAutoSizePercentage = 20.833F;
            this.m_btn0.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn0.Location = new System.Drawing.Point(661, 89);
            this.m_btn0.Name = "";
            this.m_btn0.Size = new System.Drawing.Size(58, 52);
            this.m_btn0.StGeorge = false;
            this.m_btn0.TabIndex = 11;
            this.m_btn0.Text = "";
            this.m_btn0.UseDefaultScheme = false;
            this.m_btn0.UseVisualStyleBackColor = false;
            this.m_btn0.Click += new System.EventHandler(this.m_btn0_Click);
            // 
            // m_btn9
            // 
            this.m_btn9.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn9.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn9.FlatAppearance.BorderSize = 0;
            this.m_btn9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn9.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn9.FontAutoSize = true;
            this.m_btn9.FontAutoSizePercentage = 20.833F;
            this.m_btn9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn9.Location = new System.Drawing.Point(594, 89);
            this.m_btn9.Name = "";
            this.m_btn9.Size = new System.Drawing.Size(58, 52);
            this.m_btn9.StGeorge = false;
            this.m_btn9.TabIndex = 10;
            this.m_btn9.Text = "";
            this.m_btn9.UseDefaultScheme = false;
            this.m_btn9.UseVisualStyleBackColor = false;
            this.m_btn9.Click += new System.EventHandler(this.m_btn9_Click);
            // 
            // m_btn8
            // 
            this.m_btn8.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn8.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn8.FlatAppearance.BorderSize = 0;
            this.m_btn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn8.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn8.FontAutoSize = true;
            this.m_btn8.FontAutoSizePercentage = 20.833F;
            this.m_btn8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn8.Location = new System.Drawing.Point(527, 89);
            this.m_btn8.Name = "";
            this.m_btn8.Size = new System.Drawing.Size(58, 52);
            this.m_btn8.StGeorge = false;
            this.m_btn8.TabIndex = 9;
            this.m_btn8.Text = "";
            this.m_btn8.UseDefaultScheme = false;
            this.m_btn8.UseVisualStyleBackColor = false;
            this.m_btn8.Click += new System.EventHandler(this.m_btn8_Click);
            // 
            // m_btn7
            // 
            this.m_btn7.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn7.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn7.FlatAppearance.BorderSize = 0;
            this.m_btn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn7.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn7.FontAutoSize = true;
            this.m_btn7.FontAutoSizePercentage = 20.833F;
            this.m_btn7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn7.Location = new System.Drawing.Point(460, 89);
            this.m_btn7.Name = "";
            this.m_btn7.Size = new System.Drawing.Size(58, 52);
            this.m_btn7.StGeorge = false;
            this.m_btn7.TabIndex = 8;
            this.m_btn7.Text = "";
            this.m_btn7.UseDefaultScheme = false;
            this.m_btn7.UseVisualStyleBackColor = false;
            this.m_btn7.Click += new System.EventHandler(this.m_btn7_Click);
            // 
            // m_btn6
            // 
            this.m_btn6.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn6.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn6.FlatAppearance.BorderSize = 0;
            this.m_btn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn6.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn6.FontAutoSize = true;
            this.m_btn6.FontAutoSizePercentage = 20.833F;
            this.m_btn6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn6.Location = new System.Drawing.Point(393, 89);
            this.m_btn6.Name = "";
            this.m_btn6.Size = new System.Drawing.Size(58, 52);
            this.m_btn6.StGeorge = false;
            this.m_btn6.TabIndex = 7;
            this.m_btn6.Text = "";
            this.m_btn6.UseDefaultScheme = false;
            this.m_btn6.UseVisualStyleBackColor = false;
            this.m_btn6.Click += new System.EventHandler(this.m_btn6_Click);
            // 
            // m_btn5
            // 
            this.m_btn5.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn5.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn5.FlatAppearance.BorderSize = 0;
            this.m_btn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn5.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn5.FontAutoSize = true;
            this.m_btn5.FontAutoSizePercentage = 20.833F;
            this.m_btn5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn5.Location = new System.Drawing.Point(326, 89);
            this.m_btn5.Name = "";
            this.m_btn5.Size = new System.Drawing.Size(58, 52);
            this.m_btn5.StGeorge = false;
            this.m_btn5.TabIndex = 6;
            this.m_btn5.Text = "";
            this.m_btn5.UseDefaultScheme = false;
            this.m_btn5.UseVisualStyleBackColor = false;
            this.m_btn5.Click += new System.EventHandler(this.m_btn5_Click);
            // 
            // m_btn4
            // 
            this.m_btn4.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn4.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn4.FlatAppearance.BorderSize = 0;
            this.m_btn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn4.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn4.FontAutoSize = true;
            this.m_btn4.FontAutoSizePercentage = 20.833F;
            this.m_btn4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn4.Location = new System.Drawing.Point(259, 89);
            this.m_btn4.Name = "";
            this.m_btn4.Size = new System.Drawing.Size(58, 52);
            this.m_btn4.StGeorge = false;
            this.m_btn4.TabIndex = 5;
            this.m_btn4.Text = "";
            this.m_btn4.UseDefaultScheme = false;
            this.m_btn4.UseVisualStyleBackColor = false;
            this.m_btn4.Click += new System.EventHandler(this.m_btn4_Click);
            // 
            // m_btn3
            // 
            this.m_btn3.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn3.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn3.FlatAppearance.BorderSize = 0;
            this.m_btn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn3.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn3.FontAutoSize = true;
            this.m_btn3.FontAutoSizePercentage = 20.833F;
            this.m_btn3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn3.Location = new System.Drawing.Point(192, 89);
            this.m_btn3.Name = "";
            this.m_btn3.Size = new System.Drawing.Size(58, 52);
            this.m_btn3.StGeorge = false;
            this.m_btn3.TabIndex = 4;
            this.m_btn3.Text = "";
            this.m_btn3.UseDefaultScheme = false;
            this.m_btn3.UseVisualStyleBackColor = false;
            this.m_btn3.Click += new System.EventHandler(this.m_btn3_Click);
            // 
            // m_btn2
            // 
            this.m_btn2.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn2.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn2.FlatAppearance.BorderSize = 0;
            this.m_btn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn2.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn2.FontAutoSize = true;
            this.m_btn2.FontAutoSizePercentage = 20.833F;
            this.m_btn2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn2.Location = new System.Drawing.Point(125, 89);
            this.m_btn2.Name = "";
            this.m_btn2.Size = new System.Drawing.Size(58, 52);
            this.m_btn2.StGeorge = false;
            this.m_btn2.TabIndex = 3;
            this.m_btn2.Text = "";
            this.m_btn2.UseDefaultScheme = false;
            this.m_btn2.UseVisualStyleBackColor = false;
            this.m_btn2.Click += new System.EventHandler(this.m_btn2_Click);
            // 
            // m_btn1
            // 
            this.m_btn1.BackColor = System.Drawing.SystemColors.Control;
            this.m_btn1.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btn1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btn1.FlatAppearance.BorderSize = 0;
            this.m_btn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btn1.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btn1.FontAutoSize = true;
            this.m_btn1.FontAutoSizePercentage = 20.833F;
            this.m_btn1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btn1.Location = new System.Drawing.Point(58, 89);
            this.m_btn1.Name = "";
            this.m_btn1.Size = new System.Drawing.Size(58, 52);
            this.m_btn1.StGeorge = false;
            this.m_btn1.TabIndex = 2;
            this.m_btn1.Text = "";
            this.m_btn1.UseDefaultScheme = false;
            this.m_btn1.UseVisualStyleBackColor = false;
            this.m_btn1.Click += new System.EventHandler(this.m_btn1_Click);
            // 
            // textBoxCarReg
            // 
            this.textBoxCarReg.BackColor = System.Drawing.Color.Yellow;
            this.textBoxCarReg.Font = new System.Drawing.Font("", 13F, System.Drawing.FontStyle.Bold);
            this.textBoxCarReg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxCarReg.Location = new System.Drawing.Point(308, 54);
            this.textBoxCarReg.MaxLength = 30;
            this.textBoxCarReg.Name = "";
            this.textBoxCarReg.Size = new System.Drawing.Size(211, 29);
            this.textBoxCarReg.TabIndex = 1;
            this.textBoxCarReg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxCarReg.WordWrap = false;
            // 
            // m_btnA
            // 
            this.m_btnA.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnA.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnA.FlatAppearance.BorderSize = 0;
            this.m_btnA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnA.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnA.FontAutoSize = true;
            this.m_btnA.FontAutoSizePercentage = 20.833F;
            this.m_btnA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnA.Location = new System.Drawing.Point(57, 223);
            this.m_btnA.Name = "";
            this.m_btnA.Size = new System.Drawing.Size(57, 51);
            this.m_btnA.StGeorge = false;
            this.m_btnA.TabIndex = 23;
            this.m_btnA.Text = "";
            this.m_btnA.UseDefaultScheme = false;
            this.m_btnA.UseVisualStyleBackColor = false;
            this.m_btnA.Click += new System.EventHandler(this.m_btnA_Click);
            // 
            // m_btnS
            // 
            this.m_btnS.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnS.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnS.FlatAppearance.BorderSize = 0;
            this.m_btnS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnS.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnS.FontAutoSize = true;
            this.m_btnS.FontAutoSizePercentage = 20.833F;
            this.m_btnS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnS.Location = new System.Drawing.Point(124, 223);
            this.m_btnS.Name = "";
            this.m_btnS.Size = new System.Drawing.Size(57, 51);
            this.m_btnS.StGeorge = false;
            this.m_btnS.TabIndex = 24;
            this.m_btnS.Text = "";
            this.m_btnS.UseDefaultScheme = false;
            this.m_btnS.UseVisualStyleBackColor = false;
            this.m_btnS.Click += new System.EventHandler(this.m_btnS_Click);
            // 
            // m_btnD
            // 
            this.m_btnD.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnD.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnD.FlatAppearance.BorderSize = 0;
            this.m_btnD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnD.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnD.FontAutoSize = true;
            this.m_btnD.FontAutoSizePercentage = 20.833F;
            this.m_btnD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnD.Location = new System.Drawing.Point(191, 223);
            this.m_btnD.Name = "";
            this.m_btnD.Size = new System.Drawing.Size(58, 51);
            this.m_btnD.StGeorge = false;
            this.m_btnD.TabIndex = 25;
            this.m_btnD.Text = "";
            this.m_btnD.UseDefaultScheme = false;
            this.m_btnD.UseVisualStyleBackColor = false;
            this.m_btnD.Click += new System.EventHandler(this.m_btnD_Click);
            // 
            // m_btnF
            // 
            this.m_btnF.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnF.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnF.FlatAppearance.BorderSize = 0;
            this.m_btnF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnF.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnF.FontAutoSize = true;
            this.m_btnF.FontAutoSizePercentage = 20.833F;
            this.m_btnF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnF.Location = new System.Drawing.Point(258, 223);
            this.m_btnF.Name = "";
            this.m_btnF.Size = new System.Drawing.Size(58, 51);
            this.m_btnF.StGeorge = false;
            this.m_btnF.TabIndex = 26;
            this.m_btnF.Text = "";
            this.m_btnF.UseDefaultScheme = false;
            this.m_btnF.UseVisualStyleBackColor = false;
            this.m_btnF.Click += new System.EventHandler(this.m_btnF_Click);
            // 
            // m_btnG
            // 
            this.m_btnG.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnG.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnG.FlatAppearance.BorderSize = 0;
            this.m_btnG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnG.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnG.FontAutoSize = true;
            this.m_btnG.FontAutoSizePercentage = 20.833F;
            this.m_btnG.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnG.Location = new System.Drawing.Point(325, 223);
            this.m_btnG.Name = "";
            this.m_btnG.Size = new System.Drawing.Size(58, 51);
            this.m_btnG.StGeorge = false;
            this.m_btnG.TabIndex = 27;
            this.m_btnG.Text = "";
            this.m_btnG.UseDefaultScheme = false;
            this.m_btnG.UseVisualStyleBackColor = false;
            this.m_btnG.Click += new System.EventHandler(this.m_btnG_Click);
            // 
            // m_btnH
            // 
            this.m_btnH.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnH.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnH.FlatAppearance.BorderSize = 0;
            this.m_btnH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnH.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnH.FontAutoSize = true;
            this.m_btnH.FontAutoSizePercentage = 20.833F;
            this.m_btnH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnH.Location = new System.Drawing.Point(393, 223);
            this.m_btnH.Name = "";
            this.m_btnH.Size = new System.Drawing.Size(57, 51);
            this.m_btnH.StGeorge = false;
            this.m_btnH.TabIndex = 28;
            this.m_btnH.Text = "";
            this.m_btnH.UseDefaultScheme = false;
            this.m_btnH.UseVisualStyleBackColor = false;
            this.m_btnH.Click += new System.EventHandler(this.m_btnH_Click);
            // 
            // m_btnJ
            // 
            this.m_btnJ.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnJ.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnJ.FlatAppearance.BorderSize = 0;
            this.m_btnJ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnJ.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnJ.FontAutoSize = true;
            this.m_btnJ.FontAutoSizePercentage = 20.833F;
            this.m_btnJ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnJ.Location = new System.Drawing.Point(460, 223);
            this.m_btnJ.Name = "";
            this.m_btnJ.Size = new System.Drawing.Size(57, 51);
            this.m_btnJ.StGeorge = false;
            this.m_btnJ.TabIndex = 29;
            this.m_btnJ.Text = "";
            this.m_btnJ.UseDefaultScheme = false;
            this.m_btnJ.UseVisualStyleBackColor = false;
            this.m_btnJ.Click += new System.EventHandler(this.m_btnJ_Click);
            // 
            // m_btnK
            // 
            this.m_btnK.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnK.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnK.FlatAppearance.BorderSize = 0;
            this.m_btnK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnK.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnK.FontAutoSize = true;
            this.m_btnK.FontAutoSizePercentage = 20.833F;
            this.m_btnK.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnK.Location = new System.Drawing.Point(527, 223);
            this.m_btnK.Name = "";
            this.m_btnK.Size = new System.Drawing.Size(58, 51);
            this.m_btnK.StGeorge = false;
            this.m_btnK.TabIndex = 30;
            this.m_btnK.Text = "";
            this.m_btnK.UseDefaultScheme = false;
            this.m_btnK.UseVisualStyleBackColor = false;
            this.m_btnK.Click += new System.EventHandler(this.m_btnK_Click);
            // 
            // m_btnL
            // 
            this.m_btnL.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnL.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnL.FlatAppearance.BorderSize = 0;
            this.m_btnL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnL.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnL.FontAutoSize = true;
            this.m_btnL.FontAutoSizePercentage = 20.833F;
            this.m_btnL.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnL.Location = new System.Drawing.Point(594, 223);
            this.m_btnL.Name = "";
            this.m_btnL.Size = new System.Drawing.Size(58, 51);
            this.m_btnL.StGeorge = false;
            this.m_btnL.TabIndex = 31;
            this.m_btnL.Text = "";
            this.m_btnL.UseDefaultScheme = false;
            this.m_btnL.UseVisualStyleBackColor = false;
            this.m_btnL.Click += new System.EventHandler(this.m_btnL_Click);
            // 
            // m_btnSymbol2
            // 
            this.m_btnSymbol2.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnSymbol2.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnSymbol2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnSymbol2.FlatAppearance.BorderSize = 0;
            this.m_btnSymbol2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSymbol2.Font = new System.Drawing.Font("", 10.62483F, System.Drawing.FontStyle.Bold);
            this.m_btnSymbol2.FontAutoSize = true;
            this.m_btnSymbol2.FontAutoSizePercentage = 20.833F;
            this.m_btnSymbol2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnSymbol2.Location = new System.Drawing.Point(661, 223);
            this.m_btnSymbol2.Name = "";
            this.m_btnSymbol2.Size = new System.Drawing.Size(58, 51);
            this.m_btnSymbol2.StGeorge = false;
            this.m_btnSymbol2.TabIndex = 32;
            this.m_btnSymbol2.Text = "";
            this.m_btnSymbol2.UseDefaultScheme = false;
            this.m_btnSymbol2.UseVisualStyleBackColor = false;
            this.m_btnSymbol2.Click += new System.EventHandler(this.m_btnSymbol2_Click);
            // 
            // m_btnZ
            // 
            this.m_btnZ.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnZ.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnZ.FlatAppearance.BorderSize = 0;
            this.m_btnZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnZ.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnZ.FontAutoSize = true;
            this.m_btnZ.FontAutoSizePercentage = 20.833F;
            this.m_btnZ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnZ.Location = new System.Drawing.Point(86, 290);
            this.m_btnZ.Name = "";
            this.m_btnZ.Size = new System.Drawing.Size(58, 52);
            this.m_btnZ.StGeorge = false;
            this.m_btnZ.TabIndex = 33;
            this.m_btnZ.Text = "";
            this.m_btnZ.UseDefaultScheme = false;
            this.m_btnZ.UseVisualStyleBackColor = false;
            this.m_btnZ.Click += new System.EventHandler(this.m_btnZ_Click);
            // 
            // m_btnX
            // 
            this.m_btnX.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnX.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnX.FlatAppearance.BorderSize = 0;
            this.m_btnX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnX.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnX.FontAutoSize = true;
            this.m_btnX.FontAutoSizePercentage = 20.833F;
            this.m_btnX.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnX.Location = new System.Drawing.Point(154, 290);
            this.m_btnX.Name = "";
            this.m_btnX.Size = new System.Drawing.Size(57, 52);
            this.m_btnX.StGeorge = false;
            this.m_btnX.TabIndex = 34;
            this.m_btnX.Text = "";
            this.m_btnX.UseDefaultScheme = false;
            this.m_btnX.UseVisualStyleBackColor = false;
            this.m_btnX.Click += new System.EventHandler(this.m_btnX_Click);
            // 
            // m_btnC
            // 
            this.m_btnC.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnC.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnC.FlatAppearance.BorderSize = 0;
            this.m_btnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnC.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnC.FontAutoSize = true;
            this.m_btnC.FontAutoSizePercentage = 20.833F;
            this.m_btnC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnC.Location = new System.Drawing.Point(221, 290);
            this.m_btnC.Name = "";
            this.m_btnC.Size = new System.Drawing.Size(57, 52);
            this.m_btnC.StGeorge = false;
            this.m_btnC.TabIndex = 35;
            this.m_btnC.Text = "";
            this.m_btnC.UseDefaultScheme = false;
            this.m_btnC.UseVisualStyleBackColor = false;
            this.m_btnC.Click += new System.EventHandler(this.m_btnC_Click);
            // 
            // m_btnV
            // 
            this.m_btnV.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnV.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnV.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnV.FlatAppearance.BorderSize = 0;
            this.m_btnV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnV.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnV.FontAutoSize = true;
            this.m_btnV.FontAutoSizePercentage = 20.833F;
            this.m_btnV.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnV.Location = new System.Drawing.Point(288, 290);
            this.m_btnV.Name = "";
            this.m_btnV.Size = new System.Drawing.Size(58, 52);
            this.m_btnV.StGeorge = false;
            this.m_btnV.TabIndex = 36;
            this.m_btnV.Text = "";
            this.m_btnV.UseDefaultScheme = false;
            this.m_btnV.UseVisualStyleBackColor = false;
            this.m_btnV.Click += new System.EventHandler(this.m_btnV_Click);
            // 
            // m_btnB
            // 
            this.m_btnB.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnB.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnB.FlatAppearance.BorderSize = 0;
            this.m_btnB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnB.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnB.FontAutoSize = true;
            this.m_btnB.FontAutoSizePercentage = 20.833F;
            this.m_btnB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnB.Location = new System.Drawing.Point(355, 290);
            this.m_btnB.Name = "";
            this.m_btnB.Size = new System.Drawing.Size(58, 52);
            this.m_btnB.StGeorge = false;
            this.m_btnB.TabIndex = 37;
            this.m_btnB.Text = "";
            this.m_btnB.UseDefaultScheme = false;
            this.m_btnB.UseVisualStyleBackColor = false;
            this.m_btnB.Click += new System.EventHandler(this.m_btnB_Click);
            // 
            // m_btnN
            // 
            this.m_btnN.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnN.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnN.FlatAppearance.BorderSize = 0;
            this.m_btnN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnN.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnN.FontAutoSize = true;
            this.m_btnN.FontAutoSizePercentage = 20.833F;
            this.m_btnN.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnN.Location = new System.Drawing.Point(422, 290);
            this.m_btnN.Name = "";
            this.m_btnN.Size = new System.Drawing.Size(58, 52);
            this.m_btnN.StGeorge = false;
            this.m_btnN.TabIndex = 38;
            this.m_btnN.Text = "";
            this.m_btnN.UseDefaultScheme = false;
            this.m_btnN.UseVisualStyleBackColor = false;
            this.m_btnN.Click += new System.EventHandler(this.m_btnN_Click);
            // 
            // m_btnM
            // 
            this.m_btnM.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnM.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnM.FlatAppearance.BorderSize = 0;
            this.m_btnM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnM.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnM.FontAutoSize = true;
            this.m_btnM.FontAutoSizePercentage = 20.833F;
            this.m_btnM.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnM.Location = new System.Drawing.Point(490, 290);
            this.m_btnM.Name = "";
            this.m_btnM.Size = new System.Drawing.Size(57, 52);
            this.m_btnM.StGeorge = false;
            this.m_btnM.TabIndex = 39;
            this.m_btnM.Text = "";
            this.m_btnM.UseDefaultScheme = false;
            this.m_btnM.UseVisualStyleBackColor = false;
            this.m_btnM.Click += new System.EventHandler(this.m_btnM_Click);
            // 
            // m_btnSymbol3
            // 
            this.m_btnSymbol3.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnSymbol3.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnSymbol3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnSymbol3.FlatAppearance.BorderSize = 0;
            this.m_btnSymbol3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSymbol3.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_btnSymbol3.FontAutoSize = true;
            this.m_btnSymbol3.FontAutoSizePercentage = 20.833F;
            this.m_btnSymbol3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnSymbol3.Location = new System.Drawing.Point(557, 290);
            this.m_btnSymbol3.Name = "";
            this.m_btnSymbol3.Size = new System.Drawing.Size(57, 52);
            this.m_btnSymbol3.StGeorge = false;
            this.m_btnSymbol3.TabIndex = 40;
            this.m_btnSymbol3.Text = "";
            this.m_btnSymbol3.UseDefaultScheme = false;
            this.m_btnSymbol3.UseVisualStyleBackColor = false;
            this.m_btnSymbol3.Click += new System.EventHandler(this.m_btnSymbol3_Click);
            // 
            // m_ButtonDeleteNumber
            // 
            this.m_ButtonDeleteNumber.BackColor = System.Drawing.SystemColors.Control;
            this.m_ButtonDeleteNumber.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_ButtonDeleteNumber.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_ButtonDeleteNumber.FlatAppearance.BorderSize = 0;
            this.m_ButtonDeleteNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_ButtonDeleteNumber.Font = new System.Drawing.Font("", 10.83316F, System.Drawing.FontStyle.Bold);
            this.m_ButtonDeleteNumber.FontAutoSize = true;
            this.m_ButtonDeleteNumber.FontAutoSizePercentage = 20.833F;
            this.m_ButtonDeleteNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_ButtonDeleteNumber.Location = new System.Drawing.Point(624, 290);
            this.m_ButtonDeleteNumber.Name = "";
            this.m_ButtonDeleteNumber.Size = new System.Drawing.Size(58, 52);
            this.m_ButtonDeleteNumber.StGeorge = false;
            this.m_ButtonDeleteNumber.TabIndex = 41;
            this.m_ButtonDeleteNumber.Text = "Del";
            this.m_ButtonDeleteNumber.UseDefaultScheme = false;
            this.m_ButtonDeleteNumber.UseVisualStyleBackColor = false;
            this.m_ButtonDeleteNumber.Click += new System.EventHandler(this.m_ButtonDeleteNumber_Click);
            // 
            // m_btnSpace
            // 
            this.m_btnSpace.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnSpace.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnSpace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnSpace.FlatAppearance.BorderSize = 0;
            this.m_btnSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSpace.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSpace.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnSpace.Location = new System.Drawing.Point(175, 358);
            this.m_btnSpace.Name = "";
            this.m_btnSpace.Size = new System.Drawing.Size(422, 52);
            this.m_btnSpace.StGeorge = false;
            this.m_btnSpace.TabIndex = 42;
            this.m_btnSpace.UseDefaultScheme = false;
            this.m_btnSpace.UseVisualStyleBackColor = false;
            this.m_btnSpace.Click += new System.EventHandler(this.m_btnSpace_Click);
            // 
            // labelCarReg
            // 
            this.labelCarReg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCarReg.BorderColour = System.Drawing.Color.FromArgb(127, 157, 185);
            this.labelCarReg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCarReg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelCarReg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelCarReg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCarReg.Location = new System.Drawing.Point(120, 96);
            this.labelCarReg.Name = "";
            this.labelCarReg.Size = new System.Drawing.Size(424, 24);
            this.labelCarReg.TabIndex = 36;
            this.labelCarReg.Text = "";
            this.labelCarReg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnOutletMessage
            // 
            this.m_btnOutletMessage.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnOutletMessage.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnOutletMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnOutletMessage.FlatAppearance.BorderSize = 0;
            this.m_btnOutletMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnOutletMessage.Font = new System.Drawing.Font("", 8.4F, System.Drawing.FontStyle.Bold);
            this.m_btnOutletMessage.FontAutoSize = true;
            this.m_btnOutletMessage.FontAutoSizePercentage = 40F;
            this.m_btnOutletMessage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnOutletMessage.Location = new System.Drawing.Point(10, 9);
            this.m_btnOutletMessage.Name = "";
            this.m_btnOutletMessage.Size = new System.Drawing.Size(120, 21);
            this.m_btnOutletMessage.StGeorge = false;
            this.m_btnOutletMessage.TabIndex = 0;
            this.m_btnOutletMessage.Text = "";
            this.m_btnOutletMessage.UseDefaultScheme = false;
            this.m_btnOutletMessage.UseVisualStyleBackColor = false;
            this.m_btnOutletMessage.Click += new System.EventHandler(this.m_btnOutletMessage_Click);
            // 
            // panelNavigation
            // 
            this.panelNavigation.Controls.Add(this.m_btnNavigation);
            this.panelNavigation.Controls.Add(this.m_btnOutletMessage);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNavigation.Location = new System.Drawing.Point(0, 0);
            this.panelNavigation.Name = "";
            this.panelNavigation.Size = new System.Drawing.Size(945, 39);
            this.panelNavigation.TabIndex = 0;
            // 
            // m_btnNavigation
            // 
            this.m_btnNavigation.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnNavigation.ButtonColour = System.Drawing.SystemColors.Control;
            this.m_btnNavigation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnNavigation.FlatAppearance.BorderSize = 0;
            this.m_btnNavigation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnNavigation.Font = new System.Drawing.Font("", 9.6F, System.Drawing.FontStyle.Bold);
            this.m_btnNavigation.FontAutoSize = true;
            this.m_btnNavigation.FontAutoSizePercentage = 40F;
            this.m_btnNavigation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnNavigation.Location = new System.Drawing.Point(161, 7);
            this.m_btnNavigation.Name = "";
            this.m_btnNavigation.Size = new System.Drawing.Size(120, 24);
            this.m_btnNavigation.StGeorge = false;
            this.m_btnNavigation.TabIndex = 1;
            this.m_btnNavigation.Text = "";
            this.m_btnNavigation.UseVisualStyleBackColor = false;
            // 
            // m_NavigationSystem
            // 
            this.m_NavigationSystem.Controls.Add(this.m_BoardingVisitorProcess);
            this.m_NavigationSystem.Controls.Add(this.m_BoardingVisitorPolicies);
            this.m_NavigationSystem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_NavigationSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NavigationSystem.ItemSize = new System.Drawing.Size(400, 60);
            this.m_NavigationSystem.Location = new System.Drawing.Point(0, 39);
            this.m_NavigationSystem.Name = "";
            this.m_NavigationSystem.SelectedIndex = 0;
            this.m_NavigationSystem.Size = new System.Drawing.Size(945, 522);
            this.m_NavigationSystem.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.m_NavigationSystem.TabIndex = 1;
            this.m_NavigationSystem.SelectedIndexChanged += new System.EventHandler(this.m_BoardingVisitorPolicies_Show);
            // 
            // m_BoardingVisitorProcess
            // 
            this.m_BoardingVisitorProcess.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_BoardingVisitorProcess.Controls.Add(this.panelVisitorExtra);
            this.m_BoardingVisitorProcess.Location = new System.Drawing.Point(4, 64);
            this.m_BoardingVisitorProcess.Name = "m_BoardingVisitorProcess";
            this.m_BoardingVisitorProcess.Padding = new System.Windows.Forms.Padding(3);
            this.m_BoardingVisitorProcess.Size = new System.Drawing.Size(937, 454);
            this.m_BoardingVisitorProcess.TabIndex = 0;
            this.m_BoardingVisitorProcess.Text = "Outlet Process";
            this.m_BoardingVisitorProcess.ToolTipText = "Visitor Process";
            this.m_BoardingVisitorProcess.UseVisualStyleBackColor = true;
            // 
            // m_BoardingVisitorPolicies
            // 
            this.m_BoardingVisitorPolicies.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_BoardingVisitorPolicies.Controls.Add(this.m_BoardingVisitorSplitContainer);
            this.m_BoardingVisitorPolicies.Location = new System.Drawing.Point(4, 64);
            this.m_BoardingVisitorPolicies.Name = "m_BoardingVisitorPolicies";
            this.m_BoardingVisitorPolicies.Padding = new System.Windows.Forms.Padding(3);
            this.m_BoardingVisitorPolicies.Size = new System.Drawing.Size(937, 454);
            this.m_BoardingVisitorPolicies.TabIndex = 1;
            this.m_BoardingVisitorPolicies.Text = "Site Policies";
            this.m_BoardingVisitorPolicies.ToolTipText = "Site Policies";
            this.m_BoardingVisitorPolicies.UseVisualStyleBackColor = true;
            // 
            // m_BoardingVisitorSplitContainer
            // 
            this.m_BoardingVisitorSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_BoardingVisitorSplitContainer.Location = new System.Drawing.Point(3, 3);
            this.m_BoardingVisitorSplitContainer.Name = "m_BoardingVisitorSplitContainer";
            // 
            // m_BoardingVisitorSplitContainer.Panel1
            // 
            this.m_BoardingVisitorSplitContainer.Panel1.Controls.Add(this.m_BoardingVisitorPolicyContent);
            // 
            // m_BoardingVisitorSplitContainer.Panel2
            // 
            this.m_BoardingVisitorSplitContainer.Panel2.Controls.Add(this.m_BoardingVisitorPolicyImage);
            this.m_BoardingVisitorSplitContainer.Size = new System.Drawing.Size(929, 446);
            this.m_BoardingVisitorSplitContainer.SplitterDistance = 427;
            this.m_BoardingVisitorSplitContainer.TabIndex = 0;
            // 
            // m_BoardingVisitorPolicyContent
            // 
            this.m_BoardingVisitorPolicyContent.BackColor = System.Drawing.SystemColors.HighlightText;
            this.m_BoardingVisitorPolicyContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_BoardingVisitorPolicyContent.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BoardingVisitorPolicyContent.Location = new System.Drawing.Point(0, 0);
            this.m_BoardingVisitorPolicyContent.Multiline = true;
            this.m_BoardingVisitorPolicyContent.Name = "textBox1";
            this.m_BoardingVisitorPolicyContent.ReadOnly = true;
            this.m_BoardingVisitorPolicyContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_BoardingVisitorPolicyContent.Size = new System.Drawing.Size(427, 446);
            this.m_BoardingVisitorPolicyContent.TabIndex = 3;
            // 
            // m_BoardingVisitorPolicyImage
            // 
            this.m_BoardingVisitorPolicyImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_BoardingVisitorPolicyImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_BoardingVisitorPolicyImage.Location = new System.Drawing.Point(0, 0);
            this.m_BoardingVisitorPolicyImage.Name = "pictureBox1";
            this.m_BoardingVisitorPolicyImage.Size = new System.Drawing.Size(498, 446);
            this.m_BoardingVisitorPolicyImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_BoardingVisitorPolicyImage.TabIndex = 1;
            this.m_BoardingVisitorPolicyImage.TabStop = false;
            this.m_BoardingVisitorPolicyImage.UseWaitCursor = true;
            // 
            // FormVisitorExtra
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(945, 561);
            this.Controls.Add(this.m_NavigationSystem);
            this.Controls.Add(this.panelNavigation);
            this.MinimumSize = new System.Drawing.Size(312, 600);
            this.Name = "FormVisitorExtra";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Visitor Process";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VisitorExtraForm_FormClosing);
            this.panelVisitorExtra.ResumeLayout(false);
            this.panelVisitorExtra.PerformLayout();
            this.panelNavigation.ResumeLayout(false);
            this.m_NavigationSystem.ResumeLayout(false);
            this.m_BoardingVisitorProcess.ResumeLayout(false);
            this.m_BoardingVisitorPolicies.ResumeLayout(false);
            this.m_BoardingVisitorSplitContainer.Panel1.ResumeLayout(false);
            this.m_BoardingVisitorSplitContainer.Panel1.PerformLayout();
            this.m_BoardingVisitorSplitContainer.Panel2.ResumeLayout(false);
            this.m_BoardingVisitorSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_BoardingVisitorSplitContainer)).EndInit();
            this.m_BoardingVisitorSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_BoardingVisitorPolicyImage)).EndInit();
            this.ResumeLayout(false);
        }
        
        #endregion
        
        /// <summary>
        /// This applies the configured button and text colours to every key and both navigation
        /// buttons. Each new key button needs a line here as well as in ResetControlPositions.
        /// </summary>
        private void InitDisplayStyle()
        {
          // Backgrounds
          m_btnA.BackColor = DisplaySettings.ButtonColour;
          m_btnB.BackColor = DisplaySettings.ButtonColour;
          m_btnC.BackColor = DisplaySettings.ButtonColour;
          m_btnD.BackColor = DisplaySettings.ButtonColour;
          m_btnE.BackColor = DisplaySettings.ButtonColour;
          m_btnF.BackColor = DisplaySettings.ButtonColour;
          m_btnG.BackColor = DisplaySettings.ButtonColour;
          m_btnH.BackColor = DisplaySettings.ButtonColour;
          m_btnI.BackColor = DisplaySettings.ButtonColour;
          m_btnJ.BackColor = DisplaySettings.ButtonColour;
          m_btnK.BackColor = DisplaySettings.ButtonColour;
          m_btnL.BackColor = DisplaySettings.ButtonColour;
          m_btnM.BackColor = DisplaySettings.ButtonColour;
          m_btnN.BackColor = DisplaySettings.ButtonColour;
          m_btnO.BackColor = DisplaySettings.ButtonColour;
          m_btnP.BackColor = DisplaySettings.ButtonColour;
          m_btnQ.BackColor = DisplaySettings.ButtonColour;
          m_btnR.BackColor = DisplaySettings.ButtonColour;
          m_btnS.BackColor = DisplaySettings.ButtonColour;
          m_btnT.BackColor = DisplaySettings.ButtonColour;
          m_btnU.BackColor = DisplaySettings.ButtonColour;
          m_btnV.BackColor = DisplaySettings.ButtonColour;
          m_btnW.BackColor = DisplaySettings.ButtonColour;
          m_btnX.BackColor = DisplaySettings.ButtonColour;
          m_btnY.BackColor = DisplaySettings.ButtonColour;
          m_btnZ.BackColor = DisplaySettings.ButtonColour;
          m_btnSymbol2.BackColor = DisplaySettings.ButtonColour;
          // The outlet-message button sits on the navigation strip, not the keyboard panel, but
          // takes the same colours as the keys.
          m_btnOutletMessage.BackColor = DisplaySettings.ButtonColour;
          m_ButtonDeleteNumber.BackColor = DisplaySettings.ButtonColour;
          m_btnSymbol3.BackColor = DisplaySettings.ButtonColour;
          m_btnSymbol1.BackColor = DisplaySettings.ButtonColour;
          // The space bar takes the key background too, although the designer gives it its own
          // Arial font without font auto-sizing.
          m_btnSpace.BackColor = DisplaySettings.ButtonColour;
          // Foregrounds
          m_btnA.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnB.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnC.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnD.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnE.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnF.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnG.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnH.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnI.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnJ.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnK.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnL.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnM.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnN.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnO.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnP.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnQ.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnR.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnS.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnT.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnU.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnV.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnW.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnX.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnY.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnZ.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnSymbol2.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnOutletMessage.ForeColor = DisplaySettings.ButtonTextColour;
          m_ButtonDeleteNumber.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnSymbol3.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnSymbol1.ForeColor = DisplaySettings.ButtonTextColour;
          m_btnSpace.ForeColor = DisplaySettings.ButtonTextColour;
          // Numeric
          m_btn1.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn2.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn1.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn2.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn3.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn4.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn5.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn6.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn7.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn8.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn9.ForeColor = DisplaySettings.ButtonTextColour;
          m_btn0.ForeColor = DisplaySettings.ButtonTextColour;
          // Digit backgrounds are set here, after the digit foregrounds, rather than in the
          // Backgrounds block above.
          m_btn1.BackColor = DisplaySettings.ButtonColour;
          m_btn2.BackColor = DisplaySettings.ButtonColour;
          m_btn3.BackColor = DisplaySettings.ButtonColour;
          m_btn4.BackColor = DisplaySettings.ButtonColour;
          m_btn5.BackColor = DisplaySettings.ButtonColour;
          m_btn6.BackColor = DisplaySettings.ButtonColour;
          m_btn7.BackColor = DisplaySettings.ButtonColour;
          m_btn8.BackColor = DisplaySettings.ButtonColour;
          m_btn9.BackColor = DisplaySettings.ButtonColour;
          m_btn0.BackColor = DisplaySettings.ButtonColour;
          // Navigation
          m_btnNavigation.ForeColor = DisplaySettings.ButtonTextColour;
          // The navigation button takes the same colour pair, so both strip buttons match the
          // keys.
          m_btnNavigation.BackColor = DisplaySettings.ButtonColour;
        }

        /// <summary>
        /// Appends the text of a key to the car registration,
        /// upper-casing it when required
        /// </summary>
        private void AddCharacter(string text)
        {
            // When m_AutoUpper is set, every key text is upper-cased using the current culture.
            if (m_AutoUpper)
            {
                text = text.ToUpper();
            }
            else if (m_AutoUpperAfterSpaces)
            {
                // The registration's current length decides the case. It is read before this key's
                // text is appended.
                int length = textBoxCarReg.Text.Length;
                // An empty registration always upper-cases the first key.
                if (length == 0)
                {
                    text = text.ToUpper();
                }
                else if (textBoxCarReg.Text.Substring(length - 1, 1) == "")
                {
                    // Length is at least 1 in this branch, so Substring(length - 1, 1) takes the
                    // last character. When that character equals the compared string, the new key
                    // is upper-cased.
                    text = text.ToUpper();
                }
            }
            // MaxLength limits only text typed into the box. Text appended through the Text
            // property is not capped at 30.
            textBoxCarReg.Text += text;
        }

        // Keyboard
        // --------
        private void m_btnA_Click(object sender, EventArgs e)
        {
            // The designer wires each handler to one button, so each key press makes exactly one
            // AddCharacter call.
            AddCharacter("");
        }

        /// <summary>
        /// Each letter handler forwards its key's text to AddCharacter, so casing follows
        /// m_AutoUpper and m_AutoUpperAfterSpaces rather than the key itself.
        /// </summary>
        private void m_btnB_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnC_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnD_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnE_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnF_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnG_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnH_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnI_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnJ_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnK_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnL_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnM_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnN_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnO_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnP_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnQ_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnU_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnR_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnS_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnT_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnV_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnW_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnX_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnY_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btnZ_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        /// <summary>
        /// Digit keys also go through AddCharacter. Upper-casing leaves digits unchanged, so only
        /// the append matters for them.
        /// </summary>
        private void m_btn1_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btn2_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btn3_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btn4_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btn5_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btn6_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btn7_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btn8_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btn9_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        private void m_btn0_Click(object sender, EventArgs e)
        {
            AddCharacter("");
        }

        /// <summary>
        /// The space and symbol handlers skip AddCharacter and append directly, so their text is
        /// never case-changed.
        /// </summary>
        private void m_btnSpace_Click(object sender, EventArgs e)
        {
            textBoxCarReg.Text += "";
        }

        /// <summary>
        /// Symbol1 ends the Q row, Symbol2 follows L, and Symbol3 comes before Del, as
        /// ResetControlPositions lays them out.
        /// </summary>
        private void m_btnSymbol1_Click(object sender, EventArgs e)
        {
            textBoxCarReg.Text += "";
        }

        private void m_btnSymbol2_Click(object sender, EventArgs e)
        {
            textBoxCarReg.Text += "";
        }

        private void m_btnSymbol3_Click(object sender, EventArgs e)
        {
            textBoxCarReg.Text += "";
        }

        private void m_ButtonDeleteNumber_Click(object sender, EventArgs e)
        {
            // Del removes the last character only, and does nothing on an empty registration.
            if (textBoxCarReg.Text.Length > 0)
            {
                // For "AB12", length 4 gives index 3, and removing that one character leaves
                // "AB1".
                int index = textBoxCarReg.Text.Length - 1;
                textBoxCarReg.Text = textBoxCarReg.Text.Remove(index, 1);
            }
        }
        
        // CLASS: VisitorExtraForm
        // PRIVATE METHODS: VisitorExtraForm
        // =================================

        //---------------------------------------
        // Control Events
        //---------------------------------------

        //
        /// <summary>
        /// Occurs when the control is resized
        /// </summary>
        /// <param name="e">
        /// Event Argument object
        /// </param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The base handler runs first, so SizeChanged subscribers fire before this form's
            // layout pass.
            base.OnSizeChanged(e);
            // Respond to resizing the form and update location with actual
            ResizeForm();
        }

        //
        // Occurs after the Window has been displayed 
        // Used in place of OnLoad as this is to late to update window
        protected override void OnShown(EventArgs e)
        {
            // Respond to resizing the form and update location with actual
            ResizeForm();
            // Layout is done before base.OnShown, so Shown subscribers already see the final
            // sizes.
            base.OnShown(e);
        }

        /// <summary>
        /// OnSizeChanged and OnShown both call this, so every resize and the first display rerun
        /// the full layout.
        /// </summary>
        private void ResizeForm()
        {
            // ResizeBase must run first, because ResetControlPositions reads panelVisitorExtra's
            // new Width and Height.
            ResizeBase();
            ResetControlPositions();
        }

        private void ResizeBase()
        {
            // Cannot resize until all components are loaded
            if (!BaseFormLoaded)
            {
                // This runs before the base form reports loaded, including during
                // InitializeComponent when ClientSize is set. Layout is skipped then, and the
                // OnShown pass does it instead.
                return;
            }
            // Set the main window dimensions
            int width, height;
            //
            Rectangle bounds = this.ClientRectangle;
            // Panel width is 85% of the client width, and height is 59% of that width rather than
            // of the client height, so the panel keeps one aspect ratio. For a 945x561 client: 945
            // / 100 * 85 = 803.25, giving 803, then 803 / 100 * 59 = 473.77, giving 473.
            width = (int)(bounds.Width / 100f * m_PercentWidth);
            height = (int)(width / 100f * m_PercentHeight);
            //
            if (width < m_MinFormWidth)
            {
                // Below the minimum width both sides snap to the fixed 664x392 pair, so the aspect
                // ratio changes at this point.
                width = m_MinFormWidth;
                height = m_MinFormHeight;
            }
            //
            panelVisitorExtra.Dock = DockStyle.None;
            // Fill docking is turned off first. While the panel is docked, its size and position
            // follow the tab page, and the values set here would not hold.
            panelVisitorExtra.Size = new Size(width, height);
            bounds = this.ClientRectangle;
            // The panel is centred in the client area. For 945x561 with an 803x473 panel, left =
            // (945 - 803) / 2 = 71 and top = (561 - 473) / 2 = 44.
            int left = (bounds.Width - width) / 2;
            bounds = this.ClientRectangle;
            // A client shorter than the panel gives a negative top. For a 1600x700 client, the
            // panel is 1360x802, and (700 - 802) / 2 = -51, so the panel extends above the client
            // area.
            int top = (bounds.Height - height) / 2;
            panelVisitorExtra.Location = new Point(left, top);
        }

        private void ResetControlPositions()
        {
            // Cannot resize until all components are loaded
            if (!BaseFormLoaded)
            {
                // Same guard as ResizeBase, so calling this alone before the base form loads does
                // nothing.
                return;
            }
            //
            // temporary variables
            int w, h, left, top;
            // These are the sizes ResizeBase just applied, so every key scales with the panel
            // rather than with the client.
            float width = panelVisitorExtra.Width;
            float height = panelVisitorExtra.Height;
            // Navigation Panel
            float width2 = this.ClientRectangle.Width;
            // The navigation strip height is a percentage of the whole client height, not of the
            // panel. For 561: 55.
            int height2 = (int)(this.ClientRectangle.Height / 100f * m_PercentNavHeightReg);
            // The strip is docked Top, so changing its height also moves and shrinks the tab
            // control docked Fill beneath it.
            panelNavigation.Height = height2;
            // Both navigation buttons are 55.556% of the strip height (30 for a 55 strip) and
            // 16.667% of the client width (157 for 945).
            int temp = (int)(height2 / 100f * m_PercentNavHeightDigits);
            w = (int)(width2 / 100f * m_PercentNavHeightLetters);
            // The same margin, (55 - 30) / 2 = 12, is used for both the x and y offsets. The
            // second button therefore sits at 12*2 + 157 = 181.
            left = (height2 - temp) / 2;
            // Both strip buttons get the same size; only their x positions differ.
            m_btnOutletMessage.Size = new Size(w, temp);
            m_btnOutletMessage.Location = new Point(left, left);
            m_btnNavigation.Size = new Size(w, temp);
            m_btnNavigation.Location = new Point(left * 2 + w, left);
            //
            temp = (int)(height / 100f * m_PercentTextboxHeight);
            // The title label's top comes from TextboxVertSpacing and its height from
            // TextboxHeight. Only Y and height change; X and width stay as the designer set them.
            top = (int)(height / 100f * m_PercentTextboxVertSpacing);
            labelVisitorExtra.Height = temp;
            labelVisitorExtra.Location = new Point(labelVisitorExtra.Location.X, top);
            //
            w = (int)(width / 100f * m_PercentCarRegLabelWidth);
            // The Outlet percentage sets the textbox height, and CarRegLabelHeight sets its top,
            // as the next lines use them. For 473: height 28, top 77.
            int carRegHeight = (int)(height / 100f * m_PercentOutletHeight);
            int carRegTop = (int)(height / 100f * m_PercentCarRegLabelHeight);
            left = ((int)width - w) / 2;
            //
            textBoxCarReg.Size = new Size(w, carRegHeight);
            // In the 803x473 example the textbox is 160x28 at (321, 77). That sits between the
            // title, which spans 28 to 66, and the digit row at 125.
            textBoxCarReg.Location = new Point(left, carRegTop);
            // Keyboard
            temp = (int)(height / 100f * m_PercentControlVertSpacing);
            // One key side, as a percentage of panel width, serves as both key width and key
            // height, so keys stay square. For an 803-wide panel: h = 44 and the gap h4 = 20.
            h = (int)(width / 100f * m_PercentControlHorzSpacing);
            int h4 = (int)(width / 100f * m_PercentControlHorzGap);
            int spaceWidth = (int)(width / 100f * m_PercentTextboxWidth);
            int top0 = temp;
            // Digits
            left = (panelVisitorExtra.Width - (h * 10 + h4 * 9)) / 2;
            m_btn1.Size = new Size(h, h);
            m_btn1.Location = new Point(left, top0);
            // Each step adds the pitch of 64, so in the example the 0 key lands at 91 + 9*64 =
            // 667.
            left += h + h4;
            m_btn2.Size = new Size(h, h);
            m_btn2.Location = new Point(left, top0);
            left += h + h4;
            m_btn3.Size = new Size(h, h);
            m_btn3.Location = new Point(left, top0);
            left += h + h4;
            m_btn4.Size = new Size(h, h);
            m_btn4.Location = new Point(left, top0);
            left += h + h4;
            m_btn5.Size = new Size(h, h);
            m_btn5.Location = new Point(left, top0);
            left += h + h4;
            m_btn6.Size = new Size(h, h);
            m_btn6.Location = new Point(left, top0);
            left += h + h4;
            m_btn7.Size = new Size(h, h);
            m_btn7.Location = new Point(left, top0);
            left += h + h4;
            m_btn8.Size = new Size(h, h);
            m_btn8.Location = new Point(left, top0);
            left += h + h4;
            m_btn9.Size = new Size(h, h);
            m_btn9.Location = new Point(left, top0);
            left += h + h4;
            m_btn0.Size = new Size(h, h);
            m_btn0.Location = new Point(left, top0);
            // Rows step down by h + h4, so vertical and horizontal pitch are equal (64 in the
            // example). Space bar top = 125 + 4*64 = 381.
            top0 += h + h4;

            // This row has eleven keys, including Symbol1. 44*11 + 20*10 = 684, so left = 59. It
            // is wider than the rows above and below it.
            left = (panelVisitorExtra.Width - (h * 11 + h4 * 10)) / 2;
            // In the example this row's top is 125 + 64 = 189.
            m_btnQ.Size = new Size(h, h);
            m_btnQ.Location = new Point(left, top0);
            left += h + h4;
            m_btnW.Size = new Size(h, h);
            m_btnW.Location = new Point(left, top0);
            left += h + h4;
            m_btnE.Size = new Size(h, h);
            m_btnE.Location = new Point(left, top0);
            left += h + h4;
            m_btnR.Size = new Size(h, h);
            m_btnR.Location = new Point(left, top0);
            left += h + h4;
            m_btnT.Size = new Size(h, h);
            m_btnT.Location = new Point(left, top0);
            left += h + h4;
            m_btnY.Size = new Size(h, h);
            m_btnY.Location = new Point(left, top0);
            left += h + h4;
            m_btnU.Size = new Size(h, h);
            m_btnU.Location = new Point(left, top0);
            left += h + h4;
            m_btnI.Size = new Size(h, h);
            m_btnI.Location = new Point(left, top0);
            left += h + h4;
            m_btnO.Size = new Size(h, h);
            m_btnO.Location = new Point(left, top0);
            left += h + h4;
            m_btnP.Size = new Size(h, h);
            m_btnP.Location = new Point(left, top0);
            left += h + h4;
            // Symbol1 is the eleventh key: 59 + 10*64 = 699 in the example, with its right edge at
            // 743.
            m_btnSymbol1.Size = new Size(h, h);
            m_btnSymbol1.Location = new Point(left, top0);
            top0 += h + h4;
            
            // The A row uses the ten-key width, so it lines up with the digits. In the example A
            // sits at 91 and Symbol2 at 667, both at top 253.
            left = (panelVisitorExtra.Width - (h * 10 + h4 * 9)) / 2;
            m_btnA.Size = new Size(h, h);
            m_btnA.Location = new Point(left, top0);
            left += h + h4;
            m_btnS.Size = new Size(h, h);
            m_btnS.Location = new Point(left, top0);
            left += h + h4;
            m_btnD.Size = new Size(h, h);
            m_btnD.Location = new Point(left, top0);
            left += h + h4;
            m_btnF.Size = new Size(h, h);
            m_btnF.Location = new Point(left, top0);
            left += h + h4;
            m_btnG.Size = new Size(h, h);
            m_btnG.Location = new Point(left, top0);
            left += h + h4;
            m_btnH.Size = new Size(h, h);
            m_btnH.Location = new Point(left, top0);
            left += h + h4;
            m_btnJ.Size = new Size(h, h);
            m_btnJ.Location = new Point(left, top0);
            left += h + h4;
            m_btnK.Size = new Size(h, h);
            m_btnK.Location = new Point(left, top0);
            left += h + h4;
            m_btnL.Size = new Size(h, h);
            m_btnL.Location = new Point(left, top0);
            left += h + h4;
            m_btnSymbol2.Size = new Size(h, h);
            m_btnSymbol2.Location = new Point(left, top0);
            top0 += h + h4;
            
            // This row has nine keys: Z to M, Symbol3 and Del. 44*9 + 20*8 = 556, so left = 123.
            left = (panelVisitorExtra.Width - (h * 9 + h4 * 8)) / 2;
            m_btnZ.Size = new Size(h, h);
            m_btnZ.Location = new Point(left, top0);
            left += h + h4;
            m_btnX.Size = new Size(h, h);
            m_btnX.Location = new Point(left, top0);
            left += h + h4;
            m_btnC.Size = new Size(h, h);
            m_btnC.Location = new Point(left, top0);
            left += h + h4;
            m_btnV.Size = new Size(h, h);
            m_btnV.Location = new Point(left, top0);
            left += h + h4;
            m_btnB.Size = new Size(h, h);
            m_btnB.Location = new Point(left, top0);
            left += h + h4;
            m_btnN.Size = new Size(h, h);
            m_btnN.Location = new Point(left, top0);
            left += h + h4;
            m_btnM.Size = new Size(h, h);
            m_btnM.Location = new Point(left, top0);
            left += h + h4;
            m_btnSymbol3.Size = new Size(h, h);
            m_btnSymbol3.Location = new Point(left, top0);
            left += h + h4;
            // Del is the ninth key of this row: 123 + 8*64 = 635, at top 317 in the example.
            m_ButtonDeleteNumber.Size = new Size(h, h);
            m_ButtonDeleteNumber.Location = new Point(left, top0);
            top0 += h + h4;
            // The space bar is spaceWidth wide (803 * 53.012% gives 425) and one key high, centred under
            // the rows.
            left = (panelVisitorExtra.Width - spaceWidth) / 2;
            // In the example left = (803 - 425) / 2 = 189. The bar ends at 381 + 44 = 425, leaving
            // 48 pixels below it in the 473-high panel.
            m_btnSpace.Size = new Size(spaceWidth, h);
            m_btnSpace.Location = new Point(left, top0);
        }

        /// <summary>
        /// The designer wires this to the panel's Paint event. It draws nothing, so the panel shows
        /// only its background and child controls.
        /// </summary>
        private void panelVisitorExtra_Paint(object sender, PaintEventArgs e)
        {
        }

        // EVENT HANDLERS: VisitorExtraForm
        // ================================
        private void PolicyAccepted(string carReg, bool onLoad)
        {
          // do nothing if we have no listener
          if (OnPolicyAcceptedDone == null)
          {
            // With no subscribers, no event arguments are built and nothing is raised.
            return;
          }
          // Construct Event Arguments
          VisitorExtraEventArgs e = new VisitorExtraEventArgs(carReg, onLoad);
          // Pass the event arguments to any listening class
          OnPolicyAcceptedDone(this, e);
        }
    
        /// <summary>
        /// Reads the image size and bytes for CurLkSiteNo and stores them in
        /// m_BoardingVisitorPolicyImageBuffer. It returns nothing; LoadVisitorPCS reads the buffer
        /// afterwards.
        /// </summary>
        private void LoadisitorPCSImage()
        {
          try
          {
            string strsql = "SELECT pgarkar.svisitorpolicyimagesize, pgarkar.bvisitorpolicyimage" + Environment.NewLine +
              "FROM pgarkar WHERE pgarkar.lksiteno = " + CurLkSiteNo.ToString();
            DbCommand dbCmd = new NpgsqlCommand();
            dbCmd.CommandType = CommandType.Text;
            dbCmd.CommandText = strsql;
            // Only the first returned row is read. When no row exists, the buffer keeps its
            // previous value.
            DataTable dt = m_sqlcon.QueryAsDataTable(strsql);
            if (dt.Rows.Count > 0)
            {
              DataRow dr = dt.Rows[0];
              // A DBNull or non-int size makes this cast throw. The catch below reports that. A
              // size of zero or less leaves the buffer untouched.
              if ((int)dr["svisitorpolicyimagesize"] > 0)
              {
                // The column must hold a byte array. A DBNull value here fails the cast and goes
                // to the catch, which again leaves the buffer as it was.
                m_BoardingVisitorPolicyImageBuffer = (byte[])dr["bvisitorpolicyimage"];
              }
            }
          }
          catch (Exception ex)
          {
            // After the error box the method returns normally, so LoadVisitorPCS carries on and
            // finds the buffer unchanged.
            rrErrorBox.Show("LoadSitePolicy()", "Failed to load load visitor policy image:", ex, tmSettings.ClientID);
          }
        }

        /// <summary>
        /// Returns the policy text for the current site. Its only caller assigns the result
        /// straight to the read-only policy text box.
        /// </summary>
        private string LoadVisitorPCSText()
        {
          try
          {
            string strsql = "SELECT pgarkar.svisitorpolicytext" + Environment.NewLine +
              "FROM pgarkar WHERE pgarkar.lksiteno = " + CurLkSiteNo.ToString();
            DbCommand dbCmd = new NpgsqlCommand();
            dbCmd.CommandType = CommandType.Text;
            dbCmd.CommandText = strsql;
            // QueryString decides what comes back when no row matches; this method passes that
            // value on unchanged.
            return m_sqlcon.QueryString(strsql);
          }
          catch (Exception ex)
          {
            rrErrorBox.Show("RetrieveSitePolicyText()", "Failed to retrieve visitor policy text from database:", ex, tmSettings.ClientID);
            // On failure the error box is shown first. The policy text box is then cleared to an
            // empty string rather than left as it was.
            return string.Empty;
          }
        }
        
        /// <summary>
        /// Loads the company image and text for the site boarding process:
        /// e.g. all site policies!
        /// </summary>
        private void LoadVisitorPCS()
        {
          // Both helpers catch their own errors, so this outer catch mostly sees failures from
          // building or showing the image.
          try
          {
            // Load Text and Image
            // -------------------
            //
            m_BoardingVisitorPolicyContent.Text = LoadVisitorPCSText();
            // The text is assigned before the image is loaded. A policy text therefore still shows
            // when the image fails.
            LoadisitorPCSImage();
            //
            if (m_BoardingVisitorPolicyImageBuffer != null)
            {
              // The stream wraps the same buffer and is disposed in the finally block, whether the
              // conversion succeeds or throws.
              System.IO.MemoryStream mStreamImage = new System.IO.MemoryStream(m_BoardingVisitorPolicyImageBuffer);
              try
              {
                //
                // Construct an image from the database
                System.Drawing.ImageConverter ic = new System.Drawing.ImageConverter();
                // ImageConverter builds the image straight from the byte array. Data that is not
                // an image throws, and the outer catch shows the message.
                m_BoardingVisitorPolicyImage.Image = ic.ConvertFrom(m_BoardingVisitorPolicyImageBuffer) as Image;
                //
                // update the image
                m_BoardingVisitorPolicyImage.Refresh();
              }
              finally
              {
                mStreamImage.Dispose();
              }
            }
          }
          catch(Exception ex)
          {
            // Only the exception message is shown, with an information icon. The form stays open,
            // and the policy tab keeps whatever text was already assigned.
            System.Windows.Forms.MessageBox.Show(ex.Message, "LOAD VISITOR POLICY", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
        
        /// <summary>
        /// Occurs when the selected tab changes; loads the site policies
        /// the first time their tab is shown
        /// </summary>
        /// <param name="sender">
        /// A <see cref="System.Object"/>
        /// </param>
        /// <param name="e">
        /// A <see cref="System.EventArgs"/>
        /// </param>
        private void m_BoardingVisitorPolicies_Show(object sender, EventArgs e)
        {
          // Pending messages are pumped so the newly selected tab can paint before the blocking
          // database load.
          Application.DoEvents();
          //
          if (m_NavigationSystem.SelectedIndex == 1 && !bLoadedSitePolicy)
          {
            // The wait cursor covers both database queries and the image build.
            Cursor.Current = Cursors.WaitCursor;
            // Policies are loaded on the first selection of the second tab only. The flag is set
            // even if the load failed, because LoadVisitorPCS catches every exception, so a failed
            // load is not retried on later visits.
            LoadVisitorPCS();
            // LoadVisitorPCS catches its own exceptions, so this restore is reached even when
            // loading fails.
            Cursor.Current = Cursors.Default;
            //
            bLoadedSitePolicy = true;
          }
        }

        #region Overrides handles the ALT KEY key combinations & Keypad
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys without Alt, and Alt with any key not listed below, fall through untouched to
            // the base handler.
            if (e.Alt)
            {
                switch (e.KeyCode)
                {
                    // Alt alone is suppressed, so it produces no key press for the focused
                    // control.
                    case Keys.Menu:
                        {
                            e.SuppressKeyPress = true;
                            break;
                        }

                    // Alt+R selects the process tab and Alt+S the policies tab. Setting
                    // SelectedTab raises SelectedIndexChanged, so Alt+S also triggers the first
                    // policy load.
                    case Keys.R:
                        {
                            m_NavigationSystem.Focus();
                            m_NavigationSystem.SelectedTab = m_BoardingVisitorProcess;
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            break;
                        }

                    case Keys.S:
                        {
                            m_NavigationSystem.Focus();
                            m_NavigationSystem.SelectedTab = m_BoardingVisitorPolicies;
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            break;
                        }

                    // Alt+A puts focus on the navigation button, where releasing Enter raises the
                    // accepted event and closes the form.
                    case Keys.A:
                        {
                            // Focus goes to the strip panel first and then to the button inside
                            // it, so the next Enter released reaches the navigation button's
                            // key-up handler.
                            panelNavigation.Focus();
                            m_btnNavigation.Focus();
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            break;
                        }

                    // Alt+C puts focus on the outlet-message button, where Enter closes the form
                    // without raising the accepted event.
                    case Keys.C:
                        {
                            panelNavigation.Focus();
                            // Focus lands on the outlet-message button, whose KeyPress handler
                            // closes the form on Enter.
                            m_btnOutletMessage.Focus();
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            break;
                        }
                }
            }
            // The base call always runs, so KeyDown subscribers still receive every key, including
            // the handled Alt combinations.
            base.OnKeyDown(e);
        }
        /// <summary>
        /// A click closes the form without raising OnPolicyAcceptedDone, so listeners receive no
        /// registration.
        /// </summary>
        private void m_btnOutletMessage_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Wired only to the outlet-message button's KeyPress, so it fires only while that button
        /// has focus.
        /// </summary>
        private void VisitorExtraForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A key press comparison against Keys.Enter matches the carriage-return character.
            if (e.KeyChar == (char)Keys.Enter)
            {
                Close();
            }
        }
        /// <summary>
        /// Wired only to the navigation button's KeyUp. By the time key-up arrives, the matching
        /// key-down has already passed through OnKeyDown.
        /// </summary>
        private void VisitorExtraForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The Enter key-up on the navigation button is the only path shown that raises the
                // accepted event. The true flag reaches listeners as SitePolicyAccepted, and the
                // current textbox text as CarRegistration.
                PolicyAccepted(textBoxCarReg.Text,true);
                // The event is raised before Close, so listeners run while the form and its
                // textbox are still open.
                Close();
            }
        }

        #endregion
        /// <summary>
        /// Empty handler, so closing is never cancelled here.
        /// </summary>
        private void VisitorExtraForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }


    // TYPES
    // -----
    
        public class VisitorExtraEventArgs : EventArgs
        {
            
            /// <summary>
            /// Holds the registration exactly as the textbox had it, without trimming; it can be
            /// empty.
            /// </summary>
            private string m_CarRegistration;
            /// <summary>
            /// Backs SitePolicyAccepted and is set only through SetPolicyAccepted during
            /// construction.
            /// </summary>
            private bool m_OnPolicyAccepted;
            
            /// <summary>
            /// Both values are fixed at construction through private setters, so listeners cannot
            /// alter them.
            /// </summary>
            public VisitorExtraEventArgs(string carRegistration, bool policyAccepted)
            {
                SetCarRegistration(carRegistration);
                SetPolicyAccepted(policyAccepted);
            }
            
            // Properties
            // ==========
            public string CarRegistration
            {
                get 
                { 
                  return m_CarRegistration;
                }
            }
            private void SetCarRegistration(string Input)
            {
              m_CarRegistration = Input;
            }
            

            /// <summary>
            /// Read-only for listeners, since there is no public setter.
            /// </summary>
            public bool SitePolicyAccepted
            {
                get 
                { 
                  return m_OnPolicyAccepted;
                }
            }
            private void SetPolicyAccepted(bool Input)
            {
              m_OnPolicyAccepted = Input;
            }

        }
        
        /// <summary>
        /// Listeners receive the form as sender and the registration with the accepted flag.
        /// </summary>
        public delegate void PolicyAcceptedEventHandler(object sender, VisitorExtraEventArgs e);
    }   
}
