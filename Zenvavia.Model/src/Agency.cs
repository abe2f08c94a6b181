/*
 * Maps one row of the Agencies table to an object and writes it back with SQL strings built from
 * its properties. Two keys coexist: LkRecId is the local lk_recid, which the database generates on
 * insert, and RecId is a nullable value whose absence makes ServerNew true. Save picks Insert or
 * Update from LkRecId alone. Insert reads the generated lk_recid back, so later Saves update that
 * same row. LoadRecId fills an object from the row whose lk_recid matches, or leaves constructor
 * defaults when none does.
 */
using System;

using VelvoVex.SQL;

namespace Zenvavia.Model
{
    public class Agency
    {
        /// <summary>
        /// ServerUpdate starts true, so a record built in code is inserted with serverupdate set;
        /// loading a row replaces it with the stored value.
        /// </summary>
        public Agency()
        {
            ServerUpdate = true; 
        }

        #region Properties

        /// <summary>
        /// Stays zero until Insert or Load assigns it; with no public setter, outside code cannot
        /// point an object at another row.
        /// </summary>
        private int lkRecId;
        public int LkRecId { get { return lkRecId; } }
        private void SetLkRecId(int value) { lkRecId = value; }

        private int? recid;
        public int? RecId { get { return recid; } set { recid = value; } }

        private string compCode;
        public string CompCode { get { return compCode; } set { compCode = value; } }

        private string name;
        public string Name { get { return name; } set { name = value; } }


        private string contactName;
        public string ContactName { get { return contactName; } set { contactName = value; } }

        private string address1;
        public string Address1 { get { return address1; } set { address1 = value; } }


        private string address2;
        public string Address2 { get { return address2; } set { address2 = value; } }

        private string address3;
        public string Address3 { get { return address3; } set { address3 = value; } }

        private string town;
        public string Town { get { return town; } set { town = value; } }


        private string county;
        public string County { get { return county; } set { county = value; } }

        private string postcode;
        public string Postcode { get { return postcode; } set { postcode = value; } }

        private string country;
        public string Country { get { return country; } set { country = value; } }

        private string phone1;
        public string Phone1 { get { return phone1; } set { phone1 = value; } }

        private string fax;
        public string Fax { get { return fax; } set { fax = value; } }

        private string email;
        public string Email { get { return email; } set { email = value; } }

        private bool deleted;
        public bool Deleted { get { return deleted; } set { deleted = value; } }

        private string agencyCompCode;
        public string AgencyCompCode { get { return agencyCompCode; } set { agencyCompCode = value; } }

        private DateTime? created;
        public DateTime? Created { get { return created; } set { created = value; } }

        private DateTime? lastUpdate;
        public DateTime? LastUpdate { get { return lastUpdate; } set { lastUpdate = value; } }

        /// <summary>
        /// Derived from RecId rather than stored, so a record saved locally still reports ServerNew
        /// while RecId is null.
        /// </summary>
        public bool ServerNew { get { return !RecId.HasValue; } }
        private bool server_update;
        public bool ServerUpdate { get { return server_update; } set { server_update = value; } }
        /// <summary>
        /// Zero means no local row yet. Example: a fresh Agency has LkRecId 0, so Save inserts; if
        /// the insert yields lk_recid 42, the next Save updates WHERE lk_recid=42.
        /// </summary>
        public bool LocalNew { get { return LkRecId == 0; } }

        #endregion

        #region Functions

        /// <summary>
        /// The column order fixes the ordinals read by Load(rrDbDataReader): lk_recid is 0, recid
        /// 1, deleted 15, serverupdate 19. Adding or moving a column means changing both places.
        /// </summary>
        private static string QueryCommand()
        {
	        return 
			"SELECT lk_recid,recid"+
			",compcode,name,contactname"+
			",address1,address2,address3,town,county,postcode,country"+
			",phone1,fax,email"+
			",deleted"+
			",agencycompcode"+
			",lastupdate,created"+
			",serverupdate"+
			" FROM Agencies";
        }

        public void Save( SqlConnection sqlCon )
        {
            if (LocalNew) Insert(sqlCon);
            else Update(sqlCon);
        }

        public void Insert( SqlConnection sqlCon )
        {
            // lk_recid is left out of the column list so the database generates it; the remaining
            // columns follow the same order as the VALUES appended below.
            string sqlStr =
			"INSERT INTO Agencies("+
			"recid"+
			",compcode,name,contactname"+
			",address1,address2,address3,town,county,postcode,country"+
			",phone1,fax,email"+
			",deleted"+
			",agencycompcode"+
			",lastupdate,created"+
			",serverupdate"+
			")VALUES(";
		    sqlStr += SqlFunc.SqlValue(RecId);
			sqlStr += ","+SqlFunc.SqlKeyValue(CompCode);
			sqlStr += ","+SqlFunc.SqlValue(Name);
			sqlStr += ","+SqlFunc.SqlValue(ContactName);
			sqlStr += ","+SqlFunc.SqlValue(Address1);
			sqlStr += ","+SqlFunc.SqlValue(Address2);
			sqlStr += ","+SqlFunc.SqlValue(Address3);
			sqlStr += ","+SqlFunc.SqlValue(Town);
			sqlStr += ","+SqlFunc.SqlValue(County);
			sqlStr += ","+SqlFunc.SqlValue(Postcode);
			sqlStr += ","+SqlFunc.SqlValue(Country);
		    sqlStr += ","+SqlFunc.SqlValue(Phone1);
			sqlStr += ","+SqlFunc.SqlValue(Fax);
			sqlStr += ","+SqlFunc.SqlValue(Email);
            sqlStr += "," + SqlFunc.SqlValue(Deleted);
		    sqlStr += ","+SqlFunc.SqlValue(AgencyCompCode);
			sqlStr += ","+SqlFunc.SqlValue(LastUpdate);
			sqlStr += ","+SqlFunc.SqlValue(Created);
			sqlStr += ","+SqlFunc.SqlValue(ServerUpdate);
		    sqlStr += ")";
            sqlCon.ExecuteNoReturn( sqlStr );
            
            // Runs right after the insert on the same connection to fetch the key just generated.
            // int.Parse throws if the text is not an integer, and LkRecId is then left unchanged
            // although the row exists.
            string recordID = sqlCon.GetLastAutoIncrement("Agencies", "lk_recid");

            SetLkRecId(int.Parse(recordID));            

        }

        public void Update( SqlConnection sqlCon )
        {
            // Rewrites every column, recid and created included, from the current properties; only
            // the row whose lk_recid equals LkRecId is targeted.
            string sqlStr = "UPDATE Agencies SET "
                + "recid=" + SqlFunc.SqlValue(RecId)
			    + ",compcode=" + SqlFunc.SqlKeyValue(CompCode)
			    + ",name=" + SqlFunc.SqlValue(Name)
			    + ",contactname=" + SqlFunc.SqlValue(ContactName)
			    + ",address1=" + SqlFunc.SqlValue(Address1)
			    + ",address2=" + SqlFunc.SqlValue(Address2)
			    + ",address3=" + SqlFunc.SqlValue(Address3)
			    + ",town=" + SqlFunc.SqlValue(Town)
			    + ",county=" + SqlFunc.SqlValue(County)
                + ",postcode=" + SqlFunc.SqlValue(Postcode)
			    + ",country=" + SqlFunc.SqlValue(Country)
			    + ",phone1=" + SqlFunc.SqlValue(Phone1)
			    + ",fax=" + SqlFunc.SqlValue(Fax)
			    + ",email=" + SqlFunc.SqlValue(Email)
                + ",deleted=" + SqlFunc.SqlValue(Deleted)
			    + ",agencycompcode=" + SqlFunc.SqlValue(AgencyCompCode)
			    + ",lastupdate=" + SqlFunc.SqlValue(LastUpdate)
			    + ",created=" + SqlFunc.SqlValue(Created)
			    + ",serverupdate=" + SqlFunc.SqlValue(ServerUpdate)
            + " WHERE lk_recid="+SqlFunc.SqlValue(LkRecId);
            sqlCon.ExecuteNoReturn( sqlStr );
        }

        /// <summary>
        /// The value is matched against lk_recid, not recid. When no row matches, the object keeps
        /// its defaults (LkRecId 0, ServerUpdate true), so saving it inserts a new row.
        /// </summary>
        public static Agency LoadRecId( SqlConnection sqlCon, int recid )
        {
            Agency item = new Agency();
            item.Load( sqlCon, recid );
            return item;
        }

        private void Load(SqlConnection sqlCon, int lkRecId)
        {
            string sqlStr = QueryCommand();
            sqlStr += " WHERE lk_recid="+SqlFunc.SqlValue(lkRecId);
            rrDbDataReader dbReader = sqlCon.Query(sqlStr);
            if (dbReader.Read())
            {
                Load(dbReader);
            }
            dbReader.Close();
        }

        /// <summary>
        /// Needs a reader already positioned on a row with QueryCommand's columns. recid,
        /// lastupdate and created go through the SqlFunc null readers into nullable properties.
        /// </summary>
        private void Load(rrDbDataReader dbReader )
        {
            SetLkRecId( dbReader.GetInt32(0) );
            RecId = SqlFunc.ReadNullInt(dbReader, 1);
            CompCode = dbReader[2].ToString();
            Name = dbReader[3].ToString();
            ContactName = dbReader[4].ToString();
            Address1 = dbReader[5].ToString();
            Address2 = dbReader[6].ToString();
            Address3 = dbReader[7].ToString();
            Town = dbReader[8].ToString();
            County = dbReader[9].ToString();
            Postcode = dbReader[10].ToString();
            Country = dbReader[11].ToString();
            Phone1 = dbReader[12].ToString();
            Fax = dbReader[13].ToString();
            Email = dbReader[14].ToString();
            Deleted = dbReader.GetBoolean(15);
            AgencyCompCode = dbReader[16].ToString();
            LastUpdate = SqlFunc.ReadNullDate(dbReader, 17);
            Created = SqlFunc.ReadNullDate(dbReader, 18);
            ServerUpdate = dbReader.GetBoolean(19);
        }
        #endregion
    }
}
