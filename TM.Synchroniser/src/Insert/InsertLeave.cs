/*
 * Saves one downloaded leave record into tm_leave using hand-built SQL on the transaction
 * connection. If a row with the same leave_id exists, it is updated in place with the type, date,
 * duration, comment, timestamps and method, and its updated flag is set to 1. Otherwise a new row
 * is inserted with updated set to 0. Exceptions are caught and returned through SyncError.
 */
using System;
using VelvoVex.Data;

namespace TM.Synchroniser.Insert
{
    public class InsertLeave
    {
        #region Constructors
        public InsertLeave()
        {
        }
        #endregion

        #region Methods
        public bool Insert(TM.Server.WebService4.TGLeave leave, VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, out SyncError sError)
        {
            sError = new SyncError("Insert leave failed");

            try
            {
                VelvoVex.ClientSettings.Log.LogEvent("Updating Leave " + leave.leave_id);
                string sSql;

                // The existence check quotes leave_id, while the UPDATE's WHERE and the INSERT use
                // it unquoted.
                if (sqlTrans.RecordExits(TbTmLeave.Name, FieldTmLeave.LeaveId, "'" + leave.leave_id + "'"))
                {
                    sSql = string.Empty;
                    sSql += "UPDATE tm_leave SET ";

                    sSql += "leave_type=" + VelvoVex.SQL.SqlFunc.SqlValue(leave.leave_type) + ",";
                    // on_date goes through DateToString, whereas created and last_update use
                    // DateTimeToString.
                    sSql += "on_date=" + VelvoVex.CommonFunctions.DateToString(leave.on_date) + ",";
                    sSql += "duration=" + leave.duration + ",";
                    sSql += "leave_comment=" + VelvoVex.SQL.SqlFunc.SqlValue(leave.leave_comment) + ",";
                    sSql += "created=" + VelvoVex.CommonFunctions.DateTimeToString(leave.created) + ",";
                    sSql += "last_update=" + VelvoVex.CommonFunctions.DateTimeToString(leave.last_update) + ",";
                    sSql += "method=" + leave.method + " ";
                    sSql += ",updated=1 WHERE leave_id=" + leave.leave_id + "";
                }
                else
                {
                    sSql = string.Empty;

                    // Only the insert writes mem_code and comp_code; an update leaves the stored
                    // member and company unchanged.
                    sSql += "INSERT INTO tm_leave (leave_id, mem_code, comp_code, leave_type, on_date, leave_comment,";
                    sSql += "duration, method, created, last_update, updated";

                    sSql += ") VALUES (";

                    sSql += leave.leave_id + ",";
                    sSql += leave.mem_code + ",";
                    // The company code comes from the local company settings, not from the
                    // downloaded leave.
                    sSql += TM.Settings.tmCompany.CompanyCode + ",";
                    sSql += VelvoVex.SQL.SqlFunc.SqlValue(leave.leave_type) + ",";
                    sSql += VelvoVex.CommonFunctions.DateToString(leave.on_date) + ",";
                    sSql += VelvoVex.SQL.SqlFunc.SqlValue(leave.leave_comment) + ",";

                    sSql += leave.duration + ",";
                    sSql += leave.method + ",";
                    sSql += VelvoVex.CommonFunctions.DateTimeToString(leave.created) + ",";
                    // New rows get updated=0, while existing rows are set to updated=1 in the
                    // branch above.
                    sSql += VelvoVex.CommonFunctions.DateTimeToString(leave.last_update) + ",0)";
                }

                // A false result from ExecuteNoReturn returns false with sError still holding its
                // default text.
                if (!sqlTrans.ExecuteNoReturn(sSql))
                    return false;

                return true;
            }
            catch(Exception ex)
            {
                sError.SetError(ex.Message, ex);
                return false;
            }

        }
        #endregion
    }
}
