/*
 * Gen2v1 VU identification. Base fields come first, then a 16-character approval number, a
 * generation value and one ability byte. Identifications order by manufacturer name value.
 */
using System;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// VU Identification (Gen2v1)
	/// </summary>
	public class VuIdentification : VuIdentificationBase, IComparable<VuIdentification>, IReadable
	{
		// Extends Base
		[XmlAttribute]
		public string VuApprovalNumber;
		public Generation VuGeneration;
		public byte			VuAbility;
		
		public VuIdentification ()
		{
		}
		
		public override void Read (PackedAlignedReader r)
		{
			base.Read(r);
			
			// Trim strips leading and trailing whitespace, so the stored string can be shorter
			// than the 16 characters read.
			VuApprovalNumber = r.ReadString(16, 1).Trim();
			VuGeneration = Generation.Read(r);
			VuAbility = r.ReadByte();
		}

		public int CompareTo (VuIdentification other)
		{
			return (this.VuManufacturerName.Val.CompareTo(other.VuManufacturerName.Val));
		}
		
		#region ToString
		public override string ToString()
		{
			return (string.Format("VuIdentification: VuGeneration={0}, VuAbility={1}", VuGeneration.ToString(), VuAbility.ToString()));
		}
		#endregion
	}
}
