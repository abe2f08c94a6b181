/*
 * Collects a numeric password on an on-screen keypad, checks it against a remote login service,
 * and on success records the member's new duty activity. The constructor stores its arguments,
 * styles and captions the controls, and then blocks in ShowDialog. Digit presses build up the
 * masked text. Enter sends that text with the zero-padded member code, and only an authorised
 * reply leads to ChangeActivity and a stamped confirmation. Every size or move of the form
 * recomputes the panel, keypad, labels and Enter button as percentages of the available area.
 */
using System;
using System.Drawing;
using System.Resources;

using TM.Objects;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.TextCtrl;

namespace TM.SignIn.Worker
{
    /// <summary>
    /// Keypad dialog that checks the member's password with the remote sign-in service and, on
    /// success, records the chosen duty activity. The constructor shows the dialog modally, so
    /// creating the form blocks until it closes.
    /// </summary>
    public class frmEnterPassword : FormSignInBase
    {
		#region Private Member Fields

		Linkage tmLinkage;
		/// <summary>
		/// Supplies the member code for the login call and receives the activity change once the
		/// password is accepted.
		/// </summary>
		EmployeeSignIn tmEmployeeSignIn;
		/// <summary>
		/// The activity written by ChangeActivity, which also chooses the confirmation text.
		/// </summary>
		TgActivities tmTgActivity;
		/// <summary>
		/// Passed unchanged to ChangeWorkerState. It comes either from the caller or, through the
		/// shorter constructor, from the sign-in record.
		/// </summary>
		bool tmOutOfOffice;

		#endregion

        #region Designer Fields

        private VelvoVex.Controls.Button.rrButton btnE;
        private VelvoVex.Controls.Button.rrButton btn1;
        private VelvoVex.Controls.TextCtrl.rrLabelBase lblTitle;
        private VelvoVex.Controls.Button.rrButton btn2;
        private VelvoVex.Controls.Button.rrButton btn3;
        private VelvoVex.Controls.Button.rrButton btn6;
        private VelvoVex.Controls.Button.rrButton btn5;
        private VelvoVex.Controls.Button.rrButton btn4;
        private VelvoVex.Controls.Button.rrButton btn9;
        private VelvoVex.Controls.Button.rrButton btn8;
        private VelvoVex.Controls.Button.rrButton btn7;
        private VelvoVex.Controls.Button.rrButton btnC;
        private VelvoVex.Controls.Button.rrButton btn0;
        private VelvoVex.Controls.Button.rrButton btnBk;
        private VelvoVex.Controls.TextCtrl.rrLabelBase lblErrors;
        private System.Windows.Forms.Panel panEnterPassword;
        private VelvoVex.Controls.TextCtrl.rrTxt txtPassword;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null unless set elsewhere, and
        /// Dispose checks for that.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

		/// <summary>
		/// Takes the out-of-office flag from the sign-in record; use the other overload to override
		/// it.
		/// </summary>
		public frmEnterPassword(Linkage link, FormLoadInfo forminfo, EmployeeSignIn empSignIn, 
			TgActivities tgActivity)
			: this(link, forminfo, empSignIn, tgActivity, empSignIn.OutOfOffice)
		{
		}
        /// <summary>
        /// The call order matters: the designer controls must exist before FormatForm,
        /// FormatButtons and UpdateText touch them. The fields must be set before the dialog opens,
        /// because the Enter handler reads them.
        /// </summary>
        public frmEnterPassword(Linkage link, FormLoadInfo forminfo, EmployeeSignIn empSignIn,
            TgActivities tgActivity, bool outofoffice)
        {
            InitializeComponent();

            tmLinkage = link;
            tmEmployeeSignIn = empSignIn;
            tmTgActivity = tgActivity;
            tmOutOfOffice = outofoffice;

            FormatForm(forminfo);
            FormatButtons();
            // UpdateText replaces this caption straight away, so the window shows the language
            // text, which is also the caption of any login error box.
            this.Text = tmSettings.ServiceProductName;
            UpdateText();
            // ShowDialog runs here, so every field and all text must be set before this line. Code
            // after "new frmEnterPassword(...)" runs only once the dialog has closed.
            this.ShowDialog();
        }

        #region Layout Constants

        /// <summary>
        /// The panel takes these percentages of the form's client area, with the two minimums as a
        /// floor.
        /// </summary>
        private const float mcSizePercentage = 55;
        private const float mcSizePercentage2 = 85;
        private const int   mcMinimumWidth = 288;
        private const int   mcMinimumHeight = 392;

        /// <summary>
        /// These scale the keypad inside the panel; ResizeFormItems uses them.
        /// </summary>
        private const float mcPanelTopPercentageY = 40.816f;
        private const float mcPanelSizePercentageX2 = 55.556f;
        private const float mcPanelSizePercentageY = 55.102f;
        private const float mcButtonSizePercentage = 30;
        private const float mcButtonSizePercentage2 = 22.222f;
        private const float mcLabelSizePercentageY = 8.163f;

        /// <summary>
        /// These place the title, error label, password box and Enter button. Each is multiplied by
        /// the panel size along the axis chosen in ResizeFormItems.
        /// </summary>
        private const float mcClassPlatesPercentageX = 2.041f;
        private const float mcClassPlatesPercentageY = 18.367f;
        private const float mcEnterPasswordPercentageX = 12.245f;
        private const float mcEnterPasswordPercentageY = 22.222f;
        private const float mcCancelPercentageX = 6.122f;
        private const float mcCancelPercentageY = 26.531f;
        private const float mcErrorsPercentageX = 33.333f;
        private const float mcErrorsPercentageY = 10.204f;

        #endregion

        #region Format Buttons

		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
 			base.Dispose(disposing);
		}

        /// <summary>
        /// Overrides the designer colours on all thirteen buttons and the title text. The error
        /// label keeps its red and the password box is left as designed.
        /// </summary>
        private void FormatButtons()
        {
            btn0.BackColor = DisplaySettings.ButtonColour;
            btn8.BackColor = DisplaySettings.ButtonColour;
            btn9.BackColor = DisplaySettings.ButtonColour;
            btn7.BackColor = DisplaySettings.ButtonColour;
            btn6.BackColor = DisplaySettings.ButtonColour;
            btn5.BackColor = DisplaySettings.ButtonColour;
            btn4.BackColor = DisplaySettings.ButtonColour;
            btn3.BackColor = DisplaySettings.ButtonColour;
            btn2.BackColor = DisplaySettings.ButtonColour;
            btn1.BackColor = DisplaySettings.ButtonColour;
            btnE.BackColor = DisplaySettings.ButtonColour;
            btnC.BackColor = DisplaySettings.ButtonColour;
            btnBk.BackColor = DisplaySettings.ButtonColour;

            btn0.ForeColor = DisplaySettings.ButtonTextColour;
            btn8.ForeColor = DisplaySettings.ButtonTextColour;
            btn9.ForeColor = DisplaySettings.ButtonTextColour;
            btn7.ForeColor = DisplaySettings.ButtonTextColour;
            btn6.ForeColor = DisplaySettings.ButtonTextColour;
            btn5.ForeColor = DisplaySettings.ButtonTextColour;
            btn4.ForeColor = DisplaySettings.ButtonTextColour;
            btn3.ForeColor = DisplaySettings.ButtonTextColour;
            btn2.ForeColor = DisplaySettings.ButtonTextColour;
            btn1.ForeColor = DisplaySettings.ButtonTextColour;
            btnE.ForeColor = DisplaySettings.ButtonTextColour;
            btnC.ForeColor = DisplaySettings.ButtonTextColour;
            btnBk.ForeColor = DisplaySettings.ButtonTextColour;

            lblTitle.ForeColor = DisplaySettings.TextColour;
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// Designer layout. These sizes and positions last only until ResizeForm runs after the
        /// base form reports it has loaded. The error label starts hidden and the password box
        /// masks each character with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnE = new VelvoVex.Controls.Button.rrButton();
            this.btn1 = new VelvoVex.Controls.Button.rrButton();
            this.lblTitle = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.btn2 = new VelvoVex.Controls.Button.rrButton();
            this.btn3 = new VelvoVex.Controls.Button.rrButton();
            this.btn6 = new VelvoVex.Controls.Button.rrButton();
            this.btn5 = new VelvoVex.Controls.Button.rrButton();
            this.btn4 = new VelvoVex.Controls.Button.rrButton();
            this.btn9 = new VelvoVex.Controls.Button.rrButton();
            this.btn8 = new VelvoVex.Controls.Button.rrButton();
            this.btn7 = new VelvoVex.Controls.Button.rrButton();
            this.btnC = new VelvoVex.Controls.Button.rrButton();
            this.btn0 = new VelvoVex.Controls.Button.rrButton();
            this.btnBk = new VelvoVex.Controls.Button.rrButton();
            this.panEnterPassword = new System.Windows.Forms.Panel();
            this.lblErrors = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.txtPassword = new VelvoVex.Controls.TextCtrl.rrTxt();
            this.panEnterPassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnE
            // 
            this.btnE.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnE)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btnE.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnE.FlatAppearance.BorderSize = 0;
            this.btnE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnE.Font = new System.Drawing.Font("Calibri", 8.86875F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnE)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnE)).FontAutoSizePercentage = 20.625F;
            this.btnE.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnE.Location = new System.Drawing.Point(115, 112);
            this.btnE.Name = "btnE";
            this.btnE.Size = new System.Drawing.Size(115, 43);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnE)).StGeorge = false;
            this.btnE.TabIndex = 2;
            this.btnE.Text = "Enter";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnE)).UseDefaultScheme = false;
            this.btnE.UseVisualStyleBackColor = false;
            this.btnE.Click += new System.EventHandler(this.btnE_Click);
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn1)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn1.FlatAppearance.BorderSize = 0;
            this.btn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn1.Font = new System.Drawing.Font("Calibri", 8.9375F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn1)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn1)).FontAutoSizePercentage = 17.1875F;
            this.btn1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn1.Location = new System.Drawing.Point(77, 172);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(57, 52);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn1)).StGeorge = false;
            this.btn1.TabIndex = 3;
            this.btn1.Text = "1";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn1)).UseDefaultScheme = false;
            this.btn1.UseVisualStyleBackColor = false;
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblTitle.Font = new System.Drawing.Font("Calibri", 11.6875F, System.Drawing.FontStyle.Bold);
            this.lblTitle.FontAutoSize = true;
            this.lblTitle.FontAutoSizePercentage = 34.375F;
            this.lblTitle.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblTitle.Location = new System.Drawing.Point(10, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(328, 34);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Please enter your password below";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn2
            // 
            this.btn2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn2)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn2.FlatAppearance.BorderSize = 0;
            this.btn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn2.Font = new System.Drawing.Font("Calibri", 8.9375F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn2)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn2)).FontAutoSizePercentage = 17.1875F;
            this.btn2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn2.Location = new System.Drawing.Point(144, 172);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(58, 52);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn2)).StGeorge = false;
            this.btn2.TabIndex = 4;
            this.btn2.Text = "2";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn2)).UseDefaultScheme = false;
            this.btn2.UseVisualStyleBackColor = false;
            this.btn2.Click += new System.EventHandler(this.btn2_Click);
            // 
            // btn3
            // 
            this.btn3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn3)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn3.FlatAppearance.BorderSize = 0;
            this.btn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn3.Font = new System.Drawing.Font("Calibri", 8.9375F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn3)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn3)).FontAutoSizePercentage = 17.1875F;
            this.btn3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn3.Location = new System.Drawing.Point(211, 172);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(58, 52);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn3)).StGeorge = false;
            this.btn3.TabIndex = 5;
            this.btn3.Text = "3";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn3)).UseDefaultScheme = false;
            this.btn3.UseVisualStyleBackColor = false;
            this.btn3.Click += new System.EventHandler(this.btn3_Click);
            // 
            // btn6
            // 
            this.btn6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn6)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn6.FlatAppearance.BorderSize = 0;
            this.btn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn6.Font = new System.Drawing.Font("Calibri", 8.765625F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn6)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn6)).FontAutoSizePercentage = 17.1875F;
            this.btn6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn6.Location = new System.Drawing.Point(211, 233);
            this.btn6.Name = "btn6";
            this.btn6.Size = new System.Drawing.Size(58, 51);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn6)).StGeorge = false;
            this.btn6.TabIndex = 8;
            this.btn6.Text = "6";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn6)).UseDefaultScheme = false;
            this.btn6.UseVisualStyleBackColor = false;
            this.btn6.Click += new System.EventHandler(this.btn6_Click);
            // 
            // btn5
            // 
            this.btn5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn5)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn5.FlatAppearance.BorderSize = 0;
            this.btn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn5.Font = new System.Drawing.Font("Calibri", 8.765625F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn5)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn5)).FontAutoSizePercentage = 17.1875F;
            this.btn5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn5.Location = new System.Drawing.Point(144, 233);
            this.btn5.Name = "btn5";
            this.btn5.Size = new System.Drawing.Size(58, 51);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn5)).StGeorge = false;
            this.btn5.TabIndex = 7;
            this.btn5.Text = "5";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn5)).UseDefaultScheme = false;
            this.btn5.UseVisualStyleBackColor = false;
            this.btn5.Click += new System.EventHandler(this.btn5_Click);
            // 
            // btn4
            // 
            this.btn4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn4)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn4.FlatAppearance.BorderSize = 0;
            this.btn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn4.Font = new System.Drawing.Font("Calibri", 8.765625F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn4)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn4)).FontAutoSizePercentage = 17.1875F;
            this.btn4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn4.Location = new System.Drawing.Point(77, 233);
            this.btn4.Name = "btn4";
            this.btn4.Size = new System.Drawing.Size(57, 51);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn4)).StGeorge = false;
            this.btn4.TabIndex = 6;
            this.btn4.Text = "4";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn4)).UseDefaultScheme = false;
            this.btn4.UseVisualStyleBackColor = false;
            this.btn4.Click += new System.EventHandler(this.btn4_Click);
            // 
            // btn9
            // 
            this.btn9.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn9)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn9.FlatAppearance.BorderSize = 0;
            this.btn9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn9.Font = new System.Drawing.Font("Calibri", 8.9375F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn9)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn9)).FontAutoSizePercentage = 17.1875F;
            this.btn9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn9.Location = new System.Drawing.Point(211, 293);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(58, 52);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn9)).StGeorge = false;
            this.btn9.TabIndex = 11;
            this.btn9.Text = "9";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn9)).UseDefaultScheme = false;
            this.btn9.UseVisualStyleBackColor = false;
            this.btn9.Click += new System.EventHandler(this.btn9_Click);
            // 
            // btn8
            // 
            this.btn8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn8)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn8.FlatAppearance.BorderSize = 0;
            this.btn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn8.Font = new System.Drawing.Font("Calibri", 8.9375F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn8)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn8)).FontAutoSizePercentage = 17.1875F;
            this.btn8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn8.Location = new System.Drawing.Point(144, 293);
            this.btn8.Name = "btn8";
            this.btn8.Size = new System.Drawing.Size(58, 52);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn8)).StGeorge = false;
            this.btn8.TabIndex = 10;
            this.btn8.Text = "8";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn8)).UseDefaultScheme = false;
            this.btn8.UseVisualStyleBackColor = false;
            this.btn8.Click += new System.EventHandler(this.btn8_Click);
            // 
            // btn7
            // 
            this.btn7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn7)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn7.FlatAppearance.BorderSize = 0;
            this.btn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn7.Font = new System.Drawing.Font("Calibri", 8.9375F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn7)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn7)).FontAutoSizePercentage = 17.1875F;
            this.btn7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn7.Location = new System.Drawing.Point(77, 293);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(57, 52);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn7)).StGeorge = false;
            this.btn7.TabIndex = 9;
            this.btn7.Text = "7";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn7)).UseDefaultScheme = false;
            this.btn7.UseVisualStyleBackColor = false;
            this.btn7.Click += new System.EventHandler(this.btn7_Click);
            // 
            // btnC
            // 
            this.btnC.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnC)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btnC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnC.FlatAppearance.BorderSize = 0;
            this.btnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnC.Font = new System.Drawing.Font("Calibri", 8.9375F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnC)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnC)).FontAutoSizePercentage = 17.1875F;
            this.btnC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnC.Location = new System.Drawing.Point(211, 353);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(58, 52);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnC)).StGeorge = false;
            this.btnC.TabIndex = 14;
            this.btnC.Text = "Clear";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnC)).UseDefaultScheme = false;
            this.btnC.UseVisualStyleBackColor = false;
            this.btnC.Click += new System.EventHandler(this.btnC_Click);
            // 
            // btn0
            // 
            this.btn0.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn0)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btn0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn0.FlatAppearance.BorderSize = 0;
            this.btn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn0.Font = new System.Drawing.Font("Calibri", 8.9375F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn0)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn0)).FontAutoSizePercentage = 17.1875F;
            this.btn0.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn0.Location = new System.Drawing.Point(144, 353);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(58, 52);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn0)).StGeorge = false;
            this.btn0.TabIndex = 13;
            this.btn0.Text = "0";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btn0)).UseDefaultScheme = false;
            this.btn0.UseVisualStyleBackColor = false;
            this.btn0.Click += new System.EventHandler(this.btn0_Click);
            // 
            // btnBk
            // 
            this.btnBk.BackColor = System.Drawing.SystemColors.ControlLightLight;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnBk)).ButtonColour = System.Drawing.SystemColors.Control;
            this.btnBk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBk.FlatAppearance.BorderSize = 0;
            this.btnBk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBk.Font = new System.Drawing.Font("Calibri", 8.9375F, System.Drawing.FontStyle.Bold);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnBk)).FontAutoSize = true;
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnBk)).FontAutoSizePercentage = 17.1875F;
            this.btnBk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnBk.Location = new System.Drawing.Point(77, 353);
            this.btnBk.Name = "btnBk";
            this.btnBk.Size = new System.Drawing.Size(57, 52);
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnBk)).StGeorge = false;
            this.btnBk.TabIndex = 12;
            this.btnBk.Text = "Back";
            ((VelvoVex.Controls.Button.rrButtonBase)(this.btnBk)).UseDefaultScheme = false;
            this.btnBk.UseVisualStyleBackColor = false;
            this.btnBk.Click += new System.EventHandler(this.btnBk_Click);
            // 
            // panEnterPassword
            // 
            this.panEnterPassword.Controls.Add(this.lblErrors);
            this.panEnterPassword.Controls.Add(this.btn3);
            this.panEnterPassword.Controls.Add(this.btnE);
            this.panEnterPassword.Controls.Add(this.btnBk);
            this.panEnterPassword.Controls.Add(this.lblTitle);
            this.panEnterPassword.Controls.Add(this.btnC);
            this.panEnterPassword.Controls.Add(this.btn0);
            this.panEnterPassword.Controls.Add(this.btn9);
            this.panEnterPassword.Controls.Add(this.btn8);
            this.panEnterPassword.Controls.Add(this.btn5);
            this.panEnterPassword.Controls.Add(this.btn2);
            this.panEnterPassword.Controls.Add(this.btn4);
            this.panEnterPassword.Controls.Add(this.btn6);
            this.panEnterPassword.Controls.Add(this.btn1);
            this.panEnterPassword.Controls.Add(this.btn7);
            this.panEnterPassword.Controls.Add(this.txtPassword);
            this.panEnterPassword.Location = new System.Drawing.Point(10, 20);
            this.panEnterPassword.Name = "panEnterPassword";
            this.panEnterPassword.Size = new System.Drawing.Size(345, 423);
            this.panEnterPassword.TabIndex = 15;
            // 
            // lblErrors
            // 
            this.lblErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblErrors.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblErrors.Font = new System.Drawing.Font("Calibri", 10.88F, System.Drawing.FontStyle.Bold);
            this.lblErrors.FontAutoSize = true;
            this.lblErrors.FontAutoSizePercentage = 32F;
            this.lblErrors.ForeColor = System.Drawing.Color.Red;
            this.lblErrors.Location = new System.Drawing.Point(0, 78);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(348, 34);
            this.lblErrors.TabIndex = 15;
            this.lblErrors.Text = "Password did not Match .... try Again";
            this.lblErrors.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblErrors.Visible = false;
            // 
            // txtPassword
            // 
            this.txtPassword.AcceptsTab = false;
            this.txtPassword.AutoSize = false;
            this.txtPassword.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.FontAutoSize = true;
            this.txtPassword.FontAutoSizePercentage = 50F;
            this.txtPassword.Location = new System.Drawing.Point(134, 43);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.ShowValidationWarning = false;
            this.txtPassword.Size = new System.Drawing.Size(77, 26);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPassword.WordWrap = true;
            // 
            // frmEnterPassword
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(412, 524);
            this.Controls.Add(this.panEnterPassword);
            this.MinimumSize = new System.Drawing.Size(312, 440);
            this.Name = "frmEnterPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmEnterPassword";
            this.panEnterPassword.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Handle Buttons

        /// <summary>
        /// Resets an attempt: the typed digits go and any earlier error message is hidden.
        /// </summary>
        private void btnC_Click(object sender, EventArgs e)
		{
			txtPassword.Text = string.Empty;
            lblErrors.Visible = false;
		}

        /// <summary>
        /// Each digit handler appends its button's own text, so pressing 4 then 2 leaves "42".
        /// There is no length limit, and only Clear removes digits.
        /// </summary>
        private void btn0_Click(object sender, EventArgs e)
        {
            txtPassword.Text += btn0.Text;
        }
	
        private void btn1_Click(object sender, EventArgs e)
		{
			txtPassword.Text += btn1.Text;
		}

        private void btn2_Click(object sender, EventArgs e)
        {
            txtPassword.Text += btn2.Text;
        }

        private void btn3_Click(object sender, EventArgs e)
        {
            txtPassword.Text += btn3.Text;
        }

        private void btn4_Click(object sender, EventArgs e)
        {
            txtPassword.Text += btn4.Text;
        }

        private void btn5_Click(object sender, EventArgs e)
        {
            txtPassword.Text += btn5.Text;
        }

        private void btn6_Click(object sender, EventArgs e)
        {
            txtPassword.Text += btn6.Text;
        }

        private void btn7_Click(object sender, EventArgs e)
        {
            txtPassword.Text += btn7.Text;
        }

        private void btn8_Click(object sender, EventArgs e)
        {
            txtPassword.Text += btn8.Text;
        }

        private void btn9_Click(object sender, EventArgs e)
        {
            txtPassword.Text += btn9.Text;
        }

        /// <summary>
        /// Leaves without checking the password, so no activity is changed.
        /// </summary>
        private void btnBk_Click(object sender, EventArgs e)
        {
            Close();
        }

		/// <summary>
		/// On a wrong or failed check the dialog stays open, so the member can try again.
		/// </summary>
		private void btnE_Click(object sender, EventArgs e)
        {
            if (MembershipPswd())
            {
                ChangeActivity();
                Close();
            }
		}

        /// <summary>
        /// Returns true only when the service answers and marks the login authorised. Every other
        /// outcome returns false.
        /// </summary>
        private bool MembershipPswd()
        {
            bool isCorrect = false;
            // Taken as typed, so an empty field is still sent to the service.
            string password = txtPassword.Text;
            // The member code is zero-padded to six digits, so 42 is sent as "000042". A code
            // above 999999 is sent with all of its digits and is not truncated.
            string code = string.Format("{0:000000}", tmEmployeeSignIn.MemberCode);
            // A new service client is made for each Enter press.
            TGAccess_S as_server = new TGAccess_S();
            // The timeout is in milliseconds, so the service call is abandoned after 5 seconds. It
            // runs on the UI thread, so the keypad freezes for up to that long.
            as_server.Timeout = 5000;

            // A timeout or network fault throws out of this call. It is caught here, shown to the
            // member as a message, and counted as a failure.
            TMClientLoginResponse response;
            try
            {
                // Sends the padded code, the typed password, the application name, the company
                // code and the client ID.
                response = as_server.UserLogin(code, password, ClientSettings.AppName,
                    tmCompany.CompanyCode, tmSettings.ClientID);
            }
            catch (Exception ex)
            {
                // The typed password stays in the field, so the member can press Enter again once
                // the service is reachable.
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(ex.Message, this.Text);
                return false;
            }

            // A null response counts as a failure, but it leaves the typed password in place and
            // shows no error message.
            if (response != null)
            {
                if (response.Authorised)
                {
                    // SUCCESSFULY AUTHORISED BY MEMBERSHIP
                    isCorrect = true;
                }
                else
                {
                    // The pause slows repeated wrong guesses. It also blocks the UI thread for 0.7
                    // seconds before the field clears.
                    System.Threading.Thread.Sleep(700);
                    // Clearing the field before showing the error means the next attempt starts
                    // from an empty entry.
                    txtPassword.Text = string.Empty;
                    lblErrors.Visible = true;
                    isCorrect = false;
                }
            }
            return isCorrect;
        }

		/// <summary>
		/// Runs only after a successful login. It saves the activity, shows a confirmation when the
		/// save worked, and closes the dialog either way.
		/// </summary>
		private void ChangeActivity()
		{
            // Despite its name, this ends up holding the activity's display name, which is passed
            // to the confirmation form.
            string newPassword = string.Empty;
            DateTime newChangeTime = DateTime.UtcNow;

            // The activity is stamped with one UTC time. That same value is shown in the
            // confirmation, so the saved time and the displayed time always agree.
            bool saved = tmEmployeeSignIn.ChangeWorkerState(tmTgActivity, newChangeTime, tmOutOfOffice);

            // Work out activity text
            string act_name = string.Empty;
            // Each activity maps to a language key with a fallback text. An activity not listed
            // here produces an empty name in the confirmation.
            switch (tmTgActivity)
            {
                case (TgActivities.BeginDuty): act_name = VelvoVex.Language.GetText("InSKB2011", "801"); break;
                case (TgActivities.Rest): act_name = VelvoVex.Language.GetText("InSKB2012", "802"); break;
                case (TgActivities.Availability): act_name = VelvoVex.Language.GetText("InSKB2013", "803"); break;
                case (TgActivities.EndDuty): act_name = VelvoVex.Language.GetText("InSKB2014", "804"); break;
                case (TgActivities.Work): act_name = VelvoVex.Language.GetText("InSKB2015", "611"); break;
                default: act_name = string.Empty; break;
            }
            newPassword = act_name;

            // A failed save closes the dialog silently and shows no confirmation.
            if (saved)
            {
                // frmChangedInfo is created and nothing keeps it, so it presumably shows itself
                // from its constructor, as this form does.
                new frmChangedInfo(GetFormInfo, newPassword, newChangeTime);
            }
            // This closes the form here; btnE_Click then calls Close again, which has no further
            // effect on a form that is already closing.
            Close();
		}

        #endregion

        #region Layout

        /// <summary>
        /// Every size change, including the one made when the form is shown, reruns the layout.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ResizeForm();
        }

        /// <summary>
        /// A switch into or out of full-screen mode changes the client area without the form having
        /// to be moved by the user, so the layout is redone here as well.
        /// </summary>
        protected override void OnFullScreenModeChanged()
        {
            base.OnFullScreenModeChanged();
            ResizeForm();
        }

        /// <summary>
        /// The panel must be sized first, because ResizeFormItems measures everything from the
        /// panel's new width and height.
        /// </summary>
        private void ResizeForm()
        {
            ResizeFormArea();
            ResizeFormItems();
        }

        private void ResizeFormArea()
        {
            // Layout is skipped until the base form reports that loading is done, because size
            // events fire during InitializeComponent and FormatForm.
            if (!BaseFormLoaded) { return; }

            float formWidth = ClientRectangle.Width;
            float formHeight = ClientRectangle.Height;

            // The panel takes 55% of the client width and 85% of the height, but never less than
            // 288x392. For example, a 412x524 client gives 226x445, which is raised to 288x445.
            int panwid = (int)((formWidth / 100f) * mcSizePercentage);
            int panhei = (int)((formHeight / 100f) * mcSizePercentage2);

            if (panwid < mcMinimumWidth)
                panwid = mcMinimumWidth;
            if (panhei < mcMinimumHeight)
                panhei = mcMinimumHeight;

            panEnterPassword.Size = new Size(panwid, panhei);

            // The panel is centred in the form. On a form smaller than the panel, the offset goes
            // negative and the panel is clipped.
            int panx = (int)(formWidth - panwid) / 2;
            int pany = (int)(formHeight - panhei) / 2;

            panEnterPassword.Location = new Point(panx, pany);
        }

        /// <summary>
        /// Places every control inside the panel from the panel's current size. For a 288x445 panel
        /// the keypad comes out width-driven: each button is 48 and the gaps are 8.
        /// </summary>
        private void ResizeFormItems()
        {
            if (!BaseFormLoaded) { return; }

            float panWid = panEnterPassword.Width;
            float panHei = panEnterPassword.Height;
            int panelwid = 0;
            int butsiz = 0;
            int butsep1 = 0;

            int b1x, b2x, b3x, b1y, b2y, b3y, b4y;
            // First try a width-driven keypad. The keypad takes 55.556% of the panel width, each
            // button 30% of that, and the leftover width is split into two gaps. For a 288-wide
            // panel that gives 160, 48 and gaps of (160-144)/2=8.
            int panwid2 = (int)(panWid / 100f * mcPanelSizePercentageX2);
            int butsiz2 = (int)(panwid2 / 100f * mcButtonSizePercentage);
            int butsep2 = (panwid2 - butsiz2 * 3) / 2;
            int checksum = panwid2 + butsep2 + butsiz2;
            int panhei2 = (int)(panHei / 100f * mcPanelSizePercentageY);
            // If the width-driven keypad is not shorter than the 55.102% height budget, the sizes
            // are worked out from height instead. That means four rows of buttons at 22.222% each,
            // with three gaps. For example, a budget of 245 gives 54 per button and gaps of
            // (245-216)/3=9.
            if (checksum < panhei2)
            {
                panelwid = panwid2; butsiz = butsiz2; butsep1 = butsep2;
            }
            else
            {
                butsiz = (int)(panhei2 / 100f * mcButtonSizePercentage2);
                butsep1 = (panhei2 - (butsiz * 4)) / 3;
                // In the height-driven case the keypad width works out to three buttons plus two
                // gaps, the same as the height budget minus one button and one gap.
                panelwid = panhei2 - butsep1 - butsiz;
            }
            // The keypad top is a fraction of the panel height.
            int panelY = (int)(panHei / 100f * mcPanelTopPercentageY);
            // Centres the keypad horizontally. For a 288-wide panel and a 160-wide keypad, x is
            // (288-160)/2=64.
            int x = ((int)panWid - panelwid) / 2;
            btn0.Size = new Size(butsiz, butsiz);
            btn1.Size = new Size(butsiz, butsiz);
            btn2.Size = new Size(butsiz, butsiz);
            btn3.Size = new Size(butsiz, butsiz);
            btn4.Size = new Size(butsiz, butsiz);
            btn5.Size = new Size(butsiz, butsiz);
            btn6.Size = new Size(butsiz, butsiz);
            btn7.Size = new Size(butsiz, butsiz);
            btn8.Size = new Size(butsiz, butsiz);
            btn9.Size = new Size(butsiz, butsiz);
            btnBk.Size = new Size(butsiz, butsiz);
            btnC.Size = new Size(butsiz, butsiz);
            // Columns and rows step by one button plus one gap. With x=64, size 48 and gap 8, the
            // columns start at 64, 120 and 176. With the keypad top at 181 (40.816% of 445), the
            // rows start at 181, 237, 293 and 349.
            b1x = x;
            b2x = b1x + butsiz + butsep1;
            b3x = b2x + butsiz + butsep1;
            b1y = panelY;
            b2y = b1y + butsiz + butsep1;
            b3y = b2y + butsiz + butsep1;
            b4y = b3y + butsiz + butsep1;
            // Laid out as a phone keypad: 1-2-3 on the top row, then 4-6 and 7-9, with Back, 0 and
            // Clear on the bottom row.
            btn1.Location = new Point(b1x, b1y);
            btn2.Location = new Point(b2x, b1y);
            btn3.Location = new Point(b3x, b1y);
            btn4.Location = new Point(b1x, b2y);
            btn5.Location = new Point(b2x, b2y);
            btn6.Location = new Point(b3x, b2y);
            btn7.Location = new Point(b1x, b3y);
            btn8.Location = new Point(b2x, b3y);
            btn9.Location = new Point(b3x, b3y);
            btnBk.Location = new Point(b1x, b4y);
            btn0.Location = new Point(b2x, b4y);
            btnC.Location = new Point(b3x, b4y);
            // Several constants here are used on the other axis from the one their names suggest.
            // Each value is applied exactly as written, so change them by what they are applied
            // to, not by their names.
            int panelhei = (int)(panHei / 100f * mcLabelSizePercentageY);
            int ph = (int)(panHei / 100f * mcClassPlatesPercentageX);
            int errorhei = (int)(panHei / 100f * mcClassPlatesPercentageY);
            lblTitle.Height = panelhei;
            lblErrors.Height = panelhei;
            lblTitle.Location = new Point(lblTitle.Location.X, ph);
            lblErrors.Location = new Point(lblErrors.Location.X, errorhei);
            // The password box is 22.222% of the panel width and 6.122% of its height, with its
            // top at 12.245% of the height, and it is centred. For 288x445 that is 64x27 at (112,
            // 54).
            int widthBu = (int)(panWid / 100f * mcEnterPasswordPercentageY);
            int height2 = (int)(panHei / 100f * mcCancelPercentageX);
            int pwy = (int)(panHei / 100f * mcEnterPasswordPercentageX);
            int pwx = ((int)panWid - widthBu) / 2;
            txtPassword.Size = new Size(widthBu, height2);
            txtPassword.Location = new Point(pwx, pwy);
            // The Enter button is 33.333% of the panel width and 10.204% of its height, with its
            // top at 26.531% of the height, and it is centred. For 288x445 that is 95x45 at (96,
            // 118), just above the keypad top at 181.
            int widthE = (int)(panWid / 100f * mcErrorsPercentageX);
            int height = (int)(panHei / 100f * mcErrorsPercentageY);
            int y = (int)(panHei / 100f * mcCancelPercentageY);
            int ex = ((int)panWid - widthE) / 2;
            btnE.Size = new Size(widthE, height);
            btnE.Location = new Point(ex, y);
        }

        #endregion

        #region Form Formatting

        /// <summary>
        /// The texts are language lookups with English fallbacks. The Enter button's text is
        /// replaced here, but the digit handlers append btnN.Text, so the digit buttons must keep
        /// their plain digit text.
        /// </summary>
        private void UpdateText()
        {
            // This caption replaces the product name set in the constructor.
            this.Text = VelvoVex.Language.GetText("InSKB1011", "Please Enter Password");
            btnE.Text = VelvoVex.Language.GetText("InSKB1002", "Enter");
            btnBk.Text = VelvoVex.Language.GetText("InSKB1005", "Back");
            lblTitle.Text = VelvoVex.Language.GetText("InSKB1016", "Please enter your password below");
            btnC.Text = VelvoVex.Language.GetText("InSKB1003", "Clear");
            lblErrors.Text = VelvoVex.Language.GetText("InSKB1017", "Password did not Match .... try Again");
        }

        #endregion
    }
}
