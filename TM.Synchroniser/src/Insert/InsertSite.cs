/*
 * Copies one downloaded site onto the local Site model and saves it through sqlCon. The site is
 * loaded by site number and company code. For a new site those keys are set, and then every other
 * field is overwritten from the download. Optional contact ids and the area go through GetNullInt,
 * with the area's server id first mapped to a local link id through the cache. Any exception is
 * caught and returned as a SyncError.
 */
using System;
using VelvoVex.Data;
using Zenvavia.Model;

namespace TM.Synchroniser.Insert
{
    public class InsertSite
    {
        #region Constructors
        public InsertSite()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Inserts a Site into tm_site
        /// </summary>
        public bool Insert(VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, TM.Server.WebService4.WMSite wmSite, out SyncError sError)
        {
            sError = new SyncError("Insert site");

            try
            {
                Site site = Site.LoadSiteNo(sqlCon, wmSite.site_no, wmSite.comp_code);

                // The keys are set only for a new site; an existing one was already found by them
                // on load.
                if (site.LocalNew)
                {
                    site.CompCode = wmSite.comp_code;
                    site.SiteNo = wmSite.site_no;
                }

                site.Name = wmSite.name;
                site.Address1 = wmSite.address_1;
                site.Address2 = wmSite.address_2;
                site.Address3 = wmSite.address_3;
                site.Town = wmSite.town;
                site.County = wmSite.county;
                site.Postcode = wmSite.post_code;
                site.Country = wmSite.country;
                site.Phone1 = wmSite.phone_1;
                site.Phone2 = wmSite.phone_2;
                site.Fax = wmSite.fax;
                site.Contact1 = TM.Server.wsData.GetNullInt(wmSite.contact_1);
                site.Contact1Desc = wmSite.contact_1_desc;
                site.Contact2 = TM.Server.wsData.GetNullInt(wmSite.contact_2);
                site.Contact2Desc = wmSite.contact_2_desc;
                site.AccountCentre = wmSite.account_centre;
                site.TgAccountCode = wmSite.tg_account_code;
                site.CpcHolder = wmSite.cpc_holder;
                site.CpcHolderEmail = wmSite.cpc_holder_email;
                // The server area rec id is translated to the local link rec id on sqlCon before
                // GetNullInt is applied.
                site.AreaLkRecId = TM.Server.wsData.GetNullInt(TM.Settings.tmCache.GetSiteAreaLkRecId(wmSite.area_rec_id, sqlCon));
                // The open and close dates are taken from the DataValue of the downloaded date
                // fields.
                site.DateOpen = wmSite.DateOpen.DataValue;
                site.DateClose = wmSite.DateClose.DataValue;
                site.CreationDate = wmSite.creation_date;
                site.LastUpdate = wmSite.last_update;
                site.ServerUpdate = false;

                // Save is the only write, so if an assignment above throws, nothing is stored.
                site.Save(sqlCon);

                return true;
            }
            catch (Exception ex)
            {
                sError.SetError(ex.Message, ex);
                return false;
            }
        }
        #endregion
    }
}
