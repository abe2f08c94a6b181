/*
 * Holds where one symbol is expected and tests for it in a BitmapArray in four ways: template
 * matching through BitmapImageItem.simpleMatch, a ring search that scores pre-segmented
 * BitmapRegions, a black-coverage ratio, and a check for pure white pixels. The searches and the
 * coverage test write their result into actualLocation, actualWidth and actualHeight, and the
 * region search also sets actualMatchStrength and bestMatchRegion. mark recolours around those
 * actual values, while markProbableLocation works from the expected box instead and does nothing
 * once found is true.
 */
using System.Drawing;

namespace TM.Tacho.Analogue.DiskImageProcessing
{
    /// <summary>
    /// Where a symbol is expected, and where and how well it was found.
    /// </summary>
    internal class BitmapImageItemLocation
    {
        internal BitmapImageItem expectedItem;
        internal Point expectedLocation;
        /// <summary>
        /// Starts at (0,0) and is written by findWithinUsingTemplate, improveMatch and
        /// coveredByBlack.
        /// </summary>
        internal Point actualLocation;
        internal int expectedWidth;
        internal int expectedHeight;
        internal int actualWidth;
        internal int actualHeight;
        /// <summary>
        /// Starts at 0, so improveMatch accepts the first region scoring above 0, and later calls
        /// replace it only with a strictly higher score.
        /// </summary>
        internal double actualMatchStrength;
        internal bool found;
        /// <summary>
        /// Point is a struct, so this keeps the constructor's value even if a caller later
        /// reassigns expectedLocation.
        /// </summary>
        internal Point originalExpectedLocation;
        /// <summary>
        /// Stays null until improveMatch accepts a region.
        /// </summary>
        internal BitmapRegion bestMatchRegion;

        internal BitmapImageItemLocation(BitmapImageItem expectedItem, Point expectedLocation, int expectedWidth, int expectedHeight)
        {
            this.expectedItem = expectedItem;
            this.expectedLocation = expectedLocation;
            this.expectedHeight = expectedHeight;
            this.expectedWidth = expectedWidth;
            this.found = false;
            this.originalExpectedLocation = expectedLocation;
        }

        /// <summary>
        /// Searches a box around the expected location shifted by 5 pixels; returns (0,0) when
        /// there is no template or no good match.
        /// </summary>
        internal Point findWithinUsingTemplate(BitmapArray ba)
        {
            // left..right and top..bottom are candidate top-left corners for simpleMatch, not a
            // range of centres; e.g. location (100,50) with width 20 and height 10 gives columns
            // 90 to 114 and rows 45 to 59.
            int x = this.expectedLocation.X + 5;
            int y = this.expectedLocation.Y + 5;
            int left = x - this.expectedWidth / 2 - 5;
            int right = left + this.expectedWidth + 5;
            int top = y - this.expectedHeight / 2 - 5;
            int bottom = top + this.expectedHeight + 5;
            if (this.expectedItem.template != null)
            {
                // A failed match still returns (0,0) and stores it in actualLocation, together
                // with the expected size.
                Point point = this.expectedItem.simpleMatch(ba, left, right, top, bottom);
                this.actualLocation = point;
                this.actualWidth = this.expectedWidth;
                this.actualHeight = this.expectedHeight;
                return point;
            }
            // Without a template the actual fields are left as they were.
            return new Point(0, 0);
        }

        /// <summary>
        /// Walks square rings growing out from the expected location, trying each ring point as a
        /// candidate centre.
        /// </summary>
        internal void findWithin(BitmapArray ba, BitmapRegions regions, BitmapArray edgeY)
        {
            int x = this.expectedLocation.X;
            int y = this.expectedLocation.Y;
            // maxSize = max(width, height) keeps the ring half-size at most (maxSize-1)/2, inside
            // the distance limits that improveMatch enforces.
            int maxSize = System.Math.Max(this.expectedHeight, this.expectedWidth);
            int ringSize;
            for (ringSize = 0; ringSize < maxSize; ringSize++)
            {
                int i;
                // Integer halving makes ringSize 2k and 2k+1 walk the same ring, and ring corners
                // are visited twice; e.g. ringSize 0 and 1 both test only (x,y), while 2 and 3
                // both test the 3x3 border.
                for (i = -ringSize / 2; i <= ringSize / 2; i++)
                {
                    int x2 = x - ringSize / 2;
                    int y2 = y + i;
                    this.improveMatch(x2, y2, ba, regions, edgeY);
                    x2 = x + ringSize / 2;
                    y2 = y + i;
                    this.improveMatch(x2, y2, ba, regions, edgeY);
                    x2 = x + i;
                    y2 = y - ringSize / 2;
                    this.improveMatch(x2, y2, ba, regions, edgeY);
                    x2 = x + i;
                    y2 = y + ringSize / 2;
                    this.improveMatch(x2, y2, ba, regions, edgeY);
                }
            }
        }


        /// <summary>
        /// Scores regions of type 0 with at least 10 pixels and size between half and double the
        /// expected size. Keeps the best only if it beats the stored strength.
        /// </summary>
        private void improveMatch(int x, int y, BitmapArray ba, BitmapRegions regions, BitmapArray edgeY)
        {
            // Size window runs from half to double the expected size; e.g. expectedWidth 20 allows
            // region widths 10 to 40.
            int minWidth = this.expectedWidth / 2;
            int maxWidth = this.expectedWidth + this.expectedWidth;
            int minHeight = this.expectedHeight / 2;
            int maxHeight = this.expectedHeight + this.expectedHeight;
            // A candidate point farther than the expected width or height from the expected
            // location scores no region.
            if (System.Math.Abs(x - this.expectedLocation.X) <= this.expectedWidth)
            {
                if (System.Math.Abs(y - this.expectedLocation.Y) <= this.expectedHeight)
                {
                    System.Collections.ArrayList regions2 = regions.regions;
                    int i;
                    for (i = 0; i < regions2.Count; i++)
                    {
                        BitmapRegion bitmapRegion = regions2[i] as BitmapRegion;
                        if (bitmapRegion.pixelCount >= 10 && bitmapRegion.type == 0 && bitmapRegion.width >= minWidth && bitmapRegion.height >= minHeight && bitmapRegion.width <= maxWidth && bitmapRegion.height <= maxHeight)
                        {
                            // The stored location is the region's centre, not the candidate point;
                            // the point only affects the score through offsetX and offsetY.
                            int centreX = (bitmapRegion.xStart + bitmapRegion.xFinish) / 2;
                            int centreY = (bitmapRegion.yStart + bitmapRegion.yFinish) / 2;
                            // Width here is finish minus start, which is what the score and
                            // actualWidth use, while the filter above tests bitmapRegion.width.
                            int regionWidth = bitmapRegion.xFinish - bitmapRegion.xStart;
                            int regionHeight = bitmapRegion.yFinish - bitmapRegion.yStart;
                            int offsetX = System.Math.Abs(x - centreX);
                            int offsetY = System.Math.Abs(y - centreY);
                            int widthError = System.Math.Abs(this.expectedWidth - regionWidth);
                            int heightError = System.Math.Abs(this.expectedHeight - regionHeight);
                            // Score is 1 for a region exactly centred with exactly the expected
                            // size, and drops with offset and size error.
                            double strength = (double)(this.expectedWidth - offsetX + (this.expectedWidth - widthError) + (this.expectedHeight - offsetY) + (this.expectedHeight - heightError)) / (double)(this.expectedWidth + this.expectedWidth + this.expectedHeight + this.expectedHeight);
                            // Strict comparison means a tie keeps the region found first.
                            if (strength > this.actualMatchStrength)
                            {
                                this.actualMatchStrength = strength;
                                this.actualLocation.X = centreX;
                                this.actualLocation.Y = centreY;
                                this.actualHeight = regionHeight;
                                this.actualWidth = regionWidth;
                                this.bestMatchRegion = bitmapRegion;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True if black covers more than percentage of the box around the expected location; rows
        /// outside the image count as black.
        /// </summary>
        internal bool coveredByBlack(BitmapArray ba, double percentage)
        {
            int x = this.expectedLocation.X + 5;
            int y = this.expectedLocation.Y + 5;
            int left = x - this.expectedWidth / 2 - 5;
            int right = left + this.expectedWidth + 5;
            int top = y - this.expectedHeight / 2 - 5;
            int bottom = top + this.expectedHeight + 5;
            // Area is taken before any wrapping; e.g. width 20 and height 10 give a 25x15 box, 375
            // pixels.
            int boxArea = (bottom - top) * (right - left);
            int blackCount = 0;
            int[][] bits = ba.bits;
            int height = ba.height;
            int width = ba.width;
            // Columns wrap, so a box crossing the strip edge reads from the other end.
            if (left < 0)
            {
                left += width;
            }
            if (right >= width)
            {
                right -= width;
            }
            int j;
            for (j = top; j < bottom; j++)
            {
                int i;
                for (i = left; i != right; i++)
                {
                    if (i < 0)
                    {
                        i += width;
                        // Needed when right wrapped to exactly 0 or width - 1: without it i would
                        // pass right after wrapping and the loop would not end at the intended
                        // column.
                        if (i == right)
                        {
                            break;
                        }
                    }
                    else if (i >= width)
                    {
                        i -= width;
                        if (i == right)
                        {
                            break;
                        }
                    }
                    // Rows above or below the array count as black, so a box hanging off the top
                    // or bottom passes more easily.
                    if (j < 0 || j >= height)
                    {
                        blackCount++;
                    }
                    else if (this.isBlack(bits[j][i]))
                    {
                        blackCount++;
                    }
                }
            }
            // E.g. 300 black pixels out of 375 gives 0.8, which passes a percentage of 0.75; on
            // success the actual fields are copied from the expected ones.
            if ((double)blackCount / (double)boxArea > percentage)
            {
                this.actualLocation = this.expectedLocation;
                this.actualHeight = this.expectedHeight;
                this.actualWidth = this.expectedWidth;
                return true;
            }
            return false;
        }

        /// <summary>
        /// False if any pure white pixel is inside the box; pixels outside the array are ignored.
        /// </summary>
        internal bool allRequiredPixelsSet(BitmapArray ba)
        {
            // Uses a margin of 3 rather than 5; e.g. X 100 and width 20 give columns 90 to 112.
            int x = this.expectedLocation.X + 3;
            int y = this.expectedLocation.Y + 3;
            int left = x - this.expectedWidth / 2 - 3;
            int right = left + this.expectedWidth + 3;
            int top = y - this.expectedHeight / 2 - 3;
            int bottom = top + this.expectedHeight + 3;
            int[][] bits = ba.bits;
            int j;
            for (j = top; j < bottom; j++)
            {
                if (j >= 0 && j < bits.Length)
                {
                    int[] array = bits[j];
                    int i;
                    for (i = left; i < right; i++)
                    {
                        // Only exact WHITE fails; any other colour, such as RED_LIGHT written by
                        // extractThinLines, counts as set.
                        if (i >= 0 && i < array.Length && array[i] == BitmapArray.WHITE)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Recolours black pixels in the expected box unless found is already set.
        /// </summary>
        internal void markProbableLocation(BitmapArray ba, int colour)
        {
            if (this.found)
            {
                return;
            }
            // Same box as coveredByBlack, but columns outside the array are skipped here instead
            // of wrapped.
            int x = this.expectedLocation.X + 5;
            int y = this.expectedLocation.Y + 5;
            int left = x - this.expectedWidth / 2 - 5;
            int right = left + this.expectedWidth + 5;
            int top = y - this.expectedHeight / 2 - 5;
            int bottom = top + this.expectedHeight + 5;
            int[][] bits = ba.bits;
            int j;
            for (j = top; j < bottom; j++)
            {
                if (j >= 0 && j < bits.Length)
                {
                    int[] array = bits[j];
                    int i;
                    for (i = left; i < right; i++)
                    {
                        if (i >= 0 && i < array.Length)
                        {
                            int color = array[i];
                            if (this.isBlack(color))
                            {
                                // Recoloured pixels are no longer black, so a second call with
                                // another colour leaves them unchanged.
                                array[i] = colour;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recolours black pixels inside the actual box found.
        /// </summary>
        internal void mark(BitmapArray ba, int colour)
        {
            int x = this.actualLocation.X;
            int y = this.actualLocation.Y;
            // Box is centred on the found location with the found size; e.g. X 100 and actualWidth
            // 18 cover columns 91 to 108.
            int left = x - this.actualWidth / 2;
            int right = left + this.actualWidth;
            int top = y - this.actualHeight / 2;
            int bottom = top + this.actualHeight;
            int[][] bits = ba.bits;
            int j;
            for (j = top; j < bottom; j++)
            {
                if (j >= 0 && j < bits.Length)
                {
                    int[] array = bits[j];
                    int i;
                    for (i = left; i < right; i++)
                    {
                        if (i >= 0 && i < array.Length)
                        {
                            int color = array[i];
                            if (this.isBlack(color))
                            {
                                array[i] = colour;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only for the value 0, the BLACK colour with its top byte cleared as fromBitmap
        /// stores it.
        /// </summary>
        internal bool isBlack(int c)
        {
            return c == 0 || c == 0;
        }
    }
}
