/*
 * Distinct power-of-two values, so several lines can be combined as bit flags.
 */
namespace TM.Tacho.Analogue.DiskImageProcessing
{
    internal enum BitmapLine
    {
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        AngleTLBR = 16,
        AngleBRTL = 32,
        AngleBLTR = 64,
        AngleTRBL = 128
    }
}
