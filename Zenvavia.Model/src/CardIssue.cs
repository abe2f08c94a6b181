using System;
using System.Linq;
using System.Text;
using VelvoVex.SQL;

namespace Zenvavia.Model
{
    /// <summary>
    /// One row of the CardIssue table. LKRRID is the database row key and decides whether Save
    /// inserts or updates; RRID is a separate value that may be null.
    /// </summary>
    public class CardIssue
    {
        public CardIssue() { }

        /// <summary>
        /// Zero means the object has not been saved or loaded yet. Save treats any value above zero
        /// as an existing row.
        /// </summary>
        private long lKRRID = 0;       //The actual row in the database
        public long LKRRID
        {
            get { return lKRRID; }
        }
        /// <summary>
        /// Private so the row key is only set from the database, after an insert or a load, and
        /// never by callers.
        /// </summary>
        private void SetLKRRID(long value)
        {
            lKRRID = value;
        }

        private int? rRID = null;           //RRID, this is not the row ID
        public int? RRID
        {
            get { return rRID; }
            set { rRID = value; }
        }

        private string compCode;
        // Company code of the company that submitted this card response
        public string CompCode
        {
            get { return compCode; }
            set { compCode = value; }
        }

        private string cardNo;
        // Number of card referred to in this response
        // A 16 digit number in the form of 
        // “CCNNNNNNNNNNFFCC” where CC=country, 
        //N=card number, 
        //F=card identifier.
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }

        private string cardType;
        // A value from the Card Type list 
        // {(C)(V)(W)(I)(D)(U)(S)(L)(P)(B)(J)} 
        // indicating the Card Type, 
        // See DG Table 11
        public string CardType
        {
            get { return cardType; }
            set { cardType = value; }
        }

        private int cardConsecutive;
        // A number indicating the consecutive index for the card number. 
        // A value of zero is used if there is no consecutive index.
        public int CardConsecutive
        {
            get { return cardConsecutive; }
            set { cardConsecutive = value; }
        }

        private string cardReplacement;
        // A single digit indicating the count of card replacement. 
        // A value of zero is used if there is no card replacement.
        public string CardReplacement
        {
            get { return cardReplacement; }
            set { cardReplacement = value; }
        }

        private string cardRenewal;
        // indicating the 
        // count of card renewals
        public string CardRenewal
        {
            get { return cardRenewal; }
            set { cardRenewal = value; }
        }

        private short cardIssuingMemberState;
        // A number in the range {1..254} 
        // indicating the code number of the Member State (see DG II Map B) 
        // that has issued the card, 
        // DG Table 1 Member State and DG Table 2 Codes for Nations Outside EU. 
        public short CardIssuingMemberState
        {
            get { return cardIssuingMemberState; }
            set { cardIssuingMemberState = value; }
        }

        private string cardIssuingAuthorityName;
        // Issue authority name is recorded by the system from the single byte data <card authority code>
        // in Annex I C.That single byte data is the result of the VU internal look up table function:
        // cardAuthorityCode = idou_LookupCardIssuingAuthority[currentCardIndex].Authority
        public string CardIssuingAuthorityName
        {
            get { return cardIssuingAuthorityName; }
            set { cardIssuingAuthorityName = value; }
        }

        private DateTime? cardIssueDate;
        // card issue date as recorded on the Driver Card
        public DateTime? CardIssueDate
        {
            get { return cardIssueDate; }
            set { cardIssueDate = value; }
        }

        private DateTime? cardValidityBegin;
        // Card validity start date as recorded on the Driver Card
        public DateTime? CardValidityBegin
        {
            get { return cardValidityBegin; }
            set { cardValidityBegin = value; }
        }

        private DateTime? cardExpiryDate;
        // Card expiry date as recorded on the Driver Card
        public DateTime? CardExpiryDate
        {
            get { return cardExpiryDate; }
            set { cardExpiryDate = value; }
        }

        private string vUManuName;
        //Vehicle Unit manufacturer Name, recorded on the Driver Card
        //Manufacturer name the name of the VU's manufacturer.
        public string VUManuName
        {
            get { return vUManuName; }
            set { vUManuName = value; }
        }

        private string vUManuAddress;
        //Vehicle Unit manufacturer Address, recorded on the Driver Card
        //Manufacturer Address address of the VU's manufacturer.
        public string VUManuAddress
        {
            get { return vUManuAddress; }
            set { vUManuAddress = value; }
        }

        private DateTime vUManuDate;
        // The date the VU was manufactured
        public DateTime VUManuDate
        {
            get { return vUManuDate; }
            set { vUManuDate = value; }
        }

        private string vUPartNumber;
        //VU part number, recorded on the Driver Card
        // Part number a code assigned by the manufacturer
        // to distinguish all equipment parts of the VU
        // (display module, printer module, etc.) 
        // which are of different versions
        public string VUPartNumber
        {
            get { return vUPartNumber; }
            set { vUPartNumber = value; }
        }

        private string vUApprovalNumber;
        //Approval Number recorded on the Driver Card issued by a Member State authority.
        public string VUApprovalNumber
        {
            get { return vUApprovalNumber; }
            set { vUApprovalNumber = value; }
        }

        private string vUSoftwareVerison;
        // Software version number, recorded on the Driver Card
        public string VUSoftwareVerison
        {
            get { return vUSoftwareVerison; }
            set { vUSoftwareVerison = value; }
        }

        private DateTime vUSoftwareInstallDate;
        // VU Software installation date, recorded on the Driver Card
        public DateTime VUSoftwareInstallDate
        {
            get { return vUSoftwareInstallDate; }
            set { vUSoftwareInstallDate = value; }
        }

        private DateTime created;
        public DateTime Created
        {
            get { return created; }
            set { created = value; }
        }

        private DateTime lastUpdate;
        public DateTime LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }

        //=====================================================================

        public bool NewRecord
        {
            // RRID is nullable, so null gives false here as well as any non-zero value. Only an
            // explicit zero counts as new, and Save ignores this flag and decides by LKRRID
            // instead.
            get { return RRID == 0 ? true : false; }
        }

        //=====================================================================
        private static string SelectSQL()
        {
            string sql;
            // The column order is fixed because Load(reader) reads by position. Adding, removing
            // or reordering a column here means renumbering every index in Load. There is no space
            // before FROM because it follows a closing bracket, which SQL accepts.
            sql = "SELECT "
                + "[LKRRID], [RRID], " // 0, 1
                + "[CompCode], [CardNo], [CardType], [CardConsecutive], "// 2-5  
                + "[CardReplacement], [CardRenewal], [CardIssuingMemberState], [CardIssuingAuthorityName], "// 6-9
                + "[CardIssueDate], [CardValidityBegin], [CardExpiryDate], [Created], [LastUpdate], " //10-14
                + "[VUManuName], [VUManuAddress], [VUManuDate], [VUPartNumber], [VUApprovalNumber], "//15-19
                + "[VUSoftwareVerison], [VUSoftwareInstallDate]" //20-21
                + "FROM [CardIssue] ";
            return sql;
        }
        public void Save(SqlConnection sqlCon)
        {
            // Decides insert or update by the row key alone, so an object built by hand with
            // LKRRID left at zero is always inserted, even if a matching card row exists.
            if (LKRRID > 0)
                Update(sqlCon);
            else
                Insert(sqlCon);
        }

        /// <summary>
        /// Values are written into the SQL text through SqlFunc.SqlValue, so quoting and null
        /// handling for every column depend on that helper. LKRRID is left out because the database
        /// assigns it.
        /// </summary>
        public void Insert(SqlConnection sqlCon)
        {
            string sql = "INSERT INTO CardIssue ("
                       + "[RRID], [CompCode], [CardNo], [CardType], [CardConsecutive], "
                       + "[CardReplacement], [CardRenewal], [CardIssuingMemberState], [CardIssuingAuthorityName], "
                       + "[CardIssueDate], [CardValidityBegin], [CardExpiryDate], [Created], [LastUpdate], "
                       + "[VUManuName], [VUManuAddress], [VUManuDate], [VUPartNumber], [VUApprovalNumber], "
                       + "[VUSoftwareVerison], [VUSoftwareInstallDate]"
                       + ") VALUES ( "
                       + SqlFunc.SqlValue(RRID) + ","
                       + SqlFunc.SqlValue(CompCode) + ","
                       + SqlFunc.SqlValue(CardNo) + ","
                       + SqlFunc.SqlValue(CardType) + ","
                       + SqlFunc.SqlValue(CardConsecutive) + ","
                       + SqlFunc.SqlValue(CardReplacement) + ","
                       + SqlFunc.SqlValue(CardRenewal) + ","
                       + SqlFunc.SqlValue(CardIssuingMemberState) + ","
                       + SqlFunc.SqlValue(CardIssuingAuthorityName) + ","
                       + SqlFunc.SqlValue(CardIssueDate) + ","
                       + SqlFunc.SqlValue(CardValidityBegin) + ","
                       + SqlFunc.SqlValue(CardExpiryDate) + ","
                       + SqlFunc.SqlValue(Created) + ","
                       + SqlFunc.SqlValue(LastUpdate) + ","
                       + SqlFunc.SqlValue(VUManuName) + ","
                       + SqlFunc.SqlValue(VUManuAddress) + ","
                       + SqlFunc.SqlValue(VUManuDate) + ","
                       + SqlFunc.SqlValue(VUPartNumber) + ","
                       + SqlFunc.SqlValue(VUApprovalNumber) + ","
                       + SqlFunc.SqlValue(VUSoftwareVerison) + ","
                       + SqlFunc.SqlValue(VUSoftwareInstallDate)
                       + ")";

            sqlCon.ExecuteNoReturn(sql);
            // Reads back the new row key straight after the insert on the same connection, so
            // later Saves on this object become updates. Nothing may run on this connection
            // between the two calls.
            SetLKRRID(sqlCon.GetLastAutoIncrement64("CardIssue", "LKRRID"));
        }

        public void Update(SqlConnection sqlCon)
        {
            string sql;
            // lOrgCardNo holds the card number as loaded. It is only non-empty after a load, so
            // objects never loaded skip this step.
            if (lOrgCardNo!=string.Empty && lOrgCardNo != CardNo)
            {
                // When the card number has changed, this first removes any other row already
                // holding the new number for the same company and card type. That keeps the row
                // being updated the only one with that card.
                sql = "delete from CardIssue ";
                sql += "where CardNo=" + SqlFunc.SqlValue(CardNo);
                sql += "    and CompCode=" + SqlFunc.SqlValue(CompCode);
                sql += "    and CardType = " + SqlFunc.SqlValue(CardType);
                sqlCon.ExecuteNoReturn(sql);
            }


            sql = "update CardIssue set ";
            // Rewrites every column, including Created, so the caller must keep Created as loaded
            // or the stored creation time is overwritten.
            sql += "[RRID]=" + SqlFunc.SqlValue(RRID) + ","
                   + "[CompCode]=" + SqlFunc.SqlValue(CompCode) + ","
                   + "[CardNo]=" + SqlFunc.SqlValue(CardNo) + ","
                   + "[CardType]=" + SqlFunc.SqlValue(CardType) + ","
                   + "[CardConsecutive]=" + SqlFunc.SqlValue(CardConsecutive) + "," // int
                   + "[CardReplacement]=" + SqlFunc.SqlValue(CardReplacement) + "," // string (a digt number)
                   + "[CardRenewal]=" + SqlFunc.SqlValue(CardRenewal) + ","  // string (a single digt number)
                   + "[CardIssuingMemberState]=" + SqlFunc.SqlValue(CardIssuingMemberState) + "," // short
                   + "[CardIssuingAuthorityName]=" + SqlFunc.SqlValue(CardIssuingAuthorityName) + ","
                   + "[CardIssueDate]=" + SqlFunc.SqlValue(CardIssueDate) + "," // DateTime?
                   + "[CardValidityBegin]=" + SqlFunc.SqlValue(CardValidityBegin) + "," // DateTime?
                   + "[CardExpiryDate]=" + SqlFunc.SqlValue(CardExpiryDate) + "," // DateTime?
                   + "[Created]=" + SqlFunc.SqlValue(Created) + ","
                   + "[LastUpdate]=" + SqlFunc.SqlValue(LastUpdate) + ","
                   + "[VUManuName]=" + SqlFunc.SqlValue(VUManuName) + ","
                   + "[VUManuAddress]=" + SqlFunc.SqlValue(VUManuAddress) + ","
                   + "[VUManuDate]=" + SqlFunc.SqlValue(VUManuDate) + ","
                   + "[VUPartNumber]=" + SqlFunc.SqlValue(VUPartNumber) + ","
                   + "[VUApprovalNumber]=" + SqlFunc.SqlValue(VUApprovalNumber) + ","
                   + "[VUSoftwareVerison]=" + SqlFunc.SqlValue(VUSoftwareVerison) + ","
                   + "[VUSoftwareInstallDate]=" + SqlFunc.SqlValue(VUSoftwareInstallDate);
            // LKRRID alone picks the row; CompCode is set, not filtered, so the update can move a
            // row to another company.
            sql += " where LKRRID = " + SqlFunc.SqlValue(LKRRID);
            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Returns an empty object with LKRRID 0 if no row matches, rather than null, so callers
        /// must check LKRRID to know whether anything was found.
        /// </summary>
        public static CardIssue LoadLkRRID(SqlConnection sqlCon, int lkrrid, string compcode)
        {
            CardIssue item = new CardIssue();
            item.Load(sqlCon, lkrrid, compcode);
            return item;
        }
        /// <summary>
        /// Finds a row by RRID and company. If several rows share the RRID, only the first one the
        /// query returns is loaded.
        /// </summary>
        public static CardIssue LoadRRID(SqlConnection sqlCon, int rrid, string compcode)
        {
            CardIssue item = new CardIssue();
            item.LoadRID(sqlCon, rrid, compcode);
            return item;
        }
        /// <summary>
        /// Finds a card by its full identity: company, card number, consecutive index, replacement,
        /// renewal and type. If there is no match, the result is an empty object, so a later Save
        /// inserts it.
        /// </summary>
        public static CardIssue Load(SqlConnection sqlCon
                                    , string compcode
                                    , string cardno
                                    , int cardconsecutive
                                    , string cardreplacement
                                    , string cardrenewal
                                    , string cardtype)
        {
            CardIssue item = new CardIssue();
            item.FillCard(sqlCon, compcode, cardno, cardconsecutive, cardreplacement, cardrenewal, cardtype);
            return item;
        }

        private void Load(SqlConnection sqlCon, int lkrrid, string compcode)
        {
            string sql;
            sql = SelectSQL();
            sql += "where LKRRID=" + SqlFunc.SqlValue(lkrrid);
            sql += "    and CompCode=" + SqlFunc.SqlValue(compcode);
            // The reader is closed only on the normal path. An exception while reading leaves it
            // open.
            rrDbDataReader reader = sqlCon.Query(sql);
            if (reader.Read())
                Load(reader);
            reader.Close();
        }
        private void LoadRID(SqlConnection sqlCon, int rrid, string compcode)
        {
            string sql;
            sql = SelectSQL();
            sql += "where RRID=" + SqlFunc.SqlValue(rrid);
            sql += "    and CompCode=" + SqlFunc.SqlValue(compcode);
            rrDbDataReader reader = sqlCon.Query(sql);
            if (reader.Read())
                Load(reader);
            reader.Close();
        }
        /// <summary>
        /// The values in the WHERE clause must match the stored text exactly, so CardReplacement
        /// and CardRenewal compare as strings. For example, "0" and "00" do not match.
        /// </summary>
        private void FillCard(SqlConnection sqlCon
                                , string compcode
                                , string cardno
                                , int cardconsecutive
                                , string cardreplacement
                                , string cardrenewal
                                , string cardtype)
        {
            string sql;
            sql = SelectSQL();
            sql += "where CompCode =    " + SqlFunc.SqlValue(compcode);
            sql += "    and CardNo =    " + SqlFunc.SqlValue(cardno);
            sql += "    and CardConsecutive = " + SqlFunc.SqlValue(cardconsecutive);
            sql += "    and CardReplacement = " + SqlFunc.SqlValue(cardreplacement);
            sql += "    and CardRenewal = " + SqlFunc.SqlValue(cardrenewal);
            sql += "    and CardType =  " + SqlFunc.SqlValue(cardtype);
            rrDbDataReader reader = sqlCon.Query(sql);
            if (reader.Read())
                Load(reader);
            reader.Close();
        }

        /// <summary>
        /// Indexes follow the column order in SelectSQL. Columns read with GetString or GetDateTime
        /// must not hold NULL, or the read fails; only RRID and the three card dates are read in a
        /// way that allows null.
        /// </summary>
        private void Load(rrDbDataReader fromDBase)
        {
            // LKRRID is read as a 32-bit value although the field holds 64 bits, so row keys must
            // stay within the Int32 range for loads to work.
            SetLKRRID(fromDBase.GetInt32(0));
            RRID = SqlFunc.ReadNullInt(fromDBase, 1);
            CompCode = fromDBase.GetString(2);
            CardNo = fromDBase.GetString(3);
            CardType = fromDBase.GetString(4);
            CardConsecutive = fromDBase.GetInt32(5);
            CardReplacement = fromDBase.GetString(6);
            CardRenewal = fromDBase.GetString(7);
            CardIssuingMemberState = fromDBase.GetInt16(8);
            CardIssuingAuthorityName = fromDBase.GetString(9);
            CardIssueDate = SqlFunc.ReadNullDate(fromDBase, 10);
            CardValidityBegin = SqlFunc.ReadNullDate(fromDBase, 11);
            CardExpiryDate = SqlFunc.ReadNullDate(fromDBase, 12);
            Created = fromDBase.GetDateTime(13);
            LastUpdate = fromDBase.GetDateTime(14);
            VUManuName = fromDBase.GetString(15);
            VUManuAddress = fromDBase.GetString(16);
            VUManuDate = fromDBase.GetDateTime(17);
            VUPartNumber = fromDBase.GetString(18);
            VUApprovalNumber = fromDBase.GetString(19);
            VUSoftwareVerison = fromDBase.GetString(20);
            VUSoftwareInstallDate = fromDBase.GetDateTime(21);
            // Remembers the card number as loaded, so Update can tell whether it changed.
            lOrgCardNo = CardNo;
        }

        private string lOrgCardNo = string.Empty;
    }
}
