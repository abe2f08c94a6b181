/*
 * Loads the rows of a member-type link table that belong to a parent data object, keyed by the
 * parent's lk_mem_code. A subclass supplies the table name. ConstructDbFilters limits reads to the
 * parent's member code, and SetupFields slaves the child's lk_mem_code field to the parent's
 * field. On commit, an edited row in the Update state is flagged as updated unless CheckUpdated
 * has been turned off.
 */
using System;
using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL.Data;
using Npgsql;
using VelvoVex.SQL;
using TM.Settings;

namespace TM.Objects
{
    public class rrDataObjectMemberTypeLinkChild : rrDataObjectChild
    {
        private const string dbtbName = "member_type_lnk";

        private rrDataObjectField f_lk_lnk_id;
        private rrDataObjectField f_lnk_id;
        private rrDataObjectField f_service_type;
        private rrDataObjectField f_type_code;
        private rrDataObjectField f_lk_mem_code;
        private rrDataObjectField f_last_update;
        private rrDataObjectField f_updated;

        /// <summary>
        /// Defaults to true, so DbCommit flags edits unless a caller clears it through
        /// CheckUpdated.
        /// </summary>
        bool check_updated = true;

        public rrDataObjectMemberTypeLinkChild(string tbName, rrDataObject ParentObject)
            : base(tbName, ParentObject, true)
        {
        }

        /// <summary>
        /// Filters on the parent's current lk_mem_code value against this child's DbTableName, so
        /// only that member's rows are read; the parent's lk_mem_code field must already exist when
        /// this runs.
        /// </summary>
        protected override rrDbFilterCollection ConstructDbFilters()
        {
            rrDbFilterCollection filters = new rrDbFilterCollection(this.SqlCon);
            filters.Add("lk_mem_code", parentObject.Fields["lk_mem_code"].Value, DbTableName);
            return filters;
        }

        public override void SetupFields()
        {
            Flags FlagsValues = new Flags(this.SqlCon);
            this.DisplayNewAutoIncrement = false;

            f_lk_lnk_id = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("lk_lnk_id"), this);
            Fields.Add(f_lk_lnk_id);

            f_lnk_id = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("lnk_id"), this);
            Fields.Add(f_lnk_id);

            // The service_type column details get tmSettings.DefaultServiceType as their default
            // before the field is built from them.
            RRColumnDetails kcDetails = this.DbSetup.GetRRColumnSetup("service_type");
            kcDetails.DefaultValue = tmSettings.DefaultServiceType;
            f_service_type = new rrDataObjectField(kcDetails, this);
            Fields.Add(f_service_type);

            f_type_code = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("type_code"), this);
            Fields.Add(f_type_code);

            f_lk_mem_code = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("lk_mem_code"), this);
            // Slaved to the parent's lk_mem_code field, the same field the read filter above takes
            // its value from.
            f_lk_mem_code.SetAsSlave(parentObject.Fields["lk_mem_code"]);
            Fields.Add(f_lk_mem_code);

            f_last_update = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("last_update"), this);
            Fields.Add(f_last_update);

            f_updated = new rrDataObjectField(this.DbSetup.GetRRColumnSetup("updated"), this);
            Fields.Add(f_updated);

            base.SetupFields();
        }

        #region Field Accessors
        public rrDataObjectField fLkLinkId
        {
            get { return f_lk_lnk_id; }
        }
        public rrDataObjectField fLinkId
        {
            get { return f_lnk_id; }
        }
        public rrDataObjectField fServiceType
        {
            get { return f_service_type; }
        }

        public rrDataObjectField fTypeCode
        {
            get { return f_type_code; }
        }

        public rrDataObjectField fLkMemberCode
        {
            get { return f_lk_mem_code; }
        }

        public rrDataObjectField fLastUpdate
        {
            get { return f_last_update; }
        }

        public rrDataObjectField fUpdated
        {
            get { return f_updated; }
        }

        public bool CheckUpdated
        {
            get { return check_updated; }
            set { check_updated = value; }
        }
        #endregion

        public override bool DbCommit()
        {
            // All three conditions must hold, so a commit with no changes, or in any state other
            // than Update, leaves updated as it is. The flag is set before base.DbCommit so the
            // value is already in place when the base commit runs.
            if (CheckUpdated && (IsDirty) && (State == rrDataObjectState.Update))
            {
                fUpdated.Value = true;
            }
            return base.DbCommit();
        }
    }
}
