/*
 * Reads one company lock entry: lock-in and lock-out times, then the company name, address and
 * card number. Each nested reader consumes its part in exactly this order, so swapping lines
 * misreads every later field.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Activity record - Vehicle Unit Data Block: VuCompanyLocksRecord 
    /// </summary>
    public class VuCompanyLocksRecord {
        public TimeReal lockInTime;
        public TimeReal lockOutTime;
        public Name companyName;
        public Address companyAddress;
        public FullCardNumber companyCardNumber;
        public VuCompanyLocksRecord() { }
        public static VuCompanyLocksRecord Read(PackedAlignedReader r) {
            VuCompanyLocksRecord v = new VuCompanyLocksRecord();
            v.lockInTime = TimeReal.Read(r);
            v.lockOutTime = TimeReal.Read(r);
            v.companyName = Name.Read(r);
            v.companyAddress = Address.Read(r);
            v.companyCardNumber = FullCardNumber.Read(r);
            return v;
        }
    } 
} // namespace
