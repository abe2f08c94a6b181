using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TM.Admin.Forms;
using TM.Server;
using TM.Server.WebService4;
using TM.Stubs;
using TM.Synchroniser;
using TM.Synchroniser.Setup;
using TM.Settings;
using VelvoVex;
using VelvoVex.Controls.MessageBox;
using Xunit;

namespace TM.Tests
{
	/// <summary>011's own jobs: first-run setup, company choice, the system menu, internet settings, install and upgrade.</summary>
	[Collection("TM.Settings statics")]
	public class SetupTests : IDisposable
	{
		readonly StartUp start = new StartUp();
		readonly Linkage link = LocalDb.Link();

		public SetupTests()
		{
			ClientSettings.Database = StartUp.dbName;
			ClientSettings.sDBAUser = StartUp.dbaUserName;
			ClientSettings.sDBAPass = StartUp.dbaPassword;
			ClientSettings.AppName = StartUp.appName;
			ClientSettings.AppVersion = StartUp.version;
			DropCompany();
		}

		static readonly System.Collections.Generic.List<Timer> timers = new System.Collections.Generic.List<Timer>();

		public void Dispose()
		{
			timers.ForEach(t => t.Stop());
			DropCompany();
			link.SqlCon.ExecuteNoReturn("UPDATE flags SET value = 'false' WHERE name = 'multi_company'; DELETE FROM flags WHERE name IN ('client_id', 'tacho_webservice_url')");
			tmSettings.ClientID = 0;
			tmCompany.Clear();
		}

		void DropCompany()
		{
			link.SqlCon.ExecuteNoReturn("DELETE FROM company WHERE comp_code = 'P016'; DELETE FROM company_flags WHERE comp_code = 'P016'");
			link.SqlCon.ExecuteNoReturn("DELETE FROM tg_vehicle WHERE comp_code = 'P016'; DELETE FROM wtdcompany WHERE onlinecode = 'P016'; DELETE FROM wtd_worker WHERE lk_mem_code IN (SELECT lk_mem_code FROM member WHERE comp_code = 'P016'); DELETE FROM member WHERE comp_code = 'P016'; "
				+ "DELETE FROM tg_card_img WHERE comp_code = 'P016'; DELETE FROM tg_card_issue WHERE card_no = '" + TachoTests.CardNo + "'; DELETE FROM tg_card_comp WHERE comp_code = 'P016'; DELETE FROM tg_card WHERE card_no = '" + TachoTests.CardNo + "'; "
				+ "DELETE FROM site_region WHERE comp_code = 'P016'; DELETE FROM tg_market_sector WHERE comp_code = 'P016'; DELETE FROM tg_customer_contract WHERE comp_code = 'P016'");
		}

		void AddCompany()
		{
			link.SqlCon.ExecuteNoReturn("INSERT INTO company (comp_code, name) VALUES ('P016', ' P016 Haulage')");
			link.SqlCon.ExecuteNoReturn("INSERT INTO company_flags (comp_code, company_setup, membership_state, service_code) VALUES ('P016', true, 'live', 'TM')");
		}

		/// <summary>Runs act on the first visible form of type T (that which picks) that a modal step shows.</summary>
		static void Shown<T>(Action<T> act, Func<T, bool> which = null) where T : Form
		{
			Timer timer = new Timer { Interval = 100 };
			timers.Add(timer);
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is T && f.Visible && (which == null || which((T)f)))
					{
						timer.Stop();
						act((T)f);
						return;
					}
			};
			timer.Start();
		}

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static void Click(object form, string button)
		{
			Field<Button>(form, button).PerformClick();
		}

		/// <summary>Reads the message box's text and presses its first button (the box refuses any other close).</summary>
		static string Answer(rrMessageBox box)
		{
			string text = box.Controls.Find("txtMessage", true)[0].Text;
			((Button)box.Controls.Find("btn01", true)[0]).PerformClick();
			return text;
		}

		/// <summary>The server stand-in with company code's user, whose login is the company's SOAP user; the program's setting points at it.</summary>
		TGServer Server(params string[] codes)
		{
			TGServer server = new TGServer();
			foreach (string code in codes)
			{
				server.Companies.Add(new TGServer.Company { Code = code, SoapUser = code.ToLower(), SoapPassword = TGServer.SoapPassword });
				server.Users.Add(new TGServer.User { Login = code.ToLower(), Password = TGServer.SoapPassword, CompanyCode = code, Domain = code });
				server.Store.Keep(new WMCompany { comp_code = code, name = code + " Haulage" });
			}
			link.SqlCon.ExecuteNoReturn("DELETE FROM flags WHERE name IN ('client_id', 'tacho_webservice_url')");
			new Flags(link.SqlCon).SaveFlag(tmSettings.FlagWebServiceUrl, server.Url);
			tmSettings.LoadFlags(link);
			tmCompany.Clear();      // no company is loaded before the first run's setup
			TMProxy.IctNoProxy = true;
			ws.ResetSessions();
			start.L = link;
			start.SyncState = new SynchroniserStatus(link, true);
			return server;
		}

		/// <summary>The setup login, answered with code's user.</summary>
		static void LogIn(string code)
		{
			Shown<frmSetupLogin>(f =>
			{
				Field<TextBox>(f, "txtPassword").Text = code.ToLower();   // labelled "Your User ID"
				Field<TextBox>(f, "txtCode").Text = TGServer.SoapPassword;
				Click(f, "btLogin");
			});
		}

		// The splash runs these checks once the client is set up. RunSyncRequiredCheck is left out: a
		// new client must sync first, and the sync's company step is T-SQL (README); the membership
		// refresh's own query is T-SQL too, so the membership stays as the setup brought it.
		bool OnStopCheck(out bool onStopShown)
		{
			bool shown = false;
			Shown<frmOnStop>(f => { shown = true; Click(f, "btnExit"); });
			start.RunRefreshMembershipState();
			bool ok = start.RunOnStopCheck();
			onStopShown = shown;
			return ok;
		}

		[Fact]
		public void FirstRunSetsUpTheClientAndANonMemberStopsAtOnStopWhileAMemberGoesOnToTheModeChoice()
		{
			using (TGServer server = Server("P016"))
			{
				LogIn("P016");
				Assert.True(start.CheckLocalDbIsSetup());
				Assert.True(tmSettings.IsClientSetup(link));
				Assert.Equal("P016 Haulage", link.SqlCon.QueryString("SELECT name FROM company WHERE comp_code = 'P016'"));
				Assert.Equal("non_member", tmCompany.MembershipState);
				bool onStopShown;
				Assert.False(OnStopCheck(out onStopShown));
				Assert.True(onStopShown);

				DropCompany();
				link.SqlCon.ExecuteNoReturn("DELETE FROM flags WHERE name = 'client_id'");
				tmSettings.ClientID = 0;
				server.SetMember("P016");
				LogIn("P016");
				Assert.True(start.CheckLocalDbIsSetup());
				Assert.True(OnStopCheck(out onStopShown));
				Assert.False(onStopShown);
			}
		}

		/// <summary>
		/// The main window on a company that the first run's setup (SetupClient) brought from the
		/// server as a paying member: it has no working-time settings (no wtdcompany row).
		/// </summary>
		TM.Admin.frmMain MainWindowOfANewMember(TGServer server)
		{
			server.SetMember("P016");
			LogIn("P016");
			Assert.True(start.CheckLocalDbIsSetup());
			// The worker types the server allows (a sync's data, which stops at its company step):
			// a plain worker and a mobile driver under EU rules.
			link.SqlCon.ExecuteNoReturn("DELETE FROM worker_types; INSERT INTO worker_types VALUES (false, false, false, false, false, 'WTD', false, true, false), (false, false, true, false, false, 'WTD', true, true, false)");
			TM.Admin.frmMain main = new TM.Admin.frmMain(link, start.SyncState);
			main.Show();
			return main;
		}

		int Count(string sql)
		{
			return link.SqlCon.QueryInt32("SELECT count(*)::integer FROM " + sql);
		}

		/// <summary>The company gives a new worker no reference period: the user picks one (17 or 26 weeks) before saving.</summary>
		static void ReferencePeriod(Form worker)
		{
			Field<Control>(worker, "tmRPWeeks").GetType().GetProperty("Value").SetValue(Field<Control>(worker, "tmRPWeeks"), 26);
		}

		[Fact]
		public void ANewMemberAddsAVehicleAndAWorkerFromTheMainMenu()
		{
			using (TGServer server = Server("P016"))
			{
				TM.Admin.frmMain main = MainWindowOfANewMember(server);
				try
				{
					StartTests.Click(main, "Administration", "Vehicles", "New");
					Form vehicle = main.ActiveMdiChild;
					((TM.Objects.rrDataObjectVehicle)((TM.Admin.Forms.Vehicle.frmVehicle)vehicle).DataObject).fRegNo.Value = "P016 VAN";
					AdminFormsTests.Ok(vehicle);
					StartTests.Click(main, "Administration", "New worker");
					TM.Objects.rrDataObjectEmployee worker = (TM.Objects.rrDataObjectEmployee)((TM.Admin.Forms.Worker.frmWorker)main.ActiveMdiChild).DataObject;
					worker.fFirstName.Value = "Ann";
					worker.fSurname.Value = "P016";
					ReferencePeriod(main.ActiveMdiChild);
					AdminFormsTests.Ok(main.ActiveMdiChild);
				}
				finally
				{
					main.Close();
				}
				Assert.Equal(1, Count("tg_vehicle WHERE comp_code = 'P016' AND reg_no = 'P016VAN'"));
				Assert.Equal(1, Count("member WHERE comp_code = 'P016' AND c_name = 'Ann' AND s_name = 'P016'"));
			}
		}

		[Fact]
		public void TheClientListShowsTheClientTheSetupRegisteredWithTheServer()
		{
			using (TGServer server = Server("P016"))
			{
				TM.Admin.frmMain main = MainWindowOfANewMember(server);
				Language.LanguageOn = true;      // as the program's start has it
				try
				{
					StartTests.Click(main, "Administration", "Client list");
					Form list = main.ActiveMdiChild;
					DataGrid grid = (DataGrid)list.Controls.Find("dgClientList", true)[0];
					Click(list, "Refresh");      // lists it again, as the form's opening did

					Assert.Equal(1, grid.VisibleRowCount);
					Assert.Equal(tmSettings.ClientID.ToString(), grid[0, 0].ToString());
					Assert.Equal(Environment.MachineName, grid[0, 10].ToString());     // PC Name
					Assert.Equal("1", Field<Label>(list, "lblCount").Text);
					Assert.Equal("Client Name", grid.TableStyles[0].GridColumnStyles[0].HeaderText);
					Assert.Equal("A list of all current Zenvavia.NET clients", Field<Label>(list, "lblCaption").Text);
				}
				finally
				{
					Language.LanguageOn = false;
					main.Close();
				}
			}
		}

		[Fact]
		public void ANewMembersCompanySettingsGiveANewVehicleTheirRuleAndRefuseAPeriodOtherThan17Or26Weeks()
		{
			using (TGServer server = Server("P016"))
			{
				TM.Admin.frmMain main = MainWindowOfANewMember(server);
				// The lists in the language the splash sets; the form's message boxes, read and closed.
				Language.IntialiseLanguage(link);
				System.Collections.Generic.List<string> boxes = new System.Collections.Generic.List<string>();
				Shown<Form>(f => { boxes.Add(Field<string>(f, "msgbox_text")); f.Close(); }, f => f.GetType().Name == "MessageBoxForm");
				try
				{
					StartTests.Click(main, "Administration", "Company settings");
					Form settings = main.ActiveMdiChild;
					Field<NumericUpDown>(settings, "numDayHours").Value = 17;
					Field<ComboBox>(settings, "DefaultVehicleRule_ComboBox").SelectedValue = "EU Rule";
					Field<ComboBox>(settings, "DefaultEmployMap_ComboBox").SelectedValue = "last_day";
					Click(settings, "btnOK");
					Assert.Empty(boxes);
					Assert.Equal(1, Count("wtdcompany WHERE onlinecode = 'P016' AND referenceperiod = 119 AND defaultvehrule = 'EU Rule' AND defaultemploymap = 'last_day'"));

					StartTests.Click(main, "Administration", "Vehicles", "New");
					Assert.Equal("EU Rule", ((TM.Objects.rrDataObjectVehicle)((TM.Admin.Forms.Vehicle.frmVehicle)main.ActiveMdiChild).DataObject).fVehRule.Value.ToString());

					// Opened again on the stored settings: 16 weeks is refused, and nothing is saved.
					StartTests.Click(main, "Administration", "Company settings");
					settings = main.ActiveMdiChild;
					Assert.Equal("EU Rule", Field<ComboBox>(settings, "DefaultVehicleRule_ComboBox").SelectedValue);
					Field<NumericUpDown>(settings, "numDayHours").Value = 16;
					Click(settings, "btnOK");
					Assert.Equal(new[] { "Days for reference period has to be set at 14 or 26 days.!" }, boxes);
					Assert.Equal(1, Count("wtdcompany WHERE onlinecode = 'P016' AND referenceperiod = 119"));
				}
				finally
				{
					main.Close();
				}
			}
		}

		[Fact]
		public void ANewMemberSavesASiteRegionAMarketSectorAndACustomerContractFromTheMainMenu()
		{
			using (TGServer server = Server("P016"))
			{
				TM.Admin.frmMain main = MainWindowOfANewMember(server);
				try
				{
					foreach (string screen in new[] { "Site regions", "Market sectors", "Customer contracts" })
					{
						StartTests.Click(main, "Administration", screen, "New");
						((VelvoVex.Controls.Forms.frmAddEditObject_base)main.ActiveMdiChild).DataObject.Fields["name"].Value = "P016 " + screen;
						AdminFormsTests.Ok(main.ActiveMdiChild);
					}
				}
				finally
				{
					main.Close();
				}
				Assert.Equal(1, Count("site_region WHERE comp_code = 'P016' AND name = 'P016 Site regions'"));
				Assert.Equal(1, Count("tg_market_sector WHERE comp_code = 'P016' AND name = 'P016 Market sectors'"));
				Assert.Equal(1, Count("tg_customer_contract WHERE comp_code = 'P016' AND name = 'P016 Customer contracts'"));
			}
		}

		[Fact]
		public void ANewMembersCardReaderMakesTheCardsNewDriverAndStoresTheCardForThem()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tm-card-reader-" + Guid.NewGuid().ToString("N"))).FullName;
			File.WriteAllBytes(Path.Combine(folder, "card.ddd"), TachoTests.Gen1CardFile());
			Environment.SetEnvironmentVariable("TM_CARD_READER", folder);
			using (TGServer server = Server("P016"))
			{
				TM.Admin.frmMain main = MainWindowOfANewMember(server);
				try
				{
					// The card's driver is not in the database: Associate Driver asks, and its
					// Create button opens the worker form filled from the card, saved with a
					// reference period. The new driver has no site, department or employee type:
					// the status check shows what is due, and the employment map its error box
					// (the image is stored all the same); each is closed.
					Shown<TM.Tacho.Digital.AssociateDriver>(f =>
					{
						Shown<TM.Admin.Forms.Worker.frmWorker>(w => { ReferencePeriod(w); AdminFormsTests.Ok(w); if (w.Visible) Click(w, "btnCancel"); }, w => w.Modal);
						Shown<TM.Admin.Forms.Worker.frmSelectWorker>(s => s.Close());   // not opened by Create
						Click(f, "m_btnCreateDriver");
						if (f.Visible) f.Close();       // not made: the test fails below rather than wait
						Shown<TM.Tacho.Digital.DriverStatusCheck>(s => { s.Close(); Shown<VelvoVex.Controls.MessageBox.rrErrorBox>(b => b.Close()); });
					});
					StartTests.Click(main, "Tachograph", "Card reader");
					for (DateTime end = DateTime.Now.AddSeconds(60); Count("tg_card_img WHERE comp_code = 'P016'") == 0 && DateTime.Now < end; System.Threading.Thread.Sleep(50))
						Application.DoEvents();
				}
				finally
				{
					main.Close();
					Environment.SetEnvironmentVariable("TM_CARD_READER", null);
					Directory.Delete(folder, true);
				}
				// The card image, by its card issue and the card's link to the company's new driver.
				Assert.Equal(1, Count("tg_card_img i JOIN tg_card_issue c ON c.lk_rrid = i.lk_rrid JOIN tg_card_comp cc ON cc.card_no = c.card_no AND cc.comp_code = i.comp_code "
					+ "JOIN member m ON m.lk_mem_code = cc.lk_mem_code WHERE i.comp_code = 'P016' AND m.c_name = 'HANS' AND m.s_name = 'MUSTER'"));
			}
		}

		[Fact]
		public void MultiCompanyListsSelectsRemovesAndSetsUpAnotherCompany()
		{
			using (TGServer server = Server("P016S"))
			{
				AddCompany();
				link.SqlCon.ExecuteNoReturn("INSERT INTO company (comp_code, name) VALUES ('P016R', ' P016 Removed'); INSERT INTO company_flags (comp_code, company_setup, membership_state, service_code) VALUES ('P016R', true, 'live', 'TM')");
				string said = null;
				Shown<frmMultiCompany>(f =>
				{
					Shown<rrMessageBox>(box => said = Answer(box));        // "Are you sure …?" Yes
					Click(Tile(f, "P016R"), "btnRemove");
					LogIn("P016S");
					Click(f, "btnSetupComp");
					Tile(f, "P016S").GetType().GetMethod("CompanyControl_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Tile(f, "P016S"), new object[] { null, EventArgs.Empty });
				});
				// The other tests' companies stay out of the list while it runs.
				link.SqlCon.ExecuteNoReturn("UPDATE company_flags SET company_setup = NULL WHERE company_setup AND comp_code NOT LIKE 'P016%'");
				frmMultiCompany multi;
				try
				{
					multi = new frmMultiCompany(link, start.SyncState);
					Assert.NotNull(Tile(multi, "P016"));
					multi.ShowDialog();
				}
				finally
				{
					link.SqlCon.ExecuteNoReturn("UPDATE company_flags SET company_setup = true WHERE company_setup IS NULL");
				}

				Assert.StartsWith("Are you sure", said);
				Assert.Equal(0, link.SqlCon.QueryInt32("SELECT count(*)::integer FROM company WHERE comp_code = 'P016R'"));
				Assert.True(multi.CompanySelected);
				Assert.Equal("P016S", multi.CompanyCode);
			}
			link.SqlCon.ExecuteNoReturn("SELECT sys_reset_company_config('P016S'); SELECT sys_reset_company_config('P016R')");
		}

		static CompanyControl Tile(frmMultiCompany f, string code)
		{
			foreach (Control c in Field<Panel>(f, "panCompanys").Controls)
				if (Field<string>(c, "compCode") == code)
					return (CompanyControl)c;
			return null;
		}

		static Linkage Dba(string database)
		{
			Linkage l = new Linkage(false);
			Assert.True(l.SqlCon.Connect("rr_dba", string.Empty, "127.0.0.1", database, 30));
			return l;
		}

		// The installer works on the database the settings name: here one of the test's own, so
		// rt_web_local stays as the other tests expect it.
		[Fact]
		public void InstallOnAnEmptyDatabaseAndAnUpgradeScriptNewerThanTheFlag()
		{
			Linkage postgres = Dba("postgres");
			postgres.SqlCon.ExecuteNoReturn("DROP DATABASE IF EXISTS rt_web_p016");
			ClientSettings.Server = "127.0.0.1";
			ClientSettings.Database = "rt_web_p016";
			// The scripts are read from db/ beside the program that runs, here the test runner.
			string db = Directory.CreateDirectory(Path.Combine(Application.StartupPath, "db")).FullName;
			string install = Path.Combine(db, "rt_web_local_install_00_003_015.sql.encyrpted");
			string upgrade = Path.Combine(db, "rt_web_upgrade_00_003_024.sql.encyrpted");
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(StartUp).Assembly.Location), "db", Path.GetFileName(install)), install, true);
			try
			{
				Assert.True(new DatabaseInstaller().RunInstaller());     // the script the build made from db/schema.sql

				Linkage installed = Dba("rt_web_p016");
				Flags flags = new Flags(installed.SqlCon);
				Assert.Equal("00.003.015", flags.GetFlag("dbversion"));
				Assert.Equal(0, installed.SqlCon.QueryInt32("SELECT count(*)::integer FROM company"));
				Assert.True(installed.SqlCon.QueryInt32("SELECT count(*)::integer FROM information_schema.role_table_grants WHERE grantee = 'rt_web'") > 0);

				// An upgrade script of the code's own list, newer than the database's flag.
				flags.UpdateFlag("db_structure_version", "00.003.023");
				string sql = Path.GetTempFileName();
				File.WriteAllText(sql, "UPDATE flags SET value = '00.003.024' WHERE name IN ('dbversion', 'db_structure_version'); --GO\n");
				VelvoVex.FileEncryptor.FileSigner signer = new VelvoVex.FileEncryptor.FileSigner();
				signer.AddSignature(sql, signer.CreateSignatureValue(sql, "rt_web_local", "00.003.015", "test", "upgrade"));
				new VelvoVex.FileEncryptor.FileEncryption().Encrypt(sql, upgrade);

				Assert.True(new DatabaseUpgrader(installed.SqlCon).RunUpgrade());
				Assert.Equal("00.003.024", flags.GetFlag("db_structure_version"));
				installed.SqlCon.Close();
			}
			finally
			{
				ClientSettings.Database = StartUp.dbName;
				File.Delete(upgrade);
				File.Delete(install);
				postgres.SqlCon.ExecuteNoReturn("DROP DATABASE IF EXISTS rt_web_p016 WITH (FORCE)");   // the program's pooled connections
				postgres.SqlCon.Close();
			}
		}

		[Fact]
		public void LanguageOptionsSaveTheLanguageTheStartReadsBack()
		{
			ClientSettings.RegKeyProductName = StartUp.RegKeyProductName;
			Shown<frmLanguageOptions>(f =>
			{
				Field<ListBox>(f, "lstLanguages").SelectedItem = "DEU";
				((Button)f.Controls[1]).PerformClick();
			});
			try
			{
				new frmLanguageOptions().ShowDialog();
				Assert.Equal("DEU", RegistrySettings.GetValue("Language"));     // as StartUp.LoadLanguageOptions reads it
			}
			finally
			{
				RegistrySettings.SetValue("Language", string.Empty);
				Language.SetLanguage(string.Empty);
			}
		}

		[Fact]
		public void SystemMenuRefusesAWrongAccessCode()
		{
			string refused = null;
			Shown<frmSystemCode>(f =>
			{
				Field<Control>(f, "txtCode").Text = "wrong!";
				Shown<rrMessageBox>(box => refused = Answer(box));
				Click(f, "btnOk");
				f.Close();
			});

			Assert.False(start.LoadStatupOptions(new[] { "-sys" }));
			Assert.Equal("Access code invalid", refused);
			Assert.Null(start.L.MainForm);      // the system menu becomes the main form once opened
		}

		[Fact]
		public void SystemMenuResetsAndBacksUpTheCompanyDatabase()
		{
			AddCompany();
			Environment.SetEnvironmentVariable("PGHOST", "127.0.0.1");   // pg_dump reaches the server as the README's setup trusts it
			Linkage own = LocalDb.Link();                                   // the backup closes the menu's connection
			frmSystem menu = new frmSystem(own);
			menu.Show();
			Assert.Equal("P016", Field<Control>(menu, "ddbCompCode").GetType().GetProperty("Value").GetValue(Field<Control>(menu, "ddbCompCode")));

			string said = null;
			Shown<rrMessageBox>(box => said = Answer(box));
			Click(menu, "btnReset");
			Assert.Equal("The company database has been reset.", said);
			Assert.Equal(0, link.SqlCon.QueryInt32("SELECT count(*)::integer FROM company_flags WHERE comp_code = 'P016'"));

			AddCompany();
			Click(menu, "btnRefresh");
			// pg_dump needs no password here and has ended when the code writes one to it: the
			// backup goes on to its end.
			said = null;
			Shown<rrMessageBox>(box => said = Answer(box));
			Click(menu, "btnBackupCompDb");
			Assert.StartsWith("Backup Complete", said);
			string file = said.Substring(said.LastIndexOf('\n') + 1).Trim();
			try
			{
				string dump = System.Text.Encoding.UTF8.GetString(new VelvoVex.FileEncryptor.FileEncryption().DecryptFile(file).ToArray());
				Assert.Contains("P016 Haulage", dump);

				// The backup closed the menu's connection: the buttons that need it are off, and a refresh reads nothing.
				Assert.False(Field<Button>(menu, "btnReset").Enabled);
				Click(menu, "btnRefresh");
				Assert.False(Field<Button>(menu, "btnSetLastSync").Enabled);
				Assert.True(Field<Button>(menu, "btnBackupCompDb").Enabled);
			}
			finally
			{
				File.Delete(file);
				menu.Close();
			}
		}

		[Fact]
		public void InternetSettingsAreSavedAndReadBack()
		{
			Shown<InternetSettingsForm>(f =>
			{
				Field<RadioButton>(f, "RadioButtonIctProxy").Checked = true;
				Field<TextBox>(f, "TextBoxServer").Text = "proxy.p016";
				Field<TextBox>(f, "TextBoxServerPort").Text = "3128";
				Field<NumericUpDown>(f, "NumericWebServiceTimeOut").Value = 45;
				Click(f, "ButtonSave");
			});
			try
			{
				Assert.False(start.LoadStatupOptions(new[] { "-i" }));

				TMProxy.IctProxyServer = null;
				tmSettings.LoadInternetConnectionFlags(link.SqlCon);
				Assert.Equal("proxy.p016:3128", TMProxy.IctProxyServer);
				Assert.False(TMProxy.IctNoProxy);
				Assert.Equal(45000, TMProxy.IctWebServiceTimeOut);
			}
			finally
			{
				link.SqlCon.ExecuteNoReturn("DELETE FROM flags WHERE name LIKE 'ict%' AND name NOT IN ('ict_proxy_server', 'ict_proxy_user', 'ict_proxy_password'); UPDATE flags SET value = '' WHERE name LIKE 'ict%'");
				TMProxy.LoadProxyConfiguration(link.SqlCon);
				TMProxy.IctNoProxy = true;
			}
		}
	}
}
