/*
 * Converts .NET values into SQL literal text for statements built by string concatenation, and
 * reads nullable values back from data readers or boxed column values. Text gets each single quote
 * doubled and is wrapped in quotes followed by a space. Each nullable overload gives the bare
 * keyword NULL when it has no value; otherwise its value passes through ToString and the string
 * path, so numbers come out quoted as well. The read helpers turn a database null into a null
 * result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
            
namespace VelvoVex.SQL
{
    /// <summary>
    /// Summary description for SqlFunc.
    /// </summary>
    public class SqlFunc
    {// SqlFunc

        #region Convert Values into SQL Literals
        /// <summary>
        /// The object must not be null, since ToString is called on it before the string overload's
        /// null check is reached.
        /// </summary>
        public static string Escape(object o) { return Escape(o.ToString()); }
        /// <summary>
        /// Doubles every single quote, so O'Neil becomes O''Neil; a null string gives an empty
        /// result.
        /// </summary>
        public static string Escape(string s)
        {// Escape
            string r = string.Empty;
            if (s == null) { return string.Empty; }
            foreach (char c in s) 
            {// Escape Characters (affects Quotations etc.)
                if (c.ToString() == "'") { r += c.ToString(); }
                r += c.ToString();
            }// Escape Characters (affects Quotations etc.)
            return r;
         }// Escape


        /// <summary>
        /// Truncation happens before escaping, so quotes can push the literal past the limit: "ab'"
        /// with limit 3 becomes 'ab''' followed by a space.
        /// </summary>
        public static string SqlValue(string s, int limit) 
        { if (s.Length > limit) { s = s.Substring(0, limit); } return SqlValue(s, false); }
        
        public static string SqlValue(string s) { return SqlValue(s, false); }

        /// <summary>
        /// Only an empty string maps to SqlConnection.DbNull, and only when AllowNull is set; a
        /// null string becomes the quoted empty literal because Escape turns null into "".
        /// </summary>
        public static string SqlValue(string s, bool AllowNull) 
        {
            if (AllowNull && s == string.Empty) { return SqlConnection.DbNull; }
            return  "'" + Escape(s) + @"' "; }

        public static string SqlValue(object obj) { return SqlValue(obj.ToString()); }
        /// <summary>
        /// DateTime.MinValue stands for an unset date and is written as NULL; other values lose
        /// their fractional seconds through the yyyy-MM-dd HH:mm:ss format.
        /// </summary>
        public static string SqlValue(DateTime dt)
        {
            if (dt == DateTime.MinValue) { return "NULL"; }
            return "'" + CommonFunctions.DateTimeToString(dt)  + "' "; 
        }

        /// <summary>
        /// ToUniversalTime treats a value of Unspecified kind as local time before it is formatted.
        /// </summary>
        public static string SqlValueUTC(DateTime? dt) 
        { 
            if (! dt.HasValue) { return "NULL"; }
            return SqlValue(dt.Value.ToUniversalTime());
        }

        /// <summary>
        /// Delegates to the DateTime overload, so a MinValue held inside the nullable also gives
        /// NULL.
        /// </summary>
        public static string SqlValue(DateTime? dt)
        {
            if (! dt.HasValue) { return "NULL"; }
            return SqlValue(dt.Value);
        }

        /// <summary>
        /// The number is sent as quoted text, so 5 becomes '5' followed by a space, and the
        /// database must convert it to the column type.
        /// </summary>
        public static string SqlValue(int? i)
        {
            if (! i.HasValue) { return "NULL"; }
            return SqlValue(i.ToString());            
        }
        public static string SqlValue(long? i)
        {
            if (! i.HasValue) { return "NULL"; }
            return SqlValue(i.ToString());            
        }

        public static string SqlValue(short? i)
        {
            if (! i.HasValue) { return "NULL"; }
            return SqlValue(i.ToString());            
        }

        public static string SqlValue(decimal? i)
        {
            if (!i.HasValue) { return "NULL"; }
            return SqlValue(i.ToString());            
        }

        public static string SqlValue(double? i)
        {
            if (! i.HasValue) { return "NULL"; }
            return SqlValue(i.ToString());            
        }

        public static string SqlValue(float? i)
        {
            if (! i.HasValue) { return "NULL"; }
            return SqlValue(i.ToString());
        }

        [Obsolete]
        public static string SqlValue(rrNullableDateTime nullableValue)
        { return nullableValue.SqlValue; }

        /// <summary>
        /// Zero means no key and gives NULL; any other value goes through SqlValue(int?), so 7
        /// becomes '7' followed by a space.
        /// </summary>
        public static string SqlKeyValue(int i) 
        { 
            if (i == 0) { return "NULL"; }
            return SqlValue(i);
        }

        /// <summary>
        /// Both null and empty text count as no key.
        /// </summary>
        public static string SqlKeyValue(string s) 
        { 
            if (s == null) { return "NULL"; }
            if (s == string.Empty) { return "NULL"; }
            return SqlValue(s);
        }

        #endregion

        #region Read a Value into a Standard System Type as Nullable

        public static DateTime? ReadNullDate(rrDbDataReader reader, string name)
        { int o = reader.GetOrdinal(name); return ReadNullDate(reader, o); }

        /// <summary>
        /// Only the IsDBNull check is guarded: a failure there is written to the console and gives
        /// null, while an exception from GetDateTime reaches the caller.
        /// </summary>
        public static DateTime? ReadNullDate(rrDbDataReader reader, int i) 
        { 
            try 
            { 
                if (reader.IsDBNull(i)) { return null; } 
            } 
            catch (Exception) 
            { Console.WriteLine("error checking if DateValue is NULL"); return null; }
            return reader.GetDateTime(i);
        }

        /// <summary>
        /// Unlike ReadNullDate, these readers catch nothing, so any reader exception reaches the
        /// caller.
        /// </summary>
        public static short? ReadNullShort(rrDbDataReader reader, int i) { if (reader.IsDBNull(i)) { return null; } return reader.GetInt16(i); }
        public static int? ReadNullInt(rrDbDataReader reader, int i) { if (reader.IsDBNull(i)) { return null; } return reader.GetInt32(i); }
        public static long? ReadNullLong(rrDbDataReader reader, int i) { if (reader.IsDBNull(i)) { return null; } return reader.GetInt64(i); }

        public static double? ReadNullDouble(rrDbDataReader reader, int i) { if (reader.IsDBNull(i)) { return null; } return reader.GetDouble(i); }
        public static decimal? ReadNullDecimal(rrDbDataReader reader, int i) { if (reader.IsDBNull(i)) { return null; } return reader.GetDecimal(i); }
        public static float? ReadNullFloat(rrDbDataReader reader, int i) { if (reader.IsDBNull(i)) { return null; } return reader.GetFloat(i); }

        /// <summary>
        /// Each cast below unboxes, so the boxed value must be exactly the target type; for example
        /// a boxed int passed to ReadNullLong throws InvalidCastException.
        /// </summary>
        public static DateTime? ReadNullDate(object obj)
        { if (obj == null || obj == DBNull.Value) { return null; } else { return (DateTime)obj; } }

        public static short? ReadNullShort(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return (short)obj;
            }
        }

        public static int? ReadNullInt(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return (int)obj;
            }
        }

        public static long? ReadNullLong(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return (long)obj;
            }
        }

        public static ulong? ReadNullULong(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return (ulong)obj;
            }
        }

        public static double? ReadNullDouble(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return (double)obj;
            }
        }

        public static decimal? ReadNullDecimal(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return (decimal)obj;
            }
        }

        public static float? ReadNullFloat(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return null;
            }
            else
            {
                return (float)obj;
            }
        }
        #endregion// Read a Value into a Standard System Type as Nullable

    }// SqlFunc
}
