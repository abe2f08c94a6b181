/*
 * Builds a driver card model from an already read Card by pulling each card file out as a packed
 * reader and handing it to the matching parser. The application identification is parsed first
 * because its counts of events, faults, vehicle and place records and the activity length range
 * size the later reads. Some files are skipped when absent, and a failure in the current usage
 * file is logged and ignored so the rest of the card still loads.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using System.Security.Cryptography;

using System.Diagnostics;
using System.Configuration.Assemblies;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Services;

namespace TachoDigital
{
	public class DriverCard : TachoDigital.Card {
		public TachoDigital.Certificate cardCertificate;
		public TachoDigital.Certificate caCertificate;
		[XmlElement(typeof(TachoDigital.DriverCardIdentification))] public TachoDigital.Identification identification;
		public TachoDigital.TimeReal cardDownload;
		public TachoDigital.CardDrivingLicenceInformation cardDrivingLicenseInfo;
		public TachoDigital.CardEventData cardEventData;
		public TachoDigital.CardFaultData cardFaultData;
		public TachoDigital.CardDriverActivity cardDriverActivity;
		public TachoDigital.CardVehiclesUsed cardVehiclesUsed;
		public TachoDigital.CardPlaceDailyWorkPeriod cardPlaceDailyWorkPeriod;
		public TachoDigital.CardCurrentUse cardCurrentUsage;
		public TachoDigital.CardControlActivityDataRecord cardControlActivityData;
		public TachoDigital.SpecificConditions specificConditions;

		// Parameterless constructor required for XML serialization
		public DriverCard() {}

		/// <summary>
		/// Copies only the chip and ICC identification from the source card; every other field is
		/// filled later by Read.
		/// </summary>
		private DriverCard(TachoDigital.Card c): base() {
			cardChipIdentification = c.cardChipIdentification;
			cardICCIdentification = c.cardICCIdentification;
		}

		public static new TachoDigital.DriverCard Read(TachoDigital.Card c) {
			TachoDigital.DriverCard o = new TachoDigital.DriverCard(c);
			TachoDigital.PackedAlignedReader r = c.getPackedAlignedData(TachoDigital.CardFileID.ApplicationIdentification);
			// di keeps the derived type so its driver-only counts stay reachable after it is
			// stored in the base-typed field.
			TachoDigital.DriverCardApplicationIdentification di = TachoDigital.DriverCardApplicationIdentification.Read(r);
			o.applicationIdentification = di;
			r = c.getPackedAlignedData(TachoDigital.CardFileID.CardCertificate);
			o.cardCertificate = TachoDigital.Certificate.Read(r);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.CACertificate);
			o.caCertificate = TachoDigital.Certificate.Read(r);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.Identification);
			// The card type read from the application identification chooses the identification
			// parser, so a non-driver type byte yields another subtype or an exception from
			// Identification.Read.
			o.identification = TachoDigital.Identification.Read(r, o.applicationIdentification.typeOfTachographCardId.val);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.CardDownload);
			// Only the download time, licence info and current usage files are checked for null;
			// the other readers go to their parsers as returned.
			if (r != null) o.cardDownload = TachoDigital.TimeReal.Read(r);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.DrivingLicenseInfo);
			if (r != null) o.cardDrivingLicenseInfo = TachoDigital.CardDrivingLicenceInformation.Read(r);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.EventsData);
			// The counts from di tell each parser how many records or bytes of its file to read.
			o.cardEventData = TachoDigital.CardEventData.Read(r, di.noEventsPerType);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.FaultsData);
			o.cardFaultData = TachoDigital.CardFaultData.Read(r, di.noFaultsPerType);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.DriverActivityData);
			o.cardDriverActivity = TachoDigital.CardDriverActivity.Read(r, di.cardActivityLengthRange);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.VehiclesUsed);
			o.cardVehiclesUsed = TachoDigital.CardVehiclesUsed.Read(r, di.noOfCardVehicleRecords);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.Places);
			o.cardPlaceDailyWorkPeriod = TachoDigital.CardPlaceDailyWorkPeriod.Read(r, di.noOfPlaceRecords);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.CurrentUsage);
				// Errors while parsing current usage are caught and printed to the console with
				// the stack trace, leaving cardCurrentUsage null so the remaining files still
				// load.
				try {
					if (r != null) o.cardCurrentUsage = TachoDigital.CardCurrentUse.Read(r);
				}
				catch (Exception e) {
					System.Console.Out.WriteLine("Warning: CardCurrentUse caught an exception: " + e.Message + "\n" + e.StackTrace);
				}
			r = c.getPackedAlignedData(TachoDigital.CardFileID.ControlActivityData);
			o.cardControlActivityData = TachoDigital.CardControlActivityDataRecord.Read(r);
			r = c.getPackedAlignedData(TachoDigital.CardFileID.SpecificConditions);
			o.specificConditions = TachoDigital.SpecificConditions.Read(r);
			// Notes are taken from the source card after all files are parsed.
			o.cardNotes = c.cardNotes;
			return o;
		}
	}
}
