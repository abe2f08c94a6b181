/*
 * Registers site records with the shared form-object base and builds SiteForm editors for them.
 * The constructor lists the site table and four related tables and sets a company search filter.
 * Each NewForm overload forwards the stored connection and main form to a SiteForm constructor.
 */
using System.ComponentModel;

using System.Windows.Forms;
using VelvoVex.Controls.Forms;
using VelvoVex.Data;
using VelvoVex.SQL;


using VelvoVex;
using VelvoVex.Controls;

using TM.Objects;

namespace TM.Admin.Forms.Site
{
	/// <summary>
	/// Summary description for frmSite.
	/// </summary>
	public class Site : VelvoVex.Controls.Forms.clsFormObject
	{

		public Site(
			VelvoVex.SQL.SqlConnection sqlCon,
			Form mainForm
			) : base(
			sqlCon,
			mainForm,
			"Sites",
			"tSites")
		{
			arrFields.Add("tSites");
			arrFields.Add("tSiteArea");
			arrFields.Add("tMeasurementSite");
			arrFields.Add("tRawMatQtySite");
			// The filter set next joins the company code without quotes, so a code of 7 gives
			// "compCode = 7 " with a trailing space.
			arrFields.Add("tRawMatQtyConsignment");

			// Filter
			this.SearchFilter = "compCode = " + TM.Settings.tmCompany.CompanyCode + " ";

		}

		public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm()
		{
			return new SiteForm(
				this.sqlCon,
				this.mainForm,
				null,
				false);
		}
		
		public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm(
			VelvoVex.Data.rrDbFilterCollection dbFilters,
			bool ReadOnly)
		{
			return new SiteForm(
				this.sqlCon,
				this.mainForm,
				dbFilters,
				ReadOnly);
		}
	
		public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm(
			VelvoVex.Data.rrDataObject rrdObject)
		{
			// If rrdObject is not an rrDataObjectSite, this cast throws InvalidCastException.
			return new SiteForm(
				this.sqlCon,
				this.mainForm,
				(TM.Objects.rrDataObjectSite) rrdObject);
		}

	}
}
