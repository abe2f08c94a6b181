/*
 * Reads an equipment type followed by a card structure version, in that order, from the shared
 * reader. PopulateAI fills an existing instance while Read creates a new one; both consume the
 * same bytes.
 */
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class ApplicationIdentification
  {
    #region Serialised Fields
    // Note that we have had to break these up as XML serialisation only likes 2 value tuples.
    public EquipmentType TypeOfTachographCardId;
    public CardStructureVersion CardStructureVersion;
    #endregion
    
		#region Constructors
		public ApplicationIdentification()
		{
		}
		
		/// <summary>
		/// Overwrites both fields in place, advancing the reader past them.
		/// </summary>
		public void PopulateAI(PackedAlignedReader r)
		{
			TypeOfTachographCardId = EquipmentType.Read(r);
			CardStructureVersion = CardStructureVersion.Read(r);
		}
		
		public static ApplicationIdentification Read(PackedAlignedReader r)
		{
			var a = new ApplicationIdentification();
			a.TypeOfTachographCardId = EquipmentType.Read(r);
			a.CardStructureVersion = CardStructureVersion.Read(r);
    	return a;
		}
		#endregion
		
		


  }
}
