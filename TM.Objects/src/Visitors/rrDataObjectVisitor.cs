/*
 * Maps one row of wtd_visitors_people to a visitor, built either on its own from a connection and
 * filters or from a DataRow under a parent object. SetupFields creates one field per column and
 * stamps online_code and comp_letter with this company's defaults. When a parent is present, it
 * also ties lk_comps_id to the parent's lk_id so the key follows the company. DbCommit flags
 * edited rows as updated before the base save, unless CheckUpdated is turned off.
 */
using VelvoVex.Data;
using VelvoVex.SQL;
using System.Data;
using TM.Settings;
using VelvoVex.SQL.Data;

namespace TM.Objects.Visitors
{
    /// <summary>
    /// Person attending a visit, stored in wtd_visitors_people and linked to the company through
    /// lk_comps_id.
    /// </summary>
    public class rrDataObjectVisitor : rrDataObject
    {
        /// <summary>
        /// Shared by all four constructors, so every visitor maps to wtd_visitors_people whichever
        /// path built it.
        /// </summary>
        private const string tbName = "wtd_visitors_people";

        private rrDataObjectField f_id;
        private rrDataObjectField f_online_code;
        private rrDataObjectField f_comp_letter;
        private rrDataObjectField f_lk_comps_id;
        private rrDataObjectField f_name;
        private rrDataObjectField f_lk_id;
        private rrDataObjectField f_updated;
        private rrDataObjectField f_deleted;
        private rrDataObjectField f_last_update;

        /// <summary>
        /// Defaults to true; a caller that sets it false before DbCommit saves edits without
        /// touching the updated column.
        /// </summary>
        private bool check_updated = true;

        public rrDataObjectVisitor(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly) { }

        public rrDataObjectVisitor(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans) { }

        public rrDataObjectVisitor(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly) { }

        /// <summary>
        /// Used by the visitor collection to build a visitor from a loaded row, or from a null row
        /// for a new visitor.
        /// </summary>
        public rrDataObjectVisitor(rrDataObject parent, DataRow row, bool ReadOnly)
            : base(tbName, parent, row, ReadOnly) { }

        public override void SetupFields()
        {
            base.DisplayNewAutoIncrement = false;
            this.f_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("id"), this);
            base.Fields.Add(this.f_id);

            // Defaults go on the column details before the field is built from them, the same
            // order as in the company record.
            RRColumnDetails d_online_code = (RRColumnDetails)base.DbSetup.GetRRColumnSetup("online_code");
            // New rows default to this company's code and letter.
            d_online_code.DefaultValue = tmCompany.CompanyCode;
            this.f_online_code = new rrDataObjectField(d_online_code, this);
            base.Fields.Add(this.f_online_code);

            RRColumnDetails d_comp_letter = (RRColumnDetails)base.DbSetup.GetRRColumnSetup("comp_letter");
            d_comp_letter.DefaultValue = tmCompany.CompanyLetter;
            this.f_comp_letter = new rrDataObjectField(d_comp_letter, this);
            base.Fields.Add(this.f_comp_letter);
            this.f_lk_comps_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("lk_comps_id"), this);
            // A visitor made under a parent takes lk_comps_id from the parent's lk_id; a
            // standalone one needs it set.
            if (base.parentObject != null)
            {
                // The parent is searched by the field name lk_id, which rrDataObjectVisitCompany
                // defines, so a parent of another type needs a field with that name.
                this.f_lk_comps_id.SetAsSlave(base.parentObject.Fields["lk_id"]);
            }
            base.Fields.Add(this.f_lk_comps_id);
            this.f_name = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("name"), this);
            base.Fields.Add(this.f_name);

            this.f_lk_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("lk_id"), this);
            base.Fields.Add(this.f_lk_id);
            this.f_updated = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("updated"), this);
            base.Fields.Add(this.f_updated);
            this.f_deleted = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("deleted"), this);
            base.Fields.Add(this.f_deleted);
            // last_update is added like the other plain columns; nothing in this class sets it,
            // unlike updated, which DbCommit sets.
            this.f_last_update = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("last_update"), this);
            base.Fields.Add(this.f_last_update);

            // Base setup runs after every field has been added.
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
        public rrDataObjectField f_LkCompsId
        {
            get { return this.f_lk_comps_id; }
        }
        public rrDataObjectField f_Name
        {
            get { return this.f_name; }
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
        /// <summary>
        /// Each property returns the instance built in SetupFields and is null until SetupFields
        /// has run.
        /// </summary>
        public rrDataObjectField f_LastUpdate
        {
            get { return this.f_last_update; }
        }

        #endregion // Fields

        #region CheckUpdated

        public bool CheckUpdated
        {
            set { this.check_updated = value; }
            get { return this.check_updated; }
        }

        #endregion // CheckUpdated

        #region DbCommit

        /// <summary>
        /// Flags changes to saved, not deleted visitors as updated within the same commit; set
        /// CheckUpdated off to skip it.
        /// </summary>
        public override bool DbCommit()
        {
            if (this.CheckUpdated)
            {
                // Example: a loaded visitor whose name is changed is dirty, with State Update and
                // deleted false, so updated is set true and saved with the name; a newly added
                // visitor, or one whose deleted field is true, keeps updated as it was.
                if (this.IsDirty && base.State == rrDataObjectState.Update && this.f_Deleted.ValueIsFalse)
                    this.f_Updated.Value = true;
            }

            // The base commit is reached on every path, so CheckUpdated affects only whether
            // updated is set here.
            return base.DbCommit();
        }

        #endregion // DbCommit
    }
}
