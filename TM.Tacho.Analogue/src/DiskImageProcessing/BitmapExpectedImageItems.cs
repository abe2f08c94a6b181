using System;
using System.Collections;
using System.Drawing;

namespace TM.Tacho.Analogue.DiskImageProcessing {
    /// <summary>
    /// Holds the expected pixel positions of printed items on a disc image whose unrolled width is
    /// width pixels. X positions wrap round at width, because the disc is a full circle.
    /// </summary>
    internal class BitmapExpectedImageItems {
        double dpi;
        internal ArrayList items;
        int width;

        internal BitmapExpectedImageItems (
            double dpi,
            int width
            ) {
            this.dpi=dpi;
            items=new ArrayList();
            this.width=width;
        }

        /// <summary>
        /// x, y and the item's size come in units that dpi turns into pixels, and each is truncated
        /// toward zero. For example, with dpi 200, an x of 1.5 gives pixel column 300.
        /// </summary>
        internal void add (
            BitmapImageItem bi,
            double x,
            double y) {
            x*=dpi;
            y*=dpi;
            Point expectedLocation=new Point((int)x,(int)y);

            int w=(int)(bi.width*dpi);
            int h=(int)(bi.height*dpi);

            BitmapImageItemLocation bil=new BitmapImageItemLocation (
                bi,
                expectedLocation,
                w,
                h);

            items.Add(bil);
        }

        internal void sort () {
            // sort from left to right.
            items.Sort(new BitmapImageItemLocationSorter());
        }

        /// <summary>
        /// Sort an array so that it goes from left to right.
        /// </summary>
        class BitmapImageItemLocationSorter:IComparer {
            int IComparer.Compare(object x,object y) {
                BitmapImageItemLocation bil1=(BitmapImageItemLocation)x;
                BitmapImageItemLocation bil2=(BitmapImageItemLocation)y;
                // Plain subtraction is enough here, because pixel columns are far too small to
                // overflow an int.
                return bil1.expectedLocation.X-bil2.expectedLocation.X;
            }
        }

        /// <summary>
        /// This procedure is best called after the real locations of the items has been
        /// calculated. It expects that most of the items will have a valid calculation.
        /// It goes through the array looking for items that do not have a valid
        /// actual location. Having found one it then finds a valid actual location neighbor
        /// to the left and to the right. If both are found, it then interpolates between
        /// them to calculate a likely position. If only one has been found, but the one
        /// to the left has not then the missing element must be at the start of the
        /// disk item. If only one has been found, and it is to the right, then the
        /// missing element must be at the end of the disk item.

        /// Since the items are an array ordered by the expected position, and the items
        /// can cross over the 360degree boundary, the difficult part is finding the
        /// identified items that are to the left and right of the unfound one. Because
        /// of the 360 degree issue, the algorithm starts from the missing one, but then
        /// it needs to rotate round to the left, or to the right. I am using a spiral
        /// algorithm because in most cases it will immediately find that one immediately
        /// to the left and one immediately to the right. This will also cope with adverse
        /// circumstances that #there is more than one missing item adjacent to the one that
        /// is not missing. Most cases of misses will lead to blocks being missing.

        /// I could have just searched round for the next beyond that found by the near
        /// search, but that would not have the speed advantages of doing a spiral.
        /// </summary>

        internal void estimateLocations () {
            // Call sort first, because the neighbour search assumes list order follows expected X.
            // Only items with found false get a new expectedLocation, and the found items serve
            // only as anchors.
            for (
                int i=0;
                i<items.Count;
                i++) {
                BitmapImageItemLocation bil=items[i] as BitmapImageItemLocation;
                if (!bil.found) {
                    // then find a bil above and below
                    BitmapImageItemLocation bilLow=null;
                    BitmapImageItemLocation bilHigh=null;
                    // This searches forward and wraps past the end of the list. The j==i check
                    // after wrapping stops it once every item has been visited, so a list with no
                    // found items leaves bilLow null and nothing changes.
                    for (
                        // start upwards
                        int j=i+1;
                        // stop whe we get back to the start
                        j!=i;
                        // allow wrap round
                        j++) {
                        if (j>=items.Count) {
                            j=0;
                        }
                        if (j==i) {
                            break;
                        }

                        BitmapImageItemLocation bil2=items[j] as BitmapImageItemLocation;
                        if (bil2.found) {
                            // A found item at the same expected X as the missing one gives no
                            // interval to interpolate over, so it is skipped.
                            if (bil2.originalExpectedLocation.X!=bil.originalExpectedLocation.X) {
                                bilLow=bil2;
                                break;
                            }
                        }
                    }
                    if (bilLow!=null) {
                        // then found one!
                        // now search in the opposite direction
                        for (
                            // start downwards
                            int j=i-1;
                            // stop whe we get back to the start
                            j!=i;
                            // allow wrap round
                            j--) {
                            if (j<0) {
                                j=items.Count-1;
                            }
                            if (j==i) {
                                break;
                            }

                            BitmapImageItemLocation bil2=items[j] as BitmapImageItemLocation;
                            if (bil2.found) {
                                if (bil2.originalExpectedLocation.X!=bilLow.originalExpectedLocation.X
                                    && bil2.originalExpectedLocation.X!=bil.originalExpectedLocation.X) {
                                    bilHigh=bil2;
                                    break;
                                }
                            }
                        }

                        if (bilHigh!=null && bilHigh!=bilLow) {
                            // then found one!
                            int xBase1=bilHigh.actualLocation.X - bilHigh.originalExpectedLocation.X;
                            int xBase2=bilLow.actualLocation.X - bilLow.originalExpectedLocation.X - xBase1;

                            int xActualWidth=bilLow.originalExpectedLocation.X - bilHigh.originalExpectedLocation.X;

                            // A zero span would divide by zero, so in that case the item keeps its
                            // current expected location.
                            if (xActualWidth!=0) {
                                if (xActualWidth<0) {
                                    // A negative span means the anchors lie on either side of the
                                    // wrap seam, so adding width measures the distance the other
                                    // way round.
                                    xActualWidth+=width;
                                }

                                int ox=bil.originalExpectedLocation.X - bilHigh.originalExpectedLocation.X;
                                if (ox<0) {
                                    ox+=width;
                                }
                                bil.expectedLocation.X=bil.originalExpectedLocation.X+xBase1+(xBase2*ox/xActualWidth);
                                // The result is folded back into the range 0 to width-1.
                                if (bil.expectedLocation.X>=width) {
                                    bil.expectedLocation.X=bil.expectedLocation.X-width;
                                }
                                else if (bil.expectedLocation.X<0) {
                                    bil.expectedLocation.X=bil.expectedLocation.X+width;
                                }
                                int yBase1=bilHigh.actualLocation.Y - bilHigh.originalExpectedLocation.Y;
                                int yBase2=bilLow.actualLocation.Y - bilLow.originalExpectedLocation.Y - yBase1;
                                bil.expectedLocation.Y=bil.originalExpectedLocation.Y+yBase1+(yBase2*ox/xActualWidth);
                            }
                        }
                    }
                }
            }
        }

    }
}
