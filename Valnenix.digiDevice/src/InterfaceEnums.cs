namespace Valnenix.digiDevice
{
	using global::System;

	/// <summary>
	/// The underlying type is byte, so each value must stay within 0 to 255.
	/// </summary>
	public enum ProxyOptions : byte
	{
		None = 0,
		SOCKS4 = 65,
		SOCKS5 = 80
	}

	public enum CardReaderType : int
	{
		digicard = 0,
		PCSC = 1
	}

	public enum ConnectionType : int
	{
		USBSerialPort = 0,
		USBHid = 1
	}

	public enum ClockSource : int
	{
		/// <summary>
		/// Default is -1, which sits outside the range of the non-negative sources.
		/// </summary>
		Default = -1,
		TachographUnit = 0,
		GPS = 1,
		Server = 2
	}

	/// <summary>Enumeration of the possible device types</summary>
	public enum DeviceTypes : int
	{
		Unsupported = 0,
		digifobpro = 4,
		digivu = 5,
		digipostpro = 6,
		digidl = 8,
		digicard = 11,
		iTrack = 13,
		digifob = 15,
		digidleex = 18,
		digivu2 = 19,
		// The names part 013 uses: the digiVU read terminal, digiVU2 and digiFob Pro, a debug
		// device (no known number: an unused one) and an unknown device.
		digiVU = digivu,
		CardReader = digivu,
		digiVU2 = digivu2,
		DigiVU2 = digivu2,
		digiFobPro = digifobpro,
		Fob = digifobpro,
		Debug = 255,
		Unknown = Unsupported
	}

	/// <summary>Enumeration of the possible equipment types</summary>
	public enum EquipmentType : int
	{
		Reserved = 0,
		DriverCard = 1,
		WorkshopCard = 2,
		ControlCard = 3,
		CompanyCard = 4,
		ManufacturingCard = 5,
		VehicleUnit = 6,
		MotionSensor = 7
	}

	public enum ManufacturerCode : int
	{
		None = 0,
		VDO = 161,
		Stoneridge = 162,
		Any = 255
	}

	/// <summary>Enumeration of the formats of the password passphrase</summary>
	public enum PassphraseFormat : byte
	{
		ASCII,
		HexString
	}

	public enum Encryption : byte
	{
		Open,
		WEP_64bit,
		WEP_128bit,
		WPA_TKIP,
		WPA_AES,
		WPA2_TKIP,
		WPA2_AES
	}

	public enum Feature : int
	{
		AutoArchive = 0,
		AutoDeleteMode = 1,
		CurrentStatus = 2,
		DownloadSpeed = 3,
		FirmwareUpgradeable = 4,
		IsBatteryPowered = 5,
		IsMultilingual = 6,
		Modem = 7,
		PowerSave = 8,
		Printer = 9,
		SpecialDownloadIncludeActivity = 10,
		VUDownloadLog = 11,
		VUDownloadDateRange = 12,
		VUDownloadSinceLast = 13,
		VUDownloadVULast = 14,
		UsesTimeZone = 15,
		UsesLocalTimeOffset = 16,
		IsMassStorageDevice = 17
	}

	public enum SinceLastDefault : byte
	{
		/// <summary>
		/// SinceLastDefaults uses the opposite byte values to SinceLastDefault, so a value cast
		/// between the two enums swaps All and LastNinetyDays.
		/// </summary>
		All = 0xFF,
		LastNinetyDays = 0x00
	}

	public enum SinceLastDefaults : byte
	{
		All = 0x00,
		LastNinetyDays = 0xFF
	}

	public enum DownloadLogStatus : byte
	{
		Unknown = 0x00,
		Success = 0x10,
		Fail = 0x20
	}

	public enum DownloadSpeed : byte
	{
		Standard	= 0x01,
		Optimised	= 0x02
	}

	/// <summary>
	/// The numeric order differs from the declaration order, so a cast from an int follows the
	/// values and not the member positions.
	/// </summary>
	public enum TachographSource : int
	{
		Off = 0,
		CANC = 3,
		Kline = 2,
		D8 = 1
	}

	/// <summary>
	/// Flags is set but Both equals Green | Red, and Auto is a separate bit that can be combined
	/// with the colour bits.
	/// </summary>
	[Flags]
	public enum LEDColor : int
	{
		Off = 0,
		Green = 1,
		Red = 2,
		Both = 3,
		Auto = 4
	}

	[Flags]
	public enum ExtendedOptions : byte
	{
		/// <summary>
		/// Bit 0x08 is not defined, so values combine as independent single-bit options.
		/// </summary>
		DownloadTREP06					= 0x01,
		DownloadVDOAdditional			= 0x02,
		DownloadStandard				= 0x04,
		InstantUpload					= 0x10,
		SuppressAnalysis				= 0x20,
		RequireConnection				= 0x40,
		DisableCompanyCard				= 0x80,
		// The names part 013 uses (bit 0 the driver card download, bit 1 the VDO special file)
		DriverCard						= DownloadTREP06,
		VDOSpecial						= DownloadVDOAdditional
	}

	[Flags]
	public enum ShowOptions : byte
	{
		ShowTREP06						= 0x01,
		ShowVDOAdditional				= 0x02,
	}

	public enum ConnectivityTypes : int
	{
		Unsupported		= 0x00,
		Modem			= 0x02,
		Network			= 0x03,
		WiFi			= 0x06
	}
}
