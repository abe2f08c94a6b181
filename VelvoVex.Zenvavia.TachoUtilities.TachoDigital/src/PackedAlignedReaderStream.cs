/*
 * Reads big-endian integers, byte arrays and code-paged strings from a System.IO.Stream, failing
 * with DigitalTachoException when the stream ends early. Each read counts its bytes in BytesRead
 * and appends them to DataRead until ClearDataRead is called. Position and Length come from the
 * stream itself, so those members need a seekable stream.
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
	public class PackedAlignedReaderStream : PackedAlignedReader
	{
		protected long bytesRead;
		protected System.Collections.Generic.List<byte> dataRead = new System.Collections.Generic.List<byte>();
		System.IO.Stream stream;

		[DebuggerStepThrough]
		public PackedAlignedReaderStream(System.IO.Stream s) { stream = s; }

		[DebuggerStepThrough]
		public byte ReadByte()
		{
			int vi = stream.ReadByte();
			// Stream.ReadByte returns -1 at end of stream, which is turned into an exception
			// instead of a byte value.
			if (vi == -1) throw new DigitalTachoException("Unexpected end of stream");
			bytesRead++;
			byte v = System.Convert.ToByte(vi);
			dataRead.Add(v);
			return v;
		}

		[DebuggerStepThrough]
		public byte[] ReadBytes(int size)
		{
			byte[] v = new byte[size];
			// A single Read call is made; any count below size is treated as end of stream, and
			// then nothing is added to BytesRead or DataRead.
			int n = stream.Read(v, 0, size);
			if (n < size) throw new DigitalTachoException("Unexpected end of stream");
			bytesRead += size;
			dataRead.AddRange(v);
			return v;
		}

		[DebuggerStepThrough]
		public UInt16 ReadUInt16()
		{
			byte b1 = ReadByte(); byte b2 = ReadByte();
			UInt32 v = (((UInt32) b1)<<8) | (((UInt32) b2)<<0);
			// High byte first: 0xAB then 0xCD give 0xABCD; the mask leaves a value built from two
			// bytes unchanged.
			return (UInt16)(v & 0xFFFF);
		}

		[DebuggerStepThrough]
		public UInt32 ReadUInt24()
		{
			byte b1 = ReadByte(); byte b2 = ReadByte(); byte b3 = ReadByte();
			UInt32 v = (((UInt32)(b1)) << 16) | (((UInt32)(b2)) << 8) | (((UInt32)(b3)) << 0);
			return v & 0xFFFFFF;
		}

		[DebuggerStepThrough]
		public UInt32 ReadUInt32()
		{
			byte b1 = ReadByte(); byte b2 = ReadByte(); byte b3 = ReadByte(); byte b4 = ReadByte();
			UInt32 v = (UInt32)((b1 << 24) | (b2 << 16) | (b3 << 8) | (b4 << 0));
			return v;
		}

		// Read the next n characters, compute the codepage and convert them to a String
		[DebuggerStepThrough]
		public string ReadString(int size, int codePage)
		{
			byte[] bs = ReadBytes(size);
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding(Common.EECCodePage2NETCodePage(codePage));
			char[] cs = enc.GetChars(bs);
			int n = cs.Length;
			for (int c = 0; c < cs.Length; c++)
				if (cs[c] == 0) { n = c; break; }
			// Text stops at the first NUL character and is then trimmed of surrounding white
			// space, so a space-padded field comes back without padding.
			return new String(cs, 0, n).Trim();
		}

		/// <summary>
		/// Setting Position moves the stream itself but changes neither BytesRead nor DataRead.
		/// </summary>
		public long Position { get { return stream.Position; } set { stream.Position = value; } }
		public long Offset { get { return stream.Position; } }
		public long Length { get { return stream.Length; } }
		public long BytesRead { get { return bytesRead; } }

		/// <summary>
		/// Every byte read since the last ClearDataRead.
		/// </summary>
		public System.Collections.Generic.List<byte> DataRead { get { return dataRead; } }
		public void ClearDataRead() { dataRead.Clear(); }
	}
}
