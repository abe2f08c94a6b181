/*
 * Maps one row of the SiteUnits table to an object and writes it back. Each row has a local key,
 * LkRecId, that the table assigns, and an optional separate RecId. The static LoadLkRecId and
 * LoadRecId factories build a SELECT from SqlFields, filter it by a key plus the company code, and
 * copy the first matching row in through ReadData. Save picks Insert or Update from LkRecId alone,
 * where zero means the row has never been written locally. Insert reads the new LkRecId back, so a
 * later Save on the same object updates the row instead of inserting another.
 */
using System;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    public class SiteArea
    {

        // 'LK' stand for local key
        private int _lkRecId;

        /// <summary>
        /// RecId stays null until it is assigned or read from a row, and ServerNew reports true for
        /// as long as it is null.
        /// </summary>
        private Nullable<int> _recId;
        private string _compCode;
        private string _name;
        private Nullable<int> _supervisorMemCode;
        private Nullable<int> _regionLkRecId;
        private bool _deleted;
        private Nullable<DateTime> _rTCreated;
        private Nullable<DateTime> _rTUpdated;
        private bool _serverUpdate;

        public SiteArea()
        {
        }


        /// <summary>
        /// Read-only from outside. Only ReadData and Insert assign it, through LkRecId_Set, so a
        /// caller cannot make an unsaved object look stored.
        /// </summary>
        public int LkRecId { get { return _lkRecId; } }
        private void LkRecId_Set(int value)
        {
            _lkRecId = value;
        }
        public Nullable<int> RecId { get { return _recId; } set { _recId = value; } }
        public string CompCode { get { return _compCode; } set { _compCode = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public Nullable<int> SupervisorMemCode { get { return _supervisorMemCode; } set { _supervisorMemCode = value; } }
        public Nullable<int> RegionLkRecId { get { return _regionLkRecId; } set { _regionLkRecId = value; } }
        public bool Deleted { get { return _deleted; } set { _deleted = value; } }
        public Nullable<DateTime> RTCreated { get { return _rTCreated; } set { _rTCreated = value; } }
        public Nullable<DateTime> RTUpdated { get { return _rTUpdated; } set { _rTUpdated = value; } }

        /// <summary>
        /// Independent of LocalNew: a row can already be stored locally with a nonzero LkRecId and
        /// still be ServerNew because RecId is null.
        /// </summary>
        public bool ServerNew { get { return !this.RecId.HasValue; } }
        public bool ServerUpdate { get { return _serverUpdate; } set { _serverUpdate = value; } }
        /// <summary>
        /// Relies on the int default of 0, so a new object reports true, and so does one whose load
        /// matched no row.
        /// </summary>
        public bool LocalNew { get { return this.LkRecId == 0; } }

        /// <summary>
        /// ReadData reads these columns by position, so this order must match its indexes 0 to 9,
        /// and adding or moving a column means changing both places.
        /// </summary>
        private static string SqlFields()
        {
            return "SELECT [LkRecId], [RecId], [CompCode], [Name], [SupervisorMemCode], [RegionLkRecId], [RTCreated], [RTUpdated], [Deleted], [ServerUpdate] FROM [SiteUnits]";
        }

        /// <summary>
        /// For example, an object from LoadLkRecId with LkRecId 12 goes to Update, while a new
        /// SiteArea() with LkRecId 0 goes to Insert.
        /// </summary>
        public void Save(SqlConnection sqlCon)
        {
            if (this.LocalNew)
            {
                this.Insert(sqlCon);
            }
            else
            {
                this.Update(sqlCon);
            }
        }

        /// <summary>
        /// LkRecId is left out of the column list so the table assigns it, and the nine values
        /// follow the column list in the same order.
        /// </summary>
        public void Insert(SqlConnection sqlCon)
        {
            string sql = "";
            sql += "INSERT INTO [SiteUnits]";
            sql += "([RecId], [CompCode], [Name], [SupervisorMemCode], [RegionLkRecId], [RTCreated], [RTUpdated], [Deleted], [ServerUpdate])";
            sql += " VALUES (";
            sql += SqlFunc.SqlValue(this.RecId);
            sql += ", " + SqlFunc.SqlValue(this.CompCode);
            sql += ", " + SqlFunc.SqlValue(this.Name);
            sql += ", " + SqlFunc.SqlValue(this.SupervisorMemCode);
            sql += ", " + SqlFunc.SqlValue(this.RegionLkRecId);
            sql += ", " + SqlFunc.SqlValue(this.RTCreated);
            sql += ", " + SqlFunc.SqlValue(this.RTUpdated);
            sql += ", " + SqlFunc.SqlValue(this.Deleted);
            sql += ", " + SqlFunc.SqlValue(this.ServerUpdate);
            sql += ")";
            sqlCon.ExecuteNoReturn(sql);
            // Fetches the last auto-increment value for SiteUnits.LkRecId and parses it as an int;
            // int.Parse throws on a non-numeric result, after the row has already been inserted.
            this.LkRecId_Set(int.Parse(sqlCon.GetLastAutoIncrement("SiteUnits", "LkRecId")));
        }


        /// <summary>
        /// Writes every column except LkRecId and matches the row by LkRecId alone. CompCode is not
        /// part of the filter, so it is rewritten rather than checked.
        /// </summary>
        public void Update(SqlConnection sqlCon)
        {
            string sql = "";
            sql += "UPDATE [SiteUnits] SET";
            sql += " [RecId]=" + SqlFunc.SqlValue(this.RecId);
            sql += ",[CompCode]=" + SqlFunc.SqlValue(this.CompCode);
            sql += ",[Name]=" + SqlFunc.SqlValue(this.Name);
            sql += ",[SupervisorMemCode]=" + SqlFunc.SqlValue(this.SupervisorMemCode);
            sql += ",[RegionLkRecId]=" + SqlFunc.SqlValue(this.RegionLkRecId);
            sql += ",[RTCreated]=" + SqlFunc.SqlValue(this.RTCreated);
            sql += ",[RTUpdated]=" + SqlFunc.SqlValue(this.RTUpdated);
            sql += ",[Deleted]=" + SqlFunc.SqlValue(this.Deleted);
            sql += ",[ServerUpdate]=" + SqlFunc.SqlValue(this.ServerUpdate);
            sql += " WHERE [LkRecId]=" + SqlFunc.SqlValue(this.LkRecId);
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Returns an object even when no row matches. In that case its fields keep their defaults,
        /// LkRecId stays 0 and LocalNew is true.
        /// </summary>
        public static SiteArea LoadLkRecId(SqlConnection sqlCon, int lkRecId, string compcode)
        {
            SiteArea result = new SiteArea();
            result.LoadByLkRecId(sqlCon, lkRecId, compcode);
            return result;
        }

        public static SiteArea LoadRecId(SqlConnection sqlCon, int recid, string compcode)
        {
            SiteArea result = new SiteArea();
            result.LoadByRecId(sqlCon, recid, compcode);
            return result;
        }

        /// <summary>
        /// Only the first returned row is read, and any further matches are ignored.
        /// </summary>
        private void LoadByLkRecId(SqlConnection sqlCon, int lkRecId, string compcode)
        {
            string sql = SiteArea.SqlFields();
            sql += " WHERE [LkRecId]=" + SqlFunc.SqlValue(lkRecId);
            sql += " AND [CompCode]=" + SqlFunc.SqlValue(compcode);
            rrDbDataReader dr = sqlCon.Query(sql);
            if (dr.Read())
            {
                this.ReadData(dr);
            }
            dr.Close();
        }

        private void LoadByRecId(SqlConnection sqlCon, int recid, string compcode)
        {
            string sql = SiteArea.SqlFields();
            sql += " WHERE [RecId]=" + SqlFunc.SqlValue(recid);
            sql += " AND [CompCode]=" + SqlFunc.SqlValue(compcode);
            rrDbDataReader dr = sqlCon.Query(sql);
            if (dr.Read())
            {
                this.ReadData(dr);
            }
            dr.Close();
        }

        /// <summary>
        /// Columns mapped to Nullable properties go through SqlFunc.ReadNullInt or ReadNullDate.
        /// The rest are read with typed getters at fixed positions that follow SqlFields.
        /// </summary>
        private void ReadData(rrDbDataReader dr)
        {
            this.LkRecId_Set(dr.GetInt32(0));
            this.RecId = SqlFunc.ReadNullInt(dr, 1);
            this.CompCode = dr.GetString(2);
            this.Name = dr.GetString(3);
            this.SupervisorMemCode = SqlFunc.ReadNullInt(dr, 4);
            this.RegionLkRecId = SqlFunc.ReadNullInt(dr, 5);
            this.RTCreated = SqlFunc.ReadNullDate(dr, 6);
            this.RTUpdated = SqlFunc.ReadNullDate(dr, 7);
            this.Deleted = dr.GetBoolean(8);
            this.ServerUpdate = dr.GetBoolean(9);
        }
    }
}
