/*
 * Event arguments that carry one string payload, set at construction.
 */
using System;

namespace Valnenix.digiDevice
{
    public class DataEventArgs : EventArgs
    {
        public string Data;
    
        public DataEventArgs(string data)
        {
            Data = data;
        }
    }
}
