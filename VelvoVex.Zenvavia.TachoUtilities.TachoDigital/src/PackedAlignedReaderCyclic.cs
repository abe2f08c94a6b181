/*
 * Reads big-endian integers, byte arrays and code-paged strings from a byte array treated as a
 * ring: reading starts at a given offset and wraps to index 0 after the last byte. Every byte goes
 * through ReadByte, which advances the position, counts the byte and appends it to DataRead, so
 * the wider reads share that bookkeeping. Position is measured from the start offset, not from
 * index 0.
 */
using System;
using System.Xml.Serialization;
using System.Text;

using System.Security.Cryptography;

using System.Diagnostics;
using System.Configuration.Assemblies;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Services;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
	public class PackedAlignedReaderCyclic : PackedAlignedReader
	{
		protected int start;
		protected int finish;
		protected byte[] buffer;
		protected int pos;
		protected int range;
		/// <summary>
		/// Counts bytes since construction; unlike DataRead it is never reset.
		/// </summary>
		protected long bytesRead;
		protected System.Collections.Generic.List<byte> dataRead = new System.Collections.Generic.List<byte>();

		public PackedAlignedReaderCyclic(byte[] buffer, int start)
		{
			this.start = start;
			this.buffer = buffer;
			range = buffer.Length;
			pos = start;
		}

		public override String ToString()
		{
			return string.Format("PackedAlignedReaderCyclic buffer.Length={0} start={1} finish={2} pos={3} range={4} bytesRead={5}", buffer == null ? 0 : buffer.Length, start, finish, pos, range, bytesRead);
		}

		[DebuggerStepThrough]
		protected int next(int p)
		{
			int n = p + 1;
			// With a range of 10, next(9) is 0 and next(3) is 4.
			if (n == range) n = 0;
			return n;
		}

		[DebuggerStepThrough]
		public byte ReadByte()
		{
			// No end-of-data check: after range bytes the reader is back at start and reads the
			// same bytes again.
			byte v = buffer[pos];
			pos = next(pos);
			bytesRead++;
			dataRead.Add(v);
			return v;
		}

		[DebuggerStepThrough]
		public byte[] ReadBytes(int size)
		{
			byte[] v = new byte[size];
			for (int c = 0; c < size; c++)
				v[c] = ReadByte();
			return v;
		}

		[DebuggerStepThrough]
		public UInt16 ReadUInt16()
		{
			byte b1 = ReadByte(); byte b2 = ReadByte();
			// High byte first: bytes 0x12 then 0x34 give 0x1234.
			UInt32 v = (((UInt32)b1) << 8) | (((UInt32)b2) << 0);
			return (UInt16)v;
		}

		[DebuggerStepThrough]
		public UInt32 ReadUInt24()
		{
			byte b1 = ReadByte(); byte b2 = ReadByte(); byte b3 = ReadByte();
			UInt32 v = (((UInt32)(b1)) << 16) | (((UInt32)(b2)) << 8) | (((UInt32)(b3)) << 0);
			return v;
		}

		[DebuggerStepThrough]
		public UInt32 ReadUInt32()
		{
			byte b1 = ReadByte(); byte b2 = ReadByte(); byte b3 = ReadByte(); byte b4 = ReadByte();
			UInt32 v = (UInt32)((b1 << 24) | (b2 << 16) | (b3 << 8) | (b4 << 0));
			return v;
		}

		// Read the next n characters, convert them to a String
		[DebuggerStepThrough]
		public string ReadString(int size, int codePage)
		{
			byte[] bs = ReadBytes(size);
			// The card's code page number is mapped to a .NET code page before decoding; text
			// stops at the first NUL character and, unlike the stream reader, is not trimmed.
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding(Common.EECCodePage2NETCodePage(codePage));
			char[] cs = enc.GetChars(bs);
			int n = cs.Length;
			for (int c = 0; c < cs.Length; c++)
				if (cs[c] == 0) { n = c; break; }
			return new string(cs, 0, n);
		}

		public long Position
		{
			get
			{
				// With range 100 and start 90, array index 5 gives 5 - 90 = -85, plus 100 = 15
				// bytes from the start.
				int p = pos - start;
				if (p < 0) p += range;
				return p;
			}
			set
			{
				// The reverse mapping: value 15 with start 90 gives 105, minus 100 = index 5.
				int p = (int)value;
				p += start;
				if (p >= range) p -= range;
				pos = p;
			}
		}

		/// <summary>
		/// Offset is the raw array index, while Position is the distance from start.
		/// </summary>
		public long Offset { get { return pos; } }
		public long Length { get { return range; } }
		public long BytesRead { get { return bytesRead; } }

		/// <summary>
		/// Every byte read since the last ClearDataRead.
		/// </summary>
		public System.Collections.Generic.List<byte> DataRead { get { return dataRead; } }
		public void ClearDataRead() { dataRead.Clear(); }
	}
}
