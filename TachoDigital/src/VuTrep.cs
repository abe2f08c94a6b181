namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    /// <summary>
    /// VuTrep - Vehicle Unit Transfer something...
    /// </summary>
    public class VuTrep {
        /// <summary>
        /// Excluded from XML. The signature reaches the output as Base64 through ValString instead.
        /// </summary>
        [XmlIgnore]
        public byte[] signature;
        public VuTrep() { }
        /// <summary>
        /// The empty setter lets XmlSerializer include this read-only value.
        /// </summary>
        public string ValString {
            get {
                // Null when signature is null, which is the case when the block was read without
                // readSig.
                return signature == null ? null : System.Convert.ToBase64String(signature);
            } set {}
        }
    }
} // namespace
