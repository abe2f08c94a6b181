using System;
using System.Windows.Forms;

using VelvoVex.Controls;
using VelvoVex.Controls.DataGridCtrl;
using VelvoVex.Controls.TextCtrl;

using VelvoVex.SQL;

namespace VelvoVex.Data
{
	/// <summary>
	/// Summary description for ChildType.
	/// </summary>
	public enum ChildType
	{
		/// <summary>
		/// The values are explicit. Object is 0, so an unset field of this type reads as Object.
		/// </summary>
		Object=0,
		Collection=1
	}
}
