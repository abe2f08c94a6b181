/*
 * Holds one row read from wtd_out_of_office_log as an immutable value: record id, member code,
 * time, and whether the member is out of office. GetMemberCode resolves the stored code through
 * the shared cache. RemoveFromDatabase deletes the row by its lk_rec_id.
 */
using System;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Data;




namespace TM.Objects
{
    public class WtdOutOfOffice
    {
        private int lkRecId;
        private int lkMemberCode;
        private DateTime time;
        private bool outOfOffice;

        public WtdOutOfOffice(int lkRecId, int lkMemberCode, DateTime time, bool outOfOffice)
        {
            this.lkRecId = lkRecId;
            this.lkMemberCode = lkMemberCode;
            this.time = time;
            this.outOfOffice = outOfOffice;
        }


        public int LkRecId
        {
            get
            {
                return lkRecId;
            }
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


        public bool OutOfOffice
        {
            get
            {
                return outOfOffice;
            }
        }


        /// <summary>
        /// Same lookup as in WtdNewTime: the stored lk_mem_code goes through the cache with the
        /// given connection.
        /// </summary>
        public int GetMemberCode(SqlConnection sqlCon)
        {
            return TM.Settings.tmCache.GetMemberCode(LkMemberCode, sqlCon);
        }


        public void RemoveFromDatabase(SqlConnection sqlCon)
        {
            // Deletes by record id alone, so only the one log row is removed, whatever its member
            // or time.
            string sql = "DELETE FROM wtd_out_of_office_log ";
            sql += "WHERE lk_rec_id = '" + LkRecId.ToString() + "'";
            sqlCon.ExecuteNoReturn(sql);
        }
    }
}
