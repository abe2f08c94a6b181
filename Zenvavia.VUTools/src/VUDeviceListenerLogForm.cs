/*
 * Shows the cached text of VUDeviceListenerLogger in a read-only box, scrolled to the newest line.
 * Refresh reloads the text. Dump Device List has ValnenixDevice log all PNP devices, then reloads.
 * Export writes the cache to a file the user picks. The Save To File box starts from the
 * VUDeviceLogFile setting; a change is stored only when Close is clicked, as a flag written
 * through the connection passed to the constructor, which also switches the logger's file output
 * at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using VelvoVex;

#region TM REFS
using TM.Settings;
using TM.Server;

#endregion

namespace Zenvavia.VUTools
{
    public class VUDeviceListenerLogForm : Form
    {
        /// <summary>
        /// Used only when saving the VUDeviceLogFile flag; the form never opens or closes it.
        /// </summary>
        private VelvoVex.SQL.SqlConnection m_SqlCon;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button dumpDeviceList;
        private System.Windows.Forms.CheckBox ChkSaveToFile;

        #region Constructors

        public VUDeviceListenerLogForm(VelvoVex.SQL.SqlConnection sqlCon) : base()
        {
            this.m_SqlCon = sqlCon;
            InitializeComponent();

            if (VelvoVex.ClientSettings.AppIcon != null)
                this.Icon = VelvoVex.ClientSettings.AppIcon;

            ChkSaveToFile.Checked = TM.Settings.tmSettings.VUDeviceLogFile;
            
            PopulateLog();
        }

        /// <summary>
        /// Settings are saved only through this button, so closing the window another way discards
        /// a change to the check box.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            SaveSettings();
            this.Close();
        }

        #endregion

        #region EVENT & CONTROL METHODS

        private void PopulateLog()
        {
            txtLog.Text = VUDeviceListenerLogger.GetCachedLog();
            // Puts the caret after the last character so that ScrollToCaret shows the newest
            // lines.
            txtLog.Select(txtLog.Text.Length, 0);
            txtLog.ScrollToCaret();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtLog.Select(txtLog.Text.Length, 0);
            txtLog.ScrollToCaret();
        }
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                SaveFileDialog sfd = new SaveFileDialog();
                // In the format, hh with tt gives a 12-hour time followed by an AM/PM marker.
                sfd.FileName = "VUDeviceListner" + DateTime.Now.ToString("yyyyMMddhhmmsstt") + ".log";
                sfd.DefaultExt = "log";
                if (sfd.ShowDialog() != DialogResult.OK)
                    return;
                
                if (sfd.FileName == null || sfd.FileName == string.Empty) return;

                // Writing to a path overwrites any existing file. The text is read from the cache
                // again, so it can include lines added since the box was last refreshed.
                StreamWriter sw = new StreamWriter(sfd.FileName);
                sw.Write(VUDeviceListenerLogger.GetCachedLog());
                sw.Close();
            }
            catch (Exception x)
            {
                tmMessage.LogError(x, "btnExport_Click");
                MessageBox.Show(x.Message, "Export To File");
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                PopulateLog();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        private void dumpDeviceList_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ValnenixDevice.LogAllPNPDevices();
                // Reloaded at once, so any lines the dump added to the cache appear.
                PopulateLog();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        private void chkCheckedChanged(object sender, EventArgs e)
        {
        }

        #endregion

        private void SaveSettings()
        {
            try
            {
                // Writes only when the box differs from the setting. LogToFile on the static
                // logger changes immediately.
                if (ChkSaveToFile.Checked != TM.Settings.tmSettings.VUDeviceLogFile)
                {
                    VelvoVex.Flags flags = new Flags(m_SqlCon);
                    // Stored as the text from bool.ToString, either True or False.
                    flags.SaveFlag("VUDeviceLogFile", ChkSaveToFile.Checked.ToString());
                    VUDeviceListenerLogger.LogToFile = ChkSaveToFile.Checked;
                }
            }
            catch (Exception x)
            {
                VUDeviceListenerLogger.Log(x, "frmVUDeviceListnerLog::SaveSettings");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.ChkSaveToFile = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.dumpDeviceList = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.pnlBottom.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.ChkSaveToFile);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 365);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(890, 50);
            this.pnlBottom.TabIndex = 4;
            // 
            // ChkSaveToFile
            // 
            this.ChkSaveToFile.AutoSize = true;
            this.ChkSaveToFile.Location = new System.Drawing.Point(12, 12);
            this.ChkSaveToFile.Name = "ChkSaveToFile";
            this.ChkSaveToFile.Size = new System.Drawing.Size(82, 17);
            this.ChkSaveToFile.TabIndex = 1;
            this.ChkSaveToFile.Text = "Save To File";
            this.ChkSaveToFile.UseVisualStyleBackColor = true;
            this.ChkSaveToFile.CheckedChanged += new System.EventHandler(this.chkCheckedChanged);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(789, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(890, 40);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "VU Device Listener Log";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.dumpDeviceList);
            this.pnlButtons.Controls.Add(this.btnRefresh);
            this.pnlButtons.Controls.Add(this.btnExport);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Location = new System.Drawing.Point(0, 40);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(890, 53);
            this.pnlButtons.TabIndex = 5;
            // 
            // dumpDeviceList
            // 
            this.dumpDeviceList.Location = new System.Drawing.Point(266, 15);
            this.dumpDeviceList.Name = "dumpDeviceList";
            this.dumpDeviceList.Size = new System.Drawing.Size(120, 23);
            this.dumpDeviceList.TabIndex = 3;
            this.dumpDeviceList.Text = "Dump Device List";
            this.dumpDeviceList.UseVisualStyleBackColor = true;
            this.dumpDeviceList.Click += new System.EventHandler(this.dumpDeviceList_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(14, 15);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(120, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(140, 15);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(120, 23);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export To File";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.White;
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(0, 93);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(890, 272);
            this.txtLog.TabIndex = 6;
            // 
            // VUDeviceListenerLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 415);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "VUDeviceListenerLogForm";
            this.Text = "VU Device Listener Log";
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
