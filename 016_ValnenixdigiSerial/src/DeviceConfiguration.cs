using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using Valnenix.Files;
using Valnenix.System;

namespace Valnenix.digiSerial
{
    [StandardModule]
    public sealed class DownloadLog
    {
        /// <summary>
        /// Status values a download log entry can hold.
        /// </summary>
        public enum Status : int
        {   //DSP DL01/02 constants
            Unknown = 0x00,
            Success = 0x10,
            Fail = 0x20
        }
    }

    public enum SelectedNetwork : int
    {
        Automatic = 0x00
    }

    public enum PassphraseFormat : int
    {
        ASCII,
        HexString
    }

    public enum Encryption : int
    {
        Open = 0,
        WEP_64bit = 1,
        WEP_128bit = 2,
        WPA_TKIP = 3,
        WPA_AES = 4,
        WPA2_TKIP = 5,
        WPA2_AES = 6
    }

    public enum DisplayMode : int
    {
        Normal = 0x00
    }

    public enum ProxyOptions : int
    {
        None = 0x00,
        /// <summary>
        /// Stored as the character codes 'A' and 'P'.
        /// </summary>
        SOCKS4 = (byte)'A',
        SOCKS5 = (byte)'P'
    }

    /// <summary>
    /// Bits may be combined in one option byte.
    /// </summary>
    [Flags()]
    public enum ExtendedOptions : int
    {
        DownloadTREP06 = 0x01,
        DownloadVDOAdditional = 0x02,
        DownloadStandard = 0x04,
        InstantUpload = 0x10,
        SuppressAnalysis = 0x20,
        RequireConnection = 0x40,
        DisableCompanyCard = 0x80
    }

    [Flags()]
    public enum ShowOptions : int
    {
        ShowTREP06 = 0x01,
        ShowVDOAdditional = 0x02
    }

    public enum SinceLastDefault : int
    {
        LastNinetyDays = 0x00,
        /// <summary>
        /// 0xFF selects all data; 0x00 selects the last ninety days.
        /// </summary>
        All = 0xFF
    }
}
