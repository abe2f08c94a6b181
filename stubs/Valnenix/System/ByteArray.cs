// Stand-in for the Valnenix SDK core (not served by any registry): ByteArray, big-endian reads and
// writes of tachograph data (numbers, IA5/octet strings, code-page names, TimeReal) and a growable
// byte buffer, with the members parts 013-017 call.
using System;
using System.Collections.Generic;
using System.Text;

namespace Valnenix.System
{
    public class ByteArray
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");
        byte[] data;

        public ByteArray(int length) { data = new byte[length]; }
        public ByteArray(byte[] bytes) { data = (byte[])bytes.Clone(); }

        public int Length { get { return data.Length; } }
        public byte this[int index] { get { return data[index]; } set { data[index] = value; } }
        public byte[] ToBytes() { return (byte[])data.Clone(); }
        public byte[] Subbyte(int start, int length) { return Subbyte(data, start, length); }
        public uint ToUInt32(int start, int length) { return ToUInt(data, start, length); }

        /// <summary>Copies bytes in at start; bytes past the end are dropped.</summary>
        public void SetRange(int start, byte[] bytes) { SetRange(start, bytes.Length, bytes); }
        public void SetRange(int start, int length, byte[] bytes)
        {
            Array.Copy(bytes, 0, data, start, Math.Min(Math.Min(length, bytes.Length), data.Length - start));
        }
        public void Append(byte[] bytes) { Append(bytes, bytes.Length); }
        public void Append(byte[] bytes, int count) { data = Concat(data, Subbyte(bytes, 0, count)); }

        public static byte[] Subbyte(byte[] a, int start, int length)
        {
            byte[] r = new byte[length];
            Array.Copy(a, start, r, 0, length);
            return r;
        }
        public static byte[] Concat(params byte[][] arrays)
        {
            List<byte> r = new List<byte>();
            foreach (byte[] a in arrays) r.AddRange(a);
            return r.ToArray();
        }

        internal static uint ToUInt32Of(byte[] a, int start, int length) { return ToUInt(a, start, length); }
        static uint ToUInt(byte[] a, int start, int length)
        {
            uint v = 0;
            for (int i = 0; i < length; i++) v = (v << 8) | a[start + i];
            return v;
        }
        static byte[] FromUInt(uint v, int length)
        {
            byte[] r = new byte[length];
            for (int i = length - 1; i >= 0; i--, v >>= 8) r[i] = (byte)v;
            return r;
        }
        public static byte ToUInt8(byte[] a, int start) { return a[start]; }
        public static ushort ToUInt16(byte[] a, int start) { return (ushort)ToUInt(a, start, 2); }
        public static short ToInt16(byte[] a, int start) { return (short)ToUInt(a, start, 2); }
        public static uint ToUInt24(byte[] a, int start) { return ToUInt(a, start, 3); }
        public static TimeReal ToTimeReal(byte[] a, int start) { return new TimeReal(ToUInt(a, start, 4)); }
        public static byte[] FromUInt16(ushort v) { return FromUInt(v, 2); }
        public static byte[] FromUInt24(uint v) { return FromUInt(v, 3); }
        public static byte[] FromTimeReal(TimeReal t) { return FromUInt(t.Seconds, 4); }

        public static string ToIA5String(byte[] a, int start, int length) { return Encoding.ASCII.GetString(a, start, length); }
        public static byte[] FromIA5String(string s) { return Encoding.ASCII.GetBytes(s); }
        public static string ToOctetString(byte[] a) { return ToOctetString(a, 0, a.Length); }
        public static string ToOctetString(byte[] a, int start, int length) { return Latin1.GetString(a, start, length); }
        public static byte[] FromOctetString(string s) { return Latin1.GetBytes(s); }

        /// <summary>A tachograph name: the first byte is the ISO 8859 code page of the rest.</summary>
        public static string ToString(byte[] a, int start, int length)
        {
            Encoding enc = Latin1;
            try { if (a[start] > 1 && a[start] < 16) enc = Encoding.GetEncoding("iso-8859-" + a[start]); }
            catch (Exception) { }
            return enc.GetString(a, start + 1, length - 1);
        }

        public static string ToHexString(byte[] a, string separator) { return ToHexString(a, 0, a.Length, separator); }
        public static string ToHexString(byte[] a, int start, int length) { return ToHexString(a, start, length, ""); }
        public static string ToHexString(byte[] a, int start, int length, string separator)
        {
            return BitConverter.ToString(a, start, length).Replace("-", separator);
        }
    }
}
