/*
 * Maps one row of the wtd_visitors_log table as a standalone data object rather than as a child of
 * a master. Each row links to a visit company through lk_comps_id and to a person through
 * lk_people_id, and carries a timestamp and a description. The constructors mirror the visit
 * master's: one takes filters and a read-only flag, one a transaction connection, and one both. No
 * commit or validation rules are added here, so those come from the base class.
 */
using VelvoVex.SQL;
using VelvoVex.Data;
using TM.Settings;
using VelvoVex.SQL.Data;

namespace TM.Objects.Visitors
{
    public class rrDataObjectVisitorLog : rrDataObject
    {
        private const string tbName = "wtd_visitors_log";

        private rrDataObjectField f_id;
        private rrDataObjectField f_online_code;
        private rrDataObjectField f_comp_letter;
        private rrDataObjectField f_lk_comps_id;
        private rrDataObjectField f_lk_people_id;
        private rrDataObjectField f_at_date_time;
        private rrDataObjectField f_descript;
        private rrDataObjectField f_lk_id;

        public rrDataObjectVisitorLog(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly) { }

        public rrDataObjectVisitorLog(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans) { }

        public rrDataObjectVisitorLog(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly) { }

        public override void SetupFields()
        {
            // Set before any field is built, matching the visit child.
            base.DisplayNewAutoIncrement = false;
            this.f_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("id"), this);
            base.Fields.Add(this.f_id);

            // The column default is set before the field is created, so the field gets the current
            // company code as its default. comp_letter below does the same with the company
            // letter.
            RRColumnDetails d_online_code = (RRColumnDetails)base.DbSetup.GetRRColumnSetup("online_code");
            d_online_code.DefaultValue = tmCompany.CompanyCode;
            this.f_online_code = new rrDataObjectField(d_online_code, this);
            base.Fields.Add(this.f_online_code);

            RRColumnDetails d_comp_letter = (RRColumnDetails)base.DbSetup.GetRRColumnSetup("comp_letter");
            d_comp_letter.DefaultValue = tmCompany.CompanyLetter;
            this.f_comp_letter = new rrDataObjectField(d_comp_letter, this);
            base.Fields.Add(this.f_comp_letter);
            // Unlike in the visit child, lk_comps_id and lk_people_id are not tied to any parent
            // field, so callers must fill both links themselves.
            this.f_lk_comps_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("lk_comps_id"), this);
            base.Fields.Add(this.f_lk_comps_id);
            this.f_lk_people_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("lk_people_id"), this);
            base.Fields.Add(this.f_lk_people_id);
            this.f_at_date_time = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("at_date_time"), this);
            base.Fields.Add(this.f_at_date_time);
            this.f_descript = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("descript"), this);
            base.Fields.Add(this.f_descript);
            this.f_lk_id = new rrDataObjectField(base.DbSetup.GetRRColumnSetup("lk_id"), this);
            base.Fields.Add(this.f_lk_id);

            // Base setup runs only once all eight fields are added.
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
        public rrDataObjectField f_LkPeopleId
        {
            get { return this.f_lk_people_id; }
        }
        public rrDataObjectField f_AtDateTime
        {
            get { return this.f_at_date_time; }
        }
        /// <summary>
        /// Exposes the descript column under the name Description.
        /// </summary>
        public rrDataObjectField f_Description
        {
            get { return this.f_descript; }
        }
        public rrDataObjectField f_LkID
        {
            get { return this.f_lk_id; }
        }

        #endregion // Fields
    }
}
