/*
 * A person's name, read as two Name values from consecutive reader positions: surname first, then
 * first names.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class HolderName
	{
		#region Serialised Fields		
    public Name HolderSurname;
    public Name HolderFirstNames;
		#endregion
    
		#region Consructors
		public HolderName()
		{
		}
		
		public static HolderName Read(PackedAlignedReader r)
		{
			var t = new HolderName();
			t.HolderSurname = Name.Read(r);
			t.HolderFirstNames = Name.Read(r);
			return t;
		}
		#endregion
		
		public override string ToString()
		{
			// Throws if either part is null.
			return string.Format("[HolderName: Surname:{0}, FirstNames={1}]", HolderSurname.ToString(), HolderFirstNames.ToString());
		}		
	}
}
