/*
 * Exercises analogue tachograph charts: discs are drawn as bitmaps, fed to the scanner classes
 * through the folder named by the SCANNER_FOLDER environment variable, saved to and listed from
 * the local database, and analysed into timed activities. Tests that store charts set up company
 * P024 and its scanning user through Server and undo that with EndChartTest in a finally block.
 * Other tests drive the disc analysis directly, the event editor, the analyse form and the batch
 * entry dialog of the ADM company. MidnightAngle is a shared static that the drawing helpers read
 * and one test changes and restores.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using TM.Objects.Tacho;
using TM.Tacho.Analogue;
using TM.Tacho.Analogue.DiskImageProcessing;
using VelvoVex;
using Xunit;

namespace TM.Tests
{
	/// <summary>
	/// Part 024: analogue charts "scanned" through the scanner stand-in (a folder feeder), stored,
	/// listed and analysed into activities by the disc analysis; events edited and saved.
	/// </summary>
	public class AnalogueTests
	{
		/// <summary>
		/// Stamped on each bitmap and used to size the disc in pixels: 4.8225 * 200 / 2 gives a
		/// radius of 482.25.
		/// </summary>
		const int Dpi = 200;
		/// <summary>
		/// Mutable because the upright-chart test swaps it for π and must put 0.5 back afterwards.
		/// </summary>
		static double MidnightAngle = 0.5;   // the disc is turned: midnight is not at the top

		/// <summary>A point of the disc at a time of day (seconds) and a radius, clockwise from midnight.</summary>
		static PointF At(PointF c, double seconds, double r)
		{
			// The angle falls as the time rises, which turns the trace clockwise on screen. With
			// MidnightAngle π, midnight is at (c.X, c.Y - r), the top, and 06:00 gives a = π/2, a
			// point r to the right of the centre.
			double a = MidnightAngle - 2 * Math.PI * seconds / 86400;
			return new PointF((float)(c.X + r * Math.Sin(a)), (float)(c.Y + r * Math.Cos(a)));
		}

		/// <summary>
		/// Fills a ring segment as one polygon: the outer edge runs forward and the inner edge back
		/// in 30-second steps. 06:00 to 09:00 gives 361 points per edge.
		/// </summary>
		static void Band(Graphics g, PointF c, double from, double to, double r0, double r1)
		{
			var pts = new List<PointF>();
			for (double t = from; t <= to; t += 30) pts.Add(At(c, t, r1));
			for (double t = to; t >= from; t -= 30) pts.Add(At(c, t, r0));
			g.FillPolygon(Brushes.Black, pts.ToArray());
		}

		/// <summary>
		/// A chart disc on the scanner's black background: its centre timing mark (40 minutes
		/// ending at midnight) and a trace that is thicker the busier the driver.
		/// </summary>
		static Bitmap DrawChart(params (double from, double to, double thickness)[] trace)
		{
			int size = 1100;
			var bm = new Bitmap(size, size, PixelFormat.Format24bppRgb);
			bm.SetResolution(Dpi, Dpi);
			// A 1100-pixel square around a disc about 964 pixels across leaves a black margin, as
			// a scanned sheet has.
			double radius = 4.8225 * Dpi / 2;
			var c = new PointF(size / 2f, size / 2f);
			using (Graphics g = Graphics.FromImage(bm))
			{
				g.Clear(Color.Black);
				g.FillEllipse(Brushes.White, (float)(c.X - radius), (float)(c.Y - radius), (float)(2 * radius), (float)(2 * radius));
				// The timing mark runs from 23:20 to midnight between 0.40 and 0.47 of the radius,
				// inside the trace that starts at 0.5.
				Band(g, c, 86400 - 40 * 60, 86400, radius * 0.40, radius * 0.47);
				foreach (var p in trace)
					Band(g, c, p.from, p.to, radius * 0.5, radius * 0.5 + p.thickness);
			}
			return bm;
		}

		static long ScanOneChart(Linkage l, string folder, Bitmap chart)
		{
			chart.Save(Path.Combine(folder, "chart1.tif"), ImageFormat.Tiff);
			// Set after the file is written, so the scanner finds the sheet as soon as it is
			// loaded.
			Environment.SetEnvironmentVariable("SCANNER_FOLDER", folder);
			using (var scanner = new ScannerImageMan(null, l.SqlCon, "Folder Scanner"))
			{
				scanner.LoadScanner();
				Assert.True(scanner.Scan());
				Assert.Equal(1, scanner.ImageCount);
				Assert.Equal(1, scanner.Images.SaveImageCollection(l));
			}
			// A scan removes the file from the folder.
			Assert.False(File.Exists(Path.Combine(folder, "chart1.tif")));   // the sheet has left the feeder
			var store = new AnalogueImageStore(l.SqlCon, 1, 50, AnalogueImageStoreFilter.ScannedByUser);
			AnalogueImageRecord listed = store.Cast<AnalogueImageRecord>().Single();
			// The name is looked up through the server from ClientSettings.UserName, which Server
			// sets to the user registered as Sam Scanner.
			Assert.Equal("Sam Scanner", listed.ScannedByName);
			return listed.LkRecordId;
		}

		/// <summary>The server stand-in that gives the chart list its scanners' names, for company P024.</summary>
		static TM.Stubs.TGServer Server()
		{
			var server = new TM.Stubs.TGServer();
			server.Companies.Add(new TM.Stubs.TGServer.Company { Code = "P024", SoapUser = "P024", SoapPassword = TM.Stubs.TGServer.SoapPassword });
			server.Users.Add(new TM.Stubs.TGServer.User { Login = "p024 scanner", CompanyCode = "P024", FirstName = "Sam", Surname = "Scanner" });
			TM.Settings.tmSettings.Tacho_WebService_URL = server.Url;
			// The company code and SOAP user both become P024, which the listing and the charts'
			// comp_code go by.
			TM.Settings.tmCompany.CompanyCode = TM.Settings.tmCompany.SoapUser = "P024";
			TM.Settings.tmCompany.SoapPassword = TM.Stubs.TGServer.SoapPassword;
			TM.Settings.TMProxy.IctNoProxy = true;
			TM.Settings.tmSettings.ClientID = 7;
			TM.Server.ws.ResetSessions();
			ClientSettings.UserName = "p024 scanner";
			return server;
		}

		/// <summary>Ends a test that used <see cref="Server"/>: the company's charts are deleted, the company and the stand-in let go.</summary>
		static void EndChartTest(Linkage l, TM.Stubs.TGServer server)
		{
			// Charts first, while the connection is still open; then the company code is cleared
			// so later tests do not run as P024.
			l.SqlCon.ExecuteNoReturn("DELETE FROM at_chart_img WHERE comp_code = 'P024'");
			TM.Settings.tmCompany.CompanyCode = string.Empty;
			server.Dispose();
			l.SqlCon.Close();
		}

		[Fact]
		public void ChartIsScannedStoredListedAndAnalysedIntoItsActivities()
		{
			Linkage l = DatabaseTests.Connect();
			var server = Server();
			string folder = Path.Combine(Path.GetTempPath(), "p024-scan-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				// Thicknesses 14, 10, 5 and 14 over 06–09, 09–10, 10–11 and 11–13 are expected
				// back as driving, work, available and driving.
				long id = ScanOneChart(l, folder, DrawChart((6 * 3600, 9 * 3600, 14), (9 * 3600, 10 * 3600, 10), (10 * 3600, 11 * 3600, 5), (11 * 3600, 13 * 3600, 14)));
				AnalogueImage chart = AnalogueImage.CreateFromDatabase(l.SqlCon, id);
				// The lock is taken before analysing and released once the events have been
				// checked.
				Assert.True(chart.GetLock());
				Assert.True(new AnalyseTachoChart(l.SqlCon).Analyse(chart));
				// Only activity records with a positive length count; start and length are rounded
				// to tenths of an hour so drawing error does not matter.
				var activities = chart.Events.EventList.Cast<AnalogueEvent>().Where(e => e.IsActivityRecord && e.Length > TimeSpan.Zero)
					.Select(e => (e.Mode, Math.Round(e.EventTime.TimeOfDay.TotalHours, 1), Math.Round(e.Length.TotalHours, 1))).ToArray();
				Assert.Equal(new[] { (AnalogueEventModes.Driving, 6.0, 3.0), (AnalogueEventModes.Work, 9.0, 1.0),
					(AnalogueEventModes.Available, 10.0, 1.0), (AnalogueEventModes.Driving, 11.0, 2.0) }, activities);
				chart.ReleaseLock();
			}
			finally
			{
				Directory.Delete(folder, true);
				EndChartTest(l, server);
			}
		}
	
		[Fact]
		public void ScanWithAnEmptyFeederStoresNothing()
		{
			Linkage l = DatabaseTests.Connect();
			var server = Server();
			string folder = Path.Combine(Path.GetTempPath(), "p024-empty-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("SCANNER_FOLDER", folder);
			try
			{
				var messages = new List<string>();
				using (var scanner = new ScannerImageMan(null, l.SqlCon, "Folder Scanner"))
				{
					scanner.ScannerProgressEvent += messages.Add;
					scanner.LoadScanner();
					Assert.False(scanner.Scan());
					Assert.Equal(0, scanner.ImageCount);
				}
				// The empty feeder is reported through the progress event rather than by an
				// exception, and nothing is stored.
				Assert.Contains("Please load feeder", messages);
				Assert.Empty(new AnalogueImageStore(l.SqlCon, 1, 50, AnalogueImageStoreFilter.ScannedByUser).Cast<AnalogueImageRecord>());
			}
			finally
			{
				Directory.Delete(folder, true);
				TM.Settings.tmCompany.CompanyCode = string.Empty;
				server.Dispose();
				l.SqlCon.Close();
			}
		}

		[Fact]
		public void ShortInterruptionsBetweenRestsAreMergedIntoTheRest()
		{
			var tda = new TachoDiskAnalysis();
			// Gives nine periods: rest 0–360, driving 360–370, rest 370–480 and so on, ending with
			// rest 790–1440.
			int[] minutes = { 0, 360, 370, 480, 490, 540, 720, 780, 790, 1440 };   // rest and driving by turns
			for (int i = 0; i + 1 < minutes.Length; i++)
				tda.addPeriod(i % 2 == 0 ? TachoDiskAnalysis.Mode.Rest : TachoDiskAnalysis.Mode.Driving, minutes[i] * 60, minutes[i + 1] * 60);
			// 45 minutes: each 10-minute drive is shorter and is merged into the rests around it,
			// while 540–720 (180 minutes) stays, which yields the three periods expected.
			TachoDiskAnalysis.shortestValidPeriod = 45 * 60;
			tda.fixForPresentation();
			Assert.Equal(new[] { "Rest 0 540", "Driving 540 720", "Rest 720 1440" },
				tda.analysisPeriods.Cast<TachoDiskAnalysisPeriod>().Select(p => p.mode + " " + p.start / 60 + " " + p.finish / 60));
		}

		[Fact]
		public void UprightChartWithoutCentreMarkIsTimedByItsPear()
		{
			// Upright, noon is at the bottom, where the unwrapped pear image starts and ends; the
			// pear points just before noon, and the nearest hour mark is found across that end.
			MidnightAngle = Math.PI;
			try
			{
				Bitmap chart = DrawChart((6 * 3600, 9 * 3600, 14));
				var c = new PointF(chart.Width / 2f, chart.Height / 2f);
				float r = 4.8225f * Dpi / 2;
				using (Graphics g = Graphics.FromImage(chart))
				{
					// A white disc of 0.48 of the radius covers the centre timing mark (0.40–0.47)
					// but stops short of the trace at 0.5.
					g.FillEllipse(Brushes.White, c.X - 0.48f * r, c.Y - 0.48f * r, 0.96f * r, 0.96f * r);   // no centre mark
					g.FillEllipse(Brushes.Black, c.X - 0.2f * r, c.Y - 0.2f * r, 0.4f * r, 0.4f * r);
					// The pear's sides sit at 11:30 and 12:30 on 0.18 of the radius, and its tip
					// at 11:50 on 0.28.
					g.FillPolygon(Brushes.Black, new[] { At(c, 41400, 0.18 * r), At(c, 42600, 0.28 * r), At(c, 45000, 0.18 * r) });
				}
				// Analysed from the bitmap alone, with no database, so the times can come only
				// from the pear and the hour marks.
				var driving = new TachoDiskImage(chart).analyze().analysisPeriods.Cast<TachoDiskAnalysisPeriod>().First(p => p.mode == TachoDiskAnalysis.Mode.Driving);
				Assert.Equal(6.0, Math.Round(driving.start / 3600.0, 1));
			}
			finally
			{
				MidnightAngle = 0.5;
			}
		}

		[Fact]
		public void ScannerSwitchedOnAfterLoadingScans()
		{
			Linkage l = DatabaseTests.Connect();
			string folder = Path.Combine(Path.GetTempPath(), "p024-off-" + Guid.NewGuid().ToString("N"));
			// The folder does not exist when LoadScanner runs and is created only after it, which
			// is the "switched on later" case.
			Environment.SetEnvironmentVariable("SCANNER_FOLDER", folder);   // no folder yet: switched off
			try
			{
				using (var scanner = new ScannerImageMan(null, l.SqlCon, "Folder Scanner"))
				{
					scanner.LoadScanner();
					Directory.CreateDirectory(folder);
					new Bitmap(8, 8).Save(Path.Combine(folder, "chart1.tif"), ImageFormat.Tiff);
					Assert.True(scanner.Scan());
					Assert.Equal(1, scanner.ImageCount);
				}
			}
			finally
			{
				if (Directory.Exists(folder)) Directory.Delete(folder, true);
				l.SqlCon.Close();
			}
		}

		[Fact]
		public void SingleSidedChartsOnADuplexScannerAreNotPaired()
		{
			Linkage l = DatabaseTests.Connect();
			string folder = Path.Combine(Path.GetTempPath(), "p024-duplex-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("SCANNER_FOLDER", folder);
			try
			{
				new Bitmap(8, 8).Save(Path.Combine(folder, "chart1.tif"), ImageFormat.Tiff);
				new Bitmap(8, 8).Save(Path.Combine(folder, "chart2.tif"), ImageFormat.Tiff);
				using (var scanner = new ScannerTwainDotNet(null, l.SqlCon, "Folder Scanner"))
				{
					scanner.LoadScanner();
					// Set after LoadScanner; two single-sided sheets must still count as two
					// charts, not as the two sides of one.
					scanner.Duplex = true;   // the scanner can scan both sides; its settings ask for one
					Assert.True(scanner.Scan());
					Assert.Equal(2, scanner.Images.TachoCount);
				}
			}
			finally
			{
				Directory.Delete(folder, true);
				l.SqlCon.Close();
			}
		}

		/// <summary>Answers the dialog that opens next: the controls named get their values, then OK.</summary>
		static System.Windows.Forms.Timer Answer(Action<System.Windows.Forms.Form> fill)
		{
			// Stops itself on the first visible event editor, so it answers one dialog; the caller
			// disposes it with using.
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				var form = System.Windows.Forms.Application.OpenForms.OfType<frmEventEdit>().FirstOrDefault();
				if (form == null || !form.Visible) return;
				timer.Stop();
				fill(form);
				((System.Windows.Forms.Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
			};
			timer.Start();
			return timer;
		}

		// A scanned chart with one work event at 08:00, saved and read back from the database.
		static AnalogueImage StoredChart(Linkage l)
		{
			var ms = new MemoryStream();
			new Bitmap(8, 8).Save(ms, ImageFormat.Tiff);
			// An 8×8 image is enough here, since these tests deal with events and storage and not
			// with the picture.
			AnalogueImage chart = AnalogueImage.CreateFromScanner(l.SqlCon, false, ms.ToArray(), "tiff", "2.3.3", TachoDataSources.scanner, "Folder Scanner");
			// The date part 1900-01-01 is a placeholder; only the time of day, 08:00, matters to
			// the chart.
			chart.Events.InsertNewEvent(new DateTime(1900, 1, 1, 8, 0, 0), AnalogueEventModes.Work, ActivityStates.DriverSingle);
			Assert.True(chart.SaveToLocalDb());
			// Read back fresh, so callers start from the stored state rather than from the
			// in-memory object that was saved.
			return AnalogueImage.CreateFromDatabase(l.SqlCon, chart.LkRecordId);
		}

		[Fact]
		public void EventEditedOnAChartIsSavedAndReadBack()
		{
			Linkage l = DatabaseTests.Connect();
			var server = Server();
			try
			{
				AnalogueImage chart = StoredChart(l);
				Assert.True(chart.GetLock());
				var list = new TachoChartEventList();
				list.SetLinkage(l);
				list.SetAnaloguImage(chart);
				var row = list.Controls.OfType<System.Windows.Forms.Panel>().First().Controls.OfType<TachoChartEvent>().Single(r => r.analogueEvent.Mode == AnalogueEventModes.Work);
				// The work event's row becomes the current one, which EditEvent then opens in the
				// editor.
				list.setCurrentTachoControl(row);
				using (Answer(form =>
				{
					((System.Windows.Forms.RadioButton)form.Controls.Find("radDriving", true).Single()).Checked = true;
					((VelvoVex.Controls.DateTimeCtrl.rrTime)form.Controls.Find("rrEventTime", true).Single()).Value = new DateTime(1900, 1, 1, 8, 30, 0);
				}))
					list.EditEvent();
				Assert.True(chart.SaveToLocalDb());
				chart.ReleaseLock();

				var back = AnalogueImage.CreateFromDatabase(l.SqlCon, chart.LkRecordId).Events.EventList.Cast<AnalogueEvent>()
					.Where(e => e.IsActivityRecord).Select(e => (e.Mode, e.EventTime.TimeOfDay));
				// The changed event is the first activity record read back from the database.
				Assert.Equal((AnalogueEventModes.Driving, new TimeSpan(8, 30, 0)), back.First());   // then the rest that ends it
			}
			finally
			{
				EndChartTest(l, server);
			}
		}

		[Fact]
		public void AnalyserKeepsItsLockWhileClosingIsCancelled()
		{
			Linkage l = DatabaseTests.Connect();
			var server = Server();
			try
			{
				AnalogueImage chart = StoredChart(l);
				using (var form = new ChartAnalyseForm(l, chart))
				{
					form.Show();
					// Showing the form takes the chart's lock.
					Assert.True(chart.GotLock);
					chart.Events.InsertNewEvent(new DateTime(1900, 1, 1, 10, 0, 0), AnalogueEventModes.Driving, ActivityStates.DriverSingle);
					// The answer is registered before Close, which asks whether to save the
					// unsaved event added above.
					ControlsTests.WhenShown<VelvoVex.Controls.MessageBox.rrMessageBox>(box => ((System.Windows.Forms.Button)box.Controls.Find("btn03", true)[0]).PerformClick());   // save the changes? Cancel
					form.Close();
					// Cancelling the save question keeps the form open.
					Assert.True(form.Visible);
					Assert.True(chart.GotLock);   // the edits stay open, so no one else may take the chart
					((System.Windows.Forms.Button)form.Controls.Find("btnCancel", true)[0]).PerformClick();
					// The form's own Cancel button gives the lock up.
					Assert.False(chart.GotLock);
				}
			}
			finally
			{
				EndChartTest(l, server);
			}
		}

		[Fact]
		public void DriverMadeWithTheBatchEntrysNewButtonIsTheBatchsDriver()
		{
			VelvoVex.SQL.SqlConnection con = AdminFormsTests.CompanyOf("live");
			// The new driver's defaults: a mobile worker under EU rules.
			con.ExecuteNoReturn("INSERT INTO worker_types (mobile_worker, under_eu_regs, night_worker, hazardous_worker, passenger_vehicle, young_worker, junior_doctor, service_type, valid) VALUES (true, true, false, false, false, false, false, 'WTD', true)");
			// Starts as Abort so the later check fails if the handler never reaches the Apply
			// click.
			var refused = System.Windows.Forms.DialogResult.Abort;
			string said = null;
			StartTests.WhenShown<frmBatchEntry>(batch =>
			{
				// Registered before New is clicked, so the worker screen that button opens is
				// filled and saved.
				StartTests.WhenShown<TM.Admin.Forms.Worker.frmWorker>(worker =>
				{
					var driver = (TM.Objects.rrDataObjectEmployee)worker.DataObject;
					driver.fFirstName.Value = "Ann";
					driver.fSurname.Value = "Batch";
					AdminFormsTests.Ok(worker);
				});
				((System.Windows.Forms.Button)batch.Controls.Find("btnDriverNew", true)[0]).PerformClick();
				// Apply with tomorrow's chart date is refused, and the batch stays open for a valid date.
				var date = (VelvoVex.Controls.DateTimeCtrl.rrDate)batch.Controls.Find("rrChartDate", true)[0];
				date.Value = DateTime.Today.AddDays(1);
				ControlsTests.WhenShown<VelvoVex.Controls.MessageBox.rrMessageBox>(box => { said = box.Controls.Find("txtMessage", true)[0].Text; ((System.Windows.Forms.Button)box.Controls.Find("btn01", true)[0]).PerformClick(); });
				((System.Windows.Forms.Button)batch.Controls.Find("btnApply", true)[0]).PerformClick();
				// Read right after the refused Apply: None shows the dialog was not closed.
				refused = batch.DialogResult;
				date.Value = DateTime.Today;
				((System.Windows.Forms.Button)batch.Controls.Find("btnApply", true)[0]).PerformClick();
			});
			try
			{
				// The handlers above run while this constructor shows the batch dialog, so said
				// and refused are set by the time it returns.
				var entry = new frmBatchEntry(new Linkage(con, null), 1);
				Assert.Equal("Please enter a valid chart date.", said);
				Assert.Equal(System.Windows.Forms.DialogResult.None, refused);
				Assert.True(entry.BatchApplied);
				// The batch's driver must be the member saved by the New button, found by its
				// surname.
				Assert.Equal(con.QueryString("SELECT lk_mem_code::text FROM member WHERE comp_code = 'ADM' AND s_name = 'Batch'"), entry.LkMemberCode.ToString());
			}
			finally { con.Close(); }
		}

		[Fact]
		public void UndoOnAStoredChartGivesBackItsStoredEvents()
		{
			Linkage l = DatabaseTests.Connect();
			var server = Server();
			try
			{
				AnalogueImage chart = StoredChart(l);
				// Counted after the read-back, so it is the number of stored events that Undo must
				// return to.
				int stored = chart.Events.Count;
				Assert.True(stored > 0);
				chart.Events.InsertNewEvent(new DateTime(1900, 1, 1, 10, 0, 0), AnalogueEventModes.Driving, ActivityStates.DriverSingle);
				chart.Undo();
				Assert.Equal(stored, chart.Events.Count);
			}
			finally
			{
				EndChartTest(l, server);
			}
		}
	}
}
