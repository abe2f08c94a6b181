/*
 * Asks the driver, in a modal dialog, whether they are out of the office or at the depot, and
 * returns the answer through the constructor's out parameters. Each button sets the two result
 * flags and closes the form. Closing any other way leaves the cancel flag at its default of true.
 * On every size or full-screen change, the square main panel is sized and centred from the client
 * area first. The header and buttons are then placed as percentages of that panel's width.
 */
using System;
using System.Drawing;
using VelvoVex;
using TM.Settings;

namespace TM.SignIn.Worker
{
    public class frmOutOfOffice : FormSignInBase
    {
        private bool _outOfOffice;
        private VelvoVex.Controls.TextCtrl.rrLabelBase _label;
        private VelvoVex.Controls.Button.rrButton _btnAtDepot;
        private VelvoVex.Controls.Button.rrButton _btnOutOfOffice;
        private System.Windows.Forms.Panel _pnlMain;


        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Starts true, so closing the dialog without pressing either button reports a cancel to
        /// the caller.
        /// </summary>
        private bool _cancel = true;

        #region Sizing

        /// <summary>
        /// Side length of the square main panel, as a percent of client width, clamped to
        /// _minHeight to _maxHeight pixels.
        /// </summary>
        private float _mainHeight_VS_WindowWidth = 50.0f;
        private int _minHeight = 256;
        private int _maxHeight = 462;

        /// <summary>
        /// These percentages are applied to the main panel's width. The panel is square, so this is
        /// also its height.
        /// </summary>
        private float _headerHeight_VS_MainHeight = 21.875f;
        private float _headerMargin_VS_MainHeight = 15.625f;

        private float _buttonSize_VS_MainHeight = 37.5f;
        private float _buttonWidth_VS_MainHeight = 28.125f;
        private float _buttonGap_VS_MainHeight = 6.25f;

        #endregion

        public frmOutOfOffice(FormLoadInfo forminfo, out bool outofoffice, out bool cancel)
        {
            InitializeComponent();

            FormatForm(forminfo);

            this.Text = tmSettings.ServiceProductName;

            _label.ForeColor = DisplaySettings.TextColour;
            _btnOutOfOffice.BackColor = DisplaySettings.ButtonColour;
            _btnAtDepot.BackColor = DisplaySettings.ButtonColour;
            _btnOutOfOffice.ForeColor = DisplaySettings.ButtonTextColour;
            _btnAtDepot.ForeColor = DisplaySettings.ButtonTextColour;

            // Blocks until a button or the window close ends the dialog. The out values are read
            // only after that.
            ShowDialog();

            outofoffice = _outOfOffice;
            cancel = _cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "



        private void InitializeComponent()
        {
            this._label = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this._btnAtDepot = new VelvoVex.Controls.Button.rrButton();
            this._btnOutOfOffice = new VelvoVex.Controls.Button.rrButton();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _label
            // 
            this._label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._label.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this._label.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.9F, System.Drawing.FontStyle.Bold);
            this._label.FontAutoSize = true;
            this._label.FontAutoSizePercentage = 30F;
            this._label.ForeColor = System.Drawing.Color.MediumBlue;
            this._label.Location = new System.Drawing.Point(0, 60);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(307, 43);
            this._label.TabIndex = 0;
            this._label.Text = "Out of office";
            this._label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _btnAtDepot
            // 
            this._btnAtDepot.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._btnAtDepot.ButtonColour = System.Drawing.SystemColors.Control;
            this._btnAtDepot.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnAtDepot.FlatAppearance.BorderSize = 0;
            this._btnAtDepot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnAtDepot.Font = new System.Drawing.Font("Microsoft Sans Serif", 19.5F, System.Drawing.FontStyle.Bold);
            this._btnAtDepot.FontAutoSize = true;
            this._btnAtDepot.FontAutoSizePercentage = 25F;
            this._btnAtDepot.ForeColor = System.Drawing.SystemColors.WindowText;
            this._btnAtDepot.Location = new System.Drawing.Point(58, 103);
            this._btnAtDepot.Name = "_btnAtDepot";
            this._btnAtDepot.Size = new System.Drawing.Size(86, 78);
            this._btnAtDepot.StGeorge = false;
            this._btnAtDepot.TabIndex = 1;
            this._btnAtDepot.Text = "At Depot";
            this._btnAtDepot.UseVisualStyleBackColor = false;
            this._btnAtDepot.Click += new System.EventHandler(this._btnAtDepot_Click);
            // 
            // _btnOutOfOffice
            // 
            this._btnOutOfOffice.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._btnOutOfOffice.ButtonColour = System.Drawing.SystemColors.Control;
            this._btnOutOfOffice.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnOutOfOffice.FlatAppearance.BorderSize = 0;
            this._btnOutOfOffice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnOutOfOffice.Font = new System.Drawing.Font("Microsoft Sans Serif", 19.5F, System.Drawing.FontStyle.Bold);
            this._btnOutOfOffice.FontAutoSize = true;
            this._btnOutOfOffice.FontAutoSizePercentage = 25F;
            this._btnOutOfOffice.ForeColor = System.Drawing.SystemColors.WindowText;
            this._btnOutOfOffice.Location = new System.Drawing.Point(163, 103);
            this._btnOutOfOffice.Name = "_btnOutOfOffice";
            this._btnOutOfOffice.Size = new System.Drawing.Size(87, 78);
            this._btnOutOfOffice.StGeorge = false;
            this._btnOutOfOffice.TabIndex = 2;
            this._btnOutOfOffice.Text = "Out of Office";
            this._btnOutOfOffice.UseVisualStyleBackColor = false;
            this._btnOutOfOffice.Click += new System.EventHandler(this._btnOutOfOffice_Click);
            // 
            // _pnlMain
            // 
            this._pnlMain.Controls.Add(this._label);
            this._pnlMain.Controls.Add(this._btnAtDepot);
            this._pnlMain.Controls.Add(this._btnOutOfOffice);
            this._pnlMain.Location = new System.Drawing.Point(10, 4);
            this._pnlMain.Name = "_pnlMain";
            this._pnlMain.Size = new System.Drawing.Size(307, 276);
            this._pnlMain.TabIndex = 3;
            // 
            // frmOutOfOffice
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(429, 285);
            this.Controls.Add(this._pnlMain);
            this.MinimumSize = new System.Drawing.Size(280, 184);
            this.Name = "frmOutOfOffice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmOutOfOffice";
            this._pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }



        #endregion


        #region Event Handlers

        private void _btnAtDepot_Click(object sender, System.EventArgs e)
        {
            _outOfOffice = false;
            _cancel = false;
            this.Close();
        }

        private void _btnOutOfOffice_Click(object sender, System.EventArgs e)
        {
            _outOfOffice = true;
            _cancel = false;
            this.Close();
        }

        #endregion

        #region Form Sizing

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            Resize();
        }

        protected override void OnFullScreenModeChanged()
        {
            base.OnFullScreenModeChanged();

            Resize();
        }

        private void Resize()
        {
            // The panel must be sized first, because ResizeControls takes every control size from
            // _pnlMain.Width.
            this.ResizeMainPanel();

            this.ResizeControls();
        }

        /// <summary>
        /// Example: a 429 x 285 client gives (429/100)*50 = 214, which is under the 285 height cap
        /// and is then raised to the 256 minimum. The panel becomes 256 x 256 at ((429-256)/2,
        /// (285-256)/2) = (86, 14).
        /// </summary>
        private void ResizeMainPanel()
        {
            if (!this.BaseFormLoaded)
                return;

            // Where we want the height of the main panel to be.
            int height = (int)((ClientRectangle.Width / 100f) * _mainHeight_VS_WindowWidth);

            // If the height is greater than our window height then use window height.
            if (height > ClientRectangle.Height)
            {
                // The height cap is applied before the min/max clamp, so a client shorter than 256
                // px still gets a 256 px panel, and y becomes negative.
                height = ClientRectangle.Height;
            }

            // Limit the actual height to min and max.
            if (height < _minHeight)
            {
                height = _minHeight;
            }
            else if (height > _maxHeight)
            {
                height = _maxHeight;
            }

            // Size of main panel depending on window height, clamps to min and max sizes.
            _pnlMain.Size = new Size(height, height);

            // Position the main panel in the middle of the window.
            int x = (ClientRectangle.Width - height) / 2;
            int y = (ClientRectangle.Height - height) / 2;
            _pnlMain.Location = new Point(x, y);
        }

        private void ResizeControls()
        {
            // Do not do this until the base form has loaded.
            if (!this.BaseFormLoaded)
                return;

            // Now doing calculations for the control size based on the panel width,
            // so that if the panel is moved to a new window then the controls will still position and size correctly.

            // The width of the panel determines the size of the buttons, locations, header size, header location depending on the window size.
            float pnlWidth = _pnlMain.Width;

            // Header resizing.

            int headerHeight = (int)((pnlWidth / 100) * _headerHeight_VS_MainHeight);
            // With a 256 px panel the header is (256/100)*21.875 = 56 px high and sits
            // (256/100)*15.625 = 40 px from the top.
            int headerDistanceFromTop = (int)((pnlWidth / 100) * _headerMargin_VS_MainHeight);
            _label.Height = headerHeight;
            // Only the label's height and top change here. Its left edge and width follow its Top,
            // Left and Right anchors as the panel resizes.
            _label.Location = new Point(_label.Location.X, headerDistanceFromTop);
            // NOT placing controls using the location method using SIZE, only using P-Cent width of big panel, to make it scalable!

            // Button resizings.

            int buttonSize = (int)((pnlWidth / 100) * _buttonWidth_VS_MainHeight);
            // With a 256 px panel the buttons are 72 px square, 96 px down and 16 px apart.
            int buttonDistanceFromTop = (int)((pnlWidth / 100) * _buttonSize_VS_MainHeight);
            int buttonGap = (int)((pnlWidth / 100) * _buttonGap_VS_MainHeight);

            _btnAtDepot.Size = new Size(buttonSize, buttonSize);
            _btnOutOfOffice.Size = new Size(buttonSize, buttonSize);

            // Position the two buttons and space them.
            int x = (_pnlMain.Width - (buttonSize * 2) - buttonGap) / 2;
            int y = buttonDistanceFromTop;
            // The pair plus the gap is centred horizontally. With 256 px, x = (256 - 144 - 16) / 2
            // = 48 for At Depot, and 48 + 72 + 16 = 136 for Out of Office.
            _btnAtDepot.Location = new Point(x, y);
            x += buttonSize + buttonGap;
            _btnOutOfOffice.Location = new Point(x, y);
        }

        #endregion
        #region Initial Language Switching

        /// <summary>
        /// Looks up the title, label and button captions in the Tacho language layer, using the
        /// English wording as the lookup key.
        /// </summary>
        private void LanguageSwitch()
        {
            this.Text = Language.GetText(Language.Layer.Tacho, "Out of Office and/or at Depot");
            _btnOutOfOffice.Text = Language.GetText(Language.Layer.Tacho, "Out of Office");
            _label.Text = Language.GetText(Language.Layer.Tacho, "Are you currently out of the office on other activities, or just at the depot?");
            _btnAtDepot.Text = Language.GetText(Language.Layer.Tacho, "At Depot");
        }


        #endregion
    }
}
