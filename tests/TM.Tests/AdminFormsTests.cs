using System.Windows.Forms;
using TM.Admin.Forms.Site;
using TM.Admin.Forms.Vehicle;
using TM.Admin.Forms.Worker;
using VelvoVex.Controls.MessageBox;
using TM.Objects;
using TM.Settings;
using VelvoVex;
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
		const string Company = "ADM";

		// A company of the given membership state, loaded as the program loads it.
		static SqlConnection CompanyOf(string membershipState, string demoExpiry = "NULL")
		{
			SqlConnection con = LocalDb.Connect();
			con.ExecuteNoReturn("DELETE FROM company WHERE comp_code = 'ADM'; DELETE FROM company_flags WHERE comp_code = 'ADM'; DELETE FROM wtdcompany WHERE onlinecode = 'ADM'; DELETE FROM tg_vehicle WHERE comp_code = 'ADM'; DELETE FROM member WHERE comp_code = 'ADM'; DELETE FROM site WHERE comp_code = 'ADM'");
			con.ExecuteNoReturn("INSERT INTO company (comp_code, name, service_country, on_stop) VALUES ('ADM', 'Admin Haulage', 'GB', false)");
			con.ExecuteNoReturn("INSERT INTO company_flags (comp_code, membership_state, demo_expiry, company_setup) VALUES ('ADM', '" + membershipState + "', " + demoExpiry + ", true)");
			con.ExecuteNoReturn("INSERT INTO wtdcompany (onlinecode, defaultvehrule, referenceperiod) VALUES ('ADM', 'EU', '182')");
			// The worker types the server allows: here a plain worker of the default service.
			con.ExecuteNoReturn("DELETE FROM worker_types; INSERT INTO worker_types VALUES (false, false, false, false, false, 'WTD', false, true, false)");
			tmCompany.GetCompanyInfo(con, Company);
			return con;
		}

		internal static void Ok(Form f)
		{
			((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
		}

		static rrDbFilterCollection Key(SqlConnection con, string table, string column, object value)
		{
			rrDbFilterCollection f = new rrDbFilterCollection(con);
			f.Add(column, value, table);
			return f;
		}

		// The message boxes the screens show, answered as a user would: the lookups the local data
		// dictionary does not describe are reported ("Lookup Setup Error", OK), and the duplicate
		// worker warning ("Caution") is answered No.
		static readonly System.Collections.Generic.List<string> answered = new System.Collections.Generic.List<string>();
		internal static readonly Timer answering = Answering();

		static Timer Answering()
		{
			Timer t = new Timer { Interval = 50 };
			t.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
					if (f is rrMessageBox && f.Visible)
					{
						answered.Add(f.Text);
						((Button)f.Controls.Find(f.Text == "Caution" ? "btn02" : "btn01", true)[0]).PerformClick();
						return;
					}
			};
			return t;
		}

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
			v.fRegNo.Value = "ab12 cde";
			v.fDescription.Value = "Tractor";
			Ok(fv);
			Assert.Equal("Tractor", new rrDataObjectVehicle(con, Key(con, "tg_vehicle", "veh_code", "AB12CDE"), true).fDescription.Value.ToString());
			fv = new frmVehicle(con, null, Key(con, "tg_vehicle", "veh_code", "AB12CDE"), false);
			fv.Show();
			((rrDataObjectVehicle)fv.DataObject).fDescription.Value = "Rigid";
			Ok(fv);
			Assert.Equal("Rigid", new rrDataObjectVehicle(con, Key(con, "tg_vehicle", "veh_code", "AB12CDE"), true).fDescription.Value.ToString());

			SiteForm fs = new SiteForm(con, null, null, false);
			fs.Show();
			((rrDataObjectSite)fs.DataObject).fName.Value = "Depot";
			Ok(fs);
			object site = ((rrDataObjectSite)fs.DataObject).fLkSiteNo.Value;
			fs = new SiteForm(con, null, Key(con, "site", "lk_site_no", site), false);
			fs.Show();
			((rrDataObjectSite)fs.DataObject).fTown.Value = "Leeds";
			Ok(fs);
			rrDataObjectSite found = new rrDataObjectSite(con, Key(con, "site", "lk_site_no", site), true);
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
			Assert.Equal(rrDataObjectState.Write, fw.DataObject.State);
			answering.Stop();
			Assert.Equal(1L, con.QueryAsDataTable("SELECT count(*) FROM member WHERE comp_code = 'ADM' AND s_name = 'Smyth'").Rows[0][0]);
		}

		[Fact]
		public void ScreensAreReadOnlyOnceTheDemoMembershipHasLapsed()
		{
			SqlConnection con = CompanyOf("demo", "now() - interval '1 day'");
			con.ExecuteNoReturn("INSERT INTO tg_vehicle (comp_code, veh_code, reg_no) VALUES ('ADM', 'AB12CDE', 'AB12CDE')");
			answering.Start();
			frmVehicle fv = new frmVehicle(con, null, Key(con, "tg_vehicle", "veh_code", "AB12CDE"), false);
			fv.Show();
			Assert.True(((rrDataObjectVehicle)fv.DataObject).fDescription.ReadOnly);
			Assert.True(((VelvoVex.Controls.rrControl)fv.Controls.Find("txtDescription", true)[0]).ReadOnly);
			fv.Close();
			frmWorker fw = NewWorker(con);
			Assert.True(((rrDataObjectEmployee)fw.DataObject).fSurname.ReadOnly);
			answering.Stop();
		}
	}
}
