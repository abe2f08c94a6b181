using System;

namespace TM.Tacho.Card
{
	/// <summary>
	/// Represents an APDU command that is send to the smart card.::
	/// 
	/// APDU:: CLA, INS, P1, P2, [Lc, Data Bytes], Le
	/// </summary>
	public class APDUCommand
	{
		// Minimum APDU is 4 bytes
		public const int APDU_MIN_LENGTH = 4;
		private byte cla;
		private byte ins;
		private byte p1;
		private byte p2;
		private byte lc;
		private byte[] data;
		private Int32 le = 0;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="bCla">CLA</param>
		/// <param name="bIns">INS</param>
		/// <param name="bP1">P1</param>
		/// <param name="bP2">P2</param>
		/// <param name="baData">Command data (optional)</param>
		/// <param name="bLe">Le - The number of response data bytes after removing status bytes (optional)</param>
		public APDUCommand(byte bCla, byte bIns, byte bP1, byte bP2, byte[] baData, Int32 bLe)
		{
			this.cla = bCla;
			this.ins = bIns;
			this.p1 = bP1;
			this.p2 = bP2;
			this.data = baData;
			// Lc is taken from the data length as a byte, so data longer than 255 bytes wraps. For
			// example, 300 bytes gives an Lc of 44.
			this.lc = baData == null ? (byte)0 : (byte)baData.Length;
			this.le = bLe;
		}

		/// <summary>
		/// Constructor.
		/// Gets APDU buffer that includes CLA, INS, P1, P2, [Lc, Data buffer], Le
		/// </summary>
		/// <param name="ApduBuffer">bytes array</param>
		public APDUCommand(byte[] ApduBuffer)
		{
			// The info string is built here but never read afterwards.
			string info = "APDU:";
			foreach (byte b in ApduBuffer)
			{
				info += string.Format(" {0}", b);
			}

			// Get CLA, INS, P1 and P2
			cla = ApduBuffer[0];
			ins = ApduBuffer[1];
			p1 = ApduBuffer[2];
			p2 = ApduBuffer[3];

			// Get Lc and data - if any
			if (ApduBuffer.Length - APDU_MIN_LENGTH > 0)
			{
				// Five bytes in all means the fifth byte is Le, with no Lc or data.
				if (ApduBuffer.Length - APDU_MIN_LENGTH == 1)
				{
					// Got only Le
					le = ApduBuffer[4];
				}
				else
				{
					// May have a command with...
					// - Lc size
					// - Lc size plus Le byte at the end
					// - Lc size and data bytes
					// - Lc size, data bytes and Le byte at the end
					lc = ApduBuffer[4];
					// The buffer must hold 5 + Lc bytes, or BlockCopy throws ArgumentException.
					data = new byte[lc];
					Buffer.BlockCopy(ApduBuffer, 5, this.data, 0, lc);

					// Get Le if any
					if (ApduBuffer.Length - APDU_MIN_LENGTH - lc - 1 > 0)
					{
						// Le follows the data, at index 4 + Lc + 1. With Lc=2, a 9-byte buffer has
						// Le at index 7.
						le = ApduBuffer[APDU_MIN_LENGTH + lc + 1];
						if (le == 0)
						{
							// An encoded Le of 0 means 256 expected response bytes.
							le = 256;
						}
					}
				}
			}
		}

		public override string ToString()
		{
			return string.Format("CLA={0}, INS={1}, P1={2}, P2={3}, LC={4}, LE={5}", this.cla.ToString("X"), this.ins.ToString("X"), this.p1.ToString("X"), this.p2.ToString("X"), this.lc.ToString("X"), this.le.ToString("X"));
		}

		/// <summary>
		/// Gets a compatible APDU buffer as stated in ISO 7816.
		/// </summary>
		public byte[] FullData
		{
			// A command with no data is 4 bytes, or 5 when Le is non-zero. With data it is 4 + 1 +
			// Lc, plus 1 for Le. Lc is written from Data.Length.
			get
			{
				// APDU Buffer
				byte[] ApduBuffer = null;

				// Without data...
				if (Data == null)
				{
					// Create APDU with the size of: CLA, INS, P1, P2 and Le if any
					ApduBuffer = new byte[4 + (this.Le == 0 ? 0 : 1)];

					// Add Le if any
					if (this.Le != 0)
						ApduBuffer[4] = (byte)Le;
				}
				else // ...or with data
				{
					// Create APDU with the size of: CLA, INS, P1, P2 , Lc, Data bytes and Le if any
					ApduBuffer = new byte[4 + (this.lc + 1) + (this.Le == 0 ? 0 : 1)];

					// Get data into APDU buffer
					for (int i = 0; i < this.Data.Length; i++)
						ApduBuffer[5 + i] = this.Data[i];

					// Set Lc after Class, Ins, P1 and P2
					ApduBuffer[4] = (byte)this.Data.Length;

					// Add Le if any
					if (this.Le != 0)
						// Some cards your have Le of 256
						if (Le == 256)
							ApduBuffer[ApduBuffer.Length - 1] = 0;
						else
							ApduBuffer[ApduBuffer.Length - 1] = (byte)Le;
				}

				// Set CLA, INS, P1 and P2 bytes
				ApduBuffer[0] = this.Class;
				ApduBuffer[1] = this.Ins;
				ApduBuffer[2] = this.P1;
				ApduBuffer[3] = this.P2;

				// CLA, INS, P1 and P2 are written last, after the size of the buffer is settled.
				return ApduBuffer;
			}
		}

		public byte Class
		{
			get
			{
				return cla;
			}
		}
		public byte Ins
		{
			get
			{
				return ins;
			}
		}
		public byte P1
		{
			get
			{
				return p1;
			}
		}
		public byte P2
		{
			get
			{
				return p2;
			}
		}
		public byte[] Data
		{
			get
			{
				return data;
			}
		}
		public byte Lc
		{
			get
			{
				return lc;
			}
		}
		public Int32 Le
		{
			get
			{
				return le;
			}
		}
	}
}
