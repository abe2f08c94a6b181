namespace TM.Tacho.Analogue.DiskImageProcessing {
    /// <summary>
    /// The BitmapXHistogram class is used, so far, only for examining odometer images.
    /// It analyses a row of numbers and evaluates the peaks. It would be very promising
    /// to improve it to spot out of focus numbers.
    /// </summary>
    internal class BitmapXHistogram {
        /// <summary>
        /// There is one entry per bitmap column, indexed by x.
        /// </summary>
        internal int[] colourCount;

        private BitmapXHistogram () {
        }

        internal static BitmapXHistogram createBitmapXHistogram (
            BitmapArray b,ColourFilter filter) {
            BitmapXHistogram bxh=new BitmapXHistogram();
            int[] count=new int[b.width];
            int[][] bits=b.bits;
            for (int yRow=0;yRow<bits.Length;yRow++) {
                int[] scanpixels=bits[yRow];
                for (int xPixel=0;xPixel<scanpixels.Length;xPixel++) {
                    int p=scanpixels[xPixel];
                    if (filter(p)) {
                        count[xPixel]++;
                    }
                }
            }
            bxh.colourCount=count;
            return bxh;
        }

        /// <summary>
        /// Each column records the longest vertical run of pixels that pass the filter, not the
        /// total count of such pixels.
        /// </summary>
        internal static BitmapXHistogram creatBitmapXContiguousHistogram (
            BitmapArray b,ColourFilter filter) {
            BitmapXHistogram bxh=new BitmapXHistogram();
            int[] count=new int[b.width];
            int[][] bits=b.bits;
            int width=b.width;

            for (int x=0,max=width;x<max;x++) {
                int countHere=0;
                for (int y=0;y<bits.Length;y++) {
                    int p=bits[y][x];
                    if (filter(p)) {
                        countHere++;
                    }
                    else {
                        if (countHere>count[x]) {
                            count[x]=countHere;
                        }
                        countHere=0;
                    }
                }
                // This catches a run that reaches the bottom row, where no failing pixel follows
                // to close it.
                if (countHere>count[x]) {
                    count[x]=countHere;
                }
            }
            bxh.colourCount=count;
            return bxh;
        }

        /// <summary>
        /// Count the pixels that pass the filter in each column, only for the rows
        /// from yMin up to, but not including, yMax.
        /// </summary>
        internal static BitmapXHistogram createBitmapXHistogram (
            BitmapArray b,int yMin,int yMax,ColourFilter filter) {
            BitmapXHistogram bxh=new BitmapXHistogram();
            int[] count=new int[b.width];
            int[][] bits=b.bits;
            // Rows past the bitmap are ignored, so a yMax beyond the height is allowed.
            for (int yRow=yMin;yRow<yMax && yRow<bits.Length;yRow++) {
                int[] scanpixels=bits[yRow];
                for (int xPixel=0;xPixel<scanpixels.Length;xPixel++) {
                    int p=scanpixels[xPixel];
                    if (filter(p)) {
                        count[xPixel]++;
                    }
                }
            }
            bxh.colourCount=count;
            return bxh;
        }

        internal BitmapXHistogramItem findPeakInRegion (
            int start,int length,int window) {
            return findPeakByWindow(colourCount,start,length,window);
        }

        /// <summary>
        ///  Find the peaks in the given bitmap. This can be used to locate
        ///  spot colours, such as the red in a tachograph label. In theory there
        ///  should be two of them.
        /// </summary>
        /// <param name="source">the array which is being evaluated</param>
        /// <param name="start">the offset at which evaluation is to be done</param>
        /// <param name="length">the length of data that is being evaluated</param>
        /// <param name="window">the width of the window that looks for values</param>
        internal static BitmapXHistogramItem findPeakByWindow (
            int[] source,int start,int length,int window) {
            // For each position in the range, this sums source over start+i plus or minus
            // window/2, wrapping round the array ends. An even window covers window+1 entries; for
            // example, window 4 sums 5.
            int halfWindow=window/2;
            int negHalfWindow=-halfWindow;
            int maxPos=0;
            int maxVal=0;
            
            int m=source.Length;

            for (int i=0;i<length;i++) {
                int val=0;
                for (int j=negHalfWindow;j<=halfWindow;j++) {
                    int xj=start+i+j;
                    int x2;
                    if (xj<0) {
                        x2=xj+m;
                    }
                    else if (xj>=m) {
                        x2=xj-m;
                    }
                    else {
                        x2=xj;
                    }
                    val+=source[x2];
                }
                // A strict greater-than keeps the first of several equal peaks. If every sum is 0,
                // the result is offset 0 and count 0.
                if (val>maxVal) {
                    maxPos=i;
                    maxVal=val;
                }
            }
            BitmapXHistogramItem bxi=new BitmapXHistogramItem();
            // The offset is relative to start, not an absolute index into source.
            bxi.offset=maxPos;
            bxi.count=maxVal;
            return bxi;
        }
    }
}
