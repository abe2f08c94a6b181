/*
 * Registers market sector records with the shared form-object base and builds MarketSectorForm
 * editors for them. The constructor names one table and a company search filter. Each NewForm
 * overload passes the stored connection and main form to a matching MarketSectorForm constructor.
 */
using System.ComponentModel;

using System.Windows.Forms;
using VelvoVex.Controls.Forms;
using VelvoVex.Data;
using VelvoVex.SQL;


using VelvoVex;
using VelvoVex.Controls;
using TM.Objects;



namespace TM.Admin.Forms
{
	/// <summary>
	/// Summary description for frmMarketSector.
	/// </summary>
	public class MarketSector : VelvoVex.Controls.Forms.clsFormObject
	{

		public MarketSector(
			VelvoVex.SQL.SqlConnection sqlCon,
			Form mainForm
			) : base(
			sqlCon,
			mainForm,
			"MarketSector",
			"tMarketSector")
		{
			arrFields.Add("tMarketSector");

			// Filter
			this.SearchFilter = "compCode = " + TM.Settings.tmCompany.CompanyCode + " ";

		}

		public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm()
		{
			// The null filters reach the new rrDataObjectMarketSector, and read-only stays false.
			return new MarketSectorForm(
				this.sqlCon,
				this.mainForm,
				null,
				false);
		}
		
		public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm(
			VelvoVex.Data.rrDbFilterCollection dbFilters,
			bool ReadOnly)
		{
			return new MarketSectorForm(
				this.sqlCon,
				this.mainForm,
				dbFilters,
				ReadOnly);
		}
	
		public override VelvoVex.Controls.Forms.frmAddEditObject_base NewForm(
			VelvoVex.Data.rrDataObject rrdObject)
		{
			// If rrdObject is not an rrDataObjectMarketSector, this cast throws
			// InvalidCastException.
			return new MarketSectorForm(
				this.sqlCon,
				this.mainForm,
				(TM.Objects.rrDataObjectMarketSector) rrdObject);
		}

	}
}
