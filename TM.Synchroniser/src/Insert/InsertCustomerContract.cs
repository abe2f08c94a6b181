/*
 * Saves one downloaded customer contract into the local TbTgCustomerContract table through an
 * rrDataObjectCustomerContract record object. If no row has the recId, a new object is created and
 * given the company code and id. Otherwise the existing row is loaded under a lock, and a failed
 * lock ends the call. A stored row whose updated flag is set is committed without applying the
 * download. In every other case the name, sector link and timestamps are copied and committed,
 * with a rollback if the commit fails.
 */
using System;
using VelvoVex.Data;
using TM.Objects;

namespace TM.Synchroniser.Insert
{
    public class InsertCustomerContract
    {
        #region Constructors
        public InsertCustomerContract()
        {
        }
        #endregion

        #region Methods
        public bool Insert(VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, TM.Server.WebService4.TGCustomerContract customerContract, out SyncError sError)
        {
            sError = new SyncError("Error inserting/updating customer contract");

            try
            {
                rrDataObjectCustomerContract cc;

                // Existence is checked on the transaction connection, the same one the record
                // object is given for writing.
                if (!sqlTrans.RecordExits(TbTgCustomerContract.Name, FieldTgCustomerContract.recId, customerContract.recId.ToString()))
                {
                    cc = new rrDataObjectCustomerContract(sqlCon, sqlTrans);
                    cc.fCompanyCode.Value = customerContract.compCode;
                    cc.fRecId.Value = customerContract.recId;
                }
                else
                {
                    rrDbFilterCollection filters = new rrDbFilterCollection(sqlCon);
                    filters.Add(FieldTgCustomerContract.recId, customerContract.recId.ToString(), TbTgCustomerContract.Name);
                    cc = new rrDataObjectCustomerContract(sqlCon, sqlTrans, filters, false);

                    // When GotLock is false the row cannot be taken, so the method stops without
                    // writing and reports the lock message.
                    if (!cc.GotLock)
                    {
                        sError.SetError(VelvoVex.Language.GetText(Message.LockError, "Customer contract name: '", customerContract.name, cc.LockMessage));
                        return false;
                    }

                    // When the stored row's updated flag is true, the downloaded values are
                    // skipped and the call reports success; DbCommit is still called on the loaded
                    // object before returning.
                    if (cc.fUpdated.ValueIsTrue)
                    {
                        VelvoVex.ClientSettings.Log.LogEvent("Record just inserted, exiting...");

                        cc.DbCommit();
                        return true;
                    }
                }

                // CheckUpdated is turned off before the field writes, on both the new and the
                // loaded path.
                cc.CheckUpdated = false;
                cc.fName.Value = customerContract.name;
                // The server's sector id is mapped to the local market sector link id through the
                // cache, then passed through CleanKey before it is stored.
                cc.fSectorLkRecId.Value = TM.Server.wsData.CleanKey(TM.Settings.tmCache.GetMarketSectorLkRecId(customerContract.sectorRecId, sqlCon));
                cc.fRTCreated.Value = customerContract.created;
                cc.fRTUpdated.Value = customerContract.updated;

                if(!cc.DbCommit())
                {
                    sError.SetError(cc.LastInfoMessage);
                    cc.DbRollback();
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
