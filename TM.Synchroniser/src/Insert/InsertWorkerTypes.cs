/*
 * Writes one worker type record from the server into the local wtd.worker_types table, updating
 * the row when its id already exists and inserting it otherwise. Insert builds the whole SQL
 * statement as text, passing each value through SqlText or SqlFunc.Escape before quoting it. Both
 * the existence check and the write run on sqlTrans. A failure is returned as false with the
 * exception recorded in sError, not thrown.
 */
using System;

using VelvoVex.SQL;
using TM.Server.WebService4;

namespace TM.Synchroniser.Insert
{
    public class InsertWorkerTypes
    {
        public InsertWorkerTypes() { }

        /// <summary>
        /// Converts any value to a string with Convert.ToString and then escapes it, so booleans,
        /// numbers and strings can all be placed between the single quotes of the statement.
        /// </summary>
        private static String SqlText(object value)
        {
            return VelvoVex.SQL.SqlFunc.Escape(Convert.ToString(value));
        }

        public bool Insert(WTDWorkerType wt, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            // sError is created before anything can fail, so the caller always gets a non-null
            // SyncError; it holds an error only when false is returned.
            sError = new SyncError("WTDWorkerType.Insert");

            try
            {
                String sqlcmd;

                VelvoVex.ClientSettings.Log.LogEvent("WTDWorkerType.Insert : id:" + wt.id);

                // The existence check chooses between UPDATE and INSERT, so repeated syncs of the
                // same id overwrite the row instead of adding another.
                if (sqlTrans.RecordExits("wtd.worker_types", "id", "id='" + SqlText(wt.id) + "'"))
                {
                    sqlcmd  = "UPDATE wtd.worker_types SET ";
                    sqlcmd += "mobile_worker='" + SqlText(wt.mobile_worker) + "',";
                    sqlcmd += "night_worker='" + SqlText(wt.night_worker) + "',";
                    sqlcmd += "under_eu_regs='" + SqlText(wt.under_eu_regs) + "',";
                    sqlcmd += "hazardous_worker='" + SqlText(wt.hazardous_worker) + "',";
                    sqlcmd += "passenger_vehicle='" + SqlText(wt.passenger_vehicle) + "',";
                    sqlcmd += "young_worker='" + SqlText(wt.young_worker) + "',";
                    sqlcmd += "junior_doctor='" + SqlText(wt.junior_doctor) + "',";
                    sqlcmd += "type_code='" + SqlText(wt.type_code) + "',";
                    sqlcmd += "service_type='" + SqlText(wt.service_type) + "',";
                    // The descriptions are already strings, so they are escaped directly instead
                    // of going through SqlText.
                    sqlcmd += "short_desc='" + VelvoVex.SQL.SqlFunc.Escape(wt.short_desc) + "',";
                    sqlcmd += "long_desc='" + VelvoVex.SQL.SqlFunc.Escape(wt.long_desc) + "',";
                    sqlcmd += "valid='" + SqlText(wt.valid) + "',";
                    // The date is formatted by DateTimeToString and is not escaped; the trailing
                    // space keeps it apart from the WHERE clause appended next.
                    sqlcmd += "last_update='" + VelvoVex.CommonFunctions.DateTimeToString(wt.last_update) + "' ";
                    sqlcmd += "WHERE id='" + SqlText(wt.id) + "'";
                }
                else
                {
                    // The column list and the value list below must stay in the same order,
                    // because values are matched to columns by position.
                    sqlcmd  = "INSERT INTO wtd.worker_types (";
                    sqlcmd += "id,";
                    sqlcmd += "mobile_worker,";
                    sqlcmd += "night_worker,";
                    sqlcmd += "under_eu_regs,";
                    sqlcmd += "hazardous_worker,";
                    sqlcmd += "passenger_vehicle,";
                    sqlcmd += "young_worker,";
                    sqlcmd += "junior_doctor,";
                    sqlcmd += "type_code,";
                    sqlcmd += "service_type,";
                    sqlcmd += "short_desc,";
                    sqlcmd += "long_desc,";
                    sqlcmd += "valid,";
                    sqlcmd += "last_update) VALUES(";

                    sqlcmd += "'" + SqlText(wt.id) + "',";
                    sqlcmd += "'" + SqlText(wt.mobile_worker) + "',";
                    sqlcmd += "'" + SqlText(wt.night_worker) + "',";
                    sqlcmd += "'" + SqlText(wt.under_eu_regs) + "',";
                    sqlcmd += "'" + SqlText(wt.hazardous_worker) + "',";
                    sqlcmd += "'" + SqlText(wt.passenger_vehicle) + "',";
                    sqlcmd += "'" + SqlText(wt.young_worker) + "',";
                    sqlcmd += "'" + SqlText(wt.junior_doctor) + "',";
                    sqlcmd += "'" + SqlText(wt.type_code) + "',";
                    sqlcmd += "'" + SqlText(wt.service_type) + "',";
                    sqlcmd += "'" + VelvoVex.SQL.SqlFunc.Escape(wt.short_desc) + "',";
                    sqlcmd += "'" + VelvoVex.SQL.SqlFunc.Escape(wt.long_desc) + "',";
                    sqlcmd += "'" + SqlText(wt.valid) + "',";
                    sqlcmd += "'" + VelvoVex.CommonFunctions.DateTimeToString(wt.last_update) + "');";
                }

                sqlTrans.ExecuteNoReturn(sqlcmd);

                return true;
            }
            catch (Exception er)
            {
                // Any exception from the check, the escaping or the execution ends here; it is
                // stored in sError and reported as false instead of being rethrown.
                sError.SetError(er.Message, er);
                return false;
            }
        }
    }
}
