/*
 * Copies one worker's options received from the server into the local worker options table, keyed
 * by user name and lower-cased domain, and creates the row when it is new. The server values
 * overwrite the local ones and both server flags are cleared. Access rights are resolved to a
 * local department before the single Save. Errors go to the sync exception handler, which may ask
 * for the whole insert to be repeated.
 */
using VelvoVex;
using VelvoVex.SQL;
using System;
using Zenvavia.Model;
using TM.Objects;
using TM.Server;
using TM.Server.WebService4;
using TM.Settings;

namespace TM.Synchroniser.Insert
{
    public class InsertWorkerOpts
    {
        public InsertWorkerOpts()
        {
        }

        public bool Insert(SqlConnection sqlCon, SqlConnection sqlTrans, WMWorkerOpts wmWorkerOpts, out SyncError sError)
        {
            sError = new SyncError("Synchroniser.InsertWorkerOpts.Insert");
            try
            {
                // The domain is lower-cased on the passed object itself, so the lookup, the stored
                // value and any retry all use the same form; for example, CORP becomes corp.
                wmWorkerOpts.domain = wmWorkerOpts.domain.ToLower();
                ClientSettings.Log.LogEvent("Inserting Worker: " + wmWorkerOpts.user);
                WorkerOpts workerOpts = WorkerOpts.Load(sqlCon, wmWorkerOpts.user, wmWorkerOpts.domain);
                if (workerOpts.LocalNew)
                {
                    workerOpts.Username = wmWorkerOpts.user;
                    workerOpts.Domain = wmWorkerOpts.domain;
                }
                workerOpts.OnlineCode = wmWorkerOpts.online_code;
                workerOpts.CompLetter = wmWorkerOpts.comp_letter;
                workerOpts.LastAccessed = wsData.GetNullDate(wmWorkerOpts.last_accessed);
                workerOpts.AdminOverviewEnabled = wmWorkerOpts.admin_overview_enabled;
                workerOpts.ChartAdminRights = wmWorkerOpts.chart_admin_rights;
                workerOpts.ChartAnyVehicle = wmWorkerOpts.chart_any_vehicle;
                workerOpts.ChartAnyWorker = wmWorkerOpts.chart_any_worker;
                workerOpts.PreferredDistanceUnit = wmWorkerOpts.preferred_distance_unit;
                workerOpts.Timezone = wmWorkerOpts.timezone;
                workerOpts.LastUpdate = new DateTime?(wmWorkerOpts.last_update);
                workerOpts.ServerUpdate = false;
                workerOpts.ServerNew = false;
                // The server access rights value is translated to a local department id, and a
                // result of 0 or less falls back to the company's default department.
                long lkDepartmentsId = tmCache.GetDepartmentLkId(wmWorkerOpts.access_rights, sqlTrans);
                if (lkDepartmentsId > 0L)
                {
                    workerOpts.AccessRights = new long?(lkDepartmentsId);
                }
                else
                {
                    workerOpts.AccessRights = tmCompany.CompanyDefaultDepartment(sqlTrans);
                }
                workerOpts.Save(sqlCon);
                return true;
            }
            catch (Exception x)
            {
                string logOutput;
                bool resync;
                // When HandleException asks for a resync, the method calls itself with the same
                // arguments and sets no limit of its own on repeats.
                TM.Server.ws.Sync.HandleException(x, true, out logOutput, out resync);
                if (resync)
                {
                    return this.Insert(sqlCon, sqlTrans, wmWorkerOpts, out sError);
                }
                sError.SetError(x.Message, x);
                return false;
            }
        }
    }
}
