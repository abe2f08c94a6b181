/*
 * Keeps the control bindings of one data collection and raises ControlBindingAdded after each one
 * is stored, which lets the owning rrDataObjectCollection attach the binding to its current
 * object's field at once.
 */
using System;
using System.Collections;
using System.Windows.Forms;



using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls;
using VelvoVex.Controls.GroupBox;

namespace VelvoVex.Data
{
	/// <summary>
	/// Summary description for rrControlBindingCollection.
	/// </summary>
	public class rrControlBindingCollection : CollectionBase
	{
		public rrControlBindingCollection()
		{
		}


		public event rrControlBindingHandler ControlBindingAdded;
		protected void OnControlBindingAdded(rrControlBinding NewControlBinding)
		{
			if(ControlBindingAdded != null)
				ControlBindingAdded(this,new EventArgs(),NewControlBinding);
		}
		/// <summary>
		/// Every overload ends here, so the event fires once per added binding; the binding is
		/// already in the list when handlers run and stays there if a handler throws.
		/// </summary>
		public void Add(rrControlBinding rrCB)
		{
			base.List.Add(rrCB);
			OnControlBindingAdded(rrCB);
		}
		public void Add(string FieldName, rrControl frmControl)
		{
			Add(new rrControlBinding(FieldName,frmControl));
		}
		public void Add(string FieldName, rrControl frmControl, Label frmLabel)
		{
			Add(new rrControlBinding(FieldName,frmControl, frmLabel));
		}
		public void Add(string FieldName, rrControl frmControl, rrGroupHeader frmGrpHeader)
		{
			Add(new rrControlBinding(FieldName,frmControl,frmGrpHeader));
		}

		/// <summary>
		/// Linear search returning the first binding for the field, or null; Add accepts duplicate
		/// field names but only the earliest is reachable here.
		/// </summary>
		public rrControlBinding this[string Field]
		{
			get
			{
				foreach(rrControlBinding rrCB in this)
				{
					if(rrCB.Field==Field) return rrCB;
				}
				return null;
			}
		}
		public rrControlBinding this[int index]
		{
			get{return (rrControlBinding)base.List[index];}
		}
	}
}
