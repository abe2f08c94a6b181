using System;
using System.Windows.Forms;
using VelvoVex;

namespace TM.Server {
    /// <summary>
    /// The About dialog that the sign-in and setup menus open: the application's name and version
    /// from ClientSettings, and an OK button.
    /// </summary>
    public class AboutForm : Form {
        public AboutForm() {
            Text = Language.GetText("about", "About");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(300, 100);
            Controls.Add(new Label { Text = ClientSettings.AppName, Left = 10, Top = 13, Width = 280 });
            Controls.Add(new Label { Text = ClientSettings.AppVersion.ToString(), Left = 10, Top = 38, Width = 280 });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 210, Top = 65 };
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
