using System;
using System.Collections;

namespace telvavel.dh.dh_07
{
	public enum EScenario
	{
		must=0,
		mustNot,
		maxOne,
		ignore
	}

	/// <summary>
	/// Summary description for WeekRestScenario.
	/// </summary>
	public class WeekRestScenario
	{
		/// <summary>
		/// Selects which rests pass test(); maxOne is not supported for the reduced field and
		/// throws.
		/// </summary>
		public EScenario	reduced;
		public EScenario	reguAlreadyUsed;
		public EScenario	reduAlreadyUsed;
		// counts how many times tests passed by individual items
		int iUsedRegular = 0;
		int iUsedReduced = 0;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reduced"></param>
		/// <param name="reguAlreadyUsed"></param>
		/// <param name="reduAlreadyUsed"></param>
		public WeekRestScenario(EScenario reduced, EScenario reguAlreadyUsed, EScenario reduAlreadyUsed)
		{
			this.reduced = reduced;
			this.reguAlreadyUsed = reguAlreadyUsed;
			this.reduAlreadyUsed = reduAlreadyUsed;
		}

		public override string ToString()
		{
			return string.Format("<Scenario reduced=\"{0}\" reguAlreadyUsed=\"{1}\" reduAlreadyUsed=\"{2}\">",
				reduced, reguAlreadyUsed, reduAlreadyUsed);
		}

		/// <summary>
		/// Tests whether one week rest 'rest' corresponds with desired scanario on one-by-one test.
		/// If test passes, it returns true and updates internal statistics about which weekly
		/// rest has satisfied which scenario. 
		/// </summary>
		/// <param name="rest">weekly rest to be tested</param>
		/// <returns>
		/// true, if this test was passed by the item and therefore statistics upadted.
		/// </returns>
		public bool test(TWeeklyRest rest)
		{
			switch (reduced)
			{
				case EScenario.must:
					if (rest.isReduced)
					{
						break;
					}
					return false; //is not reduced while reduced must be present

				case EScenario.maxOne:
					throw new Exception("Unsuppored scenario: " + ToString());

				case EScenario.mustNot:
					if (!rest.isReduced)
					{
						break;
					}
					return false; //is reduced while it should not

				case EScenario.ignore:
				default:
					break; //nothing to do here
			} //switch

			//instance doesn't fail on the basis of being/not-being/doesn't-matter reduced
			if (!rest.isReduced)
			{
				switch (reguAlreadyUsed)
				{
					case EScenario.must:
						if (rest.bUsedForWeeklyRest)
						{
							break;
						}
						return false;
					case EScenario.maxOne:
						// maxOne lets only the first already-used regular rest through, because
						// the counter only grows on a pass.
						if ((iUsedRegular >= 1) && (rest.bUsedForWeeklyRest))
						{
							return false;
						}
						break;
					case EScenario.mustNot:
						if (!rest.bUsedForWeeklyRest)
						{
							break;
						}
						return false;
					case EScenario.ignore:
						break;
				} // end of switch(reguAlreadyUsed)
			} // end of if (!rest.isReduced)
			else 
			{
				switch (reduAlreadyUsed)
				{
					case EScenario.must:
						if (rest.bUsedForWeeklyRest)
						{
							break;
						}
						return false;
					case EScenario.maxOne:
						if ((iUsedReduced >= 1) && (rest.bUsedForWeeklyRest))
						{
							return false;
						}
						break;
					case EScenario.mustNot:
						if (!rest.bUsedForWeeklyRest)
						{
							break;
						}
						return false;
					case EScenario.ignore:
						break;
				} // end of switch
			} // end of else

			//here test was passed. Next, update statistics.
			if (!rest.isReduced && rest.bUsedForWeeklyRest)
			{
				this.iUsedRegular++;
			}
			if (rest.isReduced && rest.bUsedForWeeklyRest)
			{
				this.iUsedReduced++;
			}
			return true;
		}
	} // end of class

	/// <summary>
	/// Summary description for WeekRestTest.
	/// </summary>
	public class WeekRestTest : System.Collections.IEnumerable, telvavel.dh.dh.IWeekRestTest
	{
		public DateTime dtWeek1Monday;
		public DateTime dtWeek2Monday;
		public DateTime dtWeek3Monday;

		public ArrayList alRest = new ArrayList();
		int iRegularCount = 0;
		int iReducedCount = 0;
		
		/// <param name="dtWeek1Monday">
		/// Monday 0.00.00 of any week to be tested that supports WeekRestTest() methodology. 
		/// WeekRestTest() tests two weeks not one. 
		/// In first test dtWeek2Monday should be passed!
		/// </param>
		public WeekRestTest(DateTime dtWeek1Monday)
		{
			this.dtWeek1Monday  = dtWeek1Monday;
			this.dtWeek2Monday  = dtWeek1Monday.AddDays(7);
			this.dtWeek3Monday  = dtWeek1Monday.AddDays(14);
		}

		public void add(TWeeklyRest rest)
		{
			// The check throws only if both conditions hold together, which needs a rest ending
			// before it starts, so out-of-window rests are still accepted.
			if (rest.dtEnd < dtWeek1Monday && rest.dtTime >= dtWeek3Monday)
			{
				throw new Exception("Attempt to add an out-of-scope week rest.");
			}
			if (rest.isReduced)
			{
				addReduced(rest);
			}
			else
			{
				addRegular(rest);
			}
		} // add

		private void addRegular(TWeeklyRest rest)
		{
			switch (this.iRegularCount)
			{
				case 0:
					this.alRest.Add(rest);
					this.alRest.Sort();
					this.iRegularCount++;
					break;
				// A second regular completes the pair, so any reduced rest is removed.
				case 1:
					this.alRest.Add(rest);
					this.alRest.Sort();
					this.iRegularCount++;
	
					//but now we have more than one regular. 2 regulars ARE allowed.
					//we must drop ONLY reduced. 
					for (int i=0; i<this.alRest.Count; i++)
					{
						TWeeklyRest wr = (TWeeklyRest)this.alRest[i];
						if (wr.isReduced)
						{
							// The index is stepped back so the element shifted into place is not
							// skipped.
							this.alRest.RemoveAt(i--);
						}
					}
					this.iReducedCount = 0;
					break;
				case 2: 
					//one regular already inside is overwritten if it has smaller iLength
					for (int i=0; i<this.alRest.Count; i++)
					{
						TWeeklyRest wr = (TWeeklyRest) this.alRest[i];
						if (! wr.isReduced && wr.iLength < rest.iLength)
						{
							this.alRest[i] = rest;
							this.alRest.Sort();
							break;
						}
					} //this rest is not longer than any of the regulars.
					break;
				default:
					throw new Exception("Addition of more than two regular weekly rests to WeekRestTest.");
			}
		}

		private void addReduced(TWeeklyRest rest)
		{
			// Once two regulars are held, reduced rests are ignored.
			if (this.iRegularCount == 2)
			{
				//two regulars already present, reduced is not needed
				return;
			}
			switch (this.iReducedCount)
			{
				case 0:
					//if we have no reduced yet the new reduced can be safely added
					this.alRest.Add(rest);
					this.alRest.Sort();
					this.iReducedCount++;
					break;
				case 1:
				{
					//if we have one reduced already then we must check if new reduced 
					//is longer:
					for (int i=0; i<this.alRest.Count; i++)
					{
						TWeeklyRest wr = (TWeeklyRest) this.alRest[i];
						// Only the longest reduced rest is kept; the count stays at 1.
						if (wr.isReduced && wr.iLength < rest.iLength)
						{
							this.alRest[i] = rest;
							this.alRest.Sort();
							break;
						}
					}
				}
					break;
				default:
					throw new Exception("Addition of more than one reduced weekly rest to WeekRestTest.");
			}
		} // end of addReduced()
		//end of add() family

		private bool isValid()
		{
			if (this.iRegularCount > 2)
			{
				throw new Exception("WeekRestTest contains more than two regular rests");
			}
			if (this.iReducedCount > 1)
			{
				throw new Exception("WeekRestTest contains more than one reduced rest");
			}
			if (iRegularCount == 2)
			{
				return true;
			}
			if ((iRegularCount == 1) && (iReducedCount == 1))
			{
				return true;
			}
			return false;
		}

    /// <summary>
		/// To report what is inside.
		/// </summary>
		public string showRest()
		{
			string s = string.Empty;
			//slow, for debug only
			foreach (TWeeklyRest wr in this.alRest)
			{
				if (s == string.Empty)
				{
					s = "<Rest \"";
				}
				else
				{
					s += "\" \"";
				}
				s +=string.Format("{0} @ {1}", wr.iLength, wr.dtTime.ToString("MM-dd_HH:mm"));
			} //end of foreach
			if (s == string.Empty)
			{
				s = "<Rest>";
			}
			else
			{
				s += "\">";
			}
			return s;
		}

		/// <summary>
		/// Marks every held rest as used; WeekRestScenario.test later reads this flag.
		/// </summary>
		public void setUsedForRest()
		{
			foreach(TWeeklyRest wr in this.alRest)
			{
				wr.bUsedForWeeklyRest = true;
			}
		}

		public void clear()
		{
			this.alRest.Clear();
			this.iRegularCount = 0;
			this.iReducedCount = 0;
		}

		public IEnumerator GetEnumerator()
		{
			return this.alRest.GetEnumerator();
		}

		#region IWeekRestTest Members
		public telvavel.dh.dh.IWeekRest[] Rest
		{
			get 
			{
				return (telvavel.dh.dh.IWeekRest[])alRest.ToArray(typeof(telvavel.dh.dh.IWeekRest));
			}
		}

		public DateTime Test
		{
			get
			{
				return dtWeek1Monday;
			}
		}

		public int CountReduced 
		{
			get
			{
				return iReducedCount;
			}
		}
		public int CountRegular
		{
			get
			{
				return iRegularCount;
			}
		}
		public bool Passed
		{
			get
			{
				return this.isValid();
			}
		}
		#endregion
	} // end of class

	public class TWeekMark
	{
		public DateTime dt;
		public int score; 
		public int weekRestLast;
		public int weekRestThis;
		public int weekRestNext;
		public string weekRestLastString;
		public string weekRestThisString;
		public string weekRestNextString;

	} // end of class

} // end of namespace
