using System.Xml;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// VU Data for Card Download
	/// </summary>
	public class VuTrepCardDownload : VuTrep
	{
		 /// <summary>
		 /// Each Card subtype needs its own XmlElement entry, or XmlSerializer cannot write it.
		 /// </summary>
		 [XmlElement(typeof(DriverCard))]
		[XmlElement(typeof(WorkshopCard))]
		public Card Card;

		public VuTrepCardDownload()
		{
		}

		public static VuTrepCardDownload Read(ImageFlags imgFlags, PackedAlignedReader r, bool readSig)
		{	
			VuTrepCardDownload rtn = new VuTrepCardDownload();
			
			rtn.Card = Card.Read(imgFlags, r);
			// Card.Read reads the card's files to the end of the stream, so a signature is read
			// only where data is left after them; else SignatureRecordArray stays null.
			if(readSig && r.Position < r.Length)
				rtn.SignatureRecordArray  = SignatureRecordArray.Read(r);
			
			return rtn;
		}
	}
}
