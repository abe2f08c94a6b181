/*
 * Represents a certification authority key identifier. Read decodes it from a PackedAlignedReader,
 * and it is shaped for XML serialization: the NationNumeric object is hidden and its Val is
 * written as an attribute instead.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CertificationAuthorityKID
	{
		[System.Xml.Serialization.XmlIgnoreAttribute]
		public NationNumeric NationNumeric;

		[System.Xml.Serialization.XmlAttribute]
		public NationNumericCode NationNumericCode { get { return NationNumeric.Val; } set { } }

		[System.Xml.Serialization.XmlAttribute]
		public string NationAlpha;

		[System.Xml.Serialization.XmlAttribute]
		public byte KeySerialNumber;

		[System.Xml.Serialization.XmlAttribute]
		public UInt16 AdditionalInfo;

		[System.Xml.Serialization.XmlAttribute]
		public byte CaIdentifier;

		public CertificationAuthorityKID()
		{
		}

		/// <summary>
		/// Fields are read in stream order, so reordering these calls would misalign every later
		/// field.
		/// </summary>
		public static CertificationAuthorityKID Read(PackedAlignedReader r)
		{
			CertificationAuthorityKID o = new Shared.CertificationAuthorityKID();
			o.NationNumeric = Shared.NationNumeric.Read(r);
			o.NationAlpha = r.ReadString(3,1);
			o.KeySerialNumber = r.ReadByte();
			o.AdditionalInfo = r.ReadUInt16();
			o.CaIdentifier = r.ReadByte();
			return o;
		}

		public override string ToString()
		{
			return $"[CertificationAuthorityKID: NationNumeric={NationNumeric.Val.ToString()}, NationAlpha={NationAlpha}, KeySerialNumber={KeySerialNumber.ToString()}, AdditionalInfo={AdditionalInfo.ToString()}, CaIdentifier={CaIdentifier.ToString()}]";
		}

	}
}
