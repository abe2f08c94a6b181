/*
 * Persists a card's link to a company in Cards_comp, keyed by the pair compcode and cardno. Each
 * link also holds a vehicle code, an optional lk_memcode and the servernew and serverupdate flags,
 * which are saved and loaded as plain columns. Save chooses Insert or Update from LocalNew. Load
 * looks up a pair and returns either the stored row or a new unsaved object.
 */
using System;

using VelvoVex.SQL;

namespace Zenvavia.Model
{
    public class CardComp : IZenvaviaLocalModel, IZenvaviaServerModel
    {
        /// <summary>
        /// A new link starts with both server flags true, and Insert writes them as they are; only
        /// loading a row replaces them.
        /// </summary>
        public CardComp()
        {
            ServerNew = true;
            ServerUpdate = true;
            SetLocalNew(true);
        }

        #region Properties

        private string cardNo;
        public string CardNo { get { return cardNo; } set { cardNo = value; } }

        private string compCode;
        public string CompCode { get { return compCode; } set { compCode = value; } }

        private string vehCode;
        public string VehCode { get { return vehCode; } set { vehCode = value; } }

        private int? lk_memcode;
        public int? LkMemCode { get { return lk_memcode; } set { lk_memcode = value; } }


        private DateTime created;
        public DateTime Created { get { return created; } set { created = value; } }

        private DateTime updated;
        public DateTime Updated { get { return updated; } set { updated = value; } }

        private bool servernew;
        public bool ServerNew { get { return servernew; } set { servernew = value; } }

        private bool serverupdate;
        public bool ServerUpdate { get { return serverupdate; } set { serverupdate = value; } }

        private bool localNew;
        public bool LocalNew { get { return localNew; } }
        private void SetLocalNew( bool value ) { localNew = value; } 
        #endregion

        #region Functions

        /// <summary>
        /// Ordinals used by Load(rrDbDataReader): cardno 0, compcode 1, vehcode 2, lk_memcode 3,
        /// created 4, updated 5, servernew 6, serverupdate 7.
        /// </summary>
        private static string QueryCommand()
        {
            string sqlStr =
            "SELECT cardno,compcode"
            + ",vehcode"
            + ",lk_memcode"
            + ",created,updated"
            + ",servernew,serverupdate"
            + " FROM Cards_comp";
            return sqlStr;
        }

        /// <summary>
        /// Only LocalNew decides between insert and update; Insert clears it, so a second
        /// Save on the same object updates rather than inserting again.
        /// </summary>
        public void Save( SqlConnection sqlCon )
        {
            if (LocalNew) Insert(sqlCon);
            else Update(sqlCon);
        }

        public void Insert( SqlConnection sqlCon )
        {
            string sqlStr = 
			"INSERT INTO Cards_comp("
			+"cardno,compcode"
			+",vehcode"
			+",lk_memcode"
			+",created,updated"
			+",servernew,serverupdate"
			+")VALUES(";
			sqlStr += SqlFunc.SqlValue(CardNo);
			sqlStr += ","+SqlFunc.SqlValue(CompCode);
			sqlStr += ","+SqlFunc.SqlKeyValue(VehCode);
            // LkMemCode is nullable and is passed to SqlValue as an int?; on load, ReadNullInt
            // reads it back.
            sqlStr += "," + SqlFunc.SqlValue(LkMemCode);
			sqlStr += ","+SqlFunc.SqlValue(Created);
			sqlStr += ","+SqlFunc.SqlValue(Updated);
			sqlStr += ","+SqlFunc.SqlValue(ServerNew);
			sqlStr += ","+SqlFunc.SqlValue(ServerUpdate);
            sqlStr += ")";
            sqlCon.ExecuteNoReturn(sqlStr);
            SetLocalNew(false);
        }

        public void Update( SqlConnection sqlCon )
        {
            // compcode and cardno appear only in the WHERE clause, so an update never changes the
            // key pair. Both must match for a row to be written.
            string sqlStr = "UPDATE Cards_comp SET "
			    + "vehcode=" + SqlFunc.SqlKeyValue(VehCode)
            + ",lk_memcode=" + SqlFunc.SqlValue(LkMemCode)
            + ",created=" + SqlFunc.SqlValue(Created)
			    + ",updated=" + SqlFunc.SqlValue(Updated)
			    + ",servernew=" + SqlFunc.SqlValue(ServerNew)
			    + ",serverupdate=" + SqlFunc.SqlValue(ServerUpdate)
				+" WHERE compcode="+SqlFunc.SqlValue(CompCode)
				+" AND cardno="+SqlFunc.SqlValue(CardNo);
            sqlCon.ExecuteNoReturn(sqlStr);
        }

		public static CardComp Load( SqlConnection sqlCon, string compcode, string cardno )
		{
            CardComp item = new CardComp();
			item.LoadRecord( sqlCon, compcode, cardno );
			return item;
		}

        private void LoadRecord(SqlConnection sqlCon, string compcode, string cardno)
        {
			string sqlStr = QueryCommand()
				+" WHERE compcode="+SqlFunc.SqlValue(compcode)
				+" AND cardno="+SqlFunc.SqlValue(cardno);
			rrDbDataReader dbReader = sqlCon.Query(sqlStr);
			if (dbReader.Read())
			{
				Load( dbReader );
			}
			dbReader.Close();
            // When no row matched, CardNo stays null and LocalNew is true, so Save inserts. A
            // matched row has already set LocalNew false in Load, and this line keeps it false
            // unless cardno is empty.
            SetLocalNew(string.IsNullOrEmpty(CardNo));
        }

		/// <summary>
		/// Reads a positioned row in QueryCommand order and marks the object as stored locally.
		/// ServerNew and ServerUpdate take the saved values instead of the constructor's.
		/// </summary>
		private void Load( rrDbDataReader dbReader )
		{
			CardNo = dbReader.GetString(0);
			CompCode = dbReader.GetString(1);
			VehCode = dbReader[2].ToString();
            LkMemCode = SqlFunc.ReadNullInt(dbReader, 3);
			Created = dbReader.GetDateTime(4);
			Updated = dbReader.GetDateTime(5);
			ServerNew = dbReader.GetBoolean(6);
			ServerUpdate = dbReader.GetBoolean(7);
			SetLocalNew( false );
		}
        #endregion
    }
}
