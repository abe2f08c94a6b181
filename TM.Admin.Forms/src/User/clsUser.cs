/*
 * Supplies the user list behind a search screen and opens user edit forms from it. The constructor
 * sets the searched columns, the join to the membership table and a filter. Each NewForm overload
 * creates a frmUser and passes it the synchroniser status held since construction.
 */
using System.Windows.Forms;
using VelvoVex.Controls.Forms;
using VelvoVex.Data;
using VelvoVex.SQL;
using TM.Objects;
using TM.Settings;
using TM.Synchroniser;

namespace TM.Admin.Forms.User
{
	/// <summary>
	/// Maintains the User form.
	/// </summary>

	public class clsUser : clsFormObject
	{
    #region Private Members

    private SynchroniserStatus m_syncState;

    #endregion


    #region Constructors

    public clsUser(SqlConnection sqlCon, Form mainForm, SynchroniserStatus syncState)
        : base(sqlCon, mainForm, "User", "short_name")
    {
      m_syncState = syncState;
      arrFields.Add("firstname");
      arrFields.Add("short_name");

      SearchJoin = "LEFT JOIN tmpMembership ";
      // The join condition follows the joined table, so the join text reads "LEFT JOIN
      // tmpMembership USING (CompanyCode)".
      SearchJoin += "USING (CompanyCode)";

      // Lists only users of the current company that are not deleted and whose membership row has
      // a positive syncVersion. A NULL DelFlag counts as not deleted.
      SearchFilter = "usrUser.CompanyCode = " + SqlFunc.SqlValue(tmCompany.CompanyCode); 
      SearchFilter += " AND (usrUser.DelFlag = 0 OR usrUser.DelFlag IS NULL) ";
      SearchFilter += " AND tmpMembership.syncVersion > 0";
    }

    #endregion

    public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm()
    {
      return new frmUser(sqlCon, mainForm, null, false, m_syncState);
    }

    public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm(VelvoVex.Data.rrDbFilterCollection dbFilters, bool ReadOnly)
    {
      return new frmUser(sqlCon, mainForm, dbFilters, ReadOnly, m_syncState);
    }

    public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm(VelvoVex.Data.rrDataObject rrdObject)
    {
      // The cast throws InvalidCastException if the object is not a rrDataObjectUser.
      return new frmUser(sqlCon, mainForm, (rrDataObjectUser)rrdObject, m_syncState);
    }
	}
}
