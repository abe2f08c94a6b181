/*
 * Records a child's name and whether it is a single object or a collection, so
 * rrDataObjectChildren can cast each stored child back to the right type.
 */
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.GroupBox;
using VelvoVex.Controls.DataGridCtrl;

namespace VelvoVex.Data
{
	/// <summary>
	/// Special class used by rrDataObjectChildren
	/// </summary>
	public class ChildInformation
	{
		private string name;
		private ChildType childtype;
		public ChildInformation()
		{
		}

		public string Name
		{
			get{return name;}
			set{name=value;}
		}
		public ChildType TypeOfChild
		{
			get{return childtype;}
			set{childtype=value;}
		}
	}
}
