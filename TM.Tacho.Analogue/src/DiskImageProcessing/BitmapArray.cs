/*
 * Holds an image as rows of packed 0xRRGGBB integers indexed bits[y][x], and converts to and from
 * System.Drawing bitmaps through locked 32-bit pixel buffers. Images enter through fromBitmap, can
 * be rotated or unwrapped by convertToPolar into an angle-by-radius strip, and leave through
 * toBitmap. Several helpers treat only the value 0 as black, and new arrays start all zero, so any
 * pixel never written reads as BLACK. sumNonWhite and mapFromStrength work as a pair: the first
 * adds counts of non-white pixels into an array used as a counter grid, and the second turns those
 * counts into a thresholded 0–255 map.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace TM.Tacho.Analogue.DiskImageProcessing
{
    internal class BitmapArray
    {
        /// <summary>
        /// Pixel rows, outer index y then x; each value is a colour packed as 0xRRGGBB with no
        /// alpha, or a count in arrays used as accumulators.
        /// </summary>
        internal int[][] bits;
        internal int width;
        internal int height;
        /// <summary>
        /// Horizontal resolution copied from the source bitmap by fromBitmap; 0 otherwise.
        /// </summary>
        internal double dpi;
        /// <summary>
        /// Bits per pixel of the source bitmap: 1 or 8 for those indexed formats, 32 for any other.
        /// </summary>
        internal int depth;

        /// <summary>
        /// Colour constants use the same packed 0xRRGGBB layout as bits, so they compare directly
        /// with pixel values.
        /// </summary>
        internal const int BLACK = 0x000000;
        internal const int WHITE = 0xffffff;
        internal const int BLUE = 0x0000ff;
        internal const int GREEN = 0x00ff00;
        internal const int RED = 0xff0000;
        internal const int BLUE_LIGHT = 0x7f7fff;
        internal const int RED_LIGHT = 0xff7f7f;
        internal const int GREEN_LIGHT = 0x7fff7f;
        internal const int YELLOW = 0xffff00;
        internal const int ORANGE = 0xff8000;
        internal const int MAUVE = 0xff00ff;
        internal const int DARK_PINK = 0xff007f;
        internal const int PURPLE = 0x7f007f;

        /// <summary>
        /// Allocates height rows of width ints; .NET zero-fills them, so a new array is entirely
        /// BLACK.
        /// </summary>
        internal BitmapArray(int width, int height)
        {
            this.bits = new int[height][];
            for (int i = 0; i < this.bits.Length; i++)
            {
                this.bits[i] = new int[width];
            }
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Copies width, height and depth only; no pixel data is copied, so the new array starts
        /// all BLACK.
        /// </summary>
        internal static BitmapArray createSameSize(BitmapArray oldBitmapArray)
        {
            int width = oldBitmapArray.width;
            int height = oldBitmapArray.height;
            return new BitmapArray(width, height)
            {
                depth = oldBitmapArray.depth,
                height = oldBitmapArray.height
            };
        }

        internal BitmapArray CreateSameSizeBA()
        {
            return BitmapArray.createSameSize(this);
        }

        /// <summary>
        /// Overlays black from otherBitmap: black pixels copy as BLACK, any other non-white colour
        /// becomes BLUE, and white leaves this array unchanged. The loops run over this array's
        /// size, so otherBitmap must be at least as large.
        /// </summary>
        internal void copyBlackFrom(BitmapArray otherBitmap)
        {
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (otherBitmap.bits[y][x] == BLACK)
                    {
                        bits[y][x] = BLACK;
                    }
                    else if (otherBitmap.bits[y][x] != WHITE)
                    {
                        bits[y][x] = BLUE;
                    }
                }
            }
        }

        internal unsafe static BitmapArray fromBitmap(Bitmap b)
        {
            if (b == null)
            {
                return null;
            }
            int width = b.Width;
            int height = b.Height;
            BitmapArray result = new BitmapArray(width, height);
            Rectangle rect = new Rectangle(0, 0, width, height);
            // Locking as Format32bppRgb makes GDI+ convert any source format, including 1- and
            // 8-bit indexed, to four bytes per pixel, so one read loop serves every input.
            BitmapData bitmapData = b.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
            byte* ptr = (byte*)((void*)bitmapData.Scan0);
            int[][] array = result.bits;
            for (int i = 0; i < array.Length; i++)
            {
                int[] row = array[i];
                byte* ptr2 = ptr;
                for (int j = 0; j < row.Length; j++)
                {
                    // The bytes are stored as B, G, R and an unused byte; read as a little-endian
                    // int they form 0x??RRGGBB, and masking with 0xFFFFFF (16777215) keeps only
                    // the packed RGB.
                    row[j] = (*(int*)ptr2 & 16777215);
                    ptr2 += 4;
                }
                // Rows advance by Stride rather than width*4, because GDI+ may pad each row.
                ptr += bitmapData.Stride;
            }
            b.UnlockBits(bitmapData);
            result.dpi = b.HorizontalResolution;
            // Depth records the bitmap's own format, even though the data was already converted to
            // 32 bits above.
            PixelFormat pixelFormat = b.PixelFormat;
            switch (pixelFormat)
            {
                case PixelFormat.Format1bppIndexed:
                    result.depth = 1;
                    break;
                case PixelFormat.Format8bppIndexed:
                    result.depth = 8;
                    break;
                default:
                    result.depth = 32;
                    break;
            }
            return result;
        }

        internal unsafe Bitmap toBitmap()
        {
            if (this.bits == null)
            {
                return null;
            }
            Bitmap bitmap = new Bitmap(this.width, this.height, PixelFormat.Format32bppArgb);
            Rectangle rect = new Rectangle(0, 0, this.width, this.height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte* ptr = (byte*)((void*)bitmapData.Scan0);
            int[][] array = this.bits;
            for (int i = 0; i < array.Length; i++)
            {
                int[] row = array[i];
                byte* ptr2 = ptr;
                // Each pixel is written with -16777216 (0xFF000000) OR-ed in, which sets alpha to
                // fully opaque; without it the stored 0xRRGGBB values would be fully transparent.
                for (int j = 0; j < row.Length; j++)
                {
                    *(int*)ptr2 = row[j] | -16777216;
                    ptr2 += 4;
                }
                ptr += bitmapData.Stride;
            }
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        /// <summary>
        /// Copies only rows r.Top..r.Bottom-1 and columns r.Left..r.Right-1 into a bitmap of r's
        /// size; r must lie inside the array, or indexing throws.
        /// </summary>
        internal unsafe Bitmap toBitmap(Rectangle r)
        {
            if (this.bits == null)
            {
                return null;
            }
            Bitmap bitmap = new Bitmap(r.Width, r.Height, PixelFormat.Format32bppArgb);
            Rectangle rect = new Rectangle(0, 0, r.Width, r.Height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte* ptr = (byte*)((void*)bitmapData.Scan0);
            for (int i = r.Top; i < r.Bottom; i++)
            {
                int[] array = this.bits[i];
                byte* ptr2 = ptr;
                for (int j = r.Left; j < r.Right; j++)
                {
                    *(int*)ptr2 = array[j] | -16777216;
                    ptr2 += 4;
                }
                ptr += bitmapData.Stride;
            }
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        /// <summary>
        /// Unwraps a ring around centre into a strip: each output column x is one angle and each
        /// row one radius from radiusMin up to radiusMax-1, with the outermost radius in row 0 and
        /// radiusMin in the last row.
        /// </summary>
        internal BitmapArray convertToPolar(Point centre, double startAngle, int newWidth, int radiusMin, int radiusMax)
        {
            int radii = radiusMax - radiusMin;
            BitmapArray polarBitmapArray = new BitmapArray(newWidth, radii);
            double twoPi = 6.2831853071795862;
            // The step is negative, so angles decrease as x grows, and snapping startAngle to a
            // whole multiple of the step makes column boundaries fall on fixed angles. Example:
            // newWidth 3600 gives a step of about -0.0017453; startAngle 0.01 divides to -5.73,
            // floors to -6 and becomes about 0.01047.
            double sectorWidth = -(twoPi / newWidth);
            startAngle = Math.Floor(startAngle/sectorWidth)* sectorWidth;

            int cx = centre.X;
            int cy = centre.Y;


            int[][] write = polarBitmapArray.bits;
            for (int x = 0; x < newWidth; x++)
            {
                int newBitY = radii - 1;
                int theta = x - 0;
                // The angle for column x is startAngle minus x/newWidth of a full turn, so the
                // columns cover exactly one revolution.
                double angle = startAngle - ((double)theta) / newWidth * 2 * Math.PI;

                // The offset is (sin, cos) times r, so angle 0 samples straight down from centre,
                // because image y grows downward.
                double vx = Math.Sin(angle);
                double vy = Math.Cos(angle);
                for (int rIndex = 0; rIndex < radii; rIndex++)
                {
                    int r = rIndex + radiusMin;
                    double xd = r * vx;
                    double yd = r * vy;

                    int x0 = (int)Math.Floor(xd);
                    int y0 = (int)Math.Floor(yd);
                    int x1 = cx + x0;
                    int x2 = x1 + 1;
                    int y1 = cy + y0;
                    int y2 = y1 + 1;
                    // Fractions in [0,1) weight the four neighbouring source pixels for bilinear
                    // interpolation.
                    double fractionX = xd - x0;
                    double fractionY = yd - y0;
                    // Samples whose 2x2 neighbourhood leaves the source are skipped, which leaves
                    // that output pixel at its initial 0, read as BLACK.
                    if (x1 >= 0 && y1 >= 0 && x2 < width && y2 < height)
                    {
                        int[] ay1 = this.bits[y1];
                        int[] ay2 = this.bits[y2];
                        int c11 = ay1[x1];
                        int c12 = ay1[x2];
                        int c21 = ay2[x1];
                        int c22 = ay2[x2];
                        // Each neighbour counts as 1 if non-zero and 0 if black, so the blend is
                        // the share of non-black area, and anything above one half becomes WHITE.
                        // Example: fractions 0.5 and 0.5 with one black neighbour blend to 0.75,
                        // giving a white pixel.
                        double cc1 = (1 - fractionX) * toFloatBW(c11) + fractionX * toFloatBW(c12);
                        double cc2 = (1 - fractionX) * toFloatBW(c21) + fractionX * toFloatBW(c22);
                        double c = (1 - fractionY) * cc1 + fractionY * cc2;
                      	write[newBitY][x] = c > 0.5 ? WHITE : BLACK;
                    }
                    // The row index counts down as the radius grows, so larger radii sit nearer
                    // the top.
                    newBitY--;
                }
            }
            return polarBitmapArray;
        }

        /// <summary>
        /// Any non-zero colour maps to 1, so only exact BLACK contributes 0.
        /// </summary>
        private double toFloatBW(int c)
        {
            if (c != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Paints column x in every row; an x outside the array is ignored.
        /// </summary>
        internal void drawVerticalLine(int x, int colour)
        {
            if (x >= 0 && x < width)
            {
                for (int y = 0; y < this.bits.Length; y++)
                {
                    this.bits[y][x] = colour;
                }
            }
        }

        /// <summary>
        /// isIndexColour and isBlack both test only c == 0, so each is true exactly for BLACK.
        /// </summary>
        internal bool isIndexColour(int c)
        {
            return c == 0 || c == 0;
        }
        internal static bool isBlack(int c)
        {
            return c == 0 || c == 0;
        }

        /// <summary>
        /// Rotates about the image centre by moving the centre to the origin, rotating, then moving
        /// it back, each step appended after the previous transform. The background is filled first
        /// with fillColour, so corners the rotated image does not cover take that colour. The
        /// result comes back through fromBitmap from a 32-bit ARGB bitmap, so its depth is 32
        /// whatever this array's depth was.
        /// </summary>
        internal BitmapArray rotate(double angle, Brush fillColour)
        {
            Bitmap b = toBitmap();
            Bitmap rotatedBitmap = new Bitmap(this.width, this.height, PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(rotatedBitmap);
            graphics.FillRectangle(fillColour, 0, 0, this.width, this.height);
            graphics.TranslateTransform((float)(-this.width / 2), (float)(-this.height / 2));
            graphics.RotateTransform((float)TrigUtil.toDegrees(angle), System.Drawing.Drawing2D.MatrixOrder.Append);
            graphics.TranslateTransform((float)(this.width / 2), (float)(this.height / 2), System.Drawing.Drawing2D.MatrixOrder.Append);
            graphics.DrawImage(b, 0, 0);
            graphics.Dispose();
            b.Dispose();
            BitmapArray bitmapArray = BitmapArray.fromBitmap(rotatedBitmap);
            rotatedBitmap.Dispose();
            return bitmapArray;
        }

        /// <summary>
        /// Sets every pixel of a to BLACK where b is black and leaves the rest of a untouched; b
        /// must have at least a's rows and columns.
        /// </summary>
        internal static void mergeBlack(BitmapArray a, BitmapArray b)
        {
            int[][] bits = a.bits;
            int[][] bits2 = b.bits;
            for (int i = 0; i < bits.Length; i++)
            {
                int[] array = bits[i];
                int[] array2 = bits2[i];
                for (int j = 0; j < array.Length; j++)
                {
                    if (BitmapArray.isBlack(array2[j]))
                    {
                        array[j] = BLACK;
                    }
                }
            }
        }

        /// <summary>
        /// Treats a as a counter grid: each non-white pixel of b adds 1 to a at the same cell and 1
        /// more at the column 1440 further right, wrapped by a's row length. Example with rows of
        /// 2880: column 2000 also adds to column 3440 - 2880 = 560. Rows before 53 are skipped, and
        /// rows of a beyond b's height are left as they are.
        /// </summary>
        internal static void sumNonWhite(BitmapArray a, BitmapArray b)
        {
            int[][] bits = a.bits;
            int[][] bits2 = b.bits;
            for (int i = 53; i < bits.Length; i++)
            {
                int[] array = bits[i];

                if (i >= bits2.Length)
                {
                    continue;
                }
                int[] array2 = bits2[i];
                for (int j = 0; j < array.Length; j++)
                {
                    int nonWhite = (array2[j] == WHITE) ? 0 : 1;
                    array[j] += nonWhite;
                    int shiftedColumn = j + 1440;
                    if (shiftedColumn >= array.Length)
                    {
                        shiftedColumn -= array.Length;
                    }
                    array[shiftedColumn] += nonWhite;
                }
            }
        }

        /// <summary>
        /// Normalises counts so that the largest, found over rows 53 onward, maps to 255; scaled
        /// values below 64 stay 0 in the result. Example: maxCount 40 sends a count of 10 to
        /// 2550/40 = 63, which is dropped, and 11 to 70, which is kept. The values are plain
        /// levels, so toBitmap would render them as shades of blue.
        /// </summary>
        internal BitmapArray mapFromStrength()
        {
            BitmapArray bitmapArray = BitmapArray.createSameSize(this);
            int maxCount = 0;
            for (int i = 53; i < bits.Length; i++)
            {
                int[] array = bits[i];
                int[] array2 = array;
                for (int j = 0; j < array2.Length; j++)
                {
                    int count = array2[j];
                    if (count > maxCount)
                    {
                        maxCount = count;
                    }
                }
            }
            // With no counts at all the scaling would divide by zero, so the all-zero copy is
            // returned instead.
            if (maxCount == 0)
            {
                return bitmapArray;
            }
            for (int k = 0; k < bits.Length; k++)
            {
                int[] array3 = bits[k];
                for (int l = 0; l < array3.Length; l++)
                {
                    int scaled = array3[l];
                    scaled = scaled * 255 / maxCount;
                    if (scaled >= 64)
                    {
                        bitmapArray.bits[k][l] = scaled;
                    }
                }
            }
            return bitmapArray;
        }
    }
}
