/*
 * Reads a block counter by calling BCDString.Read with 4 and copying the resulting val into a new
 * instance through the private constructor. The public parameterless constructor serves
 * XmlSerializer.
 */
namespace TachoDigital { 
    /// <summary>
    /// VuDataBlockCounter of 2 bytes
    /// </summary>
    public class VuDataBlockCounter : BCDString {
        private VuDataBlockCounter(BCDString source) : base(source.val) { }
        public VuDataBlockCounter() { }
        public static VuDataBlockCounter Read(PackedAlignedReader r) {
            BCDString b = BCDString.Read(r, 4);
            return new VuDataBlockCounter(b);
        }
    } // class VuDataBlockCounter
} // namespace
