/*
 * Holds one pending activity entry from wtd_new_times as an immutable value and converts
 * activities between three forms: the WTDActivty enum, the strings stored in the act column, and
 * the single letters written to tg_story_p. RemoveFromDatabase deletes the matching pending row by
 * member code and time. Create inserts a new pending entry and reads the worker's last recorded
 * time. Only if the new time is later does it add a tg_story_p record and point
 * wtd_worker.lk_wtd_last_entry at it. It then has ClientAccounting update its WTD time.
 */
using System;
using System.Data;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Data;


namespace TM.Objects
{
    public class WtdNewTime
    {
        private int lkMemberCode;
        private DateTime time;
        private WTDActivty act;
        private string method;
        private DateTime lastUpdate;
        private bool onServer;

        /// <summary>
        /// Method value written by Create for every entry it inserts.
        /// </summary>
        const string defaultMethod = "dotnet";
        const string recType = "act";

        /// <summary>
        /// Strings stored in the act column. GetActivityString and GetWtdActivity translate both
        /// ways using these same constants, so a round trip returns the original activity.
        /// </summary>
        const string eBeginDutyActivity = "begin-duty";
        const string eEndDutyActivity = "end-duty";
        const string eBreakActivity = "break";
        const string eWorkActivity = "work";
        const string ePoaActivity = "poa";

        public WtdNewTime(int lkMemberCode, DateTime time, WTDActivty act, string method, DateTime lastUpdate, bool onServer)
        {
            this.lkMemberCode = lkMemberCode;
            this.time = time;
            this.act = act;
            this.method = method;
            this.lastUpdate = lastUpdate;
            this.onServer = onServer;
        }


        public int LkMemberCode
        {
            get
            {
                return lkMemberCode;
            }
        }


        public DateTime Time
        {
            get
            {
                return time;
            }
        }


        public WTDActivty Act
        {
            get
            {
                return act;
            }
        }


        public string Method
        {
            get
            {
                return method;
            }
        }


        public DateTime LastUpdate
        {
            get
            {
                return lastUpdate;
            }
        }


        public bool OnServer
        {
            get
            {
                return onServer;
            }
        }


        /// <summary>
        /// An enum value outside the five cases gives an empty string, which GetWtdActivity would
        /// read back as EndDuty.
        /// </summary>
        public static string GetActivityString(WTDActivty act)
        {
            switch (act)
            {
                case WTDActivty.BeginDuty:
                    return eBeginDutyActivity;

                case WTDActivty.EndDuty:
                    return eEndDutyActivity;

                case WTDActivty.Break:
                   return eBreakActivity;

                case WTDActivty.Work:
                   return eWorkActivity;

                case WTDActivty.Poa:
                    return ePoaActivity;

                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Any string not matched falls to EndDuty, including an empty string and null, since a
        /// switch on a null string reaches default.
        /// </summary>
        public static WTDActivty GetWtdActivity(string act)
        {
            switch (act)
            {
                case eBeginDutyActivity:
                    return  WTDActivty.BeginDuty;

                case eEndDutyActivity:
                    return WTDActivty.EndDuty;

                case eWorkActivity:
                    return WTDActivty.Work;

                case eBreakActivity:
                    return WTDActivty.Break;

                case ePoaActivity:
                    return WTDActivty.Poa;

                default:
                    return WTDActivty.EndDuty;
            }
        }


        /// <summary>
        /// Reduces five activities to three letters: BeginDuty and Work give w, EndDuty and Break
        /// give r, and Poa gives a. Anything else gives an empty string.
        /// </summary>
        public static string GetTgStoryAct(WTDActivty act)
        {
            switch (act)
            {
                case WTDActivty.BeginDuty:
                    return "w";

                case WTDActivty.EndDuty:
                    return "r";

                case WTDActivty.Poa:
                    return "a";

                case WTDActivty.Break:
                    return "r";

                case WTDActivty.Work:
                    return "w";

                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Resolves the stored lk_mem_code to a member code through the shared cache, using the
        /// given connection.
        /// </summary>
        public int GetMemberCode(SqlConnection sqlCon)
        {
            return TM.Settings.tmCache.GetMemberCode(LkMemberCode, sqlCon);
        }


        /// <summary>
        /// Matches on member code and exact time together. The time is formatted with the same
        /// DateTimeToString used by Create, so the values compare alike.
        /// </summary>
        public void RemoveFromDatabase(SqlConnection sqlCon)
        {
            string sql = "DELETE FROM wtd_new_times ";
            sql += "WHERE lk_mem_code = '" + LkMemberCode.ToString() + "' ";
            sql += "AND t = '" + CommonFunctions.DateTimeToString(Time) + "'";
            sqlCon.ExecuteNoReturn(sql);
        }


        /// <summary>
        /// The activity time is expected in UTC and is used both for the pending row and for the
        /// tg_story_p record. onDuty becomes 1 or 0 in on_duty.
        /// </summary>
        public static void Create(SqlConnection sqlCon, int lkMemCode, WTDActivty wtdAct, DateTime actTimeUtc, bool onDuty)
        {
            const string sLkRecId = "lk_rec_id";

            string sql = "INSERT INTO wtd_new_times (";
            sql += "lk_mem_code, t, act, method, last_update, on_server) ";
            sql += "VALUES (";
            sql += "'" + lkMemCode.ToString() + "', ";
            sql += "'" + CommonFunctions.DateTimeToString(actTimeUtc) + "', ";
            sql += "'" + WtdNewTime.GetActivityString(wtdAct) + "', ";
            sql += "'" + defaultMethod + "', ";
            // last_update takes the database clock, and on_server starts as false.
            sql += "NOW(), False)";

            sqlCon.ExecuteNoReturn(sql);
            long recId = 0;

            // Check the time of the last recorded entry
            DateTime? lastTimeUtc = null;

            // Reads the time of the tg_story_p record that wtd_worker points at for this member.
            // If the join yields no row, lastTimeUtc stays null.
            sql = "SELECT t FROM wtd_worker INNER JOIN tg_story_p ON wtd_worker.lk_wtd_last_entry = tg_story_p.lk_rec_id ";
            sql += "WHERE wtd_worker.lk_mem_code=" + SqlFunc.SqlValue(lkMemCode);
            rrDbDataReader rdr = sqlCon.Query(sql);

            if (rdr.Read())
            {
                lastTimeUtc = rdr.GetDateTime(0);
            }

            // Closed before the next commands are issued on the same connection.
            rdr.Close();

            // Only a strictly later time advances the worker's story. With a last entry at 09:00,
            // an action at 09:30 adds a record and moves the pointer. An action at 09:00 or 08:45
            // stays only in wtd_new_times.
            if (lastTimeUtc == null || lastTimeUtc.Value < actTimeUtc)
            {
                string onDutyStr = (onDuty) ? "1" : "0";

                sql = "INSERT INTO tg_story_p (";
                sql += "comp_code, lk_mem_code, rec_type, t, on_duty, c0) ";
                sql += "VALUES (";
                sql += "'" +  TM.Settings.tmCompany.CompanyCode + "', ";
                sql += "'" + lkMemCode.ToString() + "', ";
                sql += "'act', ";
                sql += "'" + CommonFunctions.DateTimeToString(actTimeUtc) + "', ";
                sql += "'" + onDutyStr + "', ";
                sql += "'" + GetTgStoryAct(wtdAct) + "')";
                sqlCon.ExecuteNoReturn(sql);

                // Gets the key of the tg_story_p row just inserted so wtd_worker can be pointed at
                // it. It follows the insert directly, with no other command between them.
                recId = sqlCon.GetLastAutoIncrement64("tg_story_p", sLkRecId);

                sql = "UPDATE wtd_worker SET ";
                sql += "lk_wtd_last_entry = '" + recId.ToString() + "' ";
                sql += "WHERE lk_mem_code = '" + lkMemCode.ToString() + "'";
                sqlCon.ExecuteNoReturn(sql);
            }

            // Runs whether or not tg_story_p was changed.
            TM.Settings.ClientAccounting.UpdateWTDTime(sqlCon);
        }
    }
}
