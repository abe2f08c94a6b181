/*
 * Presents an Npgsql data reader through the standard IDataReader interface. Each member passes
 * directly to the wrapped reader, so values, errors and end-of-data behave as Npgsql defines them.
 * Only code in the same assembly can create an instance. Three extra methods pass this wrapper to
 * SqlFunc for reads that allow null.
 */
namespace VelvoVex.SQL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Npgsql;

    public class rrDbDataReader : System.Data.IDataReader
    {
        private NpgsqlDataReader pgReader;

        /// <summary>
        /// The reader is stored as given; calling Close or Dispose on this wrapper closes or
        /// disposes it.
        /// </summary>
        internal rrDbDataReader(NpgsqlDataReader reader)
        {
            pgReader = reader;
        }

		#region IDataReader Members

		public int Depth
		{
			get { return pgReader.Depth; }
		}

		public bool IsClosed
		{
			get { return pgReader.IsClosed; }
		}

		public int RecordsAffected
		{
			get { return pgReader.RecordsAffected; }
		}

		#endregion

		#region IDataRecord Members

		public int FieldCount
		{
			get { return pgReader.FieldCount; }
		}

		/// <summary>
		/// Lookup by column name and by zero-based ordinal both return the raw object from the
		/// current row.
		/// </summary>
		public object this[string name]
		{
			get { return pgReader[name]; }
		}

		public object this[int i]
		{
			get { return pgReader[i]; }
		}

		#endregion

		#region IDataReader Members

		public bool HasRows
		{
			get { return pgReader.HasRows; }
		}

		public void Close()
		{
			pgReader.Close();
		}
		public void Dispose()
		{
			pgReader.Dispose();
		}

		public DataTable GetSchemaTable()
		{
			return pgReader.GetSchemaTable();
		}

		public bool NextResult()
		{
			return pgReader.NextResult();
		}

		/// <summary>
		/// Moves to the next row. As with any IDataReader, it must return true before the Get
		/// methods or indexers are used.
		/// </summary>
		public bool Read()
		{
			return pgReader.Read();
		}

		public bool GetBoolean(int i)
		{
			return pgReader.GetBoolean(i);
		}

		public byte GetByte(int i)
		{
			return pgReader.GetByte(i);
		}

		/// <summary>
		/// Copies up to length bytes of column i, starting at fieldOffset within the value, into
		/// buffer at bufferoffset, and returns how many were copied.
		/// </summary>
		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			return pgReader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
		}

		public char GetChar(int i)
		{
			return pgReader.GetChar(i);
		}

		public long GetChars(int i, long fieldOffset, char[] buffer, int bufferoffset, int length)
		{
			return pgReader.GetChars(i, fieldOffset, buffer, bufferoffset, length);
		}

		public IDataReader GetData(int i)
		{
			return pgReader.GetData(i);
		}

		public string GetDataTypeName(int i)
		{
			return pgReader.GetDataTypeName(i);
		}

		public DateTime GetDateTime(int i)
		{
			return pgReader.GetDateTime(i);
		}

		public decimal GetDecimal(int i)
		{
			return pgReader.GetDecimal(i);
		}

		public double GetDouble(int i)
		{
			return pgReader.GetDouble(i);
		}

		public Type GetFieldType(int i)
		{
			return pgReader.GetFieldType(i);
		}

		public float GetFloat(int i)
		{
			return pgReader.GetFloat(i);
		}

		public Guid GetGuid(int i)
		{
			return pgReader.GetGuid(i);
		}

		public short GetInt16(int i)
		{
			return pgReader.GetInt16(i);
		}

		public int GetInt32(int i)
		{
			return pgReader.GetInt32(i);
		}

		public long GetInt64(int i)
		{
			return pgReader.GetInt64(i);
		}

		public string GetName(int i)
		{
			return pgReader.GetName(i);
		}

		public int GetOrdinal(string name)
		{
			return pgReader.GetOrdinal(name);
		}

		public string GetString(int i)
		{
			return pgReader.GetString(i);
		}

		public object GetValue(int i)
		{
			return pgReader.GetValue(i);
		}

		/// <summary>
		/// Fills the given array with the current row's values and returns how many were copied.
		/// </summary>
		public int GetValues(object[] values)
		{
			return pgReader.GetValues(values);
		}

		public bool IsDBNull(int i)
		{
			return pgReader.IsDBNull(i);
		}

		#endregion

		// SqlFunc's null-tolerant reads, in the form 019's AnalogueImage calls them
		public int? ReadNullInt(int i) { return SqlFunc.ReadNullInt(this, i); }
		/// <summary>
		/// Like ReadNullInt, these pass this wrapper rather than the inner Npgsql reader to
		/// SqlFunc.
		/// </summary>
		public DateTime? ReadNullDate(int i) { return SqlFunc.ReadNullDate(this, i); }
		public decimal? ReadNullDecimal(int i) { return SqlFunc.ReadNullDecimal(this, i); }

    }
}
