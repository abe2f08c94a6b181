/*
 * A list-backed collection of Gen2 activity transfer blocks. It can be enumerated as
 * VuTrepActivity items and is exposed as IVuTrepAct items through GetActs. It can start empty or
 * with one activity.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuTrepActivities : VuTrep, IEnumerable<VuTrepActivity>, IVuTrepActList
	{
		List<VuTrepActivity> _list = new List<VuTrepActivity>();

		public VuTrepActivities(VuTrepActivity trepActivities)
		{
			_list.Add(trepActivities);
		}

		public VuTrepActivities()
		{
		}

		IEnumerator<VuTrepActivity> IEnumerable<VuTrepActivity>.GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		public void Add(VuTrepActivity item)
		{
			_list.Add(item);
		}

      public void Add(Object o)
      {
      }

		public IEnumerable<IVuTrepAct> GetActs()
		{
			// The cast runs lazily, so enumerating the result later also includes items added
			// after the call.
			return _list.Select(x => (IVuTrepAct)x);
		}
	}
}
