/*
 * Reads a key identifier after one leading byte: an extended serial number, a certificate request
 * ID and a certification authority key identifier, in that order.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class KeyIdentifier
  {
    #region Public Fields
    #region Serialised Fields
    public ExtendedSerialNumber ExtendedSerialNumber;
    public CertificateRequestID CertificateRequestID;
    public CertificationAuthorityKID CertificationAuthorityKID;
    #endregion
    #endregion
    
		#region Constructors  	    
    public KeyIdentifier()
    {
    }
    
    public static KeyIdentifier Read(PackedAlignedReader r)
    {
    	var k = new KeyIdentifier();

    	var keyIdLen = r.ReadByte();
    	// The three parts are read back to back from the same reader, so changing their order
    	// shifts every later field.
    	k.ExtendedSerialNumber = ExtendedSerialNumber.Read(r);
    	k.CertificateRequestID = CertificateRequestID.Read(r);
    	k.CertificationAuthorityKID = CertificationAuthorityKID.Read(r);

    	return k;
    }
		#endregion
		
		public override string ToString()
		{
			// Throws if any of the three parts is null.
			return string.Format("[KeyIdentifier: ExtendedSerialNumber={0}, CertificateRequestID={1}, CertificationAuthorityKID={2}]", ExtendedSerialNumber.ToString(), CertificateRequestID.ToString(),CertificationAuthorityKID.ToString());
		}		

  }
}
