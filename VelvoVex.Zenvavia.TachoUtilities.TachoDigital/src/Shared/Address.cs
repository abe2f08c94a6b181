/*
 * Holds a postal address, read as a code-page byte followed by a 35-byte string decoded with that
 * code page. The constructor trims surrounding whitespace from the text, so a null string throws
 * there.
 */
using System;
using System.Xml.Serialization;



namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class Address
	{
		#region Serialised Fields		
    [XmlAttribute]
    public byte CodePage;
    [XmlAttribute]
    public string Val;
		#endregion
    
		#region Consructors
		public Address()
		{
		}
		
		public static Address Read(PackedAlignedReader r)
		{
			var codePage = r.ReadByte();
			var val = r.ReadString(35, codePage);
			return new Address(codePage, val);
		}
		#endregion


		public Address(byte newCodePage, string newAddress)
    {
    	CodePage = newCodePage;
    	Val = newAddress.Trim();
    }
		
		public override string ToString()
		{
			return string.Format("[Address: {0}]", Val);
		}		
	}
}
