/*
 * Maps one row of the Site table to an object and back, through SQL text built with
 * SqlFunc.SqlValue and run on a SqlConnection. Two identities are kept apart. LkSiteNo is the key
 * generated by this table and decides LocalNew, while SiteNo is a nullable number whose absence
 * makes ServerNew true. LkSiteNo has no public setter; it changes only when Insert reads back the
 * generated key or when LoadInstance copies it from a row. Both static loaders filter on CompCode
 * as well as their number and return an empty instance when nothing matches; Save then inserts or
 * updates according to LocalNew.
 */
using System;

using VelvoVex.SQL;

namespace Zenvavia.Model
{
    //table: Site - key field: LkSiteNo
    //of type: SqlConnection
    public class Site
    {
         /// <summary>
         /// Generated key of the local row; 0 means not yet stored, which is what LocalNew tests.
         /// </summary>
         private int _lksiteno;
         private string _compcode;
         /// <summary>
         /// Null until a value is assigned; ServerNew is true while it is null, regardless of
         /// whether the row exists in this table.
         /// </summary>
         private Nullable<int> _siteno;
         private string _name;
         private string _address1;
         private string _address2;
         private string _address3;
         private string _town;
         private string _county;
         private string _postcode;
         private string _country;
         private string _phone1;
         private string _phone2;
         private string _fax;
         private string _email;
         private Nullable<int> _contact1;
         private string _contact1desc;
         private Nullable<int> _contact2;
         private string _contact2desc;
         private string _accountcentre;
         private string _cpcholder;
         private string _cpcholderemail;
         private string _tgaccountcode;
         private Nullable<int> _lkparentsiteno;
         private Nullable<int> _arealkrecid;
         private Nullable<DateTime> _dateopen;
         private Nullable<DateTime> _dateclose;
         /// <summary>
         /// Not nullable, so a Site that was never given a date keeps DateTime.MinValue, and Insert
         /// and Update send that value.
         /// </summary>
         private System.DateTime _creationdate;
         private Nullable<DateTime> _lastupdate;
         /// <summary>
         /// Flag stored in the ServerUpdate column; this class only copies it to and from the table
         /// and never sets it itself.
         /// </summary>
         private bool _serverupdate;

        public Site()
        {
        }

         public int LkSiteNo { get { return _lksiteno; } }
         /// <summary>
         /// Private, so callers cannot point the instance at another row; only Insert and
         /// LoadInstance call it.
         /// </summary>
         private void SetLkSiteNo(int value) { _lksiteno = value; }
         public string CompCode { get { return _compcode; } set { _compcode = value; } }
         public Nullable<int> SiteNo { get { return _siteno; } set { _siteno = value; } }
         public string Name { get { return _name; } set { _name = value; } }
         public string Address1 { get { return _address1; } set { _address1 = value; } }
         public string Address2 { get { return _address2; } set { _address2 = value; } }
         public string Address3 { get { return _address3; } set { _address3 = value; } }
         public string Town { get { return _town; } set { _town = value; } }
         public string County { get { return _county; } set { _county = value; } }
         public string Postcode { get { return _postcode; } set { _postcode = value; } }
         public string Country { get { return _country; } set { _country = value; } }
         public string Phone1 { get { return _phone1; } set { _phone1 = value; } }
         public string Phone2 { get { return _phone2; } set { _phone2 = value; } }
         public string Fax { get { return _fax; } set { _fax = value; } }
         public string Email { get { return _email; } set { _email = value; } }
         public Nullable<int> Contact1 { get { return _contact1; } set { _contact1 = value; } }
         public string Contact1Desc { get { return _contact1desc; } set { _contact1desc = value; } }
         public Nullable<int> Contact2 { get { return _contact2; } set { _contact2 = value; } }
         public string Contact2Desc { get { return _contact2desc; } set { _contact2desc = value; } }
         public string AccountCentre { get { return _accountcentre; } set { _accountcentre = value; } }
         public string CpcHolder { get { return _cpcholder; } set { _cpcholder = value; } }
         public string CpcHolderEmail { get { return _cpcholderemail; } set { _cpcholderemail = value; } }
         public string TgAccountCode { get { return _tgaccountcode; } set { _tgaccountcode = value; } }
         public Nullable<int> LkParentSiteNo { get { return _lkparentsiteno; } set { _lkparentsiteno = value; } }
         public Nullable<int> AreaLkRecId { get { return _arealkrecid; } set { _arealkrecid = value; } }
         public Nullable<DateTime> DateOpen { get { return _dateopen; } set { _dateopen = value; } }
         public Nullable<DateTime> DateClose { get { return _dateclose; } set { _dateclose = value; } }
         public System.DateTime CreationDate { get { return _creationdate; } set { _creationdate = value; } }
         public Nullable<DateTime> LastUpdate { get { return _lastupdate; } set { _lastupdate = value; } }
         /// <summary>
         /// Derived from SiteNo, not LkSiteNo: a loaded row with SiteNo null has LocalNew false and
         /// ServerNew true at the same time.
         /// </summary>
         public bool ServerNew { get { return !SiteNo.HasValue; } }
         public bool ServerUpdate { get { return _serverupdate; } set { _serverupdate = value; } }

        // Local
        public bool LocalNew { get { return LkSiteNo == 0; } }

        /// <summary>
        /// The column order here fixes ordinals 0 to 29 used by LoadInstance; the trailing space
        /// lets a WHERE clause be appended.
        /// </summary>
        private static string SelectSql()
        {
            return "SELECT LkSiteNo, CompCode, SiteNo, Name, Address1, Address2, Address3, Town, County, Postcode, Country, Phone1, Phone2, Fax, Email, Contact1, Contact1Desc, Contact2, Contact2Desc, AccountCentre, CpcHolder, CpcHolderEmail, TgAccountCode, LkParentSiteNo, AreaLkRecId, DateOpen, DateClose, CreationDate, LastUpdate, ServerUpdate FROM Site ";
        }

        public void Save(SqlConnection sqlCon)
        {
            // Only a key of exactly 0 counts as new here; any other value, even a negative one,
            // goes to Update.
            if (LocalNew)
            {
                Insert(sqlCon); 
                return;   
            }
            Update(sqlCon); 
        }

        public void Insert(SqlConnection sqlCon)
        {
            string sql = "Insert into Site (LkSiteNo, CompCode, SiteNo, Name, Address1, Address2, Address3, Town, County, Postcode, Country, Phone1, Phone2, Fax, Email, Contact1, Contact1Desc, Contact2, Contact2Desc, AccountCentre, CpcHolder, CpcHolderEmail, TgAccountCode, LkParentSiteNo, AreaLkRecId, DateOpen, DateClose, CreationDate, LastUpdate, ServerUpdate) Values (";
            // NULL for LkSiteNo lets the table generate the key; the value currently in LkSiteNo
            // is never sent.
            sql += "NULL";
            sql += ", " + SqlFunc.SqlValue(CompCode);
            sql += ", " + SqlFunc.SqlValue(SiteNo);
            sql += ", " + SqlFunc.SqlValue(Name);
            sql += ", " + SqlFunc.SqlValue(Address1);
            sql += ", " + SqlFunc.SqlValue(Address2);
            sql += ", " + SqlFunc.SqlValue(Address3);
            sql += ", " + SqlFunc.SqlValue(Town);
            sql += ", " + SqlFunc.SqlValue(County);
            sql += ", " + SqlFunc.SqlValue(Postcode);
            sql += ", " + SqlFunc.SqlValue(Country);
            sql += ", " + SqlFunc.SqlValue(Phone1);
            sql += ", " + SqlFunc.SqlValue(Phone2);
            sql += ", " + SqlFunc.SqlValue(Fax);
            sql += ", " + SqlFunc.SqlValue(Email);
            sql += ", " + SqlFunc.SqlValue(Contact1);
            sql += ", " + SqlFunc.SqlValue(Contact1Desc);
            sql += ", " + SqlFunc.SqlValue(Contact2);
            sql += ", " + SqlFunc.SqlValue(Contact2Desc);
            sql += ", " + SqlFunc.SqlValue(AccountCentre);
            sql += ", " + SqlFunc.SqlValue(CpcHolder);
            sql += ", " + SqlFunc.SqlValue(CpcHolderEmail);
            sql += ", " + SqlFunc.SqlValue(TgAccountCode);
            sql += ", " + SqlFunc.SqlValue(LkParentSiteNo);
            sql += ", " + SqlFunc.SqlValue(AreaLkRecId);
            sql += ", " + SqlFunc.SqlValue(DateOpen);
            sql += ", " + SqlFunc.SqlValue(DateClose);
            sql += ", " + SqlFunc.SqlValue(CreationDate);
            sql += ", " + SqlFunc.SqlValue(LastUpdate);
            sql += ", " + SqlFunc.SqlValue(ServerUpdate);
            sql += ")";

            sqlCon.ExecuteNoReturn(sql);

            // The key comes back as a string and is parsed, so a value that is not an integer
            // within int range makes int.Parse throw after the row is already written; once set,
            // LocalNew turns false and a later Save updates this row.
            SetLkSiteNo(int.Parse(sqlCon.GetLastAutoIncrement("Site", "LkSiteNo")));
        }

        public void Update(SqlConnection sqlCon)
        {
            // Sets every column except LkSiteNo and CompCode, so CompCode keeps the value it was
            // first inserted with and Save cannot change it; the row is chosen by LkSiteNo alone,
            // without CompCode.
            string sql = "Update Site "
             + "Set SiteNo = " + SqlFunc.SqlValue(SiteNo)
             + ", Name = " + SqlFunc.SqlValue(Name)
             + ", Address1 = " + SqlFunc.SqlValue(Address1)
             + ", Address2 = " + SqlFunc.SqlValue(Address2)
             + ", Address3 = " + SqlFunc.SqlValue(Address3)
             + ", Town = " + SqlFunc.SqlValue(Town)
             + ", County = " + SqlFunc.SqlValue(County)
             + ", Postcode = " + SqlFunc.SqlValue(Postcode)
             + ", Country = " + SqlFunc.SqlValue(Country)
             + ", Phone1 = " + SqlFunc.SqlValue(Phone1)
             + ", Phone2 = " + SqlFunc.SqlValue(Phone2)
             + ", Fax = " + SqlFunc.SqlValue(Fax)
             + ", Email = " + SqlFunc.SqlValue(Email)
             + ", Contact1 = " + SqlFunc.SqlValue(Contact1)
             + ", Contact1Desc = " + SqlFunc.SqlValue(Contact1Desc)
             + ", Contact2 = " + SqlFunc.SqlValue(Contact2)
             + ", Contact2Desc = " + SqlFunc.SqlValue(Contact2Desc)
             + ", AccountCentre = " + SqlFunc.SqlValue(AccountCentre)
             + ", CpcHolder = " + SqlFunc.SqlValue(CpcHolder)
             + ", CpcHolderEmail = " + SqlFunc.SqlValue(CpcHolderEmail)
             + ", TgAccountCode = " + SqlFunc.SqlValue(TgAccountCode)
             + ", LkParentSiteNo = " + SqlFunc.SqlValue(LkParentSiteNo)
             + ", AreaLkRecId = " + SqlFunc.SqlValue(AreaLkRecId)
             + ", DateOpen = " + SqlFunc.SqlValue(DateOpen)
             + ", DateClose = " + SqlFunc.SqlValue(DateClose)
             + ", CreationDate = " + SqlFunc.SqlValue(CreationDate)
             + ", LastUpdate = " + SqlFunc.SqlValue(LastUpdate)
             + ", ServerUpdate = " + SqlFunc.SqlValue(ServerUpdate)
             + " Where LkSiteNo = " + SqlFunc.SqlValue(LkSiteNo);

            sqlCon.ExecuteNoReturn(sql);
        }

        /// <summary>
        /// Always returns a new instance; if no row has both this key and this company code, it
        /// keeps its defaults, LkSiteNo 0, so LocalNew is true and Save would insert.
        /// </summary>
        public static Site LoadLkSiteNo(SqlConnection sqlCon, int lksiteno, string compcode)
        {
            Site item = new Site();
            item.LoadBy_LkSiteNo(sqlCon, lksiteno, compcode);
            return item;
        }

        public static Site LoadSiteNo(SqlConnection sqlCon, int siteno, string compcode)
        {
            Site item = new Site();
            item.LoadBy_SiteNo(sqlCon, siteno, compcode);
            return item;
        }

        private void LoadBy_LkSiteNo(SqlConnection sqlCon, int lksiteno, string compcode)
        {
            string sql = SelectSql();
            sql += "WHERE LkSiteNo = " + SqlFunc.SqlValue(lksiteno);
            // The company code narrows the key lookup: the right LkSiteNo paired with another
            // CompCode finds no row.
            sql += " And CompCode = " + SqlFunc.SqlValue(compcode);
            rrDbDataReader rdr = sqlCon.Query(sql);
            if (rdr.Read())
            {
                LoadInstance(rdr);
            }
            rdr.Close();
        }

        /// <summary>
        /// SiteNo is not the key and nothing here limits the match to one row; with several rows
        /// for the same SiteNo and CompCode, only the first one read is loaded.
        /// </summary>
        private void LoadBy_SiteNo(SqlConnection sqlCon, int siteno, string compcode)
        {
            string sql = SelectSql();
            sql += "WHERE SiteNo = " + SqlFunc.SqlValue(siteno);
            sql += " And CompCode = " + SqlFunc.SqlValue(compcode);
            rrDbDataReader rdr = sqlCon.Query(sql);
            if (rdr.Read())
            {
                LoadInstance(rdr);
            }
            rdr.Close();
        }

        private void LoadInstance(rrDbDataReader rdr)
        {
            // Goes through the private setter because LkSiteNo has no public one; every ordinal
            // below follows the order in SelectSql.
            SetLkSiteNo(rdr.GetInt32(0));
            // CompCode is read with GetString, while the other text columns below go through the
            // indexer and ToString.
            CompCode = rdr.GetString(1);
            SiteNo = SqlFunc.ReadNullInt(rdr, 2);
            Name = rdr[3].ToString();
            Address1 = rdr[4].ToString();
            Address2 = rdr[5].ToString();
            Address3 = rdr[6].ToString();
            Town = rdr[7].ToString();
            County = rdr[8].ToString();
            Postcode = rdr[9].ToString();
            Country = rdr[10].ToString();
            Phone1 = rdr[11].ToString();
            Phone2 = rdr[12].ToString();
            Fax = rdr[13].ToString();
            Email = rdr[14].ToString();
            // Contact1 and Contact2 are nullable numbers read through ReadNullInt; their
            // descriptions sit in separate text columns.
            Contact1 = SqlFunc.ReadNullInt(rdr, 15);
            Contact1Desc = rdr[16].ToString();
            Contact2 = SqlFunc.ReadNullInt(rdr, 17);
            Contact2Desc = rdr[18].ToString();
            AccountCentre = rdr[19].ToString();
            CpcHolder = rdr[20].ToString();
            CpcHolderEmail = rdr[21].ToString();
            TgAccountCode = rdr[22].ToString();
            LkParentSiteNo = SqlFunc.ReadNullInt(rdr, 23);
            AreaLkRecId = SqlFunc.ReadNullInt(rdr, 24);
            DateOpen = SqlFunc.ReadNullDate(rdr, 25);
            DateClose = SqlFunc.ReadNullDate(rdr, 26);
            // Read without a null check, matching its non-nullable field, unlike DateOpen,
            // DateClose and LastUpdate.
            CreationDate = rdr.GetDateTime(27);
            LastUpdate = SqlFunc.ReadNullDate(rdr, 28);
            // Read back exactly as stored, so a flag written by Save is seen again when the same
            // row is reloaded.
            ServerUpdate = rdr.GetBoolean(29);
        }

    }

}
