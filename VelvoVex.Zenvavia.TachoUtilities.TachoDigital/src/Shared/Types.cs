using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public enum CalibrationPurposeCode
	{
		Reserved,
		/// <summary>
		/// These values are read as the raw codes 1 to 4 shown, with 0 reserved. Reordering the
		/// members would change how stored codes are interpreted.
		/// </summary>
		Activation,					// 1
		FirstInstallation,			// 2
		Installation,				// 3
		PeriodicInspection,			// 4
	}

	/// <summary>
	/// Codes 0x08 to 0x14 have no member, so a cast from such a byte prints as a number.
	/// 0 (reserved) is what a record holds where there is no card.
	/// </summary>
	public enum EquipmentTypeCode : byte
	{
		NullCard = 0,
		DriverCard,
		WorkshopCard,
		ControlCard,
		CompanyCard,
		ManufacturingCard = 5,
		VehicleUnit,
		MotionSensor,
		Unknown21 = 0x15,
		Unknown = 0xff,
	}

	/// <summary>
	/// Values 0 to 7 follow declaration order, so reordering the members changes the meaning of
	/// stored purpose codes.
	/// </summary>
	public enum EventFaultRecordPurposeCode : byte
	{
		oneOf10MostRecentOrLast = 0,
		longestEventForOneOfLast10Days,
		oneOf5LongestEventsOverLast365Days,
		lastEventForOneOfLast10Days,
		mostSeriousEventForOneOfLast10Days,
		oneOf5MostSeriousEventsOverLast365Days,
		firstEventorFaultAfterLastCalibration,
		activeEventOrFault,
	}

	// The codes below are those of the EU tachograph specification (Regulation 3821/85 Annex 1B,
	// Regulation 2016/799 Annex 1C); a byte with no member is kept as its number.

	public enum EventFaultTypeCode : byte
	{
		NoFurtherDetails = 0x00, InsertionOfANonValidCard, CardConflict, TimeOverlap,
		DrivingWithoutAnAppropriateCard, CardInsertionWhileDriving, LastCardSessionNotCorrectlyClosed,
		OverSpeeding, PowerSupplyInterruption, MotionDataError, VehicleMotionConflict, TimeConflict,
		CommunicationErrorWithRemoteCommunicationFacility, AbsenceOfPositionInformationFromGNSSReceiver,
		CommunicationErrorWithExternalGNSSFacility,
		VuSecurityBreachNoFurtherDetails = 0x10, MotionSensorAuthenticationFailure,
		TachographCardAuthenticationFailure, UnauthorisedChangeOfMotionSensor, CardDataInputIntegrityError,
		StoredUserDataIntegrityError, InternalDataTransferError, UnauthorisedCaseOpening, HardwareSabotage,
		TamperDetectionOfGNSS, ExternalGNSSFacilityAuthenticationFailure, ExternalGNSSFacilityCertificateExpired,
		SensorSecurityBreachNoFurtherDetails = 0x20, SensorAuthenticationFailure, SensorStoredDataIntegrityError,
		SensorInternalDataTransferError, SensorUnauthorisedCaseOpening, SensorHardwareSabotage,
		EquipmentFaultNoFurtherDetails = 0x30, VuInternalFault, PrinterFault, DisplayFault, DownloadingFault,
		SensorFault, InternalGNSSReceiverFault, ExternalGNSSFacilityFault, RemoteCommunicationFacilityFault,
		ITSInterfaceFault,
		CardFaultNoFurtherDetails = 0x40,
	}

	/// <summary>
	/// The high nibble of an EventFaultTypeCode.
	/// </summary>
	public enum EventFaultTypeRange : byte
	{
		GeneralEvents = 0x00,
		VuSecurityBreachAttemptEvents = 0x10,
		SensorSecurityBreachAttemptEvents = 0x20,
		RecordingEquipmentFaults = 0x30,
		CardFaults = 0x40,
	}

	public enum ManualInputFlagCode : byte
	{
		NoEntry = 0,
		ManualEntries = 1,
	}

	public enum NationNumericCode : byte
	{
		No_information_available = 0x00, Austria, Albania, Andorra, Armenia, Azerbaijan, Belgium, Bulgaria,
		Bosnia_and_Herzegovina, Belarus, Switzerland, Cyprus, Czech_Republic, Germany, Denmark, Spain,
		Estonia, France, Finland, Liechtenstein, Faroe_Islands, United_Kingdom, Georgia, Greece, Hungary,
		Croatia, Italy, Ireland, Iceland, Kazakhstan, Luxembourg, Lithuania, Latvia, Malta, Monaco,
		Republic_of_Moldova, Macedonia, Norway, Netherlands, Portugal, Poland, Romania, San_Marino,
		Russian_Federation, Sweden, Slovakia, Slovenia, Turkmenistan, Turkey, Ukraine, Vatican_City,
		Yugoslavia, Montenegro, Serbia, Uzbekistan, Tajikistan,
		European_Community = 0xFD, Rest_of_Europe, Rest_of_the_world,
	}

	/// <summary>
	/// Regions of Spain, the only nation that records one.
	/// </summary>
	public enum RegionNumericCode : byte
	{
		No_information_available = 0x00, Andalucia, Aragon, Asturias, Cantabria, Cataluna, Castilla_Leon,
		Castilla_La_Mancha, Valencia, Extremadura, Galicia, Baleares, Canarias, La_Rioja, Madrid, Murcia,
		Navarra, Pais_Vasco,
	}

	public enum SpecificConditionType : byte
	{
		RFU = 0x00,
		OutOfScopeBegin = 0x01,
		OutOfScopeEnd = 0x02,
		FerryTrainCrossingBegin = 0x03,
		FerryTrainCrossingEnd = 0x04,
	}

	/// <summary>
	/// The type byte of a Gen2 record array header.
	/// </summary>
	public enum RecordTypeCode : byte
	{
		ActivityChangeInfo = 0x01, CardSlotsStatus, CurrentDateTime, MemberStateCertificate,
		OdometerValueMidnight, DateOfDayDownloaded, SensorPaired, Signature, SpecificConditionRecord,
		VehicleIdentificationNumber, VehicleRegistrationNumber, VuCalibrationRecord, VuCardIWRecord,
		VuCardRecord, VuCertificate, VuCompanyLocksRecord, VuControlActivityRecord, VuDetailedSpeedBlock,
		VuDownloadablePeriod, VuDownloadActivityData, VuEventRecord, VuGNSSADRecord, VuITSConsentRecord,
		VuFaultRecord, VuIdentification, VuOverSpeedingControlData, VuOverSpeedingEventRecord,
		VuPlaceDailyWorkPeriodRecord, VuTimeAdjustmentGNSSRecord, VuTimeAdjustmentRecord,
		VuPowerSupplyInterruptionRecord, SensorPairedRecord, SensorExternalGNSSCoupledRecord,
		VuBorderCrossingRecord, VuLoadUnloadRecord, VehicleRegistrationIdentification,
	}

	/// <summary>
	/// The TREP byte that follows the 0x76 header of each VU download transfer: Gen1 (0x01-0x06),
	/// Gen2 (0x21-0x25) and Gen2 version 2 (0x31-0x35). Not a byte enum: Gen1.VU tests bytes with
	/// Enum.IsDefined on an int.
	/// </summary>
	public enum VUTrepID
	{
		Control = 0x01, Activity, Events, Speed, Calibration, CardDownload,
		Gen2Control = 0x21, Gen2Activity, Gen2Events, Gen2Speed, Gen2Calibration,
		Gen2v2Control = 0x31, Gen2v2Activity, Gen2v2Events, Gen2v2Speed, Gen2v2Calibration,
		/// <summary>
		/// Not in the specification: a transfer the readers stop at.
		/// </summary>
		OddballCrashDump = 0xFF,
	}
}
