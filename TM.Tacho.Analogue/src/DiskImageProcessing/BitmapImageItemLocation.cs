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
        internal Point actualLocation;
        internal int expectedWidth;
        internal int expectedHeight;
        internal int actualWidth;
        internal int actualHeight;
        internal double actualMatchStrength;
        internal bool found;
        internal Point originalExpectedLocation;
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
            int x = this.expectedLocation.X + 5;
            int y = this.expectedLocation.Y + 5;
            int left = x - this.expectedWidth / 2 - 5;
            int right = left + this.expectedWidth + 5;
            int top = y - this.expectedHeight / 2 - 5;
            int bottom = top + this.expectedHeight + 5;
            if (this.expectedItem.template != null)
            {
                Point point = this.expectedItem.simpleMatch(ba, left, right, top, bottom);
                this.actualLocation = point;
                this.actualWidth = this.expectedWidth;
                this.actualHeight = this.expectedHeight;
                return point;
            }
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
            int num = System.Math.Max(this.expectedHeight, this.expectedWidth);
            int num2;
            for (num2 = 0; num2 < num; num2++)
            {
                int i;
                for (i = -num2 / 2; i <= num2 / 2; i++)
                {
                    int x2 = x - num2 / 2;
                    int y2 = y + i;
                    this.improveMatch(x2, y2, ba, regions, edgeY);
                    x2 = x + num2 / 2;
                    y2 = y + i;
                    this.improveMatch(x2, y2, ba, regions, edgeY);
                    x2 = x + i;
                    y2 = y - num2 / 2;
                    this.improveMatch(x2, y2, ba, regions, edgeY);
                    x2 = x + i;
                    y2 = y + num2 / 2;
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
            int num = this.expectedWidth / 2;
            int num2 = this.expectedWidth + this.expectedWidth;
            int num3 = this.expectedHeight / 2;
            int num4 = this.expectedHeight + this.expectedHeight;
            if (System.Math.Abs(x - this.expectedLocation.X) <= this.expectedWidth)
            {
                if (System.Math.Abs(y - this.expectedLocation.Y) <= this.expectedHeight)
                {
                    System.Collections.ArrayList regions2 = regions.regions;
                    int i;
                    for (i = 0; i < regions2.Count; i++)
                    {
                        BitmapRegion bitmapRegion = regions2[i] as BitmapRegion;
                        if (bitmapRegion.pixelCount >= 10 && bitmapRegion.type == 0 && bitmapRegion.width >= num && bitmapRegion.height >= num3 && bitmapRegion.width <= num2 && bitmapRegion.height <= num4)
                        {
                            int num5 = (bitmapRegion.xStart + bitmapRegion.xFinish) / 2;
                            int num6 = (bitmapRegion.yStart + bitmapRegion.yFinish) / 2;
                            int num7 = bitmapRegion.xFinish - bitmapRegion.xStart;
                            int num8 = bitmapRegion.yFinish - bitmapRegion.yStart;
                            int num9 = System.Math.Abs(x - num5);
                            int num10 = System.Math.Abs(y - num6);
                            int num11 = System.Math.Abs(this.expectedWidth - num7);
                            int num12 = System.Math.Abs(this.expectedHeight - num8);
                            // Score is 1 for a region exactly centred with exactly the expected
                            // size, and drops with offset and size error.
                            double num13 = (double)(this.expectedWidth - num9 + (this.expectedWidth - num11) + (this.expectedHeight - num10) + (this.expectedHeight - num12)) / (double)(this.expectedWidth + this.expectedWidth + this.expectedHeight + this.expectedHeight);
                            if (num13 > this.actualMatchStrength)
                            {
                                this.actualMatchStrength = num13;
                                this.actualLocation.X = num5;
                                this.actualLocation.Y = num6;
                                this.actualHeight = num8;
                                this.actualWidth = num7;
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
            int num = this.expectedLocation.X + 5;
            int num2 = this.expectedLocation.Y + 5;
            int num3 = num - this.expectedWidth / 2 - 5;
            int num4 = num3 + this.expectedWidth + 5;
            int num5 = num2 - this.expectedHeight / 2 - 5;
            int num6 = num5 + this.expectedHeight + 5;
            int num7 = (num6 - num5) * (num4 - num3);
            int num8 = 0;
            int[][] bits = ba.bits;
            int height = ba.height;
            int width = ba.width;
            // Columns wrap, so a box crossing the strip edge reads from the other end.
            if (num3 < 0)
            {
                num3 += width;
            }
            if (num4 >= width)
            {
                num4 -= width;
            }
            int j;
            for (j = num5; j < num6; j++)
            {
                int i;
                for (i = num3; i != num4; i++)
                {
                    if (i < 0)
                    {
                        i += width;
                        if (i == num4)
                        {
                            break;
                        }
                    }
                    else if (i >= width)
                    {
                        i -= width;
                        if (i == num4)
                        {
                            break;
                        }
                    }
                    if (j < 0 || j >= height)
                    {
                        num8++;
                    }
                    else if (this.isBlack(bits[j][i]))
                    {
                        num8++;
                    }
                }
            }
            if ((double)num8 / (double)num7 > percentage)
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
            int num = this.expectedLocation.X + 3;
            int num2 = this.expectedLocation.Y + 3;
            int num3 = num - this.expectedWidth / 2 - 3;
            int num4 = num3 + this.expectedWidth + 3;
            int num5 = num2 - this.expectedHeight / 2 - 3;
            int num6 = num5 + this.expectedHeight + 3;
            int[][] bits = ba.bits;
            int j;
            for (j = num5; j < num6; j++)
            {
                if (j >= 0 && j < bits.Length)
                {
                    int[] array = bits[j];
                    int i;
                    for (i = num3; i < num4; i++)
                    {
                        if (i >= 0 && i < array.Length && array[i] == 16777215)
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
            int num = this.expectedLocation.X + 5;
            int num2 = this.expectedLocation.Y + 5;
            int num3 = num - this.expectedWidth / 2 - 5;
            int num4 = num3 + this.expectedWidth + 5;
            int num5 = num2 - this.expectedHeight / 2 - 5;
            int num6 = num5 + this.expectedHeight + 5;
            int[][] bits = ba.bits;
            int j;
            for (j = num5; j < num6; j++)
            {
                if (j >= 0 && j < bits.Length)
                {
                    int[] array = bits[j];
                    int i;
                    for (i = num3; i < num4; i++)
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
        /// Recolours black pixels inside the actual box found.
        /// </summary>
        internal void mark(BitmapArray ba, int colour)
        {
            int x = this.actualLocation.X;
            int y = this.actualLocation.Y;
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

        internal bool isBlack(int c)
        {
            return c == 0 || c == 0;
        }
    }
}
