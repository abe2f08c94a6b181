/*
 * Reads the VU identity: manufacturer name and address, part number, serial number, software
 * identification, manufacturing date and approval number. Each field consumes its part of the
 * stream in this order.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Overview Data Block - Vehicle Unit Data Block: VuIdentification 
    /// </summary>
    public class VuIdentification {
        public Name vuManufacturerName;
        public Address vuManufacturerAddress;
        [XmlAttribute]
        public string vuPartNumber;
        public ExtendedSerialNumber vuSerialNumber;
        public VuSoftwareIdentification vuSoftwareIdentification;
        public TimeReal vuManufacturingDate;
        [XmlAttribute]
        public string vuApprovalNumber;
        public VuIdentification() { }
        public static VuIdentification Read(PackedAlignedReader r) {
            VuIdentification v = new VuIdentification();
            v.vuManufacturerName = Name.Read(r);
            v.vuManufacturerAddress = Address.Read(r);
            // Kept as read, without the Trim applied to vuApprovalNumber.
            v.vuPartNumber = r.ReadString(16,1);
            v.vuSerialNumber = ExtendedSerialNumber.Read(r);
            v.vuSoftwareIdentification = VuSoftwareIdentification.Read(r);
            v.vuManufacturingDate = TimeReal.Read(r); 
            // Trim drops leading and trailing whitespace from the fixed-width read.
            v.vuApprovalNumber = r.ReadString(8,1).Trim();
            return v;
        }
    }   
} // namespace
