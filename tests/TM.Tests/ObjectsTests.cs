/*
 * Round-trip tests against a live database connection. Each test writes its own rows, checks both
 * the raw stored bytes and what the image and data objects rebuild or parse from them, and deletes
 * its rows by record id or company code in a finally block. Several tests change static settings
 * such as company code, user name or service URL. They reset only some of those values, so later
 * tests in the same process may see the rest.
 */
using System;
using System.Linq;
using TM.Objects.Tacho;
using TM.Objects.Tacho.EmployMap;
using VelvoVex;
using VelvoVex.SQL;
using Xunit;
using T = TM.Tests.TachoParserTests;

namespace TM.Tests
{
	/// <summary>
	/// Part 019: tacho images stored in the local database (encrypted at rest) and read back, the
	/// employment map of a driver card, analogue chart images; PostgreSQL with the project's schema.
	/// </summary>
	public class ObjectsTests
	{
		/// <summary>
		/// Reads the raw file_data and encrypted flag for one record straight from tg_card_img,
		/// bypassing the image classes, so the tests see exactly what was written. The assert fails
		/// the test if no row matches.
		/// </summary>
		static byte[] StoredBytes(SqlConnection con, long recId, out bool encrypted)
		{
			rrDbDataReader dr = con.Query("SELECT file_data, encrypted FROM tg_card_img WHERE lk_rec_id = " + recId);
			Assert.True(dr.Read());
			byte[] data = (byte[])dr.GetValue(0);
			encrypted = dr.GetBoolean(1);
			dr.Close();
			return data;
		}

		[Fact]
		public void DriverCardImageIsStoredEncryptedReadBackAndParsed_AndGivesItsEmploymentMap()
		{
			Linkage l = DatabaseTests.Connect();
			try
			{
				// A driver card image built by the parser test helpers for the single day T.Day,
				// which the card reports as its read day.
				byte[] file = T.DriverCardFiles(false, T.Day);
				DriverCardImage image = DriverCardImage.CreateFromImage(l.SqlCon, file, null, TachoDataSources.card_reader, "test reader");
				Assert.Equal(T.Day, image.ReadFromSource);
				Assert.True(image.SaveToLocalDb());
				try
				{
					bool encrypted;
					byte[] stored = StoredBytes(l.SqlCon, image.LkRecordId, out encrypted);
					// Checks that the row holds encrypted bytes: they differ from the input and
					// decrypt back to it exactly.
					Assert.True(encrypted);
					Assert.NotEqual(file, stored);
					Assert.Equal(file, new Encryptor().DecryptByteArray(stored));

					// Rebuilt from the stored bytes as read from the row. The card number can only
					// parse if the object decrypts them first.
					DriverCardImage back = new DriverCardImage(l.SqlCon, image.LkRecordId, 0, DateTime.Now, "esm", stored, true, 0, TachoTypes.driver,
						"2.3.3", TachoDataSources.card_reader, 0, T.Day, "test reader", null, null, 0);
					Assert.Equal("DF00000012345600", back.DriverCardData.Identification.CardIdentification.CardNumber.Val);

					// The employment map is built after this default is set. From this one-day
					// card it must give T.Day as both an employed day and the first day.
					TM.Settings.tmCompany.DefaultEmploymentMap = "all";
					CardEmployMap map = CardEmployMap.CreateFromCardImage(l.SqlCon, back);
					Assert.True(map.IsEmployed(T.Day));
					Assert.Equal(T.Day, map.FirstDay);
				}
				finally { l.SqlCon.ExecuteNoReturn("DELETE FROM tg_card_img WHERE lk_rec_id = " + image.LkRecordId); }
			}
			finally { l.SqlCon.Close(); }
		}

		[Fact]
		public void VehicleUnitImageIsStoredEncryptedReadBackAndParsed()
		{
			// Three Gen1 transfers, each starting with 0x76 and an ID byte and ending in 128 zero
			// bytes. The overview carries 388 zero bytes where VU.Read expects the certificates it
			// drops from the overview's Data.
			var overview = T.Cat(T.B(0x76, 0x01), T.Z(388), T.Str("WDB9634031L000001", 17), T.Vri("AB12CDE"), T.U32(T.Day), T.U32(T.Day), T.U32(T.Day), T.B(0x10),
				T.U32(T.Day), T.B(1, 0x0D), T.Str("DF00000012345600", 16), T.Name("FIRMA"), T.B(0), T.B(0), T.Z(128));
			var activity = T.Cat(T.B(0x76, 0x02), T.U32(T.Day), T.Z(3), T.U16(1), T.IwRecord(false), T.U16(1), T.U16(0x1800 | 60), T.B(0), T.U16(0), T.Z(128));
			var technical = T.Cat(T.B(0x76, 0x05), T.VuIdent(false), T.Z(20), T.B(0), T.Z(128));
			byte[] file = T.Cat(overview, activity, technical);
			Linkage l = DatabaseTests.Connect();
			try
			{
				// the download's file path is its source name, stored as it is
				string source = @"C:\Downloads\AB12CDE.ddd";
				// The source name is kept exactly as given; the query further down compares
				// data_source_name with it.
				VehicleUnitImage image = VehicleUnitImage.CreateFromImage(l.SqlCon, file, TachoDataSources.Download, source, null);
				Assert.Equal(T.Day, image.ReadFromSource);
				// a Gen2 download's days come inside its VuTrepActivities too: its day is the read time
				var g2 = T.Cat(T.B(0x76, 0x21), T.Arr(0x04, 0), T.Arr(0x0F, 0), T.Arr(0x0A, 0), T.Arr(0x0B, 14, T.Cat(T.B(1), T.Str("AB12CDE", 13))), T.Arr(0x03, 0),
					T.Arr(0x13, 0), T.Arr(0x02, 0), T.Arr(0x14, 0), T.Arr(0x10, 0), T.Arr(0x11, 0), T.Arr(0x08, 0),
					T.B(0x76, 0x22), T.Arr(0x06, 4, T.U32(T.Day)), T.Arr(0x05, 0), T.Arr(0x0D, 0), T.Arr(0x01, 0), T.Arr(0x1C, 0), T.Arr(0x16, 0), T.Arr(0x09, 0), T.Arr(0x08, 0),
					T.B(0x76, 0x25), T.Arr(0x19, 126, T.VuIdent(true)), T.Arr(0x20, 0), T.Arr(0x21, 0), T.Arr(0x0C, 0), T.Arr(0x0E, 0), T.Arr(0x17, 0), T.Arr(0x1F, 0), T.Arr(0x08, 0));
				// A Gen2 download, with parts 0x76 0x21, 0x22 and 0x25, holds its day inside the
				// activities part. That day must likewise become ReadFromSource.
				Assert.Equal(T.Day, VehicleUnitImage.CreateFromImage(l.SqlCon, g2, TachoDataSources.Download, source, null).ReadFromSource);
				Assert.True(image.SaveToLocalDb());
				try
				{
					Assert.Equal(source, l.SqlCon.QueryString("SELECT data_source_name FROM tg_card_img WHERE lk_rec_id = " + image.LkRecordId));
					bool encrypted;
					byte[] stored = StoredBytes(l.SqlCon, image.LkRecordId, out encrypted);
					Assert.True(encrypted);
					Assert.NotEqual(file, stored);

					// Built from the encrypted stored bytes, yet FileData must equal the original
					// file, so the bytes are decrypted when the object is built.
					VehicleUnitImage back = new VehicleUnitImage(l.SqlCon, image.LkRecordId, 0, DateTime.Now, "esm", stored, true, image.SerialNo, TachoTypes.vehicle,
						"2.3.3", TachoDataSources.Download, 0, T.Day, source, null, null, 0);
					Assert.Equal(file, back.FileData);
					// Parsing the restored bytes again must yield the overview's VIN, which shows
					// that the round trip kept the transfer layout intact.
					VehicleUnitImage parsed = VehicleUnitImage.CreateFromImage(l.SqlCon, back.FileData, back.DataSource, back.DataSourceName, null);
					Assert.Equal("WDB9634031L000001", parsed.G1TrepOverview.VehicleIdentificationNumber);
				}
				finally { l.SqlCon.ExecuteNoReturn("DELETE FROM tg_card_img WHERE lk_rec_id = " + image.LkRecordId); }
			}
			finally { l.SqlCon.Close(); }
		}

		// A department added after a sibling that has sub departments goes after the sibling's
		// whole subtree, and its parent widens around it.
		[Fact]
		public void DepartmentAddedAfterASiblingWithSubDepartmentsGoesAfterItsSubtree()
		{
			Linkage l = DatabaseTests.Connect();
			// Code and letter select the department rows; both are cleared in finally.
			TM.Settings.tmCompany.CompanyCode = "P019";
			TM.Settings.tmCompany.CompanyLetter = "Q";
			try
			{
				// Nested-set rows: Company 1-6 contains A 2-5, which contains A1 3-4.
				l.SqlCon.ExecuteNoReturn("INSERT INTO wtd_departments (lk_id, online_code, comp_letter, dept, lk_parent, lft, rgt) VALUES " +
					"(91901, 'P019', 'Q', 'Company', NULL, 1, 6), (91902, 'P019', 'Q', 'A', '91901', 2, 5), (91903, 'P019', 'Q', 'A1', '91902', 3, 4)");
				var dept = new TM.Objects.Department.rrDataObjectDepartment(l.SqlCon, null, false);
				dept.f_Department.Value = "B";
				dept.f_LK_Parent.Value = 91901;
				Assert.True(dept.DbCommit());
				// B takes lft 6, Company's old rgt, and rgt 7. Company's rgt grows by 2, from 6 to
				// 8. A and A1 end before 6, so they keep their values.
				Assert.Equal("Company 1-8, A 2-5, A1 3-4, B 6-7", l.SqlCon.QueryString(
					"SELECT string_agg(dept || ' ' || lft || '-' || rgt, ', ' ORDER BY lft) FROM wtd_departments WHERE online_code = 'P019'"));
			}
			finally
			{
				// Deleting by online_code also removes the row that DbCommit inserted for B.
				l.SqlCon.ExecuteNoReturn("DELETE FROM wtd_departments WHERE online_code = 'P019'");
				TM.Settings.tmCompany.CompanyCode = TM.Settings.tmCompany.CompanyLetter = string.Empty;
				l.SqlCon.Close();
			}
		}

		// 018 frmVisit offers Delete only for a visit that has not yet taken place; a past one says why not.
		[Fact]
		public void OnlyAVisitNotYetTakenPlaceCanBeDeleted()
		{
			Linkage l = DatabaseTests.Connect();
			try
			{
				var visit = new TM.Objects.Visitors.rrDataObjectVisitMaster(l.SqlCon, null, false);
				string msg;
				// A visit dated tomorrow can be deleted. One dated yesterday cannot, and msg must
				// give a reason.
				visit.Visit.f_VisitDate.Value = DateTime.Today.AddDays(1);
				Assert.True(visit.CanDeleteVisit(out msg));
				visit.Visit.f_VisitDate.Value = DateTime.Today.AddDays(-1);
				Assert.False(visit.CanDeleteVisit(out msg));
				Assert.NotEqual(string.Empty, msg);
			}
			finally { l.SqlCon.Close(); }
		}

		/// <summary>
		/// Sets the current user before creating the chart from a blank 8x8 TIFF. The store filter
		/// later matches charts by this user.
		/// </summary>
		static AnalogueImage Scan(SqlConnection con, string user)
		{
			ClientSettings.UserName = user;
			var ms = new System.IO.MemoryStream();
			new System.Drawing.Bitmap(8, 8).Save(ms, System.Drawing.Imaging.ImageFormat.Tiff);
			AnalogueImage chart = AnalogueImage.CreateFromScanner(con, false, ms.ToArray(), "tiff", "2.3.3", TachoDataSources.scanner, "test scanner");
			Assert.True(chart.SaveToLocalDb());
			return chart;
		}

		[Fact]
		public void AnalogueChartIsStoredLockedAndListedByTheStoresFilter()
		{
			Linkage l = DatabaseTests.Connect();
			// Stub server with one company and one user, whose full name the store must show for
			// that user's charts.
			var server = new TM.Stubs.TGServer();     // the server gives the scanners' full names
			server.Companies.Add(new TM.Stubs.TGServer.Company { Code = "P019", SoapUser = "P019", SoapPassword = TM.Stubs.TGServer.SoapPassword });
			server.Users.Add(new TM.Stubs.TGServer.User { Login = "p019 scanner", CompanyCode = "P019", FirstName = "Pat", Surname = "Scanner" });
			TM.Settings.tmSettings.Tacho_WebService_URL = server.Url;
			TM.Settings.tmCompany.CompanyCode = TM.Settings.tmCompany.SoapUser = "P019";
			TM.Settings.tmCompany.SoapPassword = TM.Stubs.TGServer.SoapPassword;
			TM.Settings.TMProxy.IctNoProxy = true;
			TM.Settings.tmSettings.ClientID = 7;
			TM.Server.ws.ResetSessions();
			try
			{
				AnalogueImage mine = Scan(l.SqlCon, "p019 scanner");
				AnalogueImage other = Scan(l.SqlCon, "p019 other");
				// Once taken, the lock blocks a fresh load of the same record from taking it too;
				// the lock is released after the store checks.
				Assert.True(mine.GetLock());
				Assert.False(AnalogueImage.CreateFromDatabase(l.SqlCon, mine.LkRecordId).GetLock());

				// Scan last set the user to "p019 other", so it is set back before the user filter
				// is used.
				ClientSettings.UserName = "p019 scanner";
				var mineOnly = new AnalogueImageStore(l.SqlCon, 1, 50, AnalogueImageStoreFilter.ScannedByUser);
				Assert.Equal(new[] { mine.LkRecordId }, mineOnly.Cast<AnalogueImageRecord>().Select(r => r.LkRecordId));
				Assert.Equal("Pat Scanner", mineOnly.Cast<AnalogueImageRecord>().Single().ScannedByName);
				var all = new AnalogueImageStore(l.SqlCon, 1, 50, AnalogueImageStoreFilter.All);
				// With no filter both charts are listed, the first-scanned one first.
				Assert.Equal(new[] { mine.LkRecordId, other.LkRecordId }, all.Cast<AnalogueImageRecord>().Select(r => r.LkRecordId));
				mine.ReleaseLock();
			}
			finally
			{
				// Cleanup by company code removes both scanned charts.
				l.SqlCon.ExecuteNoReturn("DELETE FROM at_chart_img WHERE comp_code = 'P019'");
				TM.Settings.tmCompany.CompanyCode = string.Empty;
				server.Dispose();
				l.SqlCon.Close();
			}
		}
	}
}
