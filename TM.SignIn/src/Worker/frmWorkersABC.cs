/*
 * Shows a modal grid of twenty-seven round buttons and one caption label, waits for the user to
 * press one, logs the string tied to that button and closes. The constructor builds the controls,
 * applies base formatting and the configured colours, then blocks inside ShowDialog until a
 * handler closes the form. After the base form reports itself loaded, each size change runs
 * ResetButtons. It takes a square side length from FontSize and gaps from CalcHGap and CalcVGap,
 * then places the buttons in six columns and five rows. Twenty-six click handlers pass a string to
 * ExitForm, which logs it and closes; the btnYacht handler calls Close directly and logs nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Controls.Button;
using static VelvoVex.ClientSettings;
using TM.Settings;
using Linkage = VelvoVex.Linkage;
using VelvoVex.Controls.TextCtrl;

namespace TM.SignIn.Worker
{
    /// <summary>
    /// Derives from FormSignInBase, which supplies FormatForm, BaseFormLoaded and the Log used
    /// below. The whole life of the form runs inside its own constructor, so creating an instance
    /// means showing it modally and waiting for a choice.
    /// </summary>
    public class frmWorkersABC : FormSignInBase
    {
        /// <summary>
        /// Set from the constructor argument before the dialog opens; nothing else in this class
        /// assigns it.
        /// </summary>
        private Linkage dataLink;
        /// <summary>
        /// Copied from the constructor's company argument before ShowDialog, so it already holds
        /// that value while the dialog is open.
        /// </summary>
        private String companyRef;
        /// <summary>
        /// Each button fills one cell of a six-column, five-row grid. Aardvarck through Frog make
        /// up row one from left to right. The next three groups of six fields (Goat to Lion, Monkey
        /// to Rat, Snake to Xray) fill rows two to four from right to left. Row five holds Yak,
        /// Zebra and, in the last column, Yacht.
        /// </summary>
        private RoundButton btnAardvarck;
        private RoundButton btnButterfly;
        private RoundButton btnCat;
        private RoundButton btnDog;
        private RoundButton btnEarth;
        private RoundButton btnFrog;
        private RoundButton btnGoat;
        private RoundButton btnHouse;
        private RoundButton btnInsect;
        private RoundButton btnJet;
        private RoundButton btnKite;
        private RoundButton btnLion;
        private RoundButton btnMonkey;
        private RoundButton btnNest;
        private RoundButton btnOtter;
        private RoundButton btnPuppy;
        private RoundButton btnQant;
        private RoundButton btnRat;
        private RoundButton btnSnake;
        private RoundButton btnTiger;
        private RoundButton btnUnicorn;
        private RoundButton btnVulture;
        private RoundButton btnWeasel;
        private RoundButton btnXray;
        private RoundButton btnYacht;
        private RoundButton btnZebra;
        private RoundButton btnYak;
        /// <summary>
        /// Occupies the three middle cells of row five, between btnZebra and btnYacht, so the
        /// twenty-seven buttons and this label together fill all thirty grid cells.
        /// </summary>
        private rrLabelBase lblWorkerABC;
        /// <summary>
        /// Disposed in Dispose only when it is not null and disposing is true.
        /// </summary>
        private System.ComponentModel.Container components;

        #region Initiation

        /// <summary>
        /// Order matters: InitializeComponent must come first so the controls exist, the fields are
        /// set before ShowDialog, and ShowDialog is last because it does not return until the form
        /// closes. Any code placed after it runs only once a button has closed the dialog.
        /// </summary>
        public frmWorkersABC (Linkage link, FormLoadInfo forminfo, String company)
        {
            // Creates all buttons and the label and sets their design-time positions, colours and
            // texts, which the next steps then adjust.
            InitializeComponent();

            // Applies the base class formatting using the supplied FormLoadInfo; this happens
            // after the controls exist so it can act on a fully built form.
            FormatForm(forminfo);

            // Stored now because the constructor does not return until the dialog closes, so the
            // fields would otherwise stay unset while it is open.
            companyRef = company;

            dataLink = link;

            //formats the form
            Text = tmSettings.ServiceProductName;
            // Runs after Text is set and before ShowDialog, so the configured colours are already
            // in place when the form is first painted.
            LoadDisplaySettings();

            //displays the form
            ShowDialog();
        }

        /// <summary>
        /// Standard Windows Forms disposal: the container is released only on an explicit dispose,
        /// and the base class always gets the call so the window handle and child controls are
        /// freed.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        } 

        /// <summary>
        /// Builds the design-time layout: six columns at x 19, 115, 211, 307, 403 and 499, and five
        /// rows at y 17, 103, 190, 276 and 362, with cells of about 77 by 69. Once the base form is
        /// loaded, ResetButtons replaces these sizes and positions on each size change, so they
        /// mostly matter for the first paint.
        /// </summary>
        private void InitializeComponent ()
        {
            // All controls are created before any property is set, so every field is non-null by
            // the time the property blocks and Controls.Add run.
            this.btnAardvarck = new RoundButton();
            this.btnButterfly = new RoundButton();
            this.btnCat = new RoundButton();
            this.btnDog = new RoundButton();
            this.btnEarth = new RoundButton();
            this.btnFrog = new RoundButton();
            this.btnGoat = new RoundButton();
            this.btnHouse = new RoundButton();
            this.btnInsect = new RoundButton();
            this.btnJet = new RoundButton();
            this.btnKite = new RoundButton();
            this.btnLion = new RoundButton();
            this.btnMonkey = new RoundButton();
            this.btnNest = new RoundButton();
            this.btnOtter = new RoundButton();
            this.btnPuppy = new RoundButton();
            this.btnQant = new RoundButton();
            this.btnRat = new RoundButton();
            this.btnSnake = new RoundButton();
            this.btnTiger = new RoundButton();
            this.btnUnicorn = new RoundButton();
            this.btnVulture = new RoundButton();
            this.btnWeasel = new RoundButton();
            this.btnXray = new RoundButton();
            this.btnYacht = new RoundButton();
            this.btnZebra = new RoundButton();
            this.btnYak = new RoundButton();
            this.lblWorkerABC = new rrLabelBase();
            // Defers layout while about a hundred properties change; it is paired with
            // ResumeLayout at the end of this method.
            this.SuspendLayout();
            // 
            // btnAardvarck
            // 
            this.btnAardvarck.BackColor = SystemColors.ControlLightLight;
            // ButtonColour and TextColour set here are only design-time defaults. LoadDisplaySettings
            // replaces them once the form is built.
            this.btnAardvarck.ButtonColour = Color.Orange;
            // The font family name is read from CscProperties.Obtain and converted with ToString.
            // Every button and the label use that same key, so all of them share one family.
            this.btnAardvarck.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnAardvarck.FontAutoSize = true;
            // Together with FontAutoSize this percentage is handed to RoundButton; the same 32.813
            // value is used on all twenty-seven buttons and 15 on the label.
            this.btnAardvarck.FontAutoSizePercentage = 32.813F;
            // Top-left cell; columns are 96 pixels apart (77 wide plus a 19 pixel gap), so the
            // next button starts at x 115.
            this.btnAardvarck.Location = new System.Drawing.Point(19, 17);
            this.btnAardvarck.Name = ((Object)(CscProperties.Obtain("B3149EA2AC96E00E3A0DDA0F"))).ToString();
            this.btnAardvarck.Size = new System.Drawing.Size(77, 69);
            // Tab order runs 0 to 5 across row one and continues left to right through later rows,
            // even where the field order in a row runs right to left.
            this.btnAardvarck.TabIndex = 0;
            // The caption comes from CscProperties.Obtain, as do most button texts and names in
            // this method.
            this.btnAardvarck.Text = ((Object)(CscProperties.Obtain("B3B498DF6E93A21E2302"))).ToString();
            this.btnAardvarck.TextColour = Color.Black;
            this.btnAardvarck.UseVisualStyleBackColor = false;
            // Every button is wired to its own handler; all of them end by closing the form,
            // either directly or through ExitForm.
            this.btnAardvarck.Click += new EventHandler(btnAardvarck_Click);
            // 
            // btnButterfly
            // 
            this.btnButterfly.BackColor = SystemColors.ControlLightLight;
            this.btnButterfly.ButtonColour = Color.Orange;
            this.btnButterfly.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnButterfly.FontAutoSize = true;
            this.btnButterfly.FontAutoSizePercentage = 32.813F;
            this.btnButterfly.Location = new System.Drawing.Point(115, 17);
            this.btnButterfly.Name = ((Object)(CscProperties.Obtain("B3149EBADCCBD30D2A47"))).ToString();
            this.btnButterfly.Size = new System.Drawing.Size(77, 69);
            this.btnButterfly.TabIndex = 1;
            this.btnButterfly.Text = ((Object)(CscProperties.Obtain("B3B48C8410D12116EC02"))).ToString();
            this.btnButterfly.TextColour = Color.Black;
            this.btnButterfly.UseVisualStyleBackColor = false;
            this.btnButterfly.Click += new EventHandler(btnButterfly_Click);
            // 
            // btnCat
            // 
            this.btnCat.BackColor = SystemColors.ControlLightLight;
            this.btnCat.ButtonColour = Color.Orange;
            this.btnCat.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnCat.FontAutoSize = true;
            this.btnCat.FontAutoSizePercentage = 32.813F;
            this.btnCat.Location = new System.Drawing.Point(211, 17);
            this.btnCat.Name = ((Object)(CscProperties.Obtain("B3149EBEDCCEC000"))).ToString();
            this.btnCat.Size = new System.Drawing.Size(77, 69);
            this.btnCat.TabIndex = 2;
            this.btnCat.Text = ((Object)(CscProperties.Obtain("B3B489D8C0078F18"))).ToString();
            this.btnCat.TextColour = Color.Black;
            this.btnCat.UseVisualStyleBackColor = false;
            this.btnCat.Click += new EventHandler(btnCat_Click);
            // 
            // btnDog
            // 
            this.btnDog.BackColor = SystemColors.ControlLightLight;
            this.btnDog.ButtonColour = Color.Orange;
            this.btnDog.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnDog.FontAutoSize = true;
            this.btnDog.FontAutoSizePercentage = 32.813F;
            this.btnDog.Location = new System.Drawing.Point(307, 17);
            this.btnDog.Name = ((Object)(CscProperties.Obtain("B3149EBEDFC5DF1D"))).ToString();
            this.btnDog.Size = new System.Drawing.Size(77, 69);
            this.btnDog.TabIndex = 3;
            this.btnDog.Text = ((Object)(CscProperties.Obtain("B3B489D8F62D87B2"))).ToString();
            this.btnDog.TextColour = Color.Black;
            this.btnDog.UseVisualStyleBackColor = false;
            this.btnDog.Click += new EventHandler(btnDog_Click);
            // 
            // btnEarth
            // 
            this.btnEarth.BackColor = SystemColors.ControlLightLight;
            this.btnEarth.ButtonColour = Color.Orange;
            this.btnEarth.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnEarth.FontAutoSize = true;
            this.btnEarth.FontAutoSizePercentage = 32.813F;
            this.btnEarth.Location = new System.Drawing.Point(403, 17);
            this.btnEarth.Name = ((Object)(CscProperties.Obtain("B3149EBEFCEBFA0F"))).ToString();
            this.btnEarth.Size = new System.Drawing.Size(77, 69);
            this.btnEarth.TabIndex = 4;
            this.btnEarth.Text = ((Object)(CscProperties.Obtain("B3B489DFFD9DF814"))).ToString();
            this.btnEarth.TextColour = Color.Black;
            this.btnEarth.UseVisualStyleBackColor = false;
            this.btnEarth.Click += new EventHandler(btnEarth_Click);
            // 
            // btnFrog
            // 
            this.btnFrog.BackColor = SystemColors.ControlLightLight;
            this.btnFrog.ButtonColour = Color.Orange;
            this.btnFrog.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnFrog.FontAutoSize = true;
            this.btnFrog.FontAutoSizePercentage = 32.813F;
            this.btnFrog.Location = new System.Drawing.Point(499, 17);
            this.btnFrog.Name = ((Object)(CscProperties.Obtain("B3149EBEHCKBI"))).ToString();
            this.btnFrog.Size = new System.Drawing.Size(77, 69);
            this.btnFrog.TabIndex = 5;
            this.btnFrog.Text = ((Object)(CscProperties.Obtain("B3B489DCGEAL"))).ToString();
            this.btnFrog.TextColour = Color.Black;
            this.btnFrog.UseVisualStyleBackColor = false;
            this.btnFrog.Click += new EventHandler(btnFrog_Click);
            // 
            // btnGoat
            // 
            this.btnGoat.BackColor = SystemColors.ControlLightLight;
            this.btnGoat.ButtonColour = Color.Orange;
            this.btnGoat.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnGoat.FontAutoSize = true;
            this.btnGoat.FontAutoSizePercentage = 32.813F;
            // Rightmost cell of row two, with tab index 11, which is the last stop in that row
            // because tab order runs left to right.
            this.btnGoat.Location = new System.Drawing.Point(499, 103);
            this.btnGoat.Name = ((Object)(CscProperties.Obtain("B3149EBJBDBH"))).ToString();
            this.btnGoat.Size = new System.Drawing.Size(77, 69);
            this.btnGoat.TabIndex = 11;
            this.btnGoat.Text = ((Object)(CscProperties.Obtain("B3B489AKD8L"))).ToString();
            this.btnGoat.TextColour = Color.Black;
            this.btnGoat.UseVisualStyleBackColor = false;
            this.btnGoat.Click += new EventHandler(btnGoat_Click);
            // 
            // btnHouse
            // 
            this.btnHouse.BackColor = SystemColors.ControlLightLight;
            this.btnHouse.ButtonColour = Color.Orange;
            this.btnHouse.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnHouse.FontAutoSize = true;
            this.btnHouse.FontAutoSizePercentage = 32.813F;
            this.btnHouse.Location = new System.Drawing.Point(403, 103);
            this.btnHouse.Name = ((Object)(CscProperties.Obtain("B3149EBJGFNK"))).ToString();
            this.btnHouse.Size = new System.Drawing.Size(77, 69);
            this.btnHouse.TabIndex = 10;
            this.btnHouse.Text = ((Object)(CscProperties.Obtain("B3B489ALEIMC"))).ToString();
            this.btnHouse.TextColour = Color.Black;
            this.btnHouse.UseVisualStyleBackColor = false;
            this.btnHouse.Click += new EventHandler(btnHouse_Click);
            // 
            // btnInsect
            // 
            this.btnInsect.BackColor = SystemColors.ControlLightLight;
            this.btnInsect.ButtonColour = Color.Orange;
            this.btnInsect.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnInsect.FontAutoSize = true;
            this.btnInsect.FontAutoSizePercentage = 32.813F;
            this.btnInsect.Location = new System.Drawing.Point(307, 103);
            this.btnInsect.Name = ((Object)(CscProperties.Obtain("B3149EBJHLNJ"))).ToString();
            this.btnInsect.Size = new System.Drawing.Size(77, 69);
            this.btnInsect.TabIndex = 9;
            this.btnInsect.Text = ((Object)(CscProperties.Obtain("B3B489ALSCKF"))).ToString();
            this.btnInsect.TextColour = Color.Black;
            this.btnInsect.UseVisualStyleBackColor = false;
            this.btnInsect.Click += new EventHandler(btnInsect_Click);
            // 
            // btnJet
            // 
            this.btnJet.BackColor = SystemColors.ControlLightLight;
            this.btnJet.ButtonColour = Color.Orange;
            this.btnJet.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnJet.FontAutoSize = true;
            this.btnJet.FontAutoSizePercentage = 32.813F;
            this.btnJet.Location = new System.Drawing.Point(211, 103);
            this.btnJet.Name = ((Object)(CscProperties.Obtain("B3149EBJHLNI"))).ToString();
            this.btnJet.Size = new System.Drawing.Size(77, 69);
            this.btnJet.TabIndex = 8;
            this.btnJet.Text = ((Object)(CscProperties.Obtain("B3B489ALPPKH"))).ToString();
            this.btnJet.TextColour = Color.Black;
            this.btnJet.UseVisualStyleBackColor = false;
            this.btnJet.Click += new EventHandler(btnJet_Click);
            // 
            // btnKite
            // 
            this.btnKite.BackColor = SystemColors.ControlLightLight;
            this.btnKite.ButtonColour = Color.Orange;
            this.btnKite.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnKite.FontAutoSize = true;
            this.btnKite.FontAutoSizePercentage = 32.813F;
            this.btnKite.Location = new System.Drawing.Point(115, 103);
            this.btnKite.Name = ((Object)(CscProperties.Obtain("B3149EBJMNHL"))).ToString();
            this.btnKite.Size = new System.Drawing.Size(77, 69);
            this.btnKite.TabIndex = 7;
            this.btnKite.Text = ((Object)(CscProperties.Obtain("B3B489ANSMCE"))).ToString();
            this.btnKite.TextColour = Color.Black;
            this.btnKite.UseVisualStyleBackColor = false;
            this.btnKite.Click += new EventHandler(btnKite_Click);
            // 
            // btnLion
            // 
            this.btnLion.BackColor = SystemColors.ControlLightLight;
            this.btnLion.ButtonColour = Color.Orange;
            this.btnLion.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnLion.FontAutoSize = true;
            this.btnLion.FontAutoSizePercentage = 32.813F;
            // Leftmost cell of row two: tab index 6 follows btnFrog's 5, so tabbing wraps from the
            // end of row one to the start of row two.
            this.btnLion.Location = new System.Drawing.Point(19, 103);
            this.btnLion.Name = ((Object)(CscProperties.Obtain("B3149EBJNKGJ"))).ToString();
            this.btnLion.Size = new System.Drawing.Size(77, 69);
            this.btnLion.TabIndex = 6;
            this.btnLion.Text = ((Object)(CscProperties.Obtain("B3B489ASEMAM"))).ToString();
            this.btnLion.TextColour = Color.Black;
            this.btnLion.UseVisualStyleBackColor = false;
            this.btnLion.Click += new EventHandler(btnLion_Click);
            // 
            // btnMonkey
            // 
            this.btnMonkey.BackColor = SystemColors.ControlLightLight;
            this.btnMonkey.ButtonColour = Color.Orange;
            // Row three buttons use a slightly smaller font (22.31284) and are 68 pixels tall
            // instead of 69; ResetButtons makes every button the same square once layout runs.
            this.btnMonkey.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.31284F, System.Drawing.FontStyle.Bold);
            this.btnMonkey.FontAutoSize = true;
            this.btnMonkey.FontAutoSizePercentage = 32.813F;
            this.btnMonkey.Location = new System.Drawing.Point(499, 190);
            this.btnMonkey.Name = ((Object)(CscProperties.Obtain("B3149EBNHOJJM"))).ToString();
            // The 190 row start is 87 below row two, not 86, which with the 68 height keeps the
            // same 18 pixel gap to row four at 276.
            this.btnMonkey.Size = new System.Drawing.Size(77, 68);
            this.btnMonkey.TabIndex = 17;
            this.btnMonkey.Text = ((Object)(CscProperties.Obtain("B3B48C9EGSOD"))).ToString();
            this.btnMonkey.TextColour = Color.Black;
            this.btnMonkey.UseVisualStyleBackColor = false;
            this.btnMonkey.Click += new EventHandler(btnMonkey_Click);
            // 
            // btnNest
            // 
            this.btnNest.BackColor = SystemColors.ControlLightLight;
            this.btnNest.ButtonColour = Color.Orange;
            this.btnNest.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.31284F, System.Drawing.FontStyle.Bold);
            this.btnNest.FontAutoSize = true;
            this.btnNest.FontAutoSizePercentage = 32.813F;
            this.btnNest.Location = new System.Drawing.Point(403, 190);
            this.btnNest.Name = ((Object)(CscProperties.Obtain("B3149EBOIKMK"))).ToString();
            this.btnNest.Size = new System.Drawing.Size(77, 68);
            this.btnNest.TabIndex = 16;
            this.btnNest.Text = ((Object)(CscProperties.Obtain("B3B48C9DHQKG"))).ToString();
            this.btnNest.TextColour = Color.Black;
            this.btnNest.UseVisualStyleBackColor = false;
            this.btnNest.Click += new EventHandler(btnNest_Click);
            // 
            // btnOtter
            // 
            this.btnOtter.BackColor = SystemColors.ControlLightLight;
            this.btnOtter.ButtonColour = Color.Orange;
            this.btnOtter.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.31284F, System.Drawing.FontStyle.Bold);
            this.btnOtter.FontAutoSize = true;
            this.btnOtter.FontAutoSizePercentage = 32.813F;
            this.btnOtter.Location = new System.Drawing.Point(307, 190);
            this.btnOtter.Name = ((Object)(CscProperties.Obtain("B3149EBOJJPI"))).ToString();
            this.btnOtter.Size = new System.Drawing.Size(77, 68);
            this.btnOtter.TabIndex = 15;
            this.btnOtter.Text = ((Object)(CscProperties.Obtain("B3B48C9DIODE"))).ToString();
            this.btnOtter.TextColour = Color.Black;
            this.btnOtter.UseVisualStyleBackColor = false;
            this.btnOtter.Click += new EventHandler(btnOtter_Click);
            // 
            // btnPuppy
            // 
            this.btnPuppy.BackColor = SystemColors.ControlLightLight;
            this.btnPuppy.ButtonColour = Color.Orange;
            this.btnPuppy.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.31284F, System.Drawing.FontStyle.Bold);
            this.btnPuppy.FontAutoSize = true;
            this.btnPuppy.FontAutoSizePercentage = 32.813F;
            this.btnPuppy.Location = new System.Drawing.Point(211, 190);
            this.btnPuppy.Name = ((Object)(CscProperties.Obtain("B3149EBPJOQK"))).ToString();
            this.btnPuppy.Size = new System.Drawing.Size(77, 68);
            this.btnPuppy.TabIndex = 14;
            this.btnPuppy.Text = ((Object)(CscProperties.Obtain("B3B48C9DJKKA"))).ToString();
            this.btnPuppy.TextColour = Color.Black;
            this.btnPuppy.UseVisualStyleBackColor = false;
            this.btnPuppy.Click += new EventHandler(btnPuppy_Click);
            // 
            // btnQant
            // 
            this.btnQant.BackColor = SystemColors.ControlLightLight;
            this.btnQant.ButtonColour = Color.Orange;
            this.btnQant.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.31284F, System.Drawing.FontStyle.Bold);
            this.btnQant.FontAutoSize = true;
            this.btnQant.FontAutoSizePercentage = 32.813F;
            this.btnQant.Location = new System.Drawing.Point(115, 190);
            this.btnQant.Name = ((Object)(CscProperties.Obtain("B3149EBQKPTL"))).ToString();
            this.btnQant.Size = new System.Drawing.Size(77, 68);
            this.btnQant.TabIndex = 13;
            this.btnQant.Text = ((Object)(CscProperties.Obtain("B3B48C9CKELL"))).ToString();
            this.btnQant.TextColour = Color.Black;
            this.btnQant.UseVisualStyleBackColor = false;
            this.btnQant.Click += new EventHandler(btnQant_Click);
            // 
            // btnRat
            // 
            this.btnRat.BackColor = SystemColors.ControlLightLight;
            this.btnRat.ButtonColour = Color.Orange;
            this.btnRat.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.31284F, System.Drawing.FontStyle.Bold);
            this.btnRat.FontAutoSize = true;
            this.btnRat.FontAutoSizePercentage = 32.813F;
            // Leftmost cell of row three, tab index 12, right after btnGoat's 11 at the end of row
            // two.
            this.btnRat.Location = new System.Drawing.Point(19, 190);
            this.btnRat.Name = ((Object)(CscProperties.Obtain("B3149EBQLNBM"))).ToString();
            this.btnRat.Size = new System.Drawing.Size(77, 68);
            this.btnRat.TabIndex = 12;
            this.btnRat.Text = ((Object)(CscProperties.Obtain("B3B48C9CMGGN"))).ToString();
            this.btnRat.TextColour = Color.Black;
            this.btnRat.UseVisualStyleBackColor = false;
            this.btnRat.Click += new EventHandler(btnRat_Click);
            // 
            // btnSnake
            // 
            this.btnSnake.BackColor = SystemColors.ControlLightLight;
            this.btnSnake.ButtonColour = Color.Orange;
            this.btnSnake.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnSnake.FontAutoSize = true;
            this.btnSnake.FontAutoSizePercentage = 32.813F;
            // Rightmost cell of row four and last in that row's tab order (23).
            this.btnSnake.Location = new System.Drawing.Point(499, 276);
            this.btnSnake.Name = ((Object)(CscProperties.Obtain("B3149EBRMROQ"))).ToString();
            this.btnSnake.Size = new System.Drawing.Size(77, 69);
            this.btnSnake.TabIndex = 23;
            this.btnSnake.Text = ((Object)(CscProperties.Obtain("B3B48C8HOCOF"))).ToString();
            this.btnSnake.TextColour = Color.Black;
            this.btnSnake.UseVisualStyleBackColor = false;
            this.btnSnake.Click += new EventHandler(btnSnake_Click);
            // 
            // btnTiger
            // 
            this.btnTiger.BackColor = SystemColors.ControlLightLight;
            this.btnTiger.ButtonColour = Color.Orange;
            this.btnTiger.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnTiger.FontAutoSize = true;
            this.btnTiger.FontAutoSizePercentage = 32.813F;
            this.btnTiger.Location = new System.Drawing.Point(403, 276);
            this.btnTiger.Name = ((Object)(CscProperties.Obtain("B3149EBREIUQ"))).ToString();
            this.btnTiger.Size = new System.Drawing.Size(77, 69);
            this.btnTiger.TabIndex = 22;
            this.btnTiger.Text = ((Object)(CscProperties.Obtain("B3B48C8JHWGR"))).ToString();
            this.btnTiger.TextColour = Color.Black;
            this.btnTiger.UseVisualStyleBackColor = false;
            this.btnTiger.Click += new EventHandler(btnTiger_Click);
            // 
            // btnUnicorn
            // 
            this.btnUnicorn.BackColor = SystemColors.ControlLightLight;
            this.btnUnicorn.ButtonColour = Color.Orange;
            this.btnUnicorn.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnUnicorn.FontAutoSize = true;
            this.btnUnicorn.FontAutoSizePercentage = 32.813F;
            this.btnUnicorn.Location = new System.Drawing.Point(307, 276);
            this.btnUnicorn.Name = ((Object)(CscProperties.Obtain("B3149EBQDSQS"))).ToString();
            this.btnUnicorn.Size = new System.Drawing.Size(77, 69);
            this.btnUnicorn.TabIndex = 21;
            this.btnUnicorn.Text = ((Object)(CscProperties.Obtain("B3B48C9CFTQI"))).ToString();
            this.btnUnicorn.TextColour = Color.Black;
            this.btnUnicorn.UseVisualStyleBackColor = false;
            this.btnUnicorn.Click += new EventHandler(btnUnicorn_Click);
            // 
            // btnVulture
            // 
            this.btnVulture.BackColor = SystemColors.ControlLightLight;
            this.btnVulture.ButtonColour = Color.Orange;
            this.btnVulture.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnVulture.FontAutoSize = true;
            this.btnVulture.FontAutoSizePercentage = 32.813F;
            this.btnVulture.Location = new System.Drawing.Point(211, 276);
            this.btnVulture.Name = ((Object)(CscProperties.Obtain("B3149EBSFVWT"))).ToString();
            this.btnVulture.Size = new System.Drawing.Size(77, 69);
            this.btnVulture.TabIndex = 20;
            this.btnVulture.Text = ((Object)(CscProperties.Obtain("B3B48C8OLCJD"))).ToString();
            this.btnVulture.TextColour = Color.Black;
            this.btnVulture.UseVisualStyleBackColor = false;
            this.btnVulture.Click += new EventHandler(btnVulture_Click);
            // 
            // btnWeasel
            // 
            this.btnWeasel.BackColor = SystemColors.ControlLightLight;
            this.btnWeasel.ButtonColour = Color.Orange;
            this.btnWeasel.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnWeasel.FontAutoSize = true;
            this.btnWeasel.FontAutoSizePercentage = 32.813F;
            this.btnWeasel.Location = new System.Drawing.Point(115, 276);
            this.btnWeasel.Name = ((Object)(CscProperties.Obtain("B3149EBSIXTU"))).ToString();
            this.btnWeasel.Size = new System.Drawing.Size(77, 69);
            this.btnWeasel.TabIndex = 19;
            this.btnWeasel.Text = ((Object)(CscProperties.Obtain("B3B48C8OPDKE"))).ToString();
            this.btnWeasel.TextColour = Color.Black;
            this.btnWeasel.UseVisualStyleBackColor = false;
            this.btnWeasel.Click += new EventHandler(btnWeasel_Click);
            // 
            // btnXray
            // 
            this.btnXray.BackColor = SystemColors.ControlLightLight;
            this.btnXray.ButtonColour = Color.Orange;
            this.btnXray.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnXray.FontAutoSize = true;
            this.btnXray.FontAutoSizePercentage = 32.813F;
            // Leftmost cell of row four, tab index 18.
            this.btnXray.Location = new System.Drawing.Point(19, 276);
            this.btnXray.Name = ((Object)(CscProperties.Obtain("B3149EBTJZ"))).ToString();
            this.btnXray.Size = new System.Drawing.Size(77, 69);
            this.btnXray.TabIndex = 18;
            this.btnXray.Text = ((Object)(CscProperties.Obtain("B3B48C8LNDH"))).ToString();
            this.btnXray.TextColour = Color.Black;
            this.btnXray.UseVisualStyleBackColor = false;
            this.btnXray.Click += new EventHandler(btnXray_Click);
            // 
            // btnYacht
            // 
            this.btnYacht.BackColor = SystemColors.ControlLightLight;
            this.btnYacht.ButtonColour = Color.Orange;
            this.btnYacht.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnYacht.FontAutoSize = true;
            this.btnYacht.FontAutoSizePercentage = 32.813F;
            // Last column of row five, below btnGoat, btnMonkey and btnSnake; tab index 26 makes
            // it the last button in tab order.
            this.btnYacht.Location = new System.Drawing.Point(499, 362);
            this.btnYacht.Name = ((Object)(CscProperties.Obtain("C2GDA850HFJHBHE"))).ToString();
            this.btnYacht.Size = new System.Drawing.Size(77, 69);
            this.btnYacht.TabIndex = 26;
            this.btnYacht.Text = ((Object)(CscProperties.Obtain("B3B489AALLL"))).ToString();
            this.btnYacht.TextColour = Color.Black;
            this.btnYacht.UseVisualStyleBackColor = false;
            this.btnYacht.Click += new EventHandler(btnYacht_Click);
            // 
            // btnZebra
            // 
            this.btnZebra.BackColor = SystemColors.ControlLightLight;
            this.btnZebra.ButtonColour = Color.Orange;
            this.btnZebra.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnZebra.FontAutoSize = true;
            this.btnZebra.FontAutoSizePercentage = 32.813F;
            // Second column of row five; the cells from x 211 to 480 to its right belong to the
            // label.
            this.btnZebra.Location = new System.Drawing.Point(115, 362);
            this.btnZebra.Name = ((Object)(CscProperties.Obtain("B3149EBETPTE"))).ToString();
            this.btnZebra.Size = new System.Drawing.Size(77, 69);
            this.btnZebra.TabIndex = 25;
            this.btnZebra.Text = ((Object)(CscProperties.Obtain("B3B489TIBI"))).ToString();
            this.btnZebra.TextColour = Color.Black;
            this.btnZebra.UseVisualStyleBackColor = false;
            this.btnZebra.Click += new EventHandler(btnZebra_Click);
            // 
            // btnYak
            // 
            this.btnYak.BackColor = SystemColors.ControlLightLight;
            this.btnYak.ButtonColour = Color.Orange;
            this.btnYak.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 22.64097F, System.Drawing.FontStyle.Bold);
            this.btnYak.FontAutoSize = true;
            this.btnYak.FontAutoSizePercentage = 32.813F;
            // First column of row five, tab index 24, placed before btnZebra (25) in tab order.
            this.btnYak.Location = new System.Drawing.Point(19, 362);
            // Unlike most other buttons, the name and caption here are plain literals;
            // btnYak_Click likewise passes a literal to ExitForm.
            this.btnYak.Name = "btnYak";
            this.btnYak.Size = new System.Drawing.Size(77, 69);
            this.btnYak.TabIndex = 24;
            this.btnYak.Text = "Y";
            this.btnYak.TextColour = Color.Black;
            this.btnYak.UseVisualStyleBackColor = false;
            this.btnYak.Click += new EventHandler(btnYak_Click);
            // 
            // lblWorkerABC
            // 
            this.lblWorkerABC.BorderColour = Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            // Same family as the buttons but a smaller, bold 10.35 point size with its own
            // auto-size percentage of 15.
            this.lblWorkerABC.Font = new System.Drawing.Font(((Object)(CscProperties.Obtain("F7EDC48CB2DC6822410BDA520D"))).ToString(), 10.35F, System.Drawing.FontStyle.Bold);
            this.lblWorkerABC.FontAutoSize = true;
            this.lblWorkerABC.FontAutoSizePercentage = 15F;
            this.lblWorkerABC.ForeColor = Color.DarkBlue;
            // Starts at column three (x 211) and, at width 269, ends at 480, which is the right
            // edge of the column-five cell (403 + 77), so it covers exactly three cells.
            this.lblWorkerABC.Location = new System.Drawing.Point(211, 362);
            this.lblWorkerABC.Name = ((Object)(CscProperties.Obtain("B3149EBJHRURH"))).ToString();
            this.lblWorkerABC.Size = new System.Drawing.Size(269, 69);
            this.lblWorkerABC.TabIndex = 27;
            // Caption text from CscProperties.Obtain; ResetButtons later changes only its size and
            // position, never its text.
            this.lblWorkerABC.Text = ((Object)(CscProperties.Obtain("DCC08CB998"))).ToString();
            this.lblWorkerABC.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmWorkers
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            // Matches the BackColor given to every button, so the area around each round face
            // blends into the form.
            this.BackColor = SystemColors.ControlLightLight;
            // Fits the design grid: the last column ends at 499 + 77 = 576 and the last row at 362
            // + 69 = 431, leaving 13 pixels right and below.
            this.ClientSize = new System.Drawing.Size(589, 444);
            // In Windows Forms, controls added earlier sit higher in z-order, so the label is
            // added first and stays in front of any button that overlaps it.
            this.Controls.Add(this.lblWorkerABC);
            this.Controls.Add(this.btnYacht);
            this.Controls.Add(this.btnZebra);
            this.Controls.Add(this.btnYak);
            this.Controls.Add(this.btnSnake);
            this.Controls.Add(this.btnTiger);
            this.Controls.Add(this.btnUnicorn);
            this.Controls.Add(this.btnVulture);
            this.Controls.Add(this.btnWeasel);
            this.Controls.Add(this.btnXray);
            this.Controls.Add(this.btnMonkey);
            this.Controls.Add(this.btnNest);
            this.Controls.Add(this.btnOtter);
            this.Controls.Add(this.btnPuppy);
            this.Controls.Add(this.btnQant);
            this.Controls.Add(this.btnRat);
            this.Controls.Add(this.btnGoat);
            this.Controls.Add(this.btnHouse);
            this.Controls.Add(this.btnInsect);
            this.Controls.Add(this.btnJet);
            this.Controls.Add(this.btnKite);
            this.Controls.Add(this.btnLion);
            this.Controls.Add(this.btnFrog);
            this.Controls.Add(this.btnEarth);
            this.Controls.Add(this.btnDog);
            this.Controls.Add(this.btnCat);
            this.Controls.Add(this.btnButterfly);
            this.Controls.Add(this.btnAardvarck);
            // Limits how small the user can make the window; ResetButtons still guards against a
            // zero size in case the client area shrinks further.
            this.MinimumSize = new Size(605, 482);
            // Name and Text use the same stored key; the constructor later overwrites Text with
            // the service product name.
            this.Name = ((Object)(CscProperties.Obtain("DCD08CBBC2"))).ToString();
            this.ShowInTaskbar = false;
            // With Manual the form opens at its Location property instead of being centred by
            // Windows.
            this.StartPosition = FormStartPosition.Manual;
            this.Text = ((Object)(CscProperties.Obtain("DCD08CBBC2"))).ToString();
            // Passing false commits the queued layout without forcing an immediate layout pass,
            // because ResetButtons handles real placement later.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Copies the configured button and text colours onto every button, one pair per button.
        /// The label is not touched and keeps its design-time colours. A button added later must
        /// also be added here, or it will show the orange and black design colours.
        /// </summary>
        private void LoadDisplaySettings()
        {
            // Row one, then rows two to four in the order of their designer positions from left to
            // right, then row five.
            btnAardvarck.ButtonColour = DisplaySettings.ButtonColour;
            btnAardvarck.TextColour = DisplaySettings.ButtonTextColour;
            btnButterfly.ButtonColour = DisplaySettings.ButtonColour;
            btnButterfly.TextColour = DisplaySettings.ButtonTextColour;
            btnCat.ButtonColour = DisplaySettings.ButtonColour;
            btnCat.TextColour = DisplaySettings.ButtonTextColour;
            btnDog.ButtonColour = DisplaySettings.ButtonColour;
            btnDog.TextColour = DisplaySettings.ButtonTextColour;
            btnEarth.ButtonColour = DisplaySettings.ButtonColour;
            btnEarth.TextColour = DisplaySettings.ButtonTextColour;
            btnFrog.ButtonColour = DisplaySettings.ButtonColour;
            btnFrog.TextColour = DisplaySettings.ButtonTextColour;
            btnLion.ButtonColour = DisplaySettings.ButtonColour;
            btnLion.TextColour = DisplaySettings.ButtonTextColour;
            btnKite.ButtonColour = DisplaySettings.ButtonColour;
            btnKite.TextColour = DisplaySettings.ButtonTextColour;
            btnJet.ButtonColour = DisplaySettings.ButtonColour;
            btnJet.TextColour = DisplaySettings.ButtonTextColour;
            btnInsect.ButtonColour = DisplaySettings.ButtonColour;
            btnInsect.TextColour = DisplaySettings.ButtonTextColour;
            btnHouse.ButtonColour = DisplaySettings.ButtonColour;
            btnHouse.TextColour = DisplaySettings.ButtonTextColour;
            btnGoat.ButtonColour = DisplaySettings.ButtonColour;
            btnGoat.TextColour = DisplaySettings.ButtonTextColour;
            btnRat.ButtonColour = DisplaySettings.ButtonColour;
            btnRat.TextColour = DisplaySettings.ButtonTextColour;
            btnQant.ButtonColour = DisplaySettings.ButtonColour;
            btnQant.TextColour = DisplaySettings.ButtonTextColour;
            btnPuppy.ButtonColour = DisplaySettings.ButtonColour;
            btnPuppy.TextColour = DisplaySettings.ButtonTextColour;
            btnOtter.ButtonColour = DisplaySettings.ButtonColour;
            btnOtter.TextColour = DisplaySettings.ButtonTextColour;
            btnNest.ButtonColour = DisplaySettings.ButtonColour;
            btnNest.TextColour = DisplaySettings.ButtonTextColour;
            btnMonkey.ButtonColour = DisplaySettings.ButtonColour;
            btnMonkey.TextColour = DisplaySettings.ButtonTextColour;
            btnXray.ButtonColour = DisplaySettings.ButtonColour;
            btnXray.TextColour = DisplaySettings.ButtonTextColour;
            btnWeasel.ButtonColour = DisplaySettings.ButtonColour;
            btnWeasel.TextColour = DisplaySettings.ButtonTextColour;
            btnVulture.ButtonColour = DisplaySettings.ButtonColour;
            btnVulture.TextColour = DisplaySettings.ButtonTextColour;
            btnUnicorn.ButtonColour = DisplaySettings.ButtonColour;
            btnUnicorn.TextColour = DisplaySettings.ButtonTextColour;
            btnTiger.ButtonColour = DisplaySettings.ButtonColour;
            btnTiger.TextColour = DisplaySettings.ButtonTextColour;
            btnSnake.ButtonColour = DisplaySettings.ButtonColour;
            btnSnake.TextColour = DisplaySettings.ButtonTextColour;
            // Row five lists only three buttons because its middle three cells hold the label.
            btnYak.ButtonColour = DisplaySettings.ButtonColour;
            btnYak.TextColour = DisplaySettings.ButtonTextColour;
            btnZebra.ButtonColour = DisplaySettings.ButtonColour;
            btnZebra.TextColour = DisplaySettings.ButtonTextColour;
            btnYacht.ButtonColour = DisplaySettings.ButtonColour;
            btnYacht.TextColour = DisplaySettings.ButtonTextColour;
        }

        #endregion

        #region Resize

        /// <summary>
        /// Returns the side length of every square button. It takes the smaller of the widest
        /// column (width minus 112, divided among six) and the tallest row (height minus 94,
        /// divided among five), capped at 160. Example: a 589 by 444 client area gives wx = 477 / 6
        /// = 79 and hx = 350 / 5 = 70, so the result is 70.
        /// </summary>
        private int FontSize ()
        {
            //
            //gets the available width and height
            int width = this.ClientRectangle.Width;
            int height = this.ClientRectangle.Height;
            //
            //sets the column width and height assuming all buttons will be displayed
            int wx = (width - 112) / 6;
            // Integer division truncates toward zero, so a height of 98 gives 4 / 5 = 0 and
            // heights from 90 to 98 all give 0; ResetButtons then skips layout.
            int hx = (height - 94) / 5;
            //
            //finds the best fit for them to be the same
            int best;
            // Choosing the smaller value keeps buttons square without overflowing either
            // direction. The cap means that on a large screen, for example 1920 wide with wx 301,
            // buttons stop at 160 and the extra space goes into the gaps.
            if (wx < hx) best = wx;
            else best = hx;
            //
            //sets a maximum size upto which the buttons can grow
            if (best > 160) return 160;
            return best;
        }

        /// <summary>
        /// Shares the width left after six buttons and a 16 pixel margin on each side among five
        /// gaps. Because FontSize ensures 6 × size ≤ width − 112, at least 80 pixels remain, so the
        /// gap is never below 16. Example: width 589 and size 70 give (589 − 420 − 32) / 5 = 27.
        /// </summary>
        private int CalcHGap (int btnsiz)
        {
            //USAGE: derives the gap between the columns
            //the column width is assumed to be the same

            int sumwidth = btnsiz * 6;
            // The 16 pixel side margins match the x of 16 that ResetButtons gives the first
            // column.
            int availwidth = this.ClientRectangle.Width - sumwidth - (16 * 2);
            // Integer division drops the remainder, which shows up as slack at the right edge; for
            // 137 it leaves 2 pixels.
            return availwidth / 5;
        }

        /// <summary>
        /// The vertical counterpart: five rows, four gaps, 15 pixel margins. FontSize ensures 5 ×
        /// size ≤ height − 94, so at least 64 pixels remain and the gap is at least 16. Example:
        /// height 444 and size 70 give (444 − 350 − 30) / 4 = 16.
        /// </summary>
        private int CalcVGap (int btnsiz)
        {
            int sumheight = btnsiz * 5;
            int availheight = this.ClientRectangle.Height - sumheight - (15 * 2);
            // Any remainder after dividing by four goes below the last row.
            return availheight / 4;
        }

        /// <summary>
        /// Recomputes every button's size and position from the current client area. All buttons
        /// share one square size, column x values come from hgap and row y values from vgap. Row
        /// five puts btnYak and btnZebra in columns one and two, the label across columns three to
        /// five, and btnYacht in column six.
        /// </summary>
        private void ResetButtons ()
        {
            // BaseFormLoaded comes from FormSignInBase. Setting ClientSize and MinimumSize in
            // InitializeComponent can raise OnSizeChanged, and this return keeps layout from
            // running while the flag is false.
            if (!BaseFormLoaded) return;
            //
            Size btnsize;
            // Also serves as the button width and height; despite the name it is a pixel length,
            // not a point size.
            int fontsize = FontSize();
            // Writes the computed size to the event log on every pass, after a prefix read from
            // CscProperties.Obtain.
            Log.LogEvent(((Object)(CscProperties.Obtain("B8C2AB9A8CD29213E82CDC249357B9E198BDB37C"))).ToString() + fontsize.ToString());
            // A non-positive size means the window is too small for any grid, so the controls keep
            // their last positions instead of getting zero or negative sizes.
            if (fontsize < 1) return;
            // Both gaps depend on the chosen size, so they are computed only after the size check
            // passes.
            int hgap = CalcHGap(fontsize);
            int vgap = CalcVGap(fontsize);
            //
            int recrow1btn1, recrow1btn2, recrow1btn3, recrow1btn4, recrow1btn5;
            int recrow2btn1, recrow3btn1, recrow4btn1, recrow5btn1;
            int lblposx, lblwd;
            //
            btnsize = new System.Drawing.Size(fontsize, fontsize);
            // x of column two; each later column adds one button width plus one gap. With size 70
            // and hgap 27, the columns fall at 16, 113, 210, 307, 404 and 501, and the last one
            // ends at 571.
            recrow1btn1 = 16 + fontsize + hgap;
            recrow1btn2 = recrow1btn1 + fontsize + hgap;
            recrow1btn3 = recrow1btn2 + fontsize + hgap;
            recrow1btn4 = recrow1btn3 + fontsize + hgap;
            recrow1btn5 = recrow1btn4 + fontsize + hgap;
            // Row y values step by vgap instead of hgap; with size 70 and vgap 16 the rows fall at
            // 16, 102, 188, 274 and 360.
            recrow2btn1 = 16 + fontsize + vgap;
            recrow3btn1 = recrow2btn1 + fontsize + vgap;
            recrow4btn1 = recrow3btn1 + fontsize + vgap;
            recrow5btn1 = recrow4btn1 + fontsize + vgap;
            //
            lblposx = recrow1btn2;
            // Spans from column three to the right edge of column five: three button widths plus
            // the two gaps between them. With size 70 and hgap 27 that is 501 − 210 − 27 = 264 = 3
            // × 70 + 2 × 27.
            lblwd = recrow1btn5 - recrow1btn2 - hgap;
            //
            btnAardvarck.Size = btnsize;
            btnButterfly.Size = btnsize;
            btnButterfly.Location = new System.Drawing.Point(recrow1btn1, 16);
            btnCat.Size = btnsize;
            btnCat.Location = new System.Drawing.Point(recrow1btn2, 16);
            btnDog.Size = btnsize;
            btnDog.Location = new System.Drawing.Point(recrow1btn3, 16);
            btnEarth.Size = btnsize;
            btnEarth.Location = new System.Drawing.Point(recrow1btn4, 16);
            btnFrog.Size = btnsize;
            btnFrog.Location = new System.Drawing.Point(recrow1btn5, 16);
            btnLion.Size = btnsize;
            // First-column buttons in rows two to five use the fixed margin of 16 as x, matching
            // the left margin assumed in CalcHGap.
            btnLion.Location = new System.Drawing.Point(16, recrow2btn1);
            btnKite.Size = btnsize;
            btnKite.Location = new System.Drawing.Point(recrow1btn1, recrow2btn1);
            btnJet.Size = btnsize;
            btnJet.Location = new System.Drawing.Point(recrow1btn2, recrow2btn1);
            btnInsect.Size = btnsize;
            btnInsect.Location = new System.Drawing.Point(recrow1btn3, recrow2btn1);
            btnHouse.Size = btnsize;
            btnHouse.Location = new System.Drawing.Point(recrow1btn4, recrow2btn1);
            btnGoat.Size = btnsize;
            btnGoat.Location = new System.Drawing.Point(recrow1btn5, recrow2btn1);
            btnRat.Size = btnsize;
            btnRat.Location = new System.Drawing.Point(16, recrow3btn1);
            btnQant.Size = btnsize;
            btnQant.Location = new System.Drawing.Point(recrow1btn1, recrow3btn1);
            btnPuppy.Size = btnsize;
            btnPuppy.Location = new System.Drawing.Point(recrow1btn2, recrow3btn1);
            btnOtter.Size = btnsize;
            btnOtter.Location = new System.Drawing.Point(recrow1btn3, recrow3btn1);
            btnNest.Size = btnsize;
            btnNest.Location = new System.Drawing.Point(recrow1btn4, recrow3btn1);
            btnMonkey.Size = btnsize;
            btnMonkey.Location = new System.Drawing.Point(recrow1btn5, recrow3btn1);
            btnXray.Size = btnsize;
            btnXray.Location = new System.Drawing.Point(16, recrow4btn1);
            btnWeasel.Size = btnsize;
            btnWeasel.Location = new System.Drawing.Point(recrow1btn1, recrow4btn1);
            btnVulture.Size = btnsize;
            btnVulture.Location = new System.Drawing.Point(recrow1btn2, recrow4btn1);
            btnUnicorn.Size = btnsize;
            btnUnicorn.Location = new System.Drawing.Point(recrow1btn3, recrow4btn1);
            btnTiger.Size = btnsize;
            btnTiger.Location = new System.Drawing.Point(recrow1btn4, recrow4btn1);
            btnSnake.Size = btnsize;
            btnSnake.Location = new System.Drawing.Point(recrow1btn5, recrow4btn1);
            // Row five skips columns three to five, which the label fills.
            btnYak.Size = btnsize;
            btnYak.Location = new System.Drawing.Point(16, recrow5btn1);
            btnZebra.Size = btnsize;
            btnZebra.Location = new System.Drawing.Point(recrow1btn1, recrow5btn1);
            btnYacht.Size = btnsize;
            btnYacht.Location = new System.Drawing.Point(recrow1btn5, recrow5btn1);
            // The label height equals the button size, so it lines up with btnZebra and btnYacht
            // on either side.
            lblWorkerABC.Width = lblwd;
            lblWorkerABC.Height = fontsize;
            lblWorkerABC.Location = new System.Drawing.Point(lblposx, recrow5btn1);
        }

        /// <summary>
        /// Lays out the grid before the base call raises SizeChanged to subscribers, so any handler
        /// sees the new positions.
        /// </summary>
        protected override void OnSizeChanged (EventArgs e)
        {
            ResetButtons();
            base.OnSizeChanged(e);
        }

        #endregion

        #region ButtonEvents

        /// <summary>
        /// Each lettered handler differs only in the string it passes; ExitForm logs that string
        /// and closes the dialog, which lets the constructor's ShowDialog call return.
        /// </summary>
        private void btnAardvarck_Click (object sender, EventArgs e)
        {
            // The argument is read from CscProperties.Obtain and converted with ToString before
            // being passed.
            ExitForm(((Object)(CscProperties.Obtain("DCC08CA0BD"))).ToString());
        }

        private void btnButterfly_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCE08CA1B5"))).ToString());
        }
        private void btnCat_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCA08CA1D7"))).ToString());
        }

        private void btnDog_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCB08CA1E3"))).ToString());
        }

        private void btnEarth_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCD08CA1B3"))).ToString());
        }

        private void btnFrog_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCC08CA0BE"))).ToString());
        }

        private void btnGoat_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCB08CA0A5"))).ToString());
        }

        private void btnHouse_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCC08CA0AA"))).ToString());
        }

        private void btnInsect_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCE08CA0A9"))).ToString());
        }

        private void btnJet_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCA08CA0A9"))).ToString());
        }

        private void btnKite_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCC08CA0A1"))).ToString());
        }

        private void btnLion_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCF08CA1F4"))).ToString());
        }

        private void btnMonkey_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCE08CAF7B"))).ToString());
        }

        private void btnNest_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCD08CAF7E"))).ToString());
        }

        private void btnOtter_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCC08CAF76"))).ToString());
        }

        private void btnPuppy_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCB08CAF78"))).ToString());
        }

        private void btnQant_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCA08CAF7C"))).ToString());
        }

        private void btnRat_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCF08CAF75"))).ToString());
        }

        private void btnSnake_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCE08CAFFE"))).ToString());
        }

        private void btnTiger_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCD08CAFF5"))).ToString());
        }

        private void btnUnicorn_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCC08CAFF9"))).ToString());
        }

        private void btnVulture_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCB08CAFF8"))).ToString());
        }

        private void btnWeasel_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCA08CAFFA"))).ToString());
        }

        private void btnXray_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCF08CAFF1"))).ToString());
        }

        /// <summary>
        /// The one handler that passes a literal instead of a stored string.
        /// </summary>
        private void btnYak_Click (object sender, EventArgs e)
        {
            ExitForm("Y");
        }

        /// <summary>
        /// Closes without calling ExitForm, so no log entry is written for this button.
        /// </summary>
        private void btnYacht_Click (object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sits after btnYacht_Click in the file but works like the other lettered handlers and
        /// goes through ExitForm.
        /// </summary>
        private void btnZebra_Click (object sender, EventArgs e)
        {
            ExitForm(((Object)(CscProperties.Obtain("DCE08CAFFC"))).ToString());
        }

        #endregion

        #region Methods

        /// <summary>
        /// The shared exit path for twenty-six buttons: it logs a fixed prefix followed by the
        /// given string, then closes. The string is not stored on the form, so within this class
        /// the log entry is the only record of which button was pressed.
        /// </summary>
        private void ExitForm (String initial)
        {
            // The prefix comes from CscProperties.Obtain; the initial is appended as is, so an
            // empty argument logs just the prefix.
            Log.LogEvent(((Object)(CscProperties.Obtain("E6DA9F90F5B0D142B6289614B691"))).ToString() + initial);
            // Closing a form shown with ShowDialog ends the modal loop, and control returns to the
            // end of the constructor.
            Close();
        }

        #endregion
    }
}
