using System;
using System.Drawing;

namespace TM.Tacho.Analogue.DiskImageProcessing
{
    /// <summary>
    /// A scanned chart disc and its analysis. The disc is the area of the scan that is not black
    /// background; the timing (TachoDiskTiming) gives the angle of midnight; the trace band
    /// (tracePercentageLow to tracePercentageHigh of the radius) is unwrapped clockwise from that
    /// angle, one column a time step, and each column's trace thickness gives its mode by the
    /// analyser's mode boundaries: thin (or no) trace rest, then available, working and driving.
    /// </summary>
    internal class TachoDiskImage
    {
        private static readonly TachoDiskAnalysis.Mode[] modeByBoundary =
        {
            TachoDiskAnalysis.Mode.Rest, TachoDiskAnalysis.Mode.Available, TachoDiskAnalysis.Mode.Working, TachoDiskAnalysis.Mode.Driving
        };

        internal BitmapArray source;
        internal Point frontCentre;
        internal int frontRadius;
        internal double qualityIndex = 1.0;
        internal double timingAngle;

        private TachoDiskAnalysis analysis = new TachoDiskAnalysis();
        private TachoDiskAnalyzerProperties properties;

        internal TachoDiskImage(Bitmap bitmap)
        {
            this.source = BitmapArray.fromBitmap(bitmap);
            this.properties = TachoDiskAnalyzerProperties.getProperties();
        }

        internal void debug(string message, params object[] args)
        {
            Log.debug(message, args);
            analysis.addDebug(message, args);
        }

        internal void warning(string message, params object[] args)
        {
            Log.warning(message, args);
            analysis.addWarning(message, args);
        }

        internal void error(string message, params object[] args)
        {
            Log.error(message, args);
            analysis.addError(message, args);
        }

        internal TachoDiskAnalysis analyze()
        {
            analysis.start();
            analysis.image.original = new Rectangle(0, 0, source.width, source.height);
            analysis.image.dpi = (int)source.dpi;
            analysis.image.depth = source.depth;
            findDisk();
            TachoDiskTiming timing = new TachoDiskTiming(this);
            timing.analyzeTiming();
            this.timingAngle = timing.getTimingAngle();
            analysis.image.angle = this.timingAngle;
            readTrace();
            analysis.qualityIndex = this.qualityIndex;
            analysis.status = qualityIndex < 0.5 ? "poor" : "ok";
            analysis.finish();
            return analysis;
        }

        /// <summary>
        /// The disc's bounds, centre and radius; a disc that is not round or not of the expected size
        /// lowers the quality. An image that carries no resolution takes it from the disc's size.
        /// </summary>
        private void findDisk()
        {
            Rectangle disk = BitmapSearch.simpleCrop(source, BitmapArray.BLACK, properties.backgroundCropPixelCount);
            analysis.image.disk = disk;
            // The centre is the middle of the disc's chords that the image edges do not cut (the
            // scan's crop may cut a side off), the radius its furthest whole side.
            int cx = chordMiddle(disk, true), cy = chordMiddle(disk, false);
            this.frontCentre = new Point(cx, cy);
            this.frontRadius = Math.Max(Math.Max(cx - disk.X, disk.Right - 1 - cx), Math.Max(cy - disk.Y, disk.Bottom - 1 - cy));
            analysis.image.centre = this.frontCentre;
            if (source.dpi < 1)
            {
                source.dpi = Math.Round(2 * frontRadius / properties.diskSize);
                analysis.image.dpi = (int)source.dpi;
            }
            if (Math.Abs(disk.Width - disk.Height) > properties.diskRoundnessTolerance * disk.Width)
            {
                warning("Disk is not round", disk.Width, disk.Height);
                qualityIndex *= 0.9;
            }
            double expected = properties.diskSize * source.dpi;
            if (Math.Abs(2 * frontRadius - expected) > properties.diskSizeTolerance * expected)
            {
                warning("Disk size unexpected", 2 * frontRadius, expected);
                qualityIndex *= 0.9;
            }
        }

        /// <summary>The median middle of the disc's whole chords: its rows (for x) or its columns (for y).</summary>
        private int chordMiddle(Rectangle disk, bool rows)
        {
            var middles = new System.Collections.Generic.List<int>();
            int lines = rows ? source.height : source.width, length = rows ? source.width : source.height;
            for (int i = 0; i < lines; i++)
            {
                int first = -1, last = -1;
                for (int j = 0; j < length; j++)
                {
                    if (!BitmapArray.isBlack(rows ? source.bits[i][j] : source.bits[j][i]))
                    {
                        if (first < 0)
                            first = j;
                        last = j;
                    }
                }
                if (first > 0 && last < length - 1)
                    middles.Add((first + last) / 2);
            }
            if (middles.Count == 0)
                return rows ? disk.X + disk.Width / 2 : disk.Y + disk.Height / 2;
            middles.Sort();
            return middles[middles.Count / 2];
        }

        private void readTrace()
        {
            int width = (int)properties.traceImageWidth(source.dpi);
            int radiusLow = (int)Math.Floor(frontRadius * properties.tracePercentageLow);
            int radiusHigh = (int)Math.Ceiling(frontRadius * properties.tracePercentageHigh);
            BitmapArray trace = source.convertToPolar(frontCentre, timingAngle, width, radiusLow, radiusHigh);
            int[] modeLow = new int[modeByBoundary.Length];
            int[] modeHigh = new int[modeByBoundary.Length];
            properties.setModeBoundaries(source.dpi, modeLow, modeHigh);

            int[] modes = new int[width];
            for (int x = 0; x < width; x++)
            {
                int thickness = traceThickness(trace, x);
                int m = modeByBoundary.Length - 1;
                for (int i = 0; i < modeByBoundary.Length; i++)
                {
                    if (thickness >= modeLow[i] && thickness < modeHigh[i])
                    {
                        m = i;
                        break;
                    }
                }
                modes[x] = m;
            }

            // A run of columns no longer than the minimum trace length (such as the edge of a trace,
            // caught in part by one column) takes the mode before it.
            int minimumColumns = (int)Math.Ceiling(properties.minimumTraceLength * width / TachoDiskAnalysis.DAY);
            int runStart = 0;
            for (int x = 1; x <= width; x++)
            {
                if (x < width && modes[x] == modes[runStart])
                    continue;
                if (x - runStart <= minimumColumns && runStart > 0)
                {
                    for (int i = runStart; i < x; i++)
                        modes[i] = modes[runStart - 1];
                }
                runStart = x;
            }

            runStart = 0;
            for (int x = 1; x <= width; x++)
            {
                if (x < width && modes[x] == modes[runStart])
                    continue;
                analysis.addPeriod(modeByBoundary[modes[runStart]], (int)((long)runStart * TachoDiskAnalysis.DAY / width), (int)((long)x * TachoDiskAnalysis.DAY / width));
                runStart = x;
            }
        }

        /// <summary>
        /// The height of the trace in one column: from its first to its last black pixel, over white
        /// gaps of at most maxModeWhiteCount pixels; the longest such run of the column.
        /// </summary>
        private int traceThickness(BitmapArray trace, int x)
        {
            int best = 0, start = -1, last = -1;
            for (int y = 0; y < trace.height; y++)
            {
                if (!BitmapArray.isBlack(trace.bits[y][x]))
                    continue;
                if (start < 0 || y - last - 1 > properties.maxModeWhiteCount)
                    start = y;
                last = y;
                best = Math.Max(best, last - start + 1);
            }
            return best;
        }
    }
}
