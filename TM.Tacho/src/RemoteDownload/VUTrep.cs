/*
 * Byte-sized report codes 1 to 6; a zero value matches no member.
 */
namespace TM.Tacho.RemoteDownload
{
    public enum VUTrep : byte
	{
		Overview = 1,
		Activities = 2,
		EventsFaults = 3,
		Speed = 4,
		TechnicalData = 5,
		card = 6
	};
}
