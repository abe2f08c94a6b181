/*
 * Provides the list-side object for department records and creates frmDepartment edit forms. The
 * constructor limits the search filter to the current company or company key 0 and leaves out rows
 * with Dept_State 2. Each NewForm overload passes the shared connection and main form into the
 * matching frmDepartment constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.Forms;

using TM.Objects.Department;
using TM.Settings;

namespace TM.Admin.Forms.Department
{
    /// <summary>
    /// Summary description for clsDepartment.
    /// </summary>
    public class clsDepartment : clsFormObject
    {
        public clsDepartment(SqlConnection sqlCon, Form mainForm)
            : base(sqlCon, mainForm, "Department", "Dept_Name")
        {
            arrFields.Add("Dept_Name");
            this.SearchFilter = "(Dept_CpyKey = " + tmCompany.CompanyCode + " OR Dept_CpyKey = 0)";
            // This test is appended after the grouped company test, so with code 5 the filter
            // reads (Dept_CpyKey = 5 OR Dept_CpyKey = 0) AND (Dept_State <> 2), and the state test
            // applies to both company branches.
            this.SearchFilter += " AND (Dept_State <> 2)";
        }

        public override frmAddEditObject_base NewForm()
        {
            frmDepartment frmDepartmentForm = new frmDepartment(this.sqlCon, this.mainForm, (rrDbFilterCollection)null, false);
            return frmDepartmentForm;
        }

        public override frmAddEditObject_base NewForm(rrDbFilterCollection dbFilters, bool ReadOnly)
        {
            frmDepartment frmDepartmentForm = new frmDepartment(this.sqlCon, this.mainForm, dbFilters, ReadOnly);
            return frmDepartmentForm;
        }

        public override frmAddEditObject_base NewForm(rrDataObject rrdObject)
        {
            frmDepartment frmDepartmentForm = new frmDepartment(this.sqlCon, this.mainForm, (rrDataObjectDepartment)rrdObject);
            return frmDepartmentForm;
        }
    }
}
