/*
 * Reads tachograph card records from a PackedAlignedReader: most types have a static Read that
 * creates an empty object and fills its fields in the byte order of the record. The order of the
 * assignments in each Read is the layout, so moving one line shifts every later field.
 * CardEventDataBase.Read reads a grid of CardEventRecord slots, drops empty ones and sorts each
 * event type with CardEventRecord.CompareTo.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CardControlActivityDataRecord
	{
		[XmlAttribute]
		private ControlTypeCode ControlType;
		private TimeReal ControlTime;
		private FullCardNumber ControlledCardNumber;
		private VehicleRegistrationIdentification ControlledVehicleRegistrationIdentification;
		private TimeReal ControlDownloadPeriodBegin;
		private TimeReal ControlDownloadPeriodEnd;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; Read uses it too and then sets
		/// every field.
		/// </summary>
		public CardControlActivityDataRecord()
		{
		}

		public static CardControlActivityDataRecord Read(PackedAlignedReader r)
		{
			CardControlActivityDataRecord ccadr = new CardControlActivityDataRecord();

			// A cast to the enum does not check the byte, so a code outside ControlTypeCode is
			// kept as its number.
			ccadr.ControlType = (ControlTypeCode)r.ReadByte();
			ccadr.ControlTime = TimeReal.Read(r);
			ccadr.ControlledCardNumber = FullCardNumber.Read(r);
			ccadr.ControlledVehicleRegistrationIdentification = VehicleRegistrationIdentification.Read(r);
			ccadr.ControlDownloadPeriodBegin = TimeReal.Read(r);
			ccadr.ControlDownloadPeriodEnd = TimeReal.Read(r);

			return ccadr;
		}
	}

	public class CardCurrentUse
	{
		public TimeReal SessionOpenTime;
		public VehicleRegistrationIdentification SessionOpenVehicle;

		public CardCurrentUse()
		{
		}

		public static CardCurrentUse Read(PackedAlignedReader r)
		{
			CardCurrentUse ccu = new CardCurrentUse();

			ccu.SessionOpenTime = TimeReal.Read(r);
			ccu.SessionOpenVehicle = VehicleRegistrationIdentification.Read(r);

			return ccu;
		}
	}

	public class CardDrivingLicenceInformation
	{
		public Name DrivingLicenceIssuingAuthority;
		public NationNumeric DrivingLicenceIssuingNation;
		[XmlAttribute]
		public string DrivingLicenceNumber;

		public CardDrivingLicenceInformation()
		{
		}

		public static CardDrivingLicenceInformation Read(PackedAlignedReader r)
		{
			CardDrivingLicenceInformation cdli = new CardDrivingLicenceInformation();

			cdli.DrivingLicenceIssuingAuthority = Name.Read(r);
			cdli.DrivingLicenceIssuingNation = NationNumeric.Read(r);
			cdli.DrivingLicenceNumber = r.ReadString(16, 1);

			return cdli;
		}
	}

	/// <summary>
	/// Card events: NoOfRecords event types (set by the generation's subclass), each with
	/// noOfEventsPerType slots, all read in order. Slots whose type and both times are zero are
	/// dropped, and so is a type with no event left.
	/// </summary>
	public class CardEventDataBase
	{
		/// <summary>
		/// One inner list per event type that has at least one event, each sorted by begin time;
		/// null until Read runs.
		/// </summary>
		public List<List<CardEventRecord>> CardEventRecords;
		/// <summary>
		/// Read takes this as the number of event types, so it must be set before Read; at 0 the
		/// list stays empty.
		/// </summary>
		[XmlAttribute]
		public int NoOfRecords;

		public CardEventDataBase()
		{
		}

		public void Read(PackedAlignedReader r, int noOfEventsPerType)
		{
			CardEventRecords = new List<List<CardEventRecord>>();
			for (int eventFaultType = 0; eventFaultType < NoOfRecords; eventFaultType++)
			{
				var records = new List<CardEventRecord>();
				// Every slot is read, empty or not, so the reader moves on by NoOfRecords times
				// noOfEventsPerType records; for example 6 types of 12 slots read 72 records.
				for (int i = 0; i < noOfEventsPerType; i++)
				{
					CardEventRecord cer = CardEventRecord.Read(r);
					// A slot is kept when its type or either time is non-zero; the vehicle
					// registration is not looked at, so a slot with only a registration is
					// dropped.
					if (cer.EventType.Val != 0 || cer.EventBeginTime.Val != 0 || cer.EventEndTime.Val != 0)
					{
						records.Add(cer);
					}
				}
				// List.Sort is not stable, so records with the same begin time may change their
				// read order.
				records.Sort();
				// Dropping empty types means an index of CardEventRecords is not the event type:
				// if type 0 has no events, type 1 lands at index 0.
				if (records.Count > 0)
					CardEventRecords.Add(records);
			}
		}
	}

	public class CardEventRecord : IComparable<CardEventRecord>
	{
		public EventFaultType EventType;
		public TimeReal EventBeginTime;
		public TimeReal EventEndTime;
		public VehicleRegistrationIdentification EventVehicleRegistration;

		public CardEventRecord()
		{
		}

		// No check for 0 bytes in stream. Please prepare caller.
		public static CardEventRecord Read(PackedAlignedReader r)
		{
			CardEventRecord cer = new CardEventRecord();

			cer.EventType = EventFaultType.Read(r);
			cer.EventBeginTime = TimeReal.Read(r);
			cer.EventEndTime = TimeReal.Read(r);
			cer.EventVehicleRegistration = VehicleRegistrationIdentification.Read(r);

			return cer;
		}

		/// <summary>
		/// Sorts by begin time. Records without a time sort first.
		/// </summary>
		public int CompareTo(CardEventRecord other)
		{
			// Nullable.Compare puts a missing time before any present one and treats two missing
			// times as equal; other must not be null.
			return Nullable.Compare(EventBeginTime.Time, other.EventBeginTime.Time);
		}
	}

	public class CardIdentification
	{
		public NationNumeric CardIssuingMemberState;
		/// <summary>
		/// XmlSerializer names the element after the runtime type, CardNumberOwner or
		/// CardNumberDriver.
		/// </summary>
		[XmlElement(typeof(CardNumberOwner)), XmlElement(typeof(CardNumberDriver))]
		public CardNumber CardNumber;
		public Name CardIssuingAuthorityName;
		public TimeReal CardIssueDate;
		public TimeReal CardValidityBegin;
		public TimeReal CardExpiryDate;

		public CardIdentification()
		{
		}

		public static CardIdentification Read(PackedAlignedReader r, EquipmentTypeCode cardType)
		{
			CardIdentification ci = new CardIdentification();

			ci.CardIssuingMemberState = NationNumeric.Read(r);
			ci.CardNumber = CardNumber.Read(r, cardType);
			ci.CardIssuingAuthorityName = Name.Read(r);
			ci.CardIssueDate = TimeReal.Read(r);
			ci.CardValidityBegin = TimeReal.Read(r);
			ci.CardExpiryDate = TimeReal.Read(r);

			return ci;
		}
	}

	public class CardSlotStatus
	{
		[XmlAttribute]
		public CardSlotStatusCode CoDriverSlot;
		[XmlAttribute]
		public CardSlotStatusCode DriverSlot;

		public CardSlotStatus()
		{
		}

		public static CardSlotStatus Read(PackedAlignedReader r)
		{
			CardSlotStatus css = new CardSlotStatus();

			// One byte holds both slots: the high nibble is the co-driver slot, the low nibble the
			// driver slot; 0x21 gives CoDriverSlot 2 and DriverSlot 1.
			byte val = r.ReadByte();
			css.CoDriverSlot = (CardSlotStatusCode)((byte)((val >> 4) & 0x0f));
			css.DriverSlot = (CardSlotStatusCode)((byte)(val & 0x0f));

			return css;
		}
	}

	public class CertificateRequestID
	{
		[XmlAttribute]
		public uint RequestSerialNumber;
		public BCDString RequestMonthYear;
		[XmlAttribute]
		public byte CrIdentifier;
		public ManufacturerCode ManufacturerCode;

		public CertificateRequestID()
		{
		}

		/// <summary>
		/// Only the serial number and the 4-byte BCD month and year are read. CrIdentifier and
		/// ManufacturerCode keep their defaults.
		/// </summary>
		public static CertificateRequestID Read(PackedAlignedReader r)
		{
			CertificateRequestID eki = new CertificateRequestID();

			eki.RequestSerialNumber = r.ReadUInt32();
			eki.RequestMonthYear = BCDString.Read(r, 4);

			return eki;
		}
	}
}
