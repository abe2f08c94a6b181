/*
 * A modal dialog, also shown when the local database cannot be reached, that works on a Linkage
 * rather than a bare connection. The constructor keeps the Linkage, fills the message with fixed
 * English text and blocks in ShowDialog. When the dialog closes, it returns the Linkage and the
 * Connected flag through its out parameters. Connect tries the Linkage's SqlCon with the DBA
 * account from ClientSettings and, on success, stores the host that worked in
 * ClientSettings.Server. The only button, Exit, closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Diagnostics;

using VelvoVex;
using VelvoVex.SQL;

using Settings = TM.Settings;

namespace TM 
{
	public class frmConnectCheckPg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private VelvoVex.Controls.Button.rrButton btnExit;
		private System.Windows.Forms.Label lblVersion;

		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Received from the constructor and handed back as out_link; Connect uses its SqlCon.
		/// </summary>
		VelvoVex.Linkage L = null;

		/// <summary>
		/// Stays false unless Connect succeeds.
		/// </summary>
		bool Connected = false;

		public frmConnectCheckPg(VelvoVex.Linkage in_link, out bool connected, out VelvoVex.Linkage out_link)
		{
			L = in_link;
			InitializeComponent();
			// Load the app icon 
			if (VelvoVex.ClientSettings.AppIcon != null)
			{
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
			setDetails();
			// The out parameters are assigned only after this returns.
			this.ShowDialog();
			out_link = L;
			connected = Connected;
		}

		/// <summary>
		/// The texts are not localized, and the executable path is inserted directly into both
		/// solution lines. The window title becomes the product name, replacing the designer
		/// caption.
		/// </summary>
		private void setDetails()
		{
			string strText = Settings.tmSettings.ServiceProductName;
			strText += " is unable to connect to its database on your PC";
			strText += "\r\n\r\n";
			strText += "This may be due to one or more reasons:";
			strText += "\r\n\r\n";
			strText += "1. Your firewall is blocking access";
			strText += "\r\n";
			strText += "Solution: add ";
			strText += Application.ExecutablePath;
			strText += " Zenvavia.exe to the allowed list";
			strText += "\r\n\r\n";
			strText += "2. Anti Spyware software is blocking access";
			strText += "\r\n";
			strText += "Solution: add ";
			strText += Application.ExecutablePath;
			strText += " Zenvavia.exe to the allowed list";
			strText += "\r\n\r\n";
			strText += "3. Permissions problems writing files/starting the database";
			strText += "\r\n";
			strText += "Solution: try installing again as the Administrator" ;
			strText += "\r\n\r\n";
			strText += "4. Anti Spyware/Anti Virus software has deleted Zenvavia directories";
			strText += "\r\n\r\n";
			strText += "If the above suggestions fail please contact support by email ";
			
			this.lblMessage.Text = strText;
			this.Text = Settings.tmSettings.ServiceProductName;
			this.lblVersion.Text=  "Version : " + ClientSettings.AppVersion.ToString();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnExit = new VelvoVex.Controls.Button.rrButton();
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnExit.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.btnExit.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnExit.Location = new System.Drawing.Point(184, 264);
			this.btnExit.Name = "btnExit";
			this.btnExit.StGeorge = false;
			this.btnExit.TabIndex = 5;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.lblMessage.Location = new System.Drawing.Point(16, 32);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(440, 216);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "lblMessage";
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblVersion.ForeColor = System.Drawing.Color.DimGray;
			this.lblVersion.Location = new System.Drawing.Point(256, 304);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(200, 16);
			this.lblVersion.TabIndex = 34;
			this.lblVersion.Text = "Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// frmConnection
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(466, 336);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lblVersion);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConnectCheckPg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WTD .NET - Connection Failed";
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// An empty server becomes localhost. The DBA password is decrypted from ClientSettings
		/// just before the call.
		/// </summary>
		private bool Connect(string server)
		{
			string ser;
			if( server == string.Empty )
			{
				ser = "localhost";
			}
			else
			{
				ser = server;
			}
			try
			{
				ClientSettings.Log.LogEvent("Attempt to connect too: " + ser);
				
				// Decrypt the DB pass
				Encryptor enc = new Encryptor();
				Byte[] bString = CommonFunctions.Base8StringToByte(ClientSettings.sDBAPass);
				Connected = L.SqlCon.Connect(ClientSettings.sDBAUser, enc.Decrypt(bString), 
					ser, ClientSettings.Database, ClientSettings.DatabaseTimeout);
				if(Connected)
				{
					// Later connections then use the host that worked, for example localhost when
					// an empty name was passed.
					ClientSettings.Server = ser;
					return true;
				}
                
				return false;
			}
			catch(Exception err)
			{
				// Connected keeps its previous value because the throw happened before the
				// assignment.
				ClientSettings.Log.LogEvent("Connection Failed.");
				ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(err));
				return false;
			}
		}


		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Builds the same support mailto as frmConnect. Any failure to open the mail handler is
		/// ignored.
		/// </summary>
		private void lnkEmail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string url = "mailto:" + Settings.tmSettings.SupportEmail;
				url = url + "?subject=" + Settings.tmSettings.ServiceProductName;
				url += " is unable to connect to its database";
				System.Diagnostics.Process.Start(url);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows the postgresql service status. Reading Status throws if that service does not
		/// exist.
		/// </summary>
		private void CheckStatus()
		{
			System.ServiceProcess.ServiceController[] list = System.ServiceProcess.ServiceController.GetServices();
			System.ServiceProcess.ServiceController c = new System.ServiceProcess.ServiceController("postgresql");
			MessageBox.Show(c.ServiceName + ": " + c.Status.ToString());
		}

		private void rrButton1_Click(object sender, System.EventArgs e)
		{
			CheckStatus();
		}

	}
}
