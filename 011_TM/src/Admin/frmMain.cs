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
			AddMenu("Administration",
				Record("Users", () => new Forms.User.clsUser(L.SqlCon, this, SyncState)),
				Item("New worker", () => Child(new Forms.Worker.frmWorker(L.SqlCon, this, (VelvoVex.Data.rrDbFilterCollection)null, false))),
				Record("Vehicles", () => new Forms.Vehicle.clsVehicle(L.SqlCon, this)),
				Record("Sites", () => new Forms.Site.Site(L.SqlCon, this)),
				Record("Site areas", () => new Forms.Site.SiteArea(L.SqlCon, this)),
				Record("Site regions", () => new Forms.Site.SiteRegion(L.SqlCon, this)),
				Record("Departments", () => new Forms.Department.clsDepartment(L.SqlCon, this)),
				Item("New agency", () => Child(new Forms.Agency.frmAgency(L.SqlCon, this, null, false))),
				Record("Market sectors", () => new Forms.MarketSector(L.SqlCon, this)),
				Record("Customer contracts", () => new Forms.CustomerContract(L.SqlCon, this)),
				Record("Visits", () => new Forms.Visitors.clsVisit(L.SqlCon, this)),
				Item("Visits by month", () => Child(new Forms.Visitors.frmView(L))),
				Item("Company settings", () => new Forms.Company.TMCompanyForm(L.SqlCon, this, Zenvavia.Model.WtdCompany.Load(L.SqlCon, tmCompany.CompanyCode, tmCompany.CompanyLetter)).Show()),
				Item("Upload log", () => Child(new Forms.frmUploadLog(L))),
				Item("Client list", () => Child(new Forms.frmClientList(L.SqlCon))));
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

		/// <summary>A record screen's entries: a new record, or one found through its search.</summary>
		private ToolStripMenuItem Record(string text, Func<VelvoVex.Controls.Forms.clsFormObject> screen)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Language.GetText("menu." + text, text));
			item.DropDownItems.Add(Item("New", () => screen().AddForm()));
			item.DropDownItems.Add(Item("Find", () => screen().EditForm()));
			return item;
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
