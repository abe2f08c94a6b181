/*
 * Represents one row of wtd_visitors_comps as a set of rrDataObjectField objects that SetupFields
 * builds from the table's column setup, adds to the base Fields collection, and then exposes
 * through read-only properties. The online_code and comp_letter columns take their defaults from
 * tmCompany before their fields are made. DbCommit sets the updated flag on edited rows that are
 * in the Update state and not deleted, then hands off to the base save. rrDataObjectVisitMaster
 * derives from this class and attaches the visit and visitor children to its lk_id field.
 */
using VelvoVex.Data;
using VelvoVex.SQL;
using TM.Settings;
using VelvoVex.SQL.Data;

namespace TM.Objects.Visitors
{
    /// <summary>
    /// Visiting company record in wtd_visitors_comps; each record is stamped with this company's
    /// code and letter.
    /// </summary>
    public class rrDataObjectVisitCompany : rrDataObject
    {
        /// <summary>
        /// Every constructor passes this name to the base, so all overloads map to the same table.
        /// </summary>
        private const string tbName = "wtd_visitors_comps";

        private rrDataObjectField f_id;
        private rrDataObjectField f_online_code;
        private rrDataObjectField f_comp_letter;
        private rrDataObjectField f_comp_name;
        private rrDataObjectField f_lk_id;
        private rrDataObjectField f_updated;
        private rrDataObjectField f_deleted;
        /// <summary>
        /// Starts true, so DbCommit flags changes by default; the setting belongs to each instance.
        /// </summary>
        private bool check_updated = true;

        public rrDataObjectVisitCompany(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly){ }

        public rrDataObjectVisitCompany(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans) { }

        public rrDataObjectVisitCompany(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly) { }

        public override void SetupFields()
        {
            // Auto-increment values are not shown while the record is new.
            base.DisplayNewAutoIncrement = false;
            this.f_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("id"), this);
            base.Fields.Add(this.f_id);

            // The cast gives access to DefaultValue, which is set before the field is built from
            // these details.
            RRColumnDetails d_online_code = (RRColumnDetails)base.DbSetup.GetRRColumnSetup("online_code");
            // New rows take this company's code and letter as defaults so they can be told apart
            // from other sites' rows.
            d_online_code.DefaultValue = tmCompany.CompanyCode;
            this.f_online_code = new rrDataObjectField(d_online_code, this);
            base.Fields.Add(this.f_online_code);

            RRColumnDetails d_comp_letter = (RRColumnDetails)base.DbSetup.GetRRColumnSetup("comp_letter");
            d_comp_letter.DefaultValue = tmCompany.CompanyLetter;
            this.f_comp_letter = new rrDataObjectField(d_comp_letter, this);
            base.Fields.Add(this.f_comp_letter);

            // comp_name and the columns after it use their column setup as given, with no default
            // set here.
            this.f_comp_name = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("comp_name"), this);
            base.Fields.Add(this.f_comp_name);
            // Child objects look this field up by the name lk_id to drive their lk_comps_id, so
            // renaming the column would break that lookup.
            this.f_lk_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("lk_id"), this);
            base.Fields.Add(this.f_lk_id);
            this.f_updated = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("updated"), this);
            base.Fields.Add(this.f_updated);
            this.f_deleted = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("deleted"), this);
            base.Fields.Add(this.f_deleted);

            // Base setup runs only after all fields have been added.
            base.SetupFields();
        }

        #region Fields

        public rrDataObjectField f_ID
        {
            get { return this.f_id; }
        }
        public rrDataObjectField f_OnlineCode
        {
            get { return this.f_online_code; }
        }
        public rrDataObjectField f_CompLetter
        {
            get { return this.f_comp_letter; }
        }
        public rrDataObjectField f_CompanyName
        {
            get { return this.f_comp_name; }
        }
        public rrDataObjectField f_LkID
        {
            get { return this.f_lk_id; }
        }
        public rrDataObjectField f_Updated
        {
            get { return this.f_updated; }
        }
        public rrDataObjectField f_Deleted
        {
            get { return this.f_deleted; }
        }

        #endregion // Fields

        #region CheckUpdated

        public bool CheckUpdated
        {
            set { this.check_updated = value; }
            get { return this.check_updated; }
        }


        /// <summary>
        /// Sets the updated flag for committed, dirty, not deleted records before saving; turn
        /// CheckUpdated off to skip it.
        /// </summary>
        public override bool DbCommit()
        {
            if (this.CheckUpdated)
            {
                // Example: a loaded company whose comp_name is edited is dirty and in the Update
                // state, so with deleted false the updated flag becomes true; a new row, or one
                // marked deleted, is committed with updated unchanged.
                if (this.IsDirty && base.State == rrDataObjectState.Update && this.f_Deleted.ValueIsFalse)
                    this.f_Updated.Value = true;
            }

            return base.DbCommit();
        }
        #endregion // CheckUpdated
    }
}
