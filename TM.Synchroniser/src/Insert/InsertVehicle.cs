/*
 * Copies one vehicle received from the server into the local vehicle table. The row is created
 * when none has that company and vehicle code, and otherwise the existing row is overwritten.
 * Unlike the site inserts, a row already marked as locally updated is still overwritten, and the
 * case is only logged. Optional dates go through wsData.GetNullDate, and the site number is mapped
 * to the local site through the cache before the single Save call. An empty odometer type or
 * vehicle rule falls back to a default, and any exception becomes a false result with the details
 * in sError.
 */
using System;
using System.Linq;
using TM.Server.WebService4;
using TM.Objects;
using Zenvavia.Model;
using VelvoVex.SQL;
using TM.Server;
using VelvoVex;
using TM.Settings;

namespace TM.Synchroniser.Insert
{
    public class InsertVehicle
    {
        public InsertVehicle()
        {
        }
        /// <summary>
        /// Given a tgVehicle from serverside, will insert/cache to TMDBVehicle for use when
        /// any checks/lookups are needed with regards to an infringement
        /// </summary>
        /// <param name="sqlCon">The type of SQL connection used to instantiate a vehicle</param>
        /// <param name="sqlTrans">The type of SQL connection provided with an existing transaction instance</param>
        /// <param name="tgVehicle">The data we will be basing our insert on</param>
        /// <param name="sError">Any error information.</param>
        public bool Insert(SqlConnection sqlCon, SqlConnection sqlTrans, TGVehicle tgVehicle, out SyncError sError)
        {
            sError = new SyncError("Synchroniser.InsertVehicle.Insert");
            try
            {
                Vehicle veh = Vehicle.LoadVehCode(sqlCon, tgVehicle.comp_code, tgVehicle.veh_code);

                // Only a new object needs its key fields; an existing one already carries them
                // from the load.
                if (veh.LocalNew)
                {
                    veh.CompCode = tgVehicle.comp_code;
                    veh.VehCode = tgVehicle.veh_code;
                }
                // The local update is not kept, because the fields below replace it and the flag
                // is cleared.
                if (veh.Updated)
                    ClientSettings.Log.LogEvent("UPDATED data when expected inserted!");

                veh.VehRTID = tgVehicle.veh_rtid;
                veh.RegNation = tgVehicle.reg_nation;
                veh.RegNo = tgVehicle.reg_no;
                veh.Descript = tgVehicle.descript;
                veh.FleetNo = tgVehicle.fleet_no;
                veh.Make = tgVehicle.make;
                veh.Model = tgVehicle.model;
                veh.VehType = tgVehicle.veh_type;
                veh.Colour = tgVehicle.colour;
                // Each optional server date passes through GetNullDate before it is stored.
                veh.DateStarted = TM.Server.wsData.GetNullDate(tgVehicle.date_started);
                veh.DateLeft = wsData.GetNullDate(tgVehicle.date_left);
                veh.TaxDate = wsData.GetNullDate(tgVehicle.tax_date);
                veh.MotDate = wsData.GetNullDate(tgVehicle.mot_date);
                veh.InspectionDate = wsData.GetNullDate(tgVehicle.inspection_date);
                veh.ServiceDate = wsData.GetNullDate(tgVehicle.service_date);
                veh.AntifreezeDate = wsData.GetNullDate(tgVehicle.antifreeze_date);
                veh.TachoRecalDate = wsData.GetNullDate(tgVehicle.tacho_recal_date);
                veh.Tacho2YearCheck = wsData.GetNullDate(tgVehicle.tacho_2_year_check);
                veh.EngineNo = tgVehicle.engine_no;
                veh.ChassisNo = tgVehicle.chassis_no;
                veh.IgnitionKey = tgVehicle.ignition_key;
                veh.TachoUnitLastRead = wsData.GetNullDate(tgVehicle.tacho_unit_last_read);
                veh.OwnerType = tgVehicle.owner_type;
                veh.Vin = tgVehicle.vin;
                veh.TachoMedia = tgVehicle.tacho_media;
                veh.OdometerType = tgVehicle.odometer_type;
                veh.VehRule = tgVehicle.vehRule.ToString();
                veh.HasBeenAnalogue = tgVehicle.hasBeenAnalogue;
                veh.TachoDigitalConvertDate = tgVehicle.TachoDigitalConvertDate.DataValue;
                veh.Hidden = Convert.ToBoolean(tgVehicle.hidden);
                // The server site number is translated to the local site lookup number on the
                // transaction connection.
                veh.LkSiteNo = tmCache.GetSiteLkNo(tgVehicle.site_no, sqlTrans);
                veh.Created = tgVehicle.created;
                veh.LastUpdate = tgVehicle.last_update;
                veh.Updated = false; // wipe out the false Updated flag, since we are pulling down a server record
                veh.NewRecord = false;
                // Defaults are applied after copying, so they only fill gaps the server left: an
                // empty odometer type becomes ODO, and an empty rule takes the company's default
                // vehicle rule.
                if (string.IsNullOrEmpty(veh.OdometerType))
                {
                    veh.OdometerType = "ODO";
                }
                if (string.IsNullOrEmpty(veh.VehRule))
                {
                    veh.VehRule = Convert.ToString(tmCompany.DefaultVehicleRule);
                }
                // Save uses sqlCon; only the site lookup above used sqlTrans.
                veh.Save(sqlCon);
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
