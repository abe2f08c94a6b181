/*
 * Saves one downloaded market sector into TbTmMarketSectorLk through rrDataObjectMarketSector. A
 * recId that is not stored yet creates a new object with the company code and id, while an
 * existing one is loaded under a lock. A failed lock returns false. A stored row with its updated
 * flag set is committed without applying the download. Otherwise the name and the two timestamps
 * are copied and committed, with a rollback if the commit fails.
 */
using System;
using VelvoVex.Data;
using TM.Objects;

namespace TM.Synchroniser.Insert
{
    public class InsertMarketSector
    {
        #region Constructors
        public InsertMarketSector()
        {
        }
        #endregion

        #region Methods
        public bool Insert(VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, TM.Server.WebService4.TGMarketSector marketSector, out SyncError sError)
        {
            sError = new SyncError("Error inserting/updating market sector");

            try
            {
                rrDataObjectMarketSector ms;

                // Existence is tested by recId alone, not together with the company code.
                if (!sqlTrans.RecordExits(TbTmMarketSectorLk.Name, FieldTmMarketSectorLk.RecId, marketSector.recId.ToString()))
                {
                    ms = new rrDataObjectMarketSector(sqlCon, sqlTrans);
                    ms.fCompanyCode.Value = marketSector.compCode;
                    ms.fRecId.Value = marketSector.recId;
                }
                else
                {
                    rrDbFilterCollection filters = new rrDbFilterCollection(sqlCon);
                    filters.Add(FieldTmMarketSectorLk.RecId, marketSector.recId.ToString(), TbTmMarketSectorLk.Name);
                    ms = new rrDataObjectMarketSector(sqlCon, sqlTrans, filters, false);

                    if (!ms.GotLock)
                    {
                        // The lock error message combines recId and name so the blocked row can be
                        // identified.
                        sError.SetError(VelvoVex.Language.GetText(Message.LockError, "Market Sector RecId=", marketSector.recId.ToString() + " Name=" + marketSector.name, ms.LockMessage));
                        return false;
                    }

                    // When the stored row's updated flag is true, the download is skipped and
                    // success is returned after a DbCommit on the loaded object.
                    if (ms.fUpdated.ValueIsTrue)
                    {
                        VelvoVex.ClientSettings.Log.LogEvent("Record just inserted, exiting...");

                        ms.DbCommit();
                        return true;
                    }
                }
                
                // CheckUpdated is switched off on both the new and the loaded object before the
                // fields are written.
                ms.CheckUpdated = false;
                ms.fName.Value = marketSector.name;
                ms.fRTCreated.Value = marketSector.created;
                ms.fRTUpdated.Value = marketSector.updated;

                // A failed commit reports the object's last message and then rolls back.
                if (!ms.DbCommit())
                {
                    sError.SetError(ms.LastInfoMessage);
                    ms.DbRollback();
                    return false;
                }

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
