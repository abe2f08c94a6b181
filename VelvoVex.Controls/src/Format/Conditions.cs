using System.Windows.Forms;
using VelvoVex;


namespace VelvoVex.Controls.Format
{
	/// <summary>
	/// Summary description for rrvalidate.
	/// </summary>
	public enum Conditions{Equals, GreaterThan, LessThan, GreaterThanOrEqualTo, LessThanOrEqualTo}
}
