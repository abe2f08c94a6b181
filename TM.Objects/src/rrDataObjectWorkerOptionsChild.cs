/*
 * Maps the worker_opts table as a child record of another data object. Its filters and its
 * username and domain fields come from the parent's login_code and domain fields, so the row it
 * works on is tied to the parent's values. SetupFields creates the fields, giving three of them
 * company defaults, and the properties then expose them. DbCommit marks the updated column before
 * saving an edited existing row, unless CheckUpdated has been switched off.
 */
namespace TM.Objects {
    using System;

    using VelvoVex.Data;
    using VelvoVex.SQL.Data;

    using TM.Settings;

    /// <summary>
    /// Has the same columns as the standalone worker options object minus new_rec, but is bound to
    /// a parent instead of caller-supplied filters.
    /// </summary>
    public class rrDataObjectWorkerOptionsChild : rrDataObjectChild {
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

        /// <summary>
        /// Starts true, so commits mark the row as updated unless a caller sets CheckUpdated to
        /// false first.
        /// </summary>
        private Boolean check_updated = true;

        /// <summary>
        /// Passes the table name, the parent and a fixed true flag to rrDataObjectChild.
        /// </summary>
        public rrDataObjectWorkerOptionsChild(rrDataObject ParentObject)
            : base(tbName, ParentObject, true) {
        }

        /// <summary>
        /// Filters worker_opts rows on two columns: username must equal the parent's login_code
        /// value, and domain must equal the parent's domain value. The parent's column is named
        /// login_code while the child's is username; the domain column has the same name on both.
        /// </summary>
        protected override rrDbFilterCollection ConstructDbFilters() {
            return new rrDbFilterCollection(this.SqlCon) {
                                                             { sUsername, parentObject.Fields["login_code"].Value, tbName },
                                                             { sDomain, parentObject.Fields[sDomain].Value, tbName }
                                                         };
        }

        public override void SetupFields() {
            base.DisplayNewAutoIncrement = false;

            f_username = InitialiseField(sUsername);
            // Ties username to the parent's login_code field as a slave. This is the same pairing
            // ConstructDbFilters filters on.
            f_username.SetAsSlave(parentObject.Fields["login_code"]);

            f_domain = InitialiseField(sDomain);
            f_domain.SetAsSlave(parentObject.Fields[sDomain]);

            var col = DbSetup.GetRRColumnSetup(sOnlineCode);
            col.DefaultValue = tmCompany.CompanyCode;
            f_online_code = InitialiseField(col);

            col = DbSetup.GetRRColumnSetup(sCompLetter);
            col.DefaultValue = tmCompany.CompanyLetter;
            f_comp_letter = InitialiseField(col);

            // Besides the company default department, the access_rights lookup gets a condition on
            // wtd_departments: its online_code column, with the "V" argument, against the current
            // company code.
            col = DbSetup.GetRRColumnSetup(sAccessRights);
            col.DefaultValue = tmCompany.CompanyDefaultDepartment(this.SqlCon, col.DefaultValue);
            col.LookupDetails.Conditions = new rrLookupConditionCollection { { "wtd_departments", sOnlineCode, "V", tmCompany.CompanyCode } };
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

            // The base setup runs only after every field above exists.
            base.SetupFields();
        }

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
        /// Read by DbCommit on every commit. Setting it to false leaves the updated column
        /// untouched by that method.
        /// </summary>
        public Boolean CheckUpdated {
            get { return check_updated; }
            set { check_updated = value; }
        }

        /// <summary>
        /// Sets updated to true only when all three conditions hold: CheckUpdated is on, the object
        /// has unsaved changes, and its state is Update. In any other state, or with no changes,
        /// the row is saved without this method touching the flag. The flag is set before
        /// base.DbCommit runs so it is part of the same save, and the base result is returned as
        /// is.
        /// </summary>
        public override bool DbCommit() {
            if (this.CheckUpdated && this.IsDirty && this.State == rrDataObjectState.Update) {
                f_updated.Value = true;
            }
           return base.DbCommit();
                
            }
    }
}
