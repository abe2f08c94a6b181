/*
 * Shows a modal warning that the company or the membership is on stop, and lets the user re-check
 * or exit. The constructor picks the wording from the state, applies the language text and shows
 * the dialog. It then returns the outcome through its out parameter. Re-Check refreshes the
 * subscription status and reads the on-stop state again. Only a cleared state sets OnStop to false
 * and closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VelvoVex.Controls.Button;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.MessageBox;
using VelvoVex;

using TM.Settings;
using TM.Objects;
using TM.Synchroniser;
using TM.Synchroniser.Sync;
using TM.Server;

namespace TM
{
	/// <summary>
	/// Summary description for frmOnStop.
	/// </summary>
	public class frmOnStop : Form
	{
		private VelvoVex.Linkage L;
		private rrButton btnExit;
		private lbl lblTitle;
		private Label lblMessage;
		private rrButton btnReCheck;
		/// <summary>
		/// Stays true unless a re-check clears the stop. Exit, Esc and the close box all report the
		/// account as still on stop.
		/// </summary>
		private bool OnStop = true;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor shows the dialog modally and blocks until it closes. The result comes
		/// back through onstop. Any state other than OnMembershipStop gets the company wording.
		/// </summary>
		public frmOnStop(VelvoVex.Linkage link,OnStopStates OnStopState, out bool onstop)
		{
			L = link;
			InitializeComponent();
			// Without an application icon, the designer icon stays.
			if (VelvoVex.ClientSettings.AppIcon != null)
			{
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
			if (OnStopState==OnStopStates.OnMembershipStop) 
			{
				SetupMembershipOnStopWarning();
			}
			else
			{
				SetupCompanyOnStopWarning();
			}
			// Runs after the warning setup and sets only the caption and button text, so the title
			// and message from the setup remain.
			setLanguageText();
			this.ShowDialog();
			onstop = OnStop;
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
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnReCheck = new VelvoVex.Controls.Button.rrButton();
			this.lblTitle = new VelvoVex.Controls.TextCtrl.lbl();
			this.btnExit = new VelvoVex.Controls.Button.rrButton();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnReCheck
			// 
			this.btnReCheck.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnReCheck.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnReCheck.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnReCheck.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnReCheck.Location = new System.Drawing.Point(80, 144);
			this.btnReCheck.Name = "btnReCheck";
			this.btnReCheck.Size = new System.Drawing.Size(112, 32);
			this.btnReCheck.StGeorge = false;
			this.btnReCheck.TabIndex = 0;
			this.btnReCheck.Text = "Re-Check";
			this.btnReCheck.Click += new System.EventHandler(this.btnReCheck_Click);
			// 
			// lblTitle
			// 
			this.lblTitle.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Navy;
			this.lblTitle.Location = new System.Drawing.Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(376, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "ON STOP";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnExit.ButtonColour = System.Drawing.SystemColors.Control;
			this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnExit.Location = new System.Drawing.Point(200, 144);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(112, 32);
			this.btnExit.StGeorge = false;
			this.btnExit.TabIndex = 2;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMessage.Location = new System.Drawing.Point(32, 64);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(328, 72);
			this.lblMessage.TabIndex = 3;
			this.lblMessage.Text = "Your companys account has been put on stop! Please contact your supplier to find" +
				" out why and then update your status by clicking on the \"Re-Check\" button.";
			// 
			// frmOnStop
			// 
			this.AcceptButton = this.btnReCheck;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(392, 192);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnReCheck);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOnStop";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "On Stop";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// The constructor ignores the DialogResult that ShowDialog returns, so only the OnStop
			// field decides the outcome.
			this.Close();
		}

		private void btnReCheck_Click(object sender, System.EventArgs e)
		{
			// On failure the dialog stays open, so the user can try again after seeing the error
			// or the still-on-stop message.
			if (AttemptReCheckOnStop())
			{
				OnStop = false;
				this.Close();
			}
		}

		private bool AttemptReCheckOnStop()
		{
			// The wait cursor is set on this form only, and the check runs on the UI thread, so
			// the dialog does not respond until the check returns.
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// Refreshes the subscription status first, then reads the on-stop state again.
				// Only OnStopStates.None counts as cleared.
				SyncCompany sc = new SyncCompany(L.SqlCon,L.SqlCon);
				sc.RefreshSubscriptionStatus();
				if (tmSettings.CheckCompanyOnStop()==OnStopStates.None)
				{
					return true;
				}
				else
				{
					rrMessageBox.Show(Language.GetText("onstop.compstill","Company is still on stop!"));
					return false;
				}
			}
			catch (Exception ex)
			{
				// Any exception, from the refresh or from the state check, is shown with its
				// message filling the % marker and counts as still on stop.
				rrMessageBox.Show(Language.GetText("onstop.errchecking","Error Re-checking on stop status : %",ex.Message));
				return false;
			}
			finally
			{
				// Restores the cursor on every path, including the error path.
				this.Cursor = Cursors.Default;
			}
		}

		private void SetupCompanyOnStopWarning()
		{
			lblTitle.Text = Language.GetText("onstop.componstop","Company On Stop");
			// The designer message is replaced entirely. The first line names the company from
			// tmCompany, then comes a line break, then the support contact line.
			lblMessage.Text = Language.GetText("onstop.compis","% is on stop.",tmCompany.CompanyName);
			lblMessage.Text += "\r\n";
			// The two % markers are filled in order, telephone first and then email. The
			// membership warning uses the same key and arguments.
			lblMessage.Text += Language.GetText("onstop.plscontactsupp","Please contact support on % or email %.",tmSettings.SupportTel,tmSettings.SupportEmail);
		}

		private void SetupMembershipOnStopWarning()
		{
			lblTitle.Text = Language.GetText("onstop.memonstop","Membership On Stop");
			// Same layout as the company warning, but the first line names the service product
			// instead of the company.
			lblMessage.Text = Language.GetText("onstop.yourmemstop","Your % is on stop.",tmCompany.ServiceProductName);
			lblMessage.Text += "\r\n";
			lblMessage.Text += Language.GetText("onstop.plscontactsupp","Please contact support on % or email %.",tmSettings.SupportTel,tmSettings.SupportEmail);
		}

		private void setLanguageText()
		{
			this.Text = Language.GetText("onstop", "On Stop");
			btnExit.Text = Language.GetText("btn.exit", "Exit");
			btnReCheck.Text = Language.GetText("btn.recheck", "Re-Check");
		}
	}
}
