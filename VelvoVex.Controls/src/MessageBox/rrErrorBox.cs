/*
 * Shows a modal, topmost error dialog with a message, the current time, an optional client ID and,
 * when an exception is given, a More button that opens the exception text in an rrMessageBox.
 * Every static Show overload builds a new instance through the private constructor, fills its
 * controls, localizes the button labels and then blocks in ShowDialog. The string-array overloads
 * join their lines and pass them to the single-string form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VelvoVex;
namespace VelvoVex.Controls.MessageBox
{
	/// <summary>
	/// Summary description for rrErrorBox.
	/// </summary>
	public class rrErrorBox : System.Windows.Forms.Form
	{
		//*************************************************************************
		static string default_title = ClientSettings.AppName;

		//*************************************************************************
		private const HorizontalAlignment DefaultTextAlign = HorizontalAlignment.Left;
		
		/// <summary>
		/// The exception from Show is kept for btnMore_Click; when it is null, Show disables More.
		/// </summary>
		private Exception ErrorException;

		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnMore;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label TimeLabel;
		private System.Windows.Forms.Label ClientLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		const int MaxHeight = 550;

		public static string DefaultTitle
		{
			get
			{
				return default_title;
			}
			set
			{
				default_title=value;
			}
		}

		public static void Show(string Message, int? clientID)
		{
			Show(Message, DefaultTitle, null, clientID);
		}

		public static void Show(string Message, string Title, int? clientID)
		{
			Show(Message, Title, null, clientID);
		}

		public static void Show(string Message, string Title, Exception ex, int? clientID)
		{
			rrErrorBox f = new rrErrorBox();
			// These colours replace the rrColours values set in the constructor, so
			// evsaNorettings.DefaultBackGround is the one shown.
			f.BackColor = evsaNorettings.DefaultBackGround;
			f.txtMessage.BackColor = evsaNorettings.DefaultBackGround;
			f.txtMessage.Text = Message;
			f.ErrorException = ex;
			f.Text = Title;
            f.txtMessage.TextAlign = DefaultTextAlign;
			f.TimeLabel.Text = DateTime.Now.ToString();

			// Null, zero and negative IDs all leave the label blank; an ID of 42 shows "Client ID
			// : 42".
			if (clientID.HasValue && clientID.Value > 0)
			{
				f.ClientLabel.Text = "Client ID : " + clientID.Value.ToString();
			}
			else
			{
				f.ClientLabel.Text = "";
			}

			if (ex == null)
			{
				f.btnMore.Enabled=false;
			}

			f.SetButtonText();
			f.ShowDialog();
		}

		public static void Show(string[] Message, int? clientID)
		{
			Show(Message, DefaultTitle, null, clientID);
		}

		public static void Show(string[] Message, string Title, int? clientID)
		{
			Show(Message, Title, null, clientID);
		}

		public static void Show(string[] Message, string Title, Exception ex, int? clientID)
		{
			string msg = string.Empty;

			foreach(string s in Message)
			{
				// Each line gets a trailing CRLF, so {"a","b"} becomes "a\r\nb\r\n"; an empty
				// array gives an empty message.
				msg +=s + "\r\n";
			}

			Show(msg, Title, ex, clientID);
		}
		

		/// <summary>
		/// The constructor is private, so instances are only created through the static Show
		/// overloads.
		/// </summary>
		private rrErrorBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            if (ClientSettings.AppIcon != null)
            {
                this.Icon = ClientSettings.AppIcon;
            }

			this.BackColor = rrColours.FormBackground;
			txtMessage.BackColor = rrColours.FormBackground;

			this.TopMost = true;
			this.TopLevel = true;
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
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnMore = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.TimeLabel = new System.Windows.Forms.Label();
			this.ClientLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtMessage
			// 
			this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMessage.Location = new System.Drawing.Point(16, 39);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(418, 155);
			this.txtMessage.TabIndex = 3;
			// 
			// btnMore
			// 
			this.btnMore.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnMore.BackColor = System.Drawing.SystemColors.Control;
			this.btnMore.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMore.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnMore.Location = new System.Drawing.Point(8, 204);
			this.btnMore.Name = "btnMore";
			this.btnMore.Size = new System.Drawing.Size(75, 23);
			this.btnMore.TabIndex = 0;
			this.btnMore.Text = "More";
			this.btnMore.UseVisualStyleBackColor = true;
			this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnClose.Location = new System.Drawing.Point(356, 204);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// TimeLabel
			// 
			this.TimeLabel.AutoSize = true;
			this.TimeLabel.Location = new System.Drawing.Point(13, 14);
			this.TimeLabel.Name = "TimeLabel";
			this.TimeLabel.Size = new System.Drawing.Size(65, 13);
			this.TimeLabel.TabIndex = 4;
			this.TimeLabel.Text = "TimeLabel";
			this.TimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ClientLabel
			// 
			this.ClientLabel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.ClientLabel.Location = new System.Drawing.Point(271, 14);
			this.ClientLabel.Name = "ClientLabel";
			this.ClientLabel.Size = new System.Drawing.Size(163, 13);
			this.ClientLabel.TabIndex = 5;
			this.ClientLabel.Text = "Client";
			this.ClientLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rrErrorBox
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(444, 234);
			this.Controls.Add(this.ClientLabel);
			this.Controls.Add(this.TimeLabel);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnMore);
			this.Controls.Add(this.txtMessage);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 138);
			this.Name = "rrErrorBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Message Box:";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// Shows the exception text from CommonFunctions.ExceptionToString in a second dialog that
		/// uses this form's title.
		/// </summary>
		private void btnMore_Click(object sender, System.EventArgs e)
		{
			if (ErrorException != null)
			{
				rrMessageBox.Show(CommonFunctions.ExceptionToString(ErrorException), this.Text);
			}
		}

		/// <summary>
		/// Labels come from Language.GetText, which is passed a key and a default label; this runs
		/// before ShowDialog so the dialog opens already labelled.
		/// </summary>
		private void SetButtonText()
		{
			this.btnMore.Text = Language.GetText("btn_more", "More");
			this.btnClose.Text = Language.GetText("btn_close", "Close");
		}

	}
}
