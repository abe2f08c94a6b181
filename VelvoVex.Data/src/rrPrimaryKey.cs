/*
 * Bundles a primary key's column details with its display control, label and a shared-control
 * flag.
 */
using System.Windows.Forms;

using VelvoVex.Controls;
using VelvoVex.SQL.Data;

namespace VelvoVex.Data
{
	/// <summary>
	/// Summary description for rrPrimaryKey.
	/// </summary>
	public struct rrPrimaryKey
	{
		public RRColumnDetails PK_details;
		public rrControl PK_ctrl;
		public Label PK_label;
		public bool PK_ctrl_Shared;
	}
}
