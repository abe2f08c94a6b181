/*
 * Decides whether a value satisfies one configured rule, and ConditionalFormatCollection holds a
 * list of such rules. ApplyFormat handles Equals by comparing string forms. For other conditions
 * it converts both the rule's Value and the tested value according to ValueType, then passes them
 * to a CompareValues overload that applies Condition. The colours default to the system text and
 * window colours; they are only stored here and play no part in the test. Any exception during the
 * test is logged and yields false.
 */
using System;
using System.Drawing;
using System.Collections;

namespace VelvoVex.Controls.Format
{
	/// <summary>
	/// Summary description for ConditionalFormat.
	/// </summary>
	public class ConditionalFormat
	{
		//Instance Variables
		private Conditions condition;
		private Color fore_colour = System.Drawing.SystemColors.ControlText; //Default Colours
		private Color back_colour = System.Drawing.SystemColors.Window; //Default Colours
		private object val;
		private System.Type val_type;

		//Constructors
		public ConditionalFormat()
		{
		}

		//Accessors & Mutators

		public Conditions Condition
		{
			get{return condition;}
			set{this.condition = value;}
		}
		
		public Color ForeColour
		{
			get{return fore_colour;}
			set{fore_colour = value;}
		}
		
		public Color BackColour
		{
			get{return back_colour;}
			set{back_colour = value;}
		}

		public object Value
		{
			get{return val;}
			set{val = value;}
		}

		public System.Type ValueType
		{
			get{return val_type;}
			set{val_type = value;}
		}
		
		//Instance Functions
		public bool ApplyFormat(object CompareValue)
		{
            try
            {
                // Equals needs no ValueType: Value 5 and CompareValue "5" both become "5", so the
                // result is true. A null Value or CompareValue throws here and ends in the catch,
                // which returns false.
                if (Condition == Conditions.Equals)//just compare the values
                {
                    if (CompareValue.ToString() == Value.ToString())
                        return true;
                    else
                        return false;
                }

                //Check for null
                if (CompareValue == System.DBNull.Value)
                    return false;

                // All three integer types widen to long, so one overload covers them. Any other
                // type, such as Double or DateTime, returns false. A null ValueType throws and is
                // caught.
                switch (ValueType.FullName)
                {
                    case "System.Int16":
                        return CompareValues(Convert.ToInt64(Value), Convert.ToInt64(CompareValue));
                    case "System.Int32":
                        return CompareValues(Convert.ToInt64(Value), Convert.ToInt64(CompareValue));
                    case "System.Int64":
                        return CompareValues(Convert.ToInt64(Value), Convert.ToInt64(CompareValue));
                    case "System.Decimal":
                        return CompareValues(Convert.ToDecimal(Value), Convert.ToDecimal(CompareValue));
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                ClientSettings.Log.LogEvent("ERROR processing Conditional Formating");
                ClientSettings.Log.LogEvent(CommonFunctions.ExceptionToString(ex));
            }

            return false;
		}

		private bool CompareValues(long v, long CompareValue)
		{
			// The tested value is on the left. With GreaterThan, Value 10 and CompareValue 15, the
			// check is 15 > 10, which gives true. Conditions not listed here fall through to
			// false.
			switch (Condition)
			{
				case Conditions.GreaterThan :
					if (CompareValue > v) return true;
					break;
				case Conditions.GreaterThanOrEqualTo :
					if (CompareValue >= v) return true;
					break;
				case Conditions.LessThan :
					if (CompareValue < v) return true;
					break;
				case Conditions.LessThanOrEqualTo :
					if (CompareValue <= v) return true;
					break;
			}
			return false;
		}

		/// <summary>
		/// Follows the same rules as the long overload, but keeps decimal precision.
		/// </summary>
		private bool CompareValues(decimal v, decimal CompareValue)
		{
			switch (Condition)
			{
				case Conditions.GreaterThan :
					if (CompareValue > v) return true;
					break;
				case Conditions.GreaterThanOrEqualTo :
					if (CompareValue >= v) return true;
					break;
				case Conditions.LessThan :
					if (CompareValue < v) return true;
					break;
				case Conditions.LessThanOrEqualTo :
					if (CompareValue <= v) return true;
					break;
			}
			return false;
		}
	}

	/// <summary>
	/// Rules are kept in insertion order and read back by index; the indexer casts each entry to
	/// ConditionalFormat.
	/// </summary>
	public class ConditionalFormatCollection : CollectionBase
	{
		public ConditionalFormatCollection ()
		{ }

		public void Add(ConditionalFormat cf)
		{
			List.Add(cf);
		}

		public ConditionalFormat this[int index]
		{
			get{return (ConditionalFormat) List[index];}
		}
	}
}
