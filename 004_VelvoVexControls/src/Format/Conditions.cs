using System.Windows.Forms;
using VelvoVex;
using VelvoVex.Data;


namespace VelvoVex.Controls.Format
{
	/// <summary>
	/// Summary description for rrvalidate.
	/// </summary>
	public enum Conditions{Equals, GreaterThan, LessThan, GreaterThanOrEqualTo, LessThanOrEqualTo}
}
