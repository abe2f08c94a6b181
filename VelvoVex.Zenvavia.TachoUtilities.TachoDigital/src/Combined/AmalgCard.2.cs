/*
 * Builds a card object from a CombinedCard by copying sections of its G2Card into the fields
 * inherited from Card, then passing both objects to the Amalgamator passes for places, vehicles
 * and events. AmalgamateData needs an instance made with the constructor that takes a
 * CombinedCard, since only that one sets the source. The result can then be written out as XML or
 * JSON through GenericSerialiser.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Combined
{
    using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived;
	using Shared;
	using TachoDigital.Gen2;
	
	/// <summary>
	/// Description of AmalgCard.
	/// </summary>
	public class AmalgCard : Card
	{
        /// <summary>
        /// Source of every value AmalgamateData copies; it is set once by the CombinedCard
        /// constructor and stays null with the parameterless one.
        /// </summary>
        readonly CombinedCard Combined;

        /// <summary>
        /// Gives the base ImageFlags.AsNull and leaves Combined null, so AmalgamateData cannot run
        /// on an instance built this way.
        /// </summary>
        public AmalgCard()
            : base(ImageFlags.AsNull)
        {
        }
        
		public AmalgCard(
            CombinedCard cardData)
            : base()
		{
            Combined = cardData;
        }
        
        public void AmalgamateData()
        {
            ApplicationIdentification = 
                Combined.G2Card.ApplicationIdentification;
            CardICCIdentification = 
                Combined.G2Card.CardICCIdentification;
            CardChipIdentification =
                Combined.G2Card.CardChipIdentification;
            SpecificConditions = 
                Combined.G2Card.SpecificConditions;
            Identification = 
                Combined.G2Card.Identification;
            CardDownload = 
                Combined.G2Card.CardDownload;
            CardDrivingLicenseInfo = 
                Combined.G2Card.CardDrivingLicenseInfo;
            CardDriverActivity = 
                Combined.G2Card.CardDriverActivity;
            CardCurrentUsage = 
                Combined.G2Card.CardCurrentUsage;
            CardControlActivityData = 
                Combined.G2Card.CardControlActivityData;

            // Replaces the flags with a gen2 card image after the G2 sections are copied.
            ImageFlags = new ImageFlags(EImageType.Card, EGen.gen2, false);

            // The three Amalgamator passes get both the combined source and this card, after the
            // copied G2 sections and flags are already in place.
            Amalgamator.AmalgamateCardPlace(Combined, this);
            Amalgamator.AmalgamateCardVeh(Combined, this);
            Amalgamator.AmalgamateEventData(Combined, this);
        }

		public override string GetXML(string ns = null)
        {
            // Hands the Gen2 and Gen1.Derived namespace names to the serialiser together with the
            // xml format.
            return GenericSerialiser.SerialiseObject(
                    ESerialiser.xml,
                    this, 
                    "VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2",
                    "VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived");
        }
        
        public override string GetJson()
        {
            // JSON output passes null for both namespace arguments.
            return GenericSerialiser.SerialiseObject(
                ESerialiser.json,
                this, null, null);
        }
	}
}
