/*
 * Picks the identification parser for a card from its equipment type code and returns the chosen
 * subtype as the base Identification.
 */
using System.Xml.Serialization;

using System.Security.Cryptography;

using System.Configuration.Assemblies;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Services;

namespace TachoDigital
{
	public class Identification {
		public TachoDigital.CardIdentification cardIdentification;

		// Parameterless constructor required for XML serialization
		public Identification() {}

		public static TachoDigital.Identification Read(TachoDigital.PackedAlignedReader r, TachoDigital.EquipmentTypeCode t) {
			TachoDigital.EquipmentTypeCode v = t;

			// Only these four card types have a parser here.
			switch (v) {
				case TachoDigital.EquipmentTypeCode.CompanyCard:
					return TachoDigital.CompanyCardIdentification.Read(r);
				case TachoDigital.EquipmentTypeCode.ControlCard:
					return TachoDigital.ControlCardIdentification.Read(r);
				case TachoDigital.EquipmentTypeCode.DriverCard:
					return TachoDigital.DriverCardIdentification.Read(r);
				case TachoDigital.EquipmentTypeCode.WorkshopCard:
					return TachoDigital.WorkshopCardIdentification.Read(r);
				// Any other code ends parsing with a DigitalTachoException instead of returning
				// null, so callers never get an empty identification back.
				default:
					throw new TachoDigital.DigitalTachoException("Cannot read Identification of an unknown card type");}
} } }
