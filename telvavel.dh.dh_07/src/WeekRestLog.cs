/*
 * TWeeklyRest holds one weekly rest (start as minute index and DateTime, length in minutes,
 * external activity id, usage and compensation flags) and counts as reduced when shorter than
 * Const.cMinWeeklyRest. WeekRestLog stores these in a SortedList keyed by iTime, so enumeration
 * runs in ascending iTime and a second rest with the same iTime replaces the first. setCompensated
 * finds a rest by that key and changes only its compensation state.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace telvavel.dh.dh_07
{
	public enum EWeekCompensation
	{
		na=0,
		unmatched,
		matched,
		infringe,
	}


	/// <summary>
	/// Summary description for TWeeklyRest.
	/// </summary>
	public class TWeeklyRest : IComparable, telvavel.dh.dh.IWeekRest
	{
		public int iTime;
		public DateTime dtTime;
		public int iLength;
		public long activityExternal;
		public bool bUsedForWeeklyRest;
		public bool bCompensationAccounted;
		public EWeekCompensation eWeekCompensation = EWeekCompensation.na;
		
		/// <summary>
		/// XmlSerializer skips these two flags, so after deserialization they keep their default of
		/// false.
		/// </summary>
		[XmlIgnoreAttribute()]
		public bool bOld=false;
		[XmlIgnoreAttribute()]
		public bool bLoadedFromXml = false;

		public TWeeklyRest()
		{
		}

		public TWeeklyRest(int iTime, DateTime dtTime, int iLength, long activityExternal, 
			bool bUsedForWeeklyRest, bool bCompensationAccounted)
		{
			this.iTime = iTime;
			this.dtTime = dtTime;
			this.iLength = iLength;
			this.activityExternal = activityExternal;
			this.bUsedForWeeklyRest = bUsedForWeeklyRest;
			this.bCompensationAccounted = bCompensationAccounted;
		}

		/// <summary>
		/// Copies every field, including the two flags that XML serialization skips.
		/// </summary>
		public TWeeklyRest(TWeeklyRest wr)
		{
			//
			// member by member copy
			//
			this.iTime = wr.iTime;
			this.dtTime = wr.dtTime;
			this.iLength = wr.iLength;
			this.activityExternal = wr.activityExternal;
			this.bUsedForWeeklyRest = wr.bUsedForWeeklyRest;
			this.bCompensationAccounted = wr.bCompensationAccounted;
			this.eWeekCompensation = wr.eWeekCompensation;
			this.bOld = wr.bOld;
			this.bLoadedFromXml = wr.bLoadedFromXml;
		}

		public void setUsedForWeekRest(bool b)
		{
			this.bUsedForWeeklyRest = b;
		}

		public DateTime dtEnd
		{
			get 
			{ 
				return dtTime.AddMinutes(iLength);
			}
		}

		public void setCompensationAccounted(bool b)
		{
			this.bCompensationAccounted = b;
			// Only true changes the compensation state; passing false leaves eWeekCompensation as
			// it was.
			if (b)
			{
				this.eWeekCompensation = EWeekCompensation.unmatched;
			}
		}


		public bool isReduced
		{
			get 
			{
				// A rest exactly at the minimum is regular; ToString uses the matching >= test.
				if (this.iLength < Const.cMinWeeklyRest.iValue)
				{
					return true;
				}
				return false;
			}
		}

		public override string ToString()
		{
			string sType = (this.iLength>=Const.cMinWeeklyRest.iValue?"regu":"redu");
			string sComp = string.Empty;
			switch (eWeekCompensation)
			{
				case EWeekCompensation.na:
					sComp = "---";
					break;
				case EWeekCompensation.unmatched:
					sComp = "not";
					break;
				case EWeekCompensation.matched:
					sComp = "yes";
					break;
				case EWeekCompensation.infringe:
					sComp = "inf";
					break;
			}
			// Hours and minutes with two digits each, e.g. 2790 minutes gives "46:30".
			string sLength = string.Format("{0:00}:{1:00}", iLength/60, iLength%60);
			return "<R dt=\"" + dtTime.ToString("yyyy-MM-dd HH:mm")
				+ "\" l=\"" + iLength.ToString()
				+ "\" lh=\"" + sLength
				+ "\" t=\"" + sType
				+ "\" used=\"" + (bUsedForWeeklyRest?"1":"0")
				+ "\" compAcc=\"" + (bCompensationAccounted?"1":"0")
				+ "\" old=\"" + (bOld?"1":"0")
				+ "\" comp=\"" + sComp
				+ "\" t=\"" + iTime
				+ "\" a=\"" + activityExternal
				+ "\">";
		}

		public int CompareTo(object obj)
		{
			// A null obj throws on GetType; an object of any other type, subclasses included,
			// compares as equal.
			if (obj.GetType() != typeof(TWeeklyRest))
			{
				return 0;
			}
			
			DateTime dt = ((TWeeklyRest) obj).dtTime;

			// Returns 1 when the other rest starts earlier, so sorting orders rests by ascending
			// dtTime.
			if (dt < this.dtTime)
			{
				return 1;
			}

			if (dt > this.dtTime)
			{
				return -1;
			}

			return 0;
		}

		#region IWeekRest Members
		public int Length
		{
			get {return iLength;}
		}
		public DateTime Start
		{
			get {return dtTime;}
		}
		public bool Reduced
		{
			get {return isReduced;}
		}
		/// <summary>
		/// At most one of ReducedMakeup and RegularExtra is nonzero, and a rest exactly at the
		/// minimum gives zero for both.
		/// </summary>
		public int ReducedMakeup
		{
			get
			{
				if (this.isReduced)
				{
					return Const.cMinWeeklyRest.iValue - this.iLength;
				}
				else
				{
					return 0;
				}
			}
		}

		public int RegularExtra
		{
			get
			{
				if (!this.isReduced)
				{
					return this.iLength - Const.cMinWeeklyRest.iValue;
				}
				else
				{
					return 0;
				}
			}
		}
		#endregion	//IWeekRest Members
	} // end of class

	/// <summary>
	/// Summary description for WeekRestLog.
	/// </summary>
	public class WeekRestLog : System.Collections.IEnumerable
	{
		public SortedList log;

		public WeekRestLog()
		{
			log = new SortedList();
		}

		public void add(TWeeklyRest wr)
		{
			// SortedList.Add throws on an existing key, so the old entry is removed first and the
			// newer rest wins.
			if (log.ContainsKey(wr.iTime))
			{
				log.Remove(wr.iTime);
			}
			log.Add(wr.iTime, wr);
		}

		public IEnumerator GetEnumerator()
		{
			return log.Values.GetEnumerator();
		}

		public void setCompensated(int iStart, EWeekCompensation eWeekCompensation)
		{
			// An iStart with no entry is ignored without error.
			if (!log.ContainsKey(iStart))
			{
				return;
			}
			TWeeklyRest wr = (TWeeklyRest) log[iStart];
			wr.eWeekCompensation = eWeekCompensation;
		}
	} // end of class
} // end of namespace
