/*
 * Maps one row of the member_type_lnk table to a data object with seven fields. The constructors
 * only pass the table name, connection, optional transaction connection, filters and read-only
 * flag on to rrDataObject. SetupFields then builds each field from the table's column setup,
 * giving service_type the default service type from tmSettings, and read-only accessors hand those
 * fields out.
 */
using System;
using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using TM.Settings;

namespace TM.Objects
{
    public class rrDataObjectMemberTypeLink : rrDataObject
    {
        private const string tbName = "member_type_lnk";

        private rrDataObjectField f_lk_lnk_id;
        private rrDataObjectField f_lnk_id;
        private rrDataObjectField f_service_type;
        private rrDataObjectField f_type_code;
        private rrDataObjectField f_lk_mem_code;
        private rrDataObjectField f_last_update;
        private rrDataObjectField f_updated;

        public rrDataObjectMemberTypeLink(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly)
        {
        }

        public rrDataObjectMemberTypeLink(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans)
        {

        }

        public rrDataObjectMemberTypeLink(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {

        }

        public override void SetupFields()
        {
            Flags FlagsValues = new Flags(this.SqlCon);

            // Set before any field is built, so it is already in force while the fields below are
            // created.
            this.DisplayNewAutoIncrement = false;

            f_lk_lnk_id = InitialiseField("lk_lnk_id");
            f_lnk_id = InitialiseField("lnk_id");

            // service_type is built by hand rather than through InitialiseField because its column
            // details need a default value set first; the field is then added to Fields
            // explicitly.
            RRColumnDetails kcDetails = this.DbSetup.GetRRColumnSetup("service_type");
            kcDetails.DefaultValue = tmSettings.DefaultServiceType;
            f_service_type = new rrDataObjectField(kcDetails, this);
            Fields.Add(f_service_type);

            f_type_code = InitialiseField("type_code");
            f_lk_mem_code = InitialiseField("lk_mem_code");
            f_last_update = InitialiseField("last_update");
            f_updated = InitialiseField("updated");

            // The base setup is called last, once all seven fields of this class are assigned.
            base.SetupFields();
        }
        #region Field Accessors

        /// <summary>
        /// Each accessor returns null until SetupFields has run, since the backing fields are
        /// assigned only there.
        /// </summary>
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
        #endregion
    }
}
