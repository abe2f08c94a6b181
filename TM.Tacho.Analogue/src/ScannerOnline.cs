/*
 * Scanner availability: unknown (-1), offline (0) or online (1).
 */
namespace TM.Tacho.Analogue
{
    internal enum ScannerOnline
    {
        Unknown = -1,
        Offline = 0,
        Online = 1
    }
}
