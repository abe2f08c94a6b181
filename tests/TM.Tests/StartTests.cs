using System;
using System.Windows.Forms;
using TM.Settings;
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
			// As the splash does once connected.
			tmSettings.LoadFlags(link);
			link.SqlCon.ExecuteNoReturn("DELETE FROM login WHERE login_code = 'starttest'");
		}

		public void Dispose()
		{
			if (start.scheduler != null) start.scheduler.Stop();
			link.SqlCon.ExecuteNoReturn("DELETE FROM login WHERE login_code = 'starttest'");
			tmSession.ApplicationMode = AppMode.None;
		}

		/// <summary>Runs act on the first visible form of type T that a modal step shows.</summary>
		static void WhenShown<T>(Action<T> act) where T : Form
		{
			Timer timer = new Timer();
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
			new frmSplash(start, out ok);
			Assert.True(ok);
			Assert.Equal("rt_web_local", start.L.SqlCon.QueryString("SELECT current_database()"));
			Assert.NotNull(start.SyncState);

			bool setupLoginShown = false;
			WhenShown<TM.Synchroniser.Setup.frmSetupLogin>(f => { setupLoginShown = true; f.Close(); });
			// Closing the setup login cancels the setup, so the start goes no further.
			Assert.False(start.CheckLocalDbIsSetup());
			Assert.True(setupLoginShown);
		}

		void AddLogin()
		{
			link.SqlCon.ExecuteNoReturn("INSERT INTO login (login_code, pword, lk_mem_code, domain) VALUES ('starttest', 'secret', 0, 'ACME')");
		}

		[Fact]
		public void AdminLoginWithTheRightPasswordOpensTheMainWindow()
		{
			AddLogin();
			start.L = link;
			start.SyncState = new SynchroniserStatus(link, false);
			Form main = null;
			WhenShown<TM.Admin.frmLogin>(f =>
			{
				f.txtUser.Text = "starttest";
				f.txtPassword.Text = "secret";
				WhenShown<TM.Admin.frmMain>(m => { main = m; m.Close(); });
				f.btnLogin.PerformClick();
			});

			start.LoadAdminMode();

			Assert.IsType<TM.Admin.frmMain>(main);
			Assert.Same(main, link.MainForm);
			Assert.Equal("starttest", ClientSettings.UserName);
		}

		[Fact]
		public void AdminLoginWithAWrongPasswordIsRefused()
		{
			AddLogin();
			bool loggedIn = false;
			string user = null;
			string refused = null;
			WhenShown<TM.Admin.frmLogin>(f =>
			{
				f.txtUser.Text = "starttest";
				f.txtPassword.Text = "wrong";
				WhenShown<rrMessageBox>(box =>
				{
					refused = Answer(box);
					f.Close();
				});
				f.btnLogin.PerformClick();
			});

			new TM.Admin.frmLogin(link, ref loggedIn, ref user);

			Assert.False(loggedIn);
			Assert.Null(user);
			Assert.StartsWith("Your login could not be verified.", refused);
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

				Assert.Equal(new[] { "CardReaderForm", "VUDeviceForm" }, Array.ConvertAll(main.MdiChildren, f => f.GetType().Name));
			}
			finally
			{
				main.Close();
			}
		}

		static void Click(TM.Admin.frmMain main, params string[] path)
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
			start.L = link;
			start.SyncState = new SynchroniserStatus(link, false);
			Form menu = null;
			WhenShown<TM.SignIn.frmMenu>(m => { menu = m; m.Close(); });

			// The menu's close asks the synchroniser's ItemsToSync, whose first-commit SQL is T-SQL
			// ("with (NOLOCK)"): on PostgreSQL it throws there, after the menu has run.
			Assert.Throws<VelvoVex.SQL.rrSQLException>(() => start.LoadSignInMode());

			Assert.IsType<TM.SignIn.frmMenu>(menu);
			Assert.Same(menu, link.MainForm);
			Assert.Equal("SignIn", ClientSettings.UserName);
		}
	}
}
