/*
 * Child object whose save becomes a delete when an existing, changed record has every non-slave
 * field empty; otherwise it saves normally.
 */
using System;

using VelvoVex.Controls.MessageBox;

namespace VelvoVex.Data
{
	public abstract class rrDataObjectLink : rrDataObjectChild
	{
		public rrDataObjectLink(string tablename, rrDataObject PrimaryDataObject)
			: base(tablename, PrimaryDataObject) { }


		public override bool DbSave()
		{
			if (ShouldObjectBeDeleted())
			{
				return DbDelete();
			}

			return base.DbSave();
		}

		private bool ShouldObjectBeDeleted()
		{
			if (State != rrDataObjectState.Update)
			{
				return false;
			}

			if (IsDirty == false)
			{
				return false;
			}

			// Slave fields are ignored, so only the record's own fields decide.
			foreach (rrDataObjectField rrdoF in Fields)
			{
				if (rrdoF.IsSlave == false)
				{
					if (rrdoF.ValueIsEmpty == false)
					{
						return false;
					}
				}
			}

			if (AllowDelete == false)
			{
				rrMessageBox.Show("You do not have permission  to delete this object!", "Permission Exception");
				return true;
			}
			return true;
		}
	}
}
