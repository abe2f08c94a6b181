/*
 * Maps one row of the worker_opts table to a data object. SetupFields turns each column name
 * constant into a field, and each field is then exposed through a read-only property. The three
 * constructors only forward the table name, together with the connection, filters, read-only flag
 * or second connection, to the rrDataObject base. SetupFields must run before the properties are
 * read, because the backing fields stay null until it assigns them. Three columns get their
 * default value from company settings before their fields are created.
 */
namespace TM.Objects {
    using System;

    using VelvoVex.Data;
    using VelvoVex.SQL;
    using VelvoVex.SQL.Data;

    using TM.Settings;

    /// <summary>
    /// Standalone form of the worker options record. Unlike rrDataObjectWorkerOptionsChild, it
    /// takes its filters from the caller rather than from a parent, and it also carries the new_rec
    /// column.
    /// </summary>
    public class rrDataObjectWorkerOptions : rrDataObject {
        /// <summary>
        /// Table name passed to every base constructor. The column constants below are the names
        /// handed to GetRRColumnSetup and InitialiseField.
        /// </summary>
        private const string tbName = "worker_opts";
        private const string sUsername = "username";
        private const string sDomain = "domain";
        private const string sOnlineCode = "online_code";
        private const string sCompLetter = "comp_letter";
        private const string sLastAccessed = "last_accessed";
        private const string sAccessRights = "access_rights";
        private const string sAdminOverviewEnabled = "admin_overview_enabled";
        private const string sChartAdminRights = "chart_admin_rights";
        private const string sChartAnyVehicle = "chart_any_vehicle";
        private const string sChartAnyWorker = "chart_any_worker";
        private const string sPreferredDistance = "preferred_distance_unit";
        private const string sTimezone = "timezone";
        private const string sLastUpdate = "last_update";
        private const string sUpdated = "updated";
        private const string sNewRec = "new_rec";
        /// <summary>
        /// Backing fields stay null until SetupFields assigns them, and the matching properties
        /// below return whatever is held here.
        /// </summary>
        private rrDataObjectField f_username;

        private rrDataObjectField f_domain;

        private rrDataObjectField f_online_code;

        private rrDataObjectField f_comp_letter;

        private rrDataObjectField f_last_accessed;

        private rrDataObjectField f_access_rights;

        private rrDataObjectField f_admin_overview_enabled;
        private rrDataObjectField f_chart_admin_rights;
        private rrDataObjectField f_chart_any_vehicle;
        private rrDataObjectField f_chart_any_worker;
        private rrDataObjectField f_preferred_distance_unit;
        private rrDataObjectField f_timezone;
        private rrDataObjectField f_last_update;
        private rrDataObjectField f_updated;
        private rrDataObjectField f_new_rec;

        /// <summary>
        /// Only forwards to the base. No field is created here; that happens in SetupFields.
        /// </summary>
        public rrDataObjectWorkerOptions(SqlConnection sqlCon, rrDbFilterCollection dbfilters, Boolean ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly) {
        }

        public rrDataObjectWorkerOptions(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans) {
        }

        public rrDataObjectWorkerOptions(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, Boolean ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly) {
        }

        /// <summary>
        /// Builds every field of the record, then calls the base SetupFields last so that it runs
        /// with all fields already in place.
        /// </summary>
        public override void SetupFields() {
            base.DisplayNewAutoIncrement = false;
            f_username = InitialiseField(sUsername);
            f_domain = InitialiseField(sDomain);

            // For the three company-dependent columns, the column setup is fetched and its
            // DefaultValue changed before InitialiseField receives it. The field is therefore
            // built from the adjusted setup rather than from the column name alone.
            var col = DbSetup.GetRRColumnSetup(sOnlineCode);
            col.DefaultValue = tmCompany.CompanyCode;
            f_online_code = InitialiseField(col);

            col = DbSetup.GetRRColumnSetup(sCompLetter);
            col.DefaultValue = tmCompany.CompanyLetter;
            f_comp_letter = InitialiseField(col);

            col = DbSetup.GetRRColumnSetup(sAccessRights);
            // The company default department is looked up over this object's connection and is
            // given the column's existing default. Its result replaces that default.
            col.DefaultValue = tmCompany.CompanyDefaultDepartment(this.SqlCon, col.DefaultValue);
            f_access_rights = InitialiseField(col);

            f_last_accessed = InitialiseField(sLastAccessed);
            
            f_admin_overview_enabled = InitialiseField(sAdminOverviewEnabled);
            f_chart_admin_rights = InitialiseField(sChartAdminRights);
            f_chart_any_vehicle = InitialiseField(sChartAnyVehicle);
            f_chart_any_worker = InitialiseField(sChartAnyWorker);
            f_preferred_distance_unit = InitialiseField(sPreferredDistance);
            f_timezone = InitialiseField(sTimezone);
            f_last_update = InitialiseField(sLastUpdate);
            f_updated = InitialiseField(sUpdated);
            f_new_rec = InitialiseField(sNewRec);
            base.SetupFields();
        }

        /// <summary>
        /// Each property returns its backing field unchanged, so it is null if read before
        /// SetupFields.
        /// </summary>
        public rrDataObjectField fUserName {
            get { return f_username; }
        }

        public rrDataObjectField fDomain {
            get { return f_domain; }
        }

        public rrDataObjectField fOnlineCode {
            get { return f_online_code; }
        }

        public rrDataObjectField fCompanyLetter {
            get { return f_comp_letter; }
        }

        public rrDataObjectField fLastAccessed {
            get { return f_last_accessed; }
        }

        public rrDataObjectField fAccessRights {
            get { return f_access_rights; }
        }

        public rrDataObjectField fAdminOverviewEnabled {
            get {
                return f_admin_overview_enabled;
            }
        }

        public rrDataObjectField fChartAdminRights {
            get {
                return f_chart_admin_rights;
            }
        }

        public rrDataObjectField fChartAnyVehicle {
            get {
                return f_chart_any_vehicle;
            }
        }

        public rrDataObjectField fChartAnyWorker {
            get {
                return f_chart_any_worker;
            }
        }

        public rrDataObjectField fPreferredDistanceUnit {
            get {
                return f_preferred_distance_unit;
            }
        }
        public rrDataObjectField fTimezone {
            get {
                return f_timezone;
            }
        }
        public rrDataObjectField fLastUpdate {
            get {
                return f_last_update;
            }
        }
        public rrDataObjectField fUpdated {
            get {
                return f_updated;
            }
        }
        /// <summary>
        /// new_rec is present here but not in the child variant of this record.
        /// </summary>
        public rrDataObjectField fNewRec
        {
            get {
                return f_new_rec;
            }
        }
    }
}
