/*
 * Shows a window for reading a tachograph vehicle unit. The window has start, stop, search, clear
 * and close buttons, a progress bar with a percent label, a coloured status line and a read-only
 * log. LoadReader is how callers open it: it either reuses an open reader or builds a new form,
 * whose constructor lays out the controls and then applies translated captions. Private helpers
 * keep the progress bar and percent label in step, append lines or exception details to the log,
 * and recolour the status line. When the form closes, it asks the shared synchroniser status to
 * check the current company for items waiting to be synchronised.
 */
namespace TM.Tacho.Digital
{
   using VelvoVex;
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using TM.Settings;
   using TM.Synchroniser;

   public partial class VUReaderForm : Form
   {
      /// <summary>
      /// Supplied by the caller at construction and used when the form closes.
      /// </summary>
      private SynchroniserStatus syncStatus;
      private Label titleLabel;
      private Button stopButton;
      private Button searchButton;
      private Button closeButton;
      private Label connectionLabel;
      private Button clearButton;
      private Label percentLabel;
      private TextBox logTextBox;
      private ProgressBar progressBar;
      private Label statusLabel;
      private Button startButton;
      private Container components;
      /// <summary>
      /// Changed only through SetRunning, which also switches the start button caption.
      /// </summary>
      private bool isRunning;
      /// <summary>
      /// Starts empty until a search from the search button replaces it with the returned port.
      /// </summary>
      private string comPort = string.Empty;

      /// <summary>
      /// The status object is stored before the controls are built. The window icon is replaced
      /// only when a shared application icon is set; otherwise the default form icon stays.
      /// </summary>
      public VUReaderForm(Linkage link, SynchroniserStatus syncstate)
      {
         syncStatus = syncstate;

         InitializeComponent();

         if (ClientSettings.AppIcon != null)
         {
            base.Icon = ClientSettings.AppIcon;
         }

         this.connectionLabel.Text = Language.GetText(CodeLookups.krConnectingTo, DCLanguage.krConnectingToZenvaViaVuThroughSerialPort, tmSettings.ServiceProductName);

         // This runs after InitializeComponent, so the translated captions overwrite the English
         // defaults set there.
         this.ApplyLanguage();
      }

      /// <summary>
      /// With a null parent, the MDI search is skipped. Each call then opens a new, unparented
      /// window in its normal size.
      /// </summary>
      public static void LoadReader(Linkage L, SynchroniserStatus syncstate, Form parent)
      {
         // Read-only memberships get no reader window at all.
         if (!tmFunctions.CheckMembershipReadOnly())
         {
            VUReaderForm reader = null;

            if (parent != null)
            {
               // Only one reader is kept per MDI parent. If one is already open, it is brought
               // forward and no new form is created.
               foreach (Form form in parent.MdiChildren)
               {
                  if (form is VUReaderForm)
                  {
                     reader = (VUReaderForm)form;
                     reader.Select();
                     return;
                  }
               }
            }

            if (reader == null)
            {
               reader = new VUReaderForm(L, syncstate);
            }

            if (parent != null)
            {
               reader.MdiParent = parent;
               // The form is maximised only when it is hosted inside an MDI parent.
               reader.WindowState = FormWindowState.Maximized;
            }

            reader.Show();
         }
      }

      /// <summary>
      /// Releases the designer container, if one exists, before the base form disposes its own
      /// resources.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Layout is suspended while each control is configured and resumed once all are added.
      /// Handlers are attached here for the close, search and clear buttons and for the form's
      /// DragDrop and Closing events.
      /// </summary>
      private void InitializeComponent()
      {
         this.startButton = new System.Windows.Forms.Button();
         this.closeButton = new System.Windows.Forms.Button();
         this.progressBar = new System.Windows.Forms.ProgressBar();
         this.percentLabel = new System.Windows.Forms.Label();
         this.logTextBox = new System.Windows.Forms.TextBox();
         this.statusLabel = new System.Windows.Forms.Label();
         this.titleLabel = new System.Windows.Forms.Label();
         this.connectionLabel = new System.Windows.Forms.Label();
         this.stopButton = new System.Windows.Forms.Button();
         this.searchButton = new System.Windows.Forms.Button();
         this.clearButton = new System.Windows.Forms.Button();
         this.SuspendLayout();

         this.startButton.BackColor = System.Drawing.SystemColors.Control;
         this.startButton.Cursor = System.Windows.Forms.Cursors.Hand;
         this.startButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.startButton.ForeColor = System.Drawing.SystemColors.WindowText;
         this.startButton.Location = new System.Drawing.Point(15, 96);
         this.startButton.Name = "startButton";
         this.startButton.Size = new System.Drawing.Size(176, 40);
         this.startButton.TabIndex = 0;
         this.startButton.Text = "Start";
         this.startButton.UseVisualStyleBackColor = true;

         this.closeButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
         this.closeButton.BackColor = SystemColors.Control;
         this.closeButton.Cursor = Cursors.Hand;
         this.closeButton.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
         this.closeButton.ForeColor = SystemColors.WindowText;
         this.closeButton.Location = new Point(567, 405);
         this.closeButton.Name = "closeButton";
         this.closeButton.Size = new Size(96, 24);
         this.closeButton.TabIndex = 2;
         this.closeButton.Text = "Close";
         this.closeButton.UseVisualStyleBackColor = true;
         this.closeButton.Click += new EventHandler(this.closeButton_Click);

         this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.progressBar.Location = new Point(12, 194);
         this.progressBar.Name = "progressBar";
         this.progressBar.Size = new Size(443, 23);
         this.progressBar.TabIndex = 3;

         this.percentLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.percentLabel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
         this.percentLabel.Location = new Point(284, 162);
         this.percentLabel.Name = "percentLabel";
         this.percentLabel.Size = new Size(171, 23);
         this.percentLabel.TabIndex = 4;
         this.percentLabel.Text = "000% completed.";
         this.percentLabel.TextAlign = ContentAlignment.MiddleRight;

         this.logTextBox.AcceptsReturn = true;
         this.logTextBox.AllowDrop = true;
         this.logTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.logTextBox.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
         this.logTextBox.Location = new Point(12, 270);
         this.logTextBox.Multiline = true;
         this.logTextBox.Name = "logTextBox";
         this.logTextBox.ReadOnly = true;
         this.logTextBox.ScrollBars = ScrollBars.Vertical;
         this.logTextBox.Size = new Size(651, 129);
         this.logTextBox.TabIndex = 6;

         this.statusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.statusLabel.Font = new Font("Tahoma", 16f, FontStyle.Regular, GraphicsUnit.Point, 0);
         this.statusLabel.ForeColor = Color.Green;
         this.statusLabel.Location = new Point(12, 154);
         this.statusLabel.Name = "statusLabel";
         this.statusLabel.Size = new Size(315, 32);
         this.statusLabel.TabIndex = 7;
         this.statusLabel.Text = "Ready...";
         this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;

         this.titleLabel.BackColor = Color.White;
         this.titleLabel.Dock = DockStyle.Top;
         this.titleLabel.Font = new Font("Tahoma", 12.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
         this.titleLabel.Location = new Point(0, 0);
         this.titleLabel.Name = "titleLabel";
         this.titleLabel.Size = new Size(675, 40);
         this.titleLabel.TabIndex = 8;
         this.titleLabel.Text = "Smart Tachograph VU Reader";
         this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;

         this.connectionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.connectionLabel.Location = new Point(12, 57);
         this.connectionLabel.Name = "connectionLabel";
         this.connectionLabel.Size = new Size(627, 24);
         this.connectionLabel.TabIndex = 11;
         this.connectionLabel.Text = "Connecting to Zenvavia...";
         this.connectionLabel.TextAlign = ContentAlignment.MiddleLeft;

         this.stopButton.BackColor = SystemColors.Control;
         this.stopButton.Cursor = Cursors.Hand;
         this.stopButton.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
         this.stopButton.ForeColor = SystemColors.WindowText;
         this.stopButton.Location = new Point(197, 96);
         this.stopButton.Name = "stopButton";
         this.stopButton.Size = new Size(176, 40);
         this.stopButton.TabIndex = 12;
         this.stopButton.Text = "Stop";
         this.stopButton.UseVisualStyleBackColor = true;

         this.searchButton.BackColor = SystemColors.Control;
         this.searchButton.Cursor = Cursors.Hand;
         this.searchButton.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
         this.searchButton.ForeColor = SystemColors.WindowText;
         this.searchButton.Location = new Point(379, 96);
         this.searchButton.Name = "searchButton";
         this.searchButton.Size = new Size(176, 40);
         this.searchButton.TabIndex = 13;
         this.searchButton.Text = "Search...";
         this.searchButton.UseVisualStyleBackColor = true;
         this.searchButton.Click += new EventHandler(this.searchButton_Click);

         this.clearButton.BackColor = SystemColors.Control;
         this.clearButton.Cursor = Cursors.Hand;
         this.clearButton.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
         this.clearButton.ForeColor = SystemColors.WindowText;
         this.clearButton.Location = new Point(554, 145);
         this.clearButton.Name = "clearButton";
         this.clearButton.Size = new Size(109, 40);
         this.clearButton.TabIndex = 14;
         this.clearButton.Text = "Clear..";
         this.clearButton.UseVisualStyleBackColor = true;
         this.clearButton.Click += new EventHandler(this.clearButton_Click);

#pragma warning disable
         this.AllowDrop = true;
         this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
         this.AutoScroll = true;
         this.ClientSize = new System.Drawing.Size(675, 441);
         this.Controls.Add(this.clearButton);
         this.Controls.Add(this.searchButton);
         this.Controls.Add(this.stopButton);
         this.Controls.Add(this.connectionLabel);
         this.Controls.Add(this.titleLabel);
         this.Controls.Add(this.statusLabel);
         this.Controls.Add(this.logTextBox);
         this.Controls.Add(this.percentLabel);
         this.Controls.Add(this.progressBar);
         this.Controls.Add(this.closeButton);
         this.Controls.Add(this.startButton);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.MinimumSize = new System.Drawing.Size(576, 296);
         this.Name = "VUReaderForm";
         this.Text = "Smart Tachograph Reader";
         this.DragDrop += new System.Windows.Forms.DragEventHandler(this.VUReaderForm_DragDrop);
         this.Closing += new System.ComponentModel.CancelEventHandler(this.VUReaderForm_Closing);
         this.ResumeLayout(false);
         this.PerformLayout();
#pragma warning restore
      }

      private void closeButton_Click(object sender, EventArgs e)
      {
         this.Close();
      }

      private void SetRunning(bool running)
      {
         this.isRunning = running;
         // While running, the start button shows the translated stop text, so the same button
         // reads as a stop control.
         if (running)
         {
            this.startButton.Text = Language.GetText(CodeLookups.krStartButtonStop, DCLanguage.krStartButtonStop);
         }
         else
         {
            this.startButton.Text = Language.GetText(CodeLookups.krStartButtonStart, DCLanguage.krStartButtonStart);
         }
      }

      /// <summary>
      /// Recomputes the percent text from the bar's current maximum and value. For example, a
      /// maximum of 200 and a value of 50 give "25% completed.".
      /// </summary>
      private void Progress_Changed(object sender, EventArgs e)
      {
         this.percentLabel.Text = this.CalculatePercent(this.progressBar.Maximum, this.progressBar.Value) + "% completed.";
      }

      /// <summary>
      /// Call this before a new run of SetProgress calls. The percent label returns to its
      /// zero-padded placeholder rather than a computed value.
      /// </summary>
      private void ResetProgress(int maximum)
      {
         // The value is zeroed before the new maximum is applied, so it is within range whatever
         // that maximum is.
         this.progressBar.Value = 0;
         this.progressBar.Maximum = maximum;

         this.percentLabel.Text = "000% completed.";
      }

      private void SetProgress(int value)
      {
         // ProgressBar.Value throws if set above Maximum, so larger counts are clamped to a full
         // bar.
         if (value <= this.progressBar.Maximum)
         {
            this.progressBar.Value = value;
         }
         else
         {
            this.progressBar.Value = this.progressBar.Maximum;
         }

         // The percent is computed from the value actually stored. A clamped value therefore
         // reports 100.
         this.percentLabel.Text = this.CalculatePercent(this.progressBar.Maximum, this.progressBar.Value) + "% completed.";
      }

      private int CalculatePercent(int maximum, int value)
      {
         // Equal values report exactly 100. This also covers a maximum of 0 with a value of 0, so
         // that case never reaches the division.
         if (maximum == value)
         {
            return 100;
         }
         decimal max = maximum;
         decimal current = value;

         // Converting to decimal keeps 100 / max from truncating to zero. For example, max 400 and
         // value 150 give 0.25 * 150 = 37.5, and the cast truncates that to 37.
         return (int)(100 / max * current);
      }

      /// <summary>
      /// Writes a translated error heading and the exception text, formatted by ExceptionToString,
      /// into the on-screen log.
      /// </summary>
      private void Log(Exception ex)
      {
         // A blank line separates the error block from earlier output before the translated
         // heading and exception text.
         this.Log("");
         this.Log(Language.GetText(CodeLookups.krError, DCLanguage.krError));
         this.Log("");
         this.Log(string.Empty);
         this.Log(CommonFunctions.ExceptionToString(ex));
      }

      private void Log(string message)
      {
         // Each call reassigns the whole Text, so the cost of logging grows with the length of the
         // log.
         this.logTextBox.Text += message;
         this.logTextBox.Text += Environment.NewLine;
         // Moving the caret to the end lets ScrollToCaret keep the newest line in view.
         this.logTextBox.SelectionStart = this.logTextBox.Text.Length;
         this.logTextBox.SelectionLength = 0;

         this.logTextBox.ScrollToCaret();
      }

      /// <summary>
      /// The bar's maximum is left unchanged. Later SetProgress calls keep the previous scale until
      /// ResetProgress sets a new one.
      /// </summary>
      private void ClearLog()
      {
         this.logTextBox.Text = string.Empty;

         this.percentLabel.Text = "000% completed.";

         this.progressBar.Value = 0;
      }

      /// <summary>
      /// Any state other than the three handled cases leaves both the text and the colour of the
      /// status line as they were.
      /// </summary>
      private void ShowState(VuMessageState state)
      {
         switch (state)
         {
            case VuMessageState.msgOK:
               this.statusLabel.Text = Language.GetText(CodeLookups.krVuStateReady, DCLanguage.krVuStateReady);
               this.statusLabel.ForeColor = Color.Green;
               break;
            case VuMessageState.msgCancelled:
               this.statusLabel.Text = Language.GetText(CodeLookups.krVuStateWarning, DCLanguage.krVuStateWarning);
               this.statusLabel.ForeColor = Color.Blue;
               break;
            case VuMessageState.msgError:
               this.statusLabel.Text = Language.GetText(CodeLookups.krVuStateError, DCLanguage.krVuStateError);
               this.statusLabel.ForeColor = Color.Red;
               break;
         }
      }

      /// <summary>
      /// Each received message becomes its own line at the end of the log.
      /// </summary>
      private void Message_Received(object sender, EventArgs e, string message)
      {
         this.Log(message);
      }

      private void VUReaderForm_Closing(object sender, CancelEventArgs e)
      {
         // This runs on every close and never sets e.Cancel, so pending company items are checked
         // without blocking the form from closing.
         this.syncStatus.CheckForItemsToBeSynchronised(tmCompany.CompanyCode);
      }

      private void VUReaderForm_DragDrop(object sender, DragEventArgs e)
      {
      }

      /// <summary>
      /// Only the captions set here are translated, so the stop, search and clear buttons keep
      /// their English designer text. The status text is reset to ready, but its colour is not. The
      /// progress bar gets its translated string in its Name, not in visible text.
      /// </summary>
      private void ApplyLanguage()
      {
         // This resets the connection text together with the other captions whenever the language
         // is applied.
         this.connectionLabel.Text = Language.GetText(CodeLookups.krConnectingTo, DCLanguage.krConnectingToZenvaViaVuThroughSerialPort, tmSettings.ServiceProductName);
         base.Text = Language.GetText(CodeLookups.krZenvaViaUtilities, DCLanguage.krZenvaViaUtilities);
         this.titleLabel.Text = Language.GetText(CodeLookups.krVuReaderProductName, DCLanguage.krVuReaderProductName);
         this.statusLabel.Text = Language.GetText(CodeLookups.krVuStateReady, DCLanguage.krVuStateReady);
         this.progressBar.Name = Language.GetText(CodeLookups.krProgressBar, DCLanguage.krProgressBar);
         this.startButton.Text = Language.GetText(CodeLookups.krStartButtonStart, DCLanguage.krStartButtonStart);
         this.closeButton.Text = Language.GetText(CodeLookups.krClose, DCLanguage.krClose);
      }

      /// <summary>
      /// Clears the log text and the progress display. The running flag and the stored port are
      /// left as they are.
      /// </summary>
      private void clearButton_Click(object sender, EventArgs e)
      {
         this.ClearLog();
      }

      private void searchButton_Click(object sender, EventArgs e)
      {
         // The port returned by the search is stored for later use.
         this.comPort = VUComPortConfigForm.SearchForVUComPort();
      }
   }
}
