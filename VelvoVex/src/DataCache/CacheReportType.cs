/*
 * Looks up rrReportType objects by type code and returns null when a code has no entry, so callers
 * need no cast or key check.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using VelvoVex.SQL.Reporter;


namespace VelvoVex.DataCache
{
	/// <summary>
	/// Summary description for CacheReportType.
	/// </summary>
	public class CacheReportType : Hashtable
	{
		public CacheReportType()
		{
		}

		public override void Add(Object key, Object value)
		{
			base.Add(key, value);
		}

		public rrReportType GetReportType(long TypeCode)
		{
            // Keys are boxed values, so a code stored as an int does not match this long lookup.
            if (ContainsKey(TypeCode))
            {
				return (rrReportType)this[TypeCode];
			}

			return null;
		}
	}
}
