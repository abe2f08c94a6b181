using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;

namespace TachoDigital
{
	public class Card
	{
		/// <summary>
		/// The raw entries are keyed by CardFileID and left out of the XML. Each entry holds its
		/// data and, when one was present, its signature.
		/// </summary>
		[XmlIgnore]
		public SortedList files;

		public string cardNotes;
		public CardIccIdentification cardICCIdentification;
		public CardChipIdentification cardChipIdentification;
		[XmlElement(typeof(WorkshopCardApplicationIdentification)),
		 XmlElement(typeof(DriverCardApplicationIdentification))]
		public ApplicationIdentification applicationIdentification;
		public EquipmentType typeOfTachographCardId;

		public Card()
		{
			files = new SortedList();

			cardNotes = string.Empty;
		}

		/// <summary>
		/// Returns null if the file ID was never read, or if its entry had no data because the
		/// stream was truncated.
		/// </summary>
		public MemoryStream getRawData(CardFileID id)
		{
			CardFile cf = (CardFile)files[id];

			if (cf == null) {
				return null;
			}

			if (cf.data == null) {
				return null;
			}

			MemoryStream ms = new MemoryStream(cf.data);

			return ms;
		}

		public MemoryStream getRawSignature(CardFileID id)
		{
			CardFile cf = (CardFile)files[id];

			if (cf == null) {
				return null;
			}

			if (cf.signature == null) {
				return null;
			}

			MemoryStream ms = new MemoryStream(cf.signature);

			return ms;
		}

		public PackedAlignedReader getPackedAlignedData(CardFileID id)
		{
			MemoryStream ms = getRawData(id);
			if (ms == null) {
				return null;
			}

			return new PackedAlignedReaderStream(ms);
		}

		public static Card Read(PackedAlignedReader r)
		{
			Card c = new Card();

			while (r.Position < r.Length) {
				CardFile cf = CardFile.Read(r);

				// Every ID must be known before sizes are checked. An unknown ID aborts the whole
				// read instead of being skipped.
				switch (cf.fileId) {
				case CardFileID.ICC:
				case CardFileID.IC:
				case CardFileID.Tachograph:
				case CardFileID.ApplicationIdentification:
				case CardFileID.EventsData:
				case CardFileID.FaultsData:
				case CardFileID.DriverActivityData:
				case CardFileID.VehiclesUsed:
				case CardFileID.Places:
				case CardFileID.CurrentUsage:
				case CardFileID.ControlActivityData:
				case CardFileID.Calibration:
				case CardFileID.SensorInstallationData:
				case CardFileID.ControllerActivityData:
				case CardFileID.CardDownload:
				case CardFileID.DrivingLicenseInfo:
				case CardFileID.Identification:
				case CardFileID.SpecificConditions:
				case CardFileID.MF:
				case CardFileID.CACertificate:
				case CardFileID.CardCertificate:
					break;


				default:
					throw new DigitalTachoException(Strings.FileIsUnknown);
				}

				// Each file arrives as two entries with the same ID, data first and then its
				// signature. The byte read into structureVersion tells them apart: zero marks the
				// data entry, any other value marks the signature. This is why a zero entry for an
				// ID already seen, or a nonzero entry with no prior data entry, is rejected.
				uint size = cf.structureVersion;
				CardFile cf1 = (CardFile)c.files[cf.fileId];

				if (size == 0) {
					if (cf1 != null) {
						throw new DigitalTachoException(Strings.FileSizeZeroNonexistent);
					}

					// Notes are non-empty only when CardFile.Read hit the end of the stream right
					// after an entry header. That note is carried into cardNotes so the truncation
					// is visible in the XML output.
					if (cf.cardFileNotes != string.Empty) {
						c.cardNotes += Strings.FileWithFileID + cf.fileId + Strings.FileIs + cf.cardFileNotes + Strings.FileIsSEMICOLUMN;
					}

					c.files[cf.fileId] = cf;
				} else {
					if (cf1 == null) {
						throw new DigitalTachoException(Strings.FileSizeNotZeroExistingSignature);
					}

					if (cf.cardFileNotes != string.Empty) {
						c.cardNotes += Strings.FileWithFileID + cf.fileId + Strings.FileSignatureIs + cf.cardFileNotes + Strings.FileIsSEMICOLUMN;
					}

					// The signature entry is never stored on its own. Only its bytes are attached
					// to the data entry already in the list.
					cf1.signature = cf.data;
				}
			}

			// After the loop Position can only be at or past Length. This check catches the case
			// where the last ReadBytes was told a size larger than the bytes that were left.
			if (r.Position != r.Length) {
				throw new DigitalTachoException(Strings.DataStreamNotEqualsToFileSize);
			}

			// ICC, IC and ApplicationIdentification must each have a data entry. DriverCard.Read
			// or WorkshopCard.Read is handed the partly filled Card, and the Card it returns
			// replaces c.
			PackedAlignedReader par = c.getPackedAlignedData(CardFileID.ICC);
			if (par == null) {
				throw new DigitalTachoException(Strings.CardFileStreamIsNull);
			}
			c.cardICCIdentification = CardIccIdentification.Read(par);

			par = c.getPackedAlignedData(CardFileID.IC);
			if (par == null) {
				throw new DigitalTachoException(Strings.CardFileStreamIsNull);
			}
			c.cardChipIdentification = CardChipIdentification.Read(par);

			par = c.getPackedAlignedData(CardFileID.ApplicationIdentification);
			if (par == null) {
				throw new DigitalTachoException(Strings.CardFileStreamIsNull);
			}
			ApplicationIdentification ai = ApplicationIdentification.Read(par);

			// Only driver and workshop cards are decoded. Company and control cards throw an
			// exception even though their record types exist below.
			switch ((EquipmentTypeCode)ai.typeOfTachographCardId.val) {
			case EquipmentTypeCode.DriverCard:
				c = DriverCard.Read(c);
				break;
			case EquipmentTypeCode.CompanyCard:
				throw new DigitalTachoException(Strings.CompanyCardsNotSupported);
			case EquipmentTypeCode.WorkshopCard:
				c = WorkshopCard.Read(c);
				break;
			case EquipmentTypeCode.ControlCard:
				throw new DigitalTachoException(Strings.ControlCardsNotSuppoted);
			default:
				throw new DigitalTachoException(Strings.UndefinedTCAapplicationType);
			}

			return c;
		}

		/// <summary>
		/// This maps a code page number taken from card text to a .NET code page. Values 1 to 9 map
		/// to 28591 to 28599; for example, 2 gives 28592. The values 13 and 15 have their own
		/// mappings, and every other value, including 0, falls back to 20127.
		/// </summary>
		public static int EECCodePage2NETCodePage(int codePage)
		{
			if (codePage == 0) {
				return 20127; // US-ASCII
			} else if (codePage >= 1 && codePage <= 9) {
				return codePage + 28590;
			} else if (codePage == 13) {
				return 28603; // Turkish (Latin5)
			} else if (codePage == 15) {
				return 28605;
			} else {
				return 20127;
			}
		}
	}

	public class CardActivityDailyRecord
	{
		[XmlAttribute]
		public uint activityPreviousRecordLength;
		[XmlAttribute]
		public uint activityRecordLength;
		public TimeReal activityRecordDate;
		public DailyPresenceCounter activityDailyPresenceCounter;
		public Distance activityDayDistance;
		[XmlArrayItem(typeof(ActivityChangeInfo))]
		public System.Collections.Generic.List<ActivityChangeInfo> activityChangeInfo;

		public CardActivityDailyRecord()
		{
		}

		/// <summary>
		/// This reads one daily record from the cyclic activity buffer. It returns null when the
		/// record length is zero, but only after the header fields have been consumed, so the
		/// caller still moves forward by the header size.
		/// </summary>
		public static CardActivityDailyRecord Read(PackedAlignedReaderCyclic r)
		{
			long oldpos = r.Position;

			CardActivityDailyRecord c = new CardActivityDailyRecord();

			c.activityPreviousRecordLength = (uint)r.ReadUInt16();
			c.activityRecordLength = (uint)r.ReadUInt16();
			// A record length must be even. An odd length fails here before the date, presence
			// counter and distance fields are read.
			if ((c.activityRecordLength & 1) != 0) {
				throw new DigitalTachoException(Strings.ActivityShortHeaderError + r.Position);
			}
			c.activityRecordDate = TimeReal.Read(r);
			c.activityDailyPresenceCounter = DailyPresenceCounter.Read(r);
			c.activityDayDistance = Distance.Read(r);

			// The end position wraps around the buffer. For example, with a buffer length of 100,
			// starting at 90 with a length of 20 gives 110, which wraps to 10.
			long endpos = oldpos + c.activityRecordLength;
			if (endpos >= r.Length) {
				endpos -= r.Length;
			}

			c.activityChangeInfo = new System.Collections.Generic.List<ActivityChangeInfo>();

			if (c.activityRecordLength == 0) {
				return null;
			}

			int cntr = 0;
			// The loop stops only when Position lands exactly on endpos. This relies on the
			// entries filling the record exactly. The limit of 1440 entries bounds the loop if
			// Position steps past endpos, because 1440 is the number of minutes in a day.
			while (r.Position != endpos) {
				ActivityChangeInfo aci = ActivityChangeInfo.Read(r);
				c.activityChangeInfo.Add(aci);

				cntr++;
				if (cntr > 1440) {
					throw new Exception(string.Format(Strings.CardActivity_TooMuch, c));
				}
			}

			return c;
		}

		public override string ToString()
		{
			string rc = Strings.ToStringCardActivity;
			object[] objs = new object[] {
				activityPreviousRecordLength,
				activityRecordLength,
				activityRecordDate,
				(activityChangeInfo == null) ? 0 : activityChangeInfo.Count
			};
			return string.Format(rc, objs);
		}
	}

	public class CardApprovalNumber
	{
		[XmlAttribute]
		public string val;

		public CardApprovalNumber()
		{
		}

		private CardApprovalNumber(string Val)
		{
			val = Val;
		}

		public static CardApprovalNumber Read(PackedAlignedReader r)
		{
			string Val = r.ReadString(8, 1);

			return new CardApprovalNumber(Val);
		}
	}

	public class CardChipIdentification
	{
		[XmlAttribute]
		public byte[] icSerialNumber;
		[XmlAttribute]
		public byte[] icManufacturingReferences;

		public CardChipIdentification()
		{
		}

		private CardChipIdentification(byte[] ICSerialNumber, byte[] ICManufacturingReferences)
		{
			icSerialNumber = ICSerialNumber;
			icManufacturingReferences = ICManufacturingReferences;
		}

		public static CardChipIdentification Read(PackedAlignedReader r)
		{
			byte[] ICSerialNumber = r.ReadBytes(4);
			byte[] ICManufacturingReferences = r.ReadBytes(4);

			return new CardChipIdentification(ICSerialNumber, ICManufacturingReferences);
		}
	}

	public class CardControlActivityDataRecord
	{
		[XmlAttribute]
		private ControlTypeCode controlType;
		private TimeReal controlTime;
		private FullCardNumber controlledCardNumber;
		private VehicleRegistrationIdentification controlledVehicleRegistrationIdentification;
		private TimeReal controlDownloadPeriodBegin;
		private TimeReal controlDownloadPeriodEnd;

		public CardControlActivityDataRecord()
		{
		}

		public static CardControlActivityDataRecord Read(PackedAlignedReader r)
		{
			CardControlActivityDataRecord ccadr = new CardControlActivityDataRecord();

			ccadr.controlType = (ControlTypeCode)r.ReadByte();
			ccadr.controlTime = TimeReal.Read(r);
			ccadr.controlledCardNumber = FullCardNumber.Read(r);
			ccadr.controlledVehicleRegistrationIdentification = VehicleRegistrationIdentification.Read(r);
			ccadr.controlDownloadPeriodBegin = TimeReal.Read(r);
			ccadr.controlDownloadPeriodEnd = TimeReal.Read(r);

			return ccadr;
		}
	}

	public class CardCurrentUse
	{
		public TimeReal sessionOpenTime;
		public VehicleRegistrationIdentification sessionOpenVehicle;

		public CardCurrentUse()
		{
		}

		public static CardCurrentUse Read(PackedAlignedReader r)
		{
			CardCurrentUse ccu = new CardCurrentUse();

			ccu.sessionOpenTime = TimeReal.Read(r);
			ccu.sessionOpenVehicle = VehicleRegistrationIdentification.Read(r);

			return ccu;
		}
	}

	public class CardDriverActivity
	{
		[XmlAttribute]
		public int activityPointerOldestDayRecord;
		[XmlAttribute]
		public int activityPointerNewestRecord;
		[XmlAttribute]
		internal byte[] activityDailyRecordsRaw;
		[XmlArrayItem(typeof(CardActivityDailyRecord))]
		public System.Collections.Generic.List<CardActivityDailyRecord> activityDailyRecords;
		public int nullRecordCount;

		public CardDriverActivity()
		{
		}

		public override string ToString()
		{
			string rc = Strings.ToStringCardDriverActivity;
			object[] objs = new object[] {
				activityPointerOldestDayRecord,
				activityPointerNewestRecord,
				(activityDailyRecordsRaw == null) ? 0 : activityDailyRecordsRaw.Length,
				(activityDailyRecords == null) ? 0 : activityDailyRecords.Count,
				nullRecordCount
			};
			return string.Format(rc, objs);
		}

		/// <summary>
		/// cardActivityLengthRange is the size of the cyclic buffer. Both pointers must be offsets
		/// that fall strictly inside it.
		/// </summary>
		public static CardDriverActivity Read(PackedAlignedReader r, int cardActivityLengthRange)
		{
			CardDriverActivity cda = new CardDriverActivity();

			cda.activityPointerOldestDayRecord = (int)r.ReadUInt16();
			cda.activityPointerNewestRecord = (int)r.ReadUInt16();
			cda.activityDailyRecordsRaw = r.ReadBytes(cardActivityLengthRange);

			if (cda.activityPointerOldestDayRecord >= cardActivityLengthRange)
			{
				throw new DigitalTachoException(Strings.PointerOldestDayRecordGreaterThan_cardActivityLength);
			}

			if (cda.activityPointerNewestRecord >= cardActivityLengthRange) {
				throw new DigitalTachoException(Strings.PointerNewestRecordGreaterThan_cardActivityLength);
			}

			// Reading starts at the oldest day record and follows each record's length around the
			// ring.
			PackedAlignedReaderCyclic par = new PackedAlignedReaderCyclic(cda.activityDailyRecordsRaw, (long)cda.activityPointerOldestDayRecord);
			cda.activityDailyRecords = new System.Collections.Generic.List<CardActivityDailyRecord>();

			long startpos;
			do {
				startpos = par.Offset;
				CardActivityDailyRecord cadr = CardActivityDailyRecord.Read(par);
				if (cadr != null) {
					cda.activityDailyRecords.Add(cadr);
				} else {
					// Zero-length records are counted here rather than added, so the list holds
					// only records that actually have content.
					cda.nullRecordCount++;
				}

				if (par.BytesRead > par.Length) {
					throw new DigitalTachoException(Strings.ActivityReadingUntil);
				}
			} while (startpos != (long)cda.activityPointerNewestRecord);

			return cda;
		}
	}

	public class CardDrivingLicenceInformation
	{
		public Name drivingLicenceIssuingAuthority;
		public NationNumeric drivingLicenceIssuingNation;
		[XmlAttribute]
		public string drivingLicenceNumber;

		public CardDrivingLicenceInformation()
		{
		}

		public static CardDrivingLicenceInformation Read(PackedAlignedReader r)
		{
			CardDrivingLicenceInformation cdli = new CardDrivingLicenceInformation();

			cdli.drivingLicenceIssuingAuthority = Name.Read(r);
			cdli.drivingLicenceIssuingNation = NationNumeric.Read(r);
			cdli.drivingLicenceNumber = r.ReadString(16, 1);

			return cdli;
		}
	}

	public class CardEventData
	{
		public CardEventRecord[][] cardEventRecords;

		public CardEventData()
		{
		}

		/// <summary>
		/// The event data holds 6 event types, each with noOfEventsPerType slots, all read in
		/// order. A slot whose type and both times are zero stays null in the array, so every slot
		/// position is kept.
		/// </summary>
		public static CardEventData Read(PackedAlignedReader r, int noOfEventsPerType)
		{
			CardEventData ced = new CardEventData();

			ced.cardEventRecords = new CardEventRecord[6][];
			for (int eventFaultType = 0; eventFaultType < 6; eventFaultType++)
			{
				ced.cardEventRecords[eventFaultType] = new CardEventRecord[noOfEventsPerType];
				for (int i = 0; i < noOfEventsPerType; i++)
				{
					CardEventRecord cer = CardEventRecord.Read(r);
					if (cer.eventType.val != 0 || cer.eventBeginTime.val != 0 || cer.eventEndTime.val != 0)
					{
						ced.cardEventRecords[eventFaultType][i] = cer;
					}
				}
			}

			return ced;
		}
	}

	public class CardEventRecord
	{
		public EventFaultType eventType;
		public TimeReal eventBeginTime;
		public TimeReal eventEndTime;
		public VehicleRegistrationIdentification eventVehicleRegistration;

		public CardEventRecord()
		{
		}

		// No check for 0 bytes in stream. Please prepare caller.
		public static CardEventRecord Read(PackedAlignedReader r)
		{
			CardEventRecord cer = new CardEventRecord();

			cer.eventType = EventFaultType.Read(r);
			cer.eventBeginTime = TimeReal.Read(r);
			cer.eventEndTime = TimeReal.Read(r);
			cer.eventVehicleRegistration = VehicleRegistrationIdentification.Read(r);

			return cer;
		}
	}

	public class CardFaultData
	{
		public CardFaultRecord[][] cardFaultRecords;

		public CardFaultData()
		{
		}

		public static CardFaultData Read(PackedAlignedReader r, int noOfFaultsPerType)
		{
			CardFaultData cfd = new CardFaultData();

			// The array has six slots, but only the first two are filled. Entries 2 to 5 stay
			// null.
			cfd.cardFaultRecords = new CardFaultRecord[6][];

			for (int faultType = 0; faultType < 2; faultType++)
			{
				cfd.cardFaultRecords[faultType] = new CardFaultRecord[noOfFaultsPerType];

				for (int i = 0; i < noOfFaultsPerType; i++)
				{
					CardFaultRecord cfr = CardFaultRecord.Read(r);
					// Fault slots whose type and both times are zero are left null, just as empty
					// event slots are.
					if (cfr.faultType.val != 0 || cfr.faultBeginTime.val != 0 || cfr.faultEndTime.val != 0)
					{
						cfd.cardFaultRecords[faultType][i] = cfr;
					}
				}
			}

			return cfd;
		}
	}

	public class CardFaultRecord
	{
		public EventFaultType faultType;
		public TimeReal faultBeginTime;
		public TimeReal faultEndTime;
		public VehicleRegistrationIdentification faultVehicleRegistration;

		public CardFaultRecord()
		{
		}

		public static CardFaultRecord Read(PackedAlignedReader r)
		{
			CardFaultRecord cfr = new CardFaultRecord();

			cfr.faultType = EventFaultType.Read(r);
			cfr.faultBeginTime = TimeReal.Read(r);
			cfr.faultEndTime = TimeReal.Read(r);
			cfr.faultVehicleRegistration = VehicleRegistrationIdentification.Read(r);

			return cfr;
		}
	}

	public class CardFile
	{
		public string cardFileNotes;

		internal CardFileID fileId;
		internal byte structureVersion;
		internal byte[] data;
		internal byte[] signature;

		private CardFile(CardFileID FileId, byte StructureVersion, byte[] Data)
		{
			fileId = FileId;
			structureVersion = StructureVersion;
			data = Data;

			cardFileNotes = string.Empty;
		}

		[System.Diagnostics.DebuggerStepThrough]
		public override string ToString()
		{
			string rc = Strings.ToStringCardFile;
			object[] objs = new object[] {
				fileId,
				structureVersion,
				(data == null) ? 0 : data.Length,
				cardFileNotes
			};

			return string.Format(rc, objs);
		}

		/// <summary>
		/// Each entry header is a 2-byte file ID, 1 byte read as structureVersion, and a 2-byte
		/// size. The size is then used to read that many bytes of data.
		/// </summary>
		public static CardFile Read(PackedAlignedReader r)
		{
			CardFileID FileId = (CardFileID)r.ReadUInt16();

			byte StructureVersion = r.ReadByte();
			uint size = (uint)r.ReadUInt16();

			// When the stream ends right after a header, the entry is returned with null data and
			// a note. Card.Read then treats it like any other entry, and getRawData returns null
			// for it.
			if (r.Position == r.Length) {
				CardFile cardFile = new CardFile(FileId, StructureVersion, null);
				cardFile.cardFileNotes += Strings.LastDataEntryIsIncomplete;
				return cardFile;
			} else {
				byte[] Data = r.ReadBytes((int)size);

				return new CardFile(FileId, StructureVersion, Data);
			}
		}
	}

	public class CardIccIdentification
	{
		[XmlAttribute]
		public byte clockStop;
		public ExtendedSerialNumber cardExtendedSerialNumber;
		public CardApprovalNumber cardApprovalNumber;
		[XmlAttribute]
		public byte cardPersonaliserID;
		[XmlAttribute]
		public byte[] embedderIcAssemblerId;
		[XmlAttribute]
		public byte[] icIdentifier;

		public CardIccIdentification()
		{
		}

		private CardIccIdentification(byte ClockStop, ExtendedSerialNumber CardExtendedSerialNumber, CardApprovalNumber CardApprovalNumber, byte CardPersonaliserID, byte[] EmbedderIcAssemblerId, byte[] IcIdentifier)
		{
			clockStop = ClockStop;
			cardExtendedSerialNumber = CardExtendedSerialNumber;
			cardApprovalNumber = CardApprovalNumber;
			cardPersonaliserID = CardPersonaliserID;
			embedderIcAssemblerId = EmbedderIcAssemblerId;
			icIdentifier = IcIdentifier;
		}

		public static CardIccIdentification Read(PackedAlignedReader r)
		{
			byte ClockStop = r.ReadByte();
			ExtendedSerialNumber CardExtendedSerialNumber = ExtendedSerialNumber.Read(r);
			CardApprovalNumber CardApprovalNumber = CardApprovalNumber.Read(r);
			byte CardPersonaliserID = r.ReadByte();
			byte[] EmbedderIcAssemblerId = r.ReadBytes(5);
			byte[] IcIdentifier = r.ReadBytes(2);

			return new CardIccIdentification(ClockStop, CardExtendedSerialNumber, CardApprovalNumber, CardPersonaliserID, EmbedderIcAssemblerId, IcIdentifier);
		}
	}

	public class CardIdentification
	{
		public NationNumeric cardIssuingMemberState;
		[XmlElement(typeof(CardNumberOwner)), XmlElement(typeof(CardNumberDriver))]
		public CardNumber cardNumber;
		public Name cardIssuingAuthorityName;
		public TimeReal cardIssueDate;
		public TimeReal cardValidityBegin;
		public TimeReal cardExpiryDate;

		public CardIdentification()
		{
		}

		public static CardIdentification Read(PackedAlignedReader r, EquipmentTypeCode cardType)
		{
			CardIdentification ci = new CardIdentification();

			ci.cardIssuingMemberState = NationNumeric.Read(r);
			ci.cardNumber = CardNumber.Read(r, cardType);
			ci.cardIssuingAuthorityName = Name.Read(r);
			ci.cardIssueDate = TimeReal.Read(r);
			ci.cardValidityBegin = TimeReal.Read(r);
			ci.cardExpiryDate = TimeReal.Read(r);

			return ci;
		}
	}

	public class CardNumber
	{
		[XmlAttribute]
		public string val;

		public CardNumber()
		{
		}

		public static CardNumber Read(PackedAlignedReader r)
		{
			return Read(r, EquipmentTypeCode.DriverCard);
		}

		/// <summary>
		/// Any card type other than a driver card is read as CardNumberOwner. The same 16
		/// characters are read either way; only the substring accessors differ.
		/// </summary>
		public static CardNumber Read(PackedAlignedReader r, EquipmentTypeCode cardType)
		{
			CardNumber cn;

			if (cardType == EquipmentTypeCode.DriverCard) {
				cn = new CardNumberDriver();
			} else {
				cn = new CardNumberOwner();
			}

			cn.val = r.ReadString(16, 1);

			return cn;
		}

		/// <summary>
		/// The index accessors assume val holds at least 16 characters. Substring throws an
		/// exception if it is shorter.
		/// </summary>
		public string cardReplacementIndex {
			get {
				return val.Substring(14, 1);
			}
		}

		public string cardRenewalIndex {
			get {
				return val.Substring(15, 1);
			}
		}
	}

	public class CardNumberDriver : CardNumber
	{
		public CardNumberDriver()
		{
		}

		public static CardNumberDriver Read(PackedAlignedReader r)
		{
			return (CardNumberDriver)CardNumber.Read(r, EquipmentTypeCode.DriverCard);
		}

		/// <summary>
		/// For a driver card, characters 0 to 13 are the identification, 14 is the replacement
		/// index and 15 is the renewal index.
		/// </summary>
		public string driverIdentification {
			get {
				return val.Substring(0, 14);
			}
		}
	}

	public class CardNumberOwner : CardNumber
	{
		public CardNumberOwner()
		{
		}

		public static CardNumberOwner Read(PackedAlignedReader r)
		{
			return (CardNumberOwner)CardNumber.Read(r, EquipmentTypeCode.ControlCard);
		}

		/// <summary>
		/// For an owner card, characters 0 to 12 are the identification and character 13 is the
		/// consecutive index. The last two characters are the same as for a driver card.
		/// </summary>
		public string ownerIdentification {
			get {
				return val.Substring(0, 13);
			}
		}

		public string cardConsecutiveIndex {
			get {
				return val.Substring(13, 1);
			}
		}
	}

	public class CardPlaceDailyWorkPeriod
	{
		[XmlAttribute]
		public int placePointerNewestRecord;
		[XmlArrayItem(typeof(PlaceRecord))]
		public System.Collections.Generic.List<PlaceRecord> placeRecords;

		public CardPlaceDailyWorkPeriod()
		{
		}

		public static CardPlaceDailyWorkPeriod Read(PackedAlignedReader r, int noOfCardPlaceRecords)
		{
			CardPlaceDailyWorkPeriod cpdwp = new CardPlaceDailyWorkPeriod();

			cpdwp.placePointerNewestRecord = (int)r.ReadByte();
			cpdwp.placeRecords = new System.Collections.Generic.List<PlaceRecord>();
			for (int i = 0; i < noOfCardPlaceRecords; i++)
			{
				PlaceRecord pr = PlaceRecord.Read(r);
				// Place slots with a zero entry time are dropped instead of kept as nulls. List
				// positions therefore may not match the slot numbers that placePointerNewestRecord
				// refers to.
				if (pr.entryTime.val != 0)
					cpdwp.placeRecords.Add(pr);
			}

			return cpdwp;
		}
	}

	public class CardSlotStatus
	{
		[XmlAttribute]
		public CardSlotStatusCode coDriverSlot;
		[XmlAttribute]
		public CardSlotStatusCode driverSlot;

		public CardSlotStatus()
		{
		}

		public static CardSlotStatus Read(PackedAlignedReader r)
		{
			CardSlotStatus css = new CardSlotStatus();

			byte val = r.ReadByte();
			// The high nibble holds the co-driver slot status and the low nibble the driver slot
			// status. For example, 0x21 gives co-driver 2 and driver 1.
			css.coDriverSlot = (CardSlotStatusCode)((byte)((val >> 4) & 0x0f));
			css.driverSlot = (CardSlotStatusCode)((byte)(val & 0x0f));

			return css;
		}
	}

	public class CardStructureVersion
	{
		[XmlAttribute]
		public byte structureVersion;
		[XmlAttribute]
		public byte dataElementUseVersion;

		public CardStructureVersion()
		{
		}

		private CardStructureVersion(byte StructureVersion, byte DataElementUseVersion)
		{
			structureVersion = StructureVersion;
			dataElementUseVersion = DataElementUseVersion;
		}

		public static CardStructureVersion Read(PackedAlignedReader r)
		{
			byte StructureVersion = r.ReadByte();
			byte DataElementUseVersion = r.ReadByte();

			return new CardStructureVersion(StructureVersion, DataElementUseVersion);
		}
	}

	public class CardVehicleRecord
	{
		public OdometerShort vehicleOdometerBegin;
		public OdometerShort vehicleOdometerEnd;
		public TimeReal vehicleFirstUse;
		public TimeReal vehicleLastUse;
		public VehicleRegistrationIdentification vehicleRegistration;
		public VuDataBlockCounter vuDataBlockCounter;

		public CardVehicleRecord()
		{
		}

		public static CardVehicleRecord Read(PackedAlignedReader r)
		{
			CardVehicleRecord cvr = new CardVehicleRecord();

			cvr.vehicleOdometerBegin = OdometerShort.Read(r);
			cvr.vehicleOdometerEnd = OdometerShort.Read(r);
			cvr.vehicleFirstUse = TimeReal.Read(r);
			cvr.vehicleLastUse = TimeReal.Read(r);
			cvr.vehicleRegistration = VehicleRegistrationIdentification.Read(r);
			cvr.vuDataBlockCounter = VuDataBlockCounter.Read(r);

			return cvr;
		}
	}

	public class CardVehiclesUsed
	{
		[XmlAttribute]
		public int vehiclePointerNewestRecord;
		[XmlArrayItem(typeof(CardVehicleRecord))]
		public System.Collections.Generic.List<CardVehicleRecord> cardVehicleRecords;

		public CardVehiclesUsed()
		{
		}

		public static CardVehiclesUsed Read(PackedAlignedReader r, int noOfCardVehicleRecords)
		{
			CardVehiclesUsed cvu = new CardVehiclesUsed();

			cvu.vehiclePointerNewestRecord = (int)r.ReadUInt16();
			cvu.cardVehicleRecords = new System.Collections.Generic.List<CardVehicleRecord>();
			for (int i = 0; i < noOfCardVehicleRecords; i++)
			{
				CardVehicleRecord cvr = CardVehicleRecord.Read(r);
				// Vehicle slots with a zero first-use time are dropped. List positions may
				// therefore not match the slot numbers that vehiclePointerNewestRecord refers to.
				if (cvr.vehicleFirstUse.val != 0)
					cvu.cardVehicleRecords.Add(cvr);
			}

			return cvu;
		}
	}

	public class Certificate
	{
		[XmlIgnore]
		public byte[] val;

		public Certificate()
		{
		}

		/// <summary>
		/// The certificate bytes are sent to XML as Base64 through this property, while val itself
		/// is ignored. The setter discards its input, so deserialising never restores val.
		/// </summary>
		public string ValString {
			get {
				return Convert.ToBase64String(val);
			}
			set {
				// Nothing to do...
			}
		}

		public static Certificate Read(PackedAlignedReader r)
		{
			Certificate val = new Certificate();

			// A certificate is always a fixed block of 194 bytes.
			val.val = r.ReadBytes(194);

			return val;
		}
	}

	public class CertificateContent
	{
		[XmlAttribute]
		public byte certificateProfileIdentifier;
		public KeyIdentifier certificationAuthorityReference;
		public CertificateHolderAuthorisation certificateHolderAuthorisation;
		public TimeReal certificateEndOfValidity;
		public KeyIdentifier certificateHolderReference;
		public PublicKey publicKey;

		public CertificateContent()
		{
		}

		public static CertificateContent Read(PackedAlignedReader r)
		{
			CertificateContent cc = new CertificateContent();

			cc.certificateProfileIdentifier = r.ReadByte();
			cc.certificationAuthorityReference = KeyIdentifier.Read(r);
			cc.certificateHolderAuthorisation = CertificateHolderAuthorisation.Read(r);
			cc.certificateEndOfValidity = TimeReal.Read(r);
			cc.certificateHolderReference = KeyIdentifier.Read(r);
			cc.publicKey = PublicKey.Read(r);

			return cc;
		}
	}

	public class CertificateHolderAuthorisation
	{
		public byte[] tachographApplicationID;
		public EquipmentType equipmentType;

		public CertificateHolderAuthorisation()
		{
		}

		public static CertificateHolderAuthorisation Read(PackedAlignedReader r)
		{
			CertificateHolderAuthorisation cha = new CertificateHolderAuthorisation();

			cha.tachographApplicationID = r.ReadBytes(6);
			cha.equipmentType = EquipmentType.Read(r);

			return cha;
		}
	}

	public class CertificateRequestID
	{
		[XmlAttribute]
		public uint requestSerialNumber;
		public BCDString requestMonthYear;
		[XmlAttribute]
		public byte crIdentifier;
		public ManufacturerCode manufacturerCode;

		public CertificateRequestID()
		{
		}

		/// <summary>
		/// Only the serial number and the 4-byte BCD month and year are read. crIdentifier and
		/// manufacturerCode keep their defaults.
		/// </summary>
		public static CertificateRequestID Read(PackedAlignedReader r)
		{
			CertificateRequestID eki = new CertificateRequestID();

			eki.requestSerialNumber = r.ReadUInt32();
			eki.requestMonthYear = BCDString.Read(r, 4);

			return eki;
		}
	}

	public class CertificationAuthorityKID
	{
		public NationNumeric nationNumeric;
		[XmlAttribute]
		public string nationAlpha;
		[XmlAttribute]
		public byte keySerialNumber;
		[XmlAttribute]
		public ushort additionalInfo;
		[XmlAttribute]
		public byte caIdentifier;

		public CertificationAuthorityKID()
		{
		}

		public static CertificationAuthorityKID Read(PackedAlignedReader r)
		{
			CertificationAuthorityKID cai = new CertificationAuthorityKID();

			cai.nationNumeric = NationNumeric.Read(r);
			cai.nationAlpha = r.ReadString(3, 1);
			cai.keySerialNumber = r.ReadByte();
			cai.additionalInfo = (ushort)r.ReadUInt16();
			cai.caIdentifier = r.ReadByte();

			return cai;
		}
	}

	public class CompanyActivityData
	{
		public int companyPointerNewestRecord;
		[XmlArrayItem(typeof(CompanyActivityRecord))]
		public System.Collections.Generic.List<CompanyActivityRecord> companyActivityRecords;

		public CompanyActivityData()
		{
		}

		public static CompanyActivityData Read(PackedAlignedReader r, int noOfCompanyActivityRecords)
		{
			CompanyActivityData cad = new CompanyActivityData();

			cad.companyPointerNewestRecord = (int)r.ReadUInt16();
			cad.companyActivityRecords = new System.Collections.Generic.List<CompanyActivityRecord>();
			// Unlike the other cyclic lists, every company activity slot is kept, including empty
			// ones.
			for (int i = 0; i < noOfCompanyActivityRecords; i++)
			{
				CompanyActivityRecord car = CompanyActivityRecord.Read(r);
				cad.companyActivityRecords.Add(car);
			}

			return cad;
		}
	}

	public class CompanyActivityRecord
	{
		[XmlAttribute]
		public CompanyActivityTypeCode companyActivityType;
		public TimeReal companyActivityTime;
		public FullCardNumber cardNumberInformation;
		public VehicleRegistrationIdentification vehicleRegistrationInformation;
		public TimeReal downloadPeriodBegin;
		public TimeReal downloadPeriodEnd;

		public CompanyActivityRecord()
		{
		}

		public static CompanyActivityRecord Read(PackedAlignedReader r)
		{
			CompanyActivityRecord car = new CompanyActivityRecord();

			car.companyActivityType = (CompanyActivityTypeCode)r.ReadByte();
			car.companyActivityTime = TimeReal.Read(r);
			car.cardNumberInformation = FullCardNumber.Read(r);
			car.vehicleRegistrationInformation = VehicleRegistrationIdentification.Read(r);
			car.downloadPeriodBegin = TimeReal.Read(r);
			car.downloadPeriodEnd = TimeReal.Read(r);

			return car;
		}
	}

	public class CompanyCardApplicationIdentification : ApplicationIdentification
	{
		[XmlAttribute]
		public int noOfCompanyActivityRecords;

		public CompanyCardApplicationIdentification()
		{
		}

		public static CompanyCardApplicationIdentification Read(PackedAlignedReader r)
		{
			CompanyCardApplicationIdentification cai = new CompanyCardApplicationIdentification();

			cai.typeOfTachographCardId = EquipmentType.Read(r);
			cai.cardStructureVersion = CardStructureVersion.Read(r);

			cai.noOfCompanyActivityRecords = (int)r.ReadUInt16();

			return cai;
		}
	}

	public class CompanyCardHolderIdentification
	{
		public Name companyName;
		public Address companyAddress;
		[XmlAttribute]
		public string cardHolderPreferredLanguage;

		public CompanyCardHolderIdentification()
		{
		}

		public static CompanyCardHolderIdentification Read(PackedAlignedReader r)
		{
			CompanyCardHolderIdentification ccm = new CompanyCardHolderIdentification();

			ccm.companyName = Name.Read(r);
			ccm.companyAddress = Address.Read(r);
			ccm.cardHolderPreferredLanguage = r.ReadString(2, 1);

			return ccm;
		}
	}

	public class CompanyCardIdentification : Identification
	{
		public CompanyCardHolderIdentification companyCardHolderIdentification;

		public CompanyCardIdentification()
		{
		}

		public static CompanyCardIdentification Read(PackedAlignedReader r)
		{
			CompanyCardIdentification cci = new CompanyCardIdentification();

			cci.cardIdentification = CardIdentification.Read(r, EquipmentTypeCode.CompanyCard);
			cci.companyCardHolderIdentification = CompanyCardHolderIdentification.Read(r);

			return cci;
		}
	}
}
