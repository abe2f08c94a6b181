/*
 * Two progress modes: Setup is zero, and Synchroniser follows as one.
 */
using System.Windows.Forms;

namespace TM.Synchroniser
{
	public enum SyncProgressOptions
	{
		Setup = 0,
		Synchroniser,
	}
}
