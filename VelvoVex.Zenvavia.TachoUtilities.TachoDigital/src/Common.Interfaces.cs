using System.Collections.Generic;
using System.IO;
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
	/// <summary>
	/// 16-bit file identifiers. Their numeric order is the iteration order of Card.Files, so
	/// changing a value can change which file is read first.
	/// </summary>
	public enum CardFileID : ushort
	{
		// EF_ICC
		ICC = 0x0002,
		// EF_IC
		IC = 0x0005,

		// DF_Tachograph
		Tachograph = 0x0500,

		/// <summary>
		/// Must stay lower than every file whose read needs the application identification counts.
		/// </summary>
		ApplicationIdentification = 0x0501,
		EventsData = 0x0502, // M(Driver, Competent), ?(Workshop)
		FaultsData = 0x0503, // M(Driver, Competent), ?(Workshop)
		DriverActivityData = 0x0504, // M(Driver, Competent), ?(Workshop)
		VehiclesUsed = 0x0505, // M(Driver, Competent), ?(Workshop)
		Places = 0x0506, // M(Driver, Competent), ?(Workshop)
		CurrentUsage = 0x0507, // M(Driver, Competent), ?(Workshop)
		ControlActivityData = 0x0508, // M(Driver, Competent), M(Workshop)

		Calibration = 0x050A,
		SensorInstallationData = 0x050B,
		ControllerActivityData = 0x050C,

		CardDownload = 0x050E, // M(Driver, Competent), M(Workshop)

		// DF_Identification
		Identification = 0x0520,
		DrivingLicenseInfo = 0x0521, // M(Driver, Competent), M(Workshop)
		SpecificConditions = 0x0522,

		// Security
		// EFCertificate_Card
		CardCertificate = 0xC100,

		// EFCertificate_CA
		CACertificate = 0xC108,

		// DF_Tachograph_GEN2
		MF = 0x3F00,
		VehicleUnitsUsed = 0x0523,
		GnssPlaces = 0x0524,

		// EF_CardSign_Certificate
		CardSignCertificate = 0xC101,
    
        // EF LINK_Certificate
        Link_Certificate = 0xC109
	}
	// The callers' other spellings (019, 023) stand as extra names of the same values, in the
	// order under which the runtime's name lookup (ToString) still gives gen1, gen2 and Card.
	public enum EGen
	{
		Gen1 = 0, G1 = 0, eGen1 = 0, gen1 = 0,
		Gen2 = 1, gen2 = 1, eGen2 = 1
	}
	public enum EImageType { CARD = 0, Card = 0, eCardDownload = 0, VU = 1, VEHICLE_UNIT = 1, eDriverCompanyLocks = 2 }
	#region Interfaces ICard, etc...
	public interface ICard
	{
		MemoryStream GetRawData(CardFileID id);
		MemoryStream GetRawSignature(CardFileID id);
		PackedAlignedReader GetPackedAlignedData(CardFileID id);
        void SetCardICCIdentification(Shared.CardIccIdentification data);
        void SetCardChipIdentification(Shared.CardChipIdentification data);
	}
	public interface IImage
	{
		string GetXML(string nameSpace = null);
		string GetJson();
		Shared.CardIccIdentification GetCardIccIdentification();
		Shared.CardDrivingLicenceInformation GetCardDrivingLicenceInformation();
		Shared.Identification GetIdentification();
		ImageFlags GetImageFlags();
		EImageType GetImageType();
	}
	/// <summary>
	/// Reader over one file's bytes. The 16-bit read returns ushort, so callers take it as an int;
	/// the 24- and 32-bit reads return uint.
	/// </summary>
	public interface PackedAlignedReader
	{
		byte ReadByte();
		byte[] ReadBytes(int size);
		ushort ReadUInt16();
		uint ReadUInt24();
		uint ReadUInt32();
		string ReadString(int size, int codePage);
		/// <summary>
		/// Settable, so callers can move within the file.
		/// </summary>
		long Position { get; set; }
		long Length { get; }
		long Offset { get; }
		long BytesRead { get; }

		List<byte> DataRead { get; }
		void ClearDataRead();
	}
	#endregion
}
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory
{
	public struct TrepType
	{
		public int Pos;
		public string TypeName;
	}
}
