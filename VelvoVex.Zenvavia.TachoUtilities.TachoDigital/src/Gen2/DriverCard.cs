/*
 * Builds a Gen2 driver card from a Card that Card.Read has already split into files. Read copies
 * the chip and ICC identification into a new DriverCard, then walks the source card's Files in
 * ascending file ID order. It parses each file into its matching field, using record counts and
 * lengths taken from the ApplicationIdentification file. That file (0x0501) sorts before every
 * data file that needs its counts, so appid is filled before it is first used. Files absent from
 * the card leave their fields null, and the card notes are copied over last.
 */
using System.IO;
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class DriverCard : Card
	{
    // No data ordering so get them in 1 by 1
		public Certificate CardCertificate = null;
		/// <summary>
		/// Each certificate field stays null unless the card holds a file with that ID.
		/// </summary>
		public Certificate CaCertificate = null;
		public Certificate CardSignCertificate = null;
		public Certificate LinkCertificate = null;

		/// <summary>
		/// These Gen2-only fields also stay null when their files are absent.
		/// </summary>
		public GNSSContinuousDriving GNSSContinuousDriving = null;
		public CardVehicleUnitsUsed CardVehicleUnitsUsed = null;

		/// <summary>
		/// Parameterless constructor as System.Xml.Serialization needs; it runs the flags
		/// constructor with ImageFlags.AsNull.
		/// </summary>
		public DriverCard() : base(ImageFlags.AsNull) { }
		/// <summary>
		/// The base constructor gives this card its own empty Files list and sets Generation to
		/// Gen2; file data is read from c and not copied into ret.
		/// </summary>
		private DriverCard(Card c) : base(c.ImageFlags)
		{
			SetCardChipIdentification(c.CardChipIdentification);
			SetCardICCIdentification(c.CardICCIdentification);
		}

		/// <summary>
		/// Expects c as built by Card.Read, which ensures the ICC, IC and ApplicationIdentification
		/// files are present.
		/// </summary>
		public static DriverCard Read(Card c)
		{
            // CardICC & CardIC have already been read
            // EF_ICC
            // EF_IC
			DriverCard ret = new DriverCard(c);

            // get ApplicationId. It's mandatory - must be 1st in ordering
			DriverCardApplicationIdentification appid = null;

            // foreach cardFile
            foreach (CardFile cf in c.Files.Values)
            {
                PackedAlignedReader r2 = c.GetPackedAlignedData(cf.ID);
                // Each file gets a reader from c; only the CurrentUsage, CardDownload and
                // DrivingLicenseInfo cases check that reader for null.
                PackedAlignedReader r = c.GetPackedAlignedData(cf.ID);
                switch (cf.ID)
                {
                    // Later cases read their counts from appid. The order holds because
                    // ApplicationIdentification is 0x0501 and EventsData is 0x0502, so the
                    // SortedList yields them in that order, and likewise for the files after them.
                    case CardFileID.ApplicationIdentification:
                        appid = DriverCardApplicationIdentification.Read(r);
                        ret.ApplicationIdentification = appid;
                        break;
                    case CardFileID.EventsData:
                        CardEventData eventsData = new CardEventData();
                        // NoEventsPerType sets how many event records of each type the file holds.
                        eventsData.Read(r, appid.CardAIFields.NoEventsPerType);
                        ret.CardEventData = eventsData;
                        break;
                    case CardFileID.FaultsData:
                        ret.CardFaultData = Shared.CardFaultData.Read(r, appid.CardAIFields.NoFaultsPerType);
                        break;
                    case CardFileID.DriverActivityData:
                        // reads activity structure length
                        ret.CardDriverActivity = Shared.CardDriverActivity.Read(r, appid.CardAIFields.ActivityStructureLength);
                        break;
                    case CardFileID.VehiclesUsed:
                        CardVehiclesUsed cvu = new CardVehiclesUsed();
                        cvu.Read(r, appid.CardAIFields.NoOfCardVehicleRecords);
                        ret.CardVehiclesUsed = cvu;
                        break;
                    case CardFileID.Places:
                        CardPlaceDailyWorkPeriod p = new CardPlaceDailyWorkPeriod();
                        p.Read(r, appid.CardAIFields.NoOfPlaceRecords, 2);
                        ret.CardPlaceDailyWorkPeriod = p;
                        break;
                    case CardFileID.CurrentUsage:
                        if (r != null) ret.CardCurrentUsage =
                            Shared.CardCurrentUse.Read(r);
                        break;
                    case CardFileID.ControlActivityData:
                        ret.CardControlActivityData =
                            Shared.CardControlActivityDataRecord.Read(r);
                        break;
                    case CardFileID.CardDownload:
                        if (r != null) ret.CardDownload = Shared.TimeReal.Read(r, Shared.TimeReal.ETimeLength.DateTime);
                        break;
                    case CardFileID.Identification:
                        ret.Identification = Shared.Identification.Read(
                            r, appid.TypeOfTachographCardId.Val
                            );
                        break;
                    case CardFileID.DrivingLicenseInfo:
                        if (r != null) ret.CardDrivingLicenseInfo =
                            Shared.CardDrivingLicenceInformation.Read(r);
                        break;
                    case CardFileID.SpecificConditions:
                        SpecificConditions specCons = new SpecificConditions();
                        // The file opens with a 16-bit pointer to the newest record, which is
                        // skipped; the record count comes from appid.
                        r.ReadUInt16();
                        specCons.Read(r, appid.Gen2Fields.NoOfSpecificConditionRecords);
                        ret.SpecificConditions = specCons;
                        break;
                    case CardFileID.CardCertificate:
                        // CardCertificate and CACertificate use the same Certificate reader; only
                        // the target field differs.
                        ret.CardCertificate = Certificate.Read(r);
                        break;
                    case CardFileID.CACertificate:
                        ret.CaCertificate = Certificate.Read(r);
                        break;

                    // Gen2 only
                    case CardFileID.VehicleUnitsUsed:
                        CardVehicleUnitsUsed cvus = new CardVehicleUnitsUsed();
                        cvus.Read(r, appid.Gen2Fields.NoOfCardVehicleUnitRecords);
                        ret.CardVehicleUnitsUsed = cvus;
                        break;
                    case CardFileID.GnssPlaces:
                        GNSSContinuousDriving acs = new GNSSContinuousDriving();
                        acs.Read(r, appid.Gen2Fields.NoOfGNSSADRecords);
                        ret.GNSSContinuousDriving = acs;
                        break;
                    case CardFileID.CardSignCertificate:
                        ret.CardSignCertificate = Certificate.Read(r);
                        break;
                    case CardFileID.Link_Certificate:
                        ret.LinkCertificate = Certificate.Read(r);
                        break;

                    // Already read or not used here
                    case CardFileID.ICC:
                    case CardFileID.IC:
                    case CardFileID.Calibration:
                    case CardFileID.SensorInstallationData:
                    case CardFileID.ControllerActivityData:
                    case CardFileID.MF:
                        break;
                    // Any other ID, including IDs that Card.Read accepted, ends the read with an
                    // exception.
                    default:
                        throw new DigitalTachoException(
                            string.Format("Unhandled Card File ID: {0}",
                                cf.ID)
                            );
                }
            }
            // Notes gathered while splitting the files replace the empty string set by the
            // constructor.
            ret.CardNotes = c.CardNotes;
			return ret;
		}

		#region IFile interface
		private interface IFile
		{
			void Read();
		}
		#endregion

        public override string GetXML(string ns = null)
        {
            // The ns argument is not used; the namespace is always this fixed Gen2 string.
            return Shared.GenericSerialiser.SerialiseObject(ESerialiser.xml, this
                                , nameSpace: "VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2");
        }
        public override string GetJson() { return Shared.GenericSerialiser.SerialiseObject(ESerialiser.json, this); }
	}
}
