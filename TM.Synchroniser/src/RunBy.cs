/*
 * Names what started a synchroniser run, numbered from Manually as zero.
 */
namespace TM.Synchroniser
{
	public enum RunBy
	{
		Manually = 0,
		Scheduler,
		SignIn,
		Setup,
		AddUser
	}
}
