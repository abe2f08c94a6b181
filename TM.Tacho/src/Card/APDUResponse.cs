namespace TM.Tacho.Card
{
	/// <summary>
	/// Holds a response from the smart card after sending APDUCommand.
	/// 
	/// APDU:: CLA, INS, P1, P2, [Lc, Data Bytes], Le
	/// </summary>
	public class APDUResponse
	{
		public const int SW_LENGTH = 2;
		private byte[] data;
		private byte[] fullData;
		private byte sw1;
		private byte sw2;

		/// <summary>
		/// Constructor.
		/// Gets APDU buffer that includes [Data Bytes], SW1 and SW2
		/// </summary>
		/// <param name="baData"></param>
		public APDUResponse(byte[] baData)
		{
			// With null input every field keeps its default, so Data and DataFull are null and
			// Status is 0.
			if (baData == null)
			{
				return;
			}
			fullData = baData;

			// Data response
			if (baData.Length > 2)
			{
				// Data is filled only when there is at least one byte besides the two status
				// bytes, so a response with status only leaves Data null.
				data = new byte[baData.Length - 2];
				for (int i = 0; i < baData.Length - 2; i++)
				{
					data[i] = baData[i];
				}
			}

			// Response Status - Last two bytes [SW1], [SW2]
			sw1 = baData[baData.Length - 2];
			sw2 = baData[baData.Length - 1];
		}

		/// <summary>
		/// The response data
		/// </summary>
		public byte[] Data
		{
			get
			{
				return data;
			}
		}

		/// <summary>
		/// The full response buffer (including SW1 and SW2)
		/// </summary>
		public byte[] DataFull
		{
			get
			{
				return fullData;
			}
		}

		/// <summary>
		/// SW1
		/// </summary>
		public byte SW1
		{
			get
			{
				return sw1;
			}
		}
		/// <summary>
		/// SW2
		/// </summary>
		public byte SW2
		{
			get
			{
				return sw2;
			}
		}
		public ushort Status
		{
			get
			{
				// SW1 forms the high byte. For example, SW1=0x90 and SW2=0x00 give 0x9000.
				return (ushort)((sw1 << 8) + sw2);
			}
		}

        
    }
}
