using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.Button;
using VelvoVex.Controls.MessageBox;
using TM.Settings;

namespace TM {
	/// <summary>
	/// Modal dialog that shows a six-character access number built from the current time and grants
	/// access only when the typed code equals the first six characters of the hash of that number
	/// plus the salt.
	/// </summary>
	public class frmSystemCode : System.Windows.Forms.Form {
		// Salt key to be used while hashing
		private const string	salt = "SALT_PLACEHOLDER";

		// All the components used by the form
		// 
		private rrTextBox txtHash;
		private rrTextBox txtCode;

		private rrButton btnOk;
		private rrButton btnClose;

		private Label lblVersion;
		private Label lblAccessNumber;
		private Label lblAccessCode;
		private Label lblMessage;
		private Label lblTitle;

		// Access state
		private bool accessGranted = false;
		/// <summary>
		/// Counts failed codes only; an empty entry shows a prompt and does not count.
		/// </summary>
		private int attemptCount = 0;
		/// <summary>
		/// The check is attemptCount &gt; maxAttempts, so the form closes on the eleventh wrong
		/// code, not the tenth.
		/// </summary>
		private int maxAttempts = 10;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public frmSystemCode(out bool AccessGranted) {

			// Constructor.
			InitializeComponent();
            
			// Set window icon
			if (ClientSettings.AppIcon != null)
				this.Icon = ClientSettings.AppIcon;

			// Construcutre
			setHash();
			setLanguageText();

			// Set form properties
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = true;
			// ShowDialog blocks here until the form closes, so accessGranted below already holds
			// the final result when it is copied to the out parameter.
			this.ShowDialog();

			AccessGranted = accessGranted;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Close the form
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e) { Close(); }

		/// <summary>
		/// Validate the submitted code
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e) {

			// Return error if no code supplied in textbox
			if (txtCode.Text == String.Empty)
				rrMessageBox.Show(Language.GetText("sysacc.plsentercode", "Please enter the access code"));

			// Is the code we have valid
			else if (validateHash()) {

				// Set our flag
				this.accessGranted = true;

				// Close our form
				this.Close();

			// Show error message
			} else {
				// The displayed access number stays the same across attempts, so each retry is
				// checked against the same expected code.
				rrMessageBox.Show(Language.GetText("sysacc.codeinvalid", "Access code invalid"));

				// Increment our attempt
				attemptCount++;

				// If too many attemts, close form
				if (attemptCount > maxAttempts) {

					// Closing here leaves accessGranted false, so the caller receives false.
					rrMessageBox.Show(Language.GetText("sysacc.maxattemptsexceeded", "You have exceeded the maximum number of access attempts allowed!"));
					Close();
				}
			}
		}

		#endregion Methods

		#region Protected Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if the managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {

			if( disposing ) {

				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion Protected Methods

		#region Private Methods

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {

			// Create our components
			this.btnOk = new rrButton();
			this.btnClose = new rrButton();
			this.txtHash = new rrTextBox();
			this.txtCode = new rrTextBox();
			this.lblTitle = new Label();
			this.lblAccessNumber = new Label();
			this.lblAccessCode = new Label();
			this.lblMessage = new Label();
			this.lblVersion = new Label();

			this.SuspendLayout();

			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.BackColor = System.Drawing.SystemColors.Control;
			this.btnOk.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnOk.Cursor = Cursors.Hand;
			this.btnOk.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnOk.Location = new System.Drawing.Point(152, 160);
			this.btnOk.Name = "btnOk";
			this.btnOk.StGeorge = false;
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnClose.Cursor = Cursors.Hand;
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnClose.Location = new System.Drawing.Point(240, 160);
			this.btnClose.Name = "btnClose";
			this.btnClose.StGeorge = false;
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

			// txtHash
			// 
			this.txtHash.BackColor = System.Drawing.Color.Red;
			this.txtHash.Location = new System.Drawing.Point(144, 96);
			this.txtHash.Name = "txtHash";
			this.txtHash.ReadOnly = true;
			this.txtHash.ShowValidationWarning = false;
			this.txtHash.Size = new System.Drawing.Size(150, 20);
			this.txtHash.TabIndex = 2;
			this.txtHash.ValidationMessage = "";
			this.txtHash.WordWrap = true;

			// txtCode
			// 
			this.txtCode.BackColor = System.Drawing.Color.Red;
			this.txtCode.Location = new System.Drawing.Point(144, 120);
			this.txtCode.Name = "txtCode";
			this.txtCode.ShowValidationWarning = false;
			this.txtCode.Size = new System.Drawing.Size(150, 20);
			this.txtCode.TabIndex = 3;
			this.txtCode.ValidationMessage = "";
			this.txtCode.WordWrap = true;

			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(296, 40);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.Text = "Zenvavia: System Menu Access";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// lblAccessNumber
			// 
			this.lblAccessNumber.Location = new System.Drawing.Point(32, 96);
			this.lblAccessNumber.Name = "lblAccessNumber";
			this.lblAccessNumber.Size = new System.Drawing.Size(112, 20);
			this.lblAccessNumber.TabIndex = 5;
			this.lblAccessNumber.Text = "Access Number:";
			this.lblAccessNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// lblAccessCode
			// 
			this.lblAccessCode.Location = new System.Drawing.Point(32, 120);
			this.lblAccessCode.Name = "lblAccessCode";
			this.lblAccessCode.Size = new System.Drawing.Size(112, 20);
			this.lblAccessCode.TabIndex = 6;
			this.lblAccessCode.Text = "Access Code:";
			this.lblAccessCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(32, 56);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(264, 32);
			this.lblMessage.TabIndex = 7;
			this.lblMessage.Text = "You must contact support to get the Access code to the system menu.";

			// lblVersion
			// 
			this.lblVersion.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblVersion.Location = new System.Drawing.Point(16, 160);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(104, 20);
			this.lblVersion.TabIndex = 28;
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// frmSystemCode
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(328, 198);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblAccessCode);
			this.Controls.Add(this.lblAccessNumber);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.txtHash);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnOk);
			this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSystemCode";
			this.Text = "Zenvavia";

			// End
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Create the access number from the current time and display it
		/// </summary>
		private void setHash() {

			// Variables
			DateTime	current;

			// Get our current time + date
			current = DateTime.Now;

			// Hash the current time
			string current_mask = CommonFunctions.MD5hash(current.ToString());

			// Clean up mask into 6 characters
			if (current_mask.Length > 6)
				current_mask = current_mask.Substring(0, 6);

			// Display text set
			this.txtHash.Text = current_mask;
		}

		/// <summary>
		/// Check the entered code against the salted hash of the access number
		/// </summary>
		/// <returns>True if the code matches</returns>
		private bool validateHash() {

			// Hash the access number with the salt
			string current_mask = CommonFunctions.MD5hash((this.txtHash.Text + frmSystemCode.salt));

			// Clean up mask into 6 characters
			if (current_mask.Length > 6)
				current_mask = current_mask.Substring(0, 6);

			// Verify
			if (current_mask == txtCode.Text)
				return true;

			// Return false
			return false;
		}
		/// <summary>
		/// Set the language text of the form
		/// </summary>
		private void setLanguageText(){
			// Runs after setHash and replaces the fixed designer texts with translated ones; the
			// title's % placeholder takes the product name.
			this.Text = tmSettings.ServiceProductName;
			this.lblVersion.Text = ClientSettings.AppVersion.ToString();
			this.lblTitle.Text = Language.GetText("sys_menu_access_title", "%: System Menu Access", tmSettings.ServiceProductName);
			this.lblMessage.Text =Language.GetText("sys_menu_access_msg", "You must contact support to get the Access code to the system menu.");
			this.lblAccessCode.Text = Language.GetText("access_code", "Access Code");
			this.lblAccessNumber.Text = Language.GetText("access_number", "Access Number");
			this.btnOk.Text = Language.GetText("btn_ok", "Ok");
			this.btnClose.Text = Language.GetText("btn_close", "Close");
		}

		#endregion Private Methods
		
	}
}
