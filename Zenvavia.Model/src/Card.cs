/*
 * Reads and writes rows of the Cards table, keyed by card number, using SQL strings built from the
 * properties. Load returns either a populated object or an empty one. LocalNew is set by the
 * constructor, LoadRecord and Insert, and it decides whether Save inserts or updates.
 */
using System;

using VelvoVex.SQL;

namespace Zenvavia.Model
{
    public class Card
    {
        /// <summary>
        /// Unsaved until LoadRecord finds a row or Insert writes one, so Save on a fresh object inserts.
        /// </summary>
        public Card()
        {
            SetLocalNew(true);
        }

        #region Properties

        private string cardNo;
        public string CardNo { get { return cardNo; } set { cardNo = value; } }

        private string cardType;
        public string CardType { get { return cardType; } set { cardType = value; } }

        private string oldCardNo;
        public string OldCardNo { get { return oldCardNo; } set { oldCardNo = value; } }

        private DateTime created;
        public DateTime Created { get { return created; } set { created = value; } }

        private DateTime lastUpdate;
        public DateTime LastUpdate { get { return lastUpdate; } set { lastUpdate = value; } }


        private bool localNew;
        public bool LocalNew { get { return localNew; } }
        private void SetLocalNew(bool value) { localNew = value; }
        #endregion

        #region Functions

        /// <summary>
        /// The column order fixes the ordinals read by Load(rrDbDataReader): cardno is 0 and
        /// lastupdate is 4.
        /// </summary>
        private static string QueryCommand()
        {
            string sqlStr =
            "SELECT cardno,cardtype"
            + ",oldcardno"
            + ",created,lastupdate"
            + " FROM Cards";
            return sqlStr;
        }

        public void Save( SqlConnection sqlCon )
        {
            if (LocalNew) Insert(sqlCon);
            else Update(sqlCon);
        }

        public void Insert( SqlConnection sqlCon )
        {
            string sqlStr = 
			"INSERT INTO Cards("
			+"cardno"
			+",cardtype"
			+",oldcardno"
			+",created,lastupdate"
			+")VALUES(";
			sqlStr += SqlFunc.SqlValue(CardNo);
			sqlStr += ","+SqlFunc.SqlValue(CardType);
			sqlStr += ","+SqlFunc.SqlKeyValue(OldCardNo);
			sqlStr += ","+SqlFunc.SqlValue(Created);
			sqlStr += ","+SqlFunc.SqlValue(LastUpdate);
            sqlStr += ")";
            sqlCon.ExecuteNoReturn(sqlStr);
            // Cleared after the insert so that a repeated Save on this object updates the row
            // instead of inserting it again.
            SetLocalNew(false);
        }

        /// <summary>
        /// cardno is used only as the WHERE key and is never rewritten. Changing CardNo and saving
        /// targets a different row, and if no row has that number, nothing is updated.
        /// </summary>
        public void Update( SqlConnection sqlCon )
        {
            string sqlStr = "UPDATE Cards SET "
            + "cardtype=" + SqlFunc.SqlValue(CardType)
            + ",oldcardno=" + SqlFunc.SqlKeyValue(OldCardNo)
            + ",created=" + SqlFunc.SqlValue(Created)
            + ",lastupdate=" + SqlFunc.SqlValue(LastUpdate)
            + " WHERE cardno="+SqlFunc.SqlValue(CardNo);
            sqlCon.ExecuteNoReturn(sqlStr);
        }

        public static Card Load(SqlConnection sqlCon, string cardno)
        {
            Card item = new Card();
            item.LoadRecord(sqlCon, cardno);
            return item;
        }

        private void LoadRecord(SqlConnection sqlCon, string cardno)
        {
            string sqlStr = QueryCommand()
            + " WHERE cardno=" + SqlFunc.SqlValue(cardno);
            rrDbDataReader dbReader = sqlCon.Query(sqlStr);
            if (dbReader.Read())
            {
                Load(dbReader);
            }
            dbReader.Close();
            // Decided after the reader is closed, and it overrides what Load(rrDbDataReader) set.
            // If no row was read, CardNo is still null and LocalNew ends true. A row with a
            // non-empty cardno ends false.
            SetLocalNew(string.IsNullOrEmpty(CardNo));
        }

        /// <summary>
        /// Ordinals follow QueryCommand. created and lastupdate are non-nullable DateTime here and
        /// are read with GetDateTime; oldcardno alone goes through ToString.
        /// </summary>
        private void Load(rrDbDataReader dbReader)
        {
            CardNo = dbReader.GetString(0);
            CardType = dbReader.GetString(1);
            OldCardNo = dbReader[2].ToString();
            Created = dbReader.GetDateTime(3);
            LastUpdate = dbReader.GetDateTime(4);
            SetLocalNew(true);
        }
        #endregion
    }
}
