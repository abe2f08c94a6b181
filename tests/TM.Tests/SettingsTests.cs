/*
 * Seeds the local database with two flags and a company TST and its company flags, then reads them
 * through the static tmSettings and tmCompany and checks what they return. The rows are deleted
 * before the inserts and again in finally, so the database is left with no TST rows or test flag
 * values.
 */
using TM.Settings;
using VelvoVex;
using Xunit;

namespace TM.Tests
{
	/// <summary>
	/// Sharing this collection with other tests that set the same statics keeps xUnit from running
	/// them in parallel.
	/// </summary>
	[Collection("TM.Settings statics")]
	public class SettingsTests
	{
		[Fact]
		public void SettingsReadFlagsAndCompanyAndANonMemberIsOnStop()
		{
			Linkage L = new Linkage(false);
			Assert.True(L.SqlCon.Connect("rt_web", "", "127.0.0.1", "rt_web_local", 30));
			try
			{
				// Clearing first lets the inserts start from no TST rows even if an earlier run
				// never reached its finally.
				L.SqlCon.ExecuteNoReturn("DELETE FROM flags WHERE name IN ('client_id', 'tacho_webservice_url'); DELETE FROM company WHERE comp_code = 'TST'; DELETE FROM company_flags WHERE comp_code = 'TST'");
				L.SqlCon.ExecuteNoReturn("INSERT INTO flags (users, name, value) VALUES ('*', 'client_id', '42'), ('*', 'tacho_webservice_url', 'http://127.0.0.1:8080')");
				L.SqlCon.ExecuteNoReturn("INSERT INTO company (comp_code, name, service_country, on_stop) VALUES ('TST', 'Test Haulage', 'GB', false)");
				L.SqlCon.ExecuteNoReturn("INSERT INTO company_flags (comp_code, membership_state, service_code, company_setup, soap_user) VALUES ('TST', 'cancelled', 'TM', true, 'tst-soap')");

				tmSettings.LoadFlags(L);
				tmCompany.Load(L.SqlCon, "TST");

				Assert.Equal(42, tmSettings.ClientID);
				Assert.Equal("http://127.0.0.1:8080", tmSettings.Tacho_WebService_URL);
				Assert.Equal("Test Haulage", tmCompany.CompanyName);
				Assert.Equal("tst-soap", tmCompany.SoapUser);
				Assert.Equal("TM", tmSettings.ServiceCode);
				// With on_stop false but membership_state 'cancelled', the company still counts as
				// a non-member.
				Assert.Equal(OnStopStates.Non_Member, tmSettings.CheckCompanyOnStop());
			}
			finally
			{
				L.SqlCon.ExecuteNoReturn("DELETE FROM flags WHERE name IN ('client_id', 'tacho_webservice_url'); DELETE FROM company WHERE comp_code = 'TST'; DELETE FROM company_flags WHERE comp_code = 'TST'");
				L.SqlCon.Close();
			}
		}
	}
}
