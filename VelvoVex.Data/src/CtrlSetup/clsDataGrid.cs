/*
 * Builds one DataGridTableStyle for a table from its column objects, skipping columns flagged
 * frmCtrl_shared, and installs it on the grid, clearing the existing styles first when an unnamed
 * or same-named style is already there.
 */
using System;

using System.Windows.Forms;

using VelvoVex.Controls.DataGridCtrl;

namespace VelvoVex.Data.CtrlSetup
{
	/// <summary>
	/// Summary description for clsDataGrid.
	/// </summary>
	public class clsDataGrid
	{
		public static bool SetupColumnStyles(rrDataGrid grid, System.Data.DataTable table)
		{
			// setup the column widths
			if (grid == null)
			{
				return false;	// Control was empty
			}
			try
			{
				DataGridTableStyle dgts = new System.Windows.Forms.DataGridTableStyle();
				dgts.MappingName = table.TableName;
				dgts.RowHeadersVisible = false;
				// Each column is cast to clsRRColumn, so a table holding plain DataColumns throws
				// here and the error is rewrapped below with the grid name.
				foreach (clsRRColumn col in table.Columns)
				{
					if (!col.frmCtrl_shared)
					{
						dgts.GridColumnStyles.Add(col.GetDatagridColumnStyle(grid));
					}
				}
				if (grid.TableStyles.Contains("") || grid.TableStyles.Contains(table.TableName))
				{
					grid.TableStyles.Clear();

				}
				grid.TableStyles.Add(dgts);
				return true;
			}
			catch (Exception e)
			{
				throw new System.Exception(grid.Name + " : Error setting Datagrid column style : " + e.Message,e);
			}
		}
	}
}
