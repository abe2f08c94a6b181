/*
 * Maps one row of tg_vehicle onto a data object with one field per column, all created in
 * SetupFields through InitialiseField and exposed through read-only properties. Four columns get
 * defaults from the current company before their fields are built: comp_code, lk_site_no,
 * reg_nation and veh_rule. The site lookup is also limited by a condition on the company code. The
 * site default is looked up through SqlCon, so the object's connection must be usable when fields
 * are set up. On commit, an edited existing row gets updated set to true unless CheckUpdated is
 * false, and unlike the visit object no deleted flag is checked.
 */
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.SQL.Data;


namespace TM.Objects
{
    public class rrDataObjectVehicle : rrDataObject
    {
        /// <summary>
        /// Table name passed to the base by every constructor.
        /// </summary>
        const string tbName = "tg_vehicle";
        /// <summary>
        /// Column names are kept as constants so each is written once. sCompCode is also the column
        /// named in the site lookup condition.
        /// </summary>
        const string sVehRTID = "veh_rtid";
        const string sVehCode = "veh_code";
        const string sCompCode = "comp_code";
        const string sRegNation = "reg_nation";
        const string sRegNo = "reg_no";
        const string sDescript = "descript";
        const string sFleetNo = "fleet_no";
        const string sMake = "make";
        const string sModel = "model";
        const string sLkSiteNo = "lk_site_no";
        const string sVehType = "veh_type";
        const string sColour = "colour";
        const string sDateStarted = "date_started";
        const string sDateLeft = "date_left";
        const string sTaxDate = "tax_date";
        const string sMotDate = "mot_date";
        const string sInspectionDate = "inspection_date";
        const string sServiceDate = "service_date";
        const string sAntifreezeDate = "antifreeze_date";
        const string sTachoRecalDate = "tacho_recal_date";
        const string sTacho2YearCheck = "tacho_2_year_check";
        const string sEngineNo = "engine_no";
        const string sChassisNo = "chassis_no";
        const string sIgnitionKey = "ignition_key";
        const string sTachoUnitLastRead = "tacho_unit_last_read";
        const string sVin = "vin";
        const string sOwnerType = "owner_type";
        const string sTachoMedia = "tacho_media";
        const string sHidden = "hidden";
        const string sOdometerType = "odometer_type";
        const string sVehRule = "veh_rule";
        const string sHasBeenAnalogue = "has_been_analogue";
        const string sTachoDigitalConvertDate = "tacho_digital_convert_date";
        const string sCreated = "created";
        const string sLastUpdate = "last_update";
        const string sNewRec = "new_rec";
        const string sUpdated = "updated";

        /// <summary>
        /// One field per column constant, each assigned once in SetupFields.
        /// </summary>
        rrDataObjectField f_veh_rtid;
        rrDataObjectField f_veh_code;
        rrDataObjectField f_comp_code;
        rrDataObjectField f_reg_nation;
        rrDataObjectField f_reg_no;
        rrDataObjectField f_descript;
        rrDataObjectField f_fleet_no;
        rrDataObjectField f_make;
        rrDataObjectField f_model;
        rrDataObjectField f_lk_site_no;
        rrDataObjectField f_veh_type;
        rrDataObjectField f_colour;
        rrDataObjectField f_date_started;
        rrDataObjectField f_date_left;
        rrDataObjectField f_tax_date;
        rrDataObjectField f_mot_date;
        rrDataObjectField f_inspection_date;
        rrDataObjectField f_service_date;
        rrDataObjectField f_antifreeze_date;
        rrDataObjectField f_tacho_recal_date;
        rrDataObjectField f_tacho_2_year_check;
        rrDataObjectField f_engine_no;
        rrDataObjectField f_chassis_no;
        rrDataObjectField f_ignition_key;
        rrDataObjectField f_tacho_unit_last_read;
        rrDataObjectField f_vin;
        rrDataObjectField f_owner_type;
        rrDataObjectField f_tacho_media;
        rrDataObjectField f_hidden;
        rrDataObjectField f_odometer_type;
        rrDataObjectField f_veh_rule;
        rrDataObjectField f_has_been_analogue;
        rrDataObjectField f_tacho_digital_convert_date;
        rrDataObjectField f_created;
        rrDataObjectField f_last_update;
        rrDataObjectField f_new_rec;
        rrDataObjectField f_updated;

        public rrDataObjectVehicle(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly)
        {
            // Each constructor clears DisplayNewAutoIncrement, and SetupFields clears it again, so
            // it ends up false on every construction path.
            DisplayNewAutoIncrement = false;            
        }

        public rrDataObjectVehicle(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans)
        {
            DisplayNewAutoIncrement = false;
        }

        public rrDataObjectVehicle(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
            DisplayNewAutoIncrement = false;
        }

        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;

            // Columns without a company default are created from the column name alone. The four
            // defaulted ones use the overload that takes the edited column details.
            f_veh_rtid = InitialiseField(sVehRTID);
            f_veh_code = InitialiseField(sVehCode);
            // Fetch, change, then build: the column setup is taken into a local, its default
            // replaced with the company code, and the field created from the changed setup. The
            // local is then reused for the next defaulted column.
            RRColumnDetails details = DbSetup.GetRRColumnSetup(sCompCode);
            details.DefaultValue =  TM.Settings.tmCompany.CompanyCode;
            f_comp_code = InitialiseField(details);
            details = DbSetup.GetRRColumnSetup(sLkSiteNo);
            // The default from the column setup is passed to CompanyDefaultSite together with the
            // connection, and the result replaces it.
            details.DefaultValue = TM.Settings.tmCompany.CompanyDefaultSite(SqlCon, details.DefaultValue);
            // A fresh condition collection replaces whatever conditions the column setup held. A
            // single condition is then added on comp_code with the current company code, so the
            // site lookup is tied to that company.
            details.LookupDetails.Conditions = new rrLookupConditionCollection();
            details.LookupDetails.Conditions.Add("site", sCompCode, "V", TM.Settings.tmCompany.CompanyCode);
            f_lk_site_no = InitialiseField(details);
            details = DbSetup.GetRRColumnSetup(sRegNation);
            // The registration nation defaults to the one GetRegNation gives for the company's
            // service country.
            details.DefaultValue = TM.Settings.tmFunctions.GetRegNation(TM.Settings.tmCompany.ServiceCountry);
            f_reg_nation = InitialiseField(details);
            f_reg_no = InitialiseField(sRegNo);
            f_descript = InitialiseField(sDescript);
            f_fleet_no = InitialiseField(sFleetNo);
            f_make = InitialiseField(sMake);
            f_model = InitialiseField(sModel);
            f_veh_type = InitialiseField(sVehType);
            f_colour = InitialiseField(sColour);
            f_date_started = InitialiseField(sDateStarted);
            f_date_left = InitialiseField(sDateLeft);
            f_tax_date = InitialiseField(sTaxDate);
            f_mot_date = InitialiseField(sMotDate);
            f_inspection_date = InitialiseField(sInspectionDate);
            f_service_date = InitialiseField(sServiceDate);
            f_antifreeze_date = InitialiseField(sAntifreezeDate);
            f_tacho_recal_date = InitialiseField(sTachoRecalDate);
            f_tacho_2_year_check = InitialiseField(sTacho2YearCheck);
            f_engine_no = InitialiseField(sEngineNo);
            f_chassis_no = InitialiseField(sChassisNo);
            f_ignition_key = InitialiseField(sIgnitionKey);
            f_tacho_unit_last_read = InitialiseField(sTachoUnitLastRead);
            f_vin = InitialiseField(sVin);
            f_owner_type = InitialiseField(sOwnerType);
            f_tacho_media = InitialiseField(sTachoMedia);
            f_hidden = InitialiseField(sHidden);
            f_odometer_type = InitialiseField(sOdometerType);
            details = DbSetup.GetRRColumnSetup(sVehRule);
            // Default rule comes from the company settings, read at the moment SetupFields runs.
            details.DefaultValue = TM.Settings.tmCompany.DefaultVehicleRule;
            f_veh_rule = InitialiseField(details);
            f_has_been_analogue = InitialiseField(sHasBeenAnalogue);
            f_tacho_digital_convert_date = InitialiseField(sTachoDigitalConvertDate);
            f_created = InitialiseField(sCreated);
            f_last_update = InitialiseField(sLastUpdate);
            f_new_rec = InitialiseField(sNewRec);
            f_updated = InitialiseField(sUpdated);

            // The base setup is called only after every field has been created.
            base.SetupFields();
        }

        /// <summary>
        /// Properties return the field objects themselves, so callers read and set column values
        /// through them.
        /// </summary>
        public rrDataObjectField fVehicleRTID { get { return f_veh_rtid; } }
        public rrDataObjectField fVehicleCode { get { return f_veh_code; } }
        public rrDataObjectField fCompanyCode { get { return f_comp_code; } }
        public rrDataObjectField fRegNation { get { return f_reg_nation; } }
        public rrDataObjectField fRegNo { get { return f_reg_no; } }
        public rrDataObjectField fDescription { get { return f_descript; } }
        public rrDataObjectField fFleetNo { get { return f_fleet_no; } }
        public rrDataObjectField fMake { get { return f_make; } }
        public rrDataObjectField fModel { get { return f_model; } }
        public rrDataObjectField fLkSite { get { return f_lk_site_no; } }
        public rrDataObjectField fVehType { get { return f_veh_type; } }
        public rrDataObjectField fColour { get { return f_colour; } }
        public rrDataObjectField fDateStarted { get { return f_date_started; } }
        public rrDataObjectField fDateLeft { get { return f_date_left; } }
        public rrDataObjectField fTaxDate { get { return f_tax_date; } }
        public rrDataObjectField fMotDate { get { return f_mot_date; } }
        public rrDataObjectField fInspectionDate { get { return f_inspection_date; } }
        public rrDataObjectField fServiceDate { get { return f_service_date; } }
        public rrDataObjectField fAntifreezeDate { get { return f_antifreeze_date; } }
        public rrDataObjectField fTachoRecalDate { get { return f_tacho_recal_date; } }
        public rrDataObjectField fTacho2YearCheck { get { return f_tacho_2_year_check; } }
        public rrDataObjectField fEngineNo { get { return f_engine_no; } }
        public rrDataObjectField fChassisNo { get { return f_chassis_no; } }
        public rrDataObjectField fIgnitionKey { get { return f_ignition_key; } }
        public rrDataObjectField fTachoUnitLastRead { get { return f_tacho_unit_last_read; } }
        public rrDataObjectField fVin { get { return f_vin; } }
        public rrDataObjectField fOwnerType { get { return f_owner_type; } }
        public rrDataObjectField fTachoMedia { get { return f_tacho_media; } }
        public rrDataObjectField fHidden { get { return f_hidden; } }
        public rrDataObjectField fOdometerType { get { return f_odometer_type; } }
        public rrDataObjectField fVehRule { get { return f_veh_rule; } }
        public rrDataObjectField fHasBeenAnalogue { get { return f_has_been_analogue; } }
        public rrDataObjectField fTachoDigitalConvertDate { get { return f_tacho_digital_convert_date; } }
        public rrDataObjectField fCreated { get { return f_created; } }
        public rrDataObjectField fLastUpdate { get { return f_last_update; } }
        public rrDataObjectField fNewRec { get { return f_new_rec; } }
        public rrDataObjectField fUpdated { get { return f_updated; } }
        /// <summary>
        /// Clearing this lets a commit skip setting the updated flag.
        /// </summary>
        public bool CheckUpdated
        {
            get
            {
                return check_updated;
            }
            set
            {
                check_updated = value;
            }
        }

        /// <summary>
        /// Starts as true, so commits mark edited rows as updated unless a caller switches it off.
        /// </summary>
        private bool check_updated = true;

        public override bool DbCommit()
        {
            // The flag is set only for an update of an existing row with unsaved changes, while
            // checking is on. Example: changing fRegNo on a loaded vehicle sets updated to true
            // before the base write. The same change on a new vehicle leaves updated untouched.
            // Hidden or other status fields are not consulted.
            if (CheckUpdated && IsDirty)
            {
                if (State == rrDataObjectState.Update)
                {
                    fUpdated.Value = true;
                }
            }
            // Returns the base commit's result in every case.
            return base.DbCommit();
        }
    }
}
