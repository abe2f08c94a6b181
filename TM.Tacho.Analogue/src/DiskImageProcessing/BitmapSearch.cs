/*
 * Finds the bounding rectangle of content in a BitmapArray, meaning pixels that differ from a
 * given background value. Rows and columns with too few such pixels are ignored, so that scattered
 * noise does not widen the box. Each of the four edges comes from its own scan, which stops at the
 * first row or column that reaches the threshold.
 */
using System.Drawing;

namespace TM.Tacho.Analogue.DiskImageProcessing {
    /// <summary>
    /// Holds only a static method, and the private constructor prevents instances.
    /// </summary>
    internal class BitmapSearch {
        private BitmapSearch () {
        }


        /// <summary>
        /// This used to find the maximum and minimum extents of something that has been put
        /// into the bitmap in a particular colour, to find the maximum bounding box for
        /// something that has some noise in it, such as a copied barcode.
        /// </summary>
        internal static Rectangle simpleCrop (
            BitmapArray b,
            int backgroundColour,
            int pixelCount) {
            int[][] bits=b.bits;
            int width=b.width;
            int height=b.height;
            // yTop starts at height and xLeft at width, values no real row or column can have.
            // yBottom and xRight start at zero. The outer loops test these starting values to tell
            // whether a qualifying row or column has been found yet.
            int yBottom=0;
            int yTop=height;
            int xLeft=width;
            int xRight=0;

            for (int yRow=0;yRow<bits.Length;yRow++) {
                int[] row=bits[yRow];
                int area=0;
                for (int x2=0;x2<row.Length;x2++) {
                    // A row qualifies once pixelCount non-background pixels have been seen, and
                    // they need not be adjacent. With pixelCount 3, a row holding only 2 such
                    // pixels is skipped.
                    if (row[x2]!=backgroundColour) {
                        area++;
                        if (area>=pixelCount) {
                            yTop=yRow;
                            break;
                        }
                    }
                }
                // The inner break only leaves the pixel loop, so the changed yTop is what ends the
                // row scan.
                if (yTop!=height) {
                    break;
                }
            }

            for (int yRow=bits.Length-1; yRow>=0;yRow--) {
                int[] row=bits[yRow];
                int area=0;
                for (int x2=0;x2<row.Length;x2++) {
                    if (row[x2]!=backgroundColour) {
                        area++;
                        if (area>=pixelCount) {
                            yBottom=yRow;
                            break;
                        }
                    }
                }
                if (yBottom!=0) {
                    break;
                }
            }

            for (int x2=0;x2<width;x2++) {
                int area=0;
                for (int yRow=0;yRow<bits.Length;yRow++) {
                    if (bits[yRow][x2]!=backgroundColour) {
                        area++;
                        if (area>=pixelCount) {
                            xLeft=x2;
                            break;
                        }
                    }
                }
                if (xLeft!=width) {
                    break;
                }
            }

            for (int x2=width-1;x2>=0;x2--) {
                int area=0;
                for (int yRow=0;yRow<bits.Length;yRow++) {
                    if (bits[yRow][x2]!=backgroundColour) {
                        area++;
                        if (area>=pixelCount) {
                            xRight=x2;
                            break;
                        }
                    }
                }
                if (xRight!=0) {
                    break;
                }
            }

            // Both edges are inclusive, so xLeft 10 and xRight 19 give a width of 10.
            return new Rectangle(xLeft,yTop,xRight-xLeft+1,yBottom-yTop+1);
        }
    }
}
