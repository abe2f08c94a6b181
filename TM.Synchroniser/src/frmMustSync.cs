/*
 * Asks the user to synchronise, and blocks inside its own constructor. The form builds a label and
 * two buttons, shows itself modally, and reports the sync result through the out parameter only
 * after it closes. Exit closes the form through its Cancel dialog result. The sync button runs a
 * Synchroniser on the linkage's SQL connection with the given status, and closes the form only
 * when that run succeeds.
 */
using System;
using System.Windows.Forms;
using VelvoVex;

namespace TM.Synchroniser
{
    /// <summary>
    /// Tells the user that the program may not go on until it has synchronised, and runs the
    /// synchroniser when asked; ok is true only after a successful sync.
    /// </summary>
    public class frmMustSync : Form
    {
        Linkage link;
        SynchroniserStatus syncState;
        bool synchronised;

        public frmMustSync(Linkage link, SynchroniserStatus syncState, out bool ok)
        {
            this.link = link;
            this.syncState = syncState;
            Text = TM.Settings.tmSettings.ServiceProductName;
            Label info = new Label();
            info.Dock = DockStyle.Fill;
            info.Text = Language.GetText("must_sync", "A synchronisation is required before you can continue.");
            Button sync = new Button();
            sync.Dock = DockStyle.Bottom;
            sync.Text = Language.GetText("sync_now", "Synchronise now");
            sync.Click += new EventHandler(sync_Click);
            Button exit = new Button();
            exit.Dock = DockStyle.Bottom;
            exit.Text = Language.GetText("btn.exit", "Exit");
            exit.DialogResult = DialogResult.Cancel;
            Controls.Add(info);
            Controls.Add(sync);
            Controls.Add(exit);
            ShowDialog();
            ok = synchronised;
        }

        void sync_Click(object sender, EventArgs e)
        {
            Synchroniser sync = new Synchroniser(link.SqlCon, syncState);
            // Each attempt overwrites the result, so a failed retry resets it to false and leaves
            // the form open.
            synchronised = sync.RunSynchroniser();
            sync.Close();
            if (synchronised)
                Close();
        }
    }
}
