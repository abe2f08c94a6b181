using System;
using System.Runtime.InteropServices;

namespace TM.Tacho.Card
{
	/// <summary>
	/// Mirrors the PC/SC SCARD_READERSTATE layout for interop, so field order and types must not
	/// change; each int stands for a native DWORD.
	/// </summary>
	public struct SCardReaderState
	{
		public String   m_szReader;
		public IntPtr   m_pvUserData;
        /// <summary>
        /// Current state is what the caller passes in as already known; event state is filled in by
        /// the subsystem when a change is seen.
        /// </summary>
        public int    m_dwCurrentState;
        public int    m_dwEventState;
        /// <summary>
        /// Number of valid bytes in m_rgbAtr, which can be fewer than the 36 reserved.
        /// </summary>
        public int    m_cbAtr;
        /// <summary>
        /// The native struct holds the ATR inline, so the array must be exactly 36 bytes when
        /// marshalled; a shorter or null array will not marshal to the native size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
        public byte[] m_rgbAtr;
	}

	/// <summary>
	/// Matches the native SCARD_IO_REQUEST header: protocol then the byte length of this header
	/// plus any trailing protocol data.
	/// </summary>
	public struct SCardIORequest
	{
		public uint Protocol;		//PROTOCOL
		/// <summary>
		/// Holds the byte length of the structure, so two uints give 8 when nothing follows.
		/// </summary>
		public uint PciLength;
	}

	/// <summary>
	/// Values are the PC/SC share modes passed straight to the connect call; the numbers must stay
	/// as they are.
	/// </summary>
	public enum SHARE : int
	{
		Exclusive = 0x1,
		Shared    = 0x2,
		Direct    = 0x3
	}

	/// <summary>
	/// Bit flags, so values combine with OR; T0orT1 is 0x1 | 0x2 = 0x3 and lets the card pick
	/// either protocol.
	/// </summary>
	public enum PROTOCOL : uint
	{   
		Undefined   = 0x00000000,
		T0            = 0x00000001,
		T1            = 0x00000002,
		Raw          = 0x00010000,
		/// <summary>
		/// High bit set, which is why the underlying type is uint rather than int.
		/// </summary>
		Default       = 0x80000000,
		T0orT1      = T0 | T1
	}

	/// <summary>
	/// Disposition applied to the card on disconnect; the numbers are the native values.
	/// </summary>
	public enum DISCONNECT : int
	{
		Leave		= 0,
		Reset		= 1,
		Unpower	= 2,
		Eject		= 3
	}

	/*****
        === Reader Attribute Definitions
        *****/
        public enum SmartCardAttributeID : uint
        {
            /// <summary>
            /// Each value encodes an attribute class in the high word and a tag in the low word,
            /// e.g. 0x00010100 is class 0x0001, tag 0x0100; these are passed to the native
            /// attribute query and must not be renumbered.
            /// </summary>
            SCARD_ATTR_VENDOR_NAME          = 0x00010100,    /** Vendor name */
            SCARD_ATTR_VENDOR_IFD_TYPE      = 0x00010101,    /** Vendor-supplied interface device nme */
            SCARD_ATTR_VENDOR_IFD_VERSION   = 0x00010102,    /** Vendor-supplied interface device version (DWORD in the form 0xMMmmbbbb where MM = major version, mm = minor version, and bbbb = build number) */
            SCARD_ATTR_VENDOR_IFD_SERIAL_NO = 0x00010103,    /** Vendor-supplied interface device serial number */
            SCARD_ATTR_CHANNEL_ID           = 0x00020110,    /** DWORD encoded as 0xDDDDCCCC, where DDDD = data channel type and CCCC = channel number
                                                                    0x0001 = Serial port, 0x0002 = Parallel port, 0x0004 = PS/2 port, 0x0008 = SCSI bus, 0x0010 = USB, 0x0020 = Firewire, 0x0100 = Proprietary bus.
                                                                    Example : SCARD_ATTR_CHANNEL_ID = 0x00020010 is a Proprietary bus, first channel. */
            SCARD_ATTR_DEFAULT_CLK          = 0x00030121,    /** Reader’s default clock speed, in kHz */
            SCARD_ATTR_MAX_CLK              = 0x00030122,    /** Maximum supported clock speed, in kHz */
            SCARD_ATTR_DEFAULT_DATA_RATE    = 0x00030123,    /** Reader's default Data Rate, in bps. */
            SCARD_ATTR_MAX_DATA_RATE        = 0x00030124,    /** Maximum supported Data Rate, in bps. */
            SCARD_ATTR_MAX_IFSD             = 0x00030125,    /** Maximum IFSD supported by reader */
            SCARD_ATTR_POWER_MGMT_SUPPORT   = 0x00040131,    /** Power Management support flag. 1 indicate reader support power management. */
            SCARD_ATTR_USER_TO_CARD_AUTH_DEVICE = 0x00050140,/** Local Authentication method */
            SCARD_ATTR_USER_AUTH_INPUT_DEVICE   = 0x00050142,/** Indication of whether the reader has some means of local authentication on its own. */
            SCARD_ATTR_CHARACTERISTICS          = 0x00060150,/** Reader Characteristics */
            SCARD_ATTR_CURRENT_PROTOCOL_TYPE    = 0x00080201,/** Current protocol type */
            SCARD_ATTR_CURRENT_CLK              = 0x00080202,/** Current clock rate, in kHz */
            SCARD_ATTR_CURRENT_F                = 0x00080203,/** Current clock rate conversion factor */
            SCARD_ATTR_CURRENT_D                = 0x00080204,/** Current bit rate conversion factor */
            SCARD_ATTR_CURRENT_N                = 0x00080205,/** Current guard time */
            SCARD_ATTR_CURRENT_W                = 0x00080206,/** Current work-waiting time */
            SCARD_ATTR_CURRENT_IFSC             = 0x00080207,/** Current byte size for information field sent to the card */
            SCARD_ATTR_CURRENT_IFSD             = 0x00080208,/** Current byte size for the information field received from the card */
            SCARD_ATTR_CURRENT_BWT              = 0x00080209,/** Current block waiting time */
            SCARD_ATTR_CURRENT_CWT              = 0x0008020a,/** Current character waiting time */
            SCARD_ATTR_CURRENT_EBC_ENCODING     = 0x0008020b,/** Current error block control encoding. 0 = LRC, 1 = CRC */
            SCARD_ATTR_EXTENDED_BWT             = 0x0008020c,/** Extended block waiting time. If never changed, equal 0xFFFFFFFF */
            SCARD_ATTR_ICC_PRESENCE             = 0x00090300,/** ICC presence in the reader. 0 = no ICC, 1 = card or other ICC is present */
            SCARD_ATTR_ICC_INTERFACE_STATUS     = 0x00090301,/** ICC interface status */
            SCARD_ATTR_CURRENT_IO_STATE         = 0x00090302,/** Current I/O state */
            SCARD_ATTR_ATR_STRING               = 0x00090303,/** Answer to Reset (ATR) string */
            SCARD_ATTR_ICC_TYPE_PER_ATR         = 0x00090304,/** Should be implemented by all readers. 0 = non-categorized ATR, 1 = ISO 7816-3 synchronous card, 2 = ISO 7816-3 asynchronous card, 3 = ISO 7816 synchronous card */
            /// <summary>
            /// Unlike the others, these use class 0x0007 for vendor escape commands rather than
            /// readable attributes.
            /// </summary>
            SCARD_ATTR_ESC_RESET                = 0x0007a000,/** Vendor-specific ioctl (SCARD_CTL_CODE(0xA0)) command to send a reset to an ICC */
            SCARD_ATTR_ESC_CANCEL               = 0x0007a003,/** Terminate the command */
            SCARD_ATTR_ESC_AUTHREQUEST          = 0x0007a005,/** Start the local authentication mode */
            SCARD_ATTR_MAXINPUT                 = 0x0007a007,/** Indication of the maximum acceptable APDU */
            SCARD_ATTR_DEVICE_UNIT              = 0x7fff0001,/** PC/SC device unit. Two readers on the same bus with the same SCARD_ATTR_VENDOR_NAME and SCARD_ATTR_VENDOR_IFD_SERIAL_NO must have different SCARD_ATTR_DEVICE_UNIT values */
            SCARD_ATTR_DEVICE_IN_USE            = 0x7fff0002,/** PC/SC device in use */
            SCARD_ATTR_DEVICE_FRIENDLY_NAME_A   = 0x7fff0003,/** The smart card subsystem provided reader name displayed to the user. This will vary depending on how the reader is physically connected to the computer. This name is always ANSI */
            SCARD_ATTR_DEVICE_SYSTEM_NAME_A     = 0x7fff0004,/** Unique reader name displayed to the smart card subsystem. This should only vary if the physical connection type or device changes. This name is always ANSI */
            SCARD_ATTR_DEVICE_FRIENDLY_NAME_W   = 0x7fff0005,/** The smart card subsystem provided reader name displayed to the user. This will vary depending on how the reader is physically connected to the computer. This name is always unicode */
            SCARD_ATTR_DEVICE_SYSTEM_NAME_W     = 0x7fff0006,/** Unique reader name displayed to the smart card subsystem. This should only vary if the physical connection type or device changes. This name is always unicode */
            SCARD_ATTR_SUPRESS_T1_IFS_REQUEST   = 0x7fff0007 /** If present and non-zero, the driver should not request its own IFSD. */
        }

        /// <summary>
        /// Reported through CardReaderStatusDelegte; ordinal values follow declaration order, so
        /// inserting members shifts them.
        /// </summary>
        public enum CardReaderStatus
        {
            Ready,
            NoReader,
            WaitingCompanyCard,
            ReadingCard,
            CompanyCardReady,
            CompanyCardAuthenticating,
            Failed,
            NotListening,
            NoCardInserted,
            CardInterrogation,
            ReadFilesError,
            DeviceNotConnected,
            Processing
        }

        public delegate void CardReaderStatusDelegte(CardReaderStatus status);
}
