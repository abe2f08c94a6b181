/*
 * Declares two placements for the time part, right or bottom, and a time event delegate with the
 * standard sender and arguments.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using VelvoVex.Controls.LookupCtrl;


namespace VelvoVex.Controls.DateTimeCtrl
{
	/// <summary>
	/// Summary description for DateTime.
	/// </summary>
	
	public enum TimePositions{Right, Bottom}
	public delegate void rrTimeEventHandler(object sender, EventArgs e);
}
