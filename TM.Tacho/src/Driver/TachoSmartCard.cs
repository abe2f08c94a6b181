/*
 * Holds the operations shared by every tachograph card type. These cover card generation
 * detection, card type, card identification, the header file list, and storing raw card bytes in
 * the cardData table. The file-identifier fields here are also used by the DriverSmartCard
 * subclass. Raw bytes reach the database as octal escape text built by ByteToOctal, one escape per
 * byte.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using VelvoVex;
using VelvoVex.Zenvavia.TachoUtilities;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using TM.Tacho.Card;

namespace TM.Tacho.Driver
{
	/// <summary>
	/// Summary description for TachoSmartCard.
	/// </summary>
	public class TachoSmartCard: Card.SmartCard
	{
		/// <summary>
		/// Two-byte file identifiers passed to SelectFile by this class and its subclasses.
		/// </summary>
		protected byte[] FileApplicationId = new byte[]{0x05,0x01};
		protected byte[] FileCardId = new byte[]{0x05,0x20};
        /// <summary>
        /// Holds the most recent ByteToOctal result; each call overwrites it.
        /// </summary>
        private string byteOct = string.Empty;
		
		/// <summary>
		/// Supplies the SqlCon used by WriteToDatabase.
		/// </summary>
		protected Linkage L;

		public TachoSmartCard(Linkage link)
		{
			L = link;
		}

        /// <summary>
        /// Lists two unsigned header files of 25 and 8 bytes in directory 0x00, in the same
        /// CardFileDefinition form as the driver file lists.
        /// </summary>
        public Card.CardFileDefinition[] GetCardHeaderFileList()
        {
            List<Card.CardFileDefinition> l = new List<Card.CardFileDefinition>
            {
                new Card.CardFileDefinition("ICC", 0x00, 0x02, false, Card.SmartCard.NoSig, 25),
                new Card.CardFileDefinition("IC", 0x00, 0x05, false, Card.SmartCard.NoSig, 8)
            };
            return l.ToArray();
        }

		/// <summary>
		/// Returns true if this card responds to the generation 2 base path.
		/// </summary>
		public bool IsGen2Card()
		{
			try
			{
                // Leaves TachoDirectoryG2 selected when it succeeds, so a later read must select
                // its own directory again.
                SelectDirectory(SmartCard.TachoDirectoryG2);
				return true;
			}
			catch (Exception)
			{
				// not the gen2 card.
				return false;
			}
		}

        //----------------------------------------------------------------------------
        // SmartCard.GetCardType
        //----------------------------------------------------------------------------
        // Read the card type from the card and return
        // Driver Cards give a card type of "1"
        // Workshop Cards give a card type of "2"
        // Control Cards give a card type of "3"
        public byte GetCardType()
        {
            DateTime started = DateTime.Now;
            byte CardType;
            // Any failure, and also an empty reply, yields 0, which is not one of the listed card
            // types.
            try
            {
                byte[] RetData;

                SelectDirectory(SmartCard.TachoDirectory);
                SelectFile(FileApplicationId);
                // Only the first byte of the application identification file is read, and that
                // byte is taken as the type.
                GetData(0, 0, 1, out RetData);

                Console.WriteLine("GetCardType: ");
                foreach (byte b in RetData)
                    Console.WriteLine(b);

                TimeSpan elapsed = DateTime.Now.Subtract(started);
                Console.WriteLine("GetCardType: " + elapsed.TotalMilliseconds.ToString());
                if (RetData.Length > 0)
                {
                    CardType = RetData[0];
                }
                else
                {
                    CardType = 0;
                }
            }
            catch
            {
                CardType = 0;
            }
            return CardType;
        }

		/// <summary>
		/// Returns the driver information.  This call will be the same on anytype of tacho card.
		/// </summary>
		/// <returns>Driver Information</returns>
		public CardIdentification GetCardIdentification ()
		{
			byte[] retData = new byte[0]; // put retrieved data here
			
			DateTime dt = DateTime.Now;
			
			CheckConnected();
			
			SelectDirectory(SmartCard.TachoDirectory);
            SelectFile(FileCardId);
            // Reads the first 65 bytes of the Card Id file; DriverSmartCard reads the holder data
            // that follows from offset 0x41.
            GetData(0, 0, 65, out retData);

			CardIdentification i = CardIdentification.Read(
				new PackedAlignedReaderStream(new MemoryStream(retData)), EquipmentTypeCode.DriverCard);

			TimeSpan ts = DateTime.Now.Subtract(dt);
			Console.WriteLine("GetCardIdentification: " + ts.TotalMilliseconds.ToString());
			return i;
		}
		
		
		/// <summary>
		/// Replaces any stored row for the card number. The delete runs first and its failure is
		/// only logged, so the insert is still attempted. Failures of the insert itself are not
		/// caught.
		/// </summary>
		protected void WriteToDatabase(string sCardNumber, byte[] bCardData)
		{
			Console.WriteLine("WriteToDatabase");
			DateTime dtsta = DateTime.Now;
			StringBuilder sb = new StringBuilder(140000);
			string Query;
			// A null card number becomes an empty string, and single quotes are doubled so they
			// stay inside the SQL string literal.
			string safeCardNumber = (sCardNumber ?? string.Empty).Replace("'", "''");
			try
			{
				Query = "delete from cardData where cardId = '" + safeCardNumber + "'";
				L.SqlCon.ExecuteNoReturn(Query);
			}
			catch
			{
				Console.WriteLine("Error: deleting current card from cardData table failed");
			}
			
			sb.Append("insert into cardData (cardId, cardRawData) values ('" + safeCardNumber + "', convert('");
			foreach (byte b in bCardData)
			{
				// Each byte becomes one more backslash followed by ByteToOctal's backslash and
				// three octal digits; for example, 0x41 adds two backslashes followed by 101.
				sb.Append("\\"+ ByteToOctal((byte)b));
			}
			
			Query = sb.ToString();
			TimeSpan ts = DateTime.Now.Subtract(dtsta);
			Console.WriteLine("Modified Query: " + ts.TotalMilliseconds.ToString());

			dtsta = DateTime.Now;
			// Closes the data literal, the convert( call opened above with binary as the target type, and the values list.
			Query += "',binary))";
            L.SqlCon.ExecuteNoReturn(Query);
            ts = DateTime.Now.Subtract(dtsta);
			Console.WriteLine("ExecuteNoReturn: " + ts.TotalMilliseconds.ToString());
		}
		
		/// <summary>
		/// Splits the byte into three-bit groups and writes them as the digits of a decimal number,
		/// giving its three-digit octal form. For example, 255 gives 7, 7 and 3, so 3*100 + 7*10 +
		/// 7 = 377 and the result is a backslash followed by 377.
		/// </summary>
		public string ByteToOctal(byte b)
		{
			byte mask = 0x07;
			byte unitsbyte, tensbyte, hundredsbyte;
			
			unitsbyte = (byte)(b & mask);
			
			b >>= 3;
			tensbyte = (byte)(b & mask);
			
			b >>= 3;
			// After two shifts only two bits remain, so the hundreds digit is at most 3.
			hundredsbyte = (byte)(b & mask);
			
			int temp = unitsbyte + (tensbyte*10) + (hundredsbyte*100);

			byteOct = "\\" + temp.ToString().PadLeft(3, '0');
			return byteOct;
		}
		
		
		public void PrintOctalValues()
		{
			DateTime dtsta = DateTime.Now;
			Console.WriteLine("PrintOctalValues");
			Console.WriteLine("------------------------");
			// Prints every byte value from 0 to 255 next to its octal escape.
			for (int i = 0; i <= 255; i++)
			{
				byte b = (byte)i;
				Console.WriteLine(i.ToString() + "   " + b.ToString() + "   " + this.ByteToOctal(b));
			}
			Console.WriteLine("------------------------");
			TimeSpan ts = DateTime.Now.Subtract(dtsta);
			Console.WriteLine("Modified Query: " + ts.TotalMilliseconds.ToString());
		}
	}	
}
