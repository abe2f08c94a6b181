/*
 * Declares a flag set naming the parts a firmware image can contain, so parts combine with bitwise
 * OR and can be tested one by one.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using Valnenix.Files;

namespace Valnenix.digiDevice
{
    [StandardModule]
    internal sealed class Firmware
    {
        [Flags()]
        internal enum Contents : int
        {
            Code = 0x01,
            Strings = 0x02,
            DisplaySplash = 0x04,
            Font = 0x08
        }
    }

}
