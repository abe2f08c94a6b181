namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	/// <summary>
	/// Class representing WorkshopCardApplicationIdentification: pg61,3.2.4.4.1: Binary as per File Structure Appendix 2.2.6.2
	/// </summary>
	/*	typeOfTachographCardId		EquipmentType	1	INTEGER	NOTE 1
	  	cardStructureVersion		CardStructureVersion	2	INTEGER OPTIONAL
	  	noOfEventsPerType			NoOfEventsPerType	1	INTEGER OPTIONAL
	  	noOfFaultsPerType			NoOfFaultsPerType	1	INTEGER OPTIONAL
	 * */
	public class WorkshopCardApplicationIdentificationBase : ApplicationIdentification
	{
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public WorkshopCardApplicationIdentificationBase()
		{ }
		#endregion
	}
}
