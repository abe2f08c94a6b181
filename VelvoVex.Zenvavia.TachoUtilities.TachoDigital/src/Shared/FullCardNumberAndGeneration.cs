/*
 * A full card number followed by a one-byte card generation, read in that order from the shared
 * reader.
 */
using System.Xml.Serialization;



namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
    public class FullCardNumberAndGeneration
    {
    	#region Serialised Fields
    	public FullCardNumber FullCardNumber;
    	public byte Generation;
    	#endregion
    	
    	#region Constructors
			public FullCardNumberAndGeneration()
			{
			}
			
			public static FullCardNumberAndGeneration Read(PackedAlignedReader r)
			{
				var f = new FullCardNumberAndGeneration();
			
				f.FullCardNumber = FullCardNumber.Read(r);
    		// The generation is kept as the raw byte, with no range check.
    		f.Generation = r.ReadByte();
    	
				return f;
			}
			#endregion

			public override string ToString()
			{
				return string.Format("FullCardNumberAndGeneration: FullCardNumber:{0}, Generation={1}", FullCardNumber.ToString(), Generation.ToString());
			}			
    }
}
