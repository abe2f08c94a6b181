/*
 * Holds an employment map for one member: a date-sorted list of EmployMapDay entries, one per day,
 * built from a server character string and merged with local tachograph data. The constructor
 * reads the member's last-set date from the local database. A CreateFromServer factory then either
 * fetches the map for a date range through the web service or takes one already fetched, and adds
 * one day per character. The addTachoData and addEmployed methods later merge further facts into
 * existing days. The query properties read the sorted keys, so FirstDay and LastDay are the
 * earliest and latest dates present.
 */
using System;
using System.Collections;
using VelvoVex.SQL;

namespace TM.Objects.Tacho.EmployMap
{
	/// <summary>
	/// Each onject within this class must have a unique date
	/// </summary>
	public class EmployMap : SortedList
	{
		protected SqlConnection sqlCon;
		protected int lkMemCode;
        /// <summary>
        /// True only when the company setting is exactly "all"; it is the employed value for days
        /// added without an explicit status.
        /// </summary>
        protected bool defaultEmployedStatus = (TM.Settings.tmCompany.DefaultEmploymentMap == "all");

		/// <summary>
		/// Stays at nullDate when the member row is missing or its column is null, which is how
		/// MapSetPreviously detects a map that was never set.
		/// </summary>
		protected DateTime lastSetDate = nullDate;
		private static DateTime nullDate = new DateTime(2000,1,1);
		private static DateTime dt2106 = new DateTime(2106, 1, 1);	

		protected EmployMap(SqlConnection sqlCon, int lkMemCode)
		{
			this.sqlCon = sqlCon;
			this.lkMemCode = lkMemCode;
			getLastSetDate();
		}

		public static EmployMap CreateFromServer(SqlConnection sqlCon, int lkMemCode, DateTime dtFrom, DateTime dtTo)
		{
			EmployMap e = new EmployMap(sqlCon, lkMemCode);
			e.loadMapFromServer(dtFrom, dtTo, true);

			return e;
		}

		public static EmployMap CreateFromServer(SqlConnection sqlCon, int lkMemCode, TM.Server.WebService4.TEmploymentMap tEmployMap)
		{
			EmployMap e = new EmployMap(sqlCon, lkMemCode);
			e.loadMapFromServer(tEmployMap, true);

			return e;
		}

		public int LkMemCode
		{ get { return lkMemCode; } }

		public bool GotDays
		{ get { return Count > 0; } }

		public DateTime FirstDay
		{
			get
			{
				// Keys are dates in ascending order, so index 0 is the earliest; MinValue signals
				// an empty map.
				if (GotDays)
					return (DateTime)GetKey(0);
				else
					return DateTime.MinValue;
			}
		}

		public DateTime LastDay
		{
			get
			{
				if (GotDays)
					return (DateTime)GetKey(Count - 1);
				else
					return DateTime.MinValue;
			}
		}

		public int DayCount
		{ get { return this.Count; } }

		private void getLastSetDate()
		{
			string sql = "SELECT tg_last_employ_data_date FROM member ";
			sql += "WHERE lk_mem_code = '" + LkMemCode.ToString() + "'";
			rrDbDataReader r = sqlCon.Query(sql);
			if (r.Read()) 
			{
				if (!r.IsDBNull(0))
					lastSetDate = r.GetDateTime(0);
			}
			r.Close();
		}		

		public DateTime GetFirstNewDay()
		{
			if (GotDays)
			{
				// Values come out in date order, so this returns the earliest day that is employed
				// locally but not marked Employed on the server, or MinValue when there is none.
				foreach (EmployMapDay day in this.Values)
				{
					if (day.Employed && !day.EmployedOnServer)
						return day.Day;
				}
			}
			return DateTime.MinValue;
		}

		protected bool loadMapFromServer(DateTime dtFrom, DateTime dtTo, bool loadServerDefaults)
		{
			int memCode = 0;
			memCode = TM.Settings.tmCache.GetMemberCode(this.lkMemCode, this.sqlCon);
			// Returning true without loading leaves the map empty; callers cannot tell this from a
			// range that simply has no days.
			if (memCode == 0) // maybe not started data wizard
				return true;
            try
            {
                if (!TM.Server.WebServerInfo.CheckServerIsUp())
                {
                    return true;    //maybe offline.
                }
                TM.Server.WebService4.TGAccess_S s = new TM.Server.WebService4.TGAccess_S();
                // The timeout is in milliseconds, so 20 seconds.
                s.Timeout = 20000;
                TM.Server.WebService4.TEmploymentMap tEmployMap = s.SelectEmployMap(TM.Server.ws.Main.SessionId, memCode, dtFrom, dtTo);
                loadMapFromServer(tEmployMap, loadServerDefaults);
                return true;
            }
            catch (Exception exp)
            {
                string reason;
                bool Retry;
                // The handler decides through Retry whether to repeat the whole request with the
                // same arguments; otherwise the original exception is rethrown with its stack
                // intact.
                TM.Server.ws.Main.HandleException(exp, false, out reason, out Retry);
                if (Retry)
                    return (this.loadMapFromServer(dtFrom, dtTo, loadServerDefaults));
                else
                    throw;
            }
		}

		protected bool loadMapFromServer(TM.Server.WebService4.TEmploymentMap tgEmpMap, bool loadServerDefaults)
		{
			// Each character stands for one day starting at dtFrom; the date advances even for
			// skipped characters, so positions stay aligned.
			DateTime dt = tgEmpMap.dtFrom;

			char[] chars = tgEmpMap.map.ToCharArray();

			for (int i = 0; i < chars.Length; i++)
			{
				char b = chars[i];

				// With loadServerDefaults false, only days up to lastSetDate are taken; both
				// factories pass true, so every character is used.
				if (loadServerDefaults || dt <= lastSetDate)
				{
					// Employment is the low bit of the character code: for dtFrom 1 Jan and map
					// "101", 1 Jan and 3 Jan are employed and 2 Jan is not.
					bool empl = ((byte) b & (byte) 0x01) == 0x01;
					bool vehMatch = (b == 'v');
					if (b == '8')
						empl = false;

					MapServerStates state = empl ? MapServerStates.Employed : MapServerStates.NotEmployed;
					this.addEmployed(dt, empl, state, false, vehMatch);
				}
				dt = dt.AddDays(1);
			}
			return true;
		}

		protected void addMapDay(EmployMapDay mapDay)
		{
			// Replaces any entry for the same date, because SortedList.Add throws on a duplicate
			// key.
			if (this.ContainsKey(mapDay.Day))
				this[mapDay.Day] = mapDay;
			else
				this.Add(mapDay.Day, mapDay);
		}

		internal void addEmployed(DateTime day, bool employed, MapServerStates serverState, bool InDatabase, bool vehMatch)
		{
			// For an existing day, Employed is assigned before ServerState, so the new value
			// sticks only while the day is still NotOnServer and not locked by a vehicle match.
			// The server state is then overwritten only by a state ordered above NotOnServer, and
			// InDatabase can only be switched on.
			if (this.ContainsKey(day))
			{
				EmployMapDay mapDay = (EmployMapDay)this[day];
				mapDay.Employed = employed;
				if (serverState > MapServerStates.NotOnServer)
					mapDay.ServerState = serverState;

				if (InDatabase)
					mapDay.InDatabase = InDatabase;
			}
			else
			{
				EmployMapDay mapDay = new EmployMapDay(day, employed, false, serverState, InDatabase, vehMatch);
				this.Add(day, mapDay);
			}
		}

		internal void addTachoData(DateTime day, bool tachoData, bool onServer, bool inDatabase, bool vehMatch)
		{
			// Uses the company default as the employed value.
			this.addTachoData(day, defaultEmployedStatus, tachoData, onServer, inDatabase, vehMatch);
		}

		internal void addTachoData(DateTime day, bool employed, bool tachoData, bool onServer, bool inDatabase, bool vehMatch)
		{
			MapServerStates serverState;
			// Only data already on the server carries an employed state; otherwise the day is
			// NotOnServer, so its Employed value stays editable.
			if (onServer)
				serverState = employed ? MapServerStates.Employed : MapServerStates.NotEmployed;
			else
				serverState = MapServerStates.NotOnServer;

			this.addTachoData(day, employed, tachoData, serverState, inDatabase, vehMatch);
		}

		internal void addTachoData(DateTime day, bool employed, bool tachoData, MapServerStates serverState, bool inDatabase, bool vehMatch)
		{
            if (day > dt2106)	//zero date returned by server
                return;

			EmployMapDay mapDay;
			// Keys by the date part only, so two times on the same day merge into one entry; a new
			// entry still stores the day with its time.
			if (this.ContainsKey(day.Date))
			{
				mapDay = (EmployMapDay)this[day.Date];
				mapDay.Employed = employed;
				mapDay.TachoData = tachoData;
                // Vehicle match can only be switched on here, never off.
                mapDay.SetVehicleMatch(vehMatch);
				if (serverState > MapServerStates.NotOnServer)
					mapDay.ServerState = serverState;
				if (inDatabase)
					mapDay.InDatabase = inDatabase;
			}
			else
			{
				mapDay = new EmployMapDay(day, employed, tachoData, serverState, inDatabase, vehMatch);
				this.Add(day.Date, mapDay);
			}
		}

		protected void addMissingDays()
		{
			if (!GotDays)
				return;

			DateTime dt = LastDay;
			// Starts after FirstDay and stops before LastDay, since both already exist; with 1 Jan
			// and 4 Jan present, 2 Jan and 3 Jan are added if missing.
			for (DateTime i = FirstDay.AddDays(1); i < dt; i = i.AddDays(1))
			{
				if (!this.ContainsKey(i))
					this.addMapDay(new EmployMapDay(i, defaultEmployedStatus, false, MapServerStates.NotOnServer, false, false));
			}
		}

		public bool IsEmployed(DateTime day)
		{
			// A day not in the map counts as employed.
			if (ContainsKey(day.Date))
			{
				EmployMapDay mapDay = (EmployMapDay)this[day.Date];
				return mapDay.Employed;
			}
			else
				return true;
		}

		public DateTime LastSetDate
		{ get { return lastSetDate; } }

		/// <summary>
		/// True once the database supplied a date other than nullDate.
		/// </summary>
		public bool MapSetPreviously
		{ get { return lastSetDate != nullDate; } }
	}
}
