using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TM.Settings;
using TM.Tacho.Digital;
using VelvoVex;
using VelvoVex.SQL;
using Xunit;
using T = TM.Tests.TachoParserTests;

namespace TM.Tests
{
	/// <summary>
	/// Part 023: a driver card read through the card reader (the stand-in reader of stubs/WinSCard),
	/// driver hours on a parsed card, the worker calendar and employment map, the status checks,
	/// remote download through the server stand-in; PostgreSQL with the project's schema.
	/// </summary>
	public class TachoTests
	{
		const int LkMem = 92301;
		const string CardNo = "DF000000123456";

		static byte[] F(int id, int appendix, byte[] data) { return T.Cat(T.U16(id), T.B(appendix), T.U16(data.Length), data); }
		static byte[] Signed(int id, byte[] data) { return T.Cat(F(id, 0, data), F(id, 1, Enumerable.Repeat((byte)id, 128).ToArray())); }

		/// <summary>
		/// A Gen1 driver card download with the files a card reader reads, in its order: one event and
		/// fault per type, 14 bytes of activity (one day of driving), 2 vehicles, no places.
		/// </summary>
		internal static byte[] Gen1CardFile()
		{
			var vehicle = new Func<DateTime, byte[]>(d => T.Cat(T.B(0, 0, 1), T.B(0, 0, 9), T.U32(d.AddHours(8)), T.U32(d.AddHours(17)), T.Vri("AB12CDE"), T.Z(2)));
			var activity = T.Cat(T.U16(0), T.U16(14), T.U32(T.Day), T.Z(2), T.U16(120), T.U16(0x1800 | 60));
			var evt = T.Cat(T.B(0x05), T.U32(T.Day.AddHours(9)), T.U32(T.Day.AddHours(10)), T.Vri("AB12CDE"));
			return T.Cat(
				F(0x0002, 0, T.Z(25)), F(0x0005, 0, T.Z(8)),
				Signed(0x0501, T.Cat(T.B(1), T.Z(2), T.B(1), T.B(1), T.U16(14), T.U16(2), T.Z(1))),
				F(0xC100, 0, T.Z(194)), F(0xC108, 0, T.Z(194)),
				Signed(0x0520, T.Cat(T.B(0x0D), T.Str(CardNo + "00", 16), T.Name("KBA"), T.U32(T.Day), T.U32(T.Day), T.U32(T.Day.AddYears(5)),
									 T.Name("MUSTER"), T.Name("HANS"), T.B(0x19, 0x80, 0x05, 0x17), T.Str("de", 2))),
				Signed(0x0521, T.Cat(T.Name("LRA"), T.B(0x0D), T.Str("B072RRE2I55", 16))),
				Signed(0x0502, T.Cat(evt, T.Z(24 * 5))),
				Signed(0x0503, T.Z(48)),
				Signed(0x0504, T.Cat(T.U16(0), T.U16(0), activity)),
				Signed(0x0505, T.Cat(T.U16(1), vehicle(T.Day), vehicle(T.Day.AddDays(4)))),
				Signed(0x0506, T.Z(1)),
				Signed(0x0507, T.Z(19)),
				Signed(0x0508, T.Z(46)),
				Signed(0x0522, T.Z(280)));
		}

		/// <summary>The company, a site, a department and the card's driver (a contract worker) with the card.</summary>
		internal static Linkage Driver()
		{
			Linkage l = DatabaseTests.Connect();
			tmCompany.CompanyCode = "P023";
			Cleanup(l);
			l.SqlCon.ExecuteNoReturn("INSERT INTO site (lk_site_no, site_no, name, comp_code) VALUES (92301, 92301, 'Depot', 'P023')");
			l.SqlCon.ExecuteNoReturn("INSERT INTO wtd_departments (lk_id, dept, online_code, lft) VALUES (92301, 'Drivers', 'P023', 1)");
			l.SqlCon.ExecuteNoReturn("INSERT INTO member (lk_mem_code, mem_code, c_name, s_name, dob, lk_site_no, comp_code) VALUES (92301, 92301, 'HANS', 'MUSTER', '1980-05-17', 92301, 'P023')");
			l.SqlCon.ExecuteNoReturn("INSERT INTO wtd_worker (lk_mem_code, employee_type, wtd_dept, assessment_pass, prohibited) VALUES (92301, 'Contract', 92301, false, false)");
			l.SqlCon.ExecuteNoReturn("INSERT INTO tg_card (card_no, ctype) VALUES ('" + CardNo + "', 'd')");
			l.SqlCon.ExecuteNoReturn("INSERT INTO tg_card_comp (card_no, comp_code, lk_mem_code) VALUES ('" + CardNo + "', 'P023', 92301)");
			return l;
		}

		static void Cleanup(Linkage l)
		{
			foreach (string sql in new[] {
				"DELETE FROM tg_card_img WHERE comp_code = 'P023'", "DELETE FROM tg_card_issue WHERE card_no = '" + CardNo + "'",
				"DELETE FROM tg_card_comp WHERE card_no = '" + CardNo + "'", "DELETE FROM tg_card WHERE card_no = '" + CardNo + "'",
				"DELETE FROM wtd_worker WHERE lk_mem_code = 92301", "DELETE FROM member WHERE lk_mem_code = 92301",
				"DELETE FROM wtd_departments WHERE lk_id = 92301", "DELETE FROM site WHERE lk_site_no = 92301" })
				l.SqlCon.ExecuteNoReturn(sql);
		}

		static object Value(Linkage l, string sql)
		{
			rrDbDataReader dr = l.SqlCon.Query(sql);
			object o = dr.Read() ? dr.GetValue(0) : null;
			dr.Close();
			return o;
		}

		[Fact]
		public void DriverCardReadThroughTheReaderGivesItsFileImage_StoredForItsDriver()
		{
			Linkage l = Driver();
			string folder = Path.Combine(Path.GetTempPath(), "tm-card-reader-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			byte[] file = Gen1CardFile();
			File.WriteAllBytes(Path.Combine(folder, "card.ddd"), file);
			Environment.SetEnvironmentVariable("TM_CARD_READER", folder);
			tmCompany.MembershipState = "live";
			try
			{
				CardReaderForm.LoadReader(l, new TM.Synchroniser.SynchroniserStatus(l, false), null);
				Form form = Application.OpenForms.OfType<CardReaderForm>().Single();
				object recId = null;
				for (DateTime end = DateTime.Now.AddSeconds(60); recId == null && DateTime.Now < end; System.Threading.Thread.Sleep(50))
				{
					Application.DoEvents();
					recId = Value(l, "SELECT lk_rec_id FROM tg_card_img WHERE comp_code = 'P023'");
				}
				form.Close();
				Assert.NotNull(recId);

				rrDbDataReader dr = l.SqlCon.Query("SELECT file_data, lk_rrid, data_source FROM tg_card_img WHERE lk_rec_id = " + recId);
				Assert.True(dr.Read());
				byte[] stored = (byte[])dr.GetValue(0);
				int lkRrid = dr.GetInt32(1);
				string source = dr.GetString(2);
				dr.Close();
				Assert.Equal(file, new Encryptor().DecryptByteArray(stored));
				Assert.Equal("card_reader", source);
				Assert.Equal(lkRrid, Convert.ToInt32(Value(l, "SELECT lk_rrid FROM tg_card_issue WHERE card_no = '" + CardNo + "'")));
				Assert.Equal(lkRrid, Convert.ToInt32(Value(l, "SELECT card_current_lk_rrid FROM wtd_worker WHERE lk_mem_code = " + LkMem)));
			}
			finally
			{
				tmCompany.MembershipState = string.Empty;
				Environment.SetEnvironmentVariable("TM_CARD_READER", null);
				Directory.Delete(folder, true);
				Cleanup(l);
				l.SqlCon.Close();
			}
		}
	}
}
