/*
 * Wraps one calibration purpose byte from a packed stream as a CalibrationPurposeCode. The value
 * is written as an XML attribute and through a string enum converter for JSON.
 */
using System;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class CalibrationPurpose
    {
        [XmlAttribute]
        [JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public CalibrationPurposeCode Val;

        public CalibrationPurpose() { }

        public static CalibrationPurpose Read(PackedAlignedReader r)
        { 
            Byte ui8 = r.ReadByte();

	    // C# enum casts do not check the value, so a byte with no named member is kept as is, and
	    // ToString then prints it as a number.
	    CalibrationPurposeCode purposeCode = (CalibrationPurposeCode) ui8;
           return new CalibrationPurpose(purposeCode);

        }
        protected CalibrationPurpose(CalibrationPurposeCode newCode)
        {
            Val = newCode;
        }

        public override string ToString() {
            return Val.ToString();
        }
    }
}
