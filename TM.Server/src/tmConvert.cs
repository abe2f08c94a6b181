/*
 * Converts between server text codes and WebService4 enum values, reformats hour values, and turns
 * nullable or database values into plain values and back. Every method is static and works on its
 * own. String matches are exact and case-sensitive, except in the two ToShortEventDesc overloads,
 * which lowercase their input first. Unknown text throws in ToShortEventDesc but falls back to a
 * default enum value in the Get methods.
 */
using System;
using TM.Settings;

namespace TM.Server
{
	public class tmConvert
	{
		public tmConvert()
		{
		}

		/// <summary>
		/// Lowercases the input and returns its uppercase form only when it is one of six fixed
		/// codes. Any other value throws an Exception with localized text, and a null argument
		/// fails on ToLower.
		/// </summary>
		public static string ToShortEventDesc(string LongEventDesc)
		{
			string Ret;
			switch (LongEventDesc.ToLower())
			{
				case "866b":
					Ret = "866B";
					break;
				case "866a":
					Ret = "866A";
					break;
				case "866d":
					Ret = "866D";
					break;
				case "866c":
					Ret = "866C";
					break;
				case "8669":
					Ret = "8669";
					break;
				case "eventlabel6":
					Ret = "EVENTLABEL6";
					break;
				default:
					throw new Exception(VelvoVex.Language.GetText("System error", "Unknown limit event", LongEventDesc));
			}
			return Ret;
		}

		/// <summary>
		/// Builds a two-character code: "S" for a start or "E" for an end, then the digit 1, 2 or
		/// 3. For example, (true, "2") gives "S2" and (false, "3") gives "E3"; any other EventDesc
		/// throws.
		/// </summary>
		public static string ToShortEventDesc(bool Start, string EventDesc)
		{
			string Ret;
			if (Start)
				Ret = "S";
			else
				Ret = "E";

			switch (EventDesc.ToLower())
			{
				case "1":
					Ret += "1";
					break;
				case "2":
					Ret += "2";
					break;
				case "3":
					Ret += "3";
					break;
				default:
					throw new Exception(VelvoVex.Language.GetText("System error", "Unknown limit event", EventDesc));
			}
			return Ret;
		}

		/// <summary>
		/// Re-expresses decimal hours as whole hours plus minutes held in the two decimal places.
		/// For example, 7.5 hours gives 7 hours and 30 minutes, returned as 7.30.
		/// </summary>
		public static decimal GetHoursMinutes(decimal HoursFraction)
		{
			int Hours = (int)HoursFraction;
			decimal Fraction = (HoursFraction - Hours) * 60;
			// decimal.Round with no mode rounds midpoints to even, so 29.5 minutes becomes 30 and
			// 30.5 also becomes 30.
			Fraction = decimal.Round(Fraction, 0);
			Fraction = Fraction / 100;
			// Rounding can reach a full 60 minutes. For example, 7.995 hours gives 59.7 minutes,
			// which rounds to 60, so the result carries into the next hour as 8.00 rather than
			// 7.60.
			if (Fraction == 0.6m)
			{
				Hours++;
				Fraction = 0;
			}
			return Hours + Fraction;
		}

		/// <summary>The local column name of a server field name (the same name).</summary>
		public static string ToSqlFieldName(string fieldName)
		{
			return fieldName;
		}

		public static string GetTMServiceCode(TM.Settings.tmPartnerType partner)
		{
			return partner.ToString();
		}

		public static WebService4.EDataSource GetEDataSource(string dataSource)
		{
			switch (dataSource)
			{
				case "card_reader":
					return WebService4.EDataSource.card_reader;
				case "scanner":
					return WebService4.EDataSource.scanner;
				case "file":
					return WebService4.EDataSource.file;
				default:
					return WebService4.EDataSource.unknown;
			}
		}

		/// <summary>
		/// Unknown or null rule strings map to ec_hgv, the same as "EC_HGV". GetEVehRule3 below
		/// uses the identical table.
		/// </summary>
		public static WebService4.EVehRule GetEVehRule4(string vehRule)
		{
			switch (vehRule)
			{
				case "EC_HGV":
					return WebService4.EVehRule.ec_hgv;
				case "EC_PSV":
					return WebService4.EVehRule.ec_psv;
				case "UK_DOM_HGV":
					return WebService4.EVehRule.uk_domestic;
				case "UK_DOM_PSV":
					return WebService4.EVehRule.uk_domestic_psv;
				case "None":
					return WebService4.EVehRule.none;
				default:
					return WebService4.EVehRule.ec_hgv;
			}
		}

		public static WebService4.EVehRule GetEVehRule3(string vehRule)
		{
			switch (vehRule)
			{
				case "EC_HGV":
					return WebService4.EVehRule.ec_hgv;
				case "EC_PSV":
					return WebService4.EVehRule.ec_psv;
				case "UK_DOM_HGV":
					return WebService4.EVehRule.uk_domestic;
				case "UK_DOM_PSV":
					return WebService4.EVehRule.uk_domestic_psv;
				case "None":
					return WebService4.EVehRule.none;
				default:
					return WebService4.EVehRule.ec_hgv;
			}
		}

		/// <summary>
		/// Any text other than the three listed keys returns vehicle_match, the same value that
		/// "allMatchedEvenDeleted" yields.
		/// </summary>
		public static WebService4.EEmployMapOptions GetEEmployMapOptions(string employMap)
		{
			switch (employMap)
			{
				case "allMatched":
					return WebService4.EEmployMapOptions.all;
				case "allMatchedEvenDeleted":
					return WebService4.EEmployMapOptions.vehicle_match;
				case "vehicleDate":
					return WebService4.EEmployMapOptions.last_day;
				default:
					return WebService4.EEmployMapOptions.vehicle_match;
			}
		}

		/// <summary>
		/// Only the exact text ".net4" maps to dotnet; everything else gives unknown. GetEWtdMethod
		/// below is the same mapping.
		/// </summary>
		public static WebService4.EWtdMethods GetEWtdMethod4(string method)
		{
			switch (method)
			{
				case ".net4":
					return WebService4.EWtdMethods.dotnet;
				default:
					return WebService4.EWtdMethods.unknown;
			}
		}

		public static WebService4.EWtdMethods GetEWtdMethod(string method)
		{
			switch (method)
			{
				case ".net4":
					return WebService4.EWtdMethods.dotnet;
				default:
					return WebService4.EWtdMethods.unknown;
			}
		}

		/// <summary>
		/// A null date is replaced with wsData.NullDate, whereas ToInt32 and ToDecimal below
		/// substitute 0.
		/// </summary>
		public static DateTime ToDateTime(DateTime? dt)
		{
			if (dt != null)
				return dt.Value;
			else
				return wsData.NullDate;
		}

		public static int ToInt32(int? i)
		{
			if (i != null)
				return i.Value;
			else
				return 0;
		}

		public static decimal ToDecimal(decimal? dec)
		{
			if (dec != null)
				return dec.Value;
			else
				return 0;
		}

		/// <summary>
		/// null, DBNull.Value and any value whose text is empty all give null. Other values are
		/// parsed from their ToString text using the current culture, so unparseable text throws
		/// FormatException. ToInt32N and ToDecimalN follow the same steps.
		/// </summary>
		public static DateTime? ToDateTimeN(object o)
		{
			if (o == null)
				return null;
			else if (o == DBNull.Value)
				return null;
			else if (o.ToString() == string.Empty)
				return null;
			else
				return DateTime.Parse(o.ToString());
		}

		public static int? ToInt32N(object o)
		{
			if (o == null)
				return null;
			else if (o == DBNull.Value)
				return null;
			else if (o.ToString() == string.Empty)
				return null;
			else
				return int.Parse(o.ToString());
		}

		public static decimal? ToDecimalN(object o)
		{
			if (o == null)
				return null;
			else if (o == DBNull.Value)
				return null;
			else if (o.ToString() == string.Empty)
				return null;
			else
				return decimal.Parse(o.ToString());
		}
	}
}
