/*
 * Represents a user as a member stored in member_user, with a login child and a member-type link
 * child attached. InitializeChildObjects creates both children and adds them to Children before
 * the base initialisation runs. CanDeleteUser checks whether the account may be deleted, and
 * DbCommit clears CheckUpdated for deleted users before committing.
 */
using VelvoVex;
using VelvoVex.SQL.Data;
using VelvoVex.Data;
using TM.Settings;
using VelvoVex.SQL;

namespace TM.Objects
{
    public class rrDataObjectUser : rrDataObjectMember
    {
        private const string tbName = "member_user";

        private rrDataObjectUserLogin login;
        private rrDataObjectUserMemberTypeLink membertypelink;

        public rrDataObjectUser(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, dbfilters, ReadOnly)
        {
        }

        public rrDataObjectUser(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans)
        {
        }

        public rrDataObjectUser(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(tbName, sqlCon, sqlTrans, dbfilters, ReadOnly)
        {
        }

        public rrDataObjectUserLogin Login
        {
            get { return login; }
        }

        public rrDataObjectUserMemberTypeLink MemberTypeLink
        {
            get { return membertypelink; }
        }

        protected override void InitializeChildObjects()
        {
            // Both children take this user as parent, so their filters use its lk_mem_code. They
            // are added to Children before base.InitializeChildObjects is called.
            login = new rrDataObjectUserLogin(this);
            Children.Add(login);
            membertypelink = new rrDataObjectUserMemberTypeLink(this);
            Children.Add(membertypelink);
            base.InitializeChildObjects();
        }

        /// <summary>
        /// The checks run in order, and the first failure returns false with a localised message in
        /// msg; msg stays empty when the result is true. Example: a user already deleted gets
        /// "Already set to deleted" even if it is also the current user. Login must already be set,
        /// since the login code is read from it.
        /// </summary>
        public bool CanDeleteUser(out string msg)
        {
            msg = string.Empty;
            if (fDeleted.ValueIsTrue)
            {
                msg = Language.GetText("usr_already_del", "Already set to deleted");
                return false;
            }
            if (Login.fLoginCode.ToString() == tmCompany.CompanyCode)
            {
                msg = Language.GetText("usr_sys_cant_del", "Cannot delete system user account");
                return false;
            }
            if (Login.fLoginCode.ToString() == ClientSettings.UserName)
            {
                msg = Language.GetText("usr_cant_del_cur", "Cannot delete current users account");
                return false;
            }
            return true;
        }

        public override bool DbCommit()
        {
            // Only deleted users clear CheckUpdated here, and this method never sets it back to
            // true.
            if (fDeleted.ValueIsTrue)
            {
                CheckUpdated = false;
            }
            return base.DbCommit();
        }
    }
}
