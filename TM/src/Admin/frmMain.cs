/*
 * Builds the administration window's whole menu bar in the constructor. Each entry holds a
 * delegate that runs on click. Plain screens open as windows inside this one through Child, and
 * record screens get New and Find entries through Record. The device listener shared with the
 * tachograph and chart screens runs from the window's first showing until it closes. Every menu
 * caption is looked up under "menu." plus its English text, with that text as the fallback.
 */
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
		/// <summary>Watches for download keys and Valnenix devices while the main window is open.</summary>
		private Zenvavia.VUTools.VUDeviceListener VUListener = new Zenvavia.VUTools.VUDeviceListener();
		internal MenuStrip mainMenu = new MenuStrip();

		public frmMain(Linkage L, SynchroniserStatus syncState)
		{
			this.L = L;
			this.SyncState = syncState;
			// The icon is replaced only when the settings hold one; otherwise the form keeps its
			// default icon.
			if (ClientSettings.AppIcon != null)
			{
				this.Icon = ClientSettings.AppIcon;
			}
			this.Text = tmSettings.ServiceProductName + " - " + tmCompany.CompanyName;
			// Child sets MdiParent to this window, which WinForms allows only on an MDI container,
			// so this line must stay.
			this.IsMdiContainer = true;
			this.MainMenuStrip = mainMenu;
			this.Controls.Add(mainMenu);
			// Shown fires once per form, so the listener is started once and is stopped by the
			// matching FormClosed handler.
			this.Shown += delegate { VUListener.Start(); };
			this.FormClosed += delegate { VUListener.Stop(); };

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
				Item("Company settings", OpenCompanySettings),
				Item("Upload log", () => Child(new Forms.frmUploadLog(L))),
				Item("Client list", () => Child(new Forms.frmClientList(L.SqlCon))));
			AddMenu("Tachograph",
				Item("Card reader", () => TM.Tacho.Digital.CardReaderForm.LoadReader(L, SyncState, this)),
				Item("VU reader", () => TM.Tacho.Digital.VUReaderForm.LoadReader(L, SyncState, this)),
				Item("Search for the VU's COM port", () => TM.Tacho.Digital.VUComPortConfigForm.SearchForVUComPort()),
				Item("Remote download", () => TM.Tacho.RemoteDownload.RemoteDownloadForm.LoadReader(L, SyncState, this)),
				Item("Remote download company card", () => TM.Tacho.RemoteDownload.RemoteDownloadCompanyCardForm.LoadReader(L, SyncState, this)),
				Item("Worker calendar", () => new TM.Tacho.WorkerCalendar.clsCalendar(L).OpenCalendar()),
				Item("Employment map", OpenEmploymentMap),
				Item("Download keys", () => Zenvavia.VUTools.VUDeviceForm.LoadDigiForm(L, VUListener, this)),
				Item("Valnenix devices", () => Zenvavia.VUTools.DigiVUForm.LoadDigiForm(L, VUListener, this)));
			AddMenu("Analogue charts",
				Item("Chart list", () => TM.Tacho.Analogue.ChartListForm.LoadAnalogueList(L, SyncState, this, VUListener)),
				Item("Batch entry", () => new TM.Tacho.Analogue.frmBatchEntry(L, 0)),
				Item("Scanner options", () => TM.Tacho.Analogue.ScanerOptionsForm.ShowScanerOptionsForm(L.SqlCon, VUListener)));
			AddMenu("Synchroniser",
				Item("Synchronise now", () => new TM.Synchroniser.Synchroniser(L.SqlCon, SyncState).RunSynchroniser()),
				Item("Synchronisation log", () => Child(new frmViewLog(L))));
			AddMenu("Help",
				Item("Help && Support", () => tmFunctions.LoadHelp()),
				Item("About", () => new TM.Server.AboutForm().ShowDialog()));
		}

		/// <summary>
		/// The company's working-time settings; a company without them gets new ones of its code and
		/// letter, as the synchroniser makes them.
		/// </summary>
		private void OpenCompanySettings()
		{
			Zenvavia.Model.WtdCompany settings = Zenvavia.Model.WtdCompany.Load(L.SqlCon, tmCompany.CompanyCode, tmCompany.CompanyLetter);
			// Only a company with no saved settings gets its code and letter filled in here;
			// existing settings open as loaded.
			if (settings.LocalNew)
			{
				settings.OnlineCode = tmCompany.CompanyCode;
				settings.CompLetter = tmCompany.CompanyLetter;
			}
			new Forms.Company.TMCompanyForm(L.SqlCon, this, settings).Show();
		}

		/// <summary>The employment map of a worker the user picks, for this month.</summary>
		private void OpenEmploymentMap()
		{
			int lkMemCode;
			// The chosen worker comes back through the out parameter, and a value of zero or less
			// opens no map.
			new Forms.Worker.frmSelectWorker(L.SqlCon, out lkMemCode);
			if (lkMemCode > 0)
			{
				Child(new TM.Tacho.EmploymentMap.frmEmployMap(L, lkMemCode, DateTime.Today.Month, DateTime.Today.Year));
			}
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
			// The New entry calls AddForm and the Find entry calls EditForm, each on a new object
			// from the same factory.
			item.DropDownItems.Add(Item("New", () => screen().AddForm()));
			item.DropDownItems.Add(Item("Find", () => screen().EditForm()));
			return item;
		}

		private void AddMenu(string text, params ToolStripItem[] items)
		{
			// The key is built from the English caption, so "Tachograph" is looked up as
			// "menu.Tachograph", and renaming a caption changes its key.
			ToolStripMenuItem menu = new ToolStripMenuItem(Language.GetText("menu." + text, text));
			menu.DropDownItems.AddRange(items);
			mainMenu.Items.Add(menu);
		}

		private ToolStripMenuItem Item(string text, Action open)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Language.GetText("menu." + text, text));
			// The handler captures the open delegate and runs it on every click. It does not catch
			// exceptions, so an error thrown by a screen's constructor surfaces from the click.
			item.Click += delegate { open(); };
			return item;
		}
	}
}
