/*
 * Builds tachograph card and vehicle-unit downloads byte by byte and runs them through the
 * program: the driver-hours calculator, card and employment-map storage, the calendar and
 * day-chart controls, the status-check forms, the VU association, the COM-port wizard and the
 * card-reader screens. Card images are sequences of tagged files made by F and Signed. Driver and
 * Cleanup add and remove one company's site, department, worker and card in PostgreSQL, keyed by
 * LkMem and CardNo. Tests that change static settings (tmCompany, tmSettings, tmSession) or
 * environment variables put them back in finally blocks, so later tests see them unchanged. Forms
 * that open modally are answered by Windows Forms timers or by StartTests.WhenShown handlers
 * registered before the call that shows them.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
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
		/// <summary>
		/// One number serves as the key of the site, department and member rows that Driver inserts
		/// and Cleanup deletes, and as the member the map, chart and calendar tests ask for.
		/// </summary>
		const int LkMem = 92301;
		/// <summary>
		/// The card number kept in tg_card; the card file itself carries it with "00" appended, in
		/// 16 characters.
		/// </summary>
		internal const string CardNo = "DF000000123456";

		/// <summary>
		/// One tagged card file: a 2-byte file id, a 1-byte appendix, a 2-byte length and the data,
		/// so F(0x0506, 0, T.Z(1)) comes to 6 bytes. The length is data.Length and has to fit in 16
		/// bits.
		/// </summary>
		static byte[] F(int id, int appendix, byte[] data) { return T.Cat(T.U16(id), T.B(appendix), T.U16(data.Length), data); }
		/// <summary>
		/// The data under appendix 0, then a 128-byte block under appendix 1 filled with the low
		/// byte of id, so each signed file adds 133 bytes after its data.
		/// </summary>
		static byte[] Signed(int id, byte[] data) { return T.Cat(F(id, 0, data), F(id, 1, Enumerable.Repeat((byte)id, 128).ToArray())); }

		/// <summary>
		/// A Gen1 driver card download with the files a card reader reads, in its order: one event and
		/// fault per type, 14 bytes of activity (one day of driving), 2 vehicles, no places.
		/// </summary>
		internal static byte[] Gen1CardFile()
		{
			// One vehicle-used record: two 3-byte fields, first and last use at 08:00 and 17:00 of
			// the given day, the registration and two zero bytes.
			var vehicle = new Func<DateTime, byte[]>(d => T.Cat(T.B(0, 0, 1), T.B(0, 0, 9), T.U32(d.AddHours(8)), T.U32(d.AddHours(17)), T.Vri("AB12CDE"), T.Z(2)));
			// One day record with the 12-byte header CardWithDays writes (previous length 0, own
			// length 14, the day), with 120 where CardWithDays puts zero, then one change packed
			// as there: 0x1800 is 3 << 11, so activity 3 from minute 60.
			var activity = T.Cat(T.U16(0), T.U16(14), T.U32(T.Day), T.Z(2), T.U16(120), T.U16(0x1800 | 60));
			// One event of type 0x05 from 09:00 to 10:00 on the day, with the vehicle's
			// registration; the zeros after it in 0x0502 fill the remaining five records.
			var evt = T.Cat(T.B(0x05), T.U32(T.Day.AddHours(9)), T.U32(T.Day.AddHours(10)), T.Vri("AB12CDE"));
			// In 0x0501 the 14 matches the one activity record's length; 0x0504 opens with two
			// zero words because, as in CardWithDays, the second is the newest record's offset,
			// and with one record that is 0.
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
			// The static company code is set first; Cleanup then removes rows an earlier run may
			// have left, so the inserts below do not meet existing keys.
			Linkage l = DatabaseTests.Connect();
			tmCompany.CompanyCode = "P023";
			Cleanup(l);
			// Site and department go in before the member and worker rows that name them by 92301.
			l.SqlCon.ExecuteNoReturn("INSERT INTO site (lk_site_no, site_no, name, comp_code) VALUES (92301, 92301, 'Depot', 'P023')");
			l.SqlCon.ExecuteNoReturn("INSERT INTO wtd_departments (lk_id, dept, online_code, lft) VALUES (92301, 'Drivers', 'P023', 1)");
			l.SqlCon.ExecuteNoReturn("INSERT INTO member (lk_mem_code, mem_code, c_name, s_name, dob, lk_site_no, comp_code) VALUES (92301, 92301, 'HANS', 'MUSTER', '1980-05-17', 92301, 'P023')");
			l.SqlCon.ExecuteNoReturn("INSERT INTO wtd_worker (lk_mem_code, employee_type, wtd_dept, assessment_pass, prohibited) VALUES (92301, 'Contract', 92301, false, false)");
			// The card is stored with type 'd', then tg_card_comp ties it to company P023 and
			// member 92301.
			l.SqlCon.ExecuteNoReturn("INSERT INTO tg_card (card_no, ctype) VALUES ('" + CardNo + "', 'd')");
			l.SqlCon.ExecuteNoReturn("INSERT INTO tg_card_comp (card_no, comp_code, lk_mem_code) VALUES ('" + CardNo + "', 'P023', 92301)");
			return l;
		}

		/// <summary>
		/// Deletes in the reverse of Driver's inserts, with card images and issues from earlier
		/// reads first. A DELETE that matches nothing removes nothing, so this also runs before any
		/// row exists.
		/// </summary>
		static void Cleanup(Linkage l)
		{
			foreach (string sql in new[] {
				"DELETE FROM tg_card_img WHERE comp_code = 'P023'", "DELETE FROM tg_card_issue WHERE card_no = '" + CardNo + "'",
				"DELETE FROM tg_card_comp WHERE card_no = '" + CardNo + "'", "DELETE FROM tg_card WHERE card_no = '" + CardNo + "'",
				"DELETE FROM wtd_worker WHERE lk_mem_code = 92301", "DELETE FROM member WHERE lk_mem_code = 92301",
				"DELETE FROM wtd_departments WHERE lk_id = 92301", "DELETE FROM site WHERE lk_site_no = 92301" })
				l.SqlCon.ExecuteNoReturn(sql);
		}

		/// <summary>
		/// Returns column 0 of the first row, or null when the query yields no row, and closes the
		/// reader before the connection is used again.
		/// </summary>
		static object Value(Linkage l, string sql)
		{
			rrDbDataReader dr = l.SqlCon.Query(sql);
			object o = dr.Read() ? dr.GetValue(0) : null;
			dr.Close();
			return o;
		}


		/// <summary>A Gen1 card whose activity days each hold the given changes (activity, minute).</summary>
		internal static byte[] CardWithDays(DateTime first, params (int activity, int minute)[][] days)
		{
			// Day records are appended oldest first; each one stores the length of the record
			// before it in prev, the first stores 0.
			byte[] records = new byte[0];
			int prev = 0;
			for (int i = 0; i < days.Length; i++)
			{
				// Each change packs the activity above bit 11 and the minute in the low 11 bits:
				// (3, 480) gives 3 << 11 | 480 = 6624. Minutes of a day, up to 1439, fit the 2047
				// the low bits can hold.
				byte[] changes = T.Cat(days[i].Select(c => T.U16(c.activity << 11 | c.minute)).ToArray());
				// The header is 12 bytes: previous length 2, own length 2, date 4, a zero byte and
				// the day's number i + 1, then 2 zero bytes.
				int len = 12 + changes.Length;
				records = T.Cat(records, T.U16(prev), T.U16(len), T.U32(first.AddDays(i)), T.B(0, i + 1), T.U16(0), changes);
				prev = len;
			}
			// Offset of the last record's start: two days of two changes each give 16-byte
			// records, records is 32 long, so newest is 16.
			int newest = records.Length - prev;
			// Unlike Gen1CardFile, every file is unsigned, 0x0501 carries the whole record length,
			// and 0x0505 is 2 + 31 * 2 zero bytes.
			return T.Cat(F(0x0002, 0, T.Z(25)), F(0x0005, 0, T.Z(8)),
				F(0x0501, 0, T.Cat(T.B(1), T.Z(2), T.B(1), T.B(1), T.U16(records.Length), T.U16(2), T.Z(1))),
				F(0x0520, 0, T.Cat(T.B(0x0D), T.Str(CardNo + "00", 16), T.Name("KBA"), T.U32(T.Day), T.U32(T.Day), T.U32(T.Day.AddYears(5)),
									 T.Name("MUSTER"), T.Name("HANS"), T.B(0x19, 0x80, 0x05, 0x17), T.Str("de", 2))),
				F(0x0504, 0, T.Cat(T.U16(0), T.U16(newest), records)), F(0x0505, 0, T.Z(2 + 31 * 2)), F(0x0506, 0, T.Z(1)));
		}

		[Fact]
		public void DriverHoursOnAParsedCardGiveTheInfringementsTheEngineRaisesForItsDays()
		{
			Linkage l = DatabaseTests.Connect();
			try
			{
				// Day 1: 8h driving from midnight, then rest; day 2: 13h driving, then rest.
				byte[] file = CardWithDays(T.Day, new[] { (3, 0), (0, 480) }, new[] { (3, 0), (0, 780) });
				var calc = new TM.Tacho.Driver.DriverHoursCalculator(l.SqlCon, TM.Objects.Tacho.DriverCardImage.ParseDriverCard(file));

				// The engine fed the same days directly, under the calculator's rule (GB domestic).
				var hours = new telvavel.dh.dh_07.DriverHours(T.Day);
				var raised = new System.Collections.Generic.List<telvavel.dh.dh.Message>();
				DateTime t = T.Day;
				int id = 1;
				// Each day adds up to 1440 minutes, 480 + 960 on day 1 and 780 + 660 on day 2,
				// matching the card's changes at minutes 0 and 480, then 0 and 780.
				foreach (var (drive, minutes) in new[] { (telvavel.dh.dh.EDrive.working, 480), (telvavel.dh.dh.EDrive.no, 960), (telvavel.dh.dh.EDrive.working, 780), (telvavel.dh.dh.EDrive.no, 660) })
				{
					// The engine's clock is set to the start of each period before it is fed; t
					// then moves on by that period's minutes.
					hours.dtCurrentTime = t;
					hours.activity(drive, minutes, telvavel.dh.dh.ECrew.single, id++, telvavel.dh.dh.ERuleType.restricted, false, "", 0);
					// Alarms are gathered after every period and once more after endRun, so any
					// raised only when the run ends are counted as well.
					raised.AddRange(hours.getAlarms().Cast<telvavel.dh.dh.Message>());
					t = t.AddMinutes(minutes);
				}
				hours.endRun();
				raised.AddRange(hours.getAlarms().Cast<telvavel.dh.dh.Message>());

				Assert.NotEmpty(raised);
				// Every alarm falls on day 2, the day of 13 hours' driving; the 8 hours of day 1
				// raise none.
				Assert.All(raised, m => Assert.Equal(T.Day.AddDays(1), m.t.Date));
				// The calculator's alarms must match the engine's in order, compared by date and
				// message text.
				Assert.Equal(raised.Select(m => m.t.Date + " " + m.message), calc.AlarmList.Values.Cast<telvavel.dh.dh.Message>().Select(m => m.t.Date + " " + m.message));
			}
			finally { l.SqlCon.Close(); }
		}

		[Fact]
		public void WorkAndAvailabilityOnACardAreNotDriving()
		{
			Linkage l = DatabaseTests.Connect();
			try
			{
				// 13h of work, then 2h of availability, each day: no driving limit is broken.
				var day = new[] { (2, 0), (1, 780), (0, 900) };
				var calc = new TM.Tacho.Driver.DriverHoursCalculator(l.SqlCon, TM.Objects.Tacho.DriverCardImage.ParseDriverCard(CardWithDays(T.Day, day, day)));
				// GotActivities shows the card's days were read, so the empty AlarmList means
				// neither work nor availability was counted as driving.
				Assert.True(calc.GotActivities);
				Assert.Empty(calc.AlarmList);
			}
			finally { l.SqlCon.Close(); }
		}

		[Fact]
		public void DriverHoursOnACardWithoutActivityDataGiveNoActivities()
		{
			Linkage l = DatabaseTests.Connect();
			try
			{
				// The card's identification files and no driver activity file.
				byte[] file = T.Cat(F(0x0002, 0, T.Z(25)), F(0x0005, 0, T.Z(8)),
					F(0x0501, 0, T.Cat(T.B(1), T.Z(2), T.B(1), T.B(1), T.U16(0), T.U16(2), T.Z(1))));
				var card = TM.Objects.Tacho.DriverCardImage.ParseDriverCard(file);
				Assert.Null(card.CardDriverActivity);
				Assert.False(new TM.Tacho.Driver.DriverHoursCalculator(l.SqlCon, card).GotActivities);
			}
			finally { l.SqlCon.Close(); }
		}

		[Fact]
		public void NightOutCorrectionTurnsAWorkRunAcrossMidnightToRest_BetweenADutyEndAndADutyBegin()
		{
			Linkage l = DatabaseTests.Connect();
			// A static company setting: switched on for this test only and set back in finally.
			tmCompany.AutoCorrectNightOut = true;
			try
			{
				// Day 1: rest, driving at 08:00, rest at 12:00, work from 20:00; day 2: the work goes on to 06:00 (600 minutes), then rest.
				byte[] file = CardWithDays(T.Day, new[] { (0, 0), (3, 480), (0, 720), (2, 1200) }, new[] { (2, 0), (0, 360) });
				var calc = new TM.Tacho.Driver.DriverHoursCalculator(l.SqlCon, TM.Objects.Tacho.DriverCardImage.ParseDriverCard(file));
				var stories = calc.ActivityList.Cast<TM.Tacho.Story.StoryBase>().ToList();
				// Exactly two activity stories lie strictly between 20:00 on day 1 and hour 30
				// (06:00 on day 2), and both carry C0 "521".
				Assert.Equal(new[] { "521", "521" }, stories.Where(s => s.RecType == TM.Tacho.Story.StoryRecordTypes.Activity
					&& s.AtTimeDate > T.Day.AddHours(20) && s.AtTimeDate < T.Day.AddHours(30)).Select(s => s.C0));
				// The daily place stories come in this order: "e", then "b".
				Assert.Equal(new[] { "e", "b" }, stories.Where(s => s.RecType == TM.Tacho.Story.StoryRecordTypes.PlaceDaily).Select(s => s.C0));
			}
			finally
			{
				tmCompany.AutoCorrectNightOut = false;
				l.SqlCon.Close();
			}
		}

		[Fact]
		public void EmploymentMapOfAStoredCardShowsItsActivityDaysFromTheLocalDatabase()
		{
			Linkage l = Driver();
			try
			{
				byte[] file = CardWithDays(T.Day, new[] { (3, 0), (0, 480) }, new[] { (2, 60), (0, 600) });
				// The image is made from the raw file as a card-reader read and saved first, so
				// LkRecordId exists when the map rows are saved against it.
				var image = TM.Objects.Tacho.DriverCardImage.CreateFromImage(l.SqlCon, file, null, TM.Objects.Tacho.TachoDataSources.card_reader, "test reader");
				Assert.True(image.SaveToLocalDb());
				Assert.True(TM.Objects.Tacho.EmployMap.CardEmployMap.CreateFromCardImage(l.SqlCon, image).SaveToLocalDb(image.LkRecordId));

				// The map is read back from the database by member and image record, not taken
				// from the map just built.
				var map = TM.Objects.Tacho.EmployMap.CardEmployMap.CreateFromDatabase(l.SqlCon, LkMem, (int)image.LkRecordId);
				using (var form = new TM.Tacho.EmploymentMap.frmCardEmployMap(l.SqlCon, map))
				{
					// Single requires the form to hold exactly one calendar at its top level.
					var calendar = form.Controls.OfType<TM.Tacho.EmploymentMap.EmployMapCalendar>().Single();
					var shown = calendar.DayControlList.Values.Cast<TM.Tacho.EmploymentMap.EmployMapCalendarDay>()
						.Where(d => d.MapDay != null && d.MapDay.TachoData).Select(d => d.DayDate);
					Assert.Equal(new[] { T.Day, T.Day.AddDays(1) }, shown);
				}
			}
			finally
			{
				// Map rows are chosen through the P023 images, so they are deleted before Cleanup
				// removes those images and the subquery would find nothing.
				l.SqlCon.ExecuteNoReturn("DELETE FROM tg_card_employ_map WHERE lk_img_rec_id IN (SELECT lk_rec_id FROM tg_card_img WHERE comp_code = 'P023')");
				Cleanup(l);
				l.SqlCon.Close();
			}
		}

		[Fact]
		public void DayChartMarksAStartOfDayAtItsLocalTime()
		{
			// At UTC+9 a start of day at 21:00 UTC is 06:00 local, the next day.
			string tz = Environment.GetEnvironmentVariable("TZ");
			// Setting TZ and clearing the cache makes TimeZoneInfo.Local read the zone again; the
			// previous value, possibly null, is restored in finally and the cache cleared once
			// more.
			Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
			TimeZoneInfo.ClearCachedData();
			try
			{
				var stories = new TM.Tacho.Story.StoryList();
				stories.Add(TM.Tacho.Story.StoryBase.CreateWTD(LkMem, TM.Objects.WTDActivty.StartOfDay, new DateTime(2024, 3, 1, 21, 0, 0, DateTimeKind.Utc), false));
				using (var chart = new TM.Tacho.WorkerCalendar.TachoDayChartControl { Size = new System.Drawing.Size(336, 112) })
				using (var bitmap = new System.Drawing.Bitmap(336, 112))
				{
					chart.SetTachoEvent(LkMem, "", "", new DateTime(2024, 3, 2), stories);
					// At 312 pixels a day each hour takes 13 pixels, so 06:00 lands at 12 + 6 × 13
					// = 90.
					chart.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, 336, 112));
					// The bar runs from x = 12 for 312 pixels a day: 06:00 is at x = 90, its mark above the bar.
					Assert.Equal(System.Drawing.Color.Blue.ToArgb(), bitmap.GetPixel(90, 55).ToArgb());
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("TZ", tz);
				TimeZoneInfo.ClearCachedData();
			}
		}

		[Fact]
		public void CalendarDayThatCannotBeLoadedShowsItsErrorAndCloses()
		{
			// The server does not answer: the day's employment map is not read.
			Linkage l = Driver();
			// The server is disposed at once, so its URL has nothing answering and the day's
			// request fails.
			var server = new TM.Stubs.TGServer();
			server.Dispose();
			tmSettings.Tacho_WebService_URL = server.Url;
			TM.Server.ws.ResetSessions();
			int errors = 0;
			// A Windows Forms timer ticks on the UI thread, also while an error box runs its modal
			// loop; each tick closes every visible error or message box and counts it. ToList
			// copies OpenForms first because closing a form changes that collection.
			var timer = new Timer { Interval = 50 };
			timer.Tick += (o, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f is VelvoVex.Controls.MessageBox.rrErrorBox || f is VelvoVex.Controls.MessageBox.rrMessageBox)).ToList())
				{ errors++; f.Close(); }
			};
			timer.Start();
			try
			{
				// The constructor alone loads the day, shows its error and disposes the form
				// before it returns; exactly one box must have appeared.
				var form = new TM.Tacho.WorkerCalendar.CalendarDayForm(l, LkMem, T.Day, null, "MUSTER, HANS", "Depot");
				Assert.True(form.IsDisposed);
				Assert.Equal(1, errors);
			}
			finally
			{
				// The timer is disposed first, so no tick runs during or after the cleanup.
				timer.Dispose();
				Cleanup(l);
				l.SqlCon.Close();
			}
		}

		[Fact]
		public void DayChartLegendShowsRestAndOtherWorkInTheColoursOfTheirFills()
		{
			// Other work until noon, then a break.
			var stories = new TM.Tacho.Story.StoryList();
			DateTime day = new DateTime(2024, 3, 2, 0, 0, 0, DateTimeKind.Local);
			stories.Add(TM.Tacho.Story.StoryBase.Create(new TM.Server.WebService4.TGStory { recType = "activity", c0 = "Working", onDuty = 1, atTimeDate = day }));
			stories.Add(TM.Tacho.Story.StoryBase.Create(new TM.Server.WebService4.TGStory { recType = "activity", c0 = "Break/Rest", onDuty = 1, atTimeDate = day.AddHours(12) }));
			// Renders a chart of the given type and height into a new bitmap that the caller
			// disposes; the control is disposed once drawn.
			Func<TM.Tacho.WorkerCalendar.ChartDrawType, int, System.Drawing.Bitmap> draw = (type, height) =>
			{
				var bitmap = new System.Drawing.Bitmap(336, height);
				using (var chart = new TM.Tacho.WorkerCalendar.TachoDayChartControl { Size = new System.Drawing.Size(336, height), ChartType = type })
				{
					chart.SetTachoEvent(LkMem, "", "", day, stories);
					chart.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, 336, height));
				}
				return bitmap;
			};
			// The ARGB value of every pixel in the w by h rectangle at (x, y), column by column.
			Func<System.Drawing.Bitmap, int, int, int, int, int[]> colours = (bitmap, x, y, w, h) =>
				Enumerable.Range(x, w).SelectMany(i => Enumerable.Range(y, h).Select(j => bitmap.GetPixel(i, j).ToArgb())).ToArray();
			int work, rest;
			using (var flat = draw(TM.Tacho.WorkerCalendar.ChartDrawType.Flat, 170))
			{
				// The bar runs from x = 12 for 312 pixels a day, from y = 60 for 30, under the hours' numbers: each half's most common colour.
				work = colours(flat, 14, 61, 140, 28).GroupBy(c => c).OrderByDescending(g => g.Count()).First().Key;
				rest = colours(flat, 170, 61, 140, 28).GroupBy(c => c).OrderByDescending(g => g.Count()).First().Key;
				// Its legend: rest above other work, from x = 232, at y = 105 and 125.
				Assert.Contains(rest, colours(flat, 232, 105, 100, 18));
				Assert.DoesNotContain(work, colours(flat, 232, 105, 100, 18));
				Assert.Contains(work, colours(flat, 232, 125, 100, 18));
				Assert.DoesNotContain(rest, colours(flat, 232, 125, 100, 18));
			}
			// The two fills must differ, or the legend checks would prove nothing.
			Assert.NotEqual(work, rest);
			// The clock's legend: rest above other work, 100 pixels from the right and 65 and 45 from the bottom.
			using (var clock = draw(TM.Tacho.WorkerCalendar.ChartDrawType.Disc, 240))
			{
				// For the 240-pixel clock: 336 − 100 = 236, 240 − 65 = 175 and 240 − 45 = 195.
				Assert.Contains(rest, colours(clock, 236, 175, 100, 18));
				Assert.DoesNotContain(work, colours(clock, 236, 175, 100, 18));
				Assert.Contains(work, colours(clock, 236, 195, 100, 18));
				Assert.DoesNotContain(rest, colours(clock, 236, 195, 100, 18));
			}
		}

		[Fact]
		public void CalendarDayTileTakesADayOfDrivingAlone()
		{
			// 90 minutes of driving (S0) and no other, available or break time.
			var summary = TM.Tacho.Story.StorySummary.Create(new TM.Server.WebService4.TGStorySummary { recType = "activity", s0 = 90 });
			using (var day = new TM.Tacho.WorkerCalendar.CalendarDayControl())
			{
				// Only S0 is set; every other total is left unset, yet the tile must take the day.
				day.SetTachoData(summary);
				Assert.True(day.GotTachoData);
			}
		}

		/// <summary>Shows a status check and lists its visible warning panels (what is due), then closes it.</summary>
		static string[] Due(Action check)
		{
			// Stays null if no status check form opens while check runs.
			string[] due = null;
			var timer = new Timer { Interval = 100 };
			timer.Tick += (o, e) =>
			{
				// The first open status check of either kind; ticks before it opens do nothing.
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x is DriverStatusCheck || x is TM.Tacho.Vehicle.VehicleStatusCheck);
				if (f == null) return;
				// Reads the form's private RTPanel fields by reflection and keeps the names of the
				// visible ones, sorted so the result does not depend on field order.
				due = f.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Where(x => x.FieldType == typeof(RTPanel) && ((RTPanel)x.GetValue(f)).Visible).Select(x => x.Name).OrderBy(x => x).ToArray();
				f.Close();
			};
			timer.Start();
			check();
			timer.Stop();
			return due;
		}

		[Fact]
		public void StatusChecksListWhatIsDueForADriverAndAVehicle()
		{
			Linkage l = Driver();
			// The session's access rights are kept here and put back in finally.
			tmAccessRights rights = tmSession.AccessRights;
			try
			{
				// The driver left yesterday, is known under another first name and works at a site the user may not see.
				l.SqlCon.ExecuteNoReturn("UPDATE member SET c_name = 'JOHN', finish_date = now() - interval '1 day' WHERE lk_mem_code = 92301");
				// The vehicle's link to site 92301 shows it left yesterday.
				l.SqlCon.ExecuteNoReturn("INSERT INTO lkvehsit (lk_company, lk_site, lk_veh, date_left, comment) VALUES ('P023', 92301, 'V923', now() - interval '1 day', '')");
				l.SqlCon.ExecuteNoReturn("INSERT INTO vehicle (veh_code, veh_reg, veh_make, veh_model) VALUES ('V923', 'AB12CDE', 'MAN', 'TGX')");
				l.SqlCon.ExecuteNoReturn("INSERT INTO stdsite (lk_company, lk_site, site_name) VALUES ('P023', 92301, 'Depot')");
				// The user may see only site 1, not the driver's site 92301.
				tmSession.AccessRights = new tmAccessRights { LimitedSiteAccess = true, SiteAccess = new[] { 1 } };

				var driver = TM.Objects.Tacho.DriverIdentification.Create(l.SqlCon, TM.Objects.Tacho.DriverCardImage.ParseDriverCard(Gen1CardFile()));
				// One panel for each change above: the finish date, the name and the site.
				Assert.Equal(new[] { "FinishPanel", "NameMatchPanel", "SitePanel" }, Due(() => DriverStatusCheck.PerformCheck(l.SqlCon, driver)));
				Assert.Equal(new[] { "rtTsPanel1", "rtTsPanel2" }, Due(() => TM.Tacho.Vehicle.VehicleStatusCheck.PerformCheck(l.SqlCon, "V923")));
			}
			finally
			{
				tmSession.AccessRights = rights;
				// Builds "DELETE FROM lkvehsit WHERE lk_veh = 'V923'" and the same for vehicle.
				foreach (string t in new[] { "lkvehsit WHERE lk_veh", "vehicle WHERE veh_code" })
					l.SqlCon.ExecuteNoReturn("DELETE FROM " + t + " = 'V923'");
				l.SqlCon.ExecuteNoReturn("DELETE FROM stdsite WHERE lk_company = 'P023'");
				Cleanup(l);
				l.SqlCon.Close();
			}
		}

		[Fact]
		public void VehicleStatusCheckShowsASiteLinkThatHasNoComment()
		{
			Linkage l = DatabaseTests.Connect();
			// No driver is needed here, only the company code, the vehicle and its site.
			tmCompany.CompanyCode = "P023";
			try
			{
				// The vehicle left its site yesterday; its site link row holds no comment (null).
				l.SqlCon.ExecuteNoReturn("INSERT INTO lkvehsit (lk_company, lk_site, lk_veh, date_left) VALUES ('P023', 92301, 'V923', now() - interval '1 day')");
				l.SqlCon.ExecuteNoReturn("INSERT INTO vehicle (veh_code, veh_reg, veh_make, veh_model) VALUES ('V923', 'AB12CDE', 'MAN', 'TGX')");
				l.SqlCon.ExecuteNoReturn("INSERT INTO stdsite (lk_company, lk_site, site_name) VALUES ('P023', 92301, 'Depot')");
				// With the link's comment null the check still opens and shows rtTsPanel2 alone.
				Assert.Equal(new[] { "rtTsPanel2" }, Due(() => TM.Tacho.Vehicle.VehicleStatusCheck.PerformCheck(l.SqlCon, "V923")));
			}
			finally
			{
				foreach (string t in new[] { "lkvehsit WHERE lk_veh", "vehicle WHERE veh_code" })
					l.SqlCon.ExecuteNoReturn("DELETE FROM " + t + " = 'V923'");
				l.SqlCon.ExecuteNoReturn("DELETE FROM stdsite WHERE lk_company = 'P023'");
				l.SqlCon.Close();
			}
		}

		[Fact]
		public void DriverCardReadThroughTheReaderGivesItsFileImage_StoredForItsDriver()
		{
			Linkage l = Driver();
			// A folder of its own per run, named by a new Guid, so runs do not share card files.
			string folder = Path.Combine(Path.GetTempPath(), "tm-card-reader-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			byte[] file = Gen1CardFile();
			File.WriteAllBytes(Path.Combine(folder, "card.ddd"), file);
			// The card reader is pointed at the folder holding the card file.
			Environment.SetEnvironmentVariable("TM_CARD_READER", folder);
			tmCompany.MembershipState = "live";
			try
			{
				// LoadReader returns with the form still open, so the next line finds it among the
				// open forms.
				CardReaderForm.LoadReader(l, new TM.Synchroniser.SynchroniserStatus(l, false), null);
				Form form = Application.OpenForms.OfType<CardReaderForm>().Single();
				object recId = null;
				// Polls for up to 60 seconds, every 50 ms, pumping messages with DoEvents so the
				// form can read and save the card, until a P023 image row appears.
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
				// The stored bytes are encrypted; decrypted they must equal the file that was put
				// in the reader.
				Assert.Equal(file, new Encryptor().DecryptByteArray(stored));
				Assert.Equal("card_reader", source);
				// The same lk_rrid must appear on the image row, the card issue and the worker's
				// current card.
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

		[Fact]
		public void AssociatingAVuWithItsVehicleSavesTheVuCard_AndClosesItsConnection()
		{
			// A VU overview holding the given registration, every other field fixed.
			Func<string, byte[]> overviewOf = reg => T.Cat(T.B(0x76, 0x01), T.Z(388), T.Str("WDB9634031L000001", 17), T.Vri(reg), T.U32(T.Day), T.U32(T.Day), T.U32(T.Day), T.B(0x10),
				T.U32(T.Day), T.B(1, 0x0D), T.Str("DF00000012345600", 16), T.Name("FIRMA"), T.B(0), T.B(0), T.Z(128));
			var overview = overviewOf("AB12CDE");
			// The VU's part and approval numbers in digits, as the local table keeps them as numbers.
			Func<string, byte[], byte[]> technicalOf = (part, serialNo) => T.Cat(T.B(0x76, 0x05), T.Name("ACME"), T.Name("STRASSE 1"), T.Str(part, 16), serialNo, T.Str("0101", 4), T.U32(T.Day), T.U32(T.Day), T.Str("84", 8), T.Z(20), T.B(0), T.Z(128));
			var technical = technicalOf("1234", T.Z(8));
			SqlConnection con = AdminFormsTests.CompanyOf("live");
			// Counts server processes on the current database, this connection's own among them.
			Func<long> backends = () => con.QueryInt64("SELECT count(*) FROM pg_stat_activity WHERE datname = current_database()");
			// A closed connection's server process ends a moment after the close: the count is read once settled.
			Action<long> settles = count => { for (DateTime end = DateTime.Now.AddSeconds(10); backends() != count && DateTime.Now < end; System.Threading.Thread.Sleep(50)) { } Assert.Equal(count, backends()); };
			const string serial = "'0000000000-0000-00-00'", serial2 = "'0000000001-0000-00-00'", serial3 = "'0000000002-0000-00-00'";
			// Cleanup covers all three card numbers, whichever parts of the test ran.
			const string cards = " WHERE card_no IN (" + serial + ", " + serial2 + ", " + serial3 + ")";
			try
			{
				// A vehicle with the first VU's registration, so the first association finds it.
				con.ExecuteNoReturn("INSERT INTO tg_vehicle (comp_code, reg_no, veh_code, reg_nation) VALUES ('ADM', 'AB12CDE', 'AB12CDE', 13)");
				var image = TM.Objects.Tacho.VehicleUnitImage.CreateFromImage(con, T.Cat(overview, technical), TM.Objects.Tacho.TachoDataSources.Download, "test device", null);
				// Taken before any association; each one must end with the count back at this
				// value.
				long before = backends();
				StartTests.WhenShown<TM.Admin.Forms.Vehicle.frmVehicle>(AdminFormsTests.Ok);
				// A non-empty result means the VU was associated; its card must then be tied to
				// the vehicle.
				Assert.NotEqual(string.Empty, new TM.Tacho.Vehicle.AssociateVehicle(con).AssociateVu(image.G1TrepOverview, image.G1TrepTechnical));
				Assert.Equal(1, con.QueryInt64("SELECT count(*) FROM tg_card_comp WHERE comp_code = 'ADM' AND veh_code = 'AB12CDE' AND card_no = " + serial));
				settles(before);

				// A new vehicle's VU whose part number has letters, which that column can't keep: its
				// card issue is not saved, and the association ends with its connection closed.
				image = TM.Objects.Tacho.VehicleUnitImage.CreateFromImage(con, T.Cat(overviewOf("XY34FGH"), technicalOf("A1234", T.B(0, 0, 0, 1, 0, 0, 0, 0))), TM.Objects.Tacho.TachoDataSources.Download, "test device", null);
				StartTests.WhenShown<TM.Admin.Forms.Vehicle.frmVehicle>(AdminFormsTests.Ok);
				// The message box that appears is answered with its btn01 button.
				StartTests.WhenShown<VelvoVex.Controls.MessageBox.rrMessageBox>(box => ((Button)box.Controls.Find("btn01", true)[0]).PerformClick());
				Assert.Equal(string.Empty, new TM.Tacho.Vehicle.AssociateVehicle(con).AssociateVu(image.G1TrepOverview, image.G1TrepTechnical));
				settles(before);

				// A VU that still holds the registration its vehicle replaced: the vehicle is found by
				// it and keeps its current registration.
				con.ExecuteNoReturn("INSERT INTO tg_vehicle (comp_code, reg_no, veh_code, reg_nation, replacement_reg_no) VALUES ('ADM', 'CD56EFG', 'CD56EFG', 13, 'OLD123')");
				image = TM.Objects.Tacho.VehicleUnitImage.CreateFromImage(con, T.Cat(overviewOf("OLD123"), technicalOf("1234", T.B(0, 0, 0, 2, 0, 0, 0, 0))), TM.Objects.Tacho.TachoDataSources.Download, "test device", null);
				StartTests.WhenShown<TM.Admin.Forms.Vehicle.frmVehicle>(AdminFormsTests.Ok);
				Assert.NotEqual(string.Empty, new TM.Tacho.Vehicle.AssociateVehicle(con).AssociateVu(image.G1TrepOverview, image.G1TrepTechnical));
				// The vehicle keeps reg_no CD56EFG though it was found through OLD123.
				Assert.Equal("CD56EFG", con.QueryString("SELECT reg_no FROM tg_vehicle WHERE veh_code = 'CD56EFG'"));
				Assert.Equal(1, con.QueryInt64("SELECT count(*) FROM tg_card_comp WHERE veh_code = 'CD56EFG' AND card_no = " + serial3));
			}
			finally
			{
				con.ExecuteNoReturn("DELETE FROM tg_card_issue" + cards + "; DELETE FROM tg_card_comp" + cards + "; DELETE FROM tg_card" + cards + "; DELETE FROM tg_vehicle WHERE comp_code = 'ADM'");
				con.Close();
			}
		}

		/// <summary>
		/// Pseudo-terminal and link calls from the C library, so this test needs a Unix host.
		/// </summary>
		[DllImport("libc")] static extern int posix_openpt(int flags);
		[DllImport("libc")] static extern int grantpt(int fd);
		[DllImport("libc")] static extern int unlockpt(int fd);
		[DllImport("libc")] static extern IntPtr ptsname(int fd);
		[DllImport("libc")] static extern int symlink(string target, string link);
		[DllImport("libc")] static extern int close(int fd);

		[Fact]
		public void ComPortWizardFindsThePortThatAppearsBetweenCableOutAndCableIn_AndCancelClosesIt()
		{
			// The cable plugged in: a serial port name of Mono's list, a link to a new pseudo-terminal.
			string port = "/dev/ttyUSB" + System.Diagnostics.Process.GetCurrentProcess().Id;
			int pty = posix_openpt(2);      // O_RDWR
			// The pseudo-terminal must be opened, granted and unlocked before its slave name is
			// linked.
			Assert.True(pty >= 0 && grantpt(pty) == 0 && unlockpt(pty) == 0);
			Func<Form, string, Button> button = (f, name) => (Button)f.Controls.Find(name, true)[0];
			// Registered before SearchForVUComPort opens the wizard, so the handler runs once it
			// is shown.
			StartTests.WhenShown<VUComPortConfigForm>(f =>
			{
				button(f, "nextButton").PerformClick();     // the cable is out
				// The link is made between the two Next clicks, so the port is absent at the first
				// look and present at the second.
				symlink(Marshal.PtrToStringAnsi(ptsname(pty)), port);
				button(f, "nextButton").PerformClick();     // the cable is in: the search
				button(f, "nextButton").PerformClick();     // confirmed
			});
			try
			{
				Assert.Equal(port, VUComPortConfigForm.SearchForVUComPort());
			}
			finally
			{
				// The link is removed and the pseudo-terminal closed even when the assertion
				// fails.
				File.Delete(port);
				close(pty);
			}

			// A second run cancels on its first page; the search must then return an empty string.
			StartTests.WhenShown<VUComPortConfigForm>(f => button(f, "cancelButton").PerformClick());
			Assert.Equal(string.Empty, VUComPortConfigForm.SearchForVUComPort());
		}

		[Fact]
		public void RemoteDownloadRequestIsRelayedToTheCompanyCardAndItsAnswersReachTheServer()
		{
			Linkage l = DatabaseTests.Connect();
			var server = new TM.Stubs.TGServer();
			string folder = Path.Combine(Path.GetTempPath(), "tm-card-reader-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("TM_CARD_READER", folder);
			tmSettings.Tacho_WebService_URL = server.Url;
			tmCompany.CompanyCode = TM.Stubs.TGServer.CompanyCode;
			tmCompany.SoapUser = TM.Stubs.TGServer.SoapUser;
			tmCompany.SoapPassword = TM.Stubs.TGServer.SoapPassword;
			tmCompany.MembershipState = "live";
			// Further static settings this test changes; unlike MembershipState, they are not put
			// back in finally.
			TMProxy.IctNoProxy = true;
			tmSettings.ClientID = 7;
			TM.Server.ws.ResetSessions();
			try
			{
				// Queues a request for vehicle AB12CDE with three commands for the card; four
				// answers are expected back.
				int request = server.QueueDownloadRequest(new TM.Server.TGRemoteDownloadRequest { compCode = TM.Stubs.TGServer.CompanyCode, vehCode = "AB12CDE" },
					T.B(0x00, 0xA4, 0x04, 0x0C, 0x06, 0xFF, 0x54, 0x41, 0x43, 0x48, 0x4F), T.B(0x00, 0xA4, 0x02, 0x0C, 0x02, 0x05, 0x01), T.B(0x00, 0xB0, 0x00, 0x00, 0x01));
				TM.Tacho.RemoteDownload.RemoteDownloadForm.LoadReader(l, new TM.Synchroniser.SynchroniserStatus(l, false), null);
				Form form = Application.OpenForms.OfType<TM.Tacho.RemoteDownload.RemoteDownloadForm>().Single();
				// A company card (type 4 in its application identification), put in once the screen is open.
				File.WriteAllBytes(Path.Combine(folder, "company.ddd"), T.Cat(F(0x0002, 0, T.Z(25)), F(0x0005, 0, T.Z(8)), Signed(0x0501, T.Cat(T.B(4), T.Z(4)))));
				// The store is locked because the server's own threads write to it while the test
				// reads.
				Func<TM.Server.TGRemoteDownloadStatus> status = () => { lock (server.Store) return server.Store.Records<TM.Server.TGRemoteDownloadRequest>().Single(r => r.recId == request).status; };
				// Waits up to 60 seconds, pumping messages, for the request to reach Completed.
				for (DateTime end = DateTime.Now.AddSeconds(60); status() != TM.Server.TGRemoteDownloadStatus.Completed && DateTime.Now < end; System.Threading.Thread.Sleep(50))
					Application.DoEvents();

				// The card is taken out: the client's polling thread ends.
				var thread = (System.Threading.Thread)form.GetType().GetField("workerThread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				File.Delete(Path.Combine(folder, "company.ddd"));
				// Up to 90 seconds for the thread to end once the card file is gone.
				for (DateTime end = DateTime.Now.AddSeconds(90); thread != null && thread.IsAlive && DateTime.Now < end; System.Threading.Thread.Sleep(50))
					Application.DoEvents();
				form.Close();
				Assert.False(thread.IsAlive);

				Assert.Equal(TM.Server.TGRemoteDownloadStatus.Completed, status());
				string[] answers;
				lock (server.Store)
					answers = server.Store.Records<TM.Server.TGRemoteDownloadAction>().Where(a => a.requestRecId == request && a.actionTo == TM.Server.TGRemoteDownloadActionTo.Server)
						.Select(a => BitConverter.ToString(a.payload)).ToArray();
				// The card's ATR after its reset, then its answer to each APDU.
				Assert.Equal(new[] { "3B-80-80-01-01", "90-00", "90-00", "04-90-00" }, answers);
			}
			finally
			{
				tmCompany.MembershipState = string.Empty;
				Environment.SetEnvironmentVariable("TM_CARD_READER", null);
				Directory.Delete(folder, true);
				server.Dispose();
				l.SqlCon.Close();
			}
		}

		[Fact]
		public void CompanyCardScreensReadIdButtonSendsItsSelectToTheCard()
		{
			Linkage l = DatabaseTests.Connect();
			string folder = Path.Combine(Path.GetTempPath(), "tm-card-reader-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("TM_CARD_READER", folder);
			tmCompany.MembershipState = "live";
			try
			{
				TM.Tacho.RemoteDownload.RemoteDownloadCompanyCardForm.LoadReader(l, new TM.Synchroniser.SynchroniserStatus(l, false), null);
				Form form = Application.OpenForms.OfType<TM.Tacho.RemoteDownload.RemoteDownloadCompanyCardForm>().Single();
				// A company card (type 4 in its application identification), put in once the screen is open; it is read.
				File.WriteAllBytes(Path.Combine(folder, "company.ddd"), T.Cat(F(0x0002, 0, T.Z(25)), F(0x0005, 0, T.Z(8)), Signed(0x0501, T.Cat(T.B(4), T.Z(4)))));
				Control log = form.Controls.Find("txtOut", true)[0];
				// Waits up to 60 seconds for the log to report the company card before pressing
				// button1.
				for (DateTime end = DateTime.Now.AddSeconds(60); !log.Text.Contains("Company Card Detected") && DateTime.Now < end; System.Threading.Thread.Sleep(50))
					Application.DoEvents();
				((Button)form.Controls.Find("button1", true)[0]).PerformClick();
				// The log text is taken before the form closes.
				string text = log.Text;
				form.Close();
				// The card's answer to the select (this card has no such application), not the command.
				Assert.Contains("RESPONSE6A 82", text);
			}
			finally
			{
				tmCompany.MembershipState = string.Empty;
				Environment.SetEnvironmentVariable("TM_CARD_READER", null);
				Directory.Delete(folder, true);
				l.SqlCon.Close();
			}
		}
	}
}
