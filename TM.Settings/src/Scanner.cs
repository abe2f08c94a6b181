/*
 * Keeps the chosen scanner and its options as rows of the local flags table, and checks the
 * scanner against the certified models read from scan_settings. UpdateScannerSource writes the
 * flags and then calls Load. Load re-reads them and sets Certified by looking the name up in a
 * freshly loaded ScanSettingsList. GetSettings hands back a model's settings, or defaults for an
 * unlisted one, and TwainLog writes the scanning log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VelvoVex;
using VelvoVex.SQL;

namespace TM.Settings
{
	/// <summary>The scanning library the chart scanning drives; RTTWAIN is the scanner options' name of TwainDotNet.</summary>
	public enum ScannerAPIOptions
	{
		/// <summary>
		/// RTTWAIN and TwainDotNet share the value 0, so either name read back from the flags
		/// parses to the same option.
		/// </summary>
		RTTWAIN = 0,
		TwainDotNet = RTTWAIN,
		ImageMan = 1
	}

	/// <summary>The chosen scanner and its options, kept in the local flags table (user "*").</summary>
	public partial class ScannerSource
	{
		public bool IsLoaded;
		public bool Certified;
		public bool ShowSingleScan;
		public bool USBCheck;

		public bool IsScannerSelected
		{
			get { return !string.IsNullOrEmpty(ScannerName); }
		}

		public void Load(SqlConnection sqlCon)
		{
			Flags flags = new Flags(sqlCon);
			ScannerName = flags.GetFlag("scanner_name");
			ScannerAPIOptions api;
			// A flag that is missing or is no option name fails the parse and falls back to
			// TwainDotNet.
			ScannerAPI = Enum.TryParse(flags.GetFlag("scanner_api"), out api) ? api : ScannerAPIOptions.TwainDotNet;
			// Only the exact text "true" turns an option on; any other value, including "True",
			// leaves it off.
			ShowSingleScan = flags.GetFlag("scanner_show_single") == "true";
			USBCheck = flags.GetFlag("scanner_usb_check") == "true";
			// On a failed parse ThresholdOffset becomes 0.
			int.TryParse(flags.GetFlag("scanner_threshold_offset"), out ThresholdOffset);
			DriverVersion = flags.GetFlag("scanner_driver_version");
			TwainProtocol = flags.GetFlag("scanner_twain_protocol");
			Certified = ScanSettingsList.Load(sqlCon).IsCertified(ScannerName);
			IsLoaded = true;
		}

		public void UpdateScannerSource(SqlConnection sqlCon, string scannerName, bool showSingleScan, int thresholdOffset, string driverVersion, string twainProtocol)
		{
			Flags flags = new Flags(sqlCon);
			flags.SaveFlag("scanner_name", scannerName);
			// The API and USB check are saved from this object's current fields, not from the
			// parameters; the reload at the end then sets every field, Certified included, from
			// what was saved.
			flags.SaveFlag("scanner_api", ScannerAPI.ToString());
			flags.SaveFlag("scanner_show_single", showSingleScan ? "true" : "false");
			flags.SaveFlag("scanner_usb_check", USBCheck ? "true" : "false");
			flags.SaveFlag("scanner_threshold_offset", thresholdOffset.ToString());
			flags.SaveFlag("scanner_driver_version", driverVersion);
			flags.SaveFlag("scanner_twain_protocol", twainProtocol);
			Load(sqlCon);
		}
	}

	public partial class tmSettings
	{
		/// <summary>Debug mode: the chart list also loads charts from files.</summary>
		public static bool Debug = RegistrySettings.GetBoolean("Debug");

		public static void ReloadScannerSource(SqlConnection sqlCon)
		{
			ScannerSource.Load(sqlCon);
		}
	}

	/// <summary>The scan settings of one scanner model (table scan_settings).</summary>
	public class ScanSettings
	{
		public string ScannerName = string.Empty;
		public bool HasFeeder = true;
		public bool ScanDuplex;
		public int Brightness;
		public int Contrast;
		/// <summary>
		/// These defaults (feeder on, threshold 128) are what GetSettings hands back for a scanner
		/// not in scan_settings.
		/// </summary>
		public int Threshold = 128;
		public bool AutoBright;
		public bool Overscan;
		public bool SetArea;
		public double AreaTop, AreaLeft, AreaBottom, AreaRight;
	}

	/// <summary>The scanner models whose settings are known (certified).</summary>
	public class ScanSettingsList
	{
		public List<ScanSettings> SettingsList = new List<ScanSettings>();
		public string SettingsVersion = string.Empty;
		public DateTime SettingsDate;

		public static ScanSettingsList Load(SqlConnection sqlCon)
		{
			ScanSettingsList list = new ScanSettingsList();
			foreach (DataRow r in tmSql.Read(sqlCon, "SELECT * FROM scan_settings ORDER BY scanner_name").Rows)
			{
				list.SettingsList.Add(new ScanSettings
				{
					ScannerName = (string)r["scanner_name"], HasFeeder = (bool)r["has_feeder"], ScanDuplex = (bool)r["scan_duplex"],
					Brightness = (int)r["brightness"], Contrast = (int)r["contrast"], Threshold = (int)r["threshold"],
					AutoBright = (bool)r["auto_bright"], Overscan = (bool)r["overscan"], SetArea = (bool)r["set_area"],
					AreaTop = (double)r["area_top"], AreaLeft = (double)r["area_left"], AreaBottom = (double)r["area_bottom"], AreaRight = (double)r["area_right"]
				});
				// Version and date are read from every row, so each row overwrites them: the last
				// row by scanner name wins, and a null settings_date keeps the earlier value.
				list.SettingsVersion = r["version"].ToString();
				if (r["settings_date"] != DBNull.Value)
					list.SettingsDate = (DateTime)r["settings_date"];
			}
			return list;
		}

		public bool IsCertified(string scannerName)
		{
			// The name must match exactly, case included, so a name that differs only in case is
			// not certified.
			return SettingsList.Exists(s => s.ScannerName == scannerName);
		}

		/// <summary>The settings of a scanner, or the defaults for one that is not listed.</summary>
		public ScanSettings GetSettings(string scannerName)
		{
			return SettingsList.Find(s => s.ScannerName == scannerName) ?? new ScanSettings { ScannerName = scannerName };
		}
	}

	/// <summary>The scanning log (twain.log).</summary>
	public class TwainLog
	{
		private static EventLogger logger = new EventLogger(true, "twain");

		public static void Log()
		{
			Log(string.Empty);
		}

		public static void Log(string text)
		{
			logger.LogEvent(text);
		}

		/// <summary>The latest lines of the log.</summary>
		public static string GetCachedLog()
		{
			return logger.GetCachedLog();
		}
	}
}
