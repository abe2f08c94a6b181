/*
 * Maps one row of the MemberTypeLink table to an object and back. Each SQL statement is built as
 * text with SqlFunc.SqlValue and run on a SqlConnection. The static Load methods create an empty
 * instance and fill it from the first row a SELECT returns. They all share SelectSql and
 * LoadInstance, so the column order in both must stay in step. Save picks Insert or Update from
 * the key LkLnkID. An insert lets the table assign the key and then reads it back into the object,
 * so a later Save on the same instance updates that row instead of adding another.
 */
using System;

using VelvoVex.SQL;

namespace Zenvavia.Model
{
    //table: MemberTypeLink - key field: LkLnkID
    //of type: SqlConnection
    public class MemberTypeLnk
    {
        /// <summary>
        /// Key of the row; it stays 0 until Insert reads back the value the table assigned or
        /// LoadInstance copies it from a row.
        /// </summary>
        private Int64 _lklnkid;
        private Nullable<Int64> _lnkid;
        private string _servicetype;
        private string _typecode;
        private int _lkmemcode;
        private Nullable<int> _userprofilerecid;
        private Nullable<DateTime> _lastupdate;
        private bool _updated;

        public MemberTypeLnk()
        {
        }

        public Int64 LkLnkID { get { return _lklnkid; } set { _lklnkid = value; } }
        public Nullable<Int64> LnkID { get { return _lnkid; } set { _lnkid = value; } }
        public string ServiceType { get { return _servicetype; } set { _servicetype = value; } }
        public string TypeCode { get { return _typecode; } set { _typecode = value; } }
        public int LkMemCode { get { return _lkmemcode; } set { _lkmemcode = value; } }
        public Nullable<int> UserProfileRecId { get { return _userprofilerecid; } set { _userprofilerecid = value; } }
        public Nullable<DateTime> LastUpdate { get { return _lastupdate; } set { _lastupdate = value; } }
        public bool Updated { get { return _updated; } set { _updated = value; } }

        /// <summary>
        /// True while no key is held, for example after construction or after a Load that matched
        /// no row.
        /// </summary>
        public bool NewRecord { get { return LkLnkID == 0; } }

        /// <summary>
        /// The trailing space lets callers append a WHERE clause directly; the column order here
        /// fixes the ordinals that LoadInstance reads.
        /// </summary>
        private static string SelectSql()
        {
            return "SELECT LkLnkID, LnkID, ServiceType, TypeCode, LkMemCode, UserProfileRecId, LastUpdate, Updated FROM MemberTypeLink ";
        }

        public void Save(SqlConnection sqlCon)
        {
            // Only a positive key counts as an existing row; 0, and any negative value, take the
            // insert path.
            if (LkLnkID > 0)
            {
                Update(sqlCon);
            }
            else
            {
                Insert(sqlCon);   
            }
        }

        public void Insert(SqlConnection sqlCon)
        {
            string sql = "Insert into MemberTypeLink (LkLnkID, LnkID, ServiceType, TypeCode, LkMemCode, UserProfileRecId, LastUpdate, Updated) Values (";
            // The key column gets NULL so the table generates it; whatever is held in LkLnkID is
            // not sent.
            sql += "NULL";
            sql += ", " + SqlFunc.SqlValue(LnkID);
            sql += ", " + SqlFunc.SqlValue(ServiceType);
            sql += ", " + SqlFunc.SqlValue(TypeCode);
            sql += ", " + SqlFunc.SqlValue(LkMemCode);
            sql += ", " + SqlFunc.SqlValue(UserProfileRecId);
            sql += ", " + SqlFunc.SqlValue(LastUpdate);
            sql += ", " + SqlFunc.SqlValue(Updated);
            sql += ")";

            sqlCon.ExecuteNoReturn(sql);

            // Reading the new key back is what turns this instance from new to existing: without
            // it NewRecord stays true and a second Save would insert another row.
            LkLnkID = sqlCon.GetLastAutoIncrement64("MemberTypeLink", "LkLnkID");
        }

        public void Update(SqlConnection sqlCon)
        {
            // Writes every column except the key, which is used only in the WHERE clause to pick
            // the row.
            string sql = "Update MemberTypeLink "
             + "Set LnkID = " + SqlFunc.SqlValue(LnkID)
             + ", ServiceType = " + SqlFunc.SqlValue(ServiceType)
             + ", TypeCode = " + SqlFunc.SqlValue(TypeCode)
             + ", LkMemCode = " + SqlFunc.SqlValue(LkMemCode)
             + ", UserProfileRecId = " + SqlFunc.SqlValue(UserProfileRecId)
             + ", LastUpdate = " + SqlFunc.SqlValue(LastUpdate)
             + ", Updated = " + SqlFunc.SqlValue(Updated)
             + " Where LkLnkID = " + SqlFunc.SqlValue(LkLnkID);

            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Always returns an instance; when no row matches it keeps default values, LkLnkID 0, so
        /// NewRecord is true and Save would insert.
        /// </summary>
        public static MemberTypeLnk LoadLkLnkId(SqlConnection sqlCon, Int64 lklnkid)
        {
            MemberTypeLnk item = new MemberTypeLnk();
            item.LoadBy_LkLnkId(sqlCon, lklnkid);
            return item;
        }

        public static MemberTypeLnk LoadLnkId(SqlConnection sqlCon, Int64 lnkid)
        {
            MemberTypeLnk item = new MemberTypeLnk();
            item.LoadBy_LnkId(sqlCon, lnkid);
            return item;
        }

        public static MemberTypeLnk LoadLkMemCode(SqlConnection sqlCon, int lkmemcode, string servicetype)
        {
            MemberTypeLnk item = new MemberTypeLnk();
            item.LoadBy_LkMemCode(sqlCon, lkmemcode, servicetype);
            return item;
        }

        private void LoadBy_LkLnkId(SqlConnection sqlCon, Int64 lklnkid)
        {
            string sql = SelectSql();
            sql += "WHERE LkLnkID = " + SqlFunc.SqlValue(lklnkid);
            rrDbDataReader rdr = sqlCon.Query(sql);
            if (rdr.Read())
            {
                LoadInstance(rdr);
            }
            rdr.Close();
        }

        /// <summary>
        /// LnkID is not the key and nothing here limits the match to one row; only the first row
        /// read is loaded.
        /// </summary>
        private void LoadBy_LnkId(SqlConnection sqlCon, Int64 lnkid)
        {
            string sql = SelectSql();
            sql += "WHERE LnkID = " + SqlFunc.SqlValue(lnkid);
            rrDbDataReader rdr = sqlCon.Query(sql);
            if (rdr.Read())
            {
                LoadInstance(rdr);
            }
            rdr.Close();
        }

        /// <summary>
        /// Both the member code and the service type must match; for example, code 5 stored with a
        /// different service type finds nothing and leaves the instance empty.
        /// </summary>
        private void LoadBy_LkMemCode(SqlConnection sqlCon, int lkmemcode, string servicetype)
        {
            string sql = SelectSql();
            sql += "WHERE LkMemCode = " + SqlFunc.SqlValue(lkmemcode);
            sql += " And ServiceType = " + SqlFunc.SqlValue(servicetype);
            rrDbDataReader rdr = sqlCon.Query(sql);
            if (rdr.Read())
            {
                LoadInstance(rdr);
            }
            rdr.Close();
        }

        private void LoadInstance(rrDbDataReader rdr)
        {
            // Ordinals 0 to 7 follow the column order in SelectSql; reordering either one without
            // the other shifts every field.
            LkLnkID = rdr.GetInt64(0);
            // LnkID is nullable in this class, so a NULL in the column is read as null.
            LnkID = SqlFunc.ReadNullLong(rdr, 1);
            ServiceType = rdr.GetString(2);
            TypeCode = rdr.GetString(3);
            LkMemCode = rdr.GetInt32(4);
            // Nullable columns go through the SqlFunc readers, while ServiceType, TypeCode,
            // LkMemCode and Updated are read directly from the reader.
            UserProfileRecId = SqlFunc.ReadNullInt(rdr, 5);
            LastUpdate = SqlFunc.ReadNullDate(rdr, 6);
            Updated = rdr.GetBoolean( 7);
        }

    }

}
