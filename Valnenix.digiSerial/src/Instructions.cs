using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Valnenix.digiSerial
{
    [StandardModule]
    internal sealed class Instructions
    {
        /// <summary>
        /// Reply codes; the high nibble 0x0A marks the acknowledgement group checked in
        /// ProcessReceived.
        /// </summary>
        internal enum Acknowledge : int
        {
            OK = 0xA0,
            Ask = 0xAA,
            BatteryLow = 0xAB,     //This is a response to Ask, not a command
            ChecksumFailure = 0xAC,//This is a response, not a command
            Error = 0xAE,          //This is a response for all command except OK
            Failure = 0xAF        //This is a response when the controller cannot recognise command or has no application code loaded
        }

        internal enum Device : int
        {
            BeginConfiguration = 0x50,
            EndConfiguration = 0x51,
            WiFiScan = 0x52,
            CurrentStatus = 0x5C,   //Messages DSP_ST
            Version = 0xD0,         //For firmware, DSP 6.5A and above
            Reboot = 0xD5,
            BatteryVoltage = 0xDB,  //Not available on the digivu at present
            Message = 0xDC,
            Exit = 0xDE,
            /// <summary>
            /// The data is a 16-bit divider for an 8 MHz clock, worked out in ChangeBaudRate.
            /// </summary>
            BaudChange = 0xBC
        }

        internal enum Config : int
        {
            TimeZones = 0xC2,
            Read = 0xCA,
            BackupFirmware = 0xCB,  //Digifob only
            Write = 0xCC,
            RestoreFirmware = 0xCF  //Digifob only
        }

        internal enum DownloadDates : int //Download dates list
        {
            Clear = 0x70,
            Count = 0x71,
            Read = 0x72,
            Add = 0x73
        }

        internal enum DownloadLog : int    //Download log messages
        {
            Read = 0x7A,
            Clear = 0x7C
        }

        internal enum EEPROM : int //External Flash PROM access
        {
            Read = 0xEA,
            Write = 0xEC
        }

        internal enum FlashFile : int //Flash file system
        {
            DeleteAll = 0xF0,
            Delete = 0xF1,
            FreeBlocks = 0xF2,
            NameFormat = 0xF3,
            Status = 0xF5,
            Type = 0xF7,
            Filename = 0xF8,
            Read = 0xFA,
            BlocksUsed = 0xFB,
            Create = 0xFC,
            Put = 0xFD,
            Entry = 0xFE,
            Directory = 0xFF
        }

        /// <summary>
        /// Group value equals an instruction byte divided by 0x10.
        /// </summary>
        internal enum Groups : int
        {
            Acknowledge = 0x0A
        }
    }
}
