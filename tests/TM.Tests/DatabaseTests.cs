using System;
using Npgsql;
using VelvoVex;
using VelvoVex.SQL;
using Xunit;

namespace TM.Tests
{
	// Needs the database db/setup.sh makes (.ci/test runs it first).
	public class DatabaseTests
	{
		// Connects the way 011 StartUp.SetupLocalDatabaseConnection does, the server setting pointed
		// at this machine; the database trusts rt_web there, so the hidden password is not needed.
		internal static Linkage Connect()
		{
			ClientSettings.AppName = "Zenvavia.NET";
			ClientSettings.AppVersion = new Version(2, 3, 3, 0);
			ClientSettings.Database = "rt_web_local";
			ClientSettings.sDBAUser = "rt_web";
			ClientSettings.Server = "127.0.0.1";

			Linkage l = new Linkage();
			l.SqlCon.Description = "Zenvavia";
			Assert.True(l.SqlCon.Connect(ClientSettings.sDBAUser, "", ClientSettings.Server, ClientSettings.Database, ClientSettings.DatabaseTimeout));
			return l;
		}

		// 011 StartUp.CheckDatabaseVersion / CheckLanguageVersion and 006 VersionCheck.CheckAppVersion:
		// the same flags, read through Flags, pass the same comparisons.
		[Fact]
		public void StartChecksPassOnTheSetUpDatabase()
		{
			Linkage l = Connect();
			try
			{
				Flags flags = new Flags(l);
				Assert.True(CommonFunctions.GetVersion(flags.GetFlag("db_structure_version")) >= new Version(0, 3, 24));
				Assert.True(CommonFunctions.GetVersion(flags.GetFlag("lang_dictionary_version")) >= new Version(0, 0, 6));
				string app = flags.GetFlag("Zenvavia.NET version");
				Assert.NotEqual(string.Empty, app);
				Assert.False(CommonFunctions.GetVersion(app) > ClientSettings.AppVersion);
			}
			finally { l.SqlCon.Close(); }
		}

		// tg_vehicle is the table 018's vehicle screen and 022's SyncVehicle share (019 rrDataObjectVehicle);
		// a row goes in and comes back with the types 019 VehicleIdentification reads it by.
		[Fact]
		public void VehicleTableTakesARowAndGivesItBack()
		{
			Linkage l = Connect();
			try
			{
				Assert.True(l.SqlCon.BeginTransaction());
				NpgsqlCommand cmd = new NpgsqlCommand("INSERT INTO tg_vehicle (comp_code, veh_code, reg_no, reg_nation, lk_site_no, date_left) VALUES (@c, @v, @r, @n, @s, @d)");
				cmd.Parameters.AddWithValue("c", "TST");
				cmd.Parameters.AddWithValue("v", "T1");
				cmd.Parameters.AddWithValue("r", "AB12 CDE");
				cmd.Parameters.AddWithValue("n", (short)44);
				cmd.Parameters.AddWithValue("s", 7);
				cmd.Parameters.AddWithValue("d", new DateTime(2024, 1, 8));
				Assert.Equal(1, l.SqlCon.Execute(cmd));

				rrDbDataReader dr = l.SqlCon.Query("SELECT reg_no, reg_nation, lk_site_no, date_left FROM tg_vehicle WHERE comp_code = 'TST' AND veh_code = 'T1'");
				Assert.True(dr.Read());
				Assert.Equal("AB12 CDE", dr.GetString(0));
				Assert.Equal((short)44, dr.GetInt16(1));
				Assert.Equal(7, dr.GetInt32(2));
				Assert.Equal(new DateTime(2024, 1, 8), dr.GetDateTime(3));
				dr.Close();
			}
			finally
			{
				l.SqlCon.Rollback();
				l.SqlCon.Close();
			}
		}
	}
}
