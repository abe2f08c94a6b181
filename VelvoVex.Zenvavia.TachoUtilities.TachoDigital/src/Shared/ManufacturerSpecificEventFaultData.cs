/*
 * Reads a manufacturer code followed by exactly three raw bytes of manufacturer-specific error
 * code, whatever the manufacturer.
 */
using System.Xml;
using System.Xml.Serialization;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class ManufacturerSpecificEventFaultData
  {
		#region Serialised Fields
    public ManufacturerCode ManufacturerCode;
    /// <summary>
    /// XmlSerializer writes a byte array attribute as base64 text.
    /// </summary>
    [XmlAttribute]
    public byte[] ManufacturerSpecificErrorCode;
    #endregion
		
    #region Constructors
    public ManufacturerSpecificEventFaultData()
    {
    }
    
    public static ManufacturerSpecificEventFaultData Read(PackedAlignedReader r)
    {
    	var m = new ManufacturerSpecificEventFaultData();
    	m.ManufacturerCode  = ManufacturerCode.Read(r);
    	m.ManufacturerSpecificErrorCode = r.ReadBytes(3);
    	return m;
    }
    #endregion
    
    public override string ToString()
    {
			return string.Format("[ManufacturerSpecificEventFaultData: ManufacturerCode={0}, ManufacturerSpecificErrorCode={1}]", ManufacturerCode.ToString(), ManufacturerSpecificErrorCode.ToString());
		}		
    
  }
}
