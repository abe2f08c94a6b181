/*
 * Obsolete nullable wrappers for database values: int, double, float, decimal, long, short and
 * DateTime. Each struct pairs a value with an isnull flag and keeps the value at zero (tick 0 for
 * dates) while null; it can be built from DBNull, a typed value or an object such as a data reader
 * field. SqlValue renders a literal for SQL text, or "NULL", while ToString gives an empty string
 * for null. Equality treats two nulls as equal and a null as unequal to any value, and == and !=
 * forward to Equals.
 */
using System;
using System.Windows.Forms;

namespace VelvoVex
{
	/// <summary>
	/// Summary description for rrNullableInt.
	/// </summary>
	[Obsolete]
	public struct rrNullableInt
	{
		private int iValue;
		/// <summary>
		/// A default-constructed instance of any of these structs has isnull false and value 0, so
		/// new rrNullableInt() is a real zero, not null; the Null property gives the null instance.
		/// </summary>
		private bool isnull;

		/// <summary>
		/// The DBNull argument is never read; only its type selects this constructor.
		/// </summary>
		public rrNullableInt(System.DBNull value) 
		{
			isnull = true;
			iValue = 0;
		} 

		public rrNullableInt(int Value) 
		{
			isnull = false;
			iValue = Value;
		} 

		public rrNullableInt(object Value) 
		{
			// Null, DBNull and an empty string all count as null here, which matters because
			// Convert.ToInt32 on an empty string throws.
			if ( Value == System.DBNull.Value || Value == null || Value.ToString().Equals(string.Empty) )
			{
				isnull = true;
				iValue = 0;
				return;
			}

			isnull = false;
			// Other input goes through Convert.ToInt32, so "42" gives 42, a double 2.5 rounds to
			// 2, and text that is not a number throws FormatException.
			iValue = System.Convert.ToInt32(Value);
		}

		public bool IsNull
		{
			get
			{
				return isnull;
			}
		}

		/// <summary>
		/// Reading a null instance throws, so check IsNull first; setting any value clears the null
		/// flag.
		/// </summary>
		public int Value
		{
			get 
			{
				if (isnull) 
					throw new Exception("Cannot convert NULL to an integer!");
				else
					return iValue;
			}
			set
			{
				iValue = value;
				isnull=false;
			}
		}

		public string SqlValue
		{
			get
			{
				if (IsNull) 
					return "NULL";
				else
					return iValue.ToString();
			}
		}

		public override bool Equals(object obj) 
		{
            if (obj is rrNullableInt) 
            {
                rrNullableInt r2 = (rrNullableInt)obj;

                if (IsNull && r2.IsNull) 
					return true;
				else if (!IsNull && !r2.IsNull && iValue == r2.iValue) 
					return true;
				else 
					return false;                
            }
            else
			{
                return false;
			}
		}

        /// <summary>
        /// Null instances hash like 0, which keeps equal instances on the same hash because every
        /// null holds 0.
        /// </summary>
        public override int GetHashCode() 
        {
            return iValue.GetHashCode();
        }

		public override string ToString()
		{
			if (IsNull)
				return string.Empty;
			else
				return iValue.ToString();
		}
     
		public static rrNullableInt Null 
		{
			get { return new rrNullableInt(System.DBNull.Value); }
		}
        
		public static Boolean operator==(rrNullableInt i1, rrNullableInt i2) 
		{
			return i1.Equals(i2);
		}

		public static Boolean operator!=(rrNullableInt i1, rrNullableInt i2) 
		{
			return ! i1.Equals(i2);
		}
	}

	

	/// <summary>
	/// Summary description for rrNullableDouble.
	/// </summary>
	[Obsolete]
	public struct rrNullableDouble
	{
		private double dValue;
		private bool isnull;

		public rrNullableDouble(System.DBNull value) 
		{
			isnull = true;
			dValue = 0;
		} 

		public rrNullableDouble(double value) 
		{
			isnull = false;
			dValue = value;
		} 

		public rrNullableDouble(object value) 
		{
			if (value == System.DBNull.Value) 
			{
				isnull = true;
				dValue = 0;
			}
			else
			{
				isnull = false;
				dValue = System.Convert.ToDouble(value);
			}
		}
        
	
			
	
		public bool IsNull
		{
			get
			{
				return isnull;
			}
		}




		public double Value
		{
			get 
			{
				if (isnull) 
					throw new Exception("Cannot convert NULL to an double!");
				else
					return dValue;
			}
			set
			{
				dValue = value;
				isnull=false;
			}
		}

		public string SqlValue
		{
			get
			{
				if (IsNull) 
					return "NULL";
				else
					return dValue.ToString().Replace(",",".");
			}
		}

		public override bool Equals(object obj) 
		{
            if (obj is rrNullableDouble) 
            {
                rrNullableDouble r2 = (rrNullableDouble)obj;

                if (IsNull && r2.IsNull) 
					return true;
				else if (!IsNull && !r2.IsNull && dValue == r2.dValue) 
					return true;
				else 
					return false;                
            }
            else
			{
                return false;
			}
		}

        public override int GetHashCode() 
        {
            return dValue.GetHashCode();
        }

		public override string ToString()
		{
			if (IsNull)
				return string.Empty;
			else
				return dValue.ToString();
		}
     
		public static rrNullableDouble Null 
		{
			get { return new rrNullableDouble(System.DBNull.Value); }
		}
        
		public static Boolean operator==(rrNullableDouble d1, rrNullableDouble d2) 
		{
			return d1.Equals(d2);
		}

		public static Boolean operator!=(rrNullableDouble d1, rrNullableDouble d2) 
		{
			return ! d1.Equals(d2);
		}
	}

	/// <summary>
	/// Summary description for rrNullableFloat.
	/// </summary>
	[Obsolete]
	public struct rrNullableFloat
	{
		private float fValue;
		private bool isnull;

		public rrNullableFloat(System.DBNull value) 
		{
			isnull = true;
			fValue = 0;
		} 

		public rrNullableFloat(float value) 
		{
			isnull = false;
			fValue = value;
		} 

		public rrNullableFloat(object value) 
		{
			if (value == System.DBNull.Value) 
			{
				isnull = true;
				fValue = 0;
			}
			else
			{
				isnull = false;
				// Converted through double and then narrowed, so the stored value keeps only float
				// precision.
				fValue = (float)System.Convert.ToDouble(value);
			}
		}
        
		public bool IsNull
		{
			get
			{
				return isnull;
			}
		}

		public float Value
		{
			get 
			{
				if (isnull) 
					throw new Exception("Cannot convert NULL to an float!");
				else
					return fValue;
			}
			set
			{
				fValue = value;
				isnull=false;
			}
		}

		public string SqlValue
		{
			get
			{
				if (IsNull) 
					return "NULL";
				else
					return fValue.ToString().Replace(",",".");
			}
		}

		public override bool Equals(object obj) 
		{
            if (obj is rrNullableFloat) 
            {
                rrNullableFloat r2 = (rrNullableFloat)obj;

                if (IsNull && r2.IsNull) 
					return true;
				else if (!IsNull && !r2.IsNull && fValue == r2.fValue) 
					return true;
				else 
					return false;                
            }
            else
			{
                return false;
			}
		}

        public override int GetHashCode() 
        {
            return fValue.GetHashCode();
        }

		public override string ToString()
		{
			if (IsNull)
				return string.Empty;
			else
				return fValue.ToString();
		}
     
		public static rrNullableFloat Null 
		{
			get { return new rrNullableFloat(System.DBNull.Value); }
		}

        public static Boolean operator==(rrNullableFloat f1, rrNullableFloat f2) 
		{
			return f1.Equals(f2);
		}

		public static Boolean operator!=(rrNullableFloat f1, rrNullableFloat f2) 
		{
			return ! f1.Equals(f2);
		}
	}

	/// <summary>
	/// Summary description for rrNullableDecimal.
	/// </summary>
	[Obsolete]
	public struct rrNullableDecimal
	{
		private decimal dValue;
		private bool isnull;

		public rrNullableDecimal(System.DBNull value) 
		{
			isnull = true;
			dValue = 0;
		} 

		public rrNullableDecimal(decimal value) 
		{
			isnull = false;
			dValue = value;
		} 

		public rrNullableDecimal(object value) 
		{
			if (value == System.DBNull.Value) 
			{
				isnull = true;
				dValue = 0;
			}
			else
			{
				isnull = false;
				// Convert.ToDecimal parses strings with the current culture and throws
				// OverflowException for doubles beyond the decimal range.
				dValue = System.Convert.ToDecimal(value);

			}
		}
        
		public bool IsNull
		{
			get
			{
				return isnull;
			}
		}




		public decimal Value
		{
			get 
			{
				if (isnull) 
					throw new Exception("Cannot convert NULL to an decimal!");
				else
					return dValue;
			}
			set
			{
				dValue = value;
				isnull=false;
			}
		}

		public string SqlValue
		{
			get
			{
				if (IsNull) 
					return "NULL";
				else
					return dValue.ToString().Replace(",",".");
			}
		}

		public override bool Equals(object obj) 
		{
            if (obj is rrNullableDecimal) 
            {
                rrNullableDecimal r2 = (rrNullableDecimal)obj;

                if (IsNull && r2.IsNull) 
					return true;
				else if (!IsNull && !r2.IsNull && dValue == r2.dValue) 
					return true;
				else 
					return false;                
            }
            else
			{
                return false;
			}
		}

        public override int GetHashCode() 
        {
            return dValue.GetHashCode();
        }

		public override string ToString()
		{
			if (IsNull)
				return string.Empty;
			else
				return dValue.ToString();
		}
     
		public static rrNullableDecimal Null 
		{
			get { return new rrNullableDecimal(System.DBNull.Value); }
		}
		
		public static Boolean operator==(rrNullableDecimal d1, rrNullableDecimal d2) 
		{
			return d1.Equals(d2);
		}

		public static Boolean operator!=(rrNullableDecimal d1, rrNullableDecimal d2) 
		{
			return ! d1.Equals(d2);
		}
	}

	/// <summary>
	/// Summary description for rrNullableLong.
	/// </summary>
	[Obsolete]
	public struct rrNullableLong
	{
		private long iValue;
		private bool isnull;

		public rrNullableLong(System.DBNull value) 
		{
			isnull = true;
			iValue = 0;
		} 

		public rrNullableLong(long value) 
		{
			isnull = false;
			iValue = value;
		} 

		public rrNullableLong(object value) 
		{
			if (value == System.DBNull.Value) 
			{
				isnull = true;
				iValue = 0;
			}
			else
			{
				isnull = false;
				iValue = System.Convert.ToInt64(value);		
			}
		}
        
		public bool IsNull
		{
			get
			{
				return isnull;
			}
		}

		/// <summary>
		/// No setter: a long instance changes only by replacing the whole struct.
		/// </summary>
		public long Value
		{
			get 
			{
				if (isnull) 
					throw new Exception("Cannot convert NULL to an short!");
				else
					return iValue;
			}
		}

		public string SqlValue
		{
			get
			{
				if (IsNull) 
					return "NULL";
				else
					return iValue.ToString();
			}
		}


		public override bool Equals(object obj) 
		{
            if (obj is rrNullableLong) 
            {
                rrNullableLong r2 = (rrNullableLong)obj;

                if (IsNull && r2.IsNull) 
					return true;
				else if (!IsNull && !r2.IsNull && iValue == r2.iValue) 
					return true;
				else 
					return false;                
            }
            else
			{
                return false;
			}
		}

        public override int GetHashCode() 
        {
            return iValue.GetHashCode();
        }

		public override string ToString()
		{
			if (IsNull)
				return string.Empty;
			else
				return iValue.ToString();
		}
     
		public static rrNullableLong Null 
		{
			get { return new rrNullableLong(System.DBNull.Value); }
		}
        
		public static Boolean operator==(rrNullableLong long1, rrNullableLong long2) 
		{
			return long1.Equals(long2);
		}

		public static Boolean operator!=(rrNullableLong long1, rrNullableLong long2) 
		{
			return ! long1.Equals(long2);
		}
	}

	/// <summary>
	/// Summary description for rrNullableShort.
	/// </summary>
	[Obsolete]
	public struct rrNullableShort
	{
		private short iValue;
		private bool isnull;

		public rrNullableShort(System.DBNull value) 
		{
			isnull = true;
			iValue = 0;
		} 

		public rrNullableShort(short value) 
		{
			isnull = false;
			iValue = value;
		} 

		public rrNullableShort(object value) 
		{
			if (value == System.DBNull.Value) 
			{
				isnull = true;
				iValue = 0;
			}
			else
			{
				isnull = false;
				// Convert.ToInt16 throws OverflowException outside -32768 to 32767, for example
				// for an int 40000.
				iValue = System.Convert.ToInt16(value);
			}
		}
        
		public bool IsNull
		{
			get
			{
				return isnull;
			}
		}

		/// <summary>
		/// No setter here either, so the value is fixed at construction.
		/// </summary>
		public short Value
		{
			get 
			{
				if (isnull) 
					throw new Exception("Cannot convert NULL to an short!");
				else
					return iValue;
			}
		}

		public string SqlValue
		{
			get
			{
				if (IsNull) 
					return "NULL";
				else
					return iValue.ToString();
			}
		}

		public override bool Equals(object obj) 
		{
            if (obj is rrNullableShort) 
            {
                rrNullableShort r2 = (rrNullableShort)obj;

                if (IsNull && r2.IsNull) 
					return true;
				else if (!IsNull && !r2.IsNull && iValue == r2.iValue) 
					return true;
				else 
					return false;                
            }
            else
			{
                return false;
			}
		}

        public override int GetHashCode() 
        {
            return iValue.GetHashCode();
        }

		public override string ToString()
		{
			if (IsNull)
				return string.Empty;
			else
				return iValue.ToString();
		}
     
		public static rrNullableShort Null 
		{
			get { return new rrNullableShort(System.DBNull.Value); }
		}
        
		public static Boolean operator==(rrNullableShort short1, rrNullableShort short2) 
		{
			return short1.Equals(short2);
		}

		public static Boolean operator!=(rrNullableShort short1, rrNullableShort short2) 
		{
			return ! short1.Equals(short2);
		}
	}


	/// <summary>
	/// Summary description for rrNullableDateTime.
	/// </summary>
	[Obsolete]
	public struct rrNullableDateTime
	{
		private DateTime dtValue;
		private bool isnull;

		public rrNullableDateTime(System.DBNull value) 
		{
			isnull = true;
			// Null dates hold tick 0, which equals DateTime.MinValue.
			dtValue = new DateTime(0);
		} 

		public rrNullableDateTime(System.DateTime value) 
		{
			isnull = false;
			dtValue = value;
		} 

		/// <summary>
		/// Treats the value as local time; the two-argument form converts a UTC value.
		/// </summary>
		public rrNullableDateTime(object value) : this(value, false)
		{
		}

		public rrNullableDateTime(object value, bool utc) 
		{
			if (value == System.DBNull.Value) 
			{
				isnull = true;
				dtValue = new DateTime(0);
			}
			else
			{
				try 
				{
					isnull = false;
					dtValue = System.Convert.ToDateTime(value);
				}
				catch
				{
					// A value Convert.ToDateTime cannot read gives a null instance instead of an
					// exception, unlike the String constructor.
					isnull = true;
					dtValue = new DateTime(0);
					return;
				}
			}
			// Runs only after a successful conversion; ToLocalTime treats an unspecified kind as
			// UTC and shifts it to local time.
			if (utc) dtValue = dtValue.ToLocalTime();
		}

		public rrNullableDateTime(String value) 
		{
			// Only the empty string is null here: a null reference fails this test and
			// Convert.ToDateTime gives DateTime.MinValue as a non-null value, while unreadable
			// text throws.
			if (value == string.Empty) 
			{
				isnull = true;
				dtValue = new DateTime(0);
			}
			else
			{
				isnull = false;
				dtValue = System.Convert.ToDateTime(value);
			}
		}
        
		public bool IsNull
		{
			get
			{
				return isnull;
			}
		}




		public DateTime Value
		{
			get 
			{
				if (isnull) 
					throw new Exception("Cannot convert NULL to DateTime!");
				else
					return dtValue;
			}
			set
			{
				dtValue = value;
				isnull=false;
			}
		}

		public string SqlValue
		{
			get
			{
				if (IsNull) 
					return "NULL";
				else
					return "'" + CommonFunctions.DateTimeToString(dtValue) + "'";
			}
		}

		public string SqlValueUTC
		{
			get
			{
				if (IsNull) 
					return "NULL";
				else
					return "'" + CommonFunctions.DateTimeToString(dtValue.ToUniversalTime()) + "'";
			}
		}

		public override bool Equals(object obj) 
		{
            if (obj is rrNullableDateTime) 
            {
                rrNullableDateTime r2 = (rrNullableDateTime)obj;

                if (IsNull && r2.IsNull) 
					return true;
				else if (!IsNull && !r2.IsNull && dtValue == r2.dtValue) 
					return true;
				else 
					return false;                
            }
            else
			{
                return false;
			}
		}

        public override int GetHashCode() 
        {
            return dtValue.GetHashCode();
        }

		public override string ToString()
		{
			if (IsNull)
				return string.Empty;
			else
				return dtValue.ToString();
		}
     
		public static rrNullableDateTime Null 
		{
			get { return new rrNullableDateTime(System.DBNull.Value); }
		}

		public static Boolean operator==(rrNullableDateTime d1, rrNullableDateTime d2) 
		{
			return d1.Equals(d2);
		}

		public static Boolean operator!=(rrNullableDateTime d1, rrNullableDateTime d2) 
		{
			return ! d1.Equals(d2);
		}
	}
}
