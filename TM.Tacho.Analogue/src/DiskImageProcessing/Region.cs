using System.Drawing.Imaging;
using System.Drawing;
using TM.Objects;
using System.Drawing.Drawing2D;
using Zenvavia.Model;

namespace TM.Tacho.Analogue.DiskImageProcessing
{
    /// <summary>
    /// A struct to ease the handling of image regions.
    /// </summary>
    public struct Region
    {
        /// <summary>
        /// The bounds of the region.
        /// </summary>
        public Rectangle bounds;
        /// <summary>
        /// The type of region.
        /// </summary>
        public int type;
        /// <summary>
        /// The index of the region in the list of regions.
        /// </summary>
        public int index;


    }
}
