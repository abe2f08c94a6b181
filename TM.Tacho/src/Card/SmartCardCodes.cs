namespace TM.Tacho.Card
{
	/// <summary>
	/// PC/SC return codes (winscard's SCARD_* values) that SmartCard and SmartCardError test for.
	/// </summary>
	public enum SmartCardResponseCode : uint
	{
		SCARD_S_SUCCESS = 0x00000000,
		SCARD_F_INTERNAL_ERROR = 0x80100001,
		SCARD_E_CANCELLED = 0x80100002,
		SCARD_E_INVALID_HANDLE = 0x80100003,
		SCARD_E_INVALID_PARAMETER = 0x80100004,
		SCARD_E_INVALID_TARGET = 0x80100005,
		SCARD_E_NO_MEMORY = 0x80100006,
		SCARD_F_WAITED_TOO_LONG = 0x80100007,
		SCARD_E_INSUFFICIENT_BUFFER = 0x80100008,
		SCARD_E_UNKNOWN_READER = 0x80100009,
		SCARD_E_TIMEOUT = 0x8010000A,
		SCARD_E_SHARING_VIOLATION = 0x8010000B,
		SCARD_E_NO_SMARTCARD = 0x8010000C,
		SCARD_E_UNKNOWN_CARD = 0x8010000D,
		SCARD_E_CANT_DISPOSE = 0x8010000E,
		SCARD_E_PROTO_MISMATCH = 0x8010000F,
		SCARD_E_NOT_READY = 0x80100010,
		SCARD_E_INVALID_VALUE = 0x80100011,
		SCARD_E_SYSTEM_CANCELLED = 0x80100012,
		SCARD_F_COMM_ERROR = 0x80100013,
		SCARD_F_UNKNOWN_ERROR = 0x80100014,
		SCARD_E_INVALID_ATR = 0x80100015,
		SCARD_E_NOT_TRANSACTED = 0x80100016,
		SCARD_E_READER_UNAVAILABLE = 0x80100017,
		SCARD_E_PCI_TOO_SMALL = 0x80100019,
		SCARD_E_READER_UNSUPPORTED = 0x8010001A,
		SCARD_E_DUPLICATE_READER = 0x8010001B,
		SCARD_E_CARD_UNSUPPORTED = 0x8010001C,
		SCARD_E_NO_SERVICE = 0x8010001D,
		SCARD_E_SERVICE_STOPPED = 0x8010001E,
		SCARD_W_UNSUPPORTED_CARD = 0x80100065,
		SCARD_W_UNRESPONSIVE_CARD = 0x80100066,
		SCARD_W_UNPOWERED_CARD = 0x80100067,
		SCARD_W_RESET_CARD = 0x80100068,
		SCARD_W_REMOVED_CARD = 0x80100069
	}

	/// <summary>PC/SC context scope passed to SCardEstablishContext.</summary>
	public enum SCARD_SCOPE : int
	{
		SCARD_SCOPE_USER = 0
	}

	/// <summary>ISO 7816-4 class byte.</summary>
	public enum SmartCardCla : byte
	{
		ISO = 0x00
	}

	/// <summary>ISO 7816-4 instruction bytes the tachograph card answers.</summary>
	public enum SmartCardIns : byte
	{
		/// <summary>PERFORM HASH OF FILE (CLA 80) and PSO COMPUTE DIGITAL SIGNATURE (CLA 00).</summary>
		Hash = 0x2A,
		IccSelect = 0xA4,
		ReadBinary = 0xB0
	}

	public enum SmartCardP1 : byte
	{
		SelectEF = 0x02,
		SelectByDfName = 0x04,
		/// <summary>PSO: the digital signature is returned (9E).</summary>
		Padding = 0x9E
	}

	public enum SmartCardP2 : byte
	{
		/// <summary>SELECT with no response data: only the status word comes back.</summary>
		ReturnOptionalFcp = 0x0C,
		/// <summary>PSO: the data to sign is the hash kept by PERFORM HASH (9A).</summary>
		Padding = 0x9A
	}
}
