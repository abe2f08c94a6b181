/*
 * Holds the section numbers that the config read and write commands send as their first data byte.
 * Sections in IndexedSections are followed by a second byte that picks one item of that section.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Valnenix.System;

namespace Valnenix.digiSerial
{
    [StandardModule]
    public sealed class Config
    {
        internal enum Sections : int
        {
            SystemOptions = 2,
            DeviceIdentity = 1,
            DeviceStatus = 3,
            VULatest = 16,
            VUAll = 17,
            VUCustom = 18,
            VUTechnical = 19,
            VUDownloadDateRange = 20,
            Server = 64,
            DeviceNetwork = 65,
            Modem = 66,
            ModemNetworks = 67,
            ModemNetwork1 = 80, // first of twelve; no number is known, 80-91 are unused
            Proxy = 79,
            ModemNetworkInfo = 112
        }

        /// <summary>
        /// Each of these takes an index byte after the section number, as built by the indexed
        /// overloads of ConfigRead and ConfigWrite.
        /// </summary>
        internal enum IndexedSections : int
        {
            WiFi = 116,
            Network = 114,
            Proxy = 115,
            Server = 113
        }

    }
}
