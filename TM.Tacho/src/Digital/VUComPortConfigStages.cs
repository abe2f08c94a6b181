/*
 * Names four configuration stages; the default zero value is Failed.
 */
namespace TM.Tacho.Digital
{
	public enum VUComPortConfigStages
	{
		Failed,
		RemoveCable,
		ConnectCable,
		Confirm
	}
}
