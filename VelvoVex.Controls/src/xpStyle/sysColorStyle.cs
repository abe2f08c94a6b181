/*
 * A class whose only member is an empty constructor; it holds no state.
 */
using System.Windows.Forms;

namespace VelvoVex.Controls.xpStyle
{
	public class sysColorStyle
	{
		public sysColorStyle()
		{
		}


	}
}
