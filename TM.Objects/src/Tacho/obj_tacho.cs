/*
 * Maps two tables, tg_card and tg_card_comp, onto row objects built on the rrDataObject base. Each
 * constructor passes the table name, the plain connection and, where given, a transaction
 * connection to the base. SetupFields creates one field for each column name and then calls
 * base.SetupFields. Callers such as the card issue manager set values through the field properties
 * and then call DbCommit. The company link row differs in two ways: its company code defaults to
 * the current company, and its commit can flag changed rows as updated.
 */
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.SQL.Data;

namespace TM.Objects.Tacho
{
    /// <summary>
    /// Row object for tg_card. The column name constants must match the table.
    /// </summary>
    public class rrDataObjectTachoCard : rrDataObject
    {
        #region declaration
        /// <summary>
        /// The column name constants below are passed to InitialiseField, so each must match a
        /// column of this table exactly.
        /// </summary>
        protected const string tbName = "tg_card";
        const string sCardNo = "card_no";
        const string sCType = "ctype";
        const string sCreated = "created";
        const string sLastUpdate = "last_update";
        const string sOldCardNo = "old_card_no";

        rrDataObjectField f_card_no;
        rrDataObjectField f_ctype;
        rrDataObjectField f_created;
        rrDataObjectField f_last_update;
        rrDataObjectField f_old_card_no;
        #endregion

        #region constructor
        /// <summary>
        /// The card manager uses this overload with null filters and ReadOnly false when it has no
        /// transaction.
        /// </summary>
        public rrDataObjectTachoCard(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly)
        { }
        /// <summary>
        /// Used when a transaction connection is supplied, so the write joins that transaction.
        /// </summary>
        public rrDataObjectTachoCard(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans)
        { }
        public rrDataObjectTachoCard(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        { }
        #endregion

        #region methods
        public override void SetupFields()
        {
            // The fields must be created before base.SetupFields runs.
            DisplayNewAutoIncrement = false;
            f_card_no = InitialiseField(sCardNo);
            f_ctype = InitialiseField(sCType);
            f_created = InitialiseField(sCreated);
            f_last_update = InitialiseField(sLastUpdate);
            f_old_card_no = InitialiseField(sOldCardNo);
            base.SetupFields();
        }
        #endregion

        #region property
        /// <summary>
        /// addTachoCard sets only the card number and type before committing, and leaves the other
        /// fields unset.
        /// </summary>
        public rrDataObjectField fCardNumber { get { return f_card_no; } }
        public rrDataObjectField fCardType { get { return f_ctype; } }
        public rrDataObjectField fCreated { get { return f_created; } }
        public rrDataObjectField fLastUpdate { get { return f_last_update; } }
        /// <summary>
        /// MergeCardIssue writes old_card_no with a direct UPDATE statement rather than through
        /// this object.
        /// </summary>
        public rrDataObjectField fOldCardNo { get { return f_old_card_no; } }
        #endregion
    }

    /// <summary>
    /// Row object for tg_card_comp, which links a card to a company and to a member or vehicle.
    /// </summary>
    public class rrDataObjectTachoCardComp : rrDataObject
    {
        #region declaration
        private const string tbName = "tg_card_comp";
        const string sCardNo = "card_no";
        const string sCompCode = "comp_code";
        const string sVehCode = "veh_code";
        const string sLkMemCode = "lk_mem_code";
        const string sCreated = "created";
        const string sLastUpdate = "last_update";
        const string sNewRec = "new_rec";
        const string sUpdated = "updated";

        rrDataObjectField f_card_no;
        rrDataObjectField f_comp_code;
        rrDataObjectField f_veh_code;
        rrDataObjectField f_lk_mem_code;
        rrDataObjectField f_created;
        rrDataObjectField f_last_update;
        rrDataObjectField f_new_rec;
        rrDataObjectField f_updated;
        /// <summary>
        /// Defaults to true, so DbCommit flags updated rows unless a caller turns this off first.
        /// </summary>
        private bool check_updated = true;
        #endregion

        #region constructor
        public rrDataObjectTachoCardComp(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly)
        { }
        public rrDataObjectTachoCardComp(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans)
        { }
        public rrDataObjectTachoCardComp(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        { }
        #endregion

        #region methods
        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;
            f_card_no = InitialiseField(sCardNo);
            RRColumnDetails setup;
            // New rows default to the current company, so callers may leave the company code
            // unset.
            setup = DbSetup.GetRRColumnSetup(sCompCode);
            // The default is read from the session's company when SetupFields runs, not when the
            // row is committed.
            setup.DefaultValue = Settings.tmCompany.CompanyCode;
            f_comp_code = InitialiseField(setup);
            f_veh_code = InitialiseField(sVehCode);
            f_lk_mem_code = InitialiseField(sLkMemCode);
            f_created = InitialiseField(sCreated);
            f_last_update = InitialiseField(sLastUpdate);
            f_new_rec = InitialiseField(sNewRec);
            f_updated = InitialiseField(sUpdated);
            base.SetupFields();
        }
        /// <summary>
        /// The flag is set on the field before base.DbCommit runs, so it is saved with the rest of
        /// the changed row.
        /// </summary>
        public override bool DbCommit()
        {
            // Only changed existing rows are flagged as updated. New rows and unchanged rows are
            // not flagged. Setting CheckUpdated to false skips the flag.
            if ((CheckUpdated == true) && (IsDirty) && (State == rrDataObjectState.Update))
            {
                fUpdated.Value = true;
            }
            return base.DbCommit();
        }
        #endregion

        #region property
        public rrDataObjectField fCardNumber { get { return f_card_no; } }
        /// <summary>
        /// addTachoCard still sets this field explicitly, so the default matters only to callers
        /// that leave it unset.
        /// </summary>
        public rrDataObjectField fCompanyCode { get { return f_comp_code; } }
        public rrDataObjectField fVehicleCode { get { return f_veh_code; } }
        public rrDataObjectField fLkMemberCode { get { return f_lk_mem_code; } }
        public rrDataObjectField fCreated { get { return f_created; } }
        public rrDataObjectField fLastUpdate { get { return f_last_update; } }
        public rrDataObjectField fNewRec { get { return f_new_rec; } }
        public rrDataObjectField fUpdated { get { return f_updated; } }
        /// <summary>
        /// CheckUpdated is read only inside DbCommit, so it must be changed before the commit to
        /// have any effect.
        /// </summary>
        public bool CheckUpdated { get { return check_updated; } set { check_updated = value; } }
        #endregion
    }
}
