/*
 * Writes one agency sent by the server into the local tg_agency table, keyed by the server's
 * recId. A new row is created when no row has that recId; otherwise the existing row is opened
 * under a lock. All fields are then copied from the server object, and the row is committed. Every
 * failure returns false and leaves its cause in sError.
 */
using System;
using VelvoVex.Data;
using TM.Objects;

namespace TM.Synchroniser.Insert
{
    /// <summary>
    /// Inserts or updates the local copy of an agency the server sent, keyed by its server recId,
    /// in the way of the other Insert classes.
    /// </summary>
    public class InsertAgency
    {
        public bool Insert(TM.Server.WebService4.TgAgency agency, VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, out SyncError sError)
        {
            // sError is filled with a general message before any work, so it already exists on
            // every return path; later SetError calls give the specific cause.
            sError = new SyncError("Error inserting/updating agency");

            try
            {
                rrDataObjectAgency ag;

                // The check uses the recId as text. When no row matches, a new object takes the
                // server's recId, so later syncs find the same row by the same key.
                if (!sqlTrans.RecordExits("tg_agency", "rec_id", agency.recId.ToString()))
                {
                    ag = new rrDataObjectAgency(sqlCon, sqlTrans);
                    ag.fRecId.Value = agency.recId;
                }
                else
                {
                    rrDbFilterCollection filters = new rrDbFilterCollection(sqlCon);
                    filters.Add("rec_id", agency.recId.ToString(), "tg_agency");
                    ag = new rrDataObjectAgency(sqlCon, sqlTrans, filters, false);

                    // When the lock on an existing row is not obtained, nothing is written and the
                    // lock message goes into the error.
                    if (!ag.GotLock)
                    {
                        sError.SetError(VelvoVex.Language.GetText(Message.LockError, "Agency RecId=", agency.recId.ToString(), ag.LockMessage));
                        return false;
                    }
                }

                ag.CheckUpdated = false;
                ag.fCompanyCode.Value = agency.compCode;
                ag.fAgency.Value = agency.agency;
                ag.fContactName.Value = agency.contactName;
                ag.fAddress1.Value = agency.address1;
                ag.fAddress2.Value = agency.address2;
                ag.fAddress3.Value = agency.address3;
                ag.fTown.Value = agency.town;
                ag.fCounty.Value = agency.county;
                ag.fPostCode.Value = agency.postCode;
                ag.fCountry.Value = agency.country;
                ag.fPhone1.Value = agency.phone1;
                ag.fFax.Value = agency.fax;
                ag.fEmail.Value = agency.email;
                ag.fAgencyCompCode.Value = agency.agencyCompCode;
                // The created and last-update times come from the server's record; they are not
                // set locally.
                ag.fCreated.Value = agency.created;
                ag.fLastUpdate.Value = agency.lastUpdate;

                // When the commit fails, its last info message becomes the error and the object is
                // rolled back before returning false.
                if (!ag.DbCommit())
                {
                    sError.SetError(ag.LastInfoMessage);
                    ag.DbRollback();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception inside the try becomes the error, with the exception attached, and
                // false is returned.
                sError.SetError(ex.Message, ex);
                return false;
            }
        }
    }
}
