using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class PublicKey : CertificateContentBase
  {
    #region Serialised Fields
    public byte[] RsaKeyModulus;
    public byte[] RsaKeyPublicExponent;
    #endregion    
    
		#region Constructors    
    public PublicKey()
    {
    }
    
    public override void Read(PackedAlignedReader r, int? length)
    {
			// The base header is read with a fixed length of 79. The number of modulus bytes then
			// comes from RecordSize. These bytes hold the whole key, so no exponent is read and
			// RsaKeyPublicExponent stays null.
			base.Read(r, 79);
			RsaKeyModulus = r.ReadBytes(this.RecordSize);

    	
    }
		#endregion
		
    
		public override string ToString()
		{
			return string.Format("[PublicKey: RsaKeyModulus:{0}, RsaKeyPublicExponent={1}]", RsaKeyModulus.ToString(), RsaKeyPublicExponent);		
		}				
  }
}
