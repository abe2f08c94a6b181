/*
 * Builds small integer kernels as new BitmapArray objects on every call. They are 3x3 Prewitt and
 * Sobel gradient kernels for each axis, plus three masks that mark a hole of one or two cells
 * inside a border of ones. A caller may change a returned mask without affecting later calls.
 */
namespace TM.Tacho.Analogue.DiskImageProcessing {
    internal class BitmapStandardMasks {
        internal BitmapStandardMasks () {
            // pretty much just want a semi-static class
        }

        /// <summary>
        /// The top row is +1 and the bottom row -1, so the kernel responds to a change in intensity
        /// between the rows above and below the centre. Its entries sum to zero, so a flat area
        /// gives zero.
        /// </summary>
        internal static BitmapArray getPrewittY () {
            BitmapArray mask=new BitmapArray (3,3);
            mask.bits[0][0]=1;
            mask.bits[0][1]=1;
            mask.bits[0][2]=1;
            mask.bits[1][0]=0;
            mask.bits[1][1]=0;
            mask.bits[1][2]=0;
            mask.bits[2][0]=-1;
            mask.bits[2][1]=-1;
            mask.bits[2][2]=-1;
            return mask;
        }

        /// <summary>
        /// The Y kernel turned on its side: the left column is +1 and the right column -1.
        /// </summary>
        internal static BitmapArray getPrewittX () {
            BitmapArray mask=new BitmapArray (3,3);
            mask.bits[0][0]=1;
            mask.bits[0][1]=0;
            mask.bits[0][2]=-1;
            mask.bits[1][0]=1;
            mask.bits[1][1]=0;
            mask.bits[1][2]=-1;
            mask.bits[2][0]=1;
            mask.bits[2][1]=0;
            mask.bits[2][2]=-1;
            return mask;
        }

        /// <summary>
        /// Like Prewitt Y, but the middle column is weighted 2, so the pixels directly above and
        /// below the centre count twice.
        /// </summary>
        internal static BitmapArray getSobelY () {
            BitmapArray mask=new BitmapArray (3,3);
            mask.bits[0][0]=1;
            mask.bits[0][1]=2;
            mask.bits[0][2]=1;
            mask.bits[1][0]=0;
            mask.bits[1][1]=0;
            mask.bits[1][2]=0;
            mask.bits[2][0]=-1;
            mask.bits[2][1]=-2;
            mask.bits[2][2]=-1;
            return mask;
        }

        internal static BitmapArray getSobelX () {
            BitmapArray mask=new BitmapArray (3,3);
            mask.bits[0][0]=1;
            mask.bits[0][1]=0;
            mask.bits[0][2]=-1;
            mask.bits[1][0]=2;
            mask.bits[1][1]=0;
            mask.bits[1][2]=-2;
            mask.bits[2][0]=1;
            mask.bits[2][1]=0;
            mask.bits[2][2]=-1;
            return mask;
        }

        /// <summary>
        /// A 3x3 border of ones with a single zero at the centre.
        /// </summary>
        internal static BitmapArray getSingleHole () {
            BitmapArray mask=new BitmapArray (3,3);
            mask.bits[0][0]=1;
            mask.bits[0][1]=1;
            mask.bits[0][2]=1;
            mask.bits[1][0]=1;
            mask.bits[1][1]=0;
            mask.bits[1][2]=1;
            mask.bits[2][0]=1;
            mask.bits[2][1]=1;
            mask.bits[2][2]=1;
            return mask;
        }

        internal static BitmapArray get2x1Hole () {
            // From the indexing, the constructor takes width then height, and bits is indexed
            // [row][column]. This mask therefore has 4 rows of 3, with its two zero cells stacked
            // vertically in column 1.
            BitmapArray mask=new BitmapArray (3,4);
            mask.bits[0][0]=1;
            mask.bits[0][1]=1;
            mask.bits[0][2]=1;
            mask.bits[1][0]=1;
            mask.bits[1][1]=0;
            mask.bits[1][2]=1;
            mask.bits[2][0]=1;
            mask.bits[2][1]=0;
            mask.bits[2][2]=1;
            mask.bits[3][0]=1;
            mask.bits[3][1]=1;
            mask.bits[3][2]=1;
            return mask;
        }

        internal static BitmapArray get1x2Hole () {
            // 3 rows of 4, with the two zero cells side by side in row 1.
            BitmapArray mask=new BitmapArray (4,3);
            mask.bits[0][0]=1;
            mask.bits[0][1]=1;
            mask.bits[0][2]=1;
            mask.bits[0][3]=1;
            mask.bits[1][0]=1;
            mask.bits[1][1]=0;
            mask.bits[1][2]=0;
            mask.bits[1][3]=1;
            mask.bits[2][0]=1;
            mask.bits[2][1]=1;
            mask.bits[2][2]=1;
            mask.bits[2][3]=1;
            return mask;
        }
    }
}
