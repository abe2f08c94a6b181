/*
 * Runs neighbourhood operations over BitmapArray grids in which exact 0 is black: hole filling
 * inside black-outlined rectangles, a mask convolution that counts black pixels, line voting,
 * edge-intersection scoring and thin-line extraction. The convolution, voting, intersection and
 * extraction routines build a new array of the same size and return it. The hole fillers write
 * into the source array, and extractThinLines marks pixels in it too, so earlier steps of a scan
 * change what later tests see. Horizontal neighbours wrap around the row ends in accumulatePixel
 * and intersectionFinder, treating each row as circular, while vertical neighbours outside the
 * image are dropped.
 */
namespace TM.Tacho.Analogue.DiskImageProcessing
{
    internal class BitmapConvolver
    {
        //fills any white region enclosed by a rectangular black perimeter with black, for holes up to the given size
        internal static void fillHoles(BitmapArray source,int maxHoleSize)
        {

            int perimeterHeight;
            // Tries every outline from 3x3 up to (maxHoleSize+2) on each side, heights in the
            // outer loop and widths in the inner, so holes with an interior up to maxHoleSize each
            // way are found. Fills are written in place, so pixels blackened at an earlier size
            // count as outline for later sizes. Example: maxHoleSize 2 runs the four outlines 3x3,
            // 3x4, 4x3 and 4x4.
            for(perimeterHeight = 3;  perimeterHeight <= maxHoleSize+2; perimeterHeight++)
            {
                int perimeterWidth;
                for (perimeterWidth = 3; perimeterWidth <= maxHoleSize+2; perimeterWidth++)
                {
                   fillHoles(source, perimeterWidth, perimeterHeight);
                }
            }


        }
        //fills any rectangular region which is surrounded by a perimeter of black pixels of the specified size
        //  ie any rectangular enclosed area
        internal static void fillHoles(BitmapArray source, int perimeterWidth, int perimeterHeight)
        {
            int[][] bits = source.bits;
            int height = source.height;
            int width = source.width;


            int y;
            // Top-left corners run only to height-perimeterHeight-1 and width-perimeterWidth-1, so
            // outlines reaching the last row or column are not tested.
            for (y = 0; y < height - perimeterHeight; y++)
            {
                int x;
                for (x = 0; x < width - perimeterWidth; x++)
                {
                    fillHole(source, x, y, perimeterWidth, perimeterHeight);
                }
            }
        }

        // if the outline of the rectangular region is entirely black 
        // then fill the inside with black.
        private static void
        fillHole(BitmapArray source, int x, int y, int perimeterWidth, int perimeterHeight)
        {
            int[][] bits = source.bits;
            int[] topRow = bits[y];
            // Checks the top row, then the bottom row, then both side columns, and returns at the
            // first non-black pixel, so a broken outline costs little and changes nothing.
            for (int i = 0; i < perimeterWidth; i++)
            {
                if (topRow[x + i] != BitmapArray.BLACK)
                {
                    return;
                }
            }
            int[] bottomRow = bits[y + perimeterHeight - 1];
            for (int j = 0; j < perimeterWidth; j++)
            {
                if (bottomRow[x + j] != BitmapArray.BLACK)
                {
                    return;
                }
            }
            for (int i = 1; i < perimeterHeight - 1; i++)
            {
                int[] sideRow = bits[y + i];
                if (sideRow[x] != BitmapArray.BLACK)
                {
                    return;
                }
                if (sideRow[x + perimeterWidth - 1] != BitmapArray.BLACK)
                {
                    return;
                }
            }
            // Reached only when the whole outline is BLACK; every interior pixel then becomes
            // BLACK whatever its colour.
            for (int i = 1; i < perimeterHeight - 1; i++)
            {
                int[] innerRow = bits[y + i];
                for (int j = 1; j < perimeterWidth - 1; j++)
                {                  
                    innerRow[x + j] = BitmapArray.BLACK;
                }
            }
        }


        /// <summary>
        /// Blackens a single non-black pixel whose eight neighbours are all black. The row below
        /// the next (secondRowBelow) is read but not tested.
        /// </summary>
        internal static void fillSmallHoles(BitmapArray source)
        {
            int[][] bits = source.bits;
            int height = source.height;
            int width = source.width;

            // Rows 0 and 1, the last two rows, and the first and last columns are never examined.
            for (int y = 2; y < height - 2; y++)
            {
                int[] rowAbove = bits[y - 1];
                int[] row = bits[y];
                int[] rowBelow = bits[y + 1];
                int[] secondRowBelow = bits[y + 2];
                for (int x = 1; x < width - 1; x++)
                {
                    // All eight neighbours must be exactly 0; a pixel touching any non-black
                    // neighbour is left as it is.
                    if (row[x] != 0 && rowAbove[x] == 0 && rowAbove[x - 1] == 0 && rowAbove[x + 1] == 0 && rowBelow[x] == 0 && rowBelow[x - 1] == 0 && rowBelow[x + 1] == 0 && row[x - 1] == 0 && row[x + 1] == 0)
                    {
                        row[x] = 0;
                    }
                }
            }
        }




        // width and height of the convolutionmatrix must be odd numbers!
        internal static BitmapArray convolve(BitmapArray source, BitmapArray mask, bool wrapX, bool wrapY)
        {
            // The output at each pixel is the sum of mask weights over positions where the source
            // pixel is exactly 0, with the mask centred on the pixel; non-black pixels, and
            // positions outside the image on an axis that does not wrap, add nothing. Example: a
            // 3x3 mask of all 1s over a white pixel with four black neighbours gives 4. A null
            // source or mask returns null.
            if (source == null)
            {
                return null;
            }
            if (mask == null)
            {
                return null;
            }
            int width = source.width;
            int height = source.height;
            BitmapArray bitmapArray = new BitmapArray(width, height);
            int[][] bits = source.bits;
            int[][] bits2 = mask.bits;
            int width2 = mask.width;
            int height2 = mask.height;
            // For an odd mask size the offsets start at -size/2, so a 3-wide mask samples x-1 to
            // x+1.
            int minOffsetX = -mask.width / 2;
            int maxOffsetX = mask.width >> 1;
            int minOffsetY = -mask.height / 2;
            int maxOffsetY = mask.height >> 1;
        
            for (int y = 0; y < height; y++)
            {
                int[] array = bitmapArray.bits[y];
                for (int x = 0; x < width; x++)
                {
                   

                   int newValue = 0;


                    int posy;
                    for (posy = 0; posy < height2; posy++)
                    {                                               
                        int[] array2 = bits2[posy];
                         int posx;
                    for (posx = 0; posx < width2; posx++)
                    {
                        int m = y + posy + minOffsetY;
                        int n = x + posx + minOffsetX;
                        // Set when the sample falls outside in either direction and that axis does
                        // not wrap; such samples add nothing.
                        bool outsideUnwrapped = false;
                        // A wrapping axis shifts the index by one full image size, so a sample
                        // just past one edge reads from the opposite edge.
                        if (m < 0)
                        {
                            if (wrapY)
                            {
                                m += height;
                            }
                            else
                            {
                                outsideUnwrapped = true;
                            }
                        }
                        else if (m >= height)
                        {
                            if (wrapY)
                            {
                                m -= height;
                            }
                            else
                            {
                                outsideUnwrapped = true;
                            }
                        }
                        if (n < 0)
                        {
                            if (wrapX)
                            {
                                n += width;
                            }
                            else
                            {
                                outsideUnwrapped = true;
                            }
                        }
                        else if (n >= width)
                        {
                            if (wrapX)
                            {
                                n -= width;
                            }
                            else
                            {
                                outsideUnwrapped = true;
                            }
                        }

                                 int maskValue = array2[posx];

                        int invertValueMask;
                        if (outsideUnwrapped)
                        {
                            invertValueMask = 0;
                        }
                        else
                        {
                            int pixel = bits[m][n];

                            // The pixel is inverted to a 0/1 flag, 1 for black, so the mask
                            // measures black coverage rather than summing colour values.
                            if(pixel==0)
                            {
                            pixel = 1;
                            }
                            else
                            {
                                pixel=0;
                            }
                            invertValueMask = pixel;
                        }
                        int res = maskValue * invertValueMask;


                        newValue = newValue + res;           
                        }
                    }               


                    int num5;
                   
                        num5 =    newValue;

                    // The output holds raw weighted counts, not colours.
                    array[x] = num5;
                }
            }
        
            return bitmapArray;
        }




        /// <summary>
        /// For every pixel whose value reaches strength, casts votes into a new array over a band
        /// that is widest on the pixel's row and narrows by limit/6 per row, up to six rows above
        /// and below. Example: limit 12 votes over offsets 0–11 on the centre row, 2–11 one row
        /// away, and none six rows away, since 12 is not below 12.
        /// </summary>
        internal static BitmapArray voteForHorizontalLines(BitmapArray sourceBitmap, int limit, int strength)
        {
            int height = sourceBitmap.height;
            int width = sourceBitmap.width;
            int[][] bits = sourceBitmap.bits;
            BitmapArray output = BitmapArray.createSameSize(sourceBitmap);
            int[][] outputbits = output.bits;
            
            int y;
            // The last row never votes.
            for (y = 0; y < height-1; y++)
            {
                int x;
                for (x = 0; x < width; x++)
                {
                    if (bits[y][x] >= strength)
                    {
                        accumulatePixel(outputbits, x, y);
                        int yIndex;
                        // On the centre row yIndex is 0, so the +y and -y calls hit the same row
                        // and each offset gets two votes; the pixel itself collects five, one from
                        // the call above plus four at offset 0.
                        for (yIndex = 0;  yIndex <= 6; yIndex++)
                        {
                            int xoffset;
                            for(xoffset = (limit / 6) * yIndex; xoffset < limit; xoffset++)
                            {                                
                                accumulatePixel(outputbits, x + xoffset, y + yIndex);
                                accumulatePixel(outputbits, x - xoffset, y + yIndex);
                                accumulatePixel(outputbits, x + xoffset, y - yIndex);
                                accumulatePixel(outputbits, x - xoffset, y - yIndex);
                            }

                        }
                    }                    
                }
            }
            return output;
        }

        /// <summary>
        /// Votes for rows outside the grid are dropped; an x outside the row is shifted by one row
        /// length, treating the row as circular.
        /// </summary>
        private static void accumulatePixel(int[][] bits, int x, int y)
        {
            int height = bits.Length;
            if (y < 0)
            {
                return;
            }            
            if (y >= height)
            {
                return;
            }
            int[] array = bits[y];
            int width = array.Length;
            if (x < 0)
            {
                x += width;
            }
            else if (x >= width)
            {
                x -= width;
            }
            array[x]++;
        }

        /// <summary>
        /// Scores each pixel from the 3x3 sums of the two edge maps as xx*yy/(xx+yy), where xx and
        /// yy are the squared sums, so the score is large only where both maps are strong and 0
        /// where either sum is zero. Example: sums 3 and 4 give 9*16/25 = 5 in integer division.
        /// Columns wrap around the row ends, rows past the top or bottom are left out, and yEdge
        /// must be at least as large as xEdge.
        /// </summary>
        internal static BitmapArray intersectionFinder(BitmapArray xEdge, BitmapArray yEdge)
        {
            BitmapArray copy = xEdge.CreateSameSizeBA();
            for (int y = 0; y < copy.height; y++)
            {
                for (int x = 0; x < copy.width; x++)
                {
                    int xValue = 0;
                    int yValue = 0;
                    for (int maskye = -1; maskye <= 1; maskye++)
                    {
                        int sourcey = y + maskye;
                        if (sourcey >= 0 && sourcey < copy.height)
                        {
                            for (int maskxe = -1; maskxe <= 1; maskxe++)
                            {
                                int sourcex = x + maskxe;
                                if (sourcex < 0)
                                {
                                    sourcex += copy.width;
                                }
                                else if (sourcex >= copy.width)
                                {
                                    sourcex -= copy.width;
                                }
                                xValue += xEdge.bits[sourcey][sourcex];
                                yValue += yEdge.bits[sourcey][sourcex];
                            }
                        }
                    }
                    int xx = xValue * xValue;
                    int yy = yValue * yValue;
                    // The guard makes an area where both sums are 0 score 0 instead of dividing by
                    // zero.
                    int areaStrength = ((xx + yy) == 0) ? 0 : (xx * yy) / (xx + yy);
                    copy.bits[y][x] = areaStrength;
                }
            }
            return copy;
        }

        /// <summary>
        /// Keeps black pixels that lie in a vertical black run of one or two rows and writes WHITE
        /// everywhere else in the new array. Each kept pixel is also set to RED_LIGHT in the
        /// source, so it no longer counts as black when it is the row above the next row scanned.
        /// Example: a column black only in rows 4 and 5 keeps both; one black in rows 4 to 6 keeps
        /// none.
        /// </summary>
        internal static BitmapArray extractThinLines(BitmapArray source)
        {
            BitmapArray copy = source.CreateSameSizeBA();
            int width = copy.width;
            int height = copy.height;
            int[][] fromBits = source.bits;
            int[][] toBits = copy.bits;
            int y;
            for (y = 0; y < height; y++)
            {
                int y3 = y - 1;
                if (y3 < 0)
                {
                    y3 = 0;
                }
                if (y3 - 1 < 0)
                {
                    y3 = 0;
                }
                // Rows below are clamped to the last row, and row 0 uses itself as the row above,
                // so black pixels in the first and last rows always come out WHITE.
                int y4 = y + 1;
                if (y4 >= height)
                {
                    y4 = height - 1;
                }
                int y5 = y4 + 1;
                if (y5 >= height)
                {
                    y5 = height - 1;
                }
                int[] fromBits2 = fromBits[y3];
                int[] fromBits3 = fromBits[y3];
                int[] fromBits4 = fromBits[y];
                int[] fromBits5 = fromBits[y4];
                int[] fromBits6 = fromBits[y5];
                int[] bits = toBits[y];
                int x;
                for (x = 0; x < width; x++)
                {
                    int v;
                    if (isBlack(fromBits4[x]))
                    {
                        if (isBlack(fromBits3[x]))
                        {
                            if (isBlack(fromBits5[x]))
                            {
                                v = BitmapArray.WHITE;
                            }
                            else if (isBlack(fromBits2[x]))
                            {
                                v = BitmapArray.WHITE;
                            }
                            else
                            {
                                v = 0;
                            }
                        }
                        else if (isBlack(fromBits5[x]))
                        {
                            if (isBlack(fromBits6[x]))
                            {
                                v = BitmapArray.WHITE;
                            }
                            else
                            {
                                v = 0;
                            }
                        }
                        else
                        {
                            v = 0;
                        }
                    }
                    else
                    {
                        v = BitmapArray.WHITE;
                    }
                    bits[x] = v;
                    if (isBlack(v))
                    {
                        fromBits4[x] = BitmapArray.RED_LIGHT;
                    }
                }
            }
            return copy;
        }

        /// <summary>
        /// Only exact 0 counts as black.
        /// </summary>
        private static bool isBlack(int c)
        {
            return c == 0 || c == 0;
        }
    }
}
