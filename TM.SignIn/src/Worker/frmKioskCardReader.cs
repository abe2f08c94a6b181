/*
 * Shows a modal kiosk screen with a driver's hours, read from an inserted tacho card, and closes
 * it when the card is pulled or BACK is pressed. The constructor does all setup and then blocks in
 * ShowDialog, so the caller resumes only after the form closes. The card data goes through
 * DriverHoursCalculator once, and its result feeds the analysis summary, the week chart and the
 * infringement control. A CardListener removal event is passed to the UI thread, stops the
 * listener and closes the form. OnClosing detaches that handler.
 */
using System;
using System.Windows.Forms;

using VelvoVex;
using TM.Server;
using System.Drawing;
using TM.Objects.Tacho;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using TM.Tacho.Card;
using TM.Tacho.Driver;
using TM.Settings;

namespace TM.SignIn.Worker
{
    /// <summary>
    /// Driver can check their own hours with this form
    /// </summary>
    public class frmKioskCardReader : FormSignInBase
    {

        /// <summary>
        /// Listener supplied by the caller. This form subscribes to its CardRemoved event, starts
        /// it, and stops it when the card is removed.
        /// </summary>
        private CardListener _card;
        private DriverIdentification _driver;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Supplies the SQL connection used by the hours calculator and by the infringement
        /// control.
        /// </summary>
        private VelvoVex.Linkage _link;

        #region Controls

        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlTop;
        private VelvoVex.Controls.Button.rrButton btnBack;
        private System.Windows.Forms.Panel pnlMain;
        private TM.Tacho.Digital.TachoInfringements _infringemntDetails;
        private TM.Tacho.Digital.TachoAnalysisSummary tachoAnalysisSummary1;
        private TM.Tacho.Digital.DriverWeekChartControl driverWeekChartControl1;
        private System.Windows.Forms.Label lblInstructions;
        private VelvoVex.Controls.TextCtrl.rrLabelBase lblDriverName;

        #endregion

        #region Sizes

        /// <summary>
        /// Header and footer height as a percent of client height. The BACK button's height is a
        /// percent of that banner height, and its width is a percent of client width.
        /// </summary>
        private float _bannerPctSizeOfForm = 9.836f;
        private float _buttonHeight_VS_Banner_Pct = 55.556f;
        private float _buttonWidth_VS_Banner_Pct = 16.666f;

        #endregion

        public frmKioskCardReader(VelvoVex.Linkage link, FormLoadInfo forminfo, DriverIdentification cdd, DriverCard dcard, CardListener cListener)
        {
            _link = link;
            _driver = cdd;
            _card = cListener;

            InitializeComponent();

            FormatForm(forminfo);

            // Runs before UpdateColours and ResizeControls. The form title it sets is replaced by
            // the product name before the dialog opens.
            LanguageSwitcher();
            UpdateColours();
            ResizeControls();

            //Set Driver Name
            UpdateDriverForm(cdd);
            //Update Infringment/ Analysis/ Chart View
            PopulateDriverInfo(dcard);

            //Check for Card Removal
            cListener.CardRemoved += new EventHandler(cListener_CardRemoved);
            // Subscribing before Start means a removal reported as soon as listening begins still
            // reaches the handler.
            cListener.Start();

            //Set From Title
            this.Text = tmSettings.ServiceProductName;

            // Blocks until the form closes, so constructing this form both shows it and waits for
            // the driver to finish.
            ShowDialog();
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
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnBack = new VelvoVex.Controls.Button.rrButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this._infringemntDetails = new TM.Tacho.Digital.TachoInfringements();
            this.tachoAnalysisSummary1 = new TM.Tacho.Digital.TachoAnalysisSummary();
            this.driverWeekChartControl1 = new TM.Tacho.Digital.DriverWeekChartControl();
            this.lblDriverName = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this.pnlFooter.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFooter.Controls.Add(this.lblInstructions);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 326);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(768, 39);
            this.pnlFooter.TabIndex = 7;
            // 
            // lblInstructions
            // 
            this.lblInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstructions.Location = new System.Drawing.Point(0, 0);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(768, 39);
            this.lblInstructions.TabIndex = 4;
            this.lblInstructions.Text = "Thank you.. You can now remove your card.";
            this.lblInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Controls.Add(this.btnBack);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(768, 39);
            this.pnlTop.TabIndex = 10;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.SystemColors.Control;
            this.btnBack.ButtonColour = System.Drawing.SystemColors.Control;
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.45F, System.Drawing.FontStyle.Bold);
            this.btnBack.FontAutoSize = true;
            this.btnBack.FontAutoSizePercentage = 45;
            this.btnBack.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnBack.Location = new System.Drawing.Point(10, 9);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(120, 21);
            this.btnBack.StGeorge = false;
            this.btnBack.TabIndex = 6;
            this.btnBack.Text = "BACK";
            this.btnBack.UseDefaultScheme = false;
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add(this._infringemntDetails);
            this.pnlMain.Controls.Add(this.tachoAnalysisSummary1);
            this.pnlMain.Controls.Add(this.driverWeekChartControl1);
            this.pnlMain.Controls.Add(this.lblDriverName);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 39);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(768, 287);
            this.pnlMain.TabIndex = 12;
            // 
            // _infringemntDetails
            // 
            this._infringemntDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._infringemntDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this._infringemntDetails.BorderColour = System.Drawing.Color.Black;
            this._infringemntDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._infringemntDetails.Location = new System.Drawing.Point(8, 217);
            this._infringemntDetails.Name = "_infringemntDetails";
            this._infringemntDetails.Padding = new System.Windows.Forms.Padding(1);
            this._infringemntDetails.Size = new System.Drawing.Size(312, 61);
            this._infringemntDetails.TabIndex = 27;
            // 
            // tachoAnalysisSummary1
            // 
            this.tachoAnalysisSummary1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tachoAnalysisSummary1.Location = new System.Drawing.Point(8, 40);
            this.tachoAnalysisSummary1.Name = "tachoAnalysisSummary1";
            this.tachoAnalysisSummary1.Size = new System.Drawing.Size(312, 171);
            this.tachoAnalysisSummary1.TabIndex = 26;
            // 
            // driverWeekChartControl1
            // 
            this.driverWeekChartControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.driverWeekChartControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.driverWeekChartControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.driverWeekChartControl1.Location = new System.Drawing.Point(328, 48);
            this.driverWeekChartControl1.Name = "driverWeekChartControl1";
            this.driverWeekChartControl1.Size = new System.Drawing.Size(432, 230);
            this.driverWeekChartControl1.TabIndex = 25;
            // 
            // lblDriverName
            // 
            this.lblDriverName.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblDriverName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDriverName.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.lblDriverName.FontAutoSize = true;
            this.lblDriverName.FontAutoSizePercentage = 50F;
            this.lblDriverName.Location = new System.Drawing.Point(0, 0);
            this.lblDriverName.Name = "lblDriverName";
            this.lblDriverName.Size = new System.Drawing.Size(768, 32);
            this.lblDriverName.TabIndex = 1;
            this.lblDriverName.Text = "lblDriverName";
            this.lblDriverName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmKioskCardReader
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(768, 365);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlFooter);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "frmKioskCardReader";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmKioskCardReader";
            this.pnlFooter.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Form Methods

        /// <summary>
        /// The panels take the form's own background so the banners blend with it, while the button
        /// uses the shared display-settings colours.
        /// </summary>
        private void UpdateColours()
        {
            pnlFooter.BackColor = BackColor;
            pnlTop.BackColor = BackColor;
            pnlMain.BackColor = BackColor;

            // Left Button.
            btnBack.BackColor = DisplaySettings.ButtonColour;
            btnBack.ForeColor = DisplaySettings.ButtonTextColour;
        }

        /// <summary>
        /// Back Button - restart System
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            //go back
            Close();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Layout is recomputed from percentages on every size change, so the banners and
            // button scale with the window.
            ResizeControls();
        }

        protected override void OnFullScreenModeChanged()
        {
            base.OnFullScreenModeChanged();

            ResizeControls();
        }

        /// <summary>
        /// Does nothing until BaseFormLoaded is true. Example: a 768 x 365 client gives banners of
        /// (365/100)*9.836 = 35 px and a button 127 px wide (768*16.666%) and 19 px high
        /// (35*55.556%). The button sits at (8, 8), centred vertically in the top banner with the
        /// same left margin.
        /// </summary>
        private void ResizeControls()
        {
            if (!this.BaseFormLoaded)
                return;

            float clientWidth = ClientRectangle.Width;

            int headerAndFooterHeight = (int)((ClientRectangle.Height / 100f) * _bannerPctSizeOfForm);

            //Resize Banners based on height
            pnlTop.Height = headerAndFooterHeight;
            pnlFooter.Height = headerAndFooterHeight;

            int _buttonWidth = (int)((clientWidth / 100) * _buttonWidth_VS_Banner_Pct);
            int _buttonHeight = (int)((headerAndFooterHeight / 100f) * _buttonHeight_VS_Banner_Pct);

            //resize the buttons so there all equal sizes
            btnBack.Size = new Size(_buttonWidth, _buttonHeight);
            int buttonLocation = (headerAndFooterHeight - _buttonHeight) / 2;

            btnBack.Location = new Point(buttonLocation, buttonLocation);
        }

        #endregion

        #region Set Language



        private void LanguageSwitcher()
        {
            //Set Form Title
            this.Text = Language.GetText(Language.Layer.Driver, "INFORMATION");

            //Front Back
            btnBack.Text = Language.GetText(Language.Layer.Worker, "BACK");

            //Set Label Text
            lblInstructions.Text = Language.GetText(Language.Layer.Worker, "THANK_YOU_CAN_REMOVE_CARD");
        }

        #endregion

        #region Update User Form

        /// <summary>
        /// Populate Form with clicked Driver Name
        /// </summary>
        /// <param name="cdd">The currently selected driver</param>
        private void UpdateDriverForm(DriverIdentification cdd)
        {

            // The first name and surname are joined with a single space and passed as an argument
            // to the FULL_NAME_STATUS text, so the language entry decides where the name appears.
            string fullName = cdd.FirstName + " " + cdd.Surname;

            lblDriverName.Text = Language.GetText(Language.Layer.Driver, "FULL_NAME_STATUS", fullName);
        }

        #endregion

        /// <summary>
        /// Populate chart and analals report given tacho card
        /// </summary>
        /// <param name="card">The tacho card</param>
        private void PopulateDriverInfo(DriverCard card)
        {
            // Any exception from the calculator or the controls is logged and swallowed, so the
            // dialog still opens. The steps after a failing one are skipped, and their controls
            // keep their designer state.
            try
            {
                //Gets the driver hours
                DriverHoursCalculator CardHoursMan = new DriverHoursCalculator(_link.SqlCon, card);

                //Loads hours worked analasis
                tachoAnalysisSummary1.SetDriverHoursResult( CardHoursMan );
                // The chart and the infringement control reuse the same calculator instance, so
                // the card is analysed only once.
                driverWeekChartControl1.SetActivityList( CardHoursMan.ActivityList );
                //Loads Infringements
                _infringemntDetails.SetInfringements(CardHoursMan, _link.SqlCon);
            }
            catch (Exception ex)
            {
                tmMessage.LogError(ex, "Populate_DRIVER_INFO");
            }
        }

        /// <summary>
        /// Close Form if card removed
        /// </summary>
        private void cListener_CardRemoved(object sender, EventArgs e)
        {
            try
            {
                // Invoke runs Card_Removed on the thread that owns the form and waits for it. If
                // the form can no longer accept the call, the exception is logged instead of
                // escaping into the listener's event.
                this.Invoke(new CardReaderDelegte(Card_Removed));
            }
            catch (Exception carde)
            {
                CardListenerLog.Log("Card Form Close Error? : " + carde.Message);
            }
        }
        private void Card_Removed()
        {
            // The listener is stopped before Close so that no further removal events arrive for
            // this form.
            _card.Stop();
            //Exit Form on Card Removed
            Close();
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            try
            {
                // Detached on every close, including BACK, so the caller's listener no longer
                // calls into this form once it is gone.
                _card.CardRemoved -= this.cListener_CardRemoved;
            }
            catch (Exception cre)
            {
                Console.WriteLine("Card Removed Disposed Error? : " + cre.Message);
            }
        }
    }
}
