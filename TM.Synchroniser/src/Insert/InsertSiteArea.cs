/*
 * Copies one site area received from the server into the local site area table. When no row has
 * its record id, a new row is created; otherwise the existing row is loaded through a record id
 * filter and locked before it is overwritten. The existence check runs on sqlTrans, and both
 * connections are handed to the data object. A row already flagged as updated locally is committed
 * untouched, so its local values win over the server's. Every failure comes back as false with the
 * reason in sError.
 */
using VelvoVex.SQL;
using System;
using TM.Objects;
using TM.Server.WebService4;
using TM.Settings;
using VelvoVex.Data;
using TM.Server;
using VelvoVex;

namespace TM.Synchroniser.Insert
{
    public class InsertSiteArea
    {

        public InsertSiteArea()
        {
        }

        public bool Insert(VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, WMSiteArea siteArea, out SyncError sError)
        {
            sError = new SyncError("Synchroniser.InsertSiteArea.Insert");
            try
            {
                rrDataObjectSiteArea oSiteArea;

                // Only a newly created object gets the company code and record id, since an
                // existing row is found by that record id.
                if(!sqlTrans.RecordExits("fLkSiteAreaId", "fRecId", siteArea.recId.ToString()))
                {
                    oSiteArea = new rrDataObjectSiteArea(sqlCon,sqlTrans);
                    oSiteArea.fCompanyCode.Value = siteArea.compCode;
                    oSiteArea.fRecId.Value = siteArea.recId;
                }
                else
                {
                    rrDbFilterCollection filter = new rrDbFilterCollection(sqlCon);
                    filter.Add("fRecId", siteArea.recId.ToString(), "fLkSiteAreaId");
                    oSiteArea = new rrDataObjectSiteArea(sqlCon, sqlTrans, filter, false);
                    // If the row cannot be locked, nothing is written and the lock message is
                    // reported against the area name.
                    if (!oSiteArea.GotLock)
                    {
                        sError.SetError(Language.GetText("LOCK","LOCK_FAILED", siteArea.name, oSiteArea.LockMessage));
                        return false;
                    }

                    // The server values are not copied here; committing straight away keeps the
                    // local edit and still counts as success.
                    if (oSiteArea.fUpdated.ValueIsTrue) //if we want to replace a record _with Updated=true flag, which
                    {                                   // is stupid because we are to clear this flag first
                        ClientSettings.Log.LogEvent("UPDATED data when expected inserted!");
                        oSiteArea.DbCommit();
                        return true;
                    }
                }
                oSiteArea.CheckUpdated = false;

                oSiteArea.fName.Value = siteArea.name;
                oSiteArea.fSupervisorMemCode.Value = siteArea.supervisorMemCode;
                // The server sends the region's record id; the cache turns it into the local
                // region lookup id before it is stored.
                oSiteArea.fRegionLkRecId.Value = wsData.CleanKey(tmCache.GetSiteRegionLkRecId(siteArea.regionRecId, sqlCon));
                oSiteArea.fRTCreated.Value = siteArea.created;
                oSiteArea.fRTUpdated.Value = siteArea.updated;

                // On a failed commit the object's last message becomes the error and the object's
                // changes are rolled back.
                if (!oSiteArea.DbCommit())
                {
                    sError.SetError(oSiteArea.LastInfoMessage);
                    oSiteArea.DbRollback();
                    return false;
                }

                return true;
            }
            catch (Exception x)
            {
                sError.SetError(x.Message, x);
                return false;
            }
        }
    }
}
