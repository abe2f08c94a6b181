/*
 * Drives the admin add/edit screens end to end against the local database. Each test resets
 * company ADM through CompanyOf, opens a vehicle, site, worker or user screen (directly or through
 * the main window's menu), sets fields on the screen's data object, presses OK and reads the saved
 * rows back. A shared timer answers message boxes, so each test starts it before any screen that
 * may raise one and stops it when done. The last test loads a demo company whose expiry has passed
 * and checks that fields and their bound controls come up read-only. The collection attribute runs
 * these tests one at a time with every other test in that collection.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using TM.Admin.Forms.Site;
using TM.Admin.Forms.Vehicle;
using TM.Admin.Forms.Worker;
using VelvoVex.Controls.MessageBox;
using TM.Objects;
using TM.Settings;
using TM.Stubs;
using VelvoVex;
using VelvoVex.Controls.Forms.Search;
using VelvoVex.Data;
using VelvoVex.SQL;
using Xunit;

namespace TM.Tests
{
	/// <summary>
	/// Part 018: the admin add/edit screens save through their data objects to PostgreSQL, and turn
	/// read-only while the company's membership has lapsed.
	/// </summary>
	[Collection("TM.Settings statics")]
	public class AdminFormsTests
	{
		/// <summary>
		/// The SQL strings in CompanyOf and the assertions spell 'ADM' out as well, so this
		/// constant and those strings must stay the same code.
		/// </summary>
		const string Company = "ADM";

		// A company of the given membership state, loaded as the program loads it.
		internal static SqlConnection CompanyOf(string membershipState, string demoExpiry = "NULL")
		{
			SqlConnection con = LocalDb.Connect();
			// Every table a test writes for ADM is emptied first, so each test starts from the
			// same rows whatever ran before it.
			con.ExecuteNoReturn("DELETE FROM company WHERE comp_code = 'ADM'; DELETE FROM company_flags WHERE comp_code = 'ADM'; DELETE FROM wtdcompany WHERE onlinecode = 'ADM'; DELETE FROM tg_vehicle WHERE comp_code = 'ADM'; DELETE FROM member WHERE comp_code = 'ADM'; DELETE FROM site WHERE comp_code = 'ADM'");
			con.ExecuteNoReturn("INSERT INTO company (comp_code, name, service_country, on_stop) VALUES ('ADM', 'Admin Haulage', 'GB', false)");
			// membershipState goes in quoted as a string, but demoExpiry is spliced in as a raw
			// SQL expression: the default gives NULL, and the lapsed test passes now() - interval
			// '1 day'.
			con.ExecuteNoReturn("INSERT INTO company_flags (comp_code, membership_state, demo_expiry, company_setup) VALUES ('ADM', '" + membershipState + "', " + demoExpiry + ", true)");
			con.ExecuteNoReturn("INSERT INTO wtdcompany (onlinecode, defaultvehrule, referenceperiod) VALUES ('ADM', 'EU', '182')");
			// The worker types the server allows: here a plain worker of the default service.
			con.ExecuteNoReturn("DELETE FROM worker_types; INSERT INTO worker_types VALUES (false, false, false, false, false, 'WTD', false, true, false)");
			// Runs after the inserts because it reads the company rows just written into the
			// shared settings that the screens consult.
			tmCompany.GetCompanyInfo(con, Company);
			return con;
		}

		/// <summary>
		/// Clicks the first control named btnOk found anywhere under the form; the indexer throws
		/// if the form has none.
		/// </summary>
		internal static void Ok(Form f)
		{
			((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
		}

		/// <summary>
		/// A one-column filter used both to open a screen on an existing record and to read a
		/// record back after a save.
		/// </summary>
		static rrDbFilterCollection Key(SqlConnection con, string table, string column, object value)
		{
			rrDbFilterCollection f = new rrDbFilterCollection(con);
			f.Add(column, value, table);
			return f;
		}

		// The message boxes the screens show, answered as a user would: OK (a new user's PIN), and
		// the duplicate worker warning ("Caution") is answered No.
		static readonly System.Collections.Generic.List<string> answered = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Created once for the class and left stopped; tests call Start and Stop around the
		/// screens that show boxes.
		/// </summary>
		static readonly Timer answering = Answering();

		/// <summary>
		/// A forms timer ticks only while a message loop runs, such as the one inside a modal
		/// message box, so it can answer a box the test code itself is blocked on.
		/// </summary>
		static Timer Answering()
		{
			Timer t = new Timer { Interval = 50 };
			t.Tick += (s, e) =>
			{
				// The return after one click answers at most one box per 50 ms tick; any further
				// box is taken on a later tick.
				foreach (Form f in Application.OpenForms)
					if (f is rrMessageBox && f.Visible)
					{
						// The titles are kept so a test can check which boxes appeared, for
						// example that "Caution" was shown.
						answered.Add(f.Text);
						((Button)f.Controls.Find(f.Text == "Caution" ? "btn02" : "btn01", true)[0]).PerformClick();
						return;
					}
			};
			return t;
		}

		/// <summary>
		/// The null filter opens the screen on a new, unsaved worker; the fixed name Ann Smith is
		/// what the duplicate check in the first test collides with.
		/// </summary>
		static frmWorker NewWorker(SqlConnection con)
		{
			frmWorker f = new frmWorker(con, null, null, false);
			f.Show();
			rrDataObjectEmployee w = (rrDataObjectEmployee)f.DataObject;
			w.fFirstName.Value = "Ann";
			w.fSurname.Value = "Smith";
			return f;
		}

		[Fact]
		public void VehicleWorkerAndSiteAreAddedEditedAndFoundAgain_AndADuplicateWorkerIsCaught()
		{
			SqlConnection con = CompanyOf("live");
			answered.Clear();
			answering.Start();
			frmVehicle fv = new frmVehicle(con, null, (rrDbFilterCollection)null, false);
			fv.Show();
			rrDataObjectVehicle v = (rrDataObjectVehicle)fv.DataObject;
			// Typed in lower case with a space; the read-back below uses key AB12CDE, so the save
			// is expected to store the code upper-cased without the space.
			v.fRegNo.Value = "ab12 cde";
			v.fDescription.Value = "Tractor";
			Ok(fv);
			Assert.Equal("Tractor", new rrDataObjectVehicle(con, Key(con, "tg_vehicle", "veh_code", "AB12CDE"), true).fDescription.Value.ToString());
			// Passing a key instead of null reopens the saved vehicle for editing rather than
			// starting a new one.
			fv = new frmVehicle(con, null, Key(con, "tg_vehicle", "veh_code", "AB12CDE"), false);
			fv.Show();
			((rrDataObjectVehicle)fv.DataObject).fDescription.Value = "Rigid";
			Ok(fv);
			Assert.Equal("Rigid", new rrDataObjectVehicle(con, Key(con, "tg_vehicle", "veh_code", "AB12CDE"), true).fDescription.Value.ToString());

			SiteForm fs = new SiteForm(con, null, null, false);
			fs.Show();
			((rrDataObjectSite)fs.DataObject).fName.Value = "Depot";
			Ok(fs);
			// The site's key is only known once OK has saved it, so it is read from the data
			// object after the click.
			object site = ((rrDataObjectSite)fs.DataObject).fLkSiteNo.Value;
			fs = new SiteForm(con, null, Key(con, "site", "lk_site_no", site), false);
			fs.Show();
			((rrDataObjectSite)fs.DataObject).fTown.Value = "Leeds";
			Ok(fs);
			rrDataObjectSite found = new rrDataObjectSite(con, Key(con, "site", "lk_site_no", site), true);
			// The company code was never set on the screen, so its presence here shows the save
			// fills it in from the loaded company.
			Assert.Equal("Depot Leeds " + Company, found.fName.Value + " " + found.fTown.Value + " " + found.fCompanyCode.Value);

			frmWorker fw = NewWorker(con);
			Ok(fw);
			object worker = ((rrDataObjectEmployee)fw.DataObject).fLkMemberCode.Value;
			fw = new frmWorker(con, null, Key(con, "member_worker", "lk_mem_code", worker), false);
			fw.Show();
			((rrDataObjectEmployee)fw.DataObject).fSurname.Value = "Smyth";
			Ok(fw);
			Assert.Equal("Smyth", new rrDataObjectEmployee(con, Key(con, "member_worker", "lk_mem_code", worker), true).fSurname.Value.ToString());

			// A second Ann Smyth: the duplicate check asks, and No keeps her out.
			fw = NewWorker(con);
			((rrDataObjectEmployee)fw.DataObject).fSurname.Value = "Smyth";
			Ok(fw);
			Assert.Contains("Caution", answered);
			// Write means the data object is still waiting to be saved: answering No left the
			// record unsaved and the screen open.
			Assert.Equal(rrDataObjectState.Write, fw.DataObject.State);
			// Stopped before the count so no timer tick fires while the final query runs.
			answering.Stop();
			// One row for Smyth means only the renamed first worker reached the member table.
			Assert.Equal(1L, con.QueryAsDataTable("SELECT count(*) FROM member WHERE comp_code = 'ADM' AND s_name = 'Smyth'").Rows[0][0]);
		}

		/// <summary>The main window of the loaded company, whose menu opens the record screens.</summary>
		static TM.Admin.frmMain Main()
		{
			Linkage link = LocalDb.Link();
			// As the splash loads them on the start's connection (an earlier test's may be closed).
			tmSettings.LoadFlags(link);
			TM.Admin.frmMain main = new TM.Admin.frmMain(link, new TM.Synchroniser.SynchroniserStatus(link, false));
			main.Show();
			return main;
		}

		static void Raise(Control c, string on, EventArgs e)
		{
			// The On methods of Control are protected, so reflection is the way to raise clicks
			// and mouse events without real input.
			typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
		}

		[Fact]
		public void VehiclesFindFindsASavedVehicleByItsRegistrationAndOpensItForEditing()
		{
			SqlConnection con = CompanyOf("live");
			answering.Start();
			frmVehicle fv = new frmVehicle(con, null, (rrDbFilterCollection)null, false);
			fv.Show();
			((rrDataObjectVehicle)fv.DataObject).fRegNo.Value = "ab12 cde";
			Ok(fv);
			// A second vehicle that "AB12" does not match, so the search has to filter rather than
			// list everything.
			con.ExecuteNoReturn("INSERT INTO tg_vehicle (comp_code, veh_code, reg_no) VALUES ('ADM', 'AA11AAA', 'AA11AAA')");
			TM.Admin.frmMain main = Main();
			try
			{
				// The registration typed in the search, and Ok on the one vehicle it lists.
				StartTests.WhenShown<rrSearch>(f =>
				{
					f.Controls.Find("txtValue", true)[0].Text = "AB12";
					((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
					// If OK did not close the dialog, closing it here keeps the menu click from
					// waiting on it.
					if (f.Visible) f.Close();
				});
				StartTests.Click(main, "Administration", "Vehicles", "Find");

				// The vehicle screen opened by the pick is expected to be the window's only MDI
				// child.
				rrDataObjectVehicle found = (rrDataObjectVehicle)((frmVehicle)main.MdiChildren[0]).DataObject;
				Assert.Equal("AB12CDE", found.fVehicleCode.Value.ToString());
				Assert.Equal(rrDataObjectState.Update, found.State);
				Assert.False(found.fDescription.ReadOnly);
			}
			finally
			{
				answering.Stop();
				main.Close();
			}
		}

		[Fact]
		public void TheSiteFormsAreaBoxListsAnAreaSavedThroughSiteAreasAndSavesThePickedOneWithTheSite()
		{
			SqlConnection con = CompanyOf("live");
			// Clearing earlier areas leaves North as the only row the drop-down can list.
			con.ExecuteNoReturn("DELETE FROM site_area WHERE comp_code = 'ADM'");
			answering.Start();
			TM.Admin.frmMain main = Main();
			try
			{
				StartTests.Click(main, "Administration", "Site areas", "New");
				SiteAreaForm fa = (SiteAreaForm)main.MdiChildren[0];
				((rrDataObjectSiteArea)fa.DataObject).fName.Value = "North";
				Ok(fa);
				StartTests.Click(main, "Administration", "Sites", "New");
				// ActiveMdiChild rather than index 0, because the area screen may still be among
				// the children.
				SiteForm fs = (SiteForm)main.ActiveMdiChild;
				((rrDataObjectSite)fs.DataObject).fName.Value = "Depot";

				// The area box's drop button lists the company's areas.
				Raise(fs.Controls.Find("lkArea", true)[0].Controls.Find("btnDrop", true)[0], "OnClick", EventArgs.Empty);
				Form list = null;
				foreach (Form f in Application.OpenForms)
					if (f is VelvoVex.Controls.LookupCtrl.frmLookupList && f.Visible) list = f;
				DataGrid grid = (DataGrid)list.Controls.Find("dgrLookup", true)[0];
				System.Data.DataTable areas = (System.Data.DataTable)grid.DataSource;
				Assert.Equal(new object[] { "North" }, Array.ConvertAll(areas.Select(), r => r["name"]));
				// The mouse over the area, and a click on it.
				System.Drawing.Rectangle cell = grid.GetCellBounds(0, 1);
				System.Drawing.Point over = new System.Drawing.Point(cell.X + 5, cell.Y + 5);
				// The real cursor is put over the cell as well as sending the synthetic events
				// below.
				Cursor.Position = grid.PointToScreen(over);
				Raise(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, over.X + 1, over.Y, 0));
				Raise(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, over.X, over.Y, 0));
				// A left button press over the row picks that area into the site's area box before
				// OK saves the site.
				Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, over.X, over.Y, 0));
				Ok(fs);

				// The site row's area column must hold the key of the area saved through the Site
				// areas screen.
				Assert.Equal(((rrDataObjectSiteArea)fa.DataObject).fLkRecId.Value.ToString(),
					con.QueryString("SELECT area_lk_rec_id::text FROM site WHERE comp_code = 'ADM' AND name = 'Depot'"));
			}
			finally
			{
				answering.Stop();
				main.Close();
			}
		}

		[Fact]
		public void UsersNewSavesAUserWithALogin()
		{
			SqlConnection con = CompanyOf("live");
			con.ExecuteNoReturn("DELETE FROM login_user; DELETE FROM worker_opts WHERE online_code = 'ADM'; DELETE FROM wtd_departments WHERE online_code = 'ADM'");
			// The single department and site give the choices the user screen's boxes are set to
			// below.
			con.ExecuteNoReturn("INSERT INTO wtd_departments (id, online_code, dept, lft, rgt) VALUES (5, 'ADM', 'Office', 1, 2); INSERT INTO site (comp_code, site_no, name) VALUES ('ADM', 7, 'Depot')");
			// The server that creates the user: the company's session with the stand-in.
			using (TGServer server = new TGServer())
			{
				// The server accepts the company's SOAP login, which the user screen uses to
				// create the login.
				server.Companies.Add(new TGServer.Company { Code = Company, SoapUser = Company, SoapPassword = TGServer.SoapPassword });
				// Saved as flags rows because Main reloads settings from the database, which would
				// otherwise overwrite settings set in memory.
				new Flags(con).SaveFlag(tmSettings.FlagWebServiceUrl, server.Url);
				new Flags(con).SaveFlag(tmSettings.FlagClientId, "7");
				tmCompany.SoapUser = Company;
				tmCompany.SoapPassword = TGServer.SoapPassword;
				TMProxy.IctNoProxy = true;
				// Sessions held from earlier tests are reset so this test's server and login are
				// the ones used.
				TM.Server.ws.ResetSessions();
				answering.Start();
				TM.Admin.frmMain main = Main();
				try
				{
					StartTests.Click(main, "Administration", "Users", "New");
					Form fu = main.ActiveMdiChild;
					rrDataObjectUser user = (rrDataObjectUser)((VelvoVex.Controls.Forms.frmAddEditObject_base)fu).DataObject;
					user.fFirstName.Value = "Una";
					user.fSurname.Value = "User";
					user.Login.fPassword.Value = user.Login.fConfirmPassword.Value = "secret1";
					// The site and department boxes' choices.
					user.fLkSiteNo.Value = con.QueryString("SELECT lk_site_no::text FROM site WHERE comp_code = 'ADM'");
					user.Login.WorkerOptions.fAccessRights.Value = con.QueryString("SELECT lk_id::text FROM wtd_departments WHERE online_code = 'ADM'");
					Ok(fu);

					Assert.Equal(rrDataObjectState.Update, user.State);
					System.Data.DataRow login = con.QueryAsDataTable("SELECT l.login_code, l.pword, l.domain FROM login l JOIN member m ON m.lk_mem_code = l.lk_mem_code WHERE m.comp_code = 'ADM' AND m.s_name = 'User'").Rows[0];
					// The login code equals the member code, the password is stored as typed, and
					// the domain is "web".
					Assert.Equal(new object[] { user.fMemberCode.Value.ToString(), "secret1", "web" }, login.ItemArray);
				}
				finally
				{
					answering.Stop();
					main.Close();
					// Removes the flags rows named there so later tests do not load this test's
					// server address and client id.
					con.ExecuteNoReturn("DELETE FROM flags WHERE name IN ('client_id', 'tacho_webservice_url')");
				}
			}
		}

		[Fact]
		public void UploadLogOpensOnItsEmptyFirstPage()
		{
			CompanyOf("live");
			TM.Admin.frmMain main = Main();
			try
			{
				StartTests.Click(main, "Administration", "Upload log");

				Form log = main.MdiChildren[0];
				// With no uploads the log still reports one page, and Next stays disabled.
				Assert.Equal("Page: 1 of 1", log.Controls.Find("lPage", true)[0].Text);
				Assert.False(log.Controls.Find("btnNext", true)[0].Enabled);
			}
			finally
			{
				main.Close();
			}
		}

		[Fact]
		public void ScreensAreReadOnlyOnceTheDemoMembershipHasLapsed()
		{
			// A demo membership whose expiry fell a day ago counts as lapsed.
			SqlConnection con = CompanyOf("demo", "now() - interval '1 day'");
			// Inserted directly, because the screens cannot save while the membership has lapsed.
			con.ExecuteNoReturn("INSERT INTO tg_vehicle (comp_code, veh_code, reg_no) VALUES ('ADM', 'AB12CDE', 'AB12CDE')");
			answering.Start();
			frmVehicle fv = new frmVehicle(con, null, Key(con, "tg_vehicle", "veh_code", "AB12CDE"), false);
			fv.Show();
			Assert.True(((rrDataObjectVehicle)fv.DataObject).fDescription.ReadOnly);
			// Both the data object's field and the control bound to it must be read-only.
			Assert.True(((VelvoVex.Controls.rrControl)fv.Controls.Find("txtDescription", true)[0]).ReadOnly);
			fv.Close();
			// Even a new, unsaved worker opens read-only.
			frmWorker fw = NewWorker(con);
			Assert.True(((rrDataObjectEmployee)fw.DataObject).fSurname.ReadOnly);
			answering.Stop();
		}
	}
}
