/*
 * Keeps a short register of activity identifiers marked as short rests: takeShortRest records an
 * identifier once and trims the list to the five most recent additions, and isShortRest reports
 * whether an identifier is registered.
 */
using System.Collections;

namespace telvavel.dh.dh_07
{
	/// <summary>
	/// Summary description for ShortRestRegister.
	/// </summary>
	public class ShortRestRegister
	{
		private const int iMaxShortRest = 5;
		public ArrayList alShortRest = new ArrayList();

		public ShortRestRegister()
		{
		}

		public void takeShortRest(ulong act)
		{
			// The field is public and can be set to null from outside, so both methods recreate it
			// empty before use.
			if (alShortRest == null)
			{
				alShortRest = new ArrayList();
			}
			
			foreach (ulong a in alShortRest)
			{
				if (a == act)
				{
					return; //Rest is already there
				}
			}
			alShortRest.Add(act);
			while (alShortRest.Count > iMaxShortRest)
			{
				alShortRest.RemoveAt(0);
			}
		}


		public bool isShortRest(ulong act)
		{
			if (alShortRest == null)
			{
				alShortRest = new ArrayList();
			}

			foreach (ulong a in alShortRest)
			{
				if (a == act)
				{
					return true;
				}
			}
			return false;
		}
	}
}
