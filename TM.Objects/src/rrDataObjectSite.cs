/*
 * Represents one row of the site table, covering company, address, contacts, CPC holder, accounts,
 * parent site, area and open and close dates. Column names are kept as constants. SetupFields
 * builds one field per column, and a read-only accessor exposes each field. comp_code and country
 * take their defaults from tmCompany before their fields are built, and every constructor as well
 * as SetupFields turns DisplayNewAutoIncrement off. DbCommit sets the updated flag on an edited
 * row in the Update state before the base commit, unless CheckUpdated has been cleared.
 */
using System;
using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL.Data;
using TM.Settings;
using VelvoVex.SQL;
using System.Data;

namespace TM.Objects
{
    public class rrDataObjectSite : rrDataObject
    {
        #region Sql Constants
        /// <summary>
        /// These constant values are the column names looked up in the table's column setup, so
        /// changing a value here changes which column a field binds to.
        /// </summary>
        private const string tbName = "site";
        /// <summary>
        /// lk_site_no is the column that wtd_site_access rows are joined on in
        /// rrDataObjectUserLogin.
        /// </summary>
        private const string sLkSiteNo = "lk_site_no";
        private const string sCompCode = "comp_code";
        // (Description, Site_No) -- Sites Number (type : Decimal)
        private const string sSiteNo = "site_no";
        //(Description, Name) -- name for site (type : String)
        private const string sName = "name";
        //(Description, Address_1) -- line 1 of the sites address (type : String)
        private const string sAddress1 = "address_1";
        //(Description, Address_2) -- line 2 of the sites address (type : String)
        private const string sAddress2 = "address_2";
        //(Description, Address_3) -- line 3 of the sites address (type : String)
        private const string sAddress3 = "address_3";
        // (Description, Town) -- Sites Town (type : String)
        private const string sTown = "town";
        //(Description, County) -- The sites county (type : String)
        private const string sCounty = "county";
        //(Description, Post_Code) -- The sites PostCode (type : String)
        private const string sPostCode = "post_code";
        //(Description, Country) -- The sites country (type : String)
        private const string sCountry = "country";
        // (Description, Phone_1) -- The sites telephone number (type : String)
        private const string sPhone1 = "phone_1";
        // (Description, Phone_2) -- The sites alternate number (type : String)
        private const string sPhone2 = "phone_2";
        // (Description, Fax) -- The sites fax number (type : String)
        private const string sFax = "fax";
        // (Description, Email) -- The sites email address (type : String)
        private const string sEmail = "email";
        // (Description, Contact_1) -- The sites main contact (type : String)
        private const string sContact1 = "contact_1";
        // (Description, Contact_1_desc) -- The sites main contacts position (type : String)
        private const string sContact1Desc = "contact_1_desc";
        // (Description, Contact_2) --   The sites second contact (type : String)
        private const string sContact2 = "contact_2";
        // (Description, Contact_2_desc) -- The sites second contacts position (type : String)
        private const string sContact2Desc = "contact_2_desc";
        // (Description, CPC_Holder) -- The name of the CPC holder (type : String)
        private const string sCpcHolder = "cpc_holder";
        // (Description, CPC_Holder_Email) -- The email address of the CPC holder (type : String)
        private const string sCpcHolderEmail = "cpc_holder_email";
        // (Description, Account_Centre) -- The sites accounts centre (type : String)
        private const string sAccountCentre = "account_centre";
        // (Description, TG_Account_Code) -- The sites TG_Account_Code (type : String)
        private const string sTgAccountCode = "tg_account_code";
        // (Description, lk_parent_site_no) -- parent site (type : Decimal)
        private const string sLkParentSiteNo = "lk_parent_site_no";
        // (Description, Area_lk_rec_id) -- area (type : Decimal)
        private const string sAreaLkRecId = "area_lk_rec_id";
        // (Description, Date_Open) -- The date the site opened (type : Date)
        private const string sDateOpen = "date_open";
        // (Description, Date_Close) -- The date the site closed (type : Date)
        private const string sDateClose = "date_close";
        // (Description, Creation_date) --Creation date (type : Timestamp)
        private const string sCreationDate = "creation_date";
        // (Description, Last_Update) --Timestamp (type : Timestamp)
        private const string sLastUpdate = "last_update";
        // (Description, Updated) --Updated (type : Boolean)
        private const string sUpdated = "updated";
        #endregion

        #region Fields
        // Fields 
        private rrDataObjectField f_lk_site_no;
        /// <summary>
        /// Each field below stays null until SetupFields assigns it, so any accessor used before
        /// then returns null.
        /// </summary>
        private rrDataObjectField f_comp_code;
        private rrDataObjectField f_site_no;
        private rrDataObjectField f_name;
        private rrDataObjectField f_address_1;
        private rrDataObjectField f_address_2;
        private rrDataObjectField f_address_3;
        private rrDataObjectField f_town;
        private rrDataObjectField f_county;
        private rrDataObjectField f_post_code;
        private rrDataObjectField f_country;
        private rrDataObjectField f_phone_1;
        private rrDataObjectField f_phone_2;
        private rrDataObjectField f_fax;
        private rrDataObjectField f_email;
        private rrDataObjectField f_contact_1;
        private rrDataObjectField f_contact_1_desc;
        private rrDataObjectField f_contact_2;
        private rrDataObjectField f_contact_2_desc;
        private rrDataObjectField f_account_centre;
        private rrDataObjectField f_tg_account_code;
        private rrDataObjectField f_cpc_holder;
        private rrDataObjectField f_cpc_holder_email;
        /// <summary>
        /// Bound to the lk_parent_site_no column, even though the field name is shorter than the
        /// constant.
        /// </summary>
        private rrDataObjectField f_lk_parent_site;
        private rrDataObjectField f_area_lk_rec_id;
        private rrDataObjectField f_date_open;
        private rrDataObjectField f_date_close;
        private rrDataObjectField f_creation_date;
        private rrDataObjectField f_last_update;
        private rrDataObjectField f_updated;
        #endregion

        /// <summary>
        /// Starts true; DbCommit flags edits only while this is set, and callers switch it through
        /// CheckUpdated.
        /// </summary>
        bool check_updated = true;

        /// <summary>
        /// Reads through filters with the given read-only flag. Like every constructor here, it
        /// sets DisplayNewAutoIncrement to false after the base constructor returns.
        /// </summary>
        public rrDataObjectSite(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly)
        {
            this.DisplayNewAutoIncrement = false;
        }

        /// <summary>
        /// Takes a DataRow and a primary object in place of a connection, and passes both with the
        /// read-only flag to the base constructor.
        /// </summary>
        public rrDataObjectSite(rrDataObject primaryobject, DataRow dbRow, bool ReadOnly) :
            base(tbName, primaryobject, dbRow, ReadOnly)
        {
            this.DisplayNewAutoIncrement = false;
        }

        /// <summary>
        /// Takes a connection plus a second connection passed as the transaction argument, with no
        /// filters.
        /// </summary>
        public rrDataObjectSite(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans)
        {
            this.DisplayNewAutoIncrement = false;
        }

        /// <summary>
        /// Combines the transaction argument with filters and the read-only flag.
        /// </summary>
        public rrDataObjectSite(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
            this.DisplayNewAutoIncrement = false;
        }

        public override void SetupFields()
        {

            // Set again at the start of field setup, so it is false before any field is built,
            // whichever path leads into SetupFields.
            this.DisplayNewAutoIncrement = false;
            f_lk_site_no = InitialiseField(sLkSiteNo);
            // The comp_code details get tmCompany.CompanyCode as their default before
            // InitialiseField builds the field from them. This uses the overload that takes
            // details rather than a column name.
            RRColumnDetails kcDetails = this.DbSetup.GetRRColumnSetup(sCompCode);
            kcDetails.DefaultValue = tmCompany.CompanyCode;
            f_comp_code = InitialiseField(kcDetails);
            
            f_site_no = InitialiseField(sSiteNo);
            
            f_name = InitialiseField(sName);
            f_address_1 = InitialiseField(sAddress1);
            f_address_2 = InitialiseField(sAddress2);
            f_address_3 = InitialiseField(sAddress3);
            f_town = InitialiseField(sTown);
            f_county = InitialiseField(sCounty);
            f_post_code = InitialiseField(sPostCode);
            // kcDetails is reused for the country column's details, with tmCompany.ServiceCountry
            // as the default. Reassigning the variable does not change the details object the
            // comp_code field was already built from.
            kcDetails = this.DbSetup.GetRRColumnSetup(sCountry);
            kcDetails.DefaultValue = tmCompany.ServiceCountry;
            f_country = InitialiseField(kcDetails);
            f_phone_1 = InitialiseField(sPhone1);
            f_phone_2 = InitialiseField(sPhone2);
            f_fax = InitialiseField(sFax);
            f_email = InitialiseField(sEmail);
            f_contact_1 = InitialiseField(sContact1);
            f_contact_1_desc = InitialiseField(sContact1Desc);
            f_contact_2 = InitialiseField(sContact2);
            f_contact_2_desc = InitialiseField(sContact2Desc);
            f_account_centre = InitialiseField(sAccountCentre);
            f_tg_account_code = InitialiseField(sTgAccountCode);
            f_lk_parent_site = InitialiseField(sLkParentSiteNo);
            f_cpc_holder = InitialiseField(sCpcHolder);
            f_cpc_holder_email = InitialiseField(sCpcHolderEmail);
            f_date_open = InitialiseField(sDateOpen);
            f_date_close = InitialiseField(sDateClose);
            f_creation_date = InitialiseField(sCreationDate);
            f_area_lk_rec_id = InitialiseField(sAreaLkRecId);
            f_last_update = InitialiseField(sLastUpdate);
            f_updated = InitialiseField(sUpdated);
            // The base setup runs once every site field has been assigned.
            base.SetupFields();
        }

        #region Field Accessors
        /// <summary>
        /// Accessors only return the field objects; values are read and written through each
        /// field's Value.
        /// </summary>
        public rrDataObjectField fLkSiteNo
        {
            get { return f_lk_site_no; }
        }
        /// <summary>
        /// Exposes the comp_code field, whose default is the current company code.
        /// </summary>
        public rrDataObjectField fCompanyCode
        {
            get { return f_comp_code; }
        }
        public rrDataObjectField fSiteNo
        {
            get { return f_site_no; }
        }
        public rrDataObjectField fName
        {
            get { return f_name; }
        }
        public rrDataObjectField fAddress1
        {
            get { return f_address_1; }
        }
        public rrDataObjectField fAddress2
        {
            get { return f_address_2; }
        }
        public rrDataObjectField fAddress3
        {
            get { return f_address_3; }
        }
        public rrDataObjectField fTown
        {
            get { return f_town; }
        }
        public rrDataObjectField fCounty
        {
            get { return f_county; }
        }
        public rrDataObjectField fPostCode
        {
            get { return f_post_code; }
        }
        public rrDataObjectField fCountry
        {
            get { return f_country; }
        }
        public rrDataObjectField fPhone1
        {
            get { return f_phone_1; }
        }
        public rrDataObjectField fPhone2
        {
            get { return f_phone_2; }
        }
        public rrDataObjectField fFax
        {
            get { return f_fax; }
        }
        public rrDataObjectField fEmail
        {
            get { return f_email; }
        }
        public rrDataObjectField fContact1
        {
            get { return f_contact_1; }
        }
        public rrDataObjectField fContact1Desc
        {
            get { return f_contact_1_desc; }
        }
        public rrDataObjectField fContact2
        {
            get { return f_contact_2; }
        }
        public rrDataObjectField fContact2Desc
        {
            get { return f_contact_2_desc; }
        }
        public rrDataObjectField fAccountCentre
        {
            get { return f_account_centre; }
        }
        public rrDataObjectField fTgAccountCode
        {
            get { return f_tg_account_code; }
        }
        public rrDataObjectField fLkParentSite
        {
            get { return f_lk_parent_site; }
        }
        public rrDataObjectField fAreaLkRecId
        {
            get { return f_area_lk_rec_id; }
        }
        public rrDataObjectField fCpcHolder
        {
            get { return f_cpc_holder; }
        }
        public rrDataObjectField fCpcHolderEmail
        {
            get { return f_cpc_holder_email; }
        }
        public rrDataObjectField fDateOpen
        {
            get { return f_date_open; }
        }
        public rrDataObjectField fDateClose
        {
            get { return f_date_close; }
        }
        public rrDataObjectField fCreationDate
        {
            get { return f_creation_date; }
        }
        public rrDataObjectField fLastUpdate
        {
            get { return f_last_update; }
        }
        /// <summary>
        /// This is the field DbCommit sets to true when an existing row has been edited.
        /// </summary>
        public rrDataObjectField fUpdated
        {
            get { return f_updated; }
        }

        /// <summary>
        /// Clearing this before DbCommit stops the updated flag from being set on that commit;
        /// nothing in this class sets it back to true.
        /// </summary>
        public bool CheckUpdated
        {
            get { return check_updated; }
            set { check_updated = value; }
        }
        #endregion

        public override bool DbCommit()
        {
            // Example: a loaded site is edited, so IsDirty is true and the state is Update, and
            // updated becomes true. A commit in any other state, or with IsDirty false, leaves
            // updated as it was.
            if (CheckUpdated && (IsDirty) && (State == rrDataObjectState.Update))
            {
                fUpdated.Value = true;
            }
            // The base commit's result is returned unchanged.
            return base.DbCommit();
        }
    }
}
