/*
 * Identification subtype for workshop cards that adds the card holder block, which is read
 * straight after the card identification.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	/// <summary>
	/// Class representing WorkshopCardIdentification
	/// </summary>
	public class WorkshopCardIdentification : Identification
	{
		#region Public Fields
		/// <summary>
		/// workshopCardHolderIdentification
		/// </summary>
		public WorkshopCardHolderIdentification workshopCardHolderIdentification;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public WorkshopCardIdentification()
		{ }
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Reads CardIdentification as EquipmentTypeCode.WorkshopCard and then the holder
		/// identification from the position that follows. Both blocks must appear consecutively in
		/// this order.
		/// </summary>
		public static WorkshopCardIdentification Read(PackedAlignedReader r)
		{
			WorkshopCardIdentification id = new WorkshopCardIdentification();
			
			id.CardIdentification = 
				CardIdentification.Read(r, EquipmentTypeCode.WorkshopCard);
			
			id.workshopCardHolderIdentification =
				WorkshopCardHolderIdentification.Read(r);

			return id;
		}
		#endregion
	}
}
