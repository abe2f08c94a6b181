// Stand-in for the Valnenix SDK core (not served by any registry): TimeReal, the tachograph time
// (seconds since 1970-01-01 00:00 UTC, four bytes big-endian), with the members parts 013-017 call.
using System;

namespace Valnenix.System
{
    public struct TimeReal : IComparable
    {
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static readonly TimeReal MinValue = new TimeReal(0);
        public static readonly TimeReal MaxValue = new TimeReal(uint.MaxValue);

        readonly uint seconds;

        public TimeReal(uint seconds) { this.seconds = seconds; }

        public uint Seconds { get { return seconds; } }
        public TimeReal Date { get { return new TimeReal(seconds - seconds % 86400); } }

        public DateTime ToDateTime() { return Epoch.AddSeconds(seconds); }
        public string ToString(string format) { return ToDateTime().ToString(format); }
        public override string ToString() { return ToDateTime().ToString(); }

        public static explicit operator DateTime(TimeReal t) { return t.ToDateTime(); }
        public static explicit operator TimeReal(DateTime d)
        {
            double s = (DateTime.SpecifyKind(d, DateTimeKind.Utc) - Epoch).TotalSeconds;
            return new TimeReal(s <= 0 ? 0 : s >= uint.MaxValue ? uint.MaxValue : (uint)s);
        }

        public static bool operator ==(TimeReal a, TimeReal b) { return a.seconds == b.seconds; }
        public static bool operator !=(TimeReal a, TimeReal b) { return a.seconds != b.seconds; }
        public static bool operator >(TimeReal a, TimeReal b) { return a.seconds > b.seconds; }
        public static bool operator <(TimeReal a, TimeReal b) { return a.seconds < b.seconds; }
        public override bool Equals(object o) { return o is TimeReal && ((TimeReal)o).seconds == seconds; }
        public override int GetHashCode() { return seconds.GetHashCode(); }
        public int CompareTo(object o) { return seconds.CompareTo(((TimeReal)o).seconds); }
    }

    /// <summary>A one-bit flag as the device stores it: any nonzero byte is set.</summary>
    public struct Bit
    {
        readonly bool value;
        public Bit(bool value) { this.value = value; }
        public static explicit operator Bit(bool b) { return new Bit(b); }
        public static explicit operator Bit(byte b) { return new Bit(b != 0); }
        public static explicit operator bool(Bit b) { return b.value; }
        public static explicit operator byte(Bit b) { return b.value ? (byte)1 : (byte)0; }
        public override string ToString() { return value.ToString(); }
    }
}
