/*
 * Shows a modal, topmost message dialog with one to three buttons chosen by a Buttons style, and
 * returns an rrDialogResult. Show builds an instance through the private constructor, whose
 * ButtonStyle assignment runs SetButtonStyle to label, place and hide buttons and to pick the
 * Enter and Esc buttons. Show then sets and truncates the text, sizes the form with SetHeight and
 * blocks in ShowDialog. Each click handler records a button number in ButtonPressed and closes the
 * form. After the dialog returns, ButtonSelected maps that number and the style to the result, and
 * then the form is disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelvoVex;

namespace VelvoVex.Controls.MessageBox
{
	public class rrMessageBox : System.Windows.Forms.Form
	{
		#region Declarations
		/// <summary>
		/// Read from ClientSettings.AppName once, when the type is initialized; the DefaultTitle
		/// setter changes it for all later calls.
		/// </summary>
		static string default_title = ClientSettings.AppName;
		
		//*************************************************************************
		private const HorizontalAlignment DefaultTextAlign = HorizontalAlignment.Left;
		
		private Buttons _buttonstyle=Buttons.OK;
		
		/// <summary>
		/// Longest message, in characters, shown before truncation in the full Show overload.
		/// </summary>
		private const int MaxText = 2000;

		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btn01;
		private System.Windows.Forms.Button btn02;
		private System.Windows.Forms.Button btn03;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 0 means no button clicked yet; 1 to 3 match btn01 to btn03. rrMessageBox_Closing and
		/// ButtonSelected both read it.
		/// </summary>
		private int ButtonPressed=0;

		/// <summary>
		/// Upper limit on the form height applied by SetHeight.
		/// </summary>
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

		public static rrDialogResult Show(string Message)
		{
			return Show(Message,DefaultTitle,Buttons.OK,DefaultTextAlign);
		}

		public static rrDialogResult Show(string Message, string Title)
		{
			return Show(Message,Title,Buttons.OK,DefaultTextAlign);
		}

		public static rrDialogResult Show(string Message,string Title,HorizontalAlignment textalign)
		{
			return Show(Message,Title,Buttons.OK,textalign);
		}

		public static rrDialogResult Show(string Message,string Title,Buttons MsgButtons)
		{
			return  Show(Message,Title,MsgButtons,DefaultTextAlign);
		}

		public static rrDialogResult Show(string Message,string Title,Buttons MsgButtons, HorizontalAlignment textalign)
		{
			rrMessageBox f = new rrMessageBox(MsgButtons);
			// These colours replace the rrColours values set in the constructor.
			f.BackColor = evsaNorettings.DefaultBackGround;
			f.txtMessage.BackColor = evsaNorettings.DefaultBackGround;
			f.txtMessage.Text = Message;
			f.txtMessage.TextAlign = textalign;
			f.Text = Title;

			// A 2500-character message keeps its first 2000 characters, followed by
			// "...truncated...".
			if (f.txtMessage.Text.Length > MaxText)
			{
				f.txtMessage.Text = f.txtMessage.Text.Substring(0,MaxText);
				f.txtMessage.Text += "...truncated...";
			}

			// SetHeight measures the text, so it has to run after the final text, including the
			// truncation suffix, is in place.
			f.SetHeight();

			f.ShowDialog();
			
			// The result is read after ShowDialog returns and before Dispose, while ButtonPressed
			// is still available.
			rrDialogResult ret = f.ButtonSelected();
			f.Dispose();
			return ret;
				
		}

		public static rrDialogResult Show(string[] Message)
		{
			return Show(Message,DefaultTitle);
		}

		/// <summary>
		/// This overload always uses the OK style and returns OK. It skips the truncation step and
		/// the evsaNorettings background.
		/// </summary>
		public static rrDialogResult Show(string[] Message, string Title)
		{
			rrMessageBox f = new rrMessageBox(Buttons.OK);
			string msg=string.Empty;

			foreach(string s in Message)
			{
				msg +=s + "\r\n";
			}

			f.txtMessage.Text = msg;
			f.Text = Title;
			f.SetHeight();

			f.ShowDialog();
			f.Dispose();
			return rrDialogResult.OK;
		}

		public Buttons ButtonStyle
		{
			get
			{
				return _buttonstyle;
			}
			set
			{
				// The setter lays the buttons out again immediately, so changing the style on a
				// live form relabels and moves them.
				_buttonstyle = value;
				SetButtonStyle();
			}
		}

		private rrMessageBox(Buttons msgButtons)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			if (ClientSettings.AppIcon != null)
			{
				this.Icon = ClientSettings.AppIcon;
			}

			// This has to come after InitializeComponent, because SetButtonStyle uses the buttons
			// and DisplayRectangle.
			this.ButtonStyle = msgButtons;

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
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btn01 = new System.Windows.Forms.Button();
			this.btn02 = new System.Windows.Forms.Button();
			this.btn03 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtMessage
			// 
			this.txtMessage.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMessage.Location = new System.Drawing.Point(16, 16);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(366, 56);
			this.txtMessage.TabIndex = 3;
			// 
			// btn01
			// 
			this.btn01.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btn01.BackColor = System.Drawing.SystemColors.Control;
			this.btn01.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn01.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btn01.Location = new System.Drawing.Point(72, 80);
			this.btn01.Name = "btn01";
			this.btn01.Size = new System.Drawing.Size(75, 23);
			this.btn01.TabIndex = 0;
			this.btn01.Text = "01";
			this.btn01.UseVisualStyleBackColor = true;
			this.btn01.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btn02
			// 
			this.btn02.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btn02.BackColor = System.Drawing.SystemColors.Control;
			this.btn02.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn02.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btn02.Location = new System.Drawing.Point(159, 80);
			this.btn02.Name = "btn02";
			this.btn02.Size = new System.Drawing.Size(75, 23);
			this.btn02.TabIndex = 1;
			this.btn02.Text = "02";
			this.btn02.UseVisualStyleBackColor = true;
			this.btn02.Click += new System.EventHandler(this.btn02_Click);
			// 
			// btn03
			// 
			this.btn03.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btn03.BackColor = System.Drawing.SystemColors.Control;
			this.btn03.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn03.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btn03.Location = new System.Drawing.Point(248, 80);
			this.btn03.Name = "btn03";
			this.btn03.Size = new System.Drawing.Size(75, 23);
			this.btn03.TabIndex = 2;
			this.btn03.Text = "03";
			this.btn03.UseVisualStyleBackColor = true;
			this.btn03.Click += new System.EventHandler(this.btn03_Click);
			// 
			// rrMessageBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(392, 112);
			this.Controls.Add(this.btn03);
			this.Controls.Add(this.btn02);
			this.Controls.Add(this.btn01);
			this.Controls.Add(this.txtMessage);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 138);
			this.Name = "rrMessageBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Message Box:";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.rrMessageBox_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			ButtonPressed=1;
			this.Close();	
		}

		private void btn02_Click(object sender, System.EventArgs e)
		{
			ButtonPressed = 2;
			this.Close();
		}

		private void btn03_Click(object sender, System.EventArgs e)
		{
			ButtonPressed=3;
			this.Close();
		}

		/// <summary>
		/// AcceptButton answers Enter and CancelButton answers Esc. With AbortRetryIgnore, Enter
		/// picks Retry. A style that matches no case keeps the designer labels "01" to "03".
		/// </summary>
		private void SetButtonStyle()
		{
			switch (ButtonStyle)
			{
				case Buttons.AbortRetryIgnore:
					SetupThreeButtons(Language.GetText("btn_abort", "Abort" ),Language.GetText("btn_retry","Retry"),Language.GetText("btn_ignore","Ignore"));
					AcceptButton= btn02;
					CancelButton = btn03;
					break;
				case Buttons.OK:
					SetupOneButton(Language.GetText("btn_ok", "Ok"));
					AcceptButton = btn01;
					CancelButton = btn01;
					break;
				case Buttons.OKCancel:
					SetupTwoButtons(Language.GetText("btn_ok", "Ok"),Language.GetText("btn_cancel","Cancel"));
					AcceptButton = btn01;
					CancelButton = btn02;
					break;
				case Buttons.RetryCancel:
					SetupTwoButtons(Language.GetText("btn_retry", "Retry"),Language.GetText("btn_cancel","Cancel"));
					AcceptButton = btn01;
					CancelButton = btn02;
					break;
				case Buttons.YesNo:
					SetupTwoButtons(Language.GetText("btn_yes", "Yes"),Language.GetText("btn_no","No"));
					AcceptButton = btn01;
					CancelButton = btn02;
					break;
				case Buttons.YesNoCancel:
					SetupThreeButtons(Language.GetText("btn_yes", "Yes"),Language.GetText("btn_no","No"),Language.GetText("btn_cancel","Cancel"));
					AcceptButton = btn01;
					CancelButton = btn03;
					break;
			}

		}

		private void SetupOneButton(string label)
		{
			btn02.Visible = false;
			btn03.Visible = false;
			// With a display width of 392 and a button width of 75, btn01 starts at 196 - 37 =
			// 159, which centres it.
			int centre =this.DisplayRectangle.Width /2 - btn01.Width /2;
			btn01.Location = new Point(centre, btn01.Location.Y);
			btn01.Text = label;
		}

		private void SetupTwoButtons(string label1, string label2)
		{
			btn03.Visible = false;
			int centre =this.DisplayRectangle.Width /2;
			// With a width of 392 the centre is 196, so btn01 starts at 113 and ends at 188, and
			// btn02 starts at 204: each button sits 8 px from the centre.
			int loc = centre - (btn01.Width + 8);
			btn01.Location = new Point(loc, btn01.Location.Y);
			loc = centre + 8;
			btn02.Location = new Point(loc,btn02.Location.Y);
			btn01.Text = label1;
			btn02.Text = label2;
		}

		private void SetupThreeButtons(string label1, string label2, string label3)
		{
			int centre =this.DisplayRectangle.Width /2;
			// With a width of 392 and 75-px buttons, btn01 goes to 76, btn02 is centred at 159 and
			// btn03 goes to 241, which leaves gaps of about 8 px.
			int loc = centre - (btn01.Width + 8 + btn02.Width/2);
			btn01.Location = new Point(loc, btn01.Location.Y);

			loc = this.DisplayRectangle.Width /2 - btn02.Width/2;
			btn02.Location = new Point(loc,btn02.Location.Y);
			
			loc = centre + 8 + btn02.Width / 2;
			btn03.Location = new Point(loc,btn03.Location.Y);	
			
			btn01.Text = label1;
			btn02.Text = label2;
			btn03.Text = label3;
		}

		/// <summary>
		/// Turns the stored button number into a result for the current style. Any number not
		/// handled by a branch falls through to that case's final return.
		/// </summary>
		public rrDialogResult ButtonSelected()
		{
			switch(ButtonStyle)
			{
				case Buttons.AbortRetryIgnore:
					if (ButtonPressed == 1)
					{
						return rrDialogResult.Abort;
					}
					else if (ButtonPressed == 2)
					{
						return rrDialogResult.Retry;
					}
					else if (ButtonPressed == 3)
					{
						return rrDialogResult.Ignore;
					}
					return rrDialogResult.Retry;
				case Buttons.OK:
					return rrDialogResult.OK;
				case Buttons.OKCancel:
					if (ButtonPressed == 1)
					{
						return rrDialogResult.OK;
					}
					return rrDialogResult.Cancel;
				case Buttons.RetryCancel:
					if (ButtonPressed == 1)
					{
						return rrDialogResult.Retry;
					}
					return rrDialogResult.Cancel;
				case Buttons.YesNo:
					if (ButtonPressed == 1)
					{
						return rrDialogResult.Yes;
					}
					return rrDialogResult.No;
				case Buttons.YesNoCancel:
					if (ButtonPressed == 1)
					{
						return rrDialogResult.Yes;
					}
					else if (ButtonPressed == 2)
					{
						return rrDialogResult.No;
					}
					return rrDialogResult.Cancel;
				default:
					// Reached only when ButtonStyle is none of the six handled styles.
					throw new Exception("rrMessageBox did NOT return a valid value");
			}
		}

		/// <summary>
		/// Cancels any close that comes before a button click, such as the title-bar close button,
		/// so the dialog can only end through one of its buttons.
		/// </summary>
		private void rrMessageBox_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (ButtonPressed==0)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Measures the text wrapped to the textbox width, then adds 10 px of padding and 82 px for
		/// the rest of the form. Measuring 30 px gives 122, which is above the textbox's 56, so the
		/// form becomes 122 high; measuring 600 gives 692, which is capped at 550. Errors go to the
		/// console and are not thrown.
		/// </summary>
		private void SetHeight()
		{
			try
			{
				SizeF space = this.CreateGraphics().MeasureString(txtMessage.Text, 
					txtMessage.Font, txtMessage.Width);
				int height  = (int)space.Height + 10;
				height += 82;
				//Only increase height if you need to

				if (height > txtMessage.Height)
				{
					if (height < MaxHeight)
					{
						this.Height  = height;
					}
					else
					{
						this.Height = MaxHeight;
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error @ rrMessageBox.SetHeight");
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.StackTrace);
			}
		}
	}
}
