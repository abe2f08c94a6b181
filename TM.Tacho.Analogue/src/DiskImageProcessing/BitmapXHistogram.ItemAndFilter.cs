/*
 * A histogram entry's offset and count, plus a predicate over colour values.
 */
namespace TM.Tacho.Analogue.DiskImageProcessing
{

    internal struct BitmapXHistogramItem
    {
        internal int offset;
        internal int count;
    }

    internal delegate bool ColourFilter(int c);
}
