/*
 * Builds a small fixed dialog, shows it modally from inside its own constructor and hands the
 * result out through tryAgain. On OK the entered user, password and domain go to TMProxy, and Save
 * is called only when a connection is given.
 */
using System;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Server {
    /// <summary>
    /// Asks for the proxy's user, password and domain when the proxy refuses the web-service call
    /// (HTTP 407), stores them through TMProxy and says whether to try the call again.
    /// </summary>
    public class ProxyAuthentificationForm : Form {
        private TextBox txtUser = new TextBox();
        private TextBox txtPassword = new TextBox();
        private TextBox txtDomain = new TextBox();

        public ProxyAuthentificationForm(SqlConnection sqlCon, out bool tryAgain) {
            Text = TM.Settings.tmSettings.ServiceProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(300, 150);
            txtPassword.UseSystemPasswordChar = true;
            // User and domain start from the stored settings; the password box starts empty.
            txtUser.Text = TM.Settings.TMProxy.IctProxyUser;
            txtDomain.Text = TM.Settings.TMProxy.IctProxyDomain;
            AddRow(Language.GetText("proxy.user", "User"), txtUser, 10);
            AddRow(Language.GetText("proxy.password", "Password"), txtPassword, 40);
            AddRow(Language.GetText("proxy.domain", "Domain"), txtDomain, 70);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 130, Top = 110 };
            Button cancel = new Button { Text = Language.GetText("cancel", "Cancel"), DialogResult = DialogResult.Cancel, Left = 210, Top = 110 };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            // The constructor returns only after the dialog closes; Cancel or closing the window
            // gives false and stores nothing.
            tryAgain = ShowDialog() == DialogResult.OK;
            if (tryAgain) {
                TM.Settings.TMProxy.SetProxyAuthentification(true, txtUser.Text, txtPassword.Text, txtDomain.Text, false);
                if (sqlCon != null)
                    TM.Settings.TMProxy.Save(sqlCon);
            }
        }

        private void AddRow(string label, TextBox box, int top) {
            // The label sits 3 pixels lower than its box so their text lines up, with labels at x
            // 10 and boxes at x 100.
            Controls.Add(new Label { Text = label, Left = 10, Top = top + 3, Width = 80 });
            box.Left = 100;
            box.Top = top;
            box.Width = 190;
            Controls.Add(box);
        }
    }
}
