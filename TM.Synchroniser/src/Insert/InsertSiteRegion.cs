/*
 * Copies one site region received from the server into the local site region table, using the same
 * create-or-lock-and-overwrite flow as site areas but with no parent lookup. A new row is keyed by
 * company code and record id, while an existing row is loaded through a record id filter and must
 * be locked before any change. A row already flagged as updated locally is committed as it stands
 * and reported as success. Errors from locking, committing or any exception return false with
 * details in sError.
 */
using System;
using TM.Settings;
using TM.Objects;
using TM.Server.WebService4;
using VelvoVex.Data;
using TM.Server;
using VelvoVex;

namespace TM.Synchroniser.Insert
{
    public class InsertSiteRegion
    {
        public InsertSiteRegion()
        {
        }

        public bool Insert(VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, WMSiteRegion siteRegion, out SyncError sError)
        {
            sError = new SyncError("Synchroniser.InsertSiteRegion.Insert");
            try
            {
                rrDataObjectSiteRegion oSiteRegion;

                if (!sqlTrans.RecordExits("fLkSiteRegionId", "fRecId", siteRegion.recId.ToString()))
                {
                    oSiteRegion = new rrDataObjectSiteRegion(sqlCon, sqlTrans);
                    oSiteRegion.fCompanyCode.Value = siteRegion.compCode;
                    oSiteRegion.fRecId.Value = siteRegion.recId;
                }
                else
                {
                    rrDbFilterCollection filter = new rrDbFilterCollection(sqlCon);
                    filter.Add("fRecId", siteRegion.recId.ToString(), "fLkSiteRegionId");
                    oSiteRegion = new rrDataObjectSiteRegion(sqlCon, sqlTrans, filter, false);
                    if (!oSiteRegion.GotLock)
                    {
                        // The lock failure message names the region as record id and name joined
                        // by a dash; for example, record 12 named North gives 12-North.
                        sError.SetError(Language.GetText("LOCK", "LOCK_FAILED", siteRegion.recId + "-" + siteRegion.name, oSiteRegion.LockMessage));
                        return false;
                    }

                    if (oSiteRegion.fUpdated.ValueIsTrue) //if we want to replace a record _with Updated=true flag, which
                    {                                     // is stupid because we are to clear this flag first
                        ClientSettings.Log.LogEvent("UPDATED data when expected inserted!");
                        oSiteRegion.DbCommit();
                        return true;
                    }
                }
                // From here on the server values overwrite the row, whether it was just created or
                // was loaded and locked.
                oSiteRegion.CheckUpdated = false;

                oSiteRegion.fName.Value = siteRegion.name;
                oSiteRegion.fSupervisorMemCode.Value = siteRegion.supervisorMemCode;
                oSiteRegion.fRTCreated.Value = siteRegion.created;
                oSiteRegion.fRTUpdated.Value = siteRegion.updated;

                // If the commit fails, the object's last info message is kept as the error before
                // its changes are rolled back.
                if (!oSiteRegion.DbCommit())
                {
                    sError.SetError(oSiteRegion.LastInfoMessage);
                    oSiteRegion.DbRollback();
                    return false;
                }
                return true;
            }
            catch (Exception x)
            {
                // Any exception, including one from the existence check or the filter, ends here
                // and is returned rather than thrown.
                sError.SetError(x.Message, x);
                return false;
            }
        }
    }
}
