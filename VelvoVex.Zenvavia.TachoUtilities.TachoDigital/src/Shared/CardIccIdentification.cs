/*
 * Decodes the card ICC identification block into single bytes, a nested ExtendedSerialNumber, a
 * CardApprovalNumber and raw byte arrays. Read takes the fields strictly in sequence, so each
 * nested reader must leave the position exactly at the start of the next field.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;

	public class CardIccIdentification {
		
		[XmlAttribute]
		public byte ClockStop;

		public ExtendedSerialNumber CardExtendedSerialNumber;

		public CardApprovalNumber CardApprovalNumber;

		[XmlAttribute]
		public byte CardPersonaliserID;

		[XmlAttribute]
		public byte[] EmbedderIcAssemblerId;

		[XmlAttribute]
		public byte[] IcIdentifier;

		public CardIccIdentification ()
		{
		}

		private CardIccIdentification (byte clockStop, ExtendedSerialNumber cardExtendedSerialNumber, CardApprovalNumber cardApprovalNumber, byte cardPersonaliserID, byte[] embedderIcAssemblerId, byte[] icIdentifier)
		{
			ClockStop = clockStop;
			CardExtendedSerialNumber = cardExtendedSerialNumber;
			CardApprovalNumber = cardApprovalNumber;
			CardPersonaliserID = cardPersonaliserID;
			EmbedderIcAssemblerId = embedderIcAssemblerId;
			IcIdentifier = icIdentifier;
		}

		/// <summary>
		/// Reads, in order, the clock-stop byte, the extended serial number, the 8-byte approval
		/// number, the personaliser byte, 5 assembler bytes and 2 identifier bytes. Reordering any
		/// call shifts every later field.
		/// </summary>
		public static CardIccIdentification Read (PackedAlignedReader r)
		{

			var clockStop = r.ReadByte ();
			var cardExtendedSerialNumber = ExtendedSerialNumber.Read (r);
			var cardApprovalNumber = CardApprovalNumber.Read (r);
			var cardPersonaliserID = r.ReadByte ();
			var embedderIcAssemblerId = r.ReadBytes (5);
			var icIdentifier = r.ReadBytes (2);

			return new CardIccIdentification (clockStop, cardExtendedSerialNumber, cardApprovalNumber, cardPersonaliserID, embedderIcAssemblerId, icIdentifier);
		}

		/// <summary>
		/// Dereferences CardExtendedSerialNumber and CardApprovalNumber, so it expects an instance
		/// built by Read rather than an empty one from the public constructor.
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("[CardIccIdentification: CardExtendedSerialNumber: {0}, CardApprovalNumber: {1}, CardPersonaliserID={2}, ClockStop={3}, EmbedderIcAssemblerId={4}, IcIdentifier={5}", CardExtendedSerialNumber.ToString (), CardApprovalNumber.Val, CardPersonaliserID.ToString (), ClockStop.ToString (), EmbedderIcAssemblerId.ToString (), IcIdentifier.ToString ());
		}


	}

}
