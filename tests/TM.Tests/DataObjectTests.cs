/*
 * LocalDb connects to the local test database with a fixed user and builds a filter on a record's
 * code. The tests use it to insert a note, load it for editing, save it again and read it back.
 * They also check that a data manager's transaction connection closes on Dispose, and that an app
 * version below the stored version flag is refused while the upgrade form is shown.
 */
using System;
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Controls.Forms.Messaging;
using VelvoVex.Data;
using VelvoVex.Data.Versioning;
using VelvoVex.SQL;
using Xunit;

namespace TM.Tests
{
	// The local database (db/setup.sh), reached the way 011's StartUp.SetupLocalDatabaseConnection does.
	static class LocalDb
	{
		public static SqlConnection Connect()
		{
			// The user name is a global setting that other tests also change, so it is reset on
			// every connect.
			ClientSettings.UserName = "tester";
			return Link().SqlCon;
		}

		public static Linkage Link()
		{
			Linkage l = new Linkage((Form)null);
			// The password is empty. A refused connection fails the test here rather than later.
			Assert.True(l.SqlCon.Connect("rt_web", string.Empty, "127.0.0.1", "rt_web_local", 30));
			return l;
		}

		public static rrDbFilterCollection Code(SqlConnection con, object code)
		{
			rrDbFilterCollection f = new rrDbFilterCollection(con);
			f.Add("code", code, "notes");
			return f;
		}
	}

	public class DataObjectTests
	{
		[Fact]
		public void NoteIsInsertedLoadedEditedAndSaved()
		{
			SqlConnection con = LocalDb.Connect();
			rrDataObject_Note note = new rrDataObject_Note(con, null, false);
			Assert.Equal(rrDataObjectState.Write, note.State);
			note.f_Subject.Value = "first";
			note.f_CreatedBy.Value = "tester";
			Assert.True(note.DbCommit());
			// The code is read after DbCommit, where the insert supplies it. It then keys the
			// later loads.
			object code = note.f_Code.Value;

			rrDataObject_Note edit = new rrDataObject_Note(con, LocalDb.Code(con, code), false);
			Assert.Equal("first", edit.f_Subject.Value.ToString());
			edit.f_Subject.Value = "second";
			Assert.True(edit.DbCommit());

			rrDataObject_Note read = new rrDataObject_Note(con, LocalDb.Code(con, code), true);
			Assert.Equal("second", read.f_Subject.Value.ToString());
		}
	
		// rrDataManager's job: a form's manager works in its own transaction connection, which
		// Dispose releases.
		[Fact]
		public void DataManagerReleasesItsTransactionConnection()
		{
			rrDataManager dm = new rrDataManager(LocalDb.Connect(), null);
			Assert.True(dm.SqlTrans.IsOpen);
			// FrmClose has to succeed before Dispose, which is what closes the transaction
			// connection.
			Assert.True(dm.FrmClose());
			dm.Dispose();
			Assert.False(dm.SqlTrans.IsOpen);
		}

		[Fact]
		public void AnAppOlderThanTheVersionFlagIsRefused()
		{
			Linkage l = LocalDb.Link();
			string flag = new Flags(l).GetFlag("Zenvavia.NET version");
			// Lowering Minor below needs a flag whose minor part is at least 1, because Version
			// rejects a negative component.
			Version v = new Version(flag);
			Assert.True(VersionCheck.CheckAppVersion(l, "Zenvavia.NET", v, "", false));
			bool upgradeShown = false;
			// This must be set up before the refusing call, which only returns once the upgrade
			// form closes.
			ControlsTests.WhenShown<frmAppUpgrade>(f => { upgradeShown = true; f.Close(); });
			Assert.False(VersionCheck.CheckAppVersion(l, "Zenvavia.NET", new Version(v.Major, v.Minor - 1, 0), "", false));
			Assert.True(upgradeShown);
		}
	}
}
