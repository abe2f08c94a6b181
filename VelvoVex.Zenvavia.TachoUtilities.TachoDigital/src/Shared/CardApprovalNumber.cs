/*
 * Holds a card approval number, read from the packed reader as an 8-byte string using code page 1,
 * written as an XML attribute and shown by ToString.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared{
	using System.Xml.Serialization;

	public class CardApprovalNumber	{
		[XmlAttribute]public string Val;

		public CardApprovalNumber(){ }

		private CardApprovalNumber(string newVal){
			Val = newVal;
		}

		public static CardApprovalNumber Read(PackedAlignedReader r){
			string val = r.ReadString (8, 1);
			return new CardApprovalNumber (val);
		}

		public override string ToString ()		{
			return string.Format ("[CardApprovalNumber: {0}]", Val);
		}


	}
}
