/*
 * Pairs primary-key field names with their current SQL value text, which stays empty until the
 * owning field collection fills it. Lookup by name throws when the name is absent.
 */
using System;
using System.Collections;

namespace VelvoVex.Data
{
	public class rrDataObjectPrimaryKey
	{
		private string field;
		private string sqlval;


		public rrDataObjectPrimaryKey() {}


		public string Field
		{
			get { return field; }
			set { field = value; }
		}

		public string SqlValue
		{
			get { return sqlval; }
			set { sqlval = value; }
		}
	}


	public class rrDataObjectPrimaryKeyCollection : System.Collections.CollectionBase
	{
		public rrDataObjectPrimaryKeyCollection() { }

		public void Add(string field)
		{
			rrDataObjectPrimaryKey rrdoField = new rrDataObjectPrimaryKey();
			rrdoField.Field = field;
			rrdoField.SqlValue = string.Empty;

			this.List.Add(rrdoField);
		}

		public rrDataObjectPrimaryKey this[string dbname]
		{
			get { return GetPK(dbname); }
		}

		private rrDataObjectPrimaryKey GetPK(string dbname)
		{
			foreach (rrDataObjectPrimaryKey pk in this.List)
			{
				if (pk.Field == dbname)
				{
					return pk;
				}
			}
			// Unlike the field collection, a missing name throws here instead of giving null.
			throw new Exception("rrDataObjectPrimaryKeyCollection: GetPK: " + dbname + " not found!!");
		}
	}
}
