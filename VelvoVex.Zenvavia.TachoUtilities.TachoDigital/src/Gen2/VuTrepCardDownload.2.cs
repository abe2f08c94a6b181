/*
 * Reads a card download section as one Card from Gen2.Card.Read using the image flags, followed by
 * an optional signature.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuTrepCardDownload : VuTrep {
		
		/// <summary>
		/// These attributes let XmlSerializer write Card as a DriverCard or a WorkshopCard.
		/// </summary>
		[XmlElement(Type = typeof(DriverCard))]
		[XmlElement(Type = typeof(WorkshopCard))]
		public Card Card;

		public VuTrepCardDownload () {}
		
		public static VuTrepCardDownload Read(ImageFlags imgFlags, PackedAlignedReader r, bool readSig) {
			VuTrepCardDownload o = new VuTrepCardDownload();
			
			o.Card = Zenvavia.TachoUtilities.TachoDigital.Gen2.Card.Read(imgFlags, r);
			if(readSig) {
				o.SignatureRecordArray = Gen2.SignatureRecordArray.Read(r);
			}
			return o;
		}
	}
}
