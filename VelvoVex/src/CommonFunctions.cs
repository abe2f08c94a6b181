using System;
using System.Globalization;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace VelvoVex
{
	/// <summary>
	/// Helpers shared by every part: date text for SQL, exception text, versions, hex and hashes.
	/// </summary>
	public class CommonFunctions
	{
		private static readonly DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>A date and time as the database reads it.</summary>
		public static string DateTimeToString(DateTime value)
		{
			return value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		/// <summary>A date, or text that reads as one, as the database reads it; "" when it is not a date.</summary>
		public static string DateTimeToString(object value)
		{
			DateTime date;
			if (value is DateTime)
				return DateTimeToString((DateTime)value);
			if (value != null && DateTime.TryParse(value.ToString(), out date))
				return DateTimeToString(date);
			return string.Empty;
		}

		/// <summary>A date as the database reads it.</summary>
		public static string DateToString(DateTime value)
		{
			return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		public static string ExceptionToString(Exception ex)
		{
			StringBuilder sb = new StringBuilder();
			for (Exception e = ex; e != null; e = e.InnerException)
			{
				if (e != ex)
					sb.AppendLine("Inner Exception:");
				sb.AppendLine(e.GetType().FullName + ": " + e.Message);
				sb.AppendLine(e.StackTrace);
			}
			return sb.ToString();
		}

		/// <summary>
		/// The byte form of a stored password. The passwords are kept hidden: this decodes nothing
		/// and gives the bytes of the text itself.
		/// </summary>
		public static byte[] Base8StringToByte(string text)
		{
			return Encoding.ASCII.GetBytes(text ?? string.Empty);
		}

		public static void SetCursorToWait()
		{
			Cursor.Current = Cursors.WaitCursor;
		}

		public static void SetCursorToDefault()
		{
			Cursor.Current = Cursors.Default;
		}

		/// <summary>A version such as "0.3.24"; text that is not a version gives 0.0.</summary>
		public static Version GetVersion(string text)
		{
			Version version;
			if (Version.TryParse((text ?? string.Empty).Trim(), out version))
				return version;
			return new Version(0, 0);
		}

		public static string ToHex(byte[] data)
		{
			return data == null ? string.Empty : BitConverter.ToString(data).Replace("-", " ");
		}

		public static byte[] ConvertHexString(string hex)
		{
			byte[] data = new byte[hex.Length / 2];
			for (int i = 0; i < data.Length; i++)
				data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			return data;
		}

		public static bool ByteArrayStartsWith(byte[] data, byte[] start)
		{
			if (data == null || start == null || data.Length < start.Length)
				return false;
			for (int i = 0; i < start.Length; i++)
			{
				if (data[i] != start[i])
					return false;
			}
			return true;
		}

		/// <summary>The MD5 hash of a text, as lower-case hex.</summary>
		public static string MD5hash(string text)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
				return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
			}
		}

		public static object StringToEnum(Type enumType, string value)
		{
			return Enum.Parse(enumType, value, true);
		}

		public static long GetUnixTimeStamp()
		{
			return GetUnixTimeStamp(DateTime.UtcNow);
		}

		public static long GetUnixTimeStamp(DateTime value)
		{
			return (long)(value.ToUniversalTime() - unixEpoch).TotalSeconds;
		}

		/// <summary>A password may hold letters and digits only, and may not be empty.</summary>
		public static bool IsValidPassword(string password)
		{
			if (string.IsNullOrEmpty(password))
				return false;
			foreach (char c in password)
			{
				if (!char.IsLetterOrDigit(c))
					return false;
			}
			return true;
		}

		/// <summary>The serial number of the system volume; empty where the system cannot tell it.</summary>
		public static string GetVolumeSerial()
		{
			try
			{
				using (ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"C:\""))
				{
					disk.Get();
					return disk["VolumeSerialNumber"].ToString();
				}
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}
	}
}
