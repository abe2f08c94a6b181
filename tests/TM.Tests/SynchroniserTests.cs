using System;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;
using TM.Stubs;
using TM.Synchroniser;
using VelvoVex;
using Xunit;

namespace TM.Tests
{
	[Collection("TM.Settings statics")]
	public class SynchroniserTests : IDisposable
	{
		readonly TGServer server = new TGServer();
		readonly Linkage link = LocalDb.Link();
		readonly Flags flags;

		public SynchroniserTests()
		{
			tmSettings.Tacho_WebService_URL = server.Url;
			tmSettings.ClientID = 7;
			tmCompany.Clear();
			tmCompany.CompanyCode = TGServer.CompanyCode;
			tmCompany.SoapUser = TGServer.SoapUser;
			tmCompany.SoapPassword = TGServer.SoapPassword;
			TMProxy.IctNoProxy = true;
			ws.ResetSessions();
			flags = new Flags(link.SqlCon);
			foreach (string name in new[] { Synchroniser.Synchroniser.SyncFailWarning, Synchroniser.Synchroniser.SyncFailDeny,
				Synchroniser.Synchroniser.SyncInterval, Synchroniser.Synchroniser.DynSyncInterval })
				flags.SaveFlag(name, "0");
		}

		public void Dispose()
		{
			server.Dispose();
			tmCompany.Clear();
			tmSession.ApplicationMode = AppMode.None;
		}

		// The run as the scheduler starts it: server checks, its log here and on the server, the
		// device lock, client commands, then the steps in one transaction. On PostgreSQL the run
		// stops at the company step (its SQL is T-SQL, "[Company]") and is logged as failed.
		[Fact]
		public void RunIsLoggedHereAndOnTheServerAndStopsAtTheFailingStep()
		{
			long lastLog = link.SqlCon.QueryInt64("SELECT coalesce(max(id), 0) FROM clientsynclog");
			SynchroniserStatus status = new SynchroniserStatus(link, true);
			Synchroniser.Synchroniser sync = new Synchroniser.Synchroniser(link.SqlCon, status);

			Assert.False(sync.RunSynchroniser(RunBy.Scheduler, null, true));

			Assert.Equal(new[] { "SyncLogCreate", "SelectTGClientCommandList" }, server.Calls.FindAll(c => c == "SyncLogCreate" || c == "SelectTGClientCommandList").ToArray());
			Assert.Contains("SelectSiteArrayCount", server.Calls);
			Assert.Contains("SelectCompany", server.Calls);
			Assert.StartsWith("SyncCompany.", sync.Log.ErrorLocation);
			Assert.Equal("Scheduler|All|false|" + TGServer.CompanyCode, link.SqlCon.QueryString(
				"SELECT eventtyperun || '|' || lastsynctype || '|' || result || '|' || companycode FROM clientsynclog WHERE id > " + lastLog + " ORDER BY id DESC LIMIT 1"));
			Assert.True(status.SyncOverdue);
			Assert.False(status.SyncRunning);
		}

		// A site deleted on the server goes from WMSiteDet here; a workshop of the same number stays.
		[Fact]
		public void SiteDeletedOnTheServerIsRemovedHereAndNothingElse()
		{
			link.SqlCon.ExecuteNoReturn("INSERT INTO site (comp_code, site_no, lk_site_no) VALUES ('ACME', 4601, 9461); " +
				"INSERT INTO wmsitedet (st_company_code, in_site_no, in_sitedet_lkno, by_deleted, bo_updated) VALUES ('ACME', 4601, 9461, 0, 0); " +
				"INSERT INTO wkworkshopdet (in_workshopdet_lkno) VALUES (9461)");
			server.Store.Keep(new WMSite { comp_code = TGServer.CompanyCode, site_no = 4601, Deleted = true });
			try
			{
				new Synchroniser.Sync.SyncSites(link.SqlCon, new SynchroniserLog(link.SqlCon, RunBy.Scheduler, SyncTypes.All, true), TGServer.CompanyCode, null).Synchronise(link.SqlCon);

				Assert.Equal(0, link.SqlCon.QueryInt32("SELECT count(*)::integer FROM wmsitedet WHERE in_sitedet_lkno = 9461"));
				Assert.Equal(1, link.SqlCon.QueryInt32("SELECT count(*)::integer FROM wkworkshopdet WHERE in_workshopdet_lkno = 9461"));
			}
			finally
			{
				link.SqlCon.ExecuteNoReturn("DELETE FROM site WHERE lk_site_no = 9461; DELETE FROM wmsitedet WHERE in_sitedet_lkno = 9461; DELETE FROM wkworkshopdet WHERE in_workshopdet_lkno = 9461");
			}
		}

		// Built for another company than the settings one, the vehicle sync asks for that company's
		// vehicles (its SQL fails on this schema, whose vehicle table has no lk_company).
		[Fact]
		public void VehicleSyncReadsTheCompanyItWasBuiltFor()
		{
			SynchroniserLog log = new SynchroniserLog(link.SqlCon, RunBy.Scheduler, SyncTypes.All, true);
			Assert.False(new Synchroniser.Sync.SyncVehicle(link.SqlCon, log, "P063", null).Synchronise(link.SqlCon));
			Assert.Contains("comp_code = 'P063'", Assert.IsType<VelvoVex.SQL.rrSQLException>(log.ErrorException).SQL);
		}

		// The sign-in run claims the device lock, then stops at a failing step: the lock is let go.
		[Fact]
		public void SignInRunThatFailsReleasesTheDeviceLock()
		{
			Utilities.IllegalExitRoutine(link.SqlCon, false);
			Synchroniser.Synchroniser sync = new Synchroniser.Synchroniser(link.SqlCon, new SynchroniserStatus(link, true));

			Assert.False(sync.RunSignInSynchroniser(RunBy.Scheduler, null));

			Assert.Equal(0, link.SqlCon.QueryInt32("SELECT count(*)::integer FROM devicelock WHERE remote1 <> 0"));
		}

		[Fact]
		public void SchedulerRunsASyncOnlyWhenItsIntervalHasPassedAndNoSyncSince()
		{
			flags.SaveFlag(Synchroniser.Synchroniser.SyncInterval, "900");
			// In OneWorld mode a sync is due one interval after the last one, items waiting or not.
			tmSession.ApplicationMode = AppMode.OneWorld;
			SynchroniserStatus status = new SynchroniserStatus(link, false);
			SynchroniserEvent due = new SynchroniserEvent(status);

			Assert.Equal(900, due.EventInterval);
			Assert.False(due.IsReady(DateTime.Now));
			Assert.True(due.IsReady(DateTime.Now.AddSeconds(901)));
		}

		[Fact]
		public void NeverSyncedIsOverdueAndRequiredWithTheDefaultHours()
		{
			SynchroniserStatus status = new SynchroniserStatus(link, false);

			Assert.Equal(24, status.SyncFailWarning);
			Assert.Equal(48, status.SyncFailDeny);
			Assert.Equal(600, status.SyncInterval);
			Assert.True(status.SyncOverdue);
			Assert.True(status.CheckSyncRequired());
		}

		[Fact]
		public void ServerTimingsOverrideTheLocalOnesAndAreKept()
		{
			flags.SaveFlag(Synchroniser.Synchroniser.SyncFailWarning, "12");
			flags.SaveFlag(tmSettings.FlagClientId, "7");
			server.Store.Keep(new WMRegistry { keyName = Synchroniser.Synchroniser.SyncFailDeny, serverName = "", regValue = "72" });
			SynchroniserStatus status = new SynchroniserStatus(link, true);
			Assert.Equal(12, status.SyncFailWarning);
			Assert.Equal(48, status.SyncFailDeny);

			tmCompany.LoadedCompanyInfo = true;
			status.RefershSettings();

			Assert.Equal(12, status.SyncFailWarning);
			Assert.Equal(72, status.SyncFailDeny);
			Assert.Equal("72", flags.GetFlag(Synchroniser.Synchroniser.SyncFailDeny));
		}
	}
}
