/*
 * Reads the software identification: a fixed string read with arguments 4 and 1, followed by the
 * installation date.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Overview data block - Vehicle Unit Data Block: VuSoftwareIdentification 
    /// </summary>
    public class VuSoftwareIdentification {
        [XmlAttribute]
        public string vuSoftwareVersion;
        public TimeReal vuSoftInstallationDate;
        public VuSoftwareIdentification() { }
        public static VuSoftwareIdentification Read(PackedAlignedReader r) {
            VuSoftwareIdentification v = new VuSoftwareIdentification();
            // Kept untrimmed as read.
            v.vuSoftwareVersion = r.ReadString(4,1);
            v.vuSoftInstallationDate = TimeReal.Read(r);
            return v; 
        }
    }   
} // namespace
