/*
 * Turns default-value tokens into values: CURRENT_USER yields the client user name, CURRENT_DATE
 * and CURRENT_TIMESTAMP format the server clock read through the linkage's SQL connection, and any
 * other name passes through unchanged, or becomes DBNull for date fields.
 */
using System;

using VelvoVex.SQL;

namespace VelvoVex.Data.CtrlSetup
{
	/// <summary>
	/// Default Field value as defined in the aDefault table
	/// </summary>
	public class Defaults
	{
		public static string GetDefault(string DefaultName,Linkage L)
		{
			switch (DefaultName)
			{ 
				case "CURRENT_USER":
					return ClientSettings.UserName;
				case "CURRENT_DATE":
					return CommonFunctions.DateToString(L.SqlCon.DateTimeAtServer);
				case "CURRENT_TIMESTAMP":
					return CommonFunctions.DateTimeToString(L.SqlCon.DateTimeAtServer);
				default:
					return DefaultName;
			}
		}

		public static object GetDateDefault(object DefaultName,Linkage L)
		{
			// ToString is called directly, so a null DefaultName throws here; unknown text maps to
			// DBNull.
			switch (DefaultName.ToString())
			{
				case "CURRENT_DATE":
					return CommonFunctions.DateToString(L.SqlCon.DateTimeAtServer);
				case "CURRENT_TIMESTAMP":
					return CommonFunctions.DateTimeToString(L.SqlCon.DateTimeAtServer);
				default:
					return System.DBNull.Value;
			}
		}
	}
}
