/*
 * Reads the workshop card holder identification from a PackedAlignedReader in fixed field order
 * and formats it as one line of text.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using System.Xml.Serialization;
	
	/// <summary>
	/// Class representing workshopCardHolderIdentification
	/// </summary>
	public class WorkshopCardHolderIdentification
	{
		#region Public Fields
		/// <summary>
		/// WorkshopName
		/// </summary>
		public Name WorkshopName;
		
		/// <summary>
		/// WorkshopAddress
		/// </summary>
		public Address WorkshopAddress;
		
		/// <summary>
		/// cardHolderName
		/// </summary>
		public HolderName CardHolderName;
		
		/// <summary>
		/// cardHolderPreferredLanguage
		/// </summary>
		[XmlAttribute]
		public string CardHolderPreferredLanguage;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public WorkshopCardHolderIdentification()
		{}
		#endregion
		
		#region Public methods
		/// <summary>
		/// Consumes the workshop name, the workshop address, the holder name and then a
		/// two-character preferred language, in that order. Swapping any step would misalign every
		/// later read from r.
		/// </summary>
		public static WorkshopCardHolderIdentification Read(
			PackedAlignedReader r)
		{
			WorkshopCardHolderIdentification whi = 
				new WorkshopCardHolderIdentification();
			
			whi.WorkshopName = Name.Read(r);
			whi.WorkshopAddress = Address.Read(r);
			
			whi.CardHolderName = HolderName.Read(r);
			
			whi.CardHolderPreferredLanguage = r.ReadString(2, 1);
			
			return whi;
		}
		
		/// <summary>
		/// ToString()
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public override string ToString()
		{
			// Calls ToString on the name, address and holder objects, so they must be set first.
			// On a default-constructed instance they are null and this throws
			// NullReferenceException.
			return 
				string.Format(
						"[WorkshopCardHolderIdentification: WorkshopName={0}, WorkshopAddress={1},CardHolderName={2}, CardHolderPreferredLanguage={3}]",
						WorkshopName.ToString(),
						WorkshopAddress.ToString(),
						CardHolderName.ToString(),
						CardHolderPreferredLanguage);
		}
		#endregion
	}
}
