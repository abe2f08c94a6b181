/*
 * Decodes one control activity record: the control type byte, the control time, the controlled
 * card number and vehicle registration, and the start and end of the downloaded period. The fields
 * are read back to back with no length prefix, so ControlCardActivityData can step through records
 * simply by calling Read repeatedly.
 */
using System;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class ControlCardActivityRecord
    {
        [XmlAttribute]
        [JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public ControlTypeCode ControlType;
        public TimeReal ControlTime;
        public FullCardNumber ControlledCardNumber;
        public VehicleRegistrationIdentification ControlledVehicleRegistration;
        public TimeReal ControlDownloadPeriodBegin;
        public TimeReal ControlDownloadPeriodEnd;

        public ControlCardActivityRecord () {}

        public static  ControlCardActivityRecord Read (PackedAlignedReader r) {
            ControlCardActivityRecord controlCardActivityRecord = new ControlCardActivityRecord ();
            // The byte is cast straight to ControlTypeCode, so values with no named member are
            // kept as plain numbers.
            controlCardActivityRecord.ControlType = (ControlTypeCode)r.ReadByte ();
            controlCardActivityRecord.ControlTime = TimeReal.Read (r, TimeReal.ETimeLength.DateTime);
            controlCardActivityRecord.ControlledCardNumber = FullCardNumber.Read (r);
            controlCardActivityRecord.ControlledVehicleRegistration = VehicleRegistrationIdentification.Read (r);
            // Both period bounds use the date-and-time form, the same as the control time.
            controlCardActivityRecord.ControlDownloadPeriodBegin = TimeReal.Read (r, TimeReal.ETimeLength.DateTime);
            controlCardActivityRecord.ControlDownloadPeriodEnd = TimeReal.Read (r, TimeReal.ETimeLength.DateTime);
            return controlCardActivityRecord;
        }

        public override string ToString ()
        {
            // Every member's ToString is called, so all six fields must be set before this runs.
            return String.Format ("[ControlCardActivityRecord: ControlType={0}, ControlTime={1}, ControlledCardNumber={2}, ControlledVehicleRegistration={3},ControlDownloadPeriodBegin={4},ControlDownloadPeriodEnd={5}]", this.ControlType.ToString(), this.ControlTime.ToString(), this.ControlledCardNumber.ToString(), this.ControlledVehicleRegistration.ToString(), this.ControlDownloadPeriodBegin.ToString(), this.ControlDownloadPeriodEnd.ToString()); 
        }

    }
}
