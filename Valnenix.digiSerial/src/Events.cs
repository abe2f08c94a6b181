/*
 * Declares the handler signatures for events that carry data or progress arguments.
 */
using Valnenix.System;
using Valnenix.digiDevice;

namespace Valnenix.digiSerial
{
    public delegate void DataEventHandler(object sender, DataEventArgs e);

    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
