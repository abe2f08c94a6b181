namespace TM.Tacho.Analogue.DiskImageProcessing {
    /// <summary>
    /// This is the bounding box and pixel count of one labelled area in parent.regionBits. Label n
    /// is always stored at parent.regions[n-1].
    /// </summary>
    internal class BitmapRegion {
        internal BitmapRegions parent;
        internal int label;
        internal int type;

        /// <summary>
        /// xStart and xFinish indicate the region, inclusive.
        /// </summary>
        internal int xStart;
        internal int xFinish;

        /// <summary>
        /// yStart and yFinish indicate the region, inclusive.
        /// </summary>
        internal int yStart, yFinish;

        internal int pixelCount;

        internal int width, height;

        /// <summary>
        /// The constructor registers itself with the parent, which is what keeps the label-to-index
        /// rule true. x and y are not stored; the box is filled in later by simpleExtend.
        /// </summary>
        internal BitmapRegion (BitmapRegions parent,
            int label,
            int x,int y) {
            this.parent=parent;
            parent.regions.Add(this);
            this.label=label;
        }

        /// <summary>
        /// Used when creating a bounding box for a straight line.
        /// It is expected that x coordinates will be increasing.
        /// It does not inspect actual region.
        /// xFinish is 1 bigger than the actual column which is being examined.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        internal void simpleExtend (int x,int y) {
            int xFinish1=x+1;
            int yFinish1=y+1;
            if (width==0) {
                xStart=x;
                xFinish=xFinish1;
                width=1;
                yStart=y;
                yFinish=yFinish1;
                height=1;
            }
            else {
                if (x>=xFinish) {
                    xFinish=xFinish1;
                    width=xFinish-xStart;
                }
                else if (x<xStart) {
                    xStart=x;
                    width=xFinish-xStart;
                }

                // Height only grows when y equals the current yFinish. This means rows must arrive
                // in increasing order, which the row-by-row scan in boundRegions provides.
                if (y==yFinish) {
                    yFinish=yFinish1;
                    height++;
                }
            }
        }

        /// <summary>
        /// Paint the identified region in a single colour.
        /// </summary>
        internal void markArea (
            BitmapArray ba,int colour) {
            // Rows outside the bitmap are skipped. Columns run from xStart until they reach
            // xFinish, wrapping past the right edge, so a box with xFinish below xStart covers the
            // seam.
            int x0=xStart;
            int x1=xFinish;
            int y0=yStart;
            int y1=yFinish;
            int[][] bits=ba.bits;
            for (
                int yRow=y0;
                yRow<y1;
                yRow++) {
                if (yRow>=0 && yRow<bits.Length) {
                    int[] pixels=bits[yRow];
                    for (
                        int x=x0;
                        x!=x1;
                        x++) {
                        if (x>=pixels.Length) {
                            x-=pixels.Length;
                        }
                        if (isBlack(pixels[x])) {
                            pixels[x]=colour;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paint the identified region in a single colour.
        /// </summary>
        internal void markArea (
            BitmapArray ba,
            int colour,
            int[] baseLine) {
            int x0=xStart;
            int x1=xFinish;
            int y0=yStart;
            int y1=yFinish;
            int[][] bits=ba.bits;
            for (
                int yRow=y0;
                yRow<y1;
                yRow++) {
                if (yRow>=0 && yRow<bits.Length) {
                    int[] pixels=bits[yRow];
                    for (
                        int x=x0;
                        x!=x1;
                        x++) {
                        if (x>=pixels.Length) {
                            x-=pixels.Length;
                        }
                        if (x==x1) {
                            break;
                        }
                        // A baseline value of 0 means the column has no baseline. Otherwise, only
                        // rows below the baseline are painted.
                        int base1=baseLine[x];
                        if (base1==0 || yRow>base1) {
                            if (isBlack(pixels[x])) {
                                pixels[x]=colour;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// This will repaint any black part of the image that is part of this labelled region.
        /// </summary>
        internal void markLabelled (
            BitmapArray ba,int colour) {
            int x0=xStart;
            int x1=xFinish;
            int y0=yStart;
            int y1=yFinish;
            int[][] bits=ba.bits;
            for (
                int yRow=y0;
                yRow<y1;
                yRow++) {
                if (yRow>=0 && yRow<bits.Length) {
                    int[] pixels=bits[yRow];
                    for (
                        int x=x0;
                        x!=x1;
                        x++) {
                        if (x>=pixels.Length) {
                            x-=pixels.Length;
                        }
                        int colourOfItem=pixels[x];
                        // Only black pixels that also carry this region's label change, so
                        // overlapping boxes of other regions are left alone.
                        if (parent.regionBits[yRow][x]==label && isBlack(colourOfItem)) {
                            pixels[x]=colour;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This will repaint any black part of the image that is black in the mask.
        /// </summary>
        internal void mark (
            BitmapArray ba,
            int colour,
            BitmapArray mask) {
            int x0=xStart;
            int x1=xFinish;
            int y0=yStart;
            int y1=yFinish;
            int[][] bits=ba.bits;
            int[][] maskBits=mask.bits;
            for (
                int yRow=y0;
                yRow<y1;
                yRow++) {
                if (yRow>=0 && yRow<bits.Length) {
                    int[] pixels=bits[yRow];
                    int[] maskPixels=maskBits[yRow];
                    for (int x=x0;x!=x1;x++) {
                        if (x==pixels.Length) {
                            x=0;
                        }
                        int colourOfItem=pixels[x];
                        if (isBlack(maskPixels[x]) && isBlack(colourOfItem)) {
                            pixels[x]=colour;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Black means exactly 0; any other value counts as not black.
        /// </summary>
        static bool isBlack (int c) {
            return c==0;
        }
    }
}
