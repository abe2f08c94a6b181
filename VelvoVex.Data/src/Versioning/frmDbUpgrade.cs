/*
 * Modal notice shown by VersionCheck.CheckDatabaseVersion when the stored database version is
 * older than required, with the target version and a link that opens the given URL through the
 * shell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using VelvoVex.Controls.MessageBox;

namespace VelvoVex.Data.Versioning
{
	/// <summary>
	/// Summary description for frmDbUpgrade.
	/// </summary>
	public class frmDbUpgrade : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label lblApplication;
		private System.Windows.Forms.LinkLabel lnkUpgrade;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button rrbtnClose;
		private VelvoVex.Controls.TextCtrl.rrLabel lblUpgrade;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Filled by the constructor and passed as-is to Process.Start when the link is clicked.
		/// </summary>
		private string upgradeUrl = string.Empty;

		public frmDbUpgrade(string App,string url, Version ReqVersion)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// App becomes the title text; CheckDatabaseVersion passes a fixed caption here.
			this.lblApplication.Text = App;
			this.lblUpgrade.Value = "Upgrade to " + ReqVersion.ToString();
			this.lnkUpgrade.Text = "Download upgrade";
			this.upgradeUrl = url;

			this.TopMost = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in this form, so only the base disposal does any work.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.lnkUpgrade = new System.Windows.Forms.LinkLabel();
            this.lblApplication = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblUpgrade = new VelvoVex.Controls.TextCtrl.rrLabel();
            this.rrbtnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lnkUpgrade
            // 
            this.lnkUpgrade.AutoSize = true;
            this.lnkUpgrade.Location = new System.Drawing.Point(8, 80);
            this.lnkUpgrade.Name = "lnkUpgrade";
            this.lnkUpgrade.Size = new System.Drawing.Size(70, 17);
            this.lnkUpgrade.TabIndex = 2;
            this.lnkUpgrade.TabStop = true;
            this.lnkUpgrade.Text = "upgrade url";
            this.lnkUpgrade.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpgrade_LinkClicked);
            // 
            // lblApplication
            // 
            this.lblApplication.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblApplication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblApplication.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApplication.Location = new System.Drawing.Point(0, 0);
            this.lblApplication.Name = "lblApplication";
            this.lblApplication.Size = new System.Drawing.Size(336, 40);
            this.lblApplication.TabIndex = 0;
            this.lblApplication.Text = "Application Title";
            this.lblApplication.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblApplication.UseMnemonic = false;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(8, 104);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(312, 88);
            this.textBox1.TabIndex = 3;
            this.textBox1.Text = "Please navigate to the url above and install the latest version.\r\n\r\nYou will ha" +
                "ve to close this application before instaling the upgrade.\r\n\r\nThank you.";
            // 
            // lblUpgrade
            // 
            this.lblUpgrade.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.lblUpgrade.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblUpgrade.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpgrade.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblUpgrade.Label = "";
            this.lblUpgrade.Location = new System.Drawing.Point(8, 48);
            this.lblUpgrade.Name = "lblUpgrade";
            this.lblUpgrade.ShowValidationWarning = false;
            this.lblUpgrade.Size = new System.Drawing.Size(312, 24);
            this.lblUpgrade.TabIndex = 1;
            this.lblUpgrade.TabStop = false;
            this.lblUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUpgrade.ValidationMessage = "";
            // 
            // rrbtnClose
            // 
            this.rrbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.rrbtnClose.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rrbtnClose.Location = new System.Drawing.Point(232, 192);
            this.rrbtnClose.Name = "rrbtnClose";
            this.rrbtnClose.Size = new System.Drawing.Size(88, 23);
            this.rrbtnClose.TabIndex = 4;
            this.rrbtnClose.Text = "Close";
            this.rrbtnClose.UseVisualStyleBackColor = true;
            this.rrbtnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmDbUpgrade
            // 
            this.AcceptButton = this.lnkUpgrade;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.rrbtnClose;
            this.ClientSize = new System.Drawing.Size(330, 224);
            this.Controls.Add(this.rrbtnClose);
            this.Controls.Add(this.lblUpgrade);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lnkUpgrade);
            this.Controls.Add(this.lblApplication);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDbUpgrade";
            this.Text = "Upgrade Notice";
            this.ResumeLayout(false);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void lnkUpgrade_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				this.lnkUpgrade.LinkVisited = true;
				// The shell opens the URL; failures are caught and shown in a message box, not
				// thrown.
				Process.Start(upgradeUrl);
			}
			catch (Exception ex)
			{
				rrMessageBox.Show("Could not resolve link address : " + ex.Message,"Web link error:");
			}
		}
	}
}
