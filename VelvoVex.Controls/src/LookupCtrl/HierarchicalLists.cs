/*
 * Builds an indented, three-column DataTable for a hierarchical lookup. It generates a SELECT from
 * the lookup's column settings and value conditions, ordered by the left column, and queries it
 * through the stored SQL connection. Each row's display code is prefixed with one three-space step
 * per depth level, plus a dash. The depth comes from a per-call list of key-to-depth entries that
 * is filled while rows are read, so a parent must come before its children in the ordered results.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using VelvoVex.SQL;

namespace VelvoVex.Controls.LookupCtrl
{
	public class HierarchicalLists 
	{
		SQL.SqlConnection sqlCon;
		/// <summary>
		/// Entries of key and depth plus one, rebuilt on every GetDataTable call and searched by
		/// GetBranch.
		/// </summary>
		ArrayList HirlistIndex;		

		public HierarchicalLists(SQL.SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
		}

		public DataTable GetDataTable(VelvoVex.SQL.Data.rrLookup lookup)
		{
			DataTable HirDT;
			DataRow NewHirRow;;

			string LookupRef = lookup.LookupName ;
			string displaytext = lookup.DisplayText ;
			string sqlstr = string.Empty;
			
			string displaycode = lookup.DisplayCode ;
			
			string bodysep = "   ";

			string HirCode;

			// Reset here so depths from a previous call never leak into this one.
			HirlistIndex = new ArrayList();

			sqlstr += "SELECT " + lookup.ValueCode + ", " + displaycode + ", ";
			if (displaytext != string.Empty) sqlstr += displaytext + ", ";
			else displaytext = "displaytext";

			// Avoids selecting the same column twice when the value column is also the primary
			// key.
			if (lookup.ValueCode != lookup.H_PrimaryKey) sqlstr += lookup.H_PrimaryKey + ", ";
			sqlstr += lookup.H_Left + ", " +  lookup.H_Right + ", " +  lookup.H_Parent + " FROM " + LookupRef;

			bool FirstTime = true;

			foreach( VelvoVex.SQL.Data.rrLookupCondition cond in lookup.Conditions)
			{
				{
					if (FirstTime) 
					{
						sqlstr += " WHERE ";
						FirstTime = false;
					}
					else
					{						
						sqlstr += " AND ";
					}

					// Only value conditions are supported: single quotes are doubled so the value
					// stays inside its quoted literal, and any other type aborts before a query
					// runs.
					if (cond.Type == "V") 
					{
						string condValue = Convert.ToString(cond.Condition);
						if (condValue != null) condValue = condValue.Replace("'", "''");
						sqlstr += cond.LookupField + " = '" + condValue + "'";
					}
					else 
					{
						throw new Exception("HierarchicalLists for lookups not yet capable of implementing Field Lookup conditions");
					}
				}
			}
			
			// Ordering by the left value is what lets each parent's depth entry exist before its
			// children are reached.
			sqlstr += " ORDER BY " + lookup.H_Left; 

			DataTable HirSqlDT = sqlCon.QueryAsDataTable(sqlstr);
			
			HirDT = new DataTable("HierarchicalList");
			HirDT.Columns.Add(lookup.ValueCode);
			HirDT.Columns.Add(lookup.DisplayCode);
			// When no display text column is set, this column is named "displaytext" and filled
			// with empty strings.
			HirDT.Columns.Add(displaytext);

			foreach(DataRow HirSqlRow in HirSqlDT.Rows)
			{
				NewHirRow = HirDT.NewRow();
				NewHirRow[lookup.ValueCode] = HirSqlRow[lookup.ValueCode];
				if (lookup.DisplayText != string.Empty) 
				{
					NewHirRow[displaytext] = HirSqlRow[lookup.DisplayText];
				}
				else
				{
					NewHirRow[displaytext] = string.Empty;
				}

				string NewHirCode = string.Empty;				
				HirCode = HirSqlRow[lookup.H_Parent].ToString();
				// Uses the row's parent key as the depth key, so a row gets depth 0 unless its
				// parent appeared earlier.
				int NoBranches = GetBranch(HirCode);
				// Example: a root gets depth 0 and stays unindented; its child gets 1 and reads "
				// - Child"; a grandchild gets 2 and reads "      - Grandchild".
				if (NoBranches > 0) 
				{
					for (int i=0; i < NoBranches ; i++)
					{
						NewHirCode += bodysep;
					}
					NewHirCode += "- ";
				}
				NewHirCode += HirSqlRow[lookup.DisplayCode].ToString();

				NewHirRow[lookup.DisplayCode] = NewHirCode;

				HirDT.Rows.Add(NewHirRow);

				HierarchicalListIndex HListIndex = new HierarchicalListIndex();
				HListIndex.Code = HirSqlRow[lookup.H_PrimaryKey].ToString();
				// Stored as depth plus one so rows whose parent is this key are indented one level
				// deeper.
				HListIndex.Branch = NoBranches + 1;
				HirlistIndex.Add(HListIndex);
	
			}
			return HirDT;
	
		}

		/// <summary>
		/// Linear search that returns the first entry with a matching key, or 0 when none matches,
		/// such as for a root or an orphan.
		/// </summary>
		private int GetBranch(string Code)
		{
			foreach (HierarchicalListIndex HIndex in HirlistIndex)
			{
				if (HIndex.Code == Code) return HIndex.Branch;  
			}
			return 0;
		}
	}
}
