/*
 * Company card identification: the shared card identification read as a company card, followed by
 * the company card holder block.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CompanyCardIdentification : Identification
	{
	  #region Serialised Fields
    public CompanyCardHolderIdentification companyCardHolderIdentification;

		#endregion
		
		#region Consructors
		public CompanyCardIdentification()
		{
		}
		
		/// <summary>
		/// Hides the base Read; reached directly or through Identification.Read for CompanyCard.
		/// </summary>
		public new static CompanyCardIdentification Read(PackedAlignedReader r)
		{
			var e = new CompanyCardIdentification();
			
    	e.CardIdentification = CardIdentification.Read(r, EquipmentTypeCode.CompanyCard);
    	e.companyCardHolderIdentification = CompanyCardHolderIdentification.Read(r);
			
			return e;
		}
		#endregion
		
	}
}
