/*
 * Extends the shared VU identification with an approval number, a generation and an ability byte,
 * read after the base fields, and orders instances by manufacturer name.
 */
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2 {
	public class VuIdentification : VuIdentificationBase, IComparable<VuIdentification>, IReadable
	{
		[XmlAttribute()]
		public string VuApprovalNumber;
		public Generation VuGeneration;
		public byte VuAbility;
		
		public override void Read(PackedAlignedReader r)
		{
			base.Read (r);
			// The string read with arguments 16 and 1 is trimmed of leading and trailing white
			// space.
			VuApprovalNumber = r.ReadString (16, 1).Trim ();
			VuGeneration = Gen2.Generation.Read(r);
			VuAbility = r.ReadByte();
		}
		
		public int CompareTo(VuIdentification other)
		{
			return VuManufacturerName.Val.CompareTo(other.VuManufacturerName.Val);
		}
		
		/// <summary>
		/// Only generation and ability are shown, not the base or approval fields.
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("VuIdentification: VuGeneration={0}, VuAbility={1}", 
			                      VuGeneration.ToString(),
			                      VuAbility.ToString()
			                      );
		}
	}
}
