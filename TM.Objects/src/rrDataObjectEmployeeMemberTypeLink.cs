/*
 * Binds a member type link child to table member_type_lnk_worker, passing the given parent object
 * through to its base.
 */
using VelvoVex.Data;

namespace TM.Objects
{
	public class rrDataObjectEmployeeMemberTypeLink : rrDataObjectMemberTypeLinkChild
	{
		private const string tbName = "member_type_lnk_worker";
		
		public rrDataObjectEmployeeMemberTypeLink( VelvoVex.Data.rrDataObject ParentObject)
			: base( rrDataObjectEmployeeMemberTypeLink.tbName, // Name of this table
			      ParentObject)
		{
		}
	}
}
