/*
 * Shows the progress of either a synchronisation run or a client setup run, chosen by the
 * SyncProgressOptions passed in. On Load the form starts a worker thread that calls the
 * synchroniser or setup with a SynchroniserProgress the form owns. That object's change events
 * fire on the worker, and each handler marshals refreshProgress onto the UI thread with Invoke.
 * When the run returns, the worker stores its success flag, clears the running flag and closes the
 * form through Invoke. Cancel aborts the synchroniser and the thread, then restores the online
 * status that held before the abort.
 */
using System;
using VelvoVex;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace TM.Synchroniser
{
    /// <summary>
    /// Displays the progress of the synchronisation
    /// </summary>
    public class frmSyncProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by the synchroniser constructors; null for a setup form, which Stop checks
        /// before using it.
        /// </summary>
        private Synchroniser m_synchroniser;
        /// <summary>
        /// Set only by the setup constructor; read only when m_option is Setup.
        /// </summary>
        private TM.Synchroniser.Setup.SetupClient m_setup;
        private SynchroniserStatus m_syncStatus;
        private SynchroniserProgress m_progress;
        private SyncProgressOptions m_option;
        private string m_lkMemCode = string.Empty;
        /// <summary>
        /// The company code, user and password are passed through to RunSetup; they stay empty for
        /// a synchroniser form.
        /// </summary>
        private string m_comCode = string.Empty;
        private string m_tmUser = string.Empty;
        private string m_tmPass = string.Empty;
        /// <summary>
        /// Written by the worker thread from the run's return value and exposed through
        /// CompletedSuccessfully.
        /// </summary>
        private bool m_successfullyCompleted = false;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblMainDesc;
        private System.Windows.Forms.ProgressBar prMain;
        private System.Windows.Forms.ProgressBar prMinor;
        private System.Windows.Forms.Label lblMainPercent;
        private System.Windows.Forms.Label lblMinorPercent;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblTitle;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// running stops Start from launching a second thread and tells Stop whether there is
        /// anything to abort. The UI thread sets it and the worker clears it when the run ends.
        /// </summary>
        private Thread m_thread;
        private bool running = false;

        #region Constructor
        /// <summary>
        /// Use for synchroniser
        /// </summary>
        public frmSyncProgress(Synchroniser sync, SyncProgressOptions option, SynchroniserStatus syncstate) : this(sync, option, syncstate,string.Empty)
        {
        }
        /// <summary>
        /// Use for synchroniser
        /// </summary>
        public frmSyncProgress(Synchroniser sync, SyncProgressOptions option, SynchroniserStatus syncstate, string lkmemcode)
            : this(option)
        {
            // The private constructor has already built the controls and wired the progress events
            // before these fields are set.
            this.m_synchroniser = sync;
            this.m_syncStatus = syncstate;
            this.m_lkMemCode = lkmemcode;
        }

        /// <summary>
        /// Use for setup only
        /// </summary>
        public frmSyncProgress(TM.Synchroniser.Setup.SetupClient setup, SyncProgressOptions option, SynchroniserStatus syncstate, string compcode
            , string tmUser, string tmPass) : this(option)
        {
            this.m_setup = setup;
            this.m_syncStatus = syncstate;
            this.m_comCode = compcode;
            this.m_tmUser = tmUser;
            this.m_tmPass = tmPass;
        }
        /// <summary>
        /// Main Constructor
        /// </summary>
        private frmSyncProgress(SyncProgressOptions option)
        {
            // Must be set before init_Title, which switches on it.
            this.m_option = option;

            InitializeComponent();
            if (VelvoVex.ClientSettings.AppIcon != null)
            {
                Icon = VelvoVex.ClientSettings.AppIcon;
            }

            // init creates m_progress and subscribes its events, so it has to run before the run
            // can start on Load.
            this.init();

            this.init_Title();
            // Runs after init_Title and sets lblTitle.Text again, so the title shown is the
            // general SyncProgTitle text rather than the option-specific one.
            this.initLocalisation();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Initialises all the form's components.
        /// </summary>
        private void InitializeComponent()
        {
            this.prMain = new System.Windows.Forms.ProgressBar();
            this.prMinor = new System.Windows.Forms.ProgressBar();
            this.lblMainDesc = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblMainPercent = new System.Windows.Forms.Label();
            this.lblMinorPercent = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // prMain
            // 
            this.prMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.prMain.Location = new System.Drawing.Point(32, 88);
            this.prMain.Name = "prMain";
            this.prMain.Size = new System.Drawing.Size(478, 23);
            this.prMain.TabIndex = 0;
            // 
            // prMinor
            // 
            this.prMinor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.prMinor.Location = new System.Drawing.Point(32, 160);
            this.prMinor.Name = "prMinor";
            this.prMinor.Size = new System.Drawing.Size(478, 23);
            this.prMinor.TabIndex = 1;
            // 
            // lblMainDesc
            // 
            this.lblMainDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblMainDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMainDesc.Location = new System.Drawing.Point(32, 64);
            this.lblMainDesc.Name = "lblMainDesc";
            this.lblMainDesc.Size = new System.Drawing.Size(422, 23);
            this.lblMainDesc.TabIndex = 2;
            this.lblMainDesc.Text = "lblMainDesc";
            this.lblMainDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMainDesc.UseMnemonic = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(32, 136);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(422, 23);
            this.lblInfo.TabIndex = 3;
            this.lblInfo.Text = "lblInfo";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo.UseMnemonic = false;
            // 
            // lblMainPercent
            // 
            this.lblMainPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMainPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMainPercent.Location = new System.Drawing.Point(470, 64);
            this.lblMainPercent.Name = "lblMainPercent";
            this.lblMainPercent.Size = new System.Drawing.Size(40, 23);
            this.lblMainPercent.TabIndex = 4;
            this.lblMainPercent.Text = "None";
            this.lblMainPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMinorPercent
            // 
            this.lblMinorPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMinorPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMinorPercent.Location = new System.Drawing.Point(470, 136);
            this.lblMinorPercent.Name = "lblMinorPercent";
            this.lblMinorPercent.Size = new System.Drawing.Size(40, 23);
            this.lblMinorPercent.TabIndex = 5;
            this.lblMinorPercent.Text = "None";
            this.lblMinorPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnCancel.Location = new System.Drawing.Point(233, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(544, 40);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "[lblTitle]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmSyncProgress
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(544, 252);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMinorPercent);
            this.Controls.Add(this.lblMainPercent);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblMainDesc);
            this.Controls.Add(this.prMinor);
            this.Controls.Add(this.prMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 280);
            this.Name = "frmSyncProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "[T] Programme progress";
            this.Load += new System.EventHandler(this.frmSyncProgress_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region Initialising

        private void init()
        {
            // A fresh progress object per form; the same instance is handed to the run, and each
            // of its six change events triggers a full refresh.
            m_progress = new SynchroniserProgress();
            lblMainDesc.Text = "Initialising...";
            lblInfo.Text = string.Empty;

            this.m_progress.TotalMajorActionsChanged += new System.EventHandler(m_progress_TotalActionsChanged);
            this.m_progress.TotalMinorActionsChanged += new System.EventHandler(m_progress_TotalMinorActionsChanged);
            this.m_progress.CurrentMajorActionChanged += new System.EventHandler(m_progress_CurrentActionChanged);
            this.m_progress.CurrentMinorActionChanged += new System.EventHandler(m_progress_CurrentMinorActionChanged);
            this.m_progress.MajorDecriptionChanged += new System.EventHandler(m_progress_DecriptionChanged);
            this.m_progress.MinorDecriptionChanged += new System.EventHandler(m_progress_MinorDecriptionChanged);
        }

        /// <summary>
        /// Initialises the Title
        /// </summary>
        private void init_Title()
        {
            // Any other option value keeps the designer's placeholder title until initLocalisation
            // overwrites it.
            switch (this.m_option)
            {
                case SyncProgressOptions.Setup:
                    this.lblTitle.Text = VelvoVex.Language.GetText(tmConst.SyncProgLocaleGroup, tmConst.SyncProgTitleSetup);
                    break;
                case SyncProgressOptions.Synchroniser:
                    this.lblTitle.Text = VelvoVex.Language.GetText(tmConst.SyncProgLocaleGroup, tmConst.SyncProgTitleSync);
                    break;
            }
        }

        #endregion
        /// <summary>
        /// Gets a value indicating whether the synchronisation completed successfully
        /// </summary>
        public bool CompletedSuccessfully
        {
            get { return this.m_successfullyCompleted; }
        }

        #region Functions
        public void Start()
        {
            // A call while a run is active does nothing.
            if (this.running == false)
            {
                System.Console.WriteLine("Starting Syncprog");
                // The run goes on its own thread so the UI thread is free to execute the refreshes
                // that the progress events send through Invoke.
                m_thread = new Thread(new ThreadStart(this.runSynchroniser));
                m_thread.Start();
                running = true;
            }
        }
        public void Stop()
        {
            try
            {
                if (this.running == true)
                {
                    // Online is captured first because synchroniser.Abort may change it; it is put
                    // back after the thread is aborted.
                    bool setOnline = this.m_syncStatus.Online;
                    if (this.m_synchroniser != null)
                    {
                        this.m_synchroniser.Abort();
                    }
                    // The worker is stopped mid-run, so it does not reach its own Close at the end
                    // of runSynchroniser; btnCancel_Click closes the form itself.
                    this.m_thread.Abort();
                    // Aborted is called only if the synchroniser still reports Running once its
                    // thread is stopped.
                    if (this.m_synchroniser != null && this.m_synchroniser.Running)
                    {
                        this.m_synchroniser.Aborted();
                    }
                    this.running = false;
                    System.Console.WriteLine("Aborting Syncprog");

                    #region Reset online status which may have been set to false by synchroniser.Abort();
                    if (this.m_syncStatus.Online != setOnline)
                    {
                        this.m_syncStatus.SetOnline(setOnline);
                    }
                    #endregion
                }
            }
            catch
            {
            }

        }

        private void runSynchroniser()
        {
            // Runs on the worker thread. Both branches block until their run finishes and report
            // progress through m_progress.
            switch (this.m_option)
            {
                case SyncProgressOptions.Synchroniser:
                    this.m_successfullyCompleted = this.m_synchroniser.RunSynchroniser(RunBy.Manually, this.m_progress);
                    break;
                case SyncProgressOptions.Setup:
                    this.m_successfullyCompleted = this.m_setup.RunSetup(this.m_progress, this.m_comCode, this.m_tmUser, this.m_tmPass);
                    break;
            }

            // Cleared before closing, so a Stop reached after this point does nothing.
            this.running = false;
            try
            {
                // Close must run on the UI thread, hence Invoke. The empty catch absorbs the
                // failure when the form is already closed or disposed, for example after Cancel.
                this.Invoke(new Close_Delegate(this.Close));
            }
            catch
            {
            }
        }

        #endregion
        /// <summary>
        /// Cancels the Running of the synchroniser
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Stop runs before Close so the worker and synchroniser are aborted before the
                // form is torn down.
                Stop();
                Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every progress handler does the same: it runs on the thread that raised the event and
        /// marshals refreshProgress to the UI thread. Invoke blocks that thread until the refresh
        /// finishes, and any exception, such as a closed form, is swallowed.
        /// </summary>
        private void m_progress_TotalActionsChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.Invoke(new Close_Delegate(this.refreshProgress));
            }
            catch
            {
            }
        }
        private void m_progress_TotalMinorActionsChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.Invoke(new Close_Delegate(this.refreshProgress));
            }
            catch
            {
            }
        }
        private void m_progress_CurrentActionChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.Invoke(new Close_Delegate(this.refreshProgress));
            }
            catch
            {
            }
        }
        private void m_progress_CurrentMinorActionChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.Invoke(new Close_Delegate(this.refreshProgress));
            }
            catch
            {
            }
        }
        private void m_progress_DecriptionChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.Invoke(new Close_Delegate(this.refreshProgress));
            }
            catch
            {
            }
        }
        private void m_progress_MinorDecriptionChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.Invoke(new Close_Delegate(this.refreshProgress));
            }
            catch
            {
            }
        }
        public void refreshProgress()
        {
            try
            {
                int i = 0;
                // Maximum is set before Value so that setMainProgress clamps against the new
                // total.
                this.prMain.Maximum = this.m_progress.TotalMajorActions;
                this.setMainProgress(this.m_progress.CurrentMajorAction);
                // Example: 3 of 8 major actions gives (100 / 8) * 3 = 37.5, which decimal.ToInt32
                // truncates to 37%.
                i = Percentage(this.m_progress.TotalMajorActions, this.m_progress.CurrentMajorAction);
                this.lblMainPercent.Text = i.ToString() + "%";

                this.prMinor.Maximum = this.m_progress.TotalMinorActions;
                this.setMinorProgress(this.m_progress.CurrentMinorAction);

                i = 0;
                // The minor percentage stays 0 until both the total and the current count are
                // positive, so no division by zero happens before the minor total is known.
                if (this.m_progress.TotalMinorActions > 0 && this.m_progress.CurrentMinorAction > 0)
                {
                    i = Percentage(this.m_progress.TotalMinorActions, this.m_progress.CurrentMinorAction);
                }
                this.lblMinorPercent.Text = i.ToString() + "%";

                this.lblMainDesc.Text = this.m_progress.MajorDescription;
                this.lblInfo.Text = this.m_progress.MinorDescription;

                // Pumps pending messages so the bars and labels repaint while the worker keeps
                // raising events.
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception exp)
            {
                System.Console.WriteLine("Failed to update refreshProgress");
                System.Console.WriteLine(VelvoVex.CommonFunctions.ExceptionToString(exp));
            }
        }


        private void setMainProgress(int value)
        {
            // Values at or above Maximum are clamped to it; for example, current 5 with Maximum 4
            // shows a full bar.
            if (value < this.prMain.Maximum)
            {
                this.prMain.Value = value;
            }
            else
            {
                this.prMain.Value = this.prMain.Maximum;
            }
        }

        private void setMinorProgress(int value)
        {
            // Same clamp for the minor bar.
            if (value < this.prMinor.Maximum)
            {
                this.prMinor.Value = value;
            }
            else
            {
                this.prMinor.Value = this.prMinor.Maximum;
            }
        }
        private int Percentage(int divisor, int dividend)
        {
            decimal dcmlDivisor = (decimal)divisor;
            decimal dcmlDividend = (decimal)dividend;
            // divisor is the total and dividend the current count. The result is not capped, so 5
            // of 4 gives 125.
            return decimal.ToInt32((100 / dcmlDivisor) * dcmlDividend);
        }


        private void frmSyncProgress_Load(object sender, System.EventArgs e)
        {
            // Starting from Load means the window handle already exists when the worker's events
            // first call Invoke.
            this.Start();
        }

        #region Initialising Local Language
        /// <summary>
        /// Parameterless delegate used for every Invoke in this form, for refreshProgress as well
        /// as Close.
        /// </summary>
        private delegate void Close_Delegate();

        /// <summary>
        /// Initialises the tmLocale Language
        /// </summary>
        private void initLocalisation()
        {
            
            // Window caption and title share the same localised text; the Cancel caption comes
            // from the common group.
            this.Text = VelvoVex.Language.GetText(tmConst.SyncProgLocaleGroup, tmConst.SyncProgTitle);
            this.lblTitle.Text = VelvoVex.Language.GetText(tmConst.SyncProgLocaleGroup, tmConst.SyncProgTitle);
            this.btnCancel.Text = VelvoVex.Language.GetText(tmConst.CommonLocalGroup, tmConst.Cancel);
        }

        #endregion
    }
}
