/*
 * A consent entry: a card number and generation followed by one consent byte.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class VuITSConsentRecord
  {
  	#region Serialised Fields
    public FullCardNumberAndGeneration CardNumberAndGen;
    [XmlAttribute]
    public bool Consent;
    #endregion
    
		#region Constructors
		public VuITSConsentRecord()
		{
		}
		
		public static VuITSConsentRecord Read(PackedAlignedReader r)
		{
			var v = new VuITSConsentRecord();
			 v.CardNumberAndGen = FullCardNumberAndGeneration.Read(r);
    	// Convert.ToBoolean turns zero into false and any other byte value into true.
    	v.Consent = Convert.ToBoolean(r.ReadByte());
			return v;
		}
		#endregion
		
		public override string ToString()
		{
			return string.Format("[VuITSConsentRecord: CardNumberAndGen={0}, consent={1}]", CardNumberAndGen.ToString(), Consent.ToString());
		}		
  }
}
