using System;
using VelvoVex;
using Zenvavia.Model;
using Xunit;

namespace TM.Tests
{
	public class ModelVehicleTests
	{
		// 022 InsertVehicle's job: a vehicle is saved (insert), loaded by company and code, changed
		// and saved again (update) through 012's own SQL.
		[Fact]
		public void VehicleSavesAndLoads()
		{
			Linkage l = DatabaseTests.Connect();
			try
			{
				Assert.True(l.SqlCon.BeginTransaction());
				Vehicle v = Vehicle.LoadVehCode(l.SqlCon, "TST", "V1");
				Assert.True(v.LocalNew);
				v.VehCode = "V1";
				v.CompCode = "TST";
				v.RegNation = 44;
				v.RegNo = "AB12 CDE";
				v.LkSiteNo = 3;
				v.TachoMedia = "DIGITAL";
				v.MotDate = new DateTime(2024, 5, 1);
				v.Created = v.LastUpdate = new DateTime(2024, 1, 2, 3, 4, 5);
				v.Save(l.SqlCon);

				v = Vehicle.LoadVehCode(l.SqlCon, "TST", "V1");
				Assert.False(v.LocalNew);
				Assert.Equal("AB12 CDE", v.RegNo);
				Assert.Equal((short)44, v.RegNation);
				Assert.Equal(new DateTime(2024, 5, 1), v.MotDate);
				Assert.Null(v.TaxDate);
				v.RegNo = "XY34 ZZZ";
				v.Save(l.SqlCon);
				Assert.Equal("XY34 ZZZ", Vehicle.LoadVehCode(l.SqlCon, "TST", "V1").RegNo);
			}
			finally
			{
				l.SqlCon.Rollback();
				l.SqlCon.Close();
			}
		}

		// 022 InsertTachoCard's job: a card from the server is saved (insert) and found by its number;
		// a second save of the same object updates it.
		[Fact]
		public void CardSavesAndLoads()
		{
			Linkage l = DatabaseTests.Connect();
			try
			{
				Assert.True(l.SqlCon.BeginTransaction());
				Card c = Card.Load(l.SqlCon, "DTST000000001");
				Assert.True(c.LocalNew);
				c.CardNo = "DTST000000001";
				c.CardType = "DRIVER";
				c.Created = c.LastUpdate = new DateTime(2024, 1, 2, 3, 4, 5);
				c.Save(l.SqlCon);
				c.CardType = "WORKSHOP";
				c.Save(l.SqlCon);

				c = Card.Load(l.SqlCon, "DTST000000001");
				Assert.False(c.LocalNew);
				Assert.Equal("WORKSHOP", c.CardType);
				Assert.Equal(1, l.SqlCon.QueryInt32("SELECT COUNT(*) FROM cards WHERE cardno = 'DTST000000001'"));
			}
			finally
			{
				l.SqlCon.Rollback();
				l.SqlCon.Close();
			}
		}

		// 022 InsertWtdWorker's job: a worker's working-time settings are saved (insert) and the
		// same object saved again (update), leaving one row.
		[Fact]
		public void WtdWorkerSavedTwiceIsOneRow()
		{
			Linkage l = DatabaseTests.Connect();
			try
			{
				Assert.True(l.SqlCon.BeginTransaction());
				// In a text copy of wtdworker (this transaction's own), which takes every value the
				// INSERT and UPDATE write, so the row count rests on Save alone.
				l.SqlCon.ExecuteNoReturn("DO $$ BEGIN EXECUTE (SELECT 'CREATE TEMP TABLE wtdworker (' || string_agg(column_name || ' text', ', ') || ')' FROM information_schema.columns WHERE table_name = 'wtdworker'); END $$");
				WtdWorker w = WtdWorker.LoadLkMemCode(l.SqlCon, 99001);
				Assert.True(w.LocalNew);
				w.LkMemCode = 99001;
				w.Save(l.SqlCon);
				w.MobileWorker = true;
				w.Save(l.SqlCon);
				Assert.Equal(1, l.SqlCon.QueryInt32("SELECT COUNT(*) FROM wtdworker WHERE lkmemcode = '99001'"));
			}
			finally
			{
				l.SqlCon.Rollback();
				l.SqlCon.Close();
			}
		}
	}
}
