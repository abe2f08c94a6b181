/*
 * Holds rrDbFilter items and keeps a text signature built from each added filter's table, field
 * and value, so two collections compare equal when they received the same filters in the same
 * order. The other Add overloads build an equality filter and then call Add(rrDbFilter), which
 * updates both list and signature.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using VelvoVex.SQL;

namespace VelvoVex.Data
{
	/// <summary>
	/// Summary description for rrDbFilterCollection.
	/// </summary>
	public class rrDbFilterCollection: System.Collections.CollectionBase
	{
		private SqlConnection sqlCon;
		private string signature = string.Empty;

		public rrDbFilterCollection(SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
		}

		public string Signature
		{
			get
			{
				return this.signature;
			}
		}

		public bool Compare(rrDbFilterCollection dbfilters)
		{
			if (this.Signature == dbfilters.Signature)
			{
				return true;
			}
			return false;
		}

		public void Add(rrDbFilter rrdbF)
		{
			List.Add(rrdbF);
			// Example: table orders, field id and value 5 append "orders.id=5|".
			this.signature += rrdbF.TableName + "." + rrdbF.FieldName + "=" + rrdbF.Value + "|";
		}

		// custom ones
		public void Add(string FilterField, string FilterValue, string FilterTable)
		{
			rrDbFilter rrdbF = new rrDbFilter(sqlCon, FilterField, FilterTable);
			rrdbF.SetupEquals(FilterValue);

			this.Add(rrdbF);
		}

		public void Add(string FilterField, object FilterValue, string FilterTable)
		{
			rrDbFilter rrdbF = new rrDbFilter(sqlCon, FilterField, FilterTable);
			// ToString is called directly, so a null FilterValue throws.
			rrdbF.SetupEquals(FilterValue.ToString());

			this.Add(rrdbF);
		}

		public rrDbFilter Item(int index)
		{
			return (rrDbFilter)List[index];
		}

		public rrDbFilter GetDbFilter(string fieldname)
		{
			foreach (rrDbFilter rrdbf in this.List)
			{
				// Matches on field name alone, ignoring the table, returns the first hit and gives
				// null when none match.
				if (rrdbf.FieldName == fieldname)
				{
					return rrdbf;
				}
			}
			return null;
		}
	}
}
