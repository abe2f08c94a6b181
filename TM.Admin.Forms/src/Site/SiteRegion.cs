/*
 * Lists the current company's site regions, ordered by name, and opens SiteRegionForm to add, view
 * or edit one, with "Admin_RegionSite" and "fName" passed to the base.
 */
using System.Windows.Forms;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.Controls.Forms;
using TM.Objects;
using TM.Settings;

namespace TM.Admin.Forms.Site
{
    public class SiteRegion : clsFormObject
    {
        public SiteRegion(SqlConnection sqlCon, Form mainForm)
            : base(sqlCon, mainForm, "Admin_RegionSite", "fName")
        {

            arrFields.Add("fName");

            // The ORDER BY clause is part of the filter text itself and follows the company
            // condition.
            base.SearchFilter = "fCompanyCode = " + SqlFunc.SqlValue(tmCompany.CompanyCode) + " ORDER BY fName";

        }

        public override frmAddEditObject_base NewForm()
        {
            // No filters and not read-only, giving a blank, editable form.
            return new SiteRegionForm(sqlCon, mainForm, null, false);
        }

        public override frmAddEditObject_base NewForm(rrDbFilterCollection dbFilters, bool ReadOnly)
        {
            return new SiteRegionForm(sqlCon, mainForm, dbFilters, ReadOnly);
        }

        public override frmAddEditObject_base NewForm(rrDataObject rrdObject)
        {
            // The cast throws InvalidCastException if the object is not an rrDataObjectSiteRegion.
            return new SiteRegionForm(sqlCon, mainForm, (rrDataObjectSiteRegion)rrdObject);
        }
    }
}
