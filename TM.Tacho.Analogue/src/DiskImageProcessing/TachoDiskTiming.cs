/*
 * Finds the angle of a scanned chart disc's 12 o'clock position. The constructor sizes the edge
 * polar image and its time intervals from the disc size and resolution. analyzeTiming then unwraps
 * an outer ring and an inner ring into polar images and locates the peak of each interval and the
 * 24 hour marks. It tries the centre mark first. Without that mark it uses either the edge-mark
 * counts or the top of the centre pear, as the properties choose, or only the pear when the marks
 * collide; each fallback lowers the quality index. analyzeTiming must run before the getters
 * return meaningful values.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;

namespace TM.Tacho.Analogue.DiskImageProcessing
{
    /// <summary>
    /// One interval of the edge polar image: its start column, the peak's offset within it, and the
    /// peak's count; start plus offset is the mark's absolute column.
    /// </summary>
    internal class TachoDiskTimingInterval
    {
        internal int start;
        internal int offset;
        internal int peak;
    }

    internal class TachoDiskTiming {
        /// <summary>
        /// Set when peaks still collide after the half-interval shifted scan; analyzeTiming then
        /// relies on the pear alone.
        /// </summary>
        private bool timingMarksUnreliable = false;
        /// <summary>
        /// Set by findTimingAngleByCentreMark only when its densest window is at least 90% filled;
        /// analyzeTiming reads it right after that call.
        /// </summary>
        private bool foundCentreTimingMark = false;

        private TachoDiskImage tdi;
        private string path;
        private BitmapArray source;
        private TachoDiskAnalyzerProperties properties;
        private int radius;
        private System.Drawing.Point centre;
        private BitmapArray edgeTimingIndexPolar;
        private BitmapArray centreTimingIndexPolar;
        private BitmapArray pearPolar;
        private TachoDiskTimingInterval[] initialInterval;
        /// <summary>
        /// For each of the 24 hours, the column of that hour's mark in the edge polar image, kept
        /// within 0 to timingWidth - 1.
        /// </summary>
        private int[] hourOffset;
        private int[] intervalOffset;
        /// <summary>
        /// Columns spanning the full circle in the edge polar image; every interval and hour offset
        /// is measured in these columns.
        /// </summary>
        private int timingWidth;
        /// <summary>
        /// With a 5-minute interval and timingWidth 1152: 288 intervals, 12 per hour, intervalWidth
        /// 4 and smoothWidth 1. The counts assume intervalMinutes divides 60 and 1440, because
        /// integer division drops any remainder.
        /// </summary>
        private int intervalMinutes;
        private int intervalWidth;
        private int smoothWidth;
        private int intervalCount;
        private int perHourIntervalCount;
        /// <summary>
        /// A column of the centre polar image, not of the edge image, so it is converted with
        /// centreTimingWidth.
        /// </summary>
        private int h12indexByCentreMark;
        /// <summary>
        /// Angle in radians and column index of the pear's top, written by findTopOfPear.
        /// </summary>
        private double maxA;
        private int maxI;
        private int h12index;
        private double timingAngle;

        internal TachoDiskTiming(TachoDiskImage tdi)
        {
            this.tdi = tdi;
            path = Application.StartupPath;
            this.radius = tdi.frontRadius;
            this.centre = tdi.frontCentre;
            this.source = tdi.source;
            this.properties = TachoDiskAnalyzerProperties.getProperties();
            this.hourOffset = new int[24];

            // The disc's circumference in pixels (pi times diskSize times dpi), scaled by
            // polarSampleFactor.
            double h = System.Math.PI * properties.diskSize * source.dpi * properties.polarSampleFactor;
            this.timingWidth = (int)System.Math.Floor(h);
            // Rounds the width up to a multiple of 288, so a day of 1440 minutes splits evenly
            // into 5-minute steps; 1000 becomes 1152, 1152 stays 1152.
            this.timingWidth = ((this.timingWidth + 287) / 288) * 288;
            this.intervalMinutes = properties.edgeTimingIntervalWidth;
            this.intervalCount = 1440 / intervalMinutes;
            this.perHourIntervalCount = 60 / intervalMinutes;
            this.intervalWidth = timingWidth * intervalMinutes / 1440;
            // One plus the whole columns per minute: 1152 columns gives 1, 2880 gives 3.
            this.smoothWidth = 1 + (timingWidth / 1440);
            this.intervalOffset = new int[intervalCount];
            this.timingMarksUnreliable = false;
        }

        internal double getTimingAngle() { return timingAngle; }
        internal int[] getHourOffset() { return hourOffset; }
        internal int[] getIntervalOffset() { return intervalOffset; }
        internal int getTimingWidth() { return timingWidth; }

        /// <summary>
        /// Runs the steps in a fixed order. The polar images and identifyTimingMarks must come
        /// first, because they fill hourOffset and may set timingMarksUnreliable, and the fallbacks
        /// read both.
        /// </summary>
        internal void analyzeTiming()
        {
            //
            // Find timing marks at disk edge
            //
            int edgeTimingIndexPolarHigh = (int)System.Math.Ceiling(radius * properties.edgeTimingIndexHigh);
            // Floor on the low bound and ceiling on the high bound make the sampled band cover at
            // least the configured fractions of the radius.
            int edgeTimingIndexPolarLow = (int)System.Math.Floor(radius * properties.edgeTimingIndexLow);
            // Starts at angle 0 and uses timingWidth columns, so a column c corresponds to the
            // angle 2*pi*c/timingWidth.
            this.edgeTimingIndexPolar = source.convertToPolar(centre, 0, timingWidth, edgeTimingIndexPolarLow, edgeTimingIndexPolarHigh);
            // A per-column histogram of the edge ring that uses isIndexColour as its filter; its
            // colourCount and findPeakInRegion drive the mark search.
            BitmapXHistogram bx = BitmapXHistogram.createBitmapXHistogram(edgeTimingIndexPolar, edgeTimingIndexPolar.isIndexColour);

            //
            //  Identify centre timing mark
            //
            int percentHigh = (int)System.Math.Ceiling(radius * properties.centreTimingPercentageHigh);
            int percentLow = (int)System.Math.Floor(radius * properties.centreTimingPercentageLow);
            // pi times the diameter in pixels times the low fraction equals the circumference at
            // the inner edge of the centre band, so there is about one column per pixel there.
            int centreTimingWidth = (int)System.Math.Ceiling(System.Math.PI * properties.diskSize * source.dpi * properties.centreTimingPercentageLow);
            this.centreTimingIndexPolar = source.convertToPolar(centre, 0, centreTimingWidth, percentLow, percentHigh);
            identifyTimingMarks(bx);
            // Also sets foundCentreTimingMark, which the next line depends on.
            h12indexByCentreMark = findTimingAngleByCentreMark();

            if (foundCentreTimingMark)
            {
                // Column to angle, then half a turn is subtracted and the result wrapped: column
                // 250 of 1000 gives pi/2, minus pi gives -pi/2, and the wrap gives 3*pi/2.
                double timingAngleByCentreMark = 2 * System.Math.PI * h12indexByCentreMark / (double)centreTimingWidth;
                tdi.debug("Timing Angle using Centre Mark", TrigUtil.toDegrees(timingAngleByCentreMark));
                this.timingAngle = timingAngleByCentreMark - System.Math.PI;
                if (this.timingAngle < 0)
                {
                    this.timingAngle += 2 * System.Math.PI;
                }
            }

            //
            // Find timing angle within polar transform
            // Count off 12 hours based on word counts at minute peaks
            // Find top of the disk mask and assume it is the 12 hour mark
            // 
            // Determine timing angle from Bitmpa X Histogram histogram of minute peaks
            //
            else
            {
                if (!timingMarksUnreliable)
                {
                    // Both candidates are hour indexes into hourOffset and are turned into angles
                    // below: an offset of 288 of 1152 columns gives pi/2.
                    int h12indexByEdge = findTimingAngleByEdge(bx);
                    int h12indexByCentre = findTimingAngleByCentre();
                    double timingAngleByEdge = 2 * System.Math.PI * hourOffset[h12indexByEdge] / (double)timingWidth;
                    tdi.debug("Timing Angle from Edge", TrigUtil.toDegrees(timingAngleByEdge));
                    double timingAngleByCentre = 2 * System.Math.PI * hourOffset[h12indexByCentre] / (double)timingWidth;
                    tdi.debug("Timing Angle from Centre", TrigUtil.toDegrees(timingAngleByCentre));
                    // A failed cross-check only warns and cuts quality by 10%; one of the two
                    // angles is still chosen.
                    if (properties.timingAngleCrossCheck && System.Math.Abs(timingAngleByEdge - timingAngleByCentre) > properties.timingAngleTolerance)
                    {
                        Log.warning("Disk 12 O\'clock not uniquely found");
                        tdi.qualityIndex = tdi.qualityIndex * 0.9;
                    }
                    // Only Centre selects the pear-based hour; any other setting, including Mark,
                    // takes the edge result.
                    if (properties.timingAngleMethod == TimingAngleMethod.Centre)
                    {
                        this.timingAngle = timingAngleByCentre;
                        h12index = h12indexByCentre;
                    }
                    else
                    {
                        this.timingAngle = timingAngleByEdge;
                        h12index = h12indexByEdge;
                    }
                }
                else
                {
                    // Quality drops by 30%. The pear angle is a fraction of its own polar width,
                    // so the differing column counts don't matter.
                    tdi.qualityIndex = tdi.qualityIndex * 0.7;
                    this.timingAngle = findTopOfPear();
                    tdi.error("Timing marks unreliable, using pear only");
                }
            }

            // Because we are going round the disk clockwise and going counter clockwise round the clock
            // the timing angle needs to be flipped over.
            this.timingAngle = System.Math.PI - this.timingAngle;
            // Wraps into 0 to 2*pi: an angle of 3*pi/2 becomes pi - 3*pi/2 = -pi/2, which wraps to
            // 3*pi/2.
            if (this.timingAngle < 0)
            {
                this.timingAngle += 2 * System.Math.PI;
            }
            debugDisplay();
        }

        /// <summary>
        /// Finds the peak in each fixed interval; if neighbouring peaks land almost on the same
        /// column, a boundary split a mark, so the scan is repeated with intervals shifted by half
        /// a width. Peaks are then summed by position within the hour, and the strongest position
        /// gives each hour's mark column.
        /// </summary>
        private void identifyTimingMarks(BitmapXHistogram bx)
        {
            int[] hourPeakByInterval = new int[perHourIntervalCount];
            initialInterval = new TachoDiskTimingInterval[intervalCount];

            bool overlappingRegions = false;
            int lastOft = -1;
            for (int i = 0; i < initialInterval.Length; i++)
            {
                // Multiplying before dividing keeps precision: interval 3 with width 1152 and 5
                // minutes starts at 3*1152*5/1440 = 12.
                int start = (i * this.timingWidth * intervalMinutes / 1440);
                TachoDiskTimingInterval itp = new TachoDiskTimingInterval();
                initialInterval[i] = itp;
                itp.start = start;
                BitmapXHistogramItem xHistItem = bx.findPeakInRegion(start, intervalWidth, smoothWidth);
                // Two successive peaks closer than a quarter interval count as one mark seen
                // twice; with intervalWidth 4 the limit is 1, so only identical columns match.
                if (lastOft != -1 && System.Math.Abs(xHistItem.offset + itp.start - lastOft) < (intervalWidth / 4))
                {
                    overlappingRegions = true;
                }
                itp.offset = xHistItem.offset;
                itp.peak = xHistItem.count;
                lastOft = itp.start + itp.offset;
            }

            if (overlappingRegions)
            {
                overlappingRegions = false;
                for (int i = 0; i < initialInterval.Length; i++)
                {
                    // Half-width shift; the wrap keeps a start past the end inside the circle.
                    // lastOft carries over from the first pass, so interval 0 is compared with the
                    // last peak found there.
                    int start = (i * this.timingWidth * intervalMinutes / 1440) + (intervalWidth / 2);
                    if (start >= this.timingWidth)
                    {
                        start -= this.timingWidth;
                    }
                    TachoDiskTimingInterval itp = new TachoDiskTimingInterval();
                    initialInterval[i] = itp;
                    itp.start = start;
                    BitmapXHistogramItem xHistItem = bx.findPeakInRegion(start, intervalWidth, smoothWidth);
                    if (System.Math.Abs(xHistItem.offset + itp.start - lastOft) < (intervalWidth / 4))
                    {
                        tdi.error("Can\'t find unique timing marks");
                        overlappingRegions = true;
                        // A collision even after the shift marks the timing marks as unreliable,
                        // which sends analyzeTiming to the pear-only path.
                        timingMarksUnreliable = true;
                    }
                    itp.offset = xHistItem.offset;
                    itp.peak = xHistItem.count;
                    lastOft = itp.start + itp.offset;
                }
            }
            int j;
            // Sums peaks by slot within the hour: with 12 slots per hour, interval 25 adds to slot
            // 1.
            for (j = 0; j < initialInterval.Length; j++)
            {
                int peakIndex = j % perHourIntervalCount;
                hourPeakByInterval[peakIndex] += initialInterval[j].peak;
            }

            int hourPeakIndex = 0;
            int peak = 0;

            // The strictly greater test keeps the lowest slot on ties; if every sum is 0, slot 0
            // is used.
            for (j = 0; j < hourPeakByInterval.Length; j += 1)
            {
                if (hourPeakByInterval[j] > peak)
                {
                    peak = hourPeakByInterval[j];
                    hourPeakIndex = j;
                }
            }

            int markTotal = 0;
            int k = 0;
            // k walks all intervals in order, one hour at a time, so this relies on intervalCount
            // being 24 times perHourIntervalCount. markTotal counts the hours whose own strongest
            // slot matches the common slot.
            for (j = 0; j < 24; j += 1)
            {
                int maxMinute = 0;
                int tickCount = 0;
                for (int i = 0; i < perHourIntervalCount; i += 1)
                {
                    if (initialInterval[k].peak > tickCount)
                    {
                        maxMinute = i;
                        tickCount = initialInterval[k].peak;
                    }
                    k += 1;
                }
                if (maxMinute == hourPeakIndex)
                    markTotal += 1;
                // Hour 2 with slot 1 and 12 slots reads interval 25. Shifted starts plus their
                // offsets can pass the end, hence the wrap.
                int intervalIndex = (j * perHourIntervalCount) + hourPeakIndex;
                hourOffset[j] = initialInterval[intervalIndex].start + initialInterval[intervalIndex].offset;
                if (hourOffset[j] >= this.timingWidth)
                    hourOffset[j] = hourOffset[j] - this.timingWidth;
            }
            tdi.debug("Hour marks located", markTotal);
            // Too few agreeing hours only warns; the offsets are still used.
            if (markTotal < this.properties.edgeTimingHourMarksRequired)
            {
                tdi.warning("Could not identify enough hour marks");
            }
        }

        /// <summary>
        /// For each hour j, sums the histogram over the half circle from hour j's mark to hour
        /// j+12's mark, wrapping around. It returns the hour with the largest total, keeping the
        /// earliest on ties. Equal start and end columns give 0.
        /// </summary>
        private int findTimingAngleByEdge(BitmapXHistogram bx)
        {
            int m = 0;
            int k = 0;
            int[] dataCount = new int[24];
            for (int j = 0; j < 24; ++j)
            {
                int startIndex = hourOffset[j];
                int hh = j + 12;
                if (hh >= 24)
                    hh -= 24;
                int endIndex = hourOffset[hh];
                int total = 0;
                for (int i = startIndex; i != endIndex; ++i)
                {
                    total += bx.colourCount[i];
                    // After the last column is read, i becomes -1 and the loop's ++i makes it 0.
                    if (i >= timingWidth - 1)
                        i -= timingWidth;
                }
                dataCount[j] = total;
                if (total > m)
                {
                    m = total;
                    k = j;
                }
            }
            return k;
        }

        internal int findTimingAngleByCentre()
        {
            double ratio = findTopOfPear();
            // Converts the pear angle into a column of the edge polar image, then picks the
            // nearest hour offset; the distance wraps around the circle.
            int indexByPear = (int)System.Math.Floor(ratio * timingWidth / (2 * System.Math.PI)); // Find the index
            int minDiff = this.timingWidth;
            int h12ByPear = 0;
            for (int i = 0; i < 24; ++i)
            {
                // Shorter way round the circle: index 10 against an offset of 1140 in 1152 columns
                // gives 1130, which becomes 22. The earliest hour wins ties.
                int diff = System.Math.Abs(indexByPear - hourOffset[i]);
                if (diff > this.timingWidth - diff)
                    diff = this.timingWidth - diff;
                if (diff < minDiff)
                {
                    minDiff = diff;
                    h12ByPear = i;
                }
            }
            return h12ByPear;
        }

        ///
        /// Returns the angle of the top of the pear in radians
        /// 
        internal double findTopOfPear()
        {
            // Each column's score is the smallest edge-row count in a window of plus or minus half
            // backgroundCropPixelCount columns around it. A column wins only if its neighbours are
            // also dark deep from the last row. The winning column becomes maxI and the angle
            // maxA.
            int minTop = 0;
            int polarWidth = (int)System.Math.Ceiling(2 * System.Math.PI * source.dpi * properties.centrePercentageHigh);
            int startRow = (int)System.Math.Floor(radius * properties.centrePercentageLow);
            int endRow = (int)System.Math.Ceiling(radius * properties.centrePercentageHigh);
            this.pearPolar = source.convertToPolar(centre, 0, polarWidth, startRow, endRow);
            int peaerPolarHeight = pearPolar.height;
            int backgroundHalfCrop = -properties.backgroundCropPixelCount / 2;
            int colCropLimit = properties.backgroundCropPixelCount / 2;
            int[][] bits = pearPolar.bits;
            for (int i = 0; i < polarWidth; ++i)
            {
                int colPixelShift = i;
                int currentMinCount = peaerPolarHeight;
                for (int j = backgroundHalfCrop; j <= colCropLimit; j += 1)
                {
                    int colIndex = colPixelShift + j;
                    // Past the right edge the window wraps to the start, but columns before 0 are
                    // clamped to column 0 rather than wrapped.
                    if (colIndex >= polarWidth)
                    {
                        colIndex -= polarWidth;
                    }
                    else if (colIndex < 0)
                    {
                        colIndex = 0;
                    }
                    // Scans from the last row toward row 0 and stops at the first non-black pixel;
                    // a column with no non-black pixel keeps the full height.
                    for (int y = peaerPolarHeight - 1; y >= 0; --y)
                    {
                        int c = bits[y][colIndex];
                        if (!isBlack(c))
                        {
                            if (peaerPolarHeight - y + 1 >= currentMinCount)
                            {
                                break;
                            }
                            // With height 50 and the first non-black pixel at y 45, the count is
                            // 50 - 45 + 1 = 6.
                            currentMinCount = peaerPolarHeight - y + 1;
                            break;
                        }
                    }
                }
                // The largest window minimum wins, and the strict test keeps the earliest column
                // on ties.
                if (currentMinCount > minTop)
                {
                    minTop = currentMinCount;
                    maxI = i;
                }
            }
            // Column fraction to radians: maxI 100 of 400 gives pi/2.
            maxA = 2 * System.Math.PI * ((double)maxI / (double)polarWidth);
            return maxA;
        }

        private bool isBlack(int c)
        {
            // Only the value 0 counts as black here.
            return c == 0;
        }

        private void debugDisplay()
        {
            if (!Log.isDebug()) return;
        }

        /**
         * Finds the region of the centre polar image with the densest run of mark pixels. Counts
         * are capped per column, and the mark counts as found only when the run is at least 90% filled.
         */
        internal int findTimingAngleByCentreMark()
        {
            foundCentreTimingMark = false;
            BitmapXHistogram bh = BitmapXHistogram.creatBitmapXContiguousHistogram(centreTimingIndexPolar, centreTimingIndexPolar.isIndexColour);
            // Mark width in columns, as centreTimingMarkWidth minutes of 1440: 1440 columns and 10
            // minutes gives 10.
            int centreTimingMarkWidth = (int)System.Math.Floor(centreTimingIndexPolar.width * properties.centreTimingMarkWidth / 1440d);
            int wordTotal = 0;
            int maxMarkIndex = 0;
            for (int i = 0; i < centreTimingIndexPolar.width; i += 1)
            {
                // Each window ends at column i and reaches back, wrapping from column 0 to the
                // last column, so the returned index is the mark's trailing end.
                int o = i;
                int tc = 0;
                for (int w = 0; w < centreTimingMarkWidth; w += 1)
                {
                    int c = bh.colourCount[o];
                    // The cap of 20 stops a few dense columns from standing in for a whole mark.
                    if (c > 20) c = 20;
                    tc += c;
                    o -= 1;
                    if (o < 0)
                        o = centreTimingIndexPolar.width - 1;
                }
                // tc > 0 leaves an empty image at index 0 with the mark not found; >= keeps the
                // last of equal maxima.
                if (tc > 0 && tc >= wordTotal)   // We dont want to pick 0 up so some hack needed to bes this.
                {
                    wordTotal = tc;
                    maxMarkIndex = i;
                }
            }
            // With a 10-column mark the total must exceed 180 out of a possible 200.
            if (wordTotal > (0.9 * centreTimingMarkWidth * 20))
                foundCentreTimingMark = true;
            return maxMarkIndex;
        }
    }

    /// <summary>
    /// Converts between radians and degrees: pi/2 gives 90.
    /// </summary>
    internal class TrigUtil {
        internal const double RadiansToDegrees = 180.0 / System.Math.PI;
        internal const double DegreesToRadians = System.Math.PI / 180.0;

        internal static double toDegrees(double radians) { return radians * RadiansToDegrees; }
        internal static double toRadians(double degrees) { return degrees * DegreesToRadians; }
    }
}
