/*
 * Ordered list of a data object's fields, looked up by DbName, that also keeps a key list of the
 * fields added with PK column type. Most operations fan out to each field: validation, read-only
 * reset and forced read-only; UpdatePrimaryKeyValues copies each key field's current SQL text into
 * the key list.
 */
using System.Collections;

using VelvoVex.Controls;
using VelvoVex.Controls.MessageBox;

namespace VelvoVex.Data
{
	public class rrDataObjectFieldCollection : System.Collections.CollectionBase
	{
		private rrDataObject DataObject;

		private rrDataObjectPrimaryKeyCollection pkList = new rrDataObjectPrimaryKeyCollection();


		public rrDataObjectFieldCollection(rrDataObject dataobject)
		{
			this.DataObject = dataobject;
		}

		public rrDataObjectPrimaryKeyCollection PrimaryKeys
		{
			get { return this.pkList; }
		}

		public void Add(string dbFieldName)
		{
			// Builds the field from the owner's column setup, with the primary key not editable.
			rrDataObjectField rrdoField = new rrDataObjectField(DataObject.DbSetup.GetRRColumnSetup(dbFieldName), DataObject);
			Add(rrdoField);
		}

		public void Add(rrDataObjectField rrdoField)
		{
			if (rrdoField.PrimaryKey == true)
			{
				this.pkList.Add(rrdoField.DbName);
			}
			this.List.Add(rrdoField);
		}

		/// <summary>
		/// Linear search by DbName; the first match wins and a missing name gives null.
		/// </summary>
		private rrDataObjectField GetField(string dbname)
		{
			foreach (rrDataObjectField rrdoF in this.List)
			{
				if (rrdoF.DbName == dbname)
				{
					return rrdoF;
				}
			}
			return null;
		}


		public rrDataObjectField this[int index]
		{
			get { return (rrDataObjectField)this.List[index]; }
			set { List[index] = value; }
		}

		public rrDataObjectField this[string dbname]
		{
			get { return GetField(dbname); }
		}

		/// <summary>
		/// Validates every field without stopping at the first failure, joining messages with line
		/// breaks.
		/// </summary>
		public bool Validate(out string msg)
		{
			bool retValue = true;
			string vmsg = string.Empty, allmsgs = string.Empty;

			foreach (rrDataObjectField rrdoF in this)
			{
				if (rrdoF.Validate(out vmsg) == false)
				{
					retValue = false;
					if (allmsgs != string.Empty)
					{
						allmsgs += "\r\n";
					}
					allmsgs += vmsg;
				}
			}
			msg = allmsgs;
			return retValue;
		}

		public void UpdatePrimaryKeyValues()
		{
			rrDataObjectField rrodf;
			foreach (rrDataObjectPrimaryKey rrdoPK in this.pkList)
			{
				rrodf = this[rrdoPK.Field];
				rrdoPK.SqlValue = rrodf.SqlValue();
			}
		}

		public void ResetReadOnly()
		{
			foreach (rrDataObjectField rrdoF in this)
			{
				rrdoF.ResetReadOnly();
			}
		}


		public void SetReadOnly(bool ro)
		{
			foreach (rrDataObjectField rrdoF in this)
			{
				rrdoF.SetReadOnly(ro);
			}
		}
	}
}
