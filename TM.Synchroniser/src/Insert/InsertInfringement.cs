/*
 * Writes one downloaded infringement's local-language text into tm_infringe_ml, keyed by code and
 * language. It checks over the transaction connection for an existing row with that pair. It then
 * builds either an UPDATE of the internal code, descriptions and last update, or an INSERT of the
 * full row, as a literal SQL string and executes it on the same connection. Text values go through
 * SqlFunc.SqlValue, while the numeric code is concatenated directly.
 */
using System;
using VelvoVex.SQL;
using VelvoVex.Data;

namespace TM.Synchroniser.Insert
{
    public class InsertInfringement
    {
        #region Constructors
        public InsertInfringement()
        {
        }
        #endregion

        #region Methods
        public bool Insert(TM.Server.WebService4.TGInfringeMl inf, VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, out SyncError sError)
        {
            sError = new SyncError("Failed to insert infringe code local language");


            try
            {
                VelvoVex.ClientSettings.Log.LogEvent("Updating Infringement Local language, Global Id: " + inf.code.ToString());
                string sSql;

                // Matching uses code plus language, so each language's text for a code is a
                // separate row.
                sqlWhereCondition[] sqlFilters = new sqlWhereCondition[2];
                sqlFilters[0] = new sqlWhereCondition(FieldTmInfringeMl.Code, inf.code.ToString());
                sqlFilters[1] = new sqlWhereCondition(FieldTmInfringeMl.tg_language, inf.lan);

                if (sqlTrans.RecordExits(TbTmInfringeMl.Name, sqlFilters))
                {
                    sSql = string.Empty;
                    sSql += "UPDATE tm_infringe_ml SET ";

                    sSql += "internal_code=" + VelvoVex.SQL.SqlFunc.SqlValue(inf.internal_code) + ",";
                    sSql += "descript=" + VelvoVex.SQL.SqlFunc.SqlValue(inf.descript) + ",";
                    sSql += "detailed_descript=" + VelvoVex.SQL.SqlFunc.SqlValue(inf.detailed_descript) + ",";
                    sSql += "last_update=" + VelvoVex.CommonFunctions.DateTimeToString(inf.lastUpdate) + " ";
                    // The WHERE repeats both keys from the existence check, so only that one
                    // language row is changed; updated is set to 1.
                    sSql += ",updated=1 WHERE code=" + inf.code + " ";
                    sSql += "AND tg_language=" + VelvoVex.SQL.SqlFunc.SqlValue(inf.lan);

                }
                else // Insert record in tm_infringe_ml
                {
                    sSql = string.Empty;
                    sSql += "INSERT INTO tm_infringe_ml (";

                    // Unlike the chart infringement insert, no created column is written here.
                    sSql += "tg_language, code, internal_code, descript, detailed_descript, last_update, updated) VALUES (";

                    sSql += "" + VelvoVex.SQL.SqlFunc.SqlValue(inf.lan) + ",";
                    sSql += "" + inf.code + ",";
                    sSql += "" + VelvoVex.SQL.SqlFunc.SqlValue(inf.internal_code) + ",";
                    sSql += "" + VelvoVex.SQL.SqlFunc.SqlValue(inf.descript) + ",";
                    sSql += "" + VelvoVex.SQL.SqlFunc.SqlValue(inf.detailed_descript) + ",";
                    // New rows also get updated=1, the same as updated rows.
                    sSql += "" + VelvoVex.CommonFunctions.DateTimeToString(inf.lastUpdate) + ",1)";
                }

                // A false result from ExecuteNoReturn is returned as is, with sError still holding
                // its default text.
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
