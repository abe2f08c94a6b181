/*
 * Tests the client's web-service layer against an in-process TGServer, which records each call it
 * serves. The constructor points the global settings and company credentials at that server and
 * clears any cached sessions, so each test starts without a session and registers a new one.
 * Dispose stops the server after each test.
 */
using System;
using System.Web.Services.Protocols;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;
using TM.Stubs;
using Xunit;

namespace TM.Tests
{
	/// <summary>
	/// xUnit does not run tests of the same collection in parallel, which matters because these
	/// tests set shared static settings.
	/// </summary>
	[Collection("TM.Settings statics")]
	public class ServerTests : IDisposable
	{
		readonly TGServer server = new TGServer();

		public ServerTests()
		{
			tmSettings.Tacho_WebService_URL = server.Url;
			tmSettings.ClientID = 7;
			tmCompany.CompanyCode = TGServer.CompanyCode;
			tmCompany.SoapUser = TGServer.SoapUser;
			tmCompany.SoapPassword = TGServer.SoapPassword;
			TMProxy.IctNoProxy = true;
			// Without this reset, a session from an earlier test would be reused and the expected
			// registration calls would not happen.
			ws.ResetSessions();
		}

		public void Dispose() { server.Dispose(); }

		[Fact]
		public void SessionRegistersAndProxyCallCarriesItsId()
		{
			ulong sid = ws.Main.SessionId;
			new TGAccess_S().SelectLogin(sid, "jo", "dom");

			Assert.NotEqual(0UL, sid);
			// Reading SessionId the first time makes three server calls (time, register, update)
			// before the proxy call itself, in this order.
			Assert.Equal(new[] { "GetWebServerTimeUTC", "SessionRegisterDetail", "SessionUpdateDetail", "SelectLogin" }, server.Calls.ToArray());
		}

		[Fact]
		public void SessionIdReadByTwoThreadsAtOnceRegistersOneSession()
		{
			ulong otherSid = 0;
			// The barrier releases both threads together, so both read SessionId at the same
			// moment; only one registration is expected.
			System.Threading.Barrier start = new System.Threading.Barrier(2);
			System.Threading.Thread other = new System.Threading.Thread(() => { start.SignalAndWait(); otherSid = ws.Main.SessionId; });
			other.Start();
			start.SignalAndWait();
			ulong sid = ws.Main.SessionId;
			other.Join();

			Assert.Equal(sid, otherSid);
			Assert.Single(server.Calls.FindAll(c => c == "SessionRegisterDetail"));
		}

		[Fact]
		public void FailedCallIsHandledByResettingTheSession()
		{
			ulong sid = ws.Main.SessionId;
			// sid + 1 is a session the server never registered, so the call fails with a
			// SoapException.
			Exception fault = Record.Exception(() => new TGAccess_S().SelectLogin(sid + 1, "jo", "dom"));
			string message;
			bool tryAgain;

			Assert.IsAssignableFrom<SoapException>(fault);
			// Handling the fault registers a new session, which gives a different id and a second
			// registration call.
			Assert.True(ws.Main.HandleException(fault, true, out message, out tryAgain));
			Assert.Equal("Automatically reconnected to server", message);
			Assert.NotEqual(sid, ws.Main.SessionId);
			Assert.Equal(2, server.Calls.FindAll(c => c == "SessionRegisterDetail").Count);
		}

		[Fact]
		public void TheConnectionTestReachesTheServerEachTimeItRuns()
		{
			// Running the test three times checks that it reaches the server each time rather than
			// only on the first run.
			for (int i = 0; i < 3; i++)
			{
				string message;
				int code;
				Assert.True(WebServerInfo.TestMonoWebConnection(out message, out code), message);
				Assert.Equal(200, code);
			}
		}

		[Fact]
		public void VersionChecksCompareTheServersVersionsWithTheApp()
		{
			// App 2.3 against minimum 2.4.0 counts as older; against required 2.3 it does not, so
			// an equal version passes.
			VelvoVex.ClientSettings.AppVersion = new Version(2, 3);
			server.MinimumVersion = "2.4.0";
			server.RequiredVersion = "2.3";

			Assert.True(WebServerInfo.IsOlderThanMinimumVersion());
			Assert.False(WebServerInfo.IsOlderThanRequiredVersion());
		}

		[Fact]
		public void AmendedRecordIsSelectedAgainByKeyListCountAndIdList()
		{
			var s = new TGAccess_S();
			ulong sid = ws.Sync.SessionId;
			TGVehicle kept = s.InsertAmendVehicle2(sid, new TGVehicle { veh_code = "AB12CDE", comp_code = TGServer.CompanyCode });

			Assert.True(kept.veh_rtid > 0);
			Assert.Equal(kept.veh_rtid, s.SelectVehicle(sid, "AB12CDE").veh_rtid);
			Assert.Null(s.SelectVehicle(sid, "ZZ99ZZZ"));
			// NullDate as the since date counts every vehicle of the company: here, the one just
			// inserted.
			Assert.Equal(1, s.SelectVehicleArrayCount(sid, wsData.NullDate, 0));
			Assert.Equal(new[] { "AB12CDE" }, s.SelectVehicleCodeArray(sid, 0, 10));
			// Selecting by the record's own last_update returns none, so a record whose update
			// time equals the given date is left out.
			Assert.Equal(0, s.SelectVehicleArray(sid, kept.last_update, 0, 0, 10).count);
		}

		[Fact]
		public void SubscriptionIsUnpaidUntilTheServerSetsAMember()
		{
			var s = new TGAccess_S();
			Assert.Equal("non_member", s.SelectSubscription(ws.Sync.SessionId, TGServer.CompanyCode, "TM", wsData.NullDate).membership_status);

			server.SetMember(TGServer.CompanyCode);
			Assert.Equal("live", s.SelectSubscription(ws.Sync.SessionId, TGServer.CompanyCode, "TM", wsData.NullDate).membership_status);
		}

		[Fact]
		public void RemoteDownloadRequestIsPolledLockedAndItsApdusAnswered()
		{
			// The queued request carries one command payload, which the polled action must return
			// unchanged.
			int requestId = server.QueueDownloadRequest(new TGRemoteDownloadRequest { compCode = TGServer.CompanyCode, vehCode = "AB12CDE" }, new byte[] { 0x00, 0xA4, 0x02, 0x0C });
			var rd = new TGAccess4RemoteDownload();
			TGRemoteDownloadCompanyCard card = rd.RegisterCompanyCardOnline(ws.RemoteD.SessionId, ws.RemoteD.Hash, new TGRemoteDownloadCompanyCard { compCode = TGServer.CompanyCode, iccSerialNumber = "1234" }).companyCard;
			TGRemoteDownload polled = rd.PollNewDownloadRequest(ws.RemoteD.SessionId, ws.RemoteD.Hash, card, 1);

			Assert.Equal(requestId, polled.request.recId);
			Assert.True(rd.RequestLockOnRequest(ws.RemoteD.SessionId, ws.RemoteD.Hash, requestId, card.recId));
			// A second lock on a request that is already locked is refused.
			Assert.False(rd.RequestLockOnRequest(ws.RemoteD.SessionId, ws.RemoteD.Hash, requestId, card.recId));
			TGRemoteDownloadAction apdu = rd.PollDownloadRequestAction(ws.RemoteD.SessionId, ws.RemoteD.Hash, requestId, 1);
			Assert.Equal(new byte[] { 0x00, 0xA4, 0x02, 0x0C }, apdu.payload);
			// Sending the reply to the server marks the request Completed and stores it, as the
			// two asserts below check.
			rd.SubmitDownloadRequestAction(ws.RemoteD.SessionId, ws.RemoteD.Hash, apdu, new TGRemoteDownloadAction { requestRecId = requestId, actionTo = TGRemoteDownloadActionTo.Server, payload = new byte[] { 0x90, 0x00 } });

			Assert.Equal(TGRemoteDownloadStatus.Completed, rd.PollDownloadRequestAction(ws.RemoteD.SessionId, ws.RemoteD.Hash, requestId, 1).requestState);
			Assert.Contains(server.Store.Records<TGRemoteDownloadAction>(), a => a.actionTo == TGRemoteDownloadActionTo.Server && a.payload.Length == 2);
		}
	}
}
