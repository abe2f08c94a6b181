using System;
using System.Windows.Forms;


namespace VelvoVex.Controls.DateTimeCtrl
{
	/// <summary>
	/// Summary description for DateTimeFuncs.
	/// </summary>

	public delegate void SelectedDateEventHandler(object sender, EventArgs e);
	/// <summary>
	/// Uses the same signature as SelectedDateEventHandler.
	/// </summary>
	public delegate void rrDateEventHandler(object sender, EventArgs e);

}
