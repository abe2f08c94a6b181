using System;

namespace VelvoVex.Controls
{
    /// <summary>
    /// Class contains functions for handling default values passed into inputs.
    /// </summary>
    public class Defaults
    {
        /// <summary>
        /// Function handles converting the passed in default value to the correct value.
        /// System defaults are recognised and return the correct values
        /// </summary>
        /// <param name="DefaultName">Default string.</param>
        /// <returns>Returns a valid default.</returns>
        public static string GetDefault(string DefaultName, VelvoVex.SQL.SqlConnection rrSQL)
        {
            // The keywords are matched exactly and case-sensitively; any other text, including an
            // ordinary value, is returned unchanged.
            switch (DefaultName)
            {
                case "CURRENT_USER":
                    return ClientSettings.UserName;
                case "CURRENT_DATE":
                    // Dates come from the server clock rather than the local machine, so every
                    // client gets the same value.
                    return CommonFunctions.DateToString(rrSQL.DateTimeAtServer);
                case "CURRENT_TIMESTAMP":
                    return CommonFunctions.DateTimeToString(rrSQL.DateTimeAtServer);
                default:
                    return DefaultName;
            }
        }

        /// <summary>
        /// Function handles converting the passed in default value to the correct value. If the default value is not a valid date
        /// DBNull is returned.
        /// System defaults are recognised and return the correct values
        /// </summary>
        /// <param name="DefaultName">Default string.</param>
        /// <returns>Returns a valid default.</returns>
        public static object GetDateDefault(object DefaultName, VelvoVex.SQL.SqlConnection rrSQL)
        {
            // Null and DBNull both give DBNull, so callers can store the result straight into a
            // database field.
            if (DefaultName == null)
            { return DBNull.Value; }

            if (DefaultName == DBNull.Value)
            { return DBNull.Value; }

            // Unlike GetDefault, CURRENT_USER is not recognised here and goes to the date
            // conversion.
            switch (DefaultName.ToString())
            {
                case "CURRENT_DATE":
                    return CommonFunctions.DateToString(rrSQL.DateTimeAtServer);
                case "CURRENT_TIMESTAMP":
                    return CommonFunctions.DateTimeToString(rrSQL.DateTimeAtServer);
                default:
                    string tempStr = CommonFunctions.DateTimeToString(DefaultName);
                    // An empty result from the conversion means the value is not a valid date, and
                    // the method falls through to return DBNull.
                    if (tempStr != string.Empty)
                        return tempStr;
                    break;
            }
            return DBNull.Value;
        }
    }
}
