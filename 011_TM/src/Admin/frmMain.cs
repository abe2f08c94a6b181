using System;
using System.Windows.Forms;
using VelvoVex;
using TM.Settings;
using TM.Synchroniser;
using TM.Synchroniser.Log;

namespace TM.Admin
{
	/// <summary>
	/// The administration main window: the MDI parent (L.MainForm) of the admin screens, which its
	/// menu opens.
	/// </summary>
	public class frmMain : Form
	{
		private Linkage L;
		private SynchroniserStatus SyncState;
		internal MenuStrip mainMenu = new MenuStrip();

		public frmMain(Linkage L, SynchroniserStatus syncState)
		{
			this.L = L;
			this.SyncState = syncState;
			if (ClientSettings.AppIcon != null)
			{
				this.Icon = ClientSettings.AppIcon;
			}
			this.Text = tmSettings.ServiceProductName + " - " + tmCompany.CompanyName;
			this.IsMdiContainer = true;
			this.MainMenuStrip = mainMenu;
			this.Controls.Add(mainMenu);

			AddMenu("File",
				Item("Exit", () => this.Close()));
			AddMenu("Synchroniser",
				Item("Synchronise now", () => new TM.Synchroniser.Synchroniser(L.SqlCon, SyncState).RunSynchroniser()),
				Item("Synchronisation log", () => Child(new frmViewLog(L))));
			AddMenu("Help",
				Item("Help && Support", () => tmFunctions.LoadHelp()),
				Item("About", () => new TM.Server.AboutForm().ShowDialog()));
		}

		/// <summary>Shows a screen as a window inside the main window.</summary>
		private void Child(Form screen)
		{
			screen.MdiParent = this;
			screen.Show();
		}

		private void AddMenu(string text, params ToolStripItem[] items)
		{
			ToolStripMenuItem menu = new ToolStripMenuItem(Language.GetText("menu." + text, text));
			menu.DropDownItems.AddRange(items);
			mainMenu.Items.Add(menu);
		}

		private ToolStripMenuItem Item(string text, Action open)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Language.GetText("menu." + text, text));
			item.Click += delegate { open(); };
			return item;
		}
	}
}
