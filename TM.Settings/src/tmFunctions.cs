using System;
using System.Text;

namespace TM.Settings
{
	public partial class tmFunctions
	{
		/// <summary>Turns the SOAP connection log on or off, now and for later starts (registry "SoapLog").</summary>
		public static void SetSoapLogRegistry(bool on)
		{
			VelvoVex.RegistrySettings.SetValue("SoapLog", on.ToString());
			tmSettings.SoapLogOn = on;
			tmSettings.SoapLog = new VelvoVex.EventLogger(on, "soap");
		}

		/// <summary>A byte as the three octal digits of a bytea escape (\ooo).</summary>
		public static string ByteToOctal(byte b)
		{
			return Convert.ToString(b, 8).PadLeft(3, '0');
		}

		/// <summary>A name read from a card or device: control characters dropped, spaces trimmed and single.</summary>
		public static string CleanName(string name)
		{
			if (name == null)
				return string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (char c in name)
				if (!char.IsControl(c) && !(c == ' ' && (sb.Length == 0 || sb[sb.Length - 1] == ' ')))
					sb.Append(c);
			return sb.ToString().Trim();
		}

		/// <summary>A registration as it is stored: letters and digits only, in capitals.</summary>
		public static string VehicleRegNoFilter(string regNo)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in regNo ?? string.Empty)
				if (char.IsLetterOrDigit(c))
					sb.Append(char.ToUpperInvariant(c));
			return sb.ToString();
		}

		/// <summary>Minutes as "1h 05m" (long) or "1:05".</summary>
		public static string FormatTimeSpanMin(int minutes, bool longFormat)
		{
			TimeSpan t = TimeSpan.FromMinutes(minutes);
			int hours = (int)Math.Abs(t.TotalHours);
			string sign = minutes < 0 ? "-" : string.Empty;
			return longFormat ? string.Format("{0}{1}h {2:00}m", sign, hours, Math.Abs(t.Minutes))
				: string.Format("{0}{1}:{2:00}", sign, hours, Math.Abs(t.Minutes));
		}

		/// <summary>Seconds as "1h 05m 09s" (long) or "1:05:09".</summary>
		public static string FormatTimeSpanSec(int seconds, bool longFormat)
		{
			TimeSpan t = TimeSpan.FromSeconds(seconds);
			int hours = (int)Math.Abs(t.TotalHours);
			string sign = seconds < 0 ? "-" : string.Empty;
			return longFormat ? string.Format("{0}{1}h {2:00}m {3:00}s", sign, hours, Math.Abs(t.Minutes), Math.Abs(t.Seconds))
				: string.Format("{0}{1}:{2:00}:{3:00}", sign, hours, Math.Abs(t.Minutes), Math.Abs(t.Seconds));
		}

		/// <summary>
		/// The tachograph nation code (tg_vehicle.reg_nation) of a country given by its code or its
		/// name as the tachograph names it (e.g. "United_Kingdom"); 0, no information, otherwise.
		/// </summary>
		public static short GetRegNation(string country)
		{
			VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.NationNumericCode code;
			if (Enum.TryParse((country ?? string.Empty).Replace(' ', '_'), true, out code) && Enum.IsDefined(typeof(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.NationNumericCode), code))
				return (short)code;
			return 0;
		}
	}
}
