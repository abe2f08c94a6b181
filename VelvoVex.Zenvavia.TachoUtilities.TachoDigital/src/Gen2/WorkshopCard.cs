/*
 * Builds a Gen2 workshop card from a Card that Card.Read has split into files. Unlike the driver
 * card reader, Read fetches each file by ID in a fixed sequence instead of walking Files. It
 * parses the workshop ApplicationIdentification first, so that its counts can size the later
 * reads. The chip and ICC identification come from the source card, and its notes are copied last.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class WorkshopCard : Card
	{
		public Certificate CardCertificate = null;
		public Certificate CaCertificate = null;

		/// <summary>
		/// Taken from the leading 16 bits of the CardDownload file.
		/// </summary>
		public int NoOfCalibrationsSinceDownload;
		public WorkshopCardCalibrationData CalibrationData;

		public Shared.TDesSessionKey SensorInstallationSecData;
		public CardVehicleUnitsUsed CardVehicleUnitsUsed;

		public GNSSContinuousDriving GNSSContinuousDriving;

		public WorkshopCard() : base(ImageFlags.AsNull) { }
		/// <summary>
		/// The base constructor gives this card its own empty Files list; every reader below
		/// fetches from c.
		/// </summary>
		private WorkshopCard(Card c) : base(c.ImageFlags)
		{
			SetCardChipIdentification(c.CardChipIdentification);
			SetCardICCIdentification(c.CardICCIdentification);
		}

		/// <summary>
		/// None of the readers below is checked for null, so each file read here is expected on c,
		/// while Card.Read only guarantees the ICC, IC and ApplicationIdentification files.
		/// </summary>
		public static WorkshopCard Read(Card c)
		{
			WorkshopCard ret = new WorkshopCard(c);
            PackedAlignedReader r;

            // WKSHP appid
            r = c.GetPackedAlignedData(CardFileID.ApplicationIdentification);
			
			// The workshop layout adds a calibration record count before the Gen2 counts; later
			// reads take their sizes from workappid.
			WorkshopCardApplicationIdentification workappid = WorkshopCardApplicationIdentification.Read(r);
			ret.ApplicationIdentification = workappid;

			// Cert
			r = c.GetPackedAlignedData(CardFileID.CardCertificate);
			ret.CardCertificate = Certificate.Read(r);

			// Ca Cert
			r = c.GetPackedAlignedData(CardFileID.CACertificate);
			ret.CaCertificate = Certificate.Read(r);

			// ID
			r = c.GetPackedAlignedData(CardFileID.Identification);
			// The type code comes from the appid just read, so this step must follow it.
			ret.Identification = Shared.Identification.Read(r, ret.ApplicationIdentification.TypeOfTachographCardId.Val);

			// No Of Cals since download
			r = c.GetPackedAlignedData(CardFileID.CardDownload);
            // Only the leading 16-bit value of CardDownload is read, and it is taken as a count.
            ret.NoOfCalibrationsSinceDownload = (int)r.ReadUInt16();

            // Calibration
			r = c.GetPackedAlignedData(CardFileID.Calibration);
			WorkshopCardCalibrationData wccd = new WorkshopCardCalibrationData();
            // NoOfCalibrationRecords is a single byte in the appid file, so between 0 and 255
            // calibration records are read.
            wccd.Read(r, workappid.NoOfCalibrationRecords);
			ret.CalibrationData = wccd;

            // CardEventsData
			r = c.GetPackedAlignedData(CardFileID.EventsData);
			CardEventData ced = new CardEventData();
            ced.Read(r, workappid.CardAIFields.NoEventsPerType);
			ret.CardEventData = ced;

            // FaultsData
            r = c.GetPackedAlignedData(CardFileID.FaultsData);
            ret.CardFaultData = Shared.CardFaultData.Read(r, workappid.CardAIFields.NoFaultsPerType);

            //DriverActivityData
            r = c.GetPackedAlignedData(CardFileID.DriverActivityData);
			ret.CardDriverActivity = Shared.CardDriverActivity.Read(r, workappid.CardAIFields.ActivityStructureLength);

            // CardVehiclesData
            r = c.GetPackedAlignedData(CardFileID.VehiclesUsed);
			CardVehiclesUsed vehs = new CardVehiclesUsed();
            vehs.Read(r, workappid.CardAIFields.NoOfCardVehicleRecords);
			ret.CardVehiclesUsed = vehs;

            // CardPlacesData
            r = c.GetPackedAlignedData(CardFileID.Places);
			CardPlaceDailyWorkPeriod places = new CardPlaceDailyWorkPeriod();
            places.Read(r, workappid.CardAIFields.NoOfPlaceRecords, 2);
			ret.CardPlaceDailyWorkPeriod = places;

			r = c.GetPackedAlignedData(CardFileID.CurrentUsage);
			ret.CardCurrentUsage = Shared.CardCurrentUse.Read(r);

			// Control Activity
			r = c.GetPackedAlignedData(CardFileID.ControlActivityData);
			ret.CardControlActivityData = Shared.CardControlActivityDataRecord.Read(r);

			// Specific Conditions
			r = c.GetPackedAlignedData(CardFileID.SpecificConditions);
			SpecificConditions specCons = new SpecificConditions();
            // The file opens with a 16-bit pointer to the newest record, which is skipped; the
            // record count comes from the Gen2 appid fields.
            r.ReadUInt16();
            specCons.Read(r, workappid.Gen2Fields.NoOfSpecificConditionRecords);
			ret.SpecificConditions = specCons;

            // Vehicle units used
            r = c.GetPackedAlignedData(CardFileID.VehicleUnitsUsed);
            CardVehicleUnitsUsed cvus = new CardVehicleUnitsUsed();
            // The vehicle unit and GNSS counts come from Gen2Fields, the last part of the appid
            // file.
            cvus.Read(r, workappid.Gen2Fields.NoOfCardVehicleUnitRecords);
            ret.CardVehicleUnitsUsed = cvus;

            // GNSS places
            r = c.GetPackedAlignedData(CardFileID.GnssPlaces);
            GNSSContinuousDriving acs = new GNSSContinuousDriving();
            acs.Read(r, workappid.Gen2Fields.NoOfGNSSADRecords);
            ret.GNSSContinuousDriving = acs;

			// Notes from splitting the files replace the empty string set by the constructor.
			ret.CardNotes = c.CardNotes;
			return ret;
		}
	}
}
