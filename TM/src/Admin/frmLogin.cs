/*
 * A modal login dialog that does all its work inside its constructor: it builds the controls,
 * shows itself, and after closing copies the outcome into the caller's ref arguments. Login looks
 * up the typed user and password in the local login table, joined to member. A match stores the
 * credentials in ClientSettings, fills tmSession with the member's names, codes and access rights,
 * and closes the form. A miss shows a message and leaves the form open for another try.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Controls.MessageBox;
using TM.Settings;

namespace TM.Admin
{
	/// <summary>
	/// The administration login: the user and password are checked against the local login table
	/// (the logins the synchroniser keeps); a right login fills ClientSettings and tmSession and
	/// answers true, Cancel answers false.
	/// </summary>
	public class frmLogin : Form
	{
		/// <summary>
		/// This gives CheckLogin its database connection.
		/// </summary>
		private Linkage L;
		/// <summary>
		/// Only a matching login sets this. Cancel or closing the window leaves it false.
		/// </summary>
		private bool loggedIn = false;
		internal TextBox txtUser = new TextBox();
		internal TextBox txtPassword = new TextBox();
		internal VelvoVex.Controls.Button.rrButton btnLogin = new VelvoVex.Controls.Button.rrButton();
		private VelvoVex.Controls.Button.rrButton btnCancel = new VelvoVex.Controls.Button.rrButton();

		public frmLogin(Linkage L, ref bool loggedIn, ref string userName)
		{
			this.L = L;
			if (ClientSettings.AppIcon != null)
			{
				this.Icon = ClientSettings.AppIcon;
			}
			this.Text = Language.GetText("LoginTitle", "Login") + " - " + tmSettings.ServiceProductName;
			this.ClientSize = new Size(300, 120);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			Label lblUser = new Label();
			lblUser.SetBounds(12, 15, 90, 20);
			lblUser.Text = Language.GetText("UserID", "User ID");
			Label lblPassword = new Label();
			lblPassword.SetBounds(12, 45, 90, 20);
			lblPassword.Text = Language.GetText("Password", "Password");
			txtUser.SetBounds(110, 12, 178, 20);
			txtPassword.SetBounds(110, 42, 178, 20);
			txtPassword.PasswordChar = '*';
			btnLogin.SetBounds(110, 80, 84, 24);
			btnLogin.Text = Language.GetText("btn.login", "Login");
			btnLogin.Click += new EventHandler(btnLogin_Click);
			btnCancel.SetBounds(204, 80, 84, 24);
			btnCancel.Text = Language.GetText("btn.cancel", "Cancel");
			btnCancel.Click += delegate { this.Close(); };
			this.AcceptButton = btnLogin;
			this.Controls.AddRange(new Control[] { lblUser, lblPassword, txtUser, txtPassword, btnLogin, btnCancel });

			// ShowDialog blocks until the form closes, so the ref arguments below are written only
			// after the user has finished.
			this.ShowDialog();
			// The ref parameter has the same name as the field, so this.loggedIn is needed to read
			// the field. On a failed or cancelled login, userName keeps its incoming value.
			loggedIn = this.loggedIn;
			if (loggedIn)
			{
				userName = txtUser.Text;
			}
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			if (CheckLogin(txtUser.Text, txtPassword.Text))
			{
				loggedIn = true;
				this.Close();
				return;
			}
			string sMsg = Language.GetText("LoginFail1", "Your login could not be verified.");
			sMsg += "\n";
			sMsg += Language.GetText("LoginFail2", "Please check your User ID and Password and try again.");
			rrMessageBox.Show(sMsg, this.Text);
			// The password is cleared and focus goes back to the user box for the next attempt.
			txtPassword.Text = string.Empty;
			txtUser.Select();
		}

		private bool CheckLogin(string user, string password)
		{
			DataTable t = new DataTable();
			using (IDbCommand cmd = L.SqlCon.DbConnection.CreateCommand())
			{
				cmd.CommandText = "SELECT l.lk_mem_code, l.domain, m.c_name, m.s_name, m.lk_site_no, m.mem_code "
					+ "FROM login l LEFT JOIN member m ON m.lk_mem_code = l.lk_mem_code "
					+ "WHERE l.login_code = @user AND l.pword = @password";
				// Both values are added as command parameters rather than spliced into the SQL
				// text.
				foreach (string[] p in new string[][] { new string[] { "user", user }, new string[] { "password", password } })
				{
					IDbDataParameter param = cmd.CreateParameter();
					param.ParameterName = p[0];
					param.Value = p[1];
					cmd.Parameters.Add(param);
				}
				// DataTable.Load takes every matching row, but only the first is used below.
				using (IDataReader r = cmd.ExecuteReader())
					t.Load(r);
			}
			if (t.Rows.Count == 0)
			{
				return false;
			}
			DataRow row = t.Rows[0];
			ClientSettings.UserName = user;
			ClientSettings.Password = password;
			// The LEFT JOIN lets a login with no member row still match. Its null code columns
			// become 0, and Convert.ToString turns the null names into empty strings.
			tmSession.UserLkMemCode = row.IsNull(0) ? 0 : Convert.ToInt32(row[0]);
			tmSession.UserFirstName = Convert.ToString(row[2]);
			tmSession.UserSurname = Convert.ToString(row[3]);
			tmSession.UserLkSiteNo = row.IsNull(4) ? 0 : Convert.ToInt32(row[4]);
			tmSession.UserMemCode = row.IsNull(5) ? 0 : Convert.ToInt32(row[5]);
			// Column 1 is the login's domain, passed together with the user name to load the
			// access rights.
			tmSession.GetAccessRights(user, Convert.ToString(row[1]));
			return true;
		}
	}
}
