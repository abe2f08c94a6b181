/*
 * Builds a fixed-size dialog in code that tells the user a newer version exists and lets them
 * download it or carry on. Its one result is bContinue, which the caller reads through Continue
 * once the dialog has closed. Download Now clears it and opens the download page; Continue just
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex;
using TM.Settings;
using TM.Server;

namespace TM
{
	/// <summary>
	/// Offers the newer version the server recommends: Download Now opens the download page and
	/// stops the start; Continue goes on with this version.
	/// </summary>
	public class frmNewVersionAvailable : Form
	{
		private Label lblMessage = new Label();
		private VelvoVex.Controls.Button.rrButton btnDownload = new VelvoVex.Controls.Button.rrButton();
		private VelvoVex.Controls.Button.rrButton btnContinue = new VelvoVex.Controls.Button.rrButton();
		/// <summary>
		/// Starts true, so closing the dialog any way other than Download Now, including the title
		/// bar close box, reports continue.
		/// </summary>
		private bool bContinue = true;

		public frmNewVersionAvailable()
		{
			if (ClientSettings.AppIcon != null)
			{
				this.Icon = ClientSettings.AppIcon;
			}
			this.Text = Language.GetText("new_version", "New Verison");
			this.ClientSize = new Size(400, 160);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			lblMessage.SetBounds(12, 12, 376, 100);
			// Each % is filled in order: product name, the server's latest version, then this
			// app's version.
			lblMessage.Text = Language.GetText("newver.available", "A newer version of % is available: %. You are using version %.",
				tmSettings.ServiceProductName, Convert.ToString(tmSettings.ServerLatestAppVersion), ClientSettings.AppVersion.ToString());
			btnDownload.SetBounds(12, 124, 120, 24);
			btnDownload.Text = Language.GetText("btn_download", "Download Now");
			btnDownload.Click += new EventHandler(btnDownload_Click);
			btnContinue.SetBounds(268, 124, 120, 24);
			btnContinue.Text = Language.GetText("btn_continue", "Continue");
			btnContinue.Click += new EventHandler(btnContinue_Click);
			this.Controls.AddRange(new Control[] { lblMessage, btnDownload, btnContinue });
		}

		/// <summary>Read by the caller once the dialog has closed; false after Download Now.</summary>
		public bool Continue
		{
			get { return bContinue; }
		}

		private void btnDownload_Click(object sender, EventArgs e)
		{
			bContinue = false;
			tmWebsite.OpenWebPage(tmWebsite.WebPage.Download);
			this.Close();
		}

		private void btnContinue_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
