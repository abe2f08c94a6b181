/*
 * Counts how often each colour occurs in a rectangle of a BitmapArray and reports the most
 * frequent one. createColourHistogram fills a SortedList keyed by the boxed int colour, with the
 * count as the value, and hands it to a new instance. getMaxColour copies each key and count pair
 * into a HistogramItem, sorts those items with HistogramSorter so the largest count comes first,
 * and returns the first item's key.
 */
using System;
using System.Collections;

namespace TM.Tacho.Analogue.DiskImageProcessing
{
    /// <summary>
    /// Colour and how often it occurs.
    /// </summary>
    internal struct HistogramItem
    {
        internal object key;
        internal int count;
        internal HistogramItem(object key, int count)
        {
            this.key = key;
            this.count = count;
        }
    }

    /// <summary>
    /// Sorts by count, highest first.
    /// </summary>
    class HistogramSorter : IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            HistogramItem hx= (HistogramItem)x;
            HistogramItem hy= (HistogramItem)y;
            // Subtracting x's count from y's puts larger counts first; e.g. x count 3 and y count
            // 7 gives 7 - 3 = 4, so x sorts after y.
            return hy.count - hx.count;
        }

        #endregion
    }
    internal class BitmapHistogram
    {
        internal System.Collections.SortedList colourCount;
        /// <summary>
        /// Private, so createColourHistogram is the only way to get an instance, and it always sets
        /// colourCount.
        /// </summary>
        BitmapHistogram()
        {	
        }
        
        /// <summary>
        /// Counts each colour in the rectangle; the rectangle must lie inside b or indexing throws.
        /// </summary>
        internal static BitmapHistogram createColourHistogram(BitmapArray b, int x, int y, int width, int height)
        {
            // y2 and x2 are exclusive bounds; e.g. x 10 and width 4 read columns 10 to 13, and a
            // zero or negative width or height gives an empty histogram.
            int y2 = y + height;
            int x2 = x + width;
            System.Collections.SortedList sortedList = new System.Collections.SortedList();
            int yRow;
            for (yRow = y; yRow < y2; yRow++)
            {
                int[] array = b.bits[yRow];
                int xPixel;
                for (xPixel = x; xPixel < x2; xPixel++)
                {
                    int colour = array[xPixel];
                    // SortedList keeps keys in ascending colour order, so each lookup is a binary
                    // search rather than a scan.
                    if (sortedList.ContainsKey(colour))
                    {
                        int count = (int)sortedList[colour];
                        sortedList[colour] = count + 1;
                    }
                    else
                    {
                        sortedList[colour] = 1;
                    }
                }
            }
    
            BitmapHistogram result = new BitmapHistogram();
            result.colourCount = sortedList;
            return result;
        }
    
        internal int getCount()
        {
            return colourCount.Count;
        }
        /// <summary>
        /// Returns the most common colour, or 0 if empty. Ties depend on the sort, which is not
        /// stable.
        /// </summary>
        internal int getMaxColour()
        {
            System.Collections.ArrayList a=new System.Collections.ArrayList();

            HistogramItem hi;
            int i;
            for (i = 0; i < colourCount.Count; i++)
            {
                object k= colourCount.GetKey(i);
                int v = (int)colourCount.GetByIndex(i);
                hi = new HistogramItem(k,v);
                a.Add(hi);
            }

            // The empty case returns 0, which is the same value as BLACK, so a caller cannot tell
            // an empty histogram from a mostly black one.
            if (colourCount.Count < 1)
            {
                return 0;
            }
            a.Sort(new HistogramSorter());
            hi = (HistogramItem)a[0];
            return ((int)hi.key);
        }
    }
}
