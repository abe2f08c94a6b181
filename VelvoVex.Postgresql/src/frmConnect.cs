/*
 * Shows a modal dialog when the program cannot reach its local database. It displays the
 * connection log, localised reasons and remedies, the server name, the version and the client ID.
 * The log is sent as an error through the server message logger as soon as the form is built. The
 * constructor blocks in ShowDialog and reports through its out parameter whether the user chose to
 * try again. The email link opens a mailto message to the support address that carries the log and
 * identifying details.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using VelvoVex.Tools;
using RTServerMessage = TM.Server.tmMessage;
using VelvoVex;

using System.Diagnostics;

namespace VelvoVex.Postgresql
{
	public class frmConnect : System.Windows.Forms.Form
	{
		// SCREEN
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblConnectionLog;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.LinkLabel lnkEmail;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Label lblClient;
		private System.Windows.Forms.Label lblVersion;
		private System.ComponentModel.Container components = null;

		private string log;
		private string server;
		/// <summary>
		/// Only the try-again button sets this to true; closing through Exit, Escape or the window
		/// leaves it false.
		/// </summary>
		private bool tryAgain=false;
		private int databaseTimeout = ClientSettings.DatabaseTimeout;
        

		#region CONSTRUCTOR...

		/// <summary>
		/// Everything happens in the constructor, including showing the dialog, so creating the
		/// form blocks until the user closes it. Enter acts as try again and Escape as Exit.
		/// </summary>
		public frmConnect(string server, string log, out bool tryAgain)
		{
			// Store the log - to display later...
			this.log=log;
			this.server=server;
			
			// Required for Windows Form Designer support
			InitializeComponent();

			// Set the log...
			txtLog.Text=log;

			// Set the language for the form and its controls...
			setLanguageText();

            // The log text becomes the message of a new Exception passed to LogError along with
            // the company code.
            sendMessageToVelvoVex();

			// Display the screen...
			this.ShowDialog();
			// This is read after ShowDialog returns, by which time any button handler has already
			// run.
			tryAgain = this.tryAgain;
		}

        private void sendMessageToVelvoVex()
        {
            RTServerMessage.LogError(new Exception(log), "TM.ConnectLocalDatabase", PGSetupConfig.CompanyCode);
        }
        
		#endregion
		#region Dispose...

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
		#endregion
		#region Windows Form Designer generated code...
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnConnect = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.lblServer = new System.Windows.Forms.Label();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.lnkEmail = new System.Windows.Forms.LinkLabel();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblConnectionLog = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblClient = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnConnect
			// 
			this.btnConnect.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnConnect.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnConnect.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnConnect.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnConnect.Location = new System.Drawing.Point(200, 419);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(87, 23);
			this.btnConnect.TabIndex = 7;
			this.btnConnect.Text = "Try again";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// btnExit
			// 
			this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExit.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnExit.Location = new System.Drawing.Point(293, 419);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(87, 23);
			this.btnExit.TabIndex = 8;
			this.btnExit.Text = "Exit";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// txtServer
			// 
			this.txtServer.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.txtServer.BackColor = System.Drawing.SystemColors.Control;
			this.txtServer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtServer.Location = new System.Drawing.Point(240, 384);
			this.txtServer.Name = "txtServer";
			this.txtServer.ReadOnly = true;
			this.txtServer.Size = new System.Drawing.Size(200, 21);
			this.txtServer.TabIndex = 6;
			// 
			// lblServer
			// 
			this.lblServer.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblServer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblServer.Location = new System.Drawing.Point(144, 384);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(96, 20);
			this.lblServer.TabIndex = 5;
			this.lblServer.Text = "Local Server:";
			this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLog
			// 
			this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtLog.BackColor = System.Drawing.SystemColors.Control;
			this.txtLog.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtLog.Location = new System.Drawing.Point(8, 288);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLog.Size = new System.Drawing.Size(560, 88);
			this.txtLog.TabIndex = 4;
			this.txtLog.Text = "txtLog";
			// 
			// lnkEmail
			// 
			this.lnkEmail.Location = new System.Drawing.Point(8, 248);
			this.lnkEmail.Name = "lnkEmail";
			this.lnkEmail.Size = new System.Drawing.Size(536, 16);
			this.lnkEmail.TabIndex = 2;
			this.lnkEmail.TabStop = true;
			this.lnkEmail.Text = "lnkEmail";
			this.lnkEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEmail_LinkClicked);
			// 
			// lblVersion
			// 
			this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblVersion.ForeColor = System.Drawing.Color.DimGray;
			this.lblVersion.Location = new System.Drawing.Point(368, 432);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(200, 16);
			this.lblVersion.TabIndex = 9;
			this.lblVersion.Text = "Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(560, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "label1";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblConnectionLog
			// 
			this.lblConnectionLog.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConnectionLog.Location = new System.Drawing.Point(8, 272);
			this.lblConnectionLog.Name = "lblConnectionLog";
			this.lblConnectionLog.Size = new System.Drawing.Size(304, 16);
			this.lblConnectionLog.TabIndex = 3;
			this.lblConnectionLog.Text = "Connection Log:";
			this.lblConnectionLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMessage.Location = new System.Drawing.Point(8, 48);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(560, 200);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "Message";
			// 
			// lblClient
			// 
			this.lblClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lblClient.ForeColor = System.Drawing.Color.DimGray;
			this.lblClient.Location = new System.Drawing.Point(8, 432);
			this.lblClient.Name = "lblClient";
			this.lblClient.Size = new System.Drawing.Size(200, 16);
			this.lblClient.TabIndex = 10;
			this.lblClient.Text = "Client ID:";
			this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmConnect
			// 
			this.AcceptButton = this.btnConnect;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(576, 454);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lnkEmail);
			this.Controls.Add(this.txtLog);
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.lblConnectionLog);
			this.Controls.Add(this.lblClient);
			this.Controls.Add(this.lblVersion);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConnect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Zenvavia";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region EVENT HANDLERS...
		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			// The user has decided to reattempt the connection - close and return a 'true' to reattempt...
			this.tryAgain=true;
			this.Close();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		#region lnkEmail_LinkClicked...

		/// <summary>
		/// Builds the subject and body from the product name, a non-zero client ID, a non-empty
		/// company code, the version and the log. It then hands the mailto URL to the shell to
		/// open. Any failure is written only to the console.
		/// </summary>
		private void lnkEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Email developers with log...
			try
			{
				// Lets format the message...
				string msg="";		// Message
				string subject="";  // Subject
                
                subject += PGSetupConfig.ProductName;
                subject += " : Unable to connect to local database";

				msg+="<Please enter some contact details>";
				msg+="\r\n\r\n\r\n";
				msg+="Error Description: (FAO Zenvavia Support)";
				msg+="\r\n\r\n";
                // A ClientID of 0 adds nothing to either the subject or the body.
                if (PGSetupConfig.ClientID != 0)
				{
                    subject +=" : "+PGSetupConfig.ClientID;
                    msg += "ClientID: "+PGSetupConfig.ClientID;
					msg+=Environment.NewLine;
				}
                string company = PGSetupConfig.CompanyCode;
				if(company!=string.Empty)
				{
					subject+=" : "+company;
					msg+="Company: "+company;
					msg+=Environment.NewLine;
				}
				msg+="Version: "+ClientSettings.AppVersion.ToString();
				msg+=Environment.NewLine;
				msg+=this.log;

                // WRAP ALL LINES WITH %0D%0A INSTEAD...
				msg=msg.Replace(Environment.NewLine, "%0D%0A");
				// Spaces are also replaced, for example "Version: 1.2" becomes "Version:%201.2";
				// the subject is appended without these replacements.
				msg=msg.Replace(" ", "%20");

                string strMail = "mailto:" + PGSetupConfig.SupportEmail;
				strMail+="?subject=" + subject;
				strMail+="&body=" + msg;
                System.Diagnostics.Process.Start(strMail);
			}
			catch(Exception ex)
			{
				Console.WriteLine("ERROR: "+ex.Message);
			}
		}
		
		#endregion


        /// <summary>
        /// Shows the PostgreSQL service name and status in a message box. rrButton1_Click is the
        /// only caller shown here.
        /// </summary>
        private void CheckStatus()
        {
            PGService service = new PGService();
            MessageBox.Show(service.ServiceName+": "+  service.GetStatus());
        }

        private void rrButton1_Click(object sender, EventArgs e)
        {
            CheckStatus();
        }


		#region setLanguageText...

		/// <summary>
		/// Each text is looked up by key with an English default. Defaults containing % receive one
		/// extra argument, such as the product name, the executable path or the version, to fill
		/// that placeholder.
		/// </summary>
		private void setLanguageText()
		{

            string message = Language.GetText("con.msg.unable","% is unable to connect to its database on your PC",PGSetupConfig.ProductName); 
            message+="\r\n\r\n";
            
			message+=Language.GetText("con.msg.reasons","This may be due to one or more reasons:");
			message+="\r\n\r\n";
			message+=Language.GetText("con.msg.reason1","- Your firewall or Anti Spyware is blocking access");
			message+=Environment.NewLine;
			message+=Language.GetText("con.msg.solu1","Solution: add % Zenvavia.exe to the allowed list",Application.ExecutablePath);
			message+="\r\n\r\n";
            
			message+=Language.GetText("con.msg.reason3","- Permissions problems writing files/starting the database");
			message+=Environment.NewLine;
			message+=Language.GetText("con.msg.solu3","Solution: check the database service PostgreSql is running");
            message += Language.GetText("con.msg.solu3", "Solution: try installing again as the Administrator");

			message+="\r\n\r\n";
            
			message+=Language.GetText("con.msg.reason4","- Anti Spyware/Anti Virus software has deleted % directories",PGSetupConfig.ProductName);
			message+="\r\n\r\n";
            
			message+=Language.GetText("con.msg.else","If the above suggestions fail please contact support by email ");
			// These assignments, together with the log set in the constructor, replace every
			// placeholder text that InitializeComponent gives the controls.
			lblMessage.Text=message;

			lblTitle.Text = Language.GetText("con.err","Unable to connect to local database");
			lblConnectionLog.Text= Language.GetText("con.err.log","Connection Log:");

			this.Text					= PGSetupConfig.ProductName;
			lnkEmail.Text				= PGSetupConfig.SupportEmail;
			txtServer.Text				= ClientSettings.Server;
			lblServer.Text				= Language.GetText("local_server","Local Server:");
			btnConnect.Text				= Language.GetText("btn_connect","Try Again");
			btnExit.Text				= Language.GetText("btn_exit","Exit");
			lblVersion.Text				= Language.GetText("version_%","Version : %",ClientSettings.AppVersion.ToString());
			lblClient.Text				= Language.GetText("clientid:%","Client ID: %",PGSetupConfig.ClientID.ToString());
		}

		#endregion





    }
}
