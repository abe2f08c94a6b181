/*
 * Maps one row of the wtd_visitors table onto a data object. SetupFields builds one field per
 * column from the column setup. The online_code and comp_letter fields get the current company's
 * code and letter as defaults, and every field is added to Fields before the base setup runs.
 * Callers read and write columns through the field properties. On commit, an edited existing row
 * whose deleted flag is false gets updated set to true, unless CheckUpdated is off, and the base
 * class then does the write.
 */
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.SQL.Data;


namespace TM.Objects.Visitors
{
    public class rrDataObjectVisit : rrDataObject
    {
        /// <summary>
        /// Table name passed to the base by all three constructors, so each of them binds to the
        /// same table.
        /// </summary>
        const string tbName = "wtd_visitors";

        #region Private data members

        private rrDataObjectField f_id;
        private rrDataObjectField f_online_code;
        private rrDataObjectField f_comp_letter;
        private rrDataObjectField f_created;
        private rrDataObjectField f_lk_comps_id;
        private rrDataObjectField f_visit_date;
        private rrDataObjectField f_lk_id;
        private rrDataObjectField f_updated;
        private rrDataObjectField f_deleted;
        /// <summary>
        /// Starts as true, so DbCommit marks edited rows as updated unless a caller clears
        /// CheckUpdated first.
        /// </summary>
        private bool check_updated = true;
        #endregion

        /// <summary>
        /// The filtered constructors also pass the filter collection and the read-only setting to
        /// the base. The two-connection constructor passes neither.
        /// </summary>
        public rrDataObjectVisit(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly)
        {
        }


        public rrDataObjectVisit(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans)
        {
        }


        public rrDataObjectVisit(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
        }

        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;

            f_id = new rrDataObjectField(
                DbSetup.GetRRColumnSetup("id"), this);

            Fields.Add(f_id);

            // The column setup is taken into a local so its default can be replaced before the
            // field is created from it. The same local is reused for comp_letter below.
            RRColumnDetails details = DbSetup.GetRRColumnSetup("online_code");
            details.DefaultValue = TM.Settings.tmCompany.CompanyCode;

            f_online_code = new rrDataObjectField(details, this);
            
            Fields.Add(f_online_code);

            details = DbSetup.GetRRColumnSetup("comp_letter");
            details.DefaultValue = TM.Settings.tmCompany.CompanyLetter;

            f_comp_letter = new rrDataObjectField(details, this);

            Fields.Add(f_comp_letter);

            f_created = new rrDataObjectField(
                DbSetup.GetRRColumnSetup("created"), this);

            Fields.Add(f_created);

            f_lk_comps_id = new rrDataObjectField(
                DbSetup.GetRRColumnSetup("lk_comps_id"), this);

            Fields.Add(f_lk_comps_id);

            f_visit_date = new rrDataObjectField(
                DbSetup.GetRRColumnSetup("visit_date"), this);

            Fields.Add(f_visit_date);

            f_lk_id = new rrDataObjectField(
                DbSetup.GetRRColumnSetup("lk_id"), this);

            Fields.Add(f_lk_id);

            f_updated = new rrDataObjectField(
               DbSetup.GetRRColumnSetup("updated"), this);

            Fields.Add(f_updated);

            f_deleted = new rrDataObjectField(
               DbSetup.GetRRColumnSetup("deleted"), this);

            Fields.Add(f_deleted);
     
            // The base setup is called last, after all nine fields are in Fields.
            base.SetupFields();
        }

        /// <summary>
        /// Each property returns the field object itself, so reads and writes of column values go
        /// through that field.
        /// </summary>
        public rrDataObjectField f_ID { get { return f_id; } }
        public rrDataObjectField f_OnlineCode { get { return f_online_code; } }
        public rrDataObjectField f_CompLetter { get { return f_comp_letter; } }

        public rrDataObjectField f_Created { get { return f_created; } }
        public rrDataObjectField f_LkCompsId { get { return f_lk_comps_id; } }
        public rrDataObjectField f_VisitDate { get { return f_visit_date; } }
        public rrDataObjectField f_LkID { get { return f_lk_id; } }
        public rrDataObjectField f_Updated { get { return f_updated; } }
        public rrDataObjectField f_Deleted { get { return f_deleted; } }
        /// <summary>
        /// Lets a caller commit edits without DbCommit setting the updated flag on the row.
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


        public override bool DbCommit()
        {
            // The flag is set only when all four conditions hold: checking is on, there are
            // unsaved changes, the object is updating an existing row rather than inserting, and
            // deleted is false. Example: editing visit_date on a loaded, undeleted row sets
            // updated to true before the base write. The same edit on a new row, or on a row with
            // deleted set, leaves updated as it was.
            if (CheckUpdated && IsDirty)
            {
                if ((State == rrDataObjectState.Update) && (f_Deleted.ValueIsFalse))
                {
                    f_Updated.Value = true;
                }
            }

            // Returns the base commit's result whether or not the flag was set.
            return base.DbCommit();
        }
    }
}
