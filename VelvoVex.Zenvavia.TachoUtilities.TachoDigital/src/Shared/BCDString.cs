/*
 * Turns packed BCD bytes into a digit string: each byte yields its high nibble and then its low
 * nibble, each as one hex character.
 */
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class BCDString
  {
    #region Serialised Fields
    [XmlAttribute]
    public string Val;
    #endregion
    
		#region Constructors
		public BCDString()
		{
		}
		
		public static BCDString Read(PackedAlignedReader r, int size)
		{
			// size is a digit count, so it needs (size+1)/2 bytes. For an odd count the first high
			// nibble is padding and is skipped, so size 3 reads bytes 01 23 as "123".
			int read_len = (size+1)/2;
			var binbytes = r.ReadBytes(read_len);
			string strval = "";
			for(int i=0; i<binbytes.Length; i++) {
		        int val_high = (binbytes[i] >> 4);
		        int val_low = (binbytes[i] & 0x0F);
		        if (! (i==0 && ((size&1) != 0))) strval += val_high.ToString("X1");
		        strval += val_low.ToString("X1");
			}
			return new BCDString(strval);
		}
		
		protected BCDString(string newString) 
    {
    	Val = newString;
    }
		#endregion
		
    public override string ToString()
    {
			return string.Format("[BCDString: {0}]", Val);
    }
    
  }
}
