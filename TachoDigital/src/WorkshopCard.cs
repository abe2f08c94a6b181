/*
 * Builds a workshop card's contents from a card whose files are already loaded. WorkshopCard.Read
 * copies the chip identification, then asks the card for each file by its ID and hands that reader
 * to the matching type's Read. The application identification is parsed first because its counts
 * set how many event, fault, vehicle, place and calibration records later files hold, and how long
 * the activity structure is. The other classes are the application identification, the calibration
 * file with its records, and the holder identification, each read as fixed-order fields from one
 * reader.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace TachoDigital
{

	public class WorkshopCard : Card
	{
		public Certificate cardCertificate;
		public Certificate caCertificate;
		public Identification identification;
		public int noOfCalibrationsSinceDownload;
		public WorkshopCardCalibrationData calibrationData;
		public TDesSessionKey sensorInstallationSecData;
		public CardEventData cardEventData;
		public CardFaultData cardFaultData;
		public CardDriverActivity cardDriverActivity;
		public CardVehiclesUsed cardVehiclesUsed;
		public CardPlaceDailyWorkPeriod cardPlaceDailyWorkPeriod;
		public CardCurrentUse cardCurrentUsage;
		public CardControlActivityDataRecord cardControlActivityData;
		public SpecificConditions specificConditions;

		public WorkshopCard ()
		{
		}

		/// <summary>
		/// Copies the two chip identification values from the generic card; Read fills the rest,
		/// with cardNotes set last.
		/// </summary>
		private WorkshopCard(Card c)
		{
			this.cardChipIdentification = c.cardChipIdentification;
			this.cardICCIdentification = c.cardICCIdentification;
		}

		public static WorkshopCard Read(Card c)
		{
			WorkshopCard t = new WorkshopCard (c);
			// Each getPackedAlignedData call returns a reader for the file named by its ID, and r
			// is reassigned per file; this file comes first only because later reads need its
			// values.
			PackedAlignedReader r = c.getPackedAlignedData (CardFileID.ApplicationIdentification);
			WorkshopCardApplicationIdentification a = WorkshopCardApplicationIdentification.Read (r);
			// The object is kept in a as the workshop variant so its counts can be passed below;
			// the base field holds the same object.
			t.applicationIdentification = a;
			r = c.getPackedAlignedData (CardFileID.CardCertificate);
			t.cardCertificate = Certificate.Read (r);
			r = c.getPackedAlignedData (CardFileID.CACertificate);
			t.caCertificate = Certificate.Read (r);

			r = c.getPackedAlignedData (CardFileID.Identification);
			// The card type read from the application identification is passed in, so this call
			// depends on that file having been parsed first.
			t.identification = Identification.Read (r, t.applicationIdentification.typeOfTachographCardId.val);
			r = c.getPackedAlignedData (CardFileID.CardDownload);
			// Only a 16-bit count is taken from the download file, so the value is 0 to 65535.
			t.noOfCalibrationsSinceDownload = r.ReadUInt16 ();
			r = c.getPackedAlignedData (CardFileID.Calibration);
			// The record count comes from one byte in the application identification, so at most
			// 255 calibration records are read.
			t.calibrationData = WorkshopCardCalibrationData.Read (r, a.noOfCalibrationRecords);

			r = c.getPackedAlignedData (CardFileID.EventsData);
			t.cardEventData = CardEventData.Read (r, a.noEventsPerType);
			r = c.getPackedAlignedData (CardFileID.FaultsData);
			t.cardFaultData = CardFaultData.Read (r, a.noFaultsPerType);
			r = c.getPackedAlignedData (CardFileID.DriverActivityData);
			t.cardDriverActivity = CardDriverActivity.Read (r, a.activityStructureLength);
			r = c.getPackedAlignedData (CardFileID.VehiclesUsed);
			t.cardVehiclesUsed = CardVehiclesUsed.Read (r, a.noOfCardVehicleRecords);
			r = c.getPackedAlignedData (CardFileID.Places);
			t.cardPlaceDailyWorkPeriod = CardPlaceDailyWorkPeriod.Read(r, a.noOfPlaceRecords);
			r = c.getPackedAlignedData (CardFileID.CurrentUsage);
			t.cardCurrentUsage = CardCurrentUse.Read (r);
			r = c.getPackedAlignedData (CardFileID.ControlActivityData);
			t.cardControlActivityData = CardControlActivityDataRecord.Read (r);
			r = c.getPackedAlignedData (CardFileID.SpecificConditions);
			t.specificConditions = SpecificConditions.Read (r);

			t.cardNotes = c.cardNotes;
			return t;
		}
	}

	public class WorkshopCardApplicationIdentification : ApplicationIdentification
	{
		[XmlAttribute]
		public int noEventsPerType;
		[XmlAttribute]
		public int noFaultsPerType;
		[XmlAttribute]
		public int activityStructureLength;
		[XmlAttribute]
		public int noOfCardVehicleRecords;
		[XmlAttribute]
		public int noOfPlaceRecords;
		[XmlAttribute]
		public int noOfCalibrationRecords;

		public WorkshopCardApplicationIdentification ()
		{
		}

		/// <summary>
		/// After the type and structure version come: a byte each for events and faults per type,
		/// 16-bit activity length and vehicle record count, then a byte each for place and
		/// calibration record counts.
		/// </summary>
		public static WorkshopCardApplicationIdentification Read(PackedAlignedReader r)
		{
			WorkshopCardApplicationIdentification t = new WorkshopCardApplicationIdentification ();
			t.typeOfTachographCardId = EquipmentType.Read (r);
			t.cardStructureVersion = CardStructureVersion.Read (r);
			t.noEventsPerType = r.ReadByte ();
			t.noFaultsPerType = r.ReadByte ();
			t.activityStructureLength = r.ReadUInt16 ();
			t.noOfCardVehicleRecords = r.ReadUInt16 ();
		   	t.noOfPlaceRecords = r.ReadByte ();
			t.noOfCalibrationRecords = r.ReadByte ();
			return t;
		}
	}

	public class WorkshopCardCalibrationData
	{
		[XmlAttribute]
		public UInt16 calibrationTotalNumber;
		[XmlAttribute]
		public Byte calibrationPointerNewestRecord;
		public List<WorkshopCardCalibrationRecord> calibrationRecords;

		public WorkshopCardCalibrationData ()
		{
		}

		/// <summary>
		/// Reads the total and the newest-record pointer, then exactly noOfCalibrationRecords
		/// records whatever calibrationTotalNumber says; a count of 0 or less gives an empty list,
		/// not null. Records stay in stored order; the pointer is kept as read and not used to
		/// reorder them.
		/// </summary>
		public static WorkshopCardCalibrationData Read(PackedAlignedReader r, int noOfCalibrationRecords)
		{
			WorkshopCardCalibrationData t = new WorkshopCardCalibrationData();
			t.calibrationTotalNumber = r.ReadUInt16 ();
			t.calibrationPointerNewestRecord = r.ReadByte ();
			t.calibrationRecords = new List<WorkshopCardCalibrationRecord> ();
			for (int i = 0; i < noOfCalibrationRecords; i++) {
				WorkshopCardCalibrationRecord c = WorkshopCardCalibrationRecord.Read (r);
				t.calibrationRecords.Add (c);
			}
			return t;
		}
	}

	public class WorkshopCardCalibrationRecord
	{
		public CalibrationPurpose calibrationPurpose;
		[XmlAttribute]
		public string vehicleIdentificationNumber;
		public VehicleRegistrationIdentification vehicleRegistration;
		[XmlAttribute]
		public UInt16 wVehicleCharacteristicConstant;
		[XmlAttribute]
		public UInt16 kConstantOfRecordingEquipment;
		[XmlAttribute]
		public UInt16 lTyreCircumference;
		[XmlAttribute]
		public string tyreSize;
		[XmlAttribute]
		public byte authorisedSpeed;
		public OdometerShort oldOdometerValue;
		public OdometerShort newOdometerValue;
		public TimeReal oldTimeValue;
		public TimeReal newTimeValue;
		public TimeReal nextCalibrationDate;
		[XmlAttribute]
		public string vuPartNumber;
		public ExtendedSerialNumber vuSerialNumber;
		public ExtendedSerialNumber sensorSerialNumber;

		public WorkshopCardCalibrationRecord ()
		{
		}

		public static WorkshopCardCalibrationRecord Read(PackedAlignedReader r)
		{
			WorkshopCardCalibrationRecord t = new WorkshopCardCalibrationRecord();
			t.calibrationPurpose = CalibrationPurpose.Read (r);
			// The text fields have fixed widths of 17 for the VIN, 15 for the tyre size and 16 for
			// the VU part number. Changing one width shifts every later field of the record.
			t.vehicleIdentificationNumber = r.ReadString (17, 1);
			t.vehicleRegistration = VehicleRegistrationIdentification.Read(r);
			t.wVehicleCharacteristicConstant = r.ReadUInt16 ();
			t.kConstantOfRecordingEquipment = r.ReadUInt16 ();
			t.lTyreCircumference = r.ReadUInt16 ();
			t.tyreSize = r.ReadString (15, 1);
			t.authorisedSpeed = r.ReadByte ();
			t.oldOdometerValue = OdometerShort.Read (r);
			t.newOdometerValue = OdometerShort.Read (r);
			t.oldTimeValue = TimeReal.Read (r);
			t.newTimeValue = TimeReal.Read (r);
			t.nextCalibrationDate = TimeReal.Read (r);
			t.vuPartNumber = r.ReadString (16, 1);
			t.vuSerialNumber = ExtendedSerialNumber.Read (r);
			t.sensorSerialNumber = ExtendedSerialNumber.Read (r);
			return t;
		}
	}

	public class WorkshopCardHolderIdentification
	{
		public Name workshopName;
		public Address workshopAddress;
		public HolderName cardHolderName;
		[XmlAttribute]
		public string cardHolderPreferredLanguage;

		public WorkshopCardHolderIdentification ()
		{
		}

		public static WorkshopCardHolderIdentification Read(PackedAlignedReader r)
		{
			WorkshopCardHolderIdentification t = new WorkshopCardHolderIdentification();
			t.workshopName = Name.Read(r);
			t.workshopAddress = Address.Read(r);
			t.cardHolderName = HolderName.Read (r);
			// The preferred language is a 2-character field read after the name, address and
			// holder name.
			t.cardHolderPreferredLanguage = r.ReadString(2, 1);
			return t;
		}
	}

	public class WorkshopCardIdentification : Identification
	{
		public WorkshopCardHolderIdentification workshopCardHolderIdentification;

		public WorkshopCardIdentification ()
		{
		}

		public static WorkshopCardIdentification Read(PackedAlignedReader r)
		{
			WorkshopCardIdentification t = new WorkshopCardIdentification ();
			// The card type is fixed to WorkshopCard here rather than read from the data; the
			// holder identification follows directly in the same reader.
			t.cardIdentification = CardIdentification.Read (r, EquipmentTypeCode.WorkshopCard);
			t.workshopCardHolderIdentification = WorkshopCardHolderIdentification.Read (r);
			return t;
		}
	}
}
