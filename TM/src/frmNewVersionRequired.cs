/*
 * Shows a fixed-size dialog that compares the running version with the version the server requires
 * and explains the upgrade. The constructor sets the icon, the language text and both version
 * numbers; the caller then shows the dialog and reads Continue. Download clears the shared flag
 * and opens the download page without closing the dialog. The About link opens a separate modal
 * window. Enter also triggers Download, because it is the accept button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.Button;
using VelvoVex;

using TM.Objects;
using TM.Settings;
using TM.Server;

namespace TM
{
	/// <summary>
	/// Summary description for frmNewVersionRequired.
	/// </summary>
	public class frmNewVersionRequired : Form
	{
		private lbl lblTitle;
		private Label lblMessage;
		private VelvoVex.Controls.Button.rrButton btnDownload;
		private System.Windows.Forms.LinkLabel lnkAbout;
		private Label lblCurrentVersion;
		private Label txtCurrentVersion;
		private Label txtRequiredVersion;
		private Label lblRequiredVersion;
		/// <summary>
		/// Starts true and only the Download button clears it, so closing the dialog any other way
		/// reports Continue as true.
		/// </summary>
		private bool bContinue = true;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmNewVersionRequired()
		{
			InitializeComponent();
			// The designer icon is kept when no application icon is set.
			if (VelvoVex.ClientSettings.AppIcon != null)
			{
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
			// Replaces the designer text with language text, so it must run after
			// InitializeComponent.
			setLanguageText();
			// Both version labels are filled once here and are not refreshed while the dialog is
			// open. The required value is whatever tmSettings holds when the dialog is
			// constructed.
			txtCurrentVersion.Text = VelvoVex.ClientSettings.AppVersion.ToString();
			txtRequiredVersion.Text = tmSettings.ServerAppVersionRequired.ToString();
		}

		/// <summary>
		/// Read by the caller once the dialog has closed. False means the user chose to download
		/// the upgrade.
		/// </summary>
		public bool Continue
		{
			get { return bContinue; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is released here; the base class disposes the child
			// controls in its own Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnDownload = new VelvoVex.Controls.Button.rrButton();
			this.lblTitle = new VelvoVex.Controls.TextCtrl.lbl();
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblCurrentVersion = new System.Windows.Forms.Label();
			this.txtCurrentVersion = new System.Windows.Forms.Label();
			this.txtRequiredVersion = new System.Windows.Forms.Label();
			this.lblRequiredVersion = new System.Windows.Forms.Label();
			this.lnkAbout = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// btnDownload
			// 
			this.btnDownload.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnDownload.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnDownload.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnDownload.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDownload.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnDownload.Location = new System.Drawing.Point(200, 352);
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Size = new System.Drawing.Size(120, 32);
			this.btnDownload.StGeorge = false;
			this.btnDownload.TabIndex = 0;
			this.btnDownload.Text = "Download Now";
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			// 
			// lblTitle
			// 
			this.lblTitle.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Navy;
			this.lblTitle.Location = new System.Drawing.Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(504, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "New Version Available";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 8.5F);
			this.lblMessage.Location = new System.Drawing.Point(16, 112);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(488, 232);
			this.lblMessage.TabIndex = 3;
			// 
			// lblCurrentVersion
			// 
			this.lblCurrentVersion.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentVersion.Location = new System.Drawing.Point(32, 56);
			this.lblCurrentVersion.Name = "lblCurrentVersion";
			this.lblCurrentVersion.Size = new System.Drawing.Size(128, 20);
			this.lblCurrentVersion.TabIndex = 4;
			this.lblCurrentVersion.Text = "Current Version";
			// 
			// txtCurrentVersion
			// 
			this.txtCurrentVersion.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCurrentVersion.Location = new System.Drawing.Point(168, 56);
			this.txtCurrentVersion.Name = "txtCurrentVersion";
			this.txtCurrentVersion.Size = new System.Drawing.Size(192, 20);
			this.txtCurrentVersion.TabIndex = 5;
			// 
			// txtRequiredVersion
			// 
			this.txtRequiredVersion.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRequiredVersion.Location = new System.Drawing.Point(168, 80);
			this.txtRequiredVersion.Name = "txtRequiredVersion";
			this.txtRequiredVersion.Size = new System.Drawing.Size(192, 20);
			this.txtRequiredVersion.TabIndex = 7;
			// 
			// lblRequiredVersion
			// 
			this.lblRequiredVersion.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRequiredVersion.Location = new System.Drawing.Point(32, 80);
			this.lblRequiredVersion.Name = "lblRequiredVersion";
			this.lblRequiredVersion.Size = new System.Drawing.Size(128, 20);
			this.lblRequiredVersion.TabIndex = 6;
			this.lblRequiredVersion.Text = "Latest Version";
			// 
			// lnkAbout
			// 
			this.lnkAbout.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.lnkAbout.Location = new System.Drawing.Point(24, 368);
			this.lnkAbout.Name = "lnkAbout";
			this.lnkAbout.Size = new System.Drawing.Size(40, 16);
			this.lnkAbout.TabIndex = 11;
			this.lnkAbout.TabStop = true;
			this.lnkAbout.Text = "About";
			this.lnkAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAbout_LinkClicked);
			// 
			// frmNewVersionRequired
			// 
			this.AcceptButton = this.btnDownload;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(522, 400);
			this.Controls.Add(this.lnkAbout);
			this.Controls.Add(this.txtRequiredVersion);
			this.Controls.Add(this.lblRequiredVersion);
			this.Controls.Add(this.txtCurrentVersion);
			this.Controls.Add(this.lblCurrentVersion);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnDownload);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewVersionRequired";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "New Verison";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnDownload_Click(object sender, System.EventArgs e)
		{
			// Cleared before the download page is opened, so the flag is already false if that
			// call does not return normally.
			bContinue = false;		
			// The handler does not close the dialog, so the user closes it after the page opens,
			// and Continue then reads false.
			tmWebsite.OpenWebPage(tmWebsite.WebPage.Download);
		}

		private void lnkAbout_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			AboutForm frm = new AboutForm();
			frm.StartPosition = FormStartPosition.CenterScreen;
			// Shown modally over this dialog, which cannot be used until the About window closes.
			frm.ShowDialog();
		}

		/// <summary>
		/// Builds the message as paragraphs separated by a blank line, made from two CRLFs in a
		/// row.
		/// </summary>
		private string getMessage()
		{
			string strMessage = string.Empty;
			string CRLF = "\r\n";	
			// Each "%" is filled in turn from the arguments that follow the default text.
			strMessage += Language.GetText("newver.required","% has detected that a newer version of the software is required. We are continually improving the software and cannot support all versions of the software indefinitely.",tmSettings.ServiceProductName);
			strMessage += CRLF;
			strMessage += CRLF;
			// This text refers to the Download Now button, whose caption comes from the
			// btn_download key, so a translation of one should match the other.
			strMessage += Language.GetText("newver.clicktodown","Clicking the Download Now button will start the update to the latest version.");
			strMessage += CRLF;
			strMessage += CRLF;
			strMessage += Language.GetText("newver.updnotes","Update Notes:");
			strMessage += CRLF;
			// This text has two "%" markers, so the product name is passed twice.
			strMessage += Language.GetText("newver.willclose","% will be closed to allow the upgrade to install, please restart it once the installation is completed. There is no need to uninstall your previous version of %.",tmSettings.ServiceProductName,tmSettings.ServiceProductName);
			strMessage += CRLF;
			strMessage += CRLF;
			strMessage += Language.GetText("newver.mayinclude","The update may include new features or reports. If so, these will be detailed in the Help found in Help>Help & Support once logged in.");
			return strMessage;
		}

		private void setLanguageText()
		{
			this.Text = Language.GetText("new_version", "New Verison");
			// The designer title is replaced, so the visible heading comes from the upgrade_req
			// key.
			lblTitle.Text = Language.GetText("upgrade_req", "Upgrade Required");
			lblCurrentVersion.Text = Language.GetText("curruent_ver", "Current Version");
			lblRequiredVersion.Text = Language.GetText("required_ver", "Required Version");
			lnkAbout.Text = Language.GetText("about", "About");
			btnDownload.Text = Language.GetText("btn_download", "Download Now");
			// Built last, after the labels are set, so getMessage reads the product name from
			// tmSettings at this point.
			lblMessage.Text = getMessage();
		}
	}
}
