using VelvoVex.DataCache;
using VelvoVex.SQL.Data;

namespace VelvoVex.DataCache
{
  /// <summary>
  /// The access mode of a field in a table.
  /// </summary>
  public struct FieldAccess
  {
    /// <summary>
    /// The name of the table.
    /// </summary>
    public string tablename;
    
    /// <summary>
    /// The field name.
    /// </summary>
    public string fieldname;
    
    /// <summary>
    /// Mode of access.
    /// </summary>
    public string mode;
  }

}
