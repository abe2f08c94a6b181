/*
 * Holds column and table metadata for a SQL data layer, and the column struct turns application
 * values into SQL literal text according to the column's declared application type and key role.
 * SqlValue(object) dispatches on the runtime type to a typed overload, and the string overload
 * applies truncation and null rules before quoting. The same column details drive WinForms
 * DataGrid column styles: width, header, alignment and the mapping name taken from ColumnName.
 * Table details carry a layout collection searched by field name, and EnumConvertor maps stored
 * strings back to RRColumnTypes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using VelvoVex.DataCache;

namespace VelvoVex.SQL.Data
{
  #region rrColumndDetails
  /// <summary>
  /// Per-column settings; the key and truncation properties below all read RRColumnType, so one
  /// column is PK, FK or FirstCharOnly, never several at once.
  /// </summary>
  public struct RRColumnDetails
  {
    public string DbName;
    public string DbDataType;
    public System.Type AppDataType;
    public string FriendlyName;
    public string DefaultControl;
    public object DefaultValue;
    public bool AllowNull;
    public RRColumnTypes RRColumnType;
    public int DataLength;
    public int DecimalPlaces;
    public bool AllowNothing;
    public bool AutoIncrement;
    public bool Derived;
    public bool IsUnique;
    public string Label;
    public string Tooltip;
    public string HelpReference;
    public string Description;
    public string UserAccessLevel;
    public bool DetailsLoadedOk;
    public bool AlwaysHidden;
    public int ColumnWidth;
    public string sqlTableInstance;
    public string sqlFieldInstance;
    public string Lookup;
    public string InputMask;
    public rrLookup LookupDetails;
    
    public bool IsNumeric
    {
      get
      {
        // Matching is on FullName, so TimeSpan counts as numeric while Double, Single and Byte
        // fall to false and are not right-aligned in grids.
        switch (AppDataType.FullName)
        {
          case "System.Int16": return true;
          case "System.Int32": return true;
          case "System.Int64": return true;
          case "System.Decimal" : return true;
          case "System.TimeSpan": return true;
      
          default: return false;
        }
      }
    }
    
    #region SqlValueConvertersv1_1
    /// <summary>
    /// Picks the typed overload from the runtime type's short name, e.g. a boxed Int32 of 5 goes to
    /// SqlValue(Int32) and then SqlNumber("5"); any type not listed, such as Double, yields
    /// SqlConnection.DbNull.
    /// </summary>
    public string SqlValue(object val)
    {
      // Convert the object to the correct variables for us
      switch(val.GetType().Name) 
      {
        case "String": return SqlValue((string) val);
        case "DateTime": return SqlValue((DateTime) val);
        case "Int16" : return SqlValue((Int16) val);
        case "Int32" : return SqlValue((Int32) val);
        case "Int64" : return SqlValue((Int64) val);
        case "Decimal" : return SqlValue((Decimal) val);
        case "DBNull" : return SqlValue((DBNull) val);
        case "Boolean" : return SqlValue((Boolean) val);

        default: return SqlConnection.DbNull;

      }
    }
  
  
    public string SqlValue(string val)
    {
      // Chop down to fit when required - i.e. t/m/f
      if (val != string.Empty && FirstCharOnly ) 
      {
        val = val.Substring(0, 1);
      }
      
      // Assume a default value of DbNULL if FK and no value given. Otherwise FK will fail on insert/update.
      if (FK && val == string.Empty)
      {
        return SqlConnection.DbNull;
      }
      
      if (AllowNull && val == string.Empty)
      {
        return SqlConnection.DbNull;
      }
      
      switch(AppDataType.FullName)
      {
        case "System.String":
          // An empty string on a column that disallows null reaches here and is written as a
          // quoted empty literal, not as null.
          return "'" + SqlFunc.Escape(val) + "'";
        case "System.DateTime":
          if (val == string.Empty)
          {
            return SqlConnection.DbNull;
          }
          else
          {
            return "'" + SqlFunc.Escape(val) + "'";
          }
        case "System.Boolean":
          // The comparison is exact against Boolean.TrueString ("True"), so "true", "1" or "t" all
          // produce DbFalse.
          if (val == System.Boolean.TrueString)
          {
            return SqlConnection.DbTrue;
          }
          else
          {
            return SqlConnection.DbFalse;
          }
        case "System.Int16":
          return SqlNumber(val);
        case "System.Int32":
          return SqlNumber(val);
        case "System.Int64":
          return SqlNumber(val);
        case "System.Decimal":
          return SqlNumber(val);
        // The text is returned unquoted and unescaped.
        case "System.Object":
          // This is a very, very special case. When managing dgv's that have functinos, they will return objects from
          // rror.Get("l.locdesc") for instance, which is referencing a function in a SQL query. In this case,
          // we need to pass-thru the value exactly as it is.
          return val;        
          
        default:
          // Reached for any AppDataType not listed above, including TimeSpan, even though
          // IsNumeric treats TimeSpan as numeric.
          throw (new System.Exception("rrColumn could not resolve SQL value as the data and column type did not meet the criteria. Column : " + FriendlyName + ", type :" + AppDataType.FullName.ToString()));
      }
    }
    
    /// <summary>
    /// Empty input becomes the literal '0'; otherwise commas become dots before escaping, e.g.
    /// "12,5" goes out as '12.5', so values formatted with a comma decimal separator still reach
    /// SQL with a dot.
    /// </summary>
    private string SqlNumber(string val)
    {
      if (val == string.Empty)
      {
        return "'0'";
      }
      else
      {
        return "'" + SqlFunc.Escape(val.Replace(",", ".")) + "'";
      }
    }
    
    public string SqlValue(DateTime val)
    {
      // Convert time to invariant culture iso format so no localisation issues arise!
      string sVal = val.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
      return "'"  + sVal + "'";

    }
    public string SqlValue(Int16 val)
    {
      return SqlNumber(val.ToString());
    }
    public string SqlValue(Int32 val)
    {
      return SqlNumber(val.ToString());
    }
    public string SqlValue(Int64 val)
    {
      return SqlNumber(val.ToString());
    }
    public string SqlValue(Decimal val)
    {
      // Make sure decimcal places convert correctly, as we are using a culture reliant variable
      // type here!!
      return SqlNumber(val.ToString());
    }
    
    public string SqlValue(DBNull val)
    {
      return SqlConnection.DbNull;
    }
    
    public string SqlValue(bool val)
    {
      if (val)
      {
        return SqlConnection.DbTrue;
      }
      else
      {
        return SqlConnection.DbFalse;
      }
    }
    
    #endregion
    
    
    
    public bool FirstCharOnly
    {
      get
      {
        if (RRColumnType == RRColumnTypes.FirstCharOnly)
        {
          return true;
        }
        else 
        {
          return false;
        }
      }
    }
    
    public bool PK
    {
      get 
      {
        if (RRColumnType == RRColumnTypes.PK)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }
    
    public bool FK
    {
      get 
      {
        if (RRColumnType == RRColumnTypes.FK)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }
    
    /// <summary>
    /// Mutates the passed style and returns that same instance, so callers can chain it or ignore
    /// the return value.
    /// </summary>
    public DataGridColumnStyle GetDatagridColumnStyle(DataGridColumnStyle dgcs)
    {
            dgcs.HeaderText = Label;
      dgcs.NullText = string.Empty;
      dgcs.MappingName = ColumnName;
      
      // Hidden ?
      if (!AlwaysHidden && UserAccessLevel != "H")
      {
        dgcs.Width = ColumnWidth;
      }
      else
      {
        dgcs.Width = 0;
      }
      
      // Blanked out headertext for hidden cols so you cant get flake hotspot in middle of closed grid.
      if (dgcs.Width == 0)
      {
        dgcs.HeaderText = string.Empty;
    }
      
      // Centre date columns, right-align all other numeric columns.
      if (AppDataType.FullName == "System.DateTime")
      {
        dgcs.Alignment = HorizontalAlignment.Center;
      }
      else if (IsNumeric && ! PK && ! FK && ! IsLookup ) 
      {
        dgcs.Alignment = HorizontalAlignment.Right;
      }
      
      return dgcs;
    }
  
    public string ColumnName
    {
      get
      {
        // An instance field name from the query takes precedence over DbName, so grid mapping
        // follows the name the SQL result actually uses.
        if (sqlFieldInstance != null && sqlFieldInstance != string.Empty)
        {
          return sqlFieldInstance;
        }
        else
        {
          return DbName;
        }
      }
    }
    
    public bool IsLookup
    {
      get
      {
        // If there is no lookup id on the details, then return false.
        if (Lookup == string.Empty)
          return false;
            
        if (Lookup == System.DBNull.Value.ToString())
          return false;
          
        if (Lookup == null)
          return false;

      
        return true;
      }
    }

    }
    #endregion

    #region rrTableDetails
    /// <summary>
    /// Plain holder of a table's settings; Layout stays null until a caller assigns a collection.
    /// </summary>
    public class RRTableDetails
    {
        public string Name;
        public string DbName;
        public string FriendlyName;
        public string Label;
        public bool LocksOn;
        public bool System;
        public bool AllowDelete;
        public string Description;
        public string DefaultOrder;
        public rrTableLayoutCollection Layout;

  }
  #endregion

  #region rrTableLayout

  public class rrTableLayout
  {
    public string TableName;
    public string FieldName;
    public string ProfileName;
    public int Sequence;
    public int Width;
  }

  public class rrTableLayoutCollection:CollectionBase
  {
    public rrTableLayoutCollection()
    {
    }

    public void Add(rrTableLayout layout)
    {
      List.Add(layout);
    }

    public void Add(string TableName, string FieldName, string ProfileName, int Sequence, int Width)
    {
      rrTableLayout r = new rrTableLayout();

      r.TableName = TableName;
      r.FieldName = FieldName;
      r.ProfileName = ProfileName;
      r.Sequence = Sequence;
      r.Width = Width;

      List.Add(r);
    }


    public rrTableLayout this[string field]
    {
      get
      {
        return GetLayout(field);
      }
    }



    /// <summary>
    /// Linear scan in insertion order with an exact, case-sensitive match on FieldName; the first
    /// match wins when a field appears under several profiles, and null means no layout.
    /// </summary>
    public rrTableLayout GetLayout(string field)
    {
      foreach (rrTableLayout l in this)
      {
        if (l.FieldName == field)
        {
          return l;
        }
      }
      return null;
    }


  }

  #endregion

  #region DataAccessType

  public enum DataAccessType
  {
    None,
    Read,
    Update,
    Write,
    // the modes of the rrDataManager tables, links and columns (006)
    Select,
    Insert,
    View,
    Add,
    Editing,
    Locked,
    ReadOnly,
    ReadWrite,
    WriteDataAdd,
    WriteDataAppend
  }
  #endregion
  
  
  #region rrEnums
  public class EnumConvertor
  {
    /// <summary>
    /// Matches the exact enum member name, case-sensitively, e.g. "FK" gives FK but "fk" or an
    /// unknown string falls through to None.
    /// </summary>
    public static RRColumnTypes GetRRColumnTypeFromString(string sRRColumType)
    {
      if (RRColumnTypes.FirstCharOnly.ToString() == sRRColumType)
      {
        return RRColumnTypes.FirstCharOnly;
      }
      else if (RRColumnTypes.FK.ToString() == sRRColumType)
      {
        return RRColumnTypes.FK;
      }
      else if (RRColumnTypes.None.ToString() == sRRColumType)
      {
        return RRColumnTypes.None;
      }
      else if (RRColumnTypes.PK.ToString() == sRRColumType)
      {
        return RRColumnTypes.PK;
      }
      else 
      {
        return RRColumnTypes.None;
      }
    }  
    
  }
  
  
  

  
  /// <summary>
  /// Values are 0, 1, 2 and 4, but callers compare with equality, so each column holds a single
  /// type.
  /// </summary>
  public enum RRColumnTypes
  {
    None = 0,
    PK = 1,
    FK = 2,
    FirstCharOnly = 4
  }
  #endregion

}
