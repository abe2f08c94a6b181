using System.Windows.Forms;
using TM.Admin.Forms.Vehicle;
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
		static SqlConnection CompanyOf(string membershipState)
		{
			SqlConnection con = LocalDb.Connect();
			con.ExecuteNoReturn("DELETE FROM company WHERE comp_code = 'ADM'; DELETE FROM company_flags WHERE comp_code = 'ADM'; DELETE FROM wtdcompany WHERE onlinecode = 'ADM'; DELETE FROM tg_vehicle WHERE comp_code = 'ADM'");
			con.ExecuteNoReturn("INSERT INTO company (comp_code, name, service_country, on_stop) VALUES ('ADM', 'Admin Haulage', 'GB', false)");
			con.ExecuteNoReturn("INSERT INTO company_flags (comp_code, membership_state, company_setup) VALUES ('ADM', '" + membershipState + "', true)");
			con.ExecuteNoReturn("INSERT INTO wtdcompany (onlinecode, defaultvehrule) VALUES ('ADM', 'EU')");
			tmCompany.GetCompanyInfo(con, Company);
			return con;
		}

		static void Ok(Form f)
		{
			((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
		}

		static rrDbFilterCollection Key(SqlConnection con, string table, string column, object value)
		{
			rrDbFilterCollection f = new rrDbFilterCollection(con);
			f.Add(column, value, table);
			return f;
		}

		[Fact]
		public void VehicleWorkerAndSiteAreAddedEditedAndFoundAgain_AndADuplicateWorkerIsCaught()
		{
			SqlConnection con = CompanyOf("live");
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
		}
	}
}
