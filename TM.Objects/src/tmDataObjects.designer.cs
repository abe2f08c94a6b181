using System.Data;
using System.Diagnostics.CodeAnalysis;

using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

using Zenvavia.Model;

using TM.Settings;


/* * * * * * * * * * * * * * * * * * * * * * *
 * tg_customer_contract
 * * * * * * * * * * * * * * * * * * * * * * */

namespace TM.Objects
{
    public class rrDataObjectCustomerContract : rrDataObject
    {
        #region Table - Columns

        private const string tbName = "tg_customer_contract";
        private const string sLkRecId = "lk_rec_id";
        private const string sRecId = "rec_id";
        private const string sCompCode = "comp_code";
        private const string sName = "name";
        private const string sSectorLkRecId = "sector_lk_rec_id";
        private const string sRTCreated = "rt_created";
        private const string sRTUpdated = "rt_updated";
        private const string sDeleted = "deleted";

        private const string sUpdated = "updated";

        #endregion

        #region Constructor

        public rrDataObjectCustomerContract(SqlConnection sqlCon,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectCustomerContract(rrDataObject primaryobject,
            DataRow dbRow, bool ReadOnly) :
            base(tbName, primaryobject, dbRow, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectCustomerContract(SqlConnection sqlCon, SqlConnection sqlTrans) :
            base(tbName, sqlCon, sqlTrans)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectCustomerContract(SqlConnection sqlCon, SqlConnection sqlTrans,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        #endregion

        #region Fields

        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;
            f_lk_rec_id = InitialiseField(sLkRecId);
            f_rec_id = InitialiseField(sRecId);

            RRColumnDetails col;

            col = DbSetup.GetRRColumnSetup(sCompCode);
            col.DefaultValue = tmCompany.CompanyCode;
            f_comp_code = InitialiseField(col);
            
            f_name = InitialiseField(sName);
            f_sector_lk_rec_id = InitialiseField(sSectorLkRecId);
            f_rt_created = InitialiseField(sRTCreated);
            f_rt_updated = InitialiseField(sRTUpdated);
            f_deleted = InitialiseField(sDeleted);
            f_updated = InitialiseField(sUpdated);

            base.SetupFields();
        }

        #endregion

        #region Field Properties

        public rrDataObjectField fLkRecId { get { return f_lk_rec_id; } }
        public rrDataObjectField fRecId { get { return f_rec_id; } }
        public rrDataObjectField fCompanyCode { get { return f_comp_code; } }
        public rrDataObjectField fName { get { return f_name; } }
        public rrDataObjectField fSectorLkRecId { get { return f_sector_lk_rec_id; } }
        public rrDataObjectField fRTCreated { get { return f_rt_created; } }
        public rrDataObjectField fRTUpdated { get { return f_rt_updated; } }
        public rrDataObjectField fDeleted { get { return f_deleted; } }
        public rrDataObjectField fUpdated { get { return f_updated; } }

        #endregion

        #region Variables

        private rrDataObjectField f_lk_rec_id;
        private rrDataObjectField f_rec_id;
        private rrDataObjectField f_comp_code;
        private rrDataObjectField f_name;
        private rrDataObjectField f_sector_lk_rec_id;
        private rrDataObjectField f_rt_created;
        private rrDataObjectField f_rt_updated;
        private rrDataObjectField f_deleted;
        private rrDataObjectField f_updated;

        #endregion

        #region Properties & Methods

        private bool check_updated = true;
        public bool CheckUpdated
        {
            get { return check_updated; }
            set { check_updated = value; }
        }

        public override bool DbCommit()
        {
            if (CheckUpdated && IsDirty
                && State == rrDataObjectState.Update)
            {
                fUpdated.Value = true;
            }

            return base.DbCommit();
        }

        #endregion
    }
}

/* * * * * * * * * * * * * * * * * * * * * * *
 * tg_market_sector
 * * * * * * * * * * * * * * * * * * * * * * */

namespace TM.Objects
{
    public class rrDataObjectMarketSector : rrDataObject
    {
        #region Table - Columns

        private const string tbName = "tg_market_sector";
        private const string sLkRecId = "lk_rec_id";
        private const string sRecId = "rec_id";
        private const string sCompCode = "comp_code";
        private const string sName = "name";
        private const string sRTCreated = "rt_created";
        private const string sRTUpdated = "rt_updated";
        private const string sDeleted = "deleted";

        private const string sUpdated = "updated";

        #endregion

        #region Constructor

        public rrDataObjectMarketSector(SqlConnection sqlCon,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectMarketSector(rrDataObject primaryobject,
            DataRow dbRow, bool ReadOnly) :
            base(tbName, primaryobject, dbRow, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectMarketSector(SqlConnection sqlCon, SqlConnection sqlTrans) :
            base(tbName, sqlCon, sqlTrans)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectMarketSector(SqlConnection sqlCon, SqlConnection sqlTrans,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        #endregion

        #region Fields

        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;
            f_lk_rec_id = InitialiseField(sLkRecId);
            f_rec_id = InitialiseField(sRecId);

            RRColumnDetails col;

            col = DbSetup.GetRRColumnSetup(sCompCode);
            col.DefaultValue = tmCompany.CompanyCode;
            f_comp_code = InitialiseField(col);

            f_name = InitialiseField(sName);
            f_rt_created = InitialiseField(sRTCreated);
            f_rt_updated = InitialiseField(sRTUpdated);
            f_deleted = InitialiseField(sDeleted);
            f_updated = InitialiseField(sUpdated);

            base.SetupFields();
        }

        #endregion

        #region Field Properties

        public rrDataObjectField fLkRecId { get { return f_lk_rec_id; } }
        public rrDataObjectField fRecId { get { return f_rec_id; } }
        public rrDataObjectField fCompanyCode { get { return f_comp_code; } }
        public rrDataObjectField fName { get { return f_name; } }
        public rrDataObjectField fRTCreated { get { return f_rt_created; } }
        public rrDataObjectField fRTUpdated { get { return f_rt_updated; } }
        public rrDataObjectField fDeleted { get { return f_deleted; } }
        public rrDataObjectField fUpdated { get { return f_updated; } }

        #endregion

        #region Variables

        private rrDataObjectField f_lk_rec_id;
        private rrDataObjectField f_rec_id;
        private rrDataObjectField f_comp_code;
        private rrDataObjectField f_name;
        private rrDataObjectField f_rt_created;
        private rrDataObjectField f_rt_updated;
        private rrDataObjectField f_deleted;
        private rrDataObjectField f_updated;

        #endregion

        #region Properties & Methods

        private bool check_updated = true;
        public bool CheckUpdated
        {
            get { return check_updated; }
            set { check_updated = value; }
        }

        public override bool DbCommit()
        {
            if (CheckUpdated && IsDirty
                && State == rrDataObjectState.Update)
            {
                fUpdated.Value = true;
            }

            return base.DbCommit();
        }

        #endregion
    }
}

/* * * * * * * * * * * * * * * * * * * * * * *
 * site_area
 * * * * * * * * * * * * * * * * * * * * * * */

namespace TM.Objects
{
    public class rrDataObjectSiteArea : rrDataObject
    {
        #region Table - Columns

        private const string tbName = "site_area";
        private const string sLkRecId = "lk_rec_id";
        private const string sRecId = "rec_id";
        private const string sCompCode = "comp_code";
        private const string sName = "name";
        private const string sSupervisorMemCode = "supervisor_mem_code";
        private const string sRegionLkRecId = "region_lk_rec_id";
        private const string sRTCreated = "rt_created";
        private const string sRTUpdated = "rt_updated";
        private const string sDeleted = "deleted";

        private const string sUpdated = "updated";

        #endregion

        #region Constructor

        public rrDataObjectSiteArea(SqlConnection sqlCon,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectSiteArea(rrDataObject primaryobject,
            DataRow dbRow, bool ReadOnly) :
            base(tbName, primaryobject, dbRow, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectSiteArea(SqlConnection sqlCon, SqlConnection sqlTrans) :
            base(tbName, sqlCon, sqlTrans)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectSiteArea(SqlConnection sqlCon, SqlConnection sqlTrans,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        #endregion

        #region Fields

        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;
            f_lk_rec_id = InitialiseField(sLkRecId);
            f_rec_id = InitialiseField(sRecId);

            RRColumnDetails col;

            col = DbSetup.GetRRColumnSetup(sCompCode);
            col.DefaultValue = tmCompany.CompanyCode;
            f_comp_code = InitialiseField(col);

            f_name = InitialiseField(sName);
            f_supervisor_mem_code = InitialiseField(sSupervisorMemCode);
            f_region_lk_rec_id = InitialiseField(sRegionLkRecId);
            f_rt_created = InitialiseField(sRTCreated);
            f_rt_updated = InitialiseField(sRTUpdated);
            f_deleted = InitialiseField(sDeleted);
            f_updated = InitialiseField(sUpdated);

            base.SetupFields();
        }

        #endregion

        #region Field Properties

        public rrDataObjectField fLkRecId { get { return f_lk_rec_id; } }
        public rrDataObjectField fRecId { get { return f_rec_id; } }
        public rrDataObjectField fCompanyCode { get { return f_comp_code; } }
        public rrDataObjectField fName { get { return f_name; } }
        public rrDataObjectField fSupervisorMemCode { get { return f_supervisor_mem_code; } }
        public rrDataObjectField fRegionLkRecId { get { return f_region_lk_rec_id; } }
        public rrDataObjectField fRTCreated { get { return f_rt_created; } }
        public rrDataObjectField fRTUpdated { get { return f_rt_updated; } }
        public rrDataObjectField fDeleted { get { return f_deleted; } }
        public rrDataObjectField fUpdated { get { return f_updated; } }

        #endregion

        #region Variables

        private rrDataObjectField f_lk_rec_id;
        private rrDataObjectField f_rec_id;
        private rrDataObjectField f_comp_code;
        private rrDataObjectField f_name;
        private rrDataObjectField f_supervisor_mem_code;
        private rrDataObjectField f_region_lk_rec_id;
        private rrDataObjectField f_rt_created;
        private rrDataObjectField f_rt_updated;
        private rrDataObjectField f_deleted;
        private rrDataObjectField f_updated;

        #endregion

        #region Properties & Methods

        private bool check_updated = true;
        public bool CheckUpdated
        {
            get { return check_updated; }
            set { check_updated = value; }
        }

        public override bool DbCommit()
        {
            if (CheckUpdated && IsDirty
                && State == rrDataObjectState.Update)
            {
                fUpdated.Value = true;
            }

            return base.DbCommit();
        }

        #endregion
    }
}

/* * * * * * * * * * * * * * * * * * * * * * *
 * site_region
 * * * * * * * * * * * * * * * * * * * * * * */

namespace TM.Objects
{
    public class rrDataObjectSiteRegion : rrDataObject
    {
        #region Table - Columns

        private const string tbName = "site_region";
        private const string sLkRecId = "lk_rec_id";
        private const string sRecId = "rec_id";
        private const string sCompCode = "comp_code";
        private const string sName = "name";
        private const string sSupervisorMemCode = "supervisor_mem_code";
        private const string sRTCreated = "rt_created";
        private const string sRTUpdated = "rt_updated";
        private const string sDeleted = "deleted";

        private const string sUpdated = "updated";

        #endregion

        #region Constructor

        public rrDataObjectSiteRegion(SqlConnection sqlCon,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectSiteRegion(rrDataObject primaryobject,
            DataRow dbRow, bool ReadOnly) :
            base(tbName, primaryobject, dbRow, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectSiteRegion(SqlConnection sqlCon, SqlConnection sqlTrans) :
            base(tbName, sqlCon, sqlTrans)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectSiteRegion(SqlConnection sqlCon, SqlConnection sqlTrans,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        #endregion

        #region Fields

        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;
            f_lk_rec_id = InitialiseField(sLkRecId);
            f_rec_id = InitialiseField(sRecId);

            RRColumnDetails col;

            col = DbSetup.GetRRColumnSetup(sCompCode);
            col.DefaultValue = tmCompany.CompanyCode;
            f_comp_code = InitialiseField(col);

            f_name = InitialiseField(sName);
            f_supervisor_mem_code = InitialiseField(sSupervisorMemCode);
            f_rt_created = InitialiseField(sRTCreated);
            f_rt_updated = InitialiseField(sRTUpdated);
            f_deleted = InitialiseField(sDeleted);
            f_updated = InitialiseField(sUpdated);

            base.SetupFields();
        }

        #endregion

        #region Field Properties

        public rrDataObjectField fLkRecId { get { return f_lk_rec_id; } }
        public rrDataObjectField fRecId { get { return f_rec_id; } }
        public rrDataObjectField fCompanyCode { get { return f_comp_code; } }
        public rrDataObjectField fName { get { return f_name; } }
        public rrDataObjectField fSupervisorMemCode { get { return f_supervisor_mem_code; } }
        public rrDataObjectField fRTCreated { get { return f_rt_created; } }
        public rrDataObjectField fRTUpdated { get { return f_rt_updated; } }
        public rrDataObjectField fDeleted { get { return f_deleted; } }
        public rrDataObjectField fUpdated { get { return f_updated; } }

        #endregion

        #region Variables

        private rrDataObjectField f_lk_rec_id;
        private rrDataObjectField f_rec_id;
        private rrDataObjectField f_comp_code;
        private rrDataObjectField f_name;
        private rrDataObjectField f_supervisor_mem_code;
        private rrDataObjectField f_rt_created;
        private rrDataObjectField f_rt_updated;
        private rrDataObjectField f_deleted;
        private rrDataObjectField f_updated;

        #endregion

        #region Properties & Methods

        private bool check_updated = true;
        public bool CheckUpdated
        {
            get { return check_updated; }
            set { check_updated = value; }
        }

        public override bool DbCommit()
        {
            if (CheckUpdated && IsDirty
                && State == rrDataObjectState.Update)
            {
                fUpdated.Value = true;
            }

            return base.DbCommit();
        }

        #endregion
    }
}

/* * * * * * * * * * * * * * * * * * * * * * *
 * tg_agency
 * * * * * * * * * * * * * * * * * * * * * * */

namespace TM.Objects
{
    public class rrDataObjectAgency : rrDataObject
    {
        #region Table - Columns

        private const string tbName = "tg_agency";
        private const string sLkRecId = "lk_rec_id";
        private const string sRecId = "rec_id";
        private const string sCompCode = "comp_code";
        private const string sAgency = "agency";
        private const string sContactName = "contact_name";
        private const string sAddress1 = "address_1";
        private const string sAddress2 = "address_2";
        private const string sAddress3 = "address_3";
        private const string sTown = "town";
        private const string sCounty = "county";
        private const string sPostCode = "post_code";
        private const string sCountry = "country";
        private const string sPhone1 = "phone_1";
        private const string sFax = "fax";
        private const string sEmail = "email";
        private const string sAgencyCompCode = "agency_comp_code";
        private const string sDeleted = "deleted";
        private const string sCreated = "created";
        private const string sLastUpdate = "last_update";
        private const string sUpdated = "updated";

        #endregion

        #region Constructor

        public rrDataObjectAgency(SqlConnection sqlCon,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectAgency(rrDataObject primaryobject,
            DataRow dbRow, bool ReadOnly) :
            base(tbName, primaryobject, dbRow, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectAgency(SqlConnection sqlCon, SqlConnection sqlTrans) :
            base(tbName, sqlCon, sqlTrans)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectAgency(SqlConnection sqlCon, SqlConnection sqlTrans,
            rrDbFilterCollection dbfilters, bool ReadOnly) :
            base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        #endregion

        #region Fields

        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;
            f_lk_rec_id = InitialiseField(sLkRecId);
            f_rec_id = InitialiseField(sRecId);
            f_agency = InitialiseField(sAgency);

            RRColumnDetails col;

            col = DbSetup.GetRRColumnSetup(sCompCode);
            col.DefaultValue = tmCompany.CompanyCode;
            f_comp_code = InitialiseField(col);

            f_contact_name = InitialiseField(sContactName);
            f_address_1 = InitialiseField(sAddress1);
            f_address_2 = InitialiseField(sAddress2);
            f_address_3 = InitialiseField(sAddress3);
            f_town = InitialiseField(sTown);
            f_county = InitialiseField(sCounty);
            f_post_code = InitialiseField(sPostCode);
            col = DbSetup.GetRRColumnSetup(sCountry);
            col.DefaultValue = tmCompany.ServiceCountry;
            f_country = InitialiseField(col);
            f_phone_1 = InitialiseField(sPhone1);
            f_fax = InitialiseField(sFax);
            f_email = InitialiseField(sEmail);
            f_agency_comp_code = InitialiseField(sAgencyCompCode);
            f_deleted = InitialiseField(sDeleted);
            f_created = InitialiseField(sCreated);
            f_last_update = InitialiseField(sLastUpdate);
            f_updated = InitialiseField(sUpdated);

            base.SetupFields();
        }

        #endregion

        #region Field Properties

        public rrDataObjectField fLkRecId { get { return f_lk_rec_id; } }
        public rrDataObjectField fRecId { get { return f_rec_id; } }
        public rrDataObjectField fAgency { get { return f_agency; } }
        public rrDataObjectField fCompanyCode { get { return f_comp_code; } }
        public rrDataObjectField fContactName { get { return f_contact_name; } }
        public rrDataObjectField fAddress1 { get { return f_address_1; } }
        public rrDataObjectField fAddress2 { get { return f_address_2; } }
        public rrDataObjectField fAddress3 { get { return f_address_3; } }
        public rrDataObjectField fTown { get { return f_town; } }
        public rrDataObjectField fCounty { get { return f_county; } }
        public rrDataObjectField fPostCode { get { return f_post_code; } }
        public rrDataObjectField fCountry { get { return f_country; } }
        public rrDataObjectField fPhone1 { get { return f_phone_1; } }
        public rrDataObjectField fFax { get { return f_fax; } }
        public rrDataObjectField fEmail { get { return f_email; } }
        public rrDataObjectField fAgencyCompCode { get { return f_agency_comp_code; } }
        public rrDataObjectField fDeleted { get { return f_deleted; } }
        public rrDataObjectField fCreated { get { return f_created; } }
        public rrDataObjectField fLastUpdate { get { return f_last_update; } }
        public rrDataObjectField fUpdated { get { return f_updated; } }

        #endregion

        #region Variables

        private rrDataObjectField f_lk_rec_id;
        private rrDataObjectField f_rec_id;
        private rrDataObjectField f_comp_code;
        private rrDataObjectField f_agency;
        private rrDataObjectField f_contact_name;
        private rrDataObjectField f_address_1;
        private rrDataObjectField f_address_2;
        private rrDataObjectField f_address_3;
        private rrDataObjectField f_town;
        private rrDataObjectField f_county;
        private rrDataObjectField f_post_code;
        private rrDataObjectField f_country;
        private rrDataObjectField f_phone_1;
        private rrDataObjectField f_fax;
        private rrDataObjectField f_email;
        private rrDataObjectField f_agency_comp_code;
        private rrDataObjectField f_deleted;
        private rrDataObjectField f_created;
        private rrDataObjectField f_last_update;
        private rrDataObjectField f_updated;

        #endregion

        #region Properties & Methods

        private bool check_updated = true;
        public bool CheckUpdated
        {
            get { return check_updated; }
            set { check_updated = value; }
        }

        public override bool DbCommit()
        {
            if (CheckUpdated && IsDirty
                && State == rrDataObjectState.Update)
            {
                fUpdated.Value = true;
            }

            return base.DbCommit();
        }

        #endregion
    }
}
