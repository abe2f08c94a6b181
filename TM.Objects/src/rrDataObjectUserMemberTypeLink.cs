/*
 * Member-type link child bound to the member_type_lnk_user table, with all field setup and commit
 * behaviour inherited from rrDataObjectMemberTypeLinkChild.
 */
using VelvoVex.Data;

namespace TM.Objects
{
    public class rrDataObjectUserMemberTypeLink : rrDataObjectMemberTypeLinkChild
    {
        private const string tbName = "member_type_lnk_user";

        public rrDataObjectUserMemberTypeLink(rrDataObject ParentObject)
            : base(tbName, ParentObject)
        {

        }
    }
}
