using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.Derived;

using System.Xml.Serialization;
using Newtonsoft.Json;

//REF 1451/2007
//http://ec.europa.eu/transport/roadsafety_library/events/2011/tachograph_smartcards_ressurection/mini_factsheet.pdf
//http://www.egor.org.tr/Content_Images/PDF/2010/16-Digital-%20Tachograph-Presentation.pdf
//http://www.sem-gmbh.de/images/downloads/Mini_Factsheet.pdf

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	/// GEN1 Tachocard
	/// See EmbeddedDocuments for the "data_dictionary" document explaining the minutiae of positioning within this class heirarchy.
	/// 
	/// See Annex 1C— Requirements for electronic data exchange between recording equipment and smart tachograph cards
	/// This defines the downloadable files and data structures, and APDUs.
	/// Defined here is a graph of classes which can be serialised and deserialised to/from binary and other formats including XML and JSON.
	/// Although I see no great call for deserialising other formats back into this Card class, it is possible.
	/// </summary>
	/// <remarks>
	/// For Gen1, The structure below conforms to the "ddd" format defined in REQ2455-3 Annex 1C
	/// The xml format of class Card can be XSD:validated against class-generated Gen1 datadictionary_gen1.xsd.
	/// Similarly so can CardFile. In the case of CardFile, eg. if ApplicationIdentificationDriver.xml can be XSD:validated output to be the equivalent zip entry in ddd
	/// </remarks>
	[Serializable]
	public class Card : CardBase
	{
	// properties

		#region member variables
		[XmlAttribute]
		 public ECardGeneration Generation;

		[XmlElement(typeof(WorkshopCardApplicationIdentification))]
		[XmlElement(typeof(DriverCardApplicationIdentification))]
		public ApplicationIdentification ApplicationIdentification;


		#endregion
		#region  methods

		public Card()
		{
		}
		public Card(ImageFlags imgFlags)
		{
			ImageFlags = imgFlags;
			Files = new SortedList();
			CardNotes = "";
			Generation = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardBase.ECardGeneration.Gen1;
		}

		/// <summary>
		/// Unlike Gen2 structures, all Gen1 files, even embedded certificates, are simply strung together into a tachocard.ddd
		/// Note this described in chapter3.3.2G1-in file 5 (edition1)
		/// </summary>
		/// <param name="imgFlags"></param>
		/// <param name="r"></param>
		/// <returns></returns>
		/// <remarks>
		/// Portion of the Gen1 Card Specification	                CardFileID
		///		1.	Layout indicating the structure of the data on the card	CardFileID.MF
		///		2.	ICC information									    CardFileID.ICC
		///		3.	IC serial number									CardFileID.IC
		///		4.	Application Identification							CardFileID.ApplicationIdentification
		///		5.	Card identification								CardFileID.Identification
		///		6.	Driving license information							CardFileID.DrivingLicenseInfo
		///		7.	Events data											CardFileID.EventsData
		///		8.	Faults data											CardFileID.FaultsData
		///		9.	Driver activity data								CardFileID.DriverActivityData
		///		10.	Vehicles used										CardFileID.VehiclesUsed
		///		11.	Places												CardFileID.Places
		///		12.	Current usage										CardFileID.CurrentUsage
		///		13.	Control activity data								CardFileID.ControlActivityData
		///		14.	Specific condition									CardFileID.SpecificConditionsData
		///		15.	Card certificate									CardFileID.CardCertificate
		///		16.	CA certificate										CardFileID.CACertificate
		///		
		///		17.	Layout indicating the structure of the data on the card	CardFileID.CardCertificate
		///		18.	ICC information									    CardFileID.ICC
		///		19.	IC serial number									CardFileID.IC
		///		20.	Application Identification							CardFileID.ApplicationIdentification
		///		21.	Card identification								CardFileID.Identification
		///		22.	Tacho card download record							CardFileID.CardDownload
		///		23.	Working card calibration data						CardFileID.Calibration
		///		24.	Card certificate									CardFileID.CardCertificate
		///		25.	CA certificate										CardFileID.CACertificate
		/// </remarks>
		public static Card Read(ImageFlags imgFlags, PackedAlignedReader r)
		{
			// Reads a whole Gen1 card image: every file is read and stored first, then ICC, IC and
			// application identification are required before the card type is chosen.
			Card card = new Card(imgFlags);

			// Files are read one after another until the stream ends, each a header followed by
			// data.
			while (r.Position < r.Length)
			{
				CardFile file = CardFile.Read(r);

				// Any file ID outside this list stops the read with an exception, so a new file
				// type must be added here and also in DriverCard.
				switch (file.ID)
				{
				case CardFileID.MF:
				case CardFileID.Identification:
				case CardFileID.ICC:
				case CardFileID.IC:
				case CardFileID.Tachograph:
				case CardFileID.ApplicationIdentification:
				case CardFileID.DrivingLicenseInfo:
				case CardFileID.EventsData:
				case CardFileID.FaultsData:
				case CardFileID.DriverActivityData:
				case CardFileID.VehiclesUsed:
				case CardFileID.Places:
				case CardFileID.CurrentUsage:
				case CardFileID.ControlActivityData:
				case CardFileID.SpecificConditions:

				case CardFileID.CardDownload:
				case CardFileID.Calibration:
				case CardFileID.SensorInstallationData:
				case CardFileID.ControllerActivityData:
				case CardFileID.CardCertificate:
				case CardFileID.CACertificate:
					break;
				default:
					throw new DigitalTachoException("Unknown CardFile");
				}

				// signatures are delimited with the appendix bit set
				bool isSignaturePart = (file.Appendix != 0);
				// Files are keyed by ID, so each ID may appear only once as data.
				CardFile storedFile = (CardFile)card.Files[file.ID];

				// A data part must not repeat its ID; a signature part must follow its data part,
				// and it replaces any earlier signature for that file.
				if (false == isSignaturePart)
				{
					if (null != storedFile)
					{
						throw new DigitalTachoException("Duplicate CardFile");
					}
					if (file.cardFileNotes != "")
						card.CardNotes += ("[" + file.ID + "]" + file.cardFileNotes + "\r\n");

					// Notes from the file are gathered with the ID prefix so problems survive into
					// the result.
					card.Files[file.ID] = file;
				}
				else
				{
					if (null == storedFile)
					{
						throw new DigitalTachoException("Expect CardFile data before signature at present");
					}

					if (file.cardFileNotes != "")
						card.CardNotes += ("[" + file.ID + "(signature)]" + file.cardFileNotes + "\r\n");

					// The signature bytes are attached to the stored data file rather than kept as
					// a file of their own.
					storedFile.signature = file.data;
				}
			}

			// check we consumed all the footer bytes
			if (r.Position != r.Length)
			{
				throw new DigitalTachoException("Partial CardFile");
			}


			PackedAlignedReader pdr;
			pdr = card.GetPackedAlignedData(CardFileID.ICC);
			// ICC and IC identification are read here from the base card and copied into the
			// derived card later.
			if (null == pdr)
			{
				throw new DigitalTachoException("Missing CardICCIdentification");
			}
			card.CardICCIdentification = CardIccIdentification.Read(pdr);


			pdr = card.GetPackedAlignedData(CardFileID.IC);
			if (null == pdr)
			{
				throw new DigitalTachoException("Missing CardChipIdentification");
			}
			card.CardChipIdentification = CardChipIdentification.Read(pdr);


			pdr = card.GetPackedAlignedData(CardFileID.ApplicationIdentification);
			if (null == pdr)
			{
				throw new DigitalTachoException("Missing ApplicationIdentification");
			}

			// This will select the correct Gen1 card type - belt'n'braces strategy
			#region select_card_type
			ApplicationIdentification appId = ApplicationIdentification.Read(pdr);

			switch (appId.TypeOfTachographCardId.Val)
			{
			case EquipmentTypeCode.DriverCard:
				// The returned object replaces the base card, so the base only carries files and
				// notes across.
				card = DriverCard.Read(card);
				break;
			case EquipmentTypeCode.CompanyCard:
				throw new DigitalTachoException("Cannot read company card");
			case EquipmentTypeCode.WorkshopCard:
				card = WorkshopCard.Read(card);
				break;
			case EquipmentTypeCode.ControlCard:
				throw new DigitalTachoException("Cannot read control card");
			default:
				throw new DigitalTachoException("Unknown card type (not one of driver, company, workshop or control");

			}
			#endregion


			return card;
		}

		/// <summary>
		/// Serialises this object as XML with the given namespace.
		/// </summary>
		public override string GetXML(string ns = null)
		{
			return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.xml, this, ns);
		}
		public override string GetJson()
		{
			return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.json, this);
		}


		#endregion
	}
}
