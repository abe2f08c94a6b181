/*
 * Registers site area records with the shared form-object base and builds SiteAreaForm editors for
 * them. The constructor names one table and the same company search filter that Site uses. Each
 * NewForm overload forwards the stored connection and main form to a SiteAreaForm constructor.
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
	/// Summary description for frmSiteArea.
	/// </summary>
	public class SiteArea : VelvoVex.Controls.Forms.clsFormObject
	{

		public SiteArea(
			VelvoVex.SQL.SqlConnection sqlCon,
			Form mainForm
			) : base(
			sqlCon,
			mainForm,
			"Site Area",
			"tSiteArea")
		{
			arrFields.Add("tSiteArea");

			// Filter
			this.SearchFilter = "compCode = " + TM.Settings.tmCompany.CompanyCode + " ";

		}

		public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm()
		{
			// Passes no filters and read-only false.
			return new SiteAreaForm(
				this.sqlCon,
				this.mainForm,
				null,
				false);
		}
		
		public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm(
			VelvoVex.Data.rrDbFilterCollection dbFilters,
			bool ReadOnly)
		{
			return new SiteAreaForm(
				this.sqlCon,
				this.mainForm,
				dbFilters,
				ReadOnly);
		}
	
		public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm(
			VelvoVex.Data.rrDataObject rrdObject)
		{
			// If rrdObject is not an rrDataObjectSiteArea, this cast throws InvalidCastException.
			return new SiteAreaForm(
				this.sqlCon,
				this.mainForm,
				(TM.Objects.rrDataObjectSiteArea) rrdObject);
		}

	}
}
