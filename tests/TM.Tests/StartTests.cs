using System;
using System.Windows.Forms;
using TM.Server;
using TM.Settings;
using TM.Stubs;
using TM.Synchroniser;
using VelvoVex;
using VelvoVex.Controls.MessageBox;
using Xunit;

namespace TM.Tests
{
	[Collection("TM.Settings statics")]
	public class StartTests : IDisposable
	{
		readonly StartUp start = new StartUp();
		readonly Linkage link = LocalDb.Link();

		public StartTests()
		{
			// As StartUp.Main sets them before its options and splash.
			ClientSettings.AppName = StartUp.appName;
			ClientSettings.AppVersion = StartUp.version;
			ClientSettings.AppRelease = StartUp.release;
			ClientSettings.Database = StartUp.dbName;
			ClientSettings.sDBAUser = StartUp.dbaUserName;
			ClientSettings.sDBAPass = StartUp.dbaPassword;
			// As the splash loads them on the start's connection (an earlier test's may be closed).
			tmSettings.LoadFlags(link);
		}

		public void Dispose()
		{
			timers.ForEach(t => t.Stop());
			if (start.scheduler != null) start.scheduler.Stop();
			// What the first run's setup keeps.
			link.SqlCon.ExecuteNoReturn("DELETE FROM login WHERE login_code = 'admin'; DELETE FROM company WHERE comp_code = 'ACME'; DELETE FROM company_flags WHERE comp_code = 'ACME'; DELETE FROM flags WHERE name IN ('client_id', 'tacho_webservice_url')");
			tmSettings.ClientID = 0;
			tmCompany.Clear();
			tmSession.ApplicationMode = AppMode.None;
		}

		static readonly System.Collections.Generic.List<Timer> timers = new System.Collections.Generic.List<Timer>();

		/// <summary>Runs act on the first visible form of type T that a modal step shows.</summary>
		internal static void WhenShown<T>(Action<T> act) where T : Form
		{
			Timer timer = new Timer();
			timers.Add(timer);
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f is T && f.Visible)
					{
						timer.Stop();
						act((T)f);
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>The box's text; its first button (OK) closes it, as the box takes no other close.</summary>
		static string Answer(rrMessageBox box)
		{
			string text = box.Controls.Find("txtMessage", true)[0].Text;
			((Button)box.Controls.Find("btn01", true)[0]).PerformClick();
			return text;
		}

		[Fact]
		public void VersionOptionShowsTheVersionBoxAndStopsTheStart()
		{
			string shown = null;
			WhenShown<rrMessageBox>(box => { shown = Answer(box); });

			Assert.False(start.LoadStatupOptions(new[] { "-v" }));
			Assert.Contains("Version\t: 2.3.3.0", shown);
			Assert.True(start.LoadStatupOptions(new[] { "-a", "-k" }));
		}

		[Fact]
		public void SplashConnectsToTheLocalDatabaseAndANewDatabaseOpensTheSetupLogin()
		{
			link.SqlCon.ExecuteNoReturn("DELETE FROM flags WHERE name = 'client_id'");
			bool ok;
			int setFromWorker = 0;
			WhenShown<frmSplash>(f =>
			{
				f.EnabledChanged += delegate { if (f.InvokeRequired) setFromWorker++; };
				f.Controls.Find("lblMessage", false)[0].TextChanged += delegate { if (f.InvokeRequired) setFromWorker++; };
			});
			new frmSplash(start, out ok);
			Assert.True(ok);
			Assert.Equal(0, setFromWorker);
			Assert.Equal("rt_web_local", start.L.SqlCon.QueryString("SELECT current_database()"));
			Assert.NotNull(start.SyncState);

			bool setupLoginShown = false;
			WhenShown<TM.Synchroniser.Setup.frmSetupLogin>(f => { setupLoginShown = true; f.Close(); });
			// Closing the setup login cancels the setup, so the start goes no further.
			Assert.False(start.CheckLocalDbIsSetup());
			Assert.True(setupLoginShown);
		}

		// The first run of -a, as the README's start goes: the setup login with the server stand-in's
		// own user, then the admin login with the same user and password.
		[Fact]
		public void FirstRunSetupKeepsTheServersLoginForTheAdminLoginWhichRefusesAWrongPassword()
		{
			using (TGServer server = new TGServer())
			{
				new Flags(link.SqlCon).SaveFlag(tmSettings.FlagWebServiceUrl, server.Url);
				tmSettings.LoadFlags(link);
				tmCompany.Clear();
				TMProxy.IctNoProxy = true;
				ws.ResetSessions();
				start.L = link;
				start.SyncState = new SynchroniserStatus(link, false);
				WhenShown<TM.Synchroniser.Setup.frmSetupLogin>(f =>
				{
					f.Controls.Find("txtPassword", true)[0].Text = TGServer.UserLogin;     // labelled "Your User ID"
					f.Controls.Find("txtCode", true)[0].Text = TGServer.UserPassword;
					((Button)f.Controls.Find("btLogin", true)[0]).PerformClick();
				});
				Assert.True(start.CheckLocalDbIsSetup());

				string refused = null;
				Form main = null;
				WhenShown<TM.Admin.frmLogin>(f =>
				{
					f.txtUser.Text = TGServer.UserLogin;
					f.txtPassword.Text = "wrong";
					WhenShown<rrMessageBox>(box =>
					{
						refused = Answer(box);
						WhenShown<TM.Admin.frmLogin>(again =>
						{
							again.txtPassword.Text = TGServer.UserPassword;
							WhenShown<TM.Admin.frmMain>(m => { main = m; m.Close(); });
							WhenShown<rrMessageBox>(box2 => { Answer(box2); again.Close(); });     // refused again: the test ends
							again.btnLogin.PerformClick();
						});
					});
					f.btnLogin.PerformClick();
				});
				start.LoadAdminMode();

				Assert.StartsWith("Your login could not be verified.", refused);
				Assert.IsType<TM.Admin.frmMain>(main);
				Assert.Same(main, link.MainForm);
				Assert.Equal(TGServer.UserLogin, ClientSettings.UserName);
			}
		}
		[Fact]
		public void WithoutAnOptionASetUpClientPicksItsModeInFrmModeAndAdminOpensTheAdminLogin()
		{
			new Flags(link.SqlCon).SaveFlag(tmSettings.FlagClientId, "19");
			try
			{
				start.L = link;
				start.SyncState = new SynchroniserStatus(link, false);
				Assert.True(start.LoadStatupOptions(new string[0]));
				Assert.False(start.AdminMode || start.KioskMode);
				Assert.True(start.CheckLocalDbIsSetup());

				// Neither -a nor -k: the start asks frmMode, then loads the mode picked there.
				AppMode mode;
				WhenShown<frmMode>(f => ((Button)f.Controls.Find("btnAdmin", true)[0]).PerformClick());
				new frmMode(out mode);
				Assert.Equal(AppMode.Admin, mode);
				bool loginShown = false;
				WhenShown<TM.Admin.frmLogin>(f => { loginShown = true; f.Close(); });
				start.LoadAdminMode();
				Assert.True(loginShown);
			}
			finally
			{
				link.SqlCon.ExecuteNoReturn("DELETE FROM flags WHERE name = 'client_id'");
			}
		}

		[Fact]
		public void MainWindowMenuOpensTheAdminScreensInsideIt()
		{
			tmCompany.Clear();
			// Behind the subscription gate: the screens that change data open for a paying member.
			tmCompany.MembershipState = "live";
			TM.Admin.frmMain main = new TM.Admin.frmMain(link, new SynchroniserStatus(link, false));
			main.Show();
			try
			{
				Click(main, "Tachograph", "Card reader");
				Click(main, "Tachograph", "Download keys");
				Click(main, "Administration", "New agency");

				Assert.Equal(new[] { "CardReaderForm", "VUDeviceForm", "frmAgency" }, Array.ConvertAll(main.MdiChildren, f => f.GetType().Name));

				// An agency entered in the New agency screen and saved (OK) is in the database.
				Form agency = main.MdiChildren[2];
				link.SqlCon.ExecuteNoReturn("DELETE FROM tg_agency WHERE agency = 'Start Test Agency'");
				agency.Controls.Find("txtAgency", true)[0].Text = "Start Test Agency";
				((Button)agency.Controls.Find("btnOk", true)[0]).PerformClick();
				Assert.Equal(1, link.SqlCon.QueryInt32("SELECT COUNT(*) FROM tg_agency WHERE agency = 'Start Test Agency'"));
			}
			finally
			{
				main.Close();
			}
		}

		internal static void Click(TM.Admin.frmMain main, params string[] path)
		{
			ToolStripItemCollection items = main.mainMenu.Items;
			ToolStripMenuItem item = null;
			foreach (string text in path)
			{
				foreach (ToolStripItem i in items)
					if (i.Text == text) item = (ToolStripMenuItem)i;
				items = item.DropDownItems;
			}
			item.PerformClick();
		}

		[Fact]
		public void KioskModeOpensTheSignInMenu()
		{
			tmCompany.Clear();
			// A connection of its own: the failing close disconnects the synchroniser's connection.
			Linkage kiosk = LocalDb.Link();
			start.L = kiosk;
			start.SyncState = new SynchroniserStatus(kiosk, false);
			Form menu = null;
			WhenShown<TM.SignIn.frmMenu>(m => { menu = m; m.Close(); });

			// The menu's close asks the synchroniser's ItemsToSync, whose SQL is T-SQL
			// ("with (NOLOCK)"): on PostgreSQL it throws there, after the menu has run.
			Assert.Throws<VelvoVex.SQL.rrSQLException>(() => start.LoadSignInMode());

			Assert.IsType<TM.SignIn.frmMenu>(menu);
			Assert.Same(menu, kiosk.MainForm);
			Assert.Equal("SignIn", ClientSettings.UserName);
		}
		[Fact]
		public void SystemMenuAccessRefusesAWrongCode()
		{
			bool granted = true;
			string refused = null;
			WhenShown<frmSystemCode>(f =>
			{
				// Not hexadecimal, so no access number's code can be it.
				f.Controls.Find("txtCode", true)[0].Text = "wrong!";
				WhenShown<rrMessageBox>(box =>
				{
					refused = Answer(box);
					((Button)f.Controls.Find("btnClose", true)[0]).PerformClick();
				});
				((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
			});

			new frmSystemCode(out granted);

			Assert.False(granted);
			Assert.Equal("Access code invalid", refused);
		}
		[Fact]
		public void MultiCompanyListsTheSetUpCompaniesAndSelectsTheOneClicked()
		{
			link.SqlCon.ExecuteNoReturn("DELETE FROM company_flags WHERE comp_code IN ('STA', 'STB'); DELETE FROM company WHERE comp_code IN ('STA', 'STB')");
			link.SqlCon.ExecuteNoReturn("INSERT INTO company (comp_code, name) VALUES ('STA', 'Start A'), ('STB', 'Start B'); "
				+ "INSERT INTO company_flags (comp_code, company_setup, membership_state, service_code) VALUES ('STA', true, 'live', 'X'), ('STB', true, 'demo', 'X')");
			// The other tests' companies are left out of the list while this one runs.
			link.SqlCon.ExecuteNoReturn("UPDATE company_flags SET company_setup = NULL WHERE company_setup AND comp_code NOT IN ('STA', 'STB')");
			try
			{
				TM.Admin.Forms.frmMultiCompany choice = new TM.Admin.Forms.frmMultiCompany(link, new SynchroniserStatus(link, false));
				choice.Show();
				Control tile = null;
				foreach (Control c in choice.Controls.Find("panCompanys", true)[0].Controls)
					if (c.Controls.Find("lblCompany", true)[0].Text == "Start B") tile = c;

				// A click on the tile, as the user makes it.
				typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tile, new object[] { EventArgs.Empty });

				Assert.True(choice.CompanySelected);
				Assert.Equal("STB", choice.CompanyCode);
			}
			finally
			{
				link.SqlCon.ExecuteNoReturn("DELETE FROM company_flags WHERE comp_code IN ('STA', 'STB'); DELETE FROM company WHERE comp_code IN ('STA', 'STB')");
				link.SqlCon.ExecuteNoReturn("UPDATE company_flags SET company_setup = true WHERE company_setup IS NULL");
			}
		}
		[Fact]
		public void SystemMenuOpensBehindItsGateWithoutTheWindowsServiceFields()
		{
			using (frmSystem menu = new frmSystem(link))
			{
				// Under Mono there is no Windows service to show or manage: those fields take "-".
				Assert.Equal("-", menu.Controls.Find("txtDbServiceStatus", true)[0].Text);
				Assert.False(menu.Controls.Find("btnRemoveDatabase", true)[0].Enabled);
			}
		}
	}
}
