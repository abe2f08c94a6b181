/*
 * Drives the VU tools' screens end to end against a database. Setup inserts a site, department,
 * member, worker and card registration for the test company and sets the static company settings.
 * Each screen test starts a VUDeviceListener, loads its form as an MDI child of a throwaway main
 * form and clicks each file row's upload item. It then counts the imported rows in tg_card_img and
 * checks where the files went. Cleanup runs before and after, so a failed run's leftovers do not
 * change the counts. Two smaller tests check VUDeviceFile's activity-day count and the date read
 * from a download name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TM.Settings;
using Valnenix.digiDevice;
using VelvoVex;
using VelvoVex.SQL;
using Xunit;
using Zenvavia.VUTools;
using T = TM.Tests.TachoParserTests;

namespace TM.Tests
{
	/// <summary>
	/// Part 013: a download key's and a Valnenix device's files listed, imported and archived through
	/// the VU tools' screens; PostgreSQL with the project's schema, the device stand-in.
	/// </summary>
	public class VUToolsTests
	{
		/// <summary>
		/// Every inserted row, and the queries in ImportedCards and Cleanup, filter on this code;
		/// it must match the 'P013' literals in the SQL.
		/// </summary>
		const string Company = "P013";

		// The driver of T.DriverCardFiles' card (HANS MUSTER, born 17 May 1980), at a site and in a
		// department of the test company, the card registered to the company.
		static Linkage Setup()
		{
			Linkage l = DatabaseTests.Connect();
			// Clears rows from an earlier run whose finally block never ran, so the inserts do not
			// collide on the 9013 keys.
			Cleanup(l.SqlCon);
			// The member's names and date of birth are the ones DriverCardFiles writes on the
			// card. The registered card number is the first 14 of the card's 16 characters.
			l.SqlCon.ExecuteNoReturn("INSERT INTO site (lk_site_no, site_no, name, comp_code) VALUES (9013, 13, 'VU site', 'P013');" +
				"INSERT INTO wtd_departments (lk_id, dept, comp_letter) VALUES (9013, 'VU dept', 'P');" +
				"INSERT INTO member (lk_mem_code, mem_code, c_name, s_name, dob, lk_site_no, comp_code) VALUES (9013, 13, 'HANS', 'MUSTER', '1980-05-17', 9013, 'P013');" +
				"INSERT INTO wtd_worker (lk_mem_code, employee_type, wtd_dept, assessment_pass, prohibited) VALUES (9013, '', 9013, false, false);" +
				"INSERT INTO tg_card_comp (card_no, comp_code, lk_mem_code) VALUES ('DF000000123456', 'P013', 9013)");
			// Static settings, shared by every test in the process; LoadFlags runs after the
			// company code is set.
			tmCompany.CompanyCode = Company;
			tmCompany.MembershipState = "live";
			tmSettings.LoadFlags(l);
			return l;
		}

		static void Cleanup(SqlConnection con)
		{
			con.ExecuteNoReturn("DELETE FROM site WHERE lk_site_no = 9013; DELETE FROM wtd_departments WHERE lk_id = 9013; DELETE FROM member WHERE lk_mem_code = 9013;" +
				"DELETE FROM wtd_worker WHERE lk_mem_code = 9013; DELETE FROM tg_card_comp WHERE comp_code = 'P013'; DELETE FROM tg_card_img WHERE comp_code = 'P013'");
		}

		static long ImportedCards(SqlConnection con, string source)
		{
			// SqlValue turns the source name into an SQL literal.
			return con.QueryInt64("SELECT count(*) FROM tg_card_img WHERE comp_code = 'P013' AND data_source_name = " + SqlFunc.SqlValue(source));
		}

		static IEnumerable<Control> All(Control c)
		{
			// Depth-first: each control, then all of its descendants.
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
		}

		// What the upload menu item of a file's row does.
		static void Upload(VUFileControl row)
		{
			// Runs the same handler a user's click on the row's menu item would.
			row.ContextMenuStrip.Items["uploadFileToolStripMenuItem"].PerformClick();
		}

		[Fact]
		public void DownloadKeyFilesAreListedImportedAndArchived()
		{
			// A VDO download key: the only drive Mono lists here is the root.
			Assert.False(Directory.Exists("/KEY"));
			string archive = Path.Combine(Path.GetTempPath(), "p013-archive-" + Guid.NewGuid().ToString("N"));
			Linkage l = Setup();
			VUDeviceListener listener = new VUDeviceListener();
			try
			{
				Directory.CreateDirectory("/KEY/OUT");
				Directory.CreateDirectory("/KEY/IN");
				// Two downloads of one card with the same last activity day: the same archive name.
				File.WriteAllBytes("/KEY/IN/C_20200106_0900_MUSTER.DDD", T.DriverCardFiles(false, T.Day));
				// A second download of the same card, whose archived copy gets the "_1" suffix.
				File.WriteAllBytes("/KEY/IN/C_20200110_0900_MUSTER.DDD", T.DriverCardFiles(false, T.Day.AddDays(4)));
				tmSettings.SetVUDevice(l.SqlCon, true, true, archive);

				// The program starts the listener before its screens use it.
				listener.Start();
				Assert.True(listener.VUTool.CheckVUDeviceConnected());
				Assert.Equal(VUDeviceType.VDODownloadKey, listener.VUTool.DeviceType);
				using (Form main = new Form { IsMdiContainer = true })
				{
					main.Show();
					// The form is found among the MDI children instead of being returned.
					VUDeviceForm.LoadDigiForm(l, listener, main);
					VUDeviceForm form = main.MdiChildren.OfType<VUDeviceForm>().Single();
					VUFileControl[] rows = All(form).OfType<VUFileControl>().ToArray();
					Assert.Equal(2, rows.Length);
					foreach (VUFileControl row in rows)
						Upload(row);
					form.Close();
				}
				// Both files are counted under the device type's name as data source.
				Assert.Equal(2, ImportedCards(l.SqlCon, VUDeviceType.VDODownloadKey.ToString()));
				Assert.Equal(new[] { "DC_20200106_HANS MUSTER.v1b", "DC_20200106_HANS MUSTER_1.v1b" }, Directory.GetFiles(archive).Select(Path.GetFileName).OrderBy(n => n));
				// Uploading moves each file out of IN.
				Assert.Empty(Directory.GetFiles("/KEY/IN"));
			}
			finally
			{
				// Stop runs before the folders are deleted. The database rows are cleared before
				// the connection closes.
				listener.Stop();
				Directory.Delete("/KEY", true);
				if (Directory.Exists(archive)) Directory.Delete(archive, true);
				Cleanup(l.SqlCon);
				l.SqlCon.Close();
			}
		}

		[Fact]
		public void ValnenixDeviceFilesAreDownloadedImportedAndArchivedOnTheDevice()
		{
			string folder = Path.Combine(Path.GetTempPath(), "p013-digivu-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			File.WriteAllBytes(Path.Combine(folder, "MUSTER.DDD"), T.DriverCardFiles(false, T.Day));
			Linkage l = Setup();
			// A device connected to a folder that already holds one card download.
			Device device = DeviceManager.Devices.Connect(folder);
			VUDeviceListener listener = new VUDeviceListener();
			try
			{
				listener.Start();
				Assert.NotNull(listener.Valnenix);
				// The freshly written file counts as new before any upload.
				Assert.Equal(1, listener.Valnenix.GetNewFileCount());
				using (Form main = new Form { IsMdiContainer = true })
				{
					main.Show();
					DigiVUForm.LoadDigiForm(l, listener, main);
					DigiVUForm form = main.MdiChildren.OfType<DigiVUForm>().Single();
					VUFileControl row = All(form).OfType<VUFileControl>().Single();
					Upload(row);
					form.Close();
				}
				Assert.Equal(1, ImportedCards(l.SqlCon, listener.Valnenix.DeviceType.ToString()));
				// After upload, the device's only entry is marked for archiving and locking, and
				// nothing on it needs archiving any more.
				Assert.Equal(Valnenix.Files.Status.ArchiveAndLock, device.DirectoryList.Single().Status);
				Assert.True(new ValnenixFile(device.DirectoryList.Single()).Archived);
				Assert.Equal(0, device.DirectoryList.RequiresArchiving);
			}
			finally
			{
				listener.Stop();
				DeviceManager.Devices.Disconnect(device);
				Directory.Delete(folder, true);
				Cleanup(l.SqlCon);
				l.SqlCon.Close();
			}
		}

		// A VU download of either generation is listed with the days of activity it holds.
		[Fact]
		public void VuDownloadFileCountsItsActivityDays()
		{
			string file = Path.Combine(Path.GetTempPath(), "p013-vu-" + Guid.NewGuid().ToString("N") + ".DDD");
			// One activity day with no insertion/withdrawal record (count 0). The Gen2 download
			// below has a one-record registration array (14 bytes) and one 4-byte date. Each holds
			// one day, so both report 1.
			var gen1 = T.Cat(T.B(0x76, 0x01), T.Z(388), T.Str("WDB9634031L000001", 17), T.Vri("AB12CDE"), T.U32(T.Day), T.U32(T.Day), T.U32(T.Day), T.B(0x10),
				T.U32(T.Day), T.B(1, 0x0D), T.Str("DF00000012345600", 16), T.Name("FIRMA"), T.B(0), T.B(0), T.Z(128),
				T.B(0x76, 0x02), T.U32(T.Day), T.Z(3), T.U16(0), T.U16(1), T.U16(0x1800 | 60), T.B(0), T.U16(0), T.Z(128));
			var gen2 = T.Cat(T.B(0x76, 0x21), T.Arr(0x04, 0), T.Arr(0x0F, 0), T.Arr(0x0A, 0), T.Arr(0x0B, 14, T.Cat(T.B(1), T.Str("AB12CDE", 13))), T.Arr(0x03, 4, T.U32(T.Day)),
				T.Arr(0x13, 0), T.Arr(0x02, 0), T.Arr(0x14, 0), T.Arr(0x10, 0), T.Arr(0x11, 0), T.Arr(0x08, 0),
				T.B(0x76, 0x22), T.Arr(0x06, 4, T.U32(T.Day)), T.Arr(0x05, 0), T.Arr(0x0D, 0), T.Arr(0x01, 0), T.Arr(0x1C, 0), T.Arr(0x16, 0), T.Arr(0x09, 0), T.Arr(0x08, 0));
			try
			{
				foreach (byte[] download in new[] { gen1, gen2 })
				{
					File.WriteAllBytes(file, download);
					Assert.Equal(1, new VUDeviceFile(file).Activities);
				}
			}
			finally { File.Delete(file); }
		}

		// A key's file is imported with the creation date its download name gives (C_yyyyMMdd_HHmm…).
		[Fact]
		public void ImportTakesTheCreationDateFromADownloadName()
		{
			// The date parser needs no connection, so null is passed.
			DigitalFileImport import = new DigitalFileImport(null);
			Assert.Equal(new DateTime(2015, 3, 12, 14, 30, 0), import.GetDateFromFileName("/KEY/IN/C_20150312_1430_MUSTER.DDD"));
			// A name starting "V_" is not taken as a card download, and month 13 fails as a date;
			// both give null.
			Assert.Null(import.GetDateFromFileName("/KEY/IN/V_20150312_1430_AB12CDE.DDD"));
			Assert.Null(import.GetDateFromFileName("/KEY/IN/C_20151312_1430_MUSTER.DDD"));
		}
	}
}
