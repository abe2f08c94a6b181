/*
 * Shows the shared remote-download log cache in a read-only text box, with the caret moved to the
 * end so the newest text is visible. Refresh reloads the text from the cache. Save writes a fresh
 * copy of the cache, not the text box contents, to a file the user chooses. The constructor loads
 * the text once, and OnLoad scrolls again after the form has loaded.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using TM.Server;

namespace TM.Tacho.RemoteDownload
{
    public class RemoteDownloadLogForm : Form
    {
        public RemoteDownloadLogForm()
            : base()
        {
            InitializeComponent();

            if (VelvoVex.ClientSettings.AppIcon != null)
                this.Icon = VelvoVex.ClientSettings.AppIcon;

            // The log is loaded before the form is shown; OnLoad repeats the scroll to the end.
            ReadLog();
        }

        private void CloseClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Replaces the whole text with the current cache, then puts an empty selection at the last
        /// character and scrolls there.
        /// </summary>
        private void ReadLog()
        {
            txtLog.Text = RemoteDownloadLog.GetCachedLog();
            txtLog.Select(txtLog.Text.Length, 0);
            txtLog.ScrollToCaret();
        }

        /// <summary>
        /// Repeats ReadLog's scroll once the form is loading, because the scroll in the constructor
        /// runs before the form has been shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            txtLog.Select(txtLog.Text.Length, 0);
            txtLog.ScrollToCaret();
        }

        /// <summary>
        /// Saves the cache as it stands when Save is clicked, so the file can hold entries newer
        /// than those on screen.
        /// </summary>
        private void SaveClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                SaveFileDialog sfd = new SaveFileDialog();
                // The "ddMMMyyyy" format gives the day, the abbreviated month name and a
                // four-digit year with no separators.
                sfd.FileName = "Log_" + DateTime.Now.ToString("ddMMMyyyy") + ".txt"; // //$NON-NLS-1$ // //$NON-NLS-2$
                sfd.DefaultExt = "txt"; // //$NON-NLS-1$
                // Cancelling returns early; the finally block still restores the cursor.
                if (sfd.ShowDialog() != DialogResult.OK)
                    return;

                if ((sfd.FileName == null) || (sfd.FileName == string.Empty))
                    return;

                StreamWriter sw = new StreamWriter(sfd.FileName);
                sw.Write(RemoteDownloadLog.GetCachedLog());
                sw.Close();
            }
            catch (Exception ex)
            {
                // Any failure while writing is logged through tmMessage and shown to the user, and
                // the method does not throw it further.
                tmMessage.LogError(ex, MethodBase.GetCurrentMethod().Name);
                MessageBox.Show(ex.Message, "Save"); // //$NON-NLS-1$
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the cache under a wait cursor; finally restores the cursor even if reading
        /// fails.
        /// </summary>
        private void RefreshClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ReadLog();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnRefresh;

        /// <summary>
        /// The Fill text box is added to Controls first, so it is docked last and takes whatever
        /// space is left by the top label, the button panel below it and the bottom panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(890, 50);
            this.panel1.TabIndex = 4;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(789, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close"; // //$NON-NLS-1$
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.CloseClick);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(890, 40);
            this.label1.TabIndex = 3;
            this.label1.Text = "Communication log"; // //$NON-NLS-1$
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnRefresh);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(890, 53);
            this.panel2.TabIndex = 5;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(14, 15);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(87, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh"; // //$NON-NLS-1$
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.RefreshClick);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(108, 15);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save"; // //$NON-NLS-1$
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.SaveClick);
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.White;
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(0, 93);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(890, 272);
            this.txtLog.TabIndex = 6;
            // 
            // RemoteDownloadLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 415);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "RemoteDownloadLogForm";
            this.Text = "Communication log"; // //$NON-NLS-1$
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
