/*
 * Declares network-selection and display-mode enums; a DisplayMode value is sent as one byte in
 * device message packets.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using Valnenix.Files;
using Valnenix.System;

namespace Valnenix.digiSerial
{
    public enum SelectedNetwork : int
    {
        Automatic = 0x00
    }

    public enum DisplayMode : int
    {
        Normal = 0x00
    }
}
