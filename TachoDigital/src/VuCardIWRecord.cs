/*
 * Reads one card insertion/withdrawal entry field by field in stream order. The order is holder
 * and card data, insertion time and odometer, the slot byte, withdrawal time and odometer,
 * previous-vehicle info, then the manual-input byte.
 */
namespace TachoDigital {
    using System.Xml.Serialization;
    /// <summary>
    /// VU.Activity record - Vehicle Unit Data Block: VuCardIWRecord
    /// </summary>
    public class VuCardIWRecord {
        public HolderName cardHolderName;
        public FullCardNumber fullCardNumber;
        public TimeReal cardExpiryDate;
        public TimeReal cardInsertionTime;
        public OdometerShort vehicleOdometerValueAtInsertion;
        [XmlAttribute]
        public CardSlotNumberCode cardSlotNumber;
        public TimeReal cardWithdrawalTime;
        public OdometerShort vehicleOdometerValueAtWithdrawal;
        public PreviousVehicleInfo previousVehicleInfo;
        [XmlAttribute]
        public ManualInputFlagCode manualInputFlag;		
        public VuCardIWRecord() { }
        public static VuCardIWRecord Read(PackedAlignedReader r) {
            VuCardIWRecord v = new VuCardIWRecord();
            v.cardHolderName = HolderName.Read(r);
            v.fullCardNumber = FullCardNumber.Read(r);
            v.cardExpiryDate = TimeReal.Read(r);
            v.cardInsertionTime = TimeReal.Read(r);
            v.vehicleOdometerValueAtInsertion = OdometerShort.Read(r);
            // Cast from one byte without a range check, so a value with no named
            // CardSlotNumberCode member is kept as its bare number.
            v.cardSlotNumber = (CardSlotNumberCode) r.ReadByte();
            v.cardWithdrawalTime = TimeReal.Read(r);
            v.vehicleOdometerValueAtWithdrawal = OdometerShort.Read(r);
            v.previousVehicleInfo = PreviousVehicleInfo.Read(r);
            // The same unchecked one-byte cast as the slot number.
            v.manualInputFlag = (ManualInputFlagCode) r.ReadByte(); 
            return v;
        }
    }   
} // namespace
