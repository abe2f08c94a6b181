/*
 * Turns dynamic filter tokens into literal text: USER gives the client user name, and TODAY, NOW,
 * YESTERDAY, TOMORROW and TODAY(n) give dates read from the server clock of the connection passed
 * to the constructor. Tokens are matched without regard to case, because the input is upper-cased
 * first. A token that matches nothing raises DynamicValueNotRecognisedException, which callers can
 * catch to fall back to the literal text. A TODAY(n) whose offset does not parse is wrapped in a
 * plain Exception instead.
 */
using System;
using System.Data.SqlClient;

namespace VelvoVex.SQL.Reporter
{
    #region Dynamic Value Handler

    public class DynamicValues
    {// Dynamic Values
        SqlConnection sqlCon = null;

        public DynamicValues(SqlConnection sqlCon) { this.sqlCon = sqlCon; }

        /// <summary>
        /// The input is upper-cased before matching, so "today" and "Today" both hit TODAY; a null
        /// input throws when ToUpper is called.
        /// </summary>
        public string GetValue(string dynamic)
        {// GetValue
            // This takes a string value, and converts it to what it should mean!!
            string token = dynamic.ToUpper();
            string valueText = string.Empty;
            DateTime myDate = DateTime.MinValue;

            switch (token)
            {
                case "USER":
                    return ClientSettings.UserName;
                case "TODAY":
                    // Filter specific to day (Year-Month-Day)
                    return CommonFunctions.DateToString(sqlCon.DateTimeAtServer);
                case "NOW":
                    return CommonFunctions.DateTimeToString(sqlCon.DateTimeAtServer);
                // Formats the day before the server date with a midnight time, so the result is
                // the first instant of that day; for example, a server time at midday gives the
                // previous day at 00:00:00.
                case "YESTERDAY":
                    // (Year-Month-Day) - 1
                    myDate = sqlCon.DateTimeAtServer.AddDays(-1);
                    valueText = myDate.ToString("yyyy-MM-dd");
                    valueText += " 00:00:00"; // put us at the start of the day - ie: The day before or Equal to
                    return valueText;
                // Unlike YESTERDAY, this pins the next day to 23:59:59. Used as the two ends of a
                // BETWEEN, the pair spans three whole days.
                case "TOMORROW":
                    // (Year-Month-Day) + 1
                    myDate = sqlCon.DateTimeAtServer.AddDays(1);
                    valueText = myDate.ToString("yyyy-MM-dd");
                    valueText += " 23:59:59"; // put us at the end of the day
                    return valueText;
                default:
                    // Parameterized Dynamic Values
                    try
                    {
                        // TODAY(n) strips "TODAY(" and every ")" and parses what is left as a day
                        // offset. "TODAY(-7)" gives the date seven days before the server date,
                        // and "TODAY()" leaves the offset at 0. The result has no time part, and a
                        // non-numeric offset makes Convert.ToInt32 throw, which the catch wraps.
                        if (token.StartsWith("TODAY(") && token.EndsWith(")"))
                        {
                            DateTime dtn = sqlCon.DateTimeAtServer;
                            valueText = token;
                            int day = 0;
                            valueText = valueText.Replace("TODAY(", "");
                            valueText = valueText.Replace(")", "");
                            if(valueText.Length > 0) { day = Convert.ToInt32(valueText); }
                            myDate = dtn.AddDays(day);
                            return myDate.ToString("yyyy-MM-dd");
                        }
                    }
                    catch (Exception exp) { throw new Exception("Error processing Dynamic Filter!", exp); }
                    // Any default token that is not a well-formed TODAY(...) leaves the switch
                    // here and reaches the not-recognised throw below.
                    break;
            }
            throw new DynamicValueNotRecognisedException("Dynamic filter value is not known!");
        }// GetValue
    }// Dynamic Values
    /// <summary>
    /// Marks a token that GetValue does not know; rrReportFilterColumn.GetValue catches it to log a
    /// warning and use the raw text.
    /// </summary>
    public class DynamicValueNotRecognisedException : Exception
    {
        // Exceptions

        public DynamicValueNotRecognisedException(string message)
            : base(message) { }

        public DynamicValueNotRecognisedException(string message, Exception innerException)
            : base(message, innerException) { }

    }// Exceptions
    #endregion// Dynamic Value Handler
}
