/*
 * Writes one downloaded chart infringement text into the local tm_infringe_ml table, keyed by
 * record id and language. The Insert method checks through the transaction connection whether a
 * row with that pair exists. It then builds either an UPDATE for the existing row or an INSERT for
 * a new one as a literal SQL string, and runs it on the same connection. Failures come back as
 * false plus the SyncError out parameter rather than as exceptions.
 */
using System;
using VelvoVex.SQL;
using VelvoVex.Data;

namespace TM.Synchroniser.Insert
{
    public class InsertChartInfringement
    {
        #region Constructors
        public InsertChartInfringement()
        {
        }
        #endregion

        #region Methods
        public bool Insert(TM.Server.WebService4.TGChartInfringeMl cInf, VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, out SyncError sError)
        {
            // The error object is created before any work so the out parameter is always assigned.
            // Its default text stays in place unless the catch block replaces it.
            sError = new SyncError("Failed to insert charts infringe code");

            try
            {
                VelvoVex.ClientSettings.Log.LogEvent("Updating Chart Infringement Local language, Global Id: " + cInf.recId);
                string sSql;

                // Existence is tested on the recId and language pair, so rows are matched per
                // language and not by id alone.
                sqlWhereCondition[] sqlFilters = new sqlWhereCondition[2];
                sqlFilters[0] = new sqlWhereCondition(FieldTmInfringeMl.recId, cInf.recId.ToString());
                sqlFilters[1] = new sqlWhereCondition(FieldTmInfringeMl.tg_language, cInf.lan);

                if (sqlTrans.RecordExits(TbTmInfringeMl.Name, sqlFilters))
                {
                    sSql = string.Empty;
                    sSql += "UPDATE tm_infringe_ml SET ";

                    sSql += "short_desc=" + VelvoVex.SQL.SqlFunc.SqlValue(cInf.short_desc) + ",";
                    sSql += "long_desc=" + VelvoVex.SQL.SqlFunc.SqlValue(cInf.long_desc) + ",";
                    sSql += "section=" + VelvoVex.SQL.SqlFunc.SqlValue(cInf.section) + ",";
                    // detailed is concatenated without SqlValue, so it goes into the statement as
                    // the value's own string form.
                    sSql += "detailed=" + cInf.detailed + ",";
                    sSql += "last_update=" + VelvoVex.CommonFunctions.DateTimeToString(cInf.lastUpdate) + " ";
                    // The WHERE repeats both keys from the existence check, so only that
                    // language's row changes; updated is set to 1 here and in the insert.
                    sSql += ",updated=1 WHERE recId=" + cInf.recId + " ";
                    sSql += "AND tg_language=" + VelvoVex.SQL.SqlFunc.SqlValue(cInf.lan);

                }
                else // Insert record in tm_infringe_ml
                {
                    sSql = string.Empty;
                    sSql += "INSERT INTO tm_infringe_ml (";

                    sSql += "tg_language, recId, short_desc, long_desc, section, detailed, created, last_update, updated) VALUES (";

                    sSql += "" + VelvoVex.SQL.SqlFunc.SqlValue(cInf.lan) + ",";
                    sSql += "" + cInf.recId + ",";
                    sSql += "" + VelvoVex.SQL.SqlFunc.SqlValue(cInf.short_desc) + ",";
                    sSql += "" + VelvoVex.SQL.SqlFunc.SqlValue(cInf.long_desc) + ",";
                    sSql += "" + VelvoVex.SQL.SqlFunc.SqlValue(cInf.section) + ",";
                    sSql += "" + cInf.detailed + ",";
                    // The created column takes the database's NOW() rather than a downloaded
                    // value, while last_update keeps the downloaded time.
                    sSql += "NOW(),";
                    sSql += "" + VelvoVex.CommonFunctions.DateTimeToString(cInf.lastUpdate) + ",1)";
                }

                // Returns whatever ExecuteNoReturn reports; on a false result sError keeps its
                // default message.
                return sqlTrans.ExecuteNoReturn(sSql);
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
