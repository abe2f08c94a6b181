using System.Drawing;

namespace TM.Tacho.Analogue.DiskImageProcessing
    {
    /// <summary>
    /// A contiguous period identified with a mode, start time and finish time.
    /// </summary>
    internal class TachoDiskAnalysisPeriod
        {
        /// <summary>
        /// Fields are changed in place by the TachoDiskAnalysis fixing methods, so the period's
        /// values can differ from what was first added.
        /// </summary>
        internal TachoDiskAnalysis.Mode mode;
        internal int start;
        /// <summary>
        /// Seconds from midnight; it can be less than start when the period wraps past midnight.
        /// </summary>
        internal int finish;
        internal string message;
        internal TachoDiskAnalysisPeriod( TachoDiskAnalysis.Mode mode, int start, int finish, string message )
            {
            this.mode = mode;
            this.start = start;
            this.finish = finish;
            this.message = message;
            }
        /// <summary>
        /// Returns the mode that this period relates to
        /// </summary>
        internal TachoDiskAnalysis.Mode EventMode
            { get { return mode; } }
        /// <summary>
        /// Returns the start time as a number of seconds from midnight
        /// </summary>
        internal int Start
            { get { return start; } }
        /// <summary>
        /// Returns the length of the period in seconds
        /// </summary>
        internal int Length
            { get { return finish - start; } }
        }

    /// <summary>
    /// Information about the contents of the tachograph record sheet or image
    /// </summary>
    public class TachoDiskAnalysisImage
        {
        /// <summary>
        /// The entire image rectangle
        /// </summary>
        public System.Drawing.Rectangle original;
        /// <summary>
        /// The rectangle that just contains the tachograph record sheet
        /// </summary>
        public System.Drawing.Rectangle disk;
        /// <summary>
        /// The point that identifies the centre of the tachograph record sheet
        /// </summary>
        public System.Drawing.Point centre;
        /// <summary>
        /// The horizontal resolution of the tachograph record sheet image
        /// </summary>
        public int dpi;
        /// <summary>
        /// The colour depth of the tachograph record sheet image
        /// </summary>
        public int depth;
        /// <summary>
        /// The measured rotation of the tachograph record sheet relative to horizontal or zero degrees.
        /// Where applicable, this angle relates to the angle view that the tachograph record sheet is measured from.
        /// </summary>
        public double angle;
        }

    /// <summary>
    /// A note with no time span, kept in analysisMessages when a zero-length period was added with
    /// a message.
    /// </summary>
    internal class TachoDiskAnalysisMessage
        {
       internal TachoDiskAnalysis.Mode mode;
        internal string message;
        }
    }
