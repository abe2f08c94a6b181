/*
 * Callback that receives a progress message as a string.
 */
namespace TM.Tacho.Analogue
{
    public delegate void ScannerProgress(string message);
}
