/*
 * Decodes one directory entry into read-only properties. The constructor splits a packed
 * status/type byte, stores the length and download date, and picks apart the raw name bytes in a
 * layout chosen by the file type. Text fields are cut at their first null char by
 * TrimFromNullChar. Contents builds a display string from what the constructor stored, so every
 * property reads state that is fixed once the object is built.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Collections;
using System.Runtime.CompilerServices;



#pragma warning disable 414
namespace Valnenix.digiDevice
{
	public class DirectoryListItem
	{
		
		
		private int _fileID;
		
		private Valnenix.Files.Types _type;
		
		private Valnenix.Files.Status _status;
		
		private int _length;
		
		private Valnenix.System.TimeReal _downloadDate;
		
		private string _name;
		
		private string _identification;
		
		/// <summary>
		/// Compact digit/underscore string built only for driver activity files; the TREPs and
		/// Contents properties read it.
		/// </summary>
		private string _TREPs;
		
		/// <summary>
		/// Flag byte taken from name[0] for calibration, firmware and database-update files;
		/// Contents matches it against the Firmware.Contents values.
		/// </summary>
		private byte _contents;
		
		private int _daysOfActivity;
		
		internal DirectoryListItem(int fileID, byte statustype, int length, Valnenix.System.TimeReal downloadDate, byte[] name)
		{
			this._fileID = fileID;
			// The low nibble is the type and the high nibble is the status, so a byte of 0x2A
			// gives type 10 and status 0x20.
			this._type = (Valnenix.Files.Types) (statustype & 15);
			this._status = (Valnenix.Files.Status) (statustype & 240);
			this._length = length;
			this._downloadDate = downloadDate;
			switch (this._type)
			{
				case Valnenix.Files.Types.Card_Identification:
					this._identification = this.TrimFromNullChar(Valnenix.System.ByteArray.ToOctetString(name, 0, 16));
					this._name = this.TrimFromNullChar(Valnenix.System.ByteArray.ToOctetString(name, 16, 40));
					break;
				case Valnenix.Files.Types.Driver_Activities:
					this._name = this.TrimFromNullChar(Valnenix.System.ByteArray.ToOctetString(name, 0, 14));
					// Bit 7 of byte 14 selects the flagged layout. Here the day count comes from a
					// UInt16 at offset 19, and bytes 15 to 18 list the present numbers in any
					// order.
					if ((name[14] & 128) == 128)
					{
						global::System.Collections.ArrayList myErrors = new global::System.Collections.ArrayList();
						this._TREPs = "1";
						this._daysOfActivity = Valnenix.System.ByteArray.ToUInt16(name, 19);
						if (this._daysOfActivity > 0)
							this._TREPs = this._TREPs + "2";
						// For each of 3, 4 and 5, the digit is appended if any of bytes 15 to 18
						// equals it, else an underscore. With those bytes 3,5,7,0 and 2 days, this
						// yields "123_5".
						int i = 3;
						do
						{
							bool found = false;
							int j = 1;
							do
							{
								if (name[14 + j] == i)
								{
									this._TREPs = this._TREPs + i.ToString();
									found = true;
									break;
								}
								j = j + 1;
							}
							while (j <= 4);
							if (!found)
								this._TREPs = this._TREPs + "_";
							i = i + 1;
						}
						while (i <= 5);
						// Any of bytes 15 to 18 above 5 is gathered and appended after " +", so
						// the example becomes "123_5 +7".
						int k = 1;
						do
						{
							if (name[14 + k] > 5)
								myErrors.Add(name[14 + k]);
							k = k + 1;
						}
						while (k <= 4);
						if (myErrors.Count > 0)
						{
							this._TREPs = this._TREPs + " +" + Strings.Join(myErrors.ToArray(), ", ");
						}
					}
					else
					{
						// In the unflagged layout, each of bytes 14, 15, 18, 19 and 20 maps to its
						// digit 1 to 5 when non-zero, else to an underscore. The day count is a
						// signed Int16 at offset 16, between those bytes.
						object[] trepDigits = {RuntimeHelpers.GetObjectValue(Interaction.IIf(name[14] != 0, "1", "_")), RuntimeHelpers.GetObjectValue(Interaction.IIf(name[15] != 0, "2", "_")), RuntimeHelpers.GetObjectValue(Interaction.IIf(name[18] != 0, "3", "_")), RuntimeHelpers.GetObjectValue(Interaction.IIf(name[19] != 0, "4", "_")), RuntimeHelpers.GetObjectValue(Interaction.IIf(name[20] != 0, "5", "_"))};
						this._TREPs = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(trepDigits[0], trepDigits[1]), trepDigits[2]), trepDigits[3]), trepDigits[4]));
						this._daysOfActivity = Valnenix.System.ByteArray.ToInt16(name, 16);
					}
					break;
				case Valnenix.Files.Types.Calibrations:
				case Valnenix.Files.Types.Firmware:
				case Valnenix.Files.Types.Database_Update:
					// The display name is three fields, each cut at its first null char, joined by
					// single spaces.
					this._contents = name[0];
					string[] strArray = new string[5];
					strArray[0] = this.TrimFromNullChar(Valnenix.System.ByteArray.ToOctetString(name, 1, 8));
					strArray[1] = " ";
					strArray[2] = this.TrimFromNullChar(Valnenix.System.ByteArray.ToOctetString(name, 9, 16));
					strArray[3] = " ";
					strArray[4] = this.TrimFromNullChar(Valnenix.System.ByteArray.ToOctetString(name, 25, 31));
					this._name = string.Concat(strArray);
					break;
				case Valnenix.Files.Types.Controller_Activities:
					// The whole name array is converted and cut at the first null char.
					this._name = this.TrimFromNullChar(Valnenix.System.ByteArray.ToOctetString(name));
					break;
			}
		}
		
		public int FileID
		{
			get
			{
				return this._fileID;
			}
		}
		
		public string Name
		{
			get
			{
				string functionReturnValue = null;
				functionReturnValue = this._name.TrimEnd();
				return functionReturnValue;
			}
		}
		
		public int Blocks
		{
			get
			{
				int functionReturnValue = 0;
				// Rounds the length up to whole 64 KiB blocks. A length of 65536 gives 1 and 65537
				// gives 2. A length of 0 also gives 1, because -1 / 65536 truncates to 0.
				functionReturnValue = checked((this._length - 1) / 65536 + 1);
				return functionReturnValue;
			}
		}
		
		public string Contents
		{
			get
			{
				global::System.Collections.ArrayList contentNames;
				global::System.Type enumType;
				byte value;
				global::System.Collections.IEnumerator enumerator = null;
				switch (this._type)
				{
					case Valnenix.Files.Types.Driver_Activities:
						// If a "+" error suffix is present, the day count is inserted before it,
						// so "123_5 +7" with 2 days becomes "123_5 (2) +7". Otherwise " (2)" is
						// appended.
						if (this._daysOfActivity == 0)
							return this._TREPs;
						if (this._TREPs.IndexOf("+", 0) > 0)
							return Strings.Replace(this._TREPs, "+", string.Format("({0}) +", this._daysOfActivity), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
						return this._TREPs + string.Format(" ({0})", this._daysOfActivity);
					case Valnenix.Files.Types.Calibrations:
					case Valnenix.Files.Types.Firmware:
						// Lists each Firmware.Contents value whose bits are all set in _contents,
						// spaced by SpaceOnUpper and joined with ", ". Database_Update falls to
						// the default case and returns an empty string.
						enumType = typeof(Firmware.Contents);
						contentNames = new global::System.Collections.ArrayList();
						try
						{
							enumerator = Enum.GetValues(enumType).GetEnumerator();
							while (enumerator.MoveNext())
							{
								value = Conversions.ToByte(enumerator.Current);
								if ((this._contents & value) == value)
									contentNames.Add(this.SpaceOnUpper(Enum.GetName(enumType, value)));
							}
						}
						finally
						{
							if (enumerator is global::System.IDisposable)
								(enumerator as global::System.IDisposable).Dispose();
						}
						return Strings.Join(contentNames.ToArray(), ", ");
					default:
						return "";
				}
			}
		}
		
		public int DaysOfActivity
		{
			get
			{
				return this._daysOfActivity;
			}
		}
		
		public string Identification
		{
			get
			{
				string functionReturnValue = null;
				// _identification is set only for card identification files, so for other types
				// this reads as empty.
				functionReturnValue = this._identification == null ? "" : this._identification.TrimEnd();
				return functionReturnValue;
			}
		}
		
		public Valnenix.System.TimeReal DownloadDate
		{
			get
			{
				return this._downloadDate;
			}
		}
		
		public int Length
		{
			get
			{
				return this._length;
			}
		}
		
		public Valnenix.Files.Status Status
		{
			get
			{
				return this._status;
			}
		}
		
		public string TREPs
		{
			get
			{
				return this._TREPs;
			}
		}
		
		public Valnenix.Files.Types Type
		{
			get
			{
				return this._type;
			}
		}
		
		/// <summary>
		/// Puts a space before each ASCII capital, including the first, so "PowerLimits" gives "
		/// Power Limits".
		/// </summary>
		private string SpaceOnUpper(string value)
		{
			string functionReturnValue = null;
			functionReturnValue = "";
			int lastIndex = checked(value.Length - 1);
			int index = 0;
			while (index <= lastIndex)
			{
				char character = value[index];
				if (character >= 'A' && character <= 'Z')
					functionReturnValue = functionReturnValue + " ";
				functionReturnValue = functionReturnValue + Conversions.ToString(value[index]);
				index = checked(index + 1);
			}
			return functionReturnValue;
		}
		
		/// <summary>
		/// Returns the text before the first null char, or the whole string if there is none, so
		/// "AB\0C" gives "AB".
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
