/*
 * Activity kinds 0 to 3 in declared order; Unknown is 255.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public enum ActivityTypeCode : int
	{
		Rest = 0,
		Availability,
		Work,
		Driving,
		Unknown = 255
	}
}
