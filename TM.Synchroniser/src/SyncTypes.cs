/*
 * Kinds of sync run, numbered from All as zero through Tacho.
 */
using System.Windows.Forms;

namespace TM.Synchroniser
{
	public enum SyncTypes
	{
		All = 0,
		Setup,
		SignIn,
		TimeSheetCommands,
		Users,
		Tacho
	}
}
