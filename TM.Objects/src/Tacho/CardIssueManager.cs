/*
 * Looks up rows of the tg_card_issue table through a SqlConnection that concrete subclasses pass
 * to the constructor and that every query reuses. Rows are told apart by card_type, whose values
 * are the three string constants, and getLkRrid narrows driver-card lookups by three more issue
 * columns.
 */
using System;
using VelvoVex.SQL;

namespace TM.Objects.Tacho
{
    public abstract class CardIssueManager
    {
        protected SqlConnection sqlCon;

        public CardIssueManager(SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;
        }

        public const string CardTypeDriverCard = "d";
        public const string CardTypeVehUnit = "v";
        public const string CardTypeChart = "c";

        /// <summary>
        /// Returns the rrid of the first row whose lk_rrid matches, or 0 when there is no row or
        /// the column is null.
        /// </summary>
        public int GetRRID(int lkrrid)
        {
            int rrid = 0;

            string qry = "SELECT rrid FROM tg_card_issue WHERE lk_rrid = " + lkrrid.ToString();

            rrDbDataReader drdr = sqlCon.Query(qry);

            if (drdr.Read())
            {
                if (!drdr.IsDBNull(0)) rrid = drdr.GetInt32(0);
            }

            drdr.Close();

            return rrid;
        }

        public bool CheckCardType(string cardNo, string cardType)
        {
            return sqlCon.RecordExits("tg_card_issue", new sqlWhereCondition("card_no", cardNo), new sqlWhereCondition("card_type", cardType));
        }

        /// <summary>
        /// Passes 0 and empty strings for the driver-card issue columns, which only enter the query
        /// when cardType is CardTypeDriverCard.
        /// </summary>
        protected int getLkRrid(String cardNo, String cardType) 
        { 
            return getLkRrid(cardNo, cardType, 0, String.Empty, String.Empty); 
        }

        /// <summary>
        /// Returns the lk_rrid of the first matching row, or 0 when none matches. For other card
        /// types only card_no and card_type filter the rows, and the consecutive number is written
        /// as a quoted text literal.
        /// </summary>
        protected int getLkRrid(String cardNo, String cardType, int cardConsecutive, String cardReplacement, String cardRenewal)
        {
            string qry;
            rrDbDataReader drdr;
            int lkrrid = 0;

            qry = "SELECT lk_rrid FROM tg_card_issue ";
            qry += "WHERE card_no = " + SqlFunc.SqlValue(cardNo) + " ";
            qry += "AND card_type = " + SqlFunc.SqlValue(cardType) + " ";

            if (cardType == CardTypeDriverCard)
            {
                qry += "AND card_consecutive = '" + cardConsecutive.ToString() + "' ";
                qry += "AND card_replacement = " + SqlFunc.SqlValue(cardReplacement) + " ";
                qry += "AND card_renewal = " + SqlFunc.SqlValue(cardRenewal);
            }

            drdr = sqlCon.Query(qry);

            if (drdr.Read())
            {
                lkrrid = drdr.GetInt32(0);
            }

            drdr.Close();

            return lkrrid;
        }
    }
}
