/*
 * Declares how many clicks open a row, with values equal to the click counts, and a grid event
 * that carries a row number.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using VelvoVex.SQL;

namespace VelvoVex.Controls.DataGridCtrl
{
	/// <summary>
	/// Summary description for DataGridFuncs.
	/// </summary>
	
	public enum RowOpenClicks{Single=1, Double=2}
		
	public delegate void rrDataGridEventHandler (object sender, EventArgs e, int Row);

}
