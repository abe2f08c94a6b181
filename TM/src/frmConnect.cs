/*
 * A modal dialog shown after the application fails to reach its local database. The constructor
 * stores the connection details, fills the controls with localized text, reports the failure
 * through tmError, and then blocks in ShowDialog. Only after the dialog closes does it copy the
 * Connected field into its out parameter. "Try again" calls Connect with the stored credentials
 * and closes the dialog on success. Exit, or the Cancel key, closes it with Connected left false.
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
	public class frmConnect : System.Windows.Forms.Form
	{
		private VelvoVex.Controls.Button.rrButton btnConnect;
		private VelvoVex.Controls.TextCtrl.rrTextBox txtServer;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.Label lblMessage;
		private VelvoVex.Controls.Button.rrButton btnExit;
		private System.Windows.Forms.LinkLabel lnkEmail;
		private System.Windows.Forms.Label lblVersion;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Kept from the constructor and reused unchanged on every retry.
		/// </summary>
		string user = string.Empty;
		string password = string.Empty;
		string server = string.Empty;
		string database = string.Empty;

		VelvoVex.SQL.SqlConnection sqlCon = null;
		/// <summary>
		/// Written only by Connect and read by the constructor after ShowDialog returns.
		/// </summary>
		bool Connected = false;

		/// <summary>
		/// Fixed timeout passed to sqlCon.Connect on each retry.
		/// </summary>
		int databaseTimeout = 30;

		public frmConnect(string user, string password, string database, string server, ref VelvoVex.SQL.SqlConnection sqlCon, out bool connected)
		{
			this.sqlCon = sqlCon;
			this.user = user;
			this.password = password;
			this.database = database;
			this.server = server;
			InitializeComponent();
			// Load the app icon 
			if (VelvoVex.ClientSettings.AppIcon != null)
			{
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
			setLanguageText();
			// Runs before the dialog appears, so every time this form is built a connection
			// failure is logged with the registered company code.
			sendMessageToVelvoVex();
			// Blocks until the dialog closes. connected then reflects the last Connect result, or
			// false if no retry was made.
			this.ShowDialog();
			connected = Connected;
		}

		void sendMessageToVelvoVex()
		{
			TM.Server.tmError.Log(new System.Exception("Unable to connect to Postgresql"), "TM.Startup", TM.Settings.tmCompany.GetRegCompanyCode() );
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
			this.btnConnect = new VelvoVex.Controls.Button.rrButton();
			this.btnExit = new VelvoVex.Controls.Button.rrButton();
			this.txtServer = new VelvoVex.Controls.TextCtrl.rrTextBox();
			this.lblServer = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.lnkEmail = new System.Windows.Forms.LinkLabel();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnConnect
			// 
			this.btnConnect.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnConnect.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnConnect.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnConnect.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.btnConnect.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnConnect.Location = new System.Drawing.Point(152, 320);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.StGeorge = false;
			this.btnConnect.TabIndex = 4;
			this.btnConnect.Text = "Try again";
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnExit.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.btnExit.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnExit.Location = new System.Drawing.Point(240, 320);
			this.btnExit.Name = "btnExit";
			this.btnExit.StGeorge = false;
			this.btnExit.TabIndex = 5;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// txtServer
			// 
			this.txtServer.BackColor = System.Drawing.Color.Red;
			this.txtServer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.txtServer.Location = new System.Drawing.Point(184, 288);
			this.txtServer.Name = "txtServer";
			this.txtServer.ReadOnly = true;
			this.txtServer.ShowValidationWarning = false;
			this.txtServer.Size = new System.Drawing.Size(200, 20);
			this.txtServer.TabIndex = 3;
			this.txtServer.ValidationMessage = "";
			this.txtServer.WordWrap = true;
			// 
			// lblServer
			// 
			this.lblServer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.lblServer.Location = new System.Drawing.Point(88, 288);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(96, 20);
			this.lblServer.TabIndex = 2;
			this.lblServer.Text = "Local Server:";
			this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(440, 256);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "lblMessage";
			// 
			// lnkEmail
			// 
			this.lnkEmail.Location = new System.Drawing.Point(16, 264);
			this.lnkEmail.Name = "lnkEmail";
			this.lnkEmail.Size = new System.Drawing.Size(424, 16);
			this.lnkEmail.TabIndex = 6;
			this.lnkEmail.TabStop = true;
			this.lnkEmail.Text = "lnkEmail";
			this.lnkEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEmail_LinkClicked);
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblVersion.ForeColor = System.Drawing.Color.DimGray;
			this.lblVersion.Location = new System.Drawing.Point(256, 336);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(200, 16);
			this.lblVersion.TabIndex = 34;
			this.lblVersion.Text = "Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// frmConnection
			//
			this.AcceptButton = this.btnConnect;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(466, 360);
			this.Controls.Add(this.lnkEmail);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.lblVersion);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConnect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zenvavia - Connection Failed";
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// On success the dialog closes. On failure a message box is shown and the dialog stays
		/// open for another attempt.
		/// </summary>
		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// Attempt reconnection to check status
			if (Connect()) {
				this.Close();
			} 
			else {
				VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText("con.cantconnect", "Could not connect to the local database!"));
			}
			this.Cursor = Cursors.Default;
		}


		/// <summary>
		/// An empty server is replaced by localhost and kept in the field, so later retries also
		/// use localhost. The method returns what sqlCon.Connect reports. Any exception is logged
		/// to ClientSettings.Log and treated as failure, leaving Connected at its previous value.
		/// </summary>
		private bool Connect()
		{
			if( server == string.Empty )
			{
				server = "localhost";
			}
			try
			{
				ClientSettings.Log.LogEvent("Attempt to connect too: " + server);
				
				Encryptor enc = new Encryptor();
				Byte[] bString = CommonFunctions.Base8StringToByte(ClientSettings.sDBAPass);
				Connected = sqlCon.Connect(user, password, server, database, databaseTimeout);
                
				if(Connected)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception err)
			{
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
		/// Opens the default mail handler with the support address and a subject built from the
		/// product name. Any exception, such as no handler being registered, is ignored and the
		/// dialog stays open.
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
		/// Shows the status of the Windows service named postgresql. If no such service exists,
		/// reading Status throws, and nothing here catches it.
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

		/// <summary>
		/// Replaces the designer's placeholder texts, including the window title and button
		/// captions. Each GetText call takes a key and a fallback text. Fallbacks containing a %
		/// marker are also given an extra argument: the product name, the executable path or the
		/// version.
		/// </summary>
		private void setLanguageText()
		{
			string text = Language.GetText("con.msg.unable", "% is unable to connect to its database on your PC", Settings.tmSettings.ServiceProductName);
			text += "\r\n\r\n";
			text += Language.GetText("con.msg.reasons", "This may be due to one or more reasons:");
			text += "\r\n\r\n";
			text += Language.GetText("con.msg.reason1", "1. Your firewall is blocking access");
			text += "\r\n";
			text += Language.GetText("con.msg.solu1", "Solution: add % Zenvavia.exe to the allowed list", Application.ExecutablePath );
			text += "\r\n\r\n";
			text += Language.GetText("con.msg.reason2", "2. Anti Spyware software is blocking access");
			text += "\r\n";
			text += Language.GetText("con.msg.solu2", "Solution: add % Zenvavia.exe to the allowed list", Application.ExecutablePath );
			text += "\r\n\r\n";
			text += Language.GetText("con.msg.reason3", "3. Permissions problems writing files/starting the database");
			text += "\r\n";
			text += Language.GetText("con.msg.solu3", "Solution: try installing again as the Administrator" );
			text += "\r\n\r\n";
			text += Language.GetText("con.msg.reason4", "4. Anti Spyware/Anti Virus software has deleted % directories", Settings.tmSettings.ServiceProductName);
			text += "\r\n\r\n";
			text += Language.GetText("con.msg.else", "If the above suggestions fail please contact support by email ");
			
			this.lblMessage.Text = text;
			this.Text = Settings.tmSettings.ServiceProductName;
			this.lnkEmail.Text = Settings.tmSettings.SupportEmail;
			// Shows the configured server, not the localhost fallback that Connect may use.
			this.txtServer.Text = ClientSettings.Server;
			this.lblServer.Text = Language.GetText("local_server", "Local Server:");
			this.btnConnect.Text = Language.GetText("btn_connect", "Try Again");
			this.btnExit.Text = Language.GetText("btn_exit", "Exit");
			this.lblVersion.Text= Language.GetText("version_%", "Version : %", ClientSettings.AppVersion.ToString());
		}
	}
}
