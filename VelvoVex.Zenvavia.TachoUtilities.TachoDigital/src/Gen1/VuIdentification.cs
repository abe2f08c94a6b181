/*
 * Decodes the Gen1 vehicle unit identification block. Read pulls the manufacturer name and
 * address, part number, serial number, software identification, manufacturing date and approval
 * number one after another from the reader, and ToString prints them.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.Xml.Serialization;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
	/// <summary>
	/// For Gen1, see Appendix I; A.10	VU and VU part identification format	
	/// </summary>
	[Serializable]

	public class VuIdentification
	{
		public VuIdentification()
		{
		}


		public Name VuManufacturerName;
		public Address VuManufacturerAddress;
		[XmlAttribute]		 public string VuPartNumber;
		public ExtendedSerialNumber VuSerialNumber;
		public VuSoftwareIdentification VuSoftwareIdentification;
		public TimeReal VuManufacturingDate;
		[XmlAttribute]		 public string VuApprovalNumber;

		/// <summary>
		/// Each field starts where the previous one ends, so the order of calls is the binary
		/// layout; only the approval number is trimmed, so the part number keeps any padding.
		/// </summary>
		public static VuIdentification Read(PackedAlignedReader r)
		{
			VuIdentification sec = new VuIdentification();
			sec.VuManufacturerName = Name.Read(r);
			sec.VuManufacturerAddress = Address.Read(r);
			sec.VuPartNumber = r.ReadString(16, 1);
			sec.VuSerialNumber = ExtendedSerialNumber.Read(r);
			sec.VuSoftwareIdentification = VuSoftwareIdentification.Read(r);
			// idmanufacturing
			// idapproval
			sec.VuManufacturingDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			sec.VuApprovalNumber = r.ReadString(8, 1).Trim();
			return sec;
		}


		/// <summary>
		/// Every object field is dereferenced, so this throws on an instance built by the
		/// parameterless constructor and not yet filled by Read.
		/// </summary>
		public override string ToString()
		{
			return String.Format("[VuIdentification: VuManufacturerName={0},VuManufacturerAddress={1}, VuPartNumber={2}, VuSerialNumber={3}, VuSoftwareIdentification={4},VuManufacturingDate= {5}, VuApprovalNumber={6}]", this.VuManufacturerName.ToString(), VuManufacturerAddress.ToString(), VuPartNumber, VuSerialNumber.ToString(), VuSoftwareIdentification.ToString(), VuManufacturingDate.ToString(), VuApprovalNumber);
		}





	}
}
