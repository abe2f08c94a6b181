/*
 * Decodes one download log entry. It reads the same status/type byte and raw name layout as
 * DirectoryListItem but keeps only identification, TREP and day-count data. The constructor does
 * all of the decoding and the properties return the stored values. Contents joins the TREPs with
 * the day count, and only for driver activity entries.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Collections;
using System.Runtime.CompilerServices;
using Valnenix.digiDevice;

namespace Valnenix.digiSerial
{
	public class DownloadLogItem
	{
		
		
		private Valnenix.Files.Types _type;
		
		private DownloadLogStatus _status;
		
		private int _size;
		
		private string _error;
		
		private Valnenix.System.TimeReal _logDate;
		
		private string _identification;
		
		private int _daysOfActivity;
		
		private string _TREPs;
		
		internal DownloadLogItem(byte statustype, int length, Valnenix.System.TimeReal logDate, byte[] name)
		{
			this._type = (Valnenix.Files.Types) (statustype & 15);
			// The high nibble is the log status and the low nibble is the file type.
			this._status = (DownloadLogStatus) (statustype & 240);
			this._size = length;
			// Error shows the length as three bytes in hex, separated by spaces. The checked cast
			// throws OverflowException for a negative length.
			this._error = Valnenix.System.ByteArray.ToHexString(Valnenix.System.ByteArray.FromUInt24(checked((uint) length)), " ");
			this._logDate = logDate;
			switch (this._type)
			{
				case Valnenix.Files.Types.Card_Identification:
					this._identification = this.TrimFromNullChar(Valnenix.System.ByteArray.ToOctetString(name, 0, 16));
					break;
				case Valnenix.Files.Types.Driver_Activities:
					this._identification = this.TrimFromNullChar(Valnenix.System.ByteArray.ToOctetString(name, 0, 14));
					// In the flagged layout the result is "1" followed by each byte from 15 to 18
					// up to the first zero, joined with ", ", so bytes 3,4,0,9 give "1, 3, 4". The
					// day count is set to 0 here.
					if ((name[14] & 128) == 128)
					{
						global::System.Collections.ArrayList trepNumbers = new global::System.Collections.ArrayList();
						trepNumbers.Add("1");
						int i = 1;
						do
						{
							if (name[14 + i] == 0)
								break;
							trepNumbers.Add(name[14 + i].ToString());
							i = i + 1;
						}
						while (i <= 4);
						this._TREPs = Strings.Join(trepNumbers.ToArray(), ", ");
						this._daysOfActivity = 0;
					}
					else
					{
						// The unflagged layout is decoded as in DirectoryListItem: digits from
						// bytes 14, 15, 18, 19 and 20, and days as an Int16 at offset 16.
						object[] trepDigits = {RuntimeHelpers.GetObjectValue(Interaction.IIf(name[14] != 0, "1", "_")), RuntimeHelpers.GetObjectValue(Interaction.IIf(name[15] != 0, "2", "_")), RuntimeHelpers.GetObjectValue(Interaction.IIf(name[18] != 0, "3", "_")), RuntimeHelpers.GetObjectValue(Interaction.IIf(name[19] != 0, "4", "_")), RuntimeHelpers.GetObjectValue(Interaction.IIf(name[20] != 0, "5", "_"))};
						this._TREPs = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(trepDigits[0], trepDigits[1]), trepDigits[2]), trepDigits[3]), trepDigits[4]));
						this._daysOfActivity = Valnenix.System.ByteArray.ToInt16(name, 16);
					}
					break;
			}
		}
		
		public Valnenix.Files.Types Type
		{
			get
			{
				return this._type;
			}
		}
		
		public DownloadLogStatus Status
		{
			get
			{
				return this._status;
			}
		}
		
		public int Size
		{
			get
			{
				return this._size;
			}
		}
		
		public string Error
		{
			get
			{
				return this._error;
			}
		}
		
		public Valnenix.System.TimeReal LogDate
		{
			get
			{
				return this._logDate;
			}
		}
		
		public string Identification
		{
			get
			{
				return this._identification;
			}
		}
		
		public string Contents
		{
			get
			{
				// A zero day count, which the flagged layout always gives, shows the TREP list
				// alone; otherwise " (n)" is appended. Other types give an empty string.
				if (this._type == Valnenix.Files.Types.Driver_Activities)
				{
					if (this._daysOfActivity == 0)
						return this._TREPs;
					return this._TREPs + string.Format(" ({0})", this._daysOfActivity);
				}
				return "";
			}
		}
		
		public int DaysOfActivity
		{
			get
			{
				return this._daysOfActivity;
			}
		}
		
		public string TREPs
		{
			get
			{
				return this._TREPs;
			}
		}
		
		/// <summary>
		/// Returns the text before the first null char, or the whole string if there is none.
		/// </summary>
		private string TrimFromNullChar(string value)
		{
			if (value.IndexOf("\0", 0) == -1)
				return value;
			value = value.Substring(0, value.IndexOf("\0", 0));
			return value;
		}
	}
}
