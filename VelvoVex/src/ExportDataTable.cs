using System.Data;
using System.IO;
using System.Text;

namespace VelvoVex
{
	/// <summary>
	/// Writes a DataTable to a file as comma-separated text: a header of the column names, then a
	/// line per row; a value holding a comma, quote or line break is quoted.
	/// </summary>
	public class ExportDataTable
	{
		public void DataTableToFile(DataTable table, string fileName)
		{
			using (StreamWriter w = new StreamWriter(fileName, false, Encoding.UTF8))
			{
				string[] cells = new string[table.Columns.Count];
				for (int i = 0; i < cells.Length; i++)
					cells[i] = Cell(table.Columns[i].ColumnName);
				w.WriteLine(string.Join(",", cells));
				foreach (DataRow row in table.Rows)
				{
					for (int i = 0; i < cells.Length; i++)
						cells[i] = Cell(row[i].ToString());
					w.WriteLine(string.Join(",", cells));
				}
			}
		}

		private static string Cell(string value)
		{
			if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
				return value;
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}
	}
}
