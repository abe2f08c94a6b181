/*
 * Drives the sign-in kiosk's screens against a stub tacho server and the local database, then
 * checks what they wrote, showed or offered. The constructor builds a fresh fixture for each test.
 * It points the settings at the server, registers login "000042" with password "1234" for member
 * 42, clears this member's rows, and creates the menu that each screen is opened from. Screens
 * show themselves modally from their constructors, so a Dialogs helper has its steps queued before
 * the screen is built. Check is called once the constructor returns. Private controls are reached
 * by their field names through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TM.Server;
using TM.Settings;
using TM.SignIn;
using TM.SignIn.Worker;
using TM.Stubs;
using TM.Synchroniser;
using VelvoVex;
using Xunit;

namespace TM.Tests
{
	/// <summary>
	/// xUnit runs tests in one collection one at a time; this matters because the constructor
	/// writes static settings that other test classes also set.
	/// </summary>
	[Collection("TM.Settings statics")]
	public class SignInTests : IDisposable
	{
		/// <summary>
		/// Keys every row the tests write and read, apart from MemberCode 42, which is what the
		/// server login checks.
		/// </summary>
		const int LkMember = 90421;
		readonly TGServer server = new TGServer();
		readonly Linkage link = LocalDb.Link();
		readonly frmMenu menu;

		public SignInTests()
		{
			tmSettings.Tacho_WebService_URL = server.Url;
			tmSettings.ClientID = 7;
			tmCompany.Clear();
			tmCompany.CompanyCode = TGServer.CompanyCode;
			TMProxy.IctNoProxy = true;
			// The worker's sign-in password is checked by the server (UserLogin with the member code).
			server.Users.Add(new TGServer.User { Login = "000042", Password = "1234", CompanyCode = TGServer.CompanyCode, MemberCode = 42 });
			// Runs before each test, so a test starts with no rows for this member whatever an
			// earlier run left behind.
			link.SqlCon.ExecuteNoReturn("DELETE FROM wtd_new_times WHERE lk_mem_code = " + LkMember + "; DELETE FROM wtd_override WHERE lk_member_gid = " + LkMember +
				"; DELETE FROM t_drivers WHERE surname LIKE 'SignIn%'");
			menu = new frmMenu(link, new SynchroniserStatus(link, false));
		}

		public void Dispose()
		{
			menu.Dispose();
			server.Dispose();
			tmCompany.Clear();
		}

		/// <summary>
		/// An off-duty worker is offered only the duty button, so OnDuty decides what the duty
		/// button does.
		/// </summary>
		EmployeeSignIn Worker(bool onDuty)
		{
			return new EmployeeSignIn(link) { MemberCode = 42, LkMemberCode = LkMember, Firstname = "Wendy", Surname = "Worker", OnDuty = onDuty };
		}

		string[] Activities()
		{
			List<string> acts = new List<string>();
			// Ordering by last_update lists the activities in the order they were written, e.g.
			// begin-duty before end-duty.
			VelvoVex.SQL.rrDbDataReader r = link.SqlCon.Query("SELECT act FROM wtd_new_times WHERE lk_mem_code = " + LkMember + " ORDER BY last_update");
			while (r.Read())
				acts.Add(r.GetString(0));
			r.Close();
			return acts.ToArray();
		}

		/// <summary>
		/// The name must match a private instance field of the form's own type; otherwise GetField
		/// returns null and the call throws.
		/// </summary>
		static T Field<T>(Form form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		static void Click(Form form, string button)
		{
			Field<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// Clicks one keypad button per character ("1234" clicks btn1 to btn4), then btnE to
		/// submit.
		/// </summary>
		static void Enter(frmEnterPassword form, string password)
		{
			foreach (char digit in password)
				Click(form, "btn" + digit);
			Click(form, "btnE");
		}

		// The worker's options screen as the worker search hands it on: one button, the password.
		void UseOptions(EmployeeSignIn worker, string button, params Action<Form>[] then)
		{
			using (Dialogs d = new Dialogs())
			{
				// The options screen is answered first, then each given step in turn against the
				// next screen that opens.
				d.Then<frmEmployeeOptions>(f => Click(f, button));
				foreach (Action<Form> step in then)
					d.Then<Form>(step);
				// Returns only after the queued steps, or Dialogs.Fail, have closed the screens.
				new frmEmployeeOptions(link, new FormLoadInfo(menu), worker);
				d.Check();
			}
		}

		[Fact]
		public void AWorkerSignsInAndOutAndTheTimesLandInTheDatabase()
		{
			// Together with the further second subtracted below, this allows two seconds between
			// this clock and the stored time.
			DateTime before = DateTime.UtcNow.AddSeconds(-1);
			UseOptions(Worker(false), "m_cmdDuty", f => Enter((frmEnterPassword)f, "1234"), f => f.Close());
			// The worker is now on duty after BeginDuty, so the same button ends the duty.
			UseOptions(new EmployeeSignIn(link) { MemberCode = 42, LkMemberCode = LkMember, OnDuty = true, Activity = TgActivities.BeginDuty },
				"m_cmdDuty", f => Enter((frmEnterPassword)f, "1234"), f => f.Close());

			Assert.Equal(new[] { "begin-duty", "end-duty" }, Activities());
			Assert.True(link.SqlCon.QueryDateTime("SELECT min(t) FROM wtd_new_times WHERE lk_mem_code = " + LkMember) >= before.AddSeconds(-1));
		}

		[Fact]
		public void ViewAllListsTheCompanysDriversWhoAreIn()
		{
			// Of these drivers, only the first three belong to the server's company; two of those
			// are signed in and one of the two is locked.
			link.SqlCon.ExecuteNoReturn("INSERT INTO t_drivers (company, surname, christian_names, work_place, lock_status, signed_in, vehicle_vrn) VALUES " +
				"('" + TGServer.CompanyCode + "', 'SignInIn', 'Ann', 'Depot', 'No', '1', ''), " +
				"('" + TGServer.CompanyCode + "', 'SignInLocked', 'Lou', 'Depot', 'Yes', '1', ''), " +
				"('" + TGServer.CompanyCode + "', 'SignInOut', 'Otto', 'Depot', 'No', '0', 'AB12CDE'), " +
				"('OTHER', 'SignInElsewhere', 'Eve', 'Depot', 'No', '1', '')");
			string[] listed = null;
			string signedIn = null;
			menu.Show();
			using (Dialogs d = new Dialogs())
			{
				d.Then<frmViewAll>(f =>
				{
					// The listed names are labels whose names start with "lblTod", with first name
					// and surname joined by a no-break space.
					listed = Field<Panel>(f, "pnlMain").Controls.OfType<Label>().Where(l => l.Name.StartsWith("lblTod")).Select(l => l.Text).ToArray();
					signedIn = Field<Label>(f, "lblTotalActive").Text;
					f.Close();
				});
				Click(menu, "btnViewAll");
				d.Check();
			}

			// Otto is listed but signed out, so the total counts only Ann and Lou.
			Assert.Equal("2", signedIn);
			Assert.Contains("Ann\u00a0SignInIn", listed);
			Assert.Contains("Lou\u00a0SignInLocked  (Locked)", listed);
			Assert.Contains("Otto\u00a0SignInOut", listed);
			Assert.DoesNotContain(listed, l => l.Contains("SignInElsewhere"));
		}

		[Fact]
		public void AWrongPasswordIsRefusedAndNothingLands()
		{
			bool refused = false;
			UseOptions(Worker(false), "m_cmdDuty", f =>
			{
				// A password that differs from "1234": lblErrors is read before btnBk backs out
				// without saving.
				Enter((frmEnterPassword)f, "999");
				refused = Field<Control>(f, "lblErrors").Visible;
				Click(f, "btnBk");
			});

			Assert.True(refused);
			Assert.Empty(Activities());
		}

		[Fact]
		public void ARestTakenOutOfTheOfficeRecordsTheOverrideWithTheBreak()
		{
			// From work, the rest button leads to the out-of-office choice and then the password.
			UseOptions(new EmployeeSignIn(link) { MemberCode = 42, LkMemberCode = LkMember, OnDuty = true, Activity = TgActivities.Work },
				"m_cmdRest", f => Click(f, "_btnOutOfOffice"), f => Enter((frmEnterPassword)f, "1234"), f => f.Close());

			Assert.Equal(new[] { "break" }, Activities());
			// The out-of-office choice is stored as the text "True" beside the break.
			Assert.Equal("True", link.SqlCon.QueryString("SELECT res_txt FROM wtd_override WHERE lk_member_gid = " + LkMember));
		}

		[Fact]
		public void TheOptionsOfferedFollowTheWorkersDutyState()
		{
			// Returns the subset of the four option buttons that the screen made visible.
			string[] Offered(EmployeeSignIn worker)
			{
				string[] shown = null;
				using (Dialogs d = new Dialogs())
				{
					d.Then<frmEmployeeOptions>(f =>
					{
						shown = new[] { "m_cmdDuty", "m_cmdRest", "m_cmdAvailability", "m_cmdDashboard" }.Where(b => Field<Control>(f, b).Visible).ToArray();
						f.Close();
					});
					new frmEmployeeOptions(link, new FormLoadInfo(menu), worker);
					d.Check();
				}
				return shown;
			}

			Assert.Equal(new[] { "m_cmdDuty" }, Offered(Worker(false)));
			Assert.Equal(new[] { "m_cmdDuty", "m_cmdRest", "m_cmdAvailability", "m_cmdDashboard" },
				Offered(new EmployeeSignIn(link) { OnDuty = true, Activity = TgActivities.Work, MobileWorker = true }));
			// On a rest, the duty and availability buttons are hidden.
			Assert.Equal(new[] { "m_cmdRest", "m_cmdDashboard" }, Offered(new EmployeeSignIn(link) { OnDuty = true, Activity = TgActivities.Rest }));
		}

		[Fact]
		public void EachKeyOfTheVisitorsNameKeyboardTypesTheLetterItShows()
		{
			string shown = "", typed = null;
			using (Dialogs d = new Dialogs())
			{
				d.Then<TM.SignIn.Visitors.VisitorEnterNameForm>(f =>
				{
					// Only the private fields named "row…" are keys; those whose text starts with
					// a letter are clicked and collected, and 26 distinct letters are expected.
					foreach (FieldInfo key in f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(k => k.Name.StartsWith("row")))
					{
						Button button = (Button)key.GetValue(f);
						if (char.IsLetter(button.Text, 0))
						{
							shown += button.Text;
							button.PerformClick();
						}
					}
					typed = Field<Control>(f, "nameLabel").Text;
					Click(f, "cancelButton");
				});
				new TM.SignIn.Visitors.VisitorEnterNameForm(link, new FormLoadInfo(menu), 1);
				d.Check();
			}

			Assert.Equal(shown, typed.ToUpper());
			Assert.Equal(26, shown.Distinct().Count());
		}

		[Fact]
		public void TheActivityNamesReadBackAsTheSignInStates()
		{
			Assert.Equal(TgActivities.Drive, EmployeeSignIn.GetTgActivity("Driving"));
			Assert.Equal(TgActivities.Rest, EmployeeSignIn.GetTgActivity("Break"));
			Assert.Equal(TgActivities.BeginDuty, EmployeeSignIn.GetTgActivity("Begin Work Duty"));
			Assert.Equal(TgActivities.EndDuty, EmployeeSignIn.GetTgActivity("End Work Duty"));
			// The lowercase name does not read back as Drive, so this lookup depends on case.
			Assert.Equal(TgActivities.EndDuty, EmployeeSignIn.GetTgActivity("driving"));
		}

		/// <summary>
		/// Answers the program's modal screens in turn (they show themselves from their constructors):
		/// each step waits until a screen of its type is open, then acts on it.
		/// </summary>
		sealed class Dialogs : IDisposable
		{
			/// <summary>
			/// Steps are taken in the order queued, and each is matched against the type of the
			/// next open screen.
			/// </summary>
			readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
			/// <summary>
			/// Screens that have been acted on stay here, so a screen still open after its step is
			/// not matched again.
			/// </summary>
			readonly HashSet<Form> done = new HashSet<Form>();
			/// <summary>
			/// A WinForms timer ticks on the UI thread, so it keeps ticking inside each modal
			/// screen's message loop.
			/// </summary>
			readonly Timer timer = new Timer { Interval = 50 };
			/// <summary>
			/// The 20-second limit is measured from construction, not from each step.
			/// </summary>
			readonly DateTime start = DateTime.Now;
			Exception error;

			public Dialogs()
			{
				timer.Tick += Tick;
				timer.Start();
			}

			/// <summary>Rethrows what a step threw; fails when a screen that was waited for did not open.</summary>
			public void Check()
			{
				if (error != null)
					throw new Exception("a step on a screen failed", error);
				Assert.Empty(steps.Select(s => s.Key.Name));
			}

			public void Then<T>(Action<T> act) where T : Form
			{
				steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
			}

			void Tick(object sender, EventArgs e)
			{
				if (steps.Count == 0)
					return;
				// Takes the last unhandled screen in OpenForms, which is the one opened most
				// recently.
				Form open = Screens().LastOrDefault(f => !done.Contains(f));
				if (DateTime.Now - start > TimeSpan.FromSeconds(20))
					Fail(new TimeoutException(steps.Peek().Key.Name + " did not open"));
				else if (open != null && steps.Peek().Key.IsInstanceOfType(open))
				{
					done.Add(open);
					Action<Form> step = steps.Dequeue().Value;
					// Run from the screen's own message loop, not the tick: a step that opens the
					// next modal screen then leaves the timer free to tick in that screen's loop.
					open.BeginInvoke((MethodInvoker)delegate
					{
						try { step(open); }
						catch (Exception ex) { Fail(ex); }
					});
				}
			}

			static List<Form> Screens()
			{
				// The menu is left out because it stays open for the whole test.
				return Application.OpenForms.Cast<Form>().Where(f => f.Visible && f is FormSignInBase && !(f is frmMenu)).ToList();
			}

			// The screens are closed so that the modal calls return and the test ends.
			void Fail(Exception ex)
			{
				// Only the first error is kept; later ones are usually caused by the closing
				// itself.
				error = error ?? ex;
				steps.Clear();
				Screens().ForEach(f => f.Close());
			}

			/// <summary>
			/// Disposing the timer stops its ticks, so no step runs after the test.
			/// </summary>
			public void Dispose()
			{
				timer.Dispose();
			}
		}
	}
}
