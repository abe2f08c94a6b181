/*
 * Builds one Gen2-shaped card out of a card that holds both a Gen1 and a Gen2 part. The
 * constructor that takes a CombinedCard only stores it. AmalgamateData must be called afterwards
 * to fill this object: it takes the Gen2 sections first, then lets the Amalgamator merge places,
 * vehicles and events from both generations. The serialisation overrides then write out the merged
 * result.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using G1Card = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Card;
using G2Card = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.Card;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ParseHeader;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Combined
{
    public class AmalgCard : VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.Card
    {

        /// <summary>
        /// Source of every section that AmalgamateData reads; it is set only by the constructor
        /// that takes a CombinedCard.
        /// </summary>
        private readonly CombinedCard Combined;
        /// <summary>
        /// Passes ImageFlags.AsNull to the base card and leaves Combined null, so calling
        /// AmalgamateData on an object built this way dereferences null.
        /// </summary>
        public AmalgCard() : base(ImageFlags.AsNull)
        {            
        }

        /// <summary>
        /// Calls the base default constructor; no sections are filled until AmalgamateData runs.
        /// </summary>
        public AmalgCard(CombinedCard cardData)
        {
            this.Combined = cardData;
        }

        /// <summary>
        /// The Gen2 assignments must come before the Amalgamator calls, because those calls replace
        /// the place, vehicle and event sections assigned here. ImageFlags is reset to a Gen2 card
        /// image whatever the source flags were.
        /// </summary>
        public void AmalgamateData()
        {
            this.ApplicationIdentification = Combined.G2Card.ApplicationIdentification;
            this.CardICCIdentification = Combined.G2Card.CardICCIdentification;
            this.CardChipIdentification = Combined.G2Card.CardChipIdentification;
            this.SpecificConditions = Combined.G2Card.SpecificConditions;
            this.Identification = Combined.G2Card.Identification;
            this.CardDownload = Combined.G2Card.CardDownload;
            this.CardDrivingLicenseInfo = Combined.G2Card.CardDrivingLicenseInfo;
            this.CardDriverActivity = Combined.G2Card.CardDriverActivity;
            this.CardCurrentUsage = Combined.G2Card.CardCurrentUsage;
            this.CardControlActivityData = Combined.G2Card.CardControlActivityData;

            //Generate combined Image Flags
            this.ImageFlags = new ImageFlags(EImageType.Card, EGen.gen2, false);

            //Amalgamate Card Activity Records from both gen2 and gen1   
            //This will overrwrite the gen2 Places                     
            Amalgamator.AmalgamateCardPlace(Combined, this);


            //Amalgamate Card Vehicle Data from both gen2 and gen1
            //This will overrwrite the gen2 Vehicles
            Amalgamator.AmalgamateCardVeh(Combined, this);


            //Amalgamate Card Event Data from both gen2 and gen1
            //This will overrwrite the gen2 Events  
            Amalgamator.AmalgamateEventData(Combined, this);

                        
            int g1VehicleCount = 
                    this.Combined.G1Card.CardVehiclesUsed.CardVehicleRecords.Where(x => x.VehicleFirstUse.Time.HasValue).Count();

            
            int g1PlaceCount = 
                Combined.G1Card.CardPlaceDailyWorkPeriod.PlaceRecords.Where(x => x.EntryTime.Time.HasValue).Count();                    

            
            int vehicleCount = this.CardVehiclesUsed.CardVehicleRecords.Count;
            int placeCount = this.CardPlaceDailyWorkPeriod.PlaceRecords.Count;
        }

        #region Serialization


        /// <summary>
        /// Hands the Gen2 and Gen1.Derived namespace names to the shared serialiser for XML output.
        /// </summary>
        public override string GetXML(string ns = null)
        {
            return Shared.GenericSerialiser.SerialiseObject(Shared.ESerialiser.xml, this, "VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2", "VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived", null);
        }


        /// <summary>
        /// JSON output passes no namespace arguments.
        /// </summary>
        public override string GetJson()
        {
            return Shared.GenericSerialiser.SerialiseObject(Shared.ESerialiser.json, this, null, null, null);
        }

        #endregion
    }  

    
}
