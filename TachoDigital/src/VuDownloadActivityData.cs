/*
 * Reads the download record kept with a card download: the downloading time, the card number, then
 * the company or workshop name, in that order.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.CardDownload Data Block - Vehicle Unit Data Block: VuDownloadActivityData 
    /// </summary>
    public class VuDownloadActivityData {
        public TimeReal downloadingTime;
        public FullCardNumber fullCardNumber;
        public Name companyOrWorkshopName;
        public VuDownloadActivityData() { }
        public static VuDownloadActivityData Read(PackedAlignedReader r) {
            VuDownloadActivityData v = new VuDownloadActivityData();
            v.downloadingTime = TimeReal.Read(r);
            v.fullCardNumber = FullCardNumber.Read(r);
            v.companyOrWorkshopName = Name.Read(r);
            return v;
        }
    } 
} // namespace
