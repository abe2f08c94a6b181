using System;
using System.Collections;
using System.Drawing;

namespace TM.Tacho.Analogue.DiskImageProcessing {
    /// <summary>
    /// This is the complete collection of all of the regions found in a bitmap.
    /// </summary>
    internal class BitmapRegions {

        /// <summary>
        /// regionBits holds one label per pixel, where 0 means unlabelled and label n belongs to
        /// regions[n-1]. Columns wrap horizontally because the disc is unrolled, but rows never
        /// wrap.
        /// </summary>
        internal int width, height;
        internal int[][] sourceBits;
        internal int[][] sourceBitsX;
        internal int[][] regionBits;

        internal ArrayList regions;

        internal BitmapArray regionBitmap;
        internal BitmapArray sourceBitmap;
        internal BitmapArray sourceBitmapX;

        BitmapRegions (BitmapArray newBitmap) {
            sourceBitmap=newBitmap;
            regionBitmap=BitmapArray.createSameSize(newBitmap);
            regions=new ArrayList();

            sourceBits=sourceBitmap.bits;
            width=sourceBitmap.width;
            height=sourceBitmap.height;
            regionBits=regionBitmap.bits;
        }

        /// <summary>
        /// This is the simplest thing. It finds all areas of contiguous colour.
        /// Edge lines need not be contiguous, but it relies on intensity, not
        /// colour channels. This is used for image isolation. It only identifies
        /// boxes, not lines.
        /// </summary>
        internal static BitmapRegions findConnectedRegions (BitmapArray newBitmap) {
            BitmapRegions result=new BitmapRegions (newBitmap);
            // With intensity 0, only pixels whose value is exactly 0 join together into regions.
            result.labelConnectedRegions(0);
            result.boundRegions();
            return result;
        }

        /// <summary>
        /// This is the simplest thing. It finds all areas of contiguous colour.
        /// Edge lines need not be contiguous, but it relies on intensity, not
        /// colour channels. This is used for image isolation. It only identifies
        /// boxes, not lines.
        /// </summary>
        internal static BitmapRegions findStrongRegions (
            BitmapArray newBitmap,
            int strength) {
            BitmapRegions result=new BitmapRegions (newBitmap);
            result.labelConnectedRegions(strength);
            result.boundRegions();
            return result;
        }

        /// <summary>
        /// This is the more complex thing, which searches for lines, looking for edges
        /// for which there may not be any contiguous intensity.
        /// This requires an X and a Y bitmap too, for edge detection, not just intensity.
        /// This method produces accidental lines where intensity is randomly higher.
        /// </summary>
        internal static BitmapRegions findRegionsFromEdges (
            BitmapArray edgeMapX,
            BitmapArray edgeMapY,
            int limit,
            int strength) {

            // The Y edge map becomes sourceBits and the X edge map becomes sourceBitsX, and the
            // line finders read them by those names.
            BitmapRegions result=new BitmapRegions (edgeMapY);
            result.sourceBitmapX=edgeMapX;
            result.sourceBitsX=edgeMapX.bits;
            result.labelEdgeRegions(limit,strength);
            result.boundRegions();
            return result;
        }

        /// <summary>
        /// This is the more complex thing, which searches for vertical lines, looking for edges
        /// for which there may not be any contiguous intensity. This is much faster, because
        /// it uses only vertical lines, and stops at the first potential line on the diagonals.
        /// This is because the image is way too crowded for diagonal lines.
        /// This requires an X and a Y bitmap too, for edge detection, not just intensity.
        /// This method produces accidental lines where intensity is randomly higher.
        /// </summary>
        internal static BitmapRegions findLinesFromEdges (
            BitmapArray edgeMapX,
            BitmapArray edgeMapY,
            int limit,
            int strength) {

            BitmapRegions result=new BitmapRegions (edgeMapY);
            result.sourceBitmapX=edgeMapX;
            result.sourceBitsX=edgeMapX.bits;
            result.labelLinesFromEdges(limit,strength);
            result.boundRegions();
            return result;
        }

        /// <summary>
        /// This is a little more complex, because it has to record each region
        /// in case it expands later.
        /// Calculate each region's dimensions.
        /// </summary>
        void boundRegions () {
            // for each region, set the expanded boundaries.
            for (
                int y=0;
                y<regionBits.Length;
                y++) {
                int[] row=regionBits[y];
                for (
                    int x=0;
                    x<row.Length;
                    x++) {
                    int label=row[x];
                    if (label!=0) {
                        BitmapRegion br=(regions[label-1] as BitmapRegion);
                        br.simpleExtend(x,y);
                    }
                }
            }

            // is there a region that crosses the X=0 boundary.
            for (int i=0;i<regions.Count;i++) {
                BitmapRegion br=(regions[i] as BitmapRegion);
                // A region that touches both column 0 and the last column is treated as one that
                // wraps round the seam.
                if (br.xStart==0 && br.xFinish==width) {
                    // this one is probably an empty image, because otherwise, it would have segmented into two regions.
                    br.xFinish=firstEmptyColumnForwards(br.label);
                    br.xStart=firstEmptyColumnBackwards (br.label);
                    br.width=br.xFinish-br.xStart;
                    if (br.width<0) {
                        br.width=br.width+width;
                    }
                }
            }
        }

        /// <summary>
        /// This returns width when the label appears in every column.
        /// </summary>
        int firstEmptyColumnForwards (int label) {
            for (
                int xStart=0;
                xStart<width;
                xStart++) {
                int y;
                for (y=0;y<height;y++) {
                    if (regionBits[y][xStart]==label) {
                        break;
                    }
                }
                if (y==height) {
                    return xStart;
                }
            }
            return width;
        }

        /// <summary>
        /// This returns 0 when the label appears in every column.
        /// </summary>
        int firstEmptyColumnBackwards (int label) {
            for (
                int xStart=width-1;
                xStart>=0;
                xStart--) {
                int y;
                for (y=0;y<height;y++) {
                    if (regionBits[y][xStart]==label) {
                        break;
                    }
                }
                if (y==height) {
                    return xStart;
                }
            }
            return 0;
        }

        /// <summary>
        /// This procedure finds lines in the edge mao. It starts from a place that is on an edge
        /// and which faces in a way that might suggest an edge to the line. It then tries to
        /// find a line based on that edge, allowing for accidental noise. Allowance for noise
        /// means having a convincing stroke width, and allowing gaps. The main discriminator
        /// for noise is being on a straight line.
        /// </summary>
        /// <param name="limit"></param>
        /// <param name="strength"></param>
        void labelLinesFromEdges (int limit,int strength) {
            int height=sourceBitmap.height;
            int width=sourceBitmap.width;
            for (int y=0;y<height;y++) {
                for (int x=0;x<width;x++) {

                    // vertical edge; the y direction is not examined, because it is too crowded.
                    bool xPosMatch=Math.Abs(sourceBitsX[y][x])>=strength;

                    if (xPosMatch) {
                        int regionLabel=getRegionLabel(x,y);
                        if (regionLabel==0) {
                            // then it is not a member of an existing region
                            findVerticalLineFromEdge (x,y,limit,strength);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This procedure finds vertical lines in the edge map. It starts from a place that is on an edge
        /// and which faces in a way that might suggest an edge to the line. It then tries to
        /// find a line based on that edge, allowing for accidental noise. Allowance for noise
        /// means having a convincing stroke widt, and allowing gaps. The main discriminator
        /// for noise is being on a straight line.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="limit"></param>
        /// <param name="strength"></param>
        void findVerticalLineFromEdge (int x,int y,int limit,int strength) {
            // pixelStack should be an array of points that are candidates for this region.
            Stack pixelStack=new Stack();
            // The sign of the seed's edge fixes which direction of edge the line follows. It gives
            // type 4 for a negative edge and type 8 for a positive one.
            int yTest=sourceBitsX[y][x]<0 ? -strength : strength;

            BitmapRegion br=addRegion(x,y);
            int label=br.label;
            br.type = sourceBitsX[y][x]<0 ? 4 : 8;

            findVerticalLineCandidates (pixelStack,limit,x,y);
            while (pixelStack.Count>0) {
                Point p=(Point)pixelStack.Pop();
                int x2=p.X;
                int y2=p.Y;
                if (getRegionLabel(x2,y2)!=0) {
                    continue;
                }
                setRegionLabel(x2,y2,label);
                br.pixelCount++;

                // gentle changer in direction allowed
                if (yTest<0) {
                    // Pixels with a weaker edge of the same sign are still labelled, but the
                    // search does not extend from them. This lets a line cross short weak gaps
                    // without spreading into noise.
                    if (sourceBitsX[y2][x2]>yTest) {
                        continue;
                    }
                    else {
                        // continue down the line
                    }
                }
                else {
                    if (sourceBitsX[y2][x2]<yTest) {
                        continue;
                    }
                    else {
                        // continue down the line
                    }
                }
                findVerticalLineCandidates (pixelStack,limit,x2,y2);
            }
        }

        void findVerticalLineCandidates (Stack pixelStack,int limit,int x,int y) {
            // This looks 1 to limit-1 rows further down, and 2 columns either side with wrapping.
            // Gaps of up to limit-1 rows can therefore be bridged, but the line never grows
            // upward.
            for (int i=1;i<limit;i++) {
                int y2=y+i;
                if (y2>=height) {
                    break;
                }
                // minimise number of unstructured lines, but allow gaps
                for (int j=-2;j<=2;j++) {
                    int x2=x+j;
                    if (x2<0) {
                        x2+=width;
                    }
                    else if (x2>=width) {
                        x2-=width;
                    }
                    if (getRegionLabel (x2,y2)==0) {
                        pixelStack.Push(new Point(x2,y2));
                    }
                }
            }
        }


        /// <summary>
        /// This procedure finds horizontal lines in the edge map. It starts from a place that is on an edge
        /// and which faces in a way that might suggest an edge to the line. It then tries to
        /// find a line based on that edge, allowing for accidental noise. Allowance for noise
        /// means having a convincing stroke width, and allowing gaps. The main discriminator
        /// for noise is being on a straight line. This finds lines around the edge of the 
        /// white disk.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="limit"></param>
        /// <param name="strength"></param>
        void findHorizontalLineFromEdge (int x,int y,int limit,int strength) {
            // pixelStack should be an array of points that are candidates for this region.
            Stack pixelStack=new Stack();
            int yTest=sourceBits[y][x]<0 ? -strength : strength;

            BitmapRegion br=addRegion(x,y);
            br.type = sourceBits[y][x]<0 ? 1 : 2;

            findVerticalLineCandidates (pixelStack,limit,x,y);
            while (pixelStack.Count>0) {
                Point p=(Point)pixelStack.Pop();
                int x2=p.X;
                int y2=p.Y;

                // gentle changer in direction allowed
                if (yTest<0) {
                    if (sourceBits[y2][x2]>yTest) {
                        continue;
                    }
                    else {
                        // continue down the line
                    }
                }
                else {
                    if (sourceBits[y2][x2]<yTest) {
                        continue;
                    }
                    else {
                        // continue down the line
                    }
                }
                findVerticalLineCandidates (pixelStack,limit,x2,y2);
            }
        }

        void findHorizontalLineCandidates (Stack pixelStack,int limit,int x,int y) {
            for (int i=-2;i<2;i++) {
                int y2=y+i;
                if (y2>=height || y2<0) {
                    continue;
                }
                // minimise number of unstructured lines, but allow gaps
                for (int j=-limit/2;j<=limit/2;j++) {
                    int x2=x+j;
                    if (x2<0) {
                        x2+=width;
                    }
                    else if (x2>=width) {
                        x2-=width;
                    }
                    if (getRegionLabel (x2,y2)==0) {
                        pixelStack.Push(new Point(x2,y2));
                    }
                }
            }
        }

        /// <summary>
        /// The new label is Count+1, so label n matches regions[n-1]. Regions must not be reordered
        /// until labelling and boundRegions have finished.
        /// </summary>
        BitmapRegion addRegion (int x,int y) {
            // create a new region
            int label=regions.Count+1;
            BitmapRegion br=new BitmapRegion(this,label,x,y);
            return br;
        }

        /// <summary>
        /// This procedure finds edges in the edge maps, and sees whether they attach to the given
        /// edges, or whether they are freestanding. This way it should be possible to find freestanding
        /// lines relatively quickly, which is the main objective, without looking for
        /// non-freestanding patterns, which are normally much easier to find because
        /// the lines representing arrows and half-circles are longer and straighter.
        /// *
        /// The labelled pixels are retained in regionBits.
        /// </summary>
        /// <param name="limit">limit of search range of lines</param>
        /// <param name="strength">minimum strength of edge considered</param>
        void labelEdgeRegions (int limit,int strength) {
            int height=sourceBitmap.height;
            int width=sourceBitmap.width;
            for (int y=0;y<height;y++) {
                for (int x=0;x<width;x++) {
                    // A pixel seeds a region if either edge map passes strength, in either
                    // direction.
                    bool xPosMatch=Math.Abs(sourceBitsX[y][x])>strength
                        || Math.Abs(sourceBits[y][x])>strength;

                    if (xPosMatch) {
                        int regionLabel=getRegionLabel(x,y);
                        if (regionLabel==0) {
                            // not a member of any region
                            // create a new region
                            BitmapRegion br=addRegion(x,y);
                            extendRegionFromEdges (br,x,y,limit,strength);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This procedure extends the edge region, using the edge maps. Like a floodfill,
        /// but looking at edges rather than intensity. It slightly simplifies the process
        /// by using the grid, and assuming the the edge maps indicate the predominant direction
        /// of the edge at that point. But it does also look one row or column away in each
        /// direction as well.
        /// </summary>
        /// <param name="region"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="limit"></param>
        /// <param name="strength"></param>
        void extendRegionFromEdges (
            BitmapRegion region,
            int x,
            int y,
            int limit,
            int strength) {
            Stack pixelStack=new Stack();
            pixelStack.Push(new Point(x,y));
            int label=region.label;
            while (pixelStack.Count!=0) {
                Point p=(Point)pixelStack.Pop();
                int x0=p.X;
                int y0=p.Y;
                if (getRegionLabel(x0,y0)!=0) {
                    continue;
                }
                setRegionLabel (x0,y0,label);
                region.pixelCount++;
                int xl=nextLeft(x0);
                int xr=nextRight(x0);
                int xl2=nextLeft(xl);
                int xr2=nextRight(xr);
                int xl3=nextLeft(xl2);
                int xr3=nextRight(xr2);
                int yu=nextUp(y0);
                int yd=nextDown(y0);
                int yu2=nextUp(yu);
                int yd2=nextDown(yd);
                int yu3=nextUp(yu2);
                int yd3=nextDown(yd2);

                // A strong positive Y edge extends sideways and upward. When limit is 2 or 3, the
                // search reaches 2 or 3 columns sideways to bridge gaps along a horizontal edge.
                if (sourceBits[y0][x0]>strength) {
                    extendRegionFromEdgesTest (
                        pixelStack,xl,y0,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xr,y0,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xl,yu,region);
                    extendRegionFromEdgesTest (
                        pixelStack,x0,yu,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xr,yu,region);
                    if (limit>1) {
                        extendRegionFromEdgesTest (
                            pixelStack,xl2,y0,region);
                        extendRegionFromEdgesTest (
                            pixelStack,xr2,y0,region);
                        if (limit>2) {
                            extendRegionFromEdgesTest (
                                pixelStack,xl3,y0,region);
                            extendRegionFromEdgesTest (
                                pixelStack,xr3,y0,region);
                        }
                    }
                }
                // A strong positive X edge extends vertically and to the left. When limit is 2 or
                // 3, the search reaches 2 or 3 rows to bridge gaps along a vertical edge.
                if (sourceBitsX[y0][x0]>strength) {
                    extendRegionFromEdgesTest (
                        pixelStack,x0,yu,region);
                    extendRegionFromEdgesTest (
                        pixelStack,x0,yd,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xl,yu,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xl,y0,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xl,yd,region);
                    if (limit>1) {
                        extendRegionFromEdgesTest (
                            pixelStack,x0,yu2,region);
                        extendRegionFromEdgesTest (
                            pixelStack,x0,yd2,region);
                        if (limit>2) {
                            extendRegionFromEdgesTest (
                                pixelStack,x0,yu3,region);
                            extendRegionFromEdgesTest (
                                pixelStack,x0,yd3,region);
                        }
                    }
                }
                if (sourceBits[y0][x0]<-strength) {
                    extendRegionFromEdgesTest (
                        pixelStack,xl,y0,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xr,y0,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xl,yd,region);
                    extendRegionFromEdgesTest (
                        pixelStack,x0,yd,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xr,yd,region);
                }
                if (sourceBitsX[y0][x0]<-strength) {
                    extendRegionFromEdgesTest (
                        pixelStack,x0,yd,region);
                    extendRegionFromEdgesTest (
                        pixelStack,x0,yu,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xr,yu,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xr,y0,region);
                    extendRegionFromEdgesTest (
                        pixelStack,xr,yd,region);
                }
            }
        }

        void extendRegionFromEdgesTest (
            Stack pixelStack,
            int x,int y,
            BitmapRegion region) {
            // x needs no check, because callers always wrap it with nextLeft and nextRight. The y
            // values of -1 and height are the off-image markers from nextUp and nextDown.
            if (y<0) {
                return;
            }
            if (y>=height) {
                return;
            }
            int regionLabel=getRegionLabel(x,y);
            if (regionLabel!=0) {
                return;
            }
            pixelStack.Push(new Point(x,y));
        }

        internal void labelConnectedRegions (int intensity) {
            // pixelStack should be an array of points that are candidates for this region.
            Stack pixelStack=new Stack();
            for (int y=0;y<height;y++) {
                for (int x=0;x<width;x++) {
                    if (isColored(x,y,intensity) && getRegionLabel(x,y)==0) {
                        // create a new region
                        BitmapRegion br=addRegion(x,y);
                        int label=br.label;
                        pixelStack.Push(new Point(x,y));
                        while (pixelStack.Count >0 ) {
                            Point p=(Point)pixelStack.Pop();
                            int x0=p.X;
                            int y0=p.Y;
                            if (getRegionLabel(x0,y0)!=0) {
                                continue;
                            }
                            int xleft=nextLeft(x0);
                            int xright=nextRight(x0);
                            int yup=nextUp(y0);
                            int ydown=nextDown(y0);
                            setRegionLabel (x0,y0,label);
                            if (intensity<2) {
                                br.pixelCount++;
                            }
                            else {
                                br.pixelCount+=sourceBits[y0][x0];
                            }
                            // The fill is 8-connected, so diagonal neighbours join the region as
                            // well.
                            if (isColored(xright,y0,intensity) && getRegionLabel(xright,y0)==0) {
                                pixelStack.Push(new Point(xright,y0));
                            }
                            if (isColored(xleft,y0,intensity) && getRegionLabel(xleft,y0)==0) {
                                pixelStack.Push(new Point(xleft,y0));
                            }
                            if (isColored(x0,ydown,intensity) && getRegionLabel(x0,ydown)==0) {
                                pixelStack.Push(new Point(x0,ydown));
                            }
                            if (isColored(x0,yup,intensity) && getRegionLabel(x0,yup)==0) {
                                pixelStack.Push(new Point(x0,yup));
                            }
                            if (isColored(xright,ydown,intensity) && getRegionLabel(xright,ydown)==0) {
                                pixelStack.Push(new Point(xright,ydown));
                            }
                            if (isColored(xleft,ydown,intensity) && getRegionLabel(xleft,ydown)==0) {
                                pixelStack.Push(new Point(xleft,ydown));
                            }
                            if (isColored(xright,yup,intensity) && getRegionLabel(xright,yup)==0) {
                                pixelStack.Push(new Point(xright,yup));
                            }
                            if (isColored(xleft,yup,intensity) && getRegionLabel(xleft,yup)==0) {
                                pixelStack.Push(new Point(xleft,yup));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows off the image never count as coloured. An intensity of 0 selects pixels that are
        /// exactly 0, and any other intensity selects pixels at or above that value.
        /// </summary>
        bool isColored (int x,int y,int intensity) {
            if (y<0) {
                return false;
            }
            if (y>=height) {
                return false;
            }
            int colourOfItem=sourceBits[y][x];
            if (intensity==0) {
                return colourOfItem==0;
            }
            return colourOfItem>=intensity;
        }

        int nextLeft (int x) {
            x--;
            if (x<0) {
                return x+width;
            }
            return x;
        }

        int nextRight (int x) {
            x++;
            if (x>=width) {
                return x-width;
            }
            return x;
        }

        /// <summary>
        /// At the top edge this returns -1 instead of wrapping, and nextDown returns height in the
        /// same way. Both values are rejected before any array access.
        /// </summary>
        int nextUp (int y) {
            y--;
            if (y<0) {
                return -1;
            }
            return y;
        }

        int nextDown (int y) {
            y++;
            if (y>=height) {
                return height;
            }
            return y;
        }

        int getRegionLabel (int x,int y) {
            return regionBits[y][x];
        }

        void setRegionLabel (int x,int y,int label) {
            regionBits[y][x]=label;
        }

        /// <summary>
        /// Sorting reorders regions, so regions[label-1] no longer finds a label's region
        /// afterward. Sort only after labelling and bounding are complete.
        /// </summary>
        internal void sortByLength (bool ascending) {
            regions.Sort(new RegionLengthSorter(ascending));
        }

        internal void sortByStrength () {
            regions.Sort(new RegionStrengthSorter());
        }

        private class RegionLengthSorter:IComparer {
            bool ascending;

            internal RegionLengthSorter (bool ascending) {
                this.ascending=ascending;
            }

            int IComparer.Compare(object x,object y) {
                BitmapRegion r1=(BitmapRegion)x;
                BitmapRegion r2=(BitmapRegion)y;
                if (!ascending) {
                    // When ascending is false, the widest region comes first.
                    return r2.width-r1.width;
                }
                return r1.width-r2.width;
            }
        }

        class RegionStrengthSorter:IComparer {
            internal RegionStrengthSorter () {
            }

            int IComparer.Compare(object x,object y) {
                BitmapRegion r1=(BitmapRegion)x;
                BitmapRegion r2=(BitmapRegion)y;
                // The region with the most pixels comes first.
                return r2.pixelCount-r1.pixelCount;
            }
        }
    }
}
