/*
 * Represents one row of the wtd_visitors table as a child of a visit master, holding the visit
 * date and links back to that master. SetupFields builds the field list in a fixed order, takes
 * the company code and letter defaults from tmCompany, and ties lk_comps_id to the parent's lk_id.
 * DbCommit raises the updated flag on edited rows that are not deleted, then runs the base commit.
 * Validate adds a visit-date check to the base rules, and a flag can switch off each of these two
 * steps. ConstructDbFilters and CheckDbFilters limit loads to the visits of the parent's record.
 */
using System;
using VelvoVex.Data;
using TM.Settings;
using VelvoVex.SQL.Data;
using VelvoVex;

namespace TM.Objects.Visitors
{
    public class rrDataObjectVisitChild : rrDataObjectChild
    {
        /// <summary>
        /// Table name given to the base constructor and reused as the table of the filter built in
        /// ConstructDbFilters.
        /// </summary>
        private const string tbName = "wtd_visitors";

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
        /// Both flags start true; through CheckUpdated and CheckVisitDate a caller can turn off the
        /// automatic updated flag or the past-date check before a commit or validation.
        /// </summary>
        private bool check_updated = true;
        private bool check_visit_date = true;

        public rrDataObjectVisitChild(rrDataObjectVisitMaster rrdoVistComp)
            : base(tbName, rrdoVistComp, true)
        {

        }

        public override void SetupFields()
        {
            base.DisplayNewAutoIncrement = false;
            this.f_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("id"), this);
            base.Fields.Add(this.f_id);
            
            // The column setup is cast so its default can be set before the field is built from
            // it, so the field gets the current company code as its default.
            RRColumnDetails d_online_code = (RRColumnDetails)base.DbSetup.GetRRColumnSetup("online_code");
            d_online_code.DefaultValue = tmCompany.CompanyCode;
            this.f_online_code = new rrDataObjectField(d_online_code, this);
            base.Fields.Add(this.f_online_code);

            RRColumnDetails d_comp_letter = (RRColumnDetails)base.DbSetup.GetRRColumnSetup("comp_letter");
            d_comp_letter.DefaultValue = tmCompany.CompanyLetter;
            this.f_comp_letter = new rrDataObjectField(d_comp_letter, this);
            base.Fields.Add(this.f_comp_letter);
            this.f_created = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("created"), this);
            base.Fields.Add(this.f_created);
            this.f_lk_comps_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("lk_comps_id"), this);
            // lk_comps_id is tied to the parent's lk_id only when a parent exists; without one the
            // field stays independent.
            if (base.parentObject != null)
            {
                this.f_lk_comps_id.SetAsSlave(base.parentObject.Fields["lk_id"]);
            }
            base.Fields.Add(this.f_lk_comps_id);
            this.f_visit_date = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("visit_date"), this);
            base.Fields.Add(this.f_visit_date);

            this.f_lk_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("lk_id"), this);
            base.Fields.Add(this.f_lk_id);
            this.f_updated = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("updated"), this);
            base.Fields.Add(this.f_updated);
            this.f_deleted = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("deleted"), this);
            base.Fields.Add(this.f_deleted);

            // Base setup runs only once all nine fields are in the list.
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
        public rrDataObjectField f_Created
        {
            get { return this.f_created; }
        }
        public rrDataObjectField f_LkCompsId
        {
            get { return this.f_lk_comps_id; }
        }
        public rrDataObjectField f_VisitDate
        {
            get { return this.f_visit_date; }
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

        #endregion // CheckUpdated

        #region DbCommit

        /// <summary>
        /// updated is set to true only when all four conditions hold: CheckUpdated is on, the
        /// object is dirty, its state is Update and deleted is false. A new row, or one flagged
        /// deleted, commits without it.
        /// </summary>
        public override bool DbCommit()
        {
            if (this.CheckUpdated)
            {
                if (this.IsDirty && base.State == rrDataObjectState.Update && this.f_Deleted.ValueIsFalse)
                    this.f_Updated.Value = true;
            }

            return base.DbCommit();
        }

        #endregion // DbCommit


        #region Validate

        public override bool Validate(out string msg)
        {
            msg = string.Empty;
            bool ret = true;
            string errmsg = string.Empty;



            // ret takes the base result, and a failed date check then forces it to false. The date
            // text is appended after a newline when the base already gave a message: base message
            // "A" plus a past date yields "A", a newline, then the date text.
            ret = base.Validate(out msg);

            if (!ValidateVisitDate(out errmsg))
            {
                ret = false;
                if (msg != string.Empty) msg += Environment.NewLine;
                msg += errmsg;
            }

            return ret;
        }

        public bool CheckVisitDate
        {
            set { this.check_visit_date = value; }
            get { return this.check_visit_date; }
        }

        /// <summary>
        /// Compares calendar dates only, so any time today passes: a visit at 08:00 today checked
        /// at 17:00 is valid, one dated yesterday is not.
        /// </summary>
        bool ValidateVisitDate(out string msg)
        {
            msg = string.Empty;
            if (!CheckVisitDate) return true;

            DateTime dt = this.f_VisitDate.ToDateTime();
            if (dt.Date < DateTime.Now.Date)
            {
                msg = Language.GetText("visit.dateinpast", "Visit date cannot be in the past!");
                return false;
            }
            
            return true;
        }
        #endregion

        protected override rrDbFilterCollection ConstructDbFilters()
        {
            rrDbFilterCollection ret = new rrDbFilterCollection(this.sqlCon);
            // Reads the parent's lk_id directly, so this filter needs a parent object to be set.
            ret.Add("lk_comps_id", parentObject.Fields["lk_id"].Value, tbName);
            
            return ret;
        }

        /// <summary>
        /// Leaves the filters untouched and skips the base check when there are none, or when any
        /// filter already targets this object's table.
        /// </summary>
        protected override void CheckDbFilters()
        {
            if (dbFilters == null) return;
            int test = 0;
            foreach (rrDbFilter db in dbFilters)
            {
                if (db.TableName == this.DbTableName)
                    return;

                if (db.TableName == "wtd_visitors_comps")
                    test++;
            }
            // If at least one filter targets wtd_visitors_comps, the lk_id filter value is copied
            // into an lk_comps_id filter on this table. A wtd_visitors_comps load filtered by
            // lk_id = 5 then also limits visits to lk_comps_id = 5.
            if (test > 0)
            {
                rrDbFilter df = dbFilters.GetDbFilter("lk_id");

                // Added only when the filters include lk_id alongside a wtd_visitors_comps
                // filter.
                if (df != null)
                    dbFilters.Add("lk_comps_id", df.Value, this.DbTableName);
            }
            

            base.CheckDbFilters();
        }
    }
}
