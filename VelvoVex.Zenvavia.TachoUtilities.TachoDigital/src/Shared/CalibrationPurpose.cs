/*
 * Wraps a one-byte calibration purpose code, read from the reader and cast to
 * CalibrationPurposeCode; JSON output writes the enum through StringEnumConverter.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class CalibrationPurpose
  {
    #region Serialised Fields
    [XmlAttribute]
    [JsonConverter(typeof(StringEnumConverter))]
    public CalibrationPurposeCode Val;
    #endregion
    
		#region Constructors
		public CalibrationPurpose()
		{
		}
		
		public static CalibrationPurpose Read(PackedAlignedReader r)
		{
			var value = r.ReadByte();
			// The cast does not check the value, so a byte with no matching enum name is kept as
			// its number.
			var newCode = (CalibrationPurposeCode) value;
			return new CalibrationPurpose(newCode);
		}
		#endregion
		
		protected CalibrationPurpose(CalibrationPurposeCode newCode) 
    {
    	Val = newCode;
    }
   
    public override string ToString()
    {
    	return string.Format("[CalibrationPurpose:{0}]", Val.ToString());
    }
  }
}
