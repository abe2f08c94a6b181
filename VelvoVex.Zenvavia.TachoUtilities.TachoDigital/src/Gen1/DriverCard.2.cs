/*
 * Turns a generic Gen1 Card into a DriverCard, decoding each stored file into a typed field.
 * Card.Read has already split the raw files into its Files list and found a driver card type in
 * the application identification. The private constructor carries over the chip and ICC
 * identification that Card.Read decoded. Read then walks the stored files and dispatches on each
 * file ID. Several decoders take their record counts from the driver application identification,
 * so that file must be decoded before them. GetXML and GetJson serialise the finished object
 * graph.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    /// <summary>
    /// Idno	Type							Length	File_id
    /// 8	Card_IC_identification				25	0500		(2dl.msb first)
    /// 8	Card_Identification					65	0520
    /// 10	Driver_Card_Holders_driving_license	53	0521
    /// 11	Application_identification			10	0501
    /// 12	Card_certificate					194	C100 (vu/app certificates not downloaded in gen1 drivercards)
    /// 13	CA_certificate						194	C108 (vu/app certificates not downloaded in gen1 drivercards)
    /// 14	Card_Icc_Identification				35	0002
    /// 15	Events_data					*NoOfEvents	*12/1728	0502
    /// 16	Faults_data					*NoOfFaults	*32/2304	0503
    /// 17	Driver_activity_data						0504
    /// 18	VehiclesUsed					*69/342		0505
    /// 19	Places						*21/1218	0506
    /// 20	CurrentUsage						19	0507
    /// 21	Control_activity_data						0508
    /// 22	Specific_conditions						0522
    /// </summary>
    [Serializable]
    public class DriverCard : Card
    {
		#region fields

        /// <summary>
        /// pull from MF folder
        /// </summary>
        public Certificate CardCertificate; //c100

        /// <summary>
        /// pull from MF folder
        /// </summary>
        public Certificate CaCertificate; //c108
		#endregion

        /// <summary>
        /// Passes ImageFlags.AsNull to the base constructor, which sets up an empty Files list,
        /// empty CardNotes and the Gen1 generation; XmlSerializer needs a public parameterless
        /// constructor like this one.
        /// </summary>
        public DriverCard() : base(ImageFlags.AsNull)  
        {
        }

		/// <summary>
		/// Only the image flags, chip identification and ICC identification are copied from the
		/// source card; Files stays as the base constructor leaves it, so all payloads are read
		/// from c, not from this object.
		/// </summary>
		private DriverCard(Card c) : base(c.ImageFlags)
        {
            SetCardChipIdentification(c.CardChipIdentification);
            SetCardICCIdentification(c.CardICCIdentification);
        }
		public static DriverCard Read(Card c)
		{
			DriverCard dc = new DriverCard(c);
			DriverCardApplicationIdentification dcApplicationId = null;

			// Files is a SortedList keyed by file ID, so files are visited in ascending ID order,
			// not in read order. dcApplicationId stays null until the ApplicationIdentification
			// case runs, so the events, faults, activity, vehicles, places and identification
			// cases throw NullReferenceException if any of their files sorts ahead of it.
			foreach (CardFile file in c.Files.Values)
			{
				PackedAlignedReader pr = c.GetPackedAlignedData(file.ID);
				PackedAlignedReader pdr = null;

				switch (file.ID)
				{
				// Decodes the driver-specific layout of the application identification; Card.Read
				// only read the generic form to pick the card type.
				case CardFileID.ApplicationIdentification:
					pdr = c.GetPackedAlignedData(file.ID);
					dcApplicationId = DriverCardApplicationIdentification.Read(pdr);

					dc.ApplicationIdentification = dcApplicationId;

					break;
				case CardFileID.EventsData:
					CardEventData cedCardEventData = new CardEventData();
					pdr = c.GetPackedAlignedData(file.ID); 
					cedCardEventData.Read(pdr, dcApplicationId.NoEventsPerType);
					dc.CardEventData = cedCardEventData;
					break;
				case CardFileID.FaultsData:
					pdr = c.GetPackedAlignedData(file.ID);
					dc.CardFaultData = CardFaultData.Read(pdr, dcApplicationId.NoFaultsPerType);
					break;
				case CardFileID.DriverActivityData: 
					pdr = c.GetPackedAlignedData(file.ID);
					dc.CardDriverActivity = CardDriverActivity.Read(pdr, dcApplicationId.CardActivityLengthRange);
					break;
				case CardFileID.VehiclesUsed: 
					CardVehiclesUsed cvuCardVehiclesUsed = new CardVehiclesUsed(); // note! diff from tacho
					pdr = c.GetPackedAlignedData(file.ID);
					cvuCardVehiclesUsed.Read(pdr, dcApplicationId.NoOfCardVehicleRecords);
					dc.CardVehiclesUsed = cvuCardVehiclesUsed;
					break;
				case CardFileID.Places: // NoOfPlaceRecords
					CardPlaceDailyWorkPeriod cpdCardPlaceDailyWorkPeriod = new CardPlaceDailyWorkPeriod(); // note! diff from tacho
					pdr = c.GetPackedAlignedData(file.ID);
					cpdCardPlaceDailyWorkPeriod.Read(pdr, dcApplicationId.NoOfPlaceRecords, 1 /* missing byte */);
					dc.CardPlaceDailyWorkPeriod = cpdCardPlaceDailyWorkPeriod;
					break;
				case CardFileID.CurrentUsage:
					pdr = c.GetPackedAlignedData(file.ID);
					// GetPackedAlignedData can return null, as the checks in Card.Read allow for;
					// here a null payload leaves CardCurrentUsage unset instead of failing, and
					// CardDownload and DrivingLicenseInfo are handled the same way.
					if (null != pdr)
					{
						dc.CardCurrentUsage = CardCurrentUse.Read(pdr);
					}
					break;
				case CardFileID.ControlActivityData:
					pdr = c.GetPackedAlignedData(file.ID);
					dc.CardControlActivityData = CardControlActivityDataRecord.Read(pdr);
					break;
				case CardFileID.CardDownload:
					pdr = c.GetPackedAlignedData(file.ID);
					if (null != pdr)
					{
						dc.CardDownload = TimeReal.Read(pdr, TimeReal.ETimeLength.DateTime);
					}
					break;
				case CardFileID.Identification:
					pdr = c.GetPackedAlignedData(file.ID);
					dc.Identification = Identification.Read(pdr, dcApplicationId.TypeOfTachographCardId.Val);
					break;
				case CardFileID.DrivingLicenseInfo:
					pdr = c.GetPackedAlignedData(file.ID);
					// workaround
					if (null != pdr)
					{
						dc.CardDrivingLicenseInfo = CardDrivingLicenceInformation.Read(pdr);
					}
					break;
				case CardFileID.SpecificConditions:
					SpecificConditions cscSpecificConditions = new SpecificConditions(); // note! diff from tacho
					pdr = c.GetPackedAlignedData(file.ID);
					cscSpecificConditions.Read(pdr, 56);
					dc.SpecificConditions = cscSpecificConditions;
					break;
				case CardFileID.CardCertificate:
					pdr = c.GetPackedAlignedData(file.ID);
					dc.CardCertificate = Certificate.Read(pdr);
					break;
				case CardFileID.CACertificate: // vu or card cert
					pdr = c.GetPackedAlignedData(file.ID);
					dc.CaCertificate = Certificate.Read(pdr);
					break;

				// covered by belt'n'braces approach
				case CardFileID.ICC:
				case CardFileID.IC:

				// unsupported
				case CardFileID.Calibration:
				case CardFileID.SensorInstallationData:
				case CardFileID.ControllerActivityData:
				case CardFileID.VehicleUnitsUsed:
				case CardFileID.GnssPlaces:
				case CardFileID.MF:
				case CardFileID.CardSignCertificate:
				case CardFileID.Link_Certificate:
					break;
				// Any other ID throws, including IDs that Card.Read accepts but this switch does
				// not list, such as Tachograph.
				default:
					throw new DigitalTachoException(String.Format("Unhandled Card File ID: {0}", file.ID));
				}
			}

			// The private constructor leaves CardNotes empty, so the notes gathered while
			// Card.Read split the files are copied over here.
			dc.CardNotes = c.CardNotes;

			return dc;
		}

		/// <summary>
		/// The ns argument is not used; the Gen1.Derived namespace string is always passed to the
		/// serialiser instead.
		/// </summary>
		public override String GetXML(string ns = null)
		{
			return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(
				VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.xml, 
				this, 
				"VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived"
				);
		}
		public override string GetJson()
		{
			return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.json, this);
		}





    }
}
