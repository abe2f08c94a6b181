/*
 * Builds a Gen2 card from a packed stream of card files, then passes it on by card type. Read
 * stores each data file in a SortedList keyed by CardFileID, attaches each signature to the data
 * file already stored under that ID, and gathers per-file notes into CardNotes. It then requires
 * and parses the ICC, IC and ApplicationIdentification files, and returns the card given back by
 * DriverCard.Read or WorkshopCard.Read; company and control cards throw. GetXML and GetJson
 * serialise the whole object.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex
{
	namespace Zenvavia
	{
		namespace TachoUtilities
		{
			namespace TachoDigital
			{
				namespace Gen2
				{
					public class Card : VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardBase
					{
						/// <summary>
						/// XmlSerializer writes this field under the element that matches its
						/// runtime type, which is one of the two listed subclasses.
						/// </summary>
						[System.Xml.Serialization.XmlElement(typeof(WorkshopCardApplicationIdentification))]
						[System.Xml.Serialization.XmlElement(typeof(DriverCardApplicationIdentification))]
						public VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ApplicationIdentification ApplicationIdentification;

						[System.Xml.Serialization.XmlAttribute]
						public VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardBase.ECardGeneration Generation;

						/// <summary>
						/// XmlSerializer needs a public parameterless constructor; this one leaves
						/// Files, CardNotes and Generation at their defaults.
						/// </summary>
						public Card() { }

						public Card(ImageFlags imgFlags)
						{
							this.ImageFlags = imgFlags;
							Files = new System.Collections.SortedList();
							CardNotes = "";
							this.Generation = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.CardBase.ECardGeneration.Gen2;
						}

						public static VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.Card Read(ImageFlags imgFlags, PackedAlignedReader r)
						{
							var card = new Card(imgFlags);

							// Each CardFile.Read consumes one file; the loop ends once Position
							// reaches or passes Length.
							while (r.Position < r.Length)
							{
								CardFile f = CardFile.Read(r);
								CardFileID id = f.ID;
								// Only the IDs listed here are accepted.
								if (id == CardFileID.ICC ||
									id == CardFileID.IC ||
									id == CardFileID.Tachograph ||
									id == CardFileID.ApplicationIdentification ||
									id == CardFileID.EventsData ||
									id == CardFileID.FaultsData ||
									id == CardFileID.DriverActivityData ||
									id == CardFileID.VehiclesUsed ||
									id == CardFileID.Places ||
									id == CardFileID.CurrentUsage ||
									id == CardFileID.ControlActivityData ||
									id == CardFileID.Calibration ||
									id == CardFileID.SensorInstallationData ||
									id == CardFileID.ControllerActivityData ||
									id == CardFileID.CardDownload ||

									id == CardFileID.Identification ||
									id == CardFileID.DrivingLicenseInfo ||
									id == CardFileID.SpecificConditions ||
									id == CardFileID.VehicleUnitsUsed ||
									id == CardFileID.GnssPlaces ||
									id == CardFileID.MF ||

									id == CardFileID.CardCertificate ||
									id == CardFileID.CardSignCertificate ||
									id == CardFileID.CACertificate ||
									id == CardFileID.Link_Certificate
								)
								{
									// Appendix 0 marks the file's Gen1 data and 2 its Gen2 data; any
									// other value marks the signature for the same ID.
									uint app = f.Appendix;
									// The non-generic SortedList indexer yields null for an ID not
									// seen yet.
									CardFile o = (CardFile)card.Files[f.ID];
									if (app == 0 || app == 2)
									{
										// This card is read as Gen2, so Gen2 data takes the place of
										// the Gen1 data (and its signature) of the same ID.
										if (o != null && o.Appendix >= app) throw new DigitalTachoException("Duplicate CardFile");
										// Notes are tagged with the enum name, e.g. "[Places]",
										// then the text and a CRLF.
										if (f.cardFileNotes != "") card.CardNotes += "[" + f.ID + "]" + f.cardFileNotes + "\r\n";
										card.Files[f.ID] = f;
									}
									else
									{
										// A signature attaches to the file stored under its ID at
										// that moment; one that arrives before any data file for
										// the ID throws.
										if (o == null) throw new DigitalTachoException("Expect CardFile data before signature at present");
										if (f.cardFileNotes != "") card.CardNotes += "[" + f.ID + "(signature)]" + f.cardFileNotes + "\r\n";
										o.signature = f.data;
									}
								}
								else throw new DigitalTachoException("Unknown CardFile");
							}

							// The loop only ends with Position at or past Length, so this catches
							// a last file read beyond the end.
							if (r.Position != r.Length) throw new DigitalTachoException("Partial CardFile");
							// r is reused for each required file's data, and a null reader is
							// treated as that file missing.
							r = card.GetPackedAlignedData(CardFileID.ICC);
							if (r == null) throw new DigitalTachoException("Missing CardICCIdentification");
							card.CardICCIdentification = CardIccIdentification.Read(r);
							r = card.GetPackedAlignedData(CardFileID.IC);
							if (r == null) throw new DigitalTachoException("Missing CardChipIdentification");
							card.CardChipIdentification = CardChipIdentification.Read(r);
							r = card.GetPackedAlignedData(CardFileID.ApplicationIdentification);
							if (r == null) throw new DigitalTachoException("Missing ApplicationIdentification");

							ApplicationIdentification ai = ApplicationIdentification.Read(r);

							// The card type read from ApplicationIdentification picks the next
							// reader, and the card that reader returns is what Read returns; ai
							// itself is not stored here.
							switch (ai.TypeOfTachographCardId.Val)
							{
								case EquipmentTypeCode.DriverCard:
								{
									card = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.DriverCard.Read(card);
									break;
								}

								case EquipmentTypeCode.CompanyCard:
								{
									throw new DigitalTachoException("Cannot read company card");
								}

								case EquipmentTypeCode.WorkshopCard:
								{
									card = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.WorkshopCard.Read(card);
									break;
								}

								case EquipmentTypeCode.ControlCard:
								{
									throw new DigitalTachoException("Cannot read control card");
								}

								default:
								{
									throw new DigitalTachoException("Unknown card type (not one of driver, company, workshop or control");
								}
							}

							return card;
						}

						/// <summary>
						/// ns is passed through to the serialiser as the XML namespace; GetJson has
						/// no such parameter.
						/// </summary>
						public override String GetXML(string ns = null)
						{
							return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.xml, this, ns);
						}

						public override String GetJson()
						{
							return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.json, this);
						}
					}
				}
			}
		}
	}
}
