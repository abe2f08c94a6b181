/*
 * Lets the shared form framework list and open visits: the base class gets the Visits table and
 * the Description column, the search filter keeps only the current company's undeleted visits, and
 * each NewForm overload builds a frmVisit.
 */
using System;
using System.Windows.Forms;

using VelvoVex.Controls.Forms;
using VelvoVex.Data;
using VelvoVex.SQL;

using TM.Settings;

namespace TM.Admin.Forms.Visitors
{
    public class clsVisit : clsFormObject
    {
        public clsVisit(SqlConnection sqlCon, Form mainForm)
            : base(sqlCon, mainForm, "Visits", "Description")
        {
            arrFields.Add("Description");

            // Single quotes are doubled so the company code stays inside the SQL string literal.
            this.SearchFilter = "([CompanyCode] = '" + (tmCompany.CompanyCode ?? String.Empty).Replace("'", "''") + "') And ";

            this.SearchFilter += "([Deleted] <> 1)";
        }

        public override frmAddEditObject_base NewForm()
        {
            return new frmVisit((SqlConnection)sqlCon, mainForm, null, false);
        }

        public override frmAddEditObject_base NewForm(rrDbFilterCollection dbFilters, bool ReadOnly)
        {
            return new frmVisit((SqlConnection)sqlCon, mainForm, dbFilters, ReadOnly);
        }

        public override frmAddEditObject_base NewForm(rrDataObject rrdObject)
        {
            return new frmVisit((SqlConnection)sqlCon, mainForm, (Objects.Visitors.rrDataObjectVisitMaster)rrdObject);
        }
    }
}
