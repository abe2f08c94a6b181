/*
 * Process-wide static lookup tables for configuration and report metadata, each exposed live
 * through a property so callers fill and read them directly. The field access table starts with a
 * wildcard entry, and ClearCache empties every table and puts that entry back, so it survives
 * every reset.
 */
using System.Collections;
using VelvoVex.DataCache;

namespace VelvoVex
{
	/// <summary>
	/// Summary description for rrCache.
	/// </summary>
	public class rrCache
	{
		private static Hashtable htFieldAccess = CreateFieldAccessCache();
		// defaults to "no restrictions"
		// key "[tablename].[fieldname]"
        private static Hashtable htTableSetup = new Hashtable();
		// key "[tables_id]"
		private static Hashtable htFieldSetup = new Hashtable();
		// key "[tableid].[name]"
		private static Hashtable htFieldGroup = new Hashtable();
		// key "[tablename].[fieldname]"
		private static Hashtable htReportArea = new Hashtable();
		// key "[targetname].[targettable]"
		private static CacheReportType htReportType = new CacheReportType();
		// key "[reporttype_id"
		private static Hashtable htReportLayout = new Hashtable();
		// key "[reportid].[type]
		private static Hashtable htReportFilter = new Hashtable();


		public rrCache()
		{
		}


		public static void ClearCache()
		{
			htFieldAccess.Clear();
			// Refills the existing table instead of replacing the field, so references already
			// taken from FieldAccess stay valid after a reset.
			foreach (DictionaryEntry de in CreateFieldAccessCache())
				htFieldAccess.Add(de.Key, de.Value);
			htTableSetup.Clear();
			htFieldSetup.Clear();
			htFieldGroup.Clear();
			htReportArea.Clear();
			htReportLayout.Clear();
			htReportFilter.Clear();
			htReportType.Clear();
		}

		public static Hashtable FieldAccess
		{
			get 
			{
				return htFieldAccess;
			}
		}
		public static Hashtable TableSetup
		{
			get 
			{
				return htTableSetup;
			}
		}
		public static Hashtable FieldSetup
		{
			get 
			{
				return htFieldSetup;
			}
		}
		public static Hashtable FieldGroup
		{
			get 
			{
				return htFieldGroup;
			}
		}
		public static Hashtable ReportArea
		{
			get 
			{
				return htReportArea;
			}
		}
		public static CacheReportType ReportType
		{
			get 
			{
				return htReportType;
			}
		}
		public static Hashtable ReportLayout
		{
			get 
			{
				return htReportLayout;
			}
		}
		public static Hashtable ReportFilter
		{
			get 
			{
				return htReportFilter;
			}
		}

		private static Hashtable CreateFieldAccessCache()
		{
			Hashtable htValue = new Hashtable();

			// default
			FieldAccess fa = new FieldAccess();
			// Stored under the key "*.*", built the same way as other keys in this table: table
			// name, a dot, field name.
			fa.tablename = "*";
			fa.fieldname = "*";
			fa.mode = "W";
			string skey = fa.tablename + "." + fa.fieldname;
			htValue.Add(skey,fa);

			return htValue;
		}
	}
}
