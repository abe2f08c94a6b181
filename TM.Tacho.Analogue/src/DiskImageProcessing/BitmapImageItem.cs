/*
 * Describes an item by width and height, optionally with a template image held as a BitmapArray,
 * and finds where that template best matches inside a larger image. The template comes from a file
 * path, which must exist or the constructor throws, or from an Image, where load failures are
 * logged and leave the template null. simpleMatch needs a loaded template.
 */
using System.Drawing;
using VelvoVex;
using System.IO;
using System;
namespace TM.Tacho.Analogue.DiskImageProcessing
{
    internal class BitmapImageItem
    {
        /// <summary>
        /// Item size as given by the caller; the matching below does not use it.
        /// </summary>
        internal double width;
        internal double height;
        internal BitmapArray template;

        internal BitmapImageItem(double width, double height)
        {
            this.width = width;
            this.height = height;
            template = null;
        }

        internal BitmapImageItem(double width, double height, string templatePath)
        {
            this.width = width;
            this.height = height;
            template = null;
            if (templatePath != null)
            {
                if (!File.Exists(templatePath))
                {
                    Log.warning("File does not exist");
                    // A missing file is logged and then raised as an exception whose localised
                    // message includes the path.
                    throw new Exception(Language.GetText("tc.alog.dskimgproc.cannot.loadfile", "Cannot load file: %", templatePath));
                }
                // The Bitmap is needed only until fromBitmap has copied its pixels, and is then
                // disposed.
                Bitmap bitmap = new Bitmap(templatePath, false);
                template = BitmapArray.fromBitmap(bitmap);
                Log.debug("Symbol loaded");
                bitmap.Dispose();
            }
        }

        internal BitmapImageItem(double width, double height, Image templateImage)
        {
            this.width = width;
            this.height = height;
            template = null;
            if (templateImage != null)
            {
                try
                {
                    Bitmap bitmap = new Bitmap(templateImage);
                    template = BitmapArray.fromBitmap(bitmap);
                    Log.debug("Symbol loaded");
                }
                catch (Exception ex)
                {
                    Log.warning("Exception", ex);
                }
            }
        }


        /// <summary>
        /// Slides the template's top-left corner over rows top..bottom-1 and columns left..right-1,
        /// counting pixels that agree: template 0 against image 0, or template non-zero against
        /// image WHITE. Template pixels that fall off the image are not counted. A placement
        /// replaces the best only with a strictly higher count, so ties go to the first found in
        /// row-major order.
        /// </summary>
        internal Point simpleMatch(BitmapArray ba, int left, int right, int top, int bottom)
        {
            int bestCount = 0;
            int bestX = 0;
            int bestY = 0;
            int btemp;
            for (btemp = top; btemp < bottom; btemp++)
            {
                int itemp;
                for (itemp = left; itemp < right; itemp++)
                {
                    int goodCount = 0;
                    int j;
                    for (j = 0; j < template.height; j++)
                    {
                        int k;
                        for (k = 0; k < template.width; k++)
                        {
                            if (btemp + j >= 0 && itemp + k >= 0 && btemp + j < ba.height && itemp + k < ba.width)
                            {
                                if (template.bits[j][k] == 0)
                                {
                                    if (ba.bits[btemp + j][itemp + k] == 0)
                                    {
                                        goodCount++;
                                    }
                                }
                                else if (ba.bits[btemp + j][itemp + k] == BitmapArray.WHITE)
                                {
                                    goodCount++;
                                }
                            }
                        }
                    }

                    if (goodCount > bestCount)
                    {
                        // Records the centre of the matched area, not its corner: a 21x15 template
                        // placed at (100, 40) gives (110, 47).
                        bestX = itemp + template.width / 2;
                        bestY = btemp + template.height / 2;
                        bestCount = goodCount;
                    }
                }
            }
            // A best count of 400 or fewer is treated as no match and returns (0,0).
            if (bestCount > 400)
            {
                Point p = new Point(bestX, bestY);
                return p;
            }
            return new Point(0,0);

        }

    }

}
